using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scene singleton that holds the board sprites, spawns the special-money prefab at a given
/// point, and fades the error image in and then out. fErr has to be started as a coroutine.
/// </summary>
public class Griddle_Desc : MonoBehaviour
{
	public static Griddle_Desc gate;
	public Sprite Paint;
	public Sprite Cross;
	public Sprite FinishSprite;
	public Sprite Shadow;
	public Sprite OnHover;
	public Sprite OnHoverCross;
	public Sprite tutorialBoard;
	public Sprite Null;
	public GameObject money;
	public Image err;
	public Color show;
	public Color hide;
	public float time;

	private Value V = new Value();

	public void Awake()
	{
		gate = this;
	}

	public void fSpawnSpecialMoney(Vector3 pos)
	{
		// The coin is created with no rotation and no parent.
		Instantiate(money, pos, Quaternion.Euler(0,0,0));
	}

	public IEnumerator fErr()
	{
		err.enabled = true;
		err.color = hide;
		V.fSetSpeed(hide, show, time);
		// The step count is time * Const.frameRate, so with time 0.5 and a frame rate of 25 the
		// fade in takes 13 steps.
		for (int i = 0; i < time * Const.frameRate; i++)
		{
			err.color = V.fMoveTowards(err.color, show);
			yield return new WaitForSeconds(Const.timeStep);
		}

		// The fade out uses the same number of steps as the fade in.
		V.fSetSpeed(show, hide, time);
		for (int i = 0; i < time * Const.frameRate; i++)
		{
			err.color = V.fMoveTowards(err.color, hide);
			yield return new WaitForSeconds(Const.timeStep);
		}
		
		// The image is hidden again once fully faded, so it never stays visible between errors.
		err.enabled = false;
	}
}
