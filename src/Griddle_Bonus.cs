/*
 * Runs a bonus bar. The add methods raise Bonus, FixedUpdate slowly drains it, and the bar fill
 * moves toward Bonus / bonusNeed + bonusMinValue. A full bar gives a hint. fResetBonus empties the
 * bar at once, while the mobile reset needs three calls, each within RESET_TIME seconds of the one
 * before. The bar is turned off on the first level of the first pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_Bonus : MonoBehaviour {
	const float DIFFICULTY_SCALE = 10f;
	const int BONUS_PACK = 5;
	const int BONUS_INCREMENT = 1;
	const int BONUS_RESET_PACK = 3;
	const float RESET_TIME = 5;

	public static Griddle_Bonus gate;

	public GameObject bonusObject;
	public Image BonusBar;
	public int maxBonusNeed;
	public int minBonusNeed;
	public float bonusToNullTime;
	public float bonusDecrementTime;
	public float bonusMinValue;
    public ParticleSystem stars;
    public int starsAmount;

    private float bonusNeed;
	private float Bonus;
	private float AddBonus;

	private float bonusDecrementSpeed;
	private float bonusToNullSpeed;

	private int tempBonus;
	private int tempResetBonus;

	void Awake ()
	{
		gate = this;
	}

	void Start () 
	{
		// bonusNeed is interpolated by difficulty. For example, with a max of 20, a min of 10 and
		// difficulty 5, it comes to 20 - 10 * 0.5 = 15.
		bonusNeed = maxBonusNeed - (maxBonusNeed - minBonusNeed) * (Griddle.gate.difficulty / DIFFICULTY_SCALE);
		BonusBar.fillAmount = bonusMinValue;
		AddBonus = Bonus / bonusNeed + bonusMinValue;

		// Each speed is the fill change per physics step. With a step of 0.02 and a time of 4,
		// that is 0.005 per step, or 200 steps in all.
		bonusDecrementSpeed = Time.fixedDeltaTime / bonusDecrementTime;
			bonusToNullSpeed = Time.fixedDeltaTime / bonusToNullTime;

		if (LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0)
		{
			bonusObject.SetActive (false);
			enabled = false;
		}
	}

	public void fAddBonus ()
	{
		// Adds are ignored while AddBonus is zero, which both reset paths force.
		if (AddBonus != 0)
		{
			Bonus += BONUS_INCREMENT;
		}
    }

	public void fAddBonusMobile ()
	{
		if (AddBonus != 0)
		{
			tempBonus += 1;
			// Every fifth mobile call adds all five points at once.
			if (tempBonus == BONUS_PACK)
			{
				Bonus += BONUS_PACK;
				tempBonus = 0;
			}
		}
	}

	public void fResetBonus ()
	{
		Bonus = 0;
		AddBonus = 0;
	}

	public void fResetBonusMobile ()
	{
		// Each call replaces the pending timeout, so the strike count clears only after RESET_TIME
		// seconds pass with no further call.
		CancelInvoke ();
		tempResetBonus++;
		if (tempResetBonus == BONUS_RESET_PACK)
		{
			Bonus = 0;
			AddBonus = 0;
			tempResetBonus = 0;
			return;
		}

		Invoke ("fResetTemp", RESET_TIME);
	}

	void fResetTemp ()
	{
		tempResetBonus = 0;
	}

	void FixedUpdate ()
	{
		if (Status.onPause)
		{
			return;
		}

		// Bonus drains only once the bar has exactly reached its target.
		if (Bonus > 0 && BonusBar.fillAmount == AddBonus)
		{
			Bonus -= bonusDecrementSpeed;
		}
		AddBonus = Bonus / bonusNeed + bonusMinValue;
		// A rising bar moves at bonusDecrementSpeed, and a falling bar moves at bonusToNullSpeed.
		BonusBar.fillAmount = Mathf.MoveTowards(BonusBar.fillAmount, AddBonus, BonusBar.fillAmount <= AddBonus ? bonusDecrementSpeed : bonusToNullSpeed);

		if (BonusBar.fillAmount >= 1)
		{
			// Subtracting what filled the bar keeps any excess toward the next hint.
			Bonus -= bonusNeed * (1 - bonusMinValue);
			LVL.gate.Hints[0]++;
			Griddle_Button_Menu.gate.fHintsCount();
			stars.Emit(starsAmount);
			if (!Griddle.gate.finish)
				AudioManager.gate.fPlaySound (AudioKeys.fullbonus);
		}
	}
}
