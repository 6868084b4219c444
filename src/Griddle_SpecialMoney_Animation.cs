using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flies a coin toward the menu's endPos and plays a sound. After 0.75 seconds it starts shrinking
/// the coin and fading the particles. The object is destroyed when the coin arrives or when its
/// scale reaches zero, whichever comes first.
/// </summary>
public class Griddle_SpecialMoney_Animation : MonoBehaviour {
	const float SPEED = 6f;
	public Transform money;
    public Transform endPos;
    public ParticleSystem p;

    void Start ()
    {
        // The inspector value is replaced by the menu's target.
        endPos = Griddle_Button_Menu.gate.endPos;
        AudioManager.gate.fPlaySound(AudioKeys.coinFly);
        StartCoroutine (fFade ());
	}

	IEnumerator fFade ()
	{
		yield return new WaitForSeconds (0.75f);
		while (transform.localScale.x > 0)
		{
			// From a scale of 1 this takes about 25 steps, so roughly one second.
			transform.localScale -= new Vector3 (0.04f, 0.04f, 0.04f);
            p.startColor -= new Color(0, 0, 0, 0.08f);
            yield return new WaitForSeconds (0.04f);
		}
		Destroy (gameObject);
	}

	void Update () 
	{
        // MoveTowards lands exactly on the target, so this equality check does end the flight.
        if (money.position != endPos.position)
        {
            money.position = Vector3.MoveTowards(money.position, endPos.position, Time.deltaTime * SPEED);
        }
        else
        {
            Destroy (gameObject);
        }
	}
}
