using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the mistake slots. On non-mobile platforms Start sets each slot's sprite and then marks
/// the errors made so far.
/// </summary>
public class Griddle_Errors : MonoBehaviour 
{
	const int MAX_ERRORS = 6;
	public Sprite Enable;
	public Sprite Cross;
	public Sprite Disable;
	public Image[] ErrorsSprites;
	public static Griddle_Errors gate;

	void Awake () 
	{
		gate = this;
	}

	void Start ()
	{
		if (!Status.isMobile)
		{
			fSetDisable ();
			fPaintError ();
		}
	}

	public void fSetDisable ()
	{
		// This assumes ErrorsSprites has at least six entries.
		for (int i = 0; i < MAX_ERRORS; i++)
		{
			if (LVL.gate.PackSelect == 0)
				ErrorsSprites[i].sprite = Enable;
			else
			{
				if (ErrorsSprites[i].sprite != Cross)
				{
					ErrorsSprites[i].sprite = Enable;
				}

				// Slots at or beyond LVL.gate.Mistakes are disabled even if they were crossed. For
				// example, with Mistakes 3, slots 3 to 5 show Disable.
				if (i >= LVL.gate.Mistakes)
				{
					ErrorsSprites[i].sprite = Disable;
				}				
			}
		}
	}

	public void fPaintError ()
	{
		for (int i = 0; i < Griddle.gate.errors && i < LVL.gate.Mistakes; i++)
		{
			ErrorsSprites[i].sprite = Cross;
			// The sound plays once per crossed slot, so two errors play it twice.
			AudioManager.gate.fPlaySound (AudioKeys.errors);
		}		
	}
}
