/*
 * Runs the cancel-paint button. It is hidden at start, shows at half alpha normally and full alpha
 * on hover or press, and a release over it cancels the paint through GCC and resets the tutorial's
 * painted points. Mouse-up also shows the tooltip and then fades it out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Griddle_CancelPaint : MonoBehaviour {
	public GriddleCellController GCC;

	public Image cancel;
	public Text toltipText;
	public Image toltipBack;

	public RectTransform bonusBar;
	public Vector2 bonusBarPos;

	void Start ()
	{
		// The rest of Start still runs after the object is deactivated.
		gameObject.SetActive (false);
		bonusBar.anchoredPosition = bonusBarPos;
		toltipText.text = Localizator.fGetText ("game_txt_reset_description");
	}

	public void fOnEnter()
	{
		cancel.color = fGetTransparent (cancel.color, 1f);
	}

	public void fOnExit()
	{
		cancel.color = fGetTransparent (cancel.color, 0.5f);
	}

	void OnMouseOver ()
	{
		if (Input.GetMouseButtonUp (0))
		{
			GCC.fCancelPaint ();
			cancel.color = fGetTransparent (cancel.color, 0.5f);
			Tutorial_Static.paintedPoints = -1;

			// paintedPoints becomes 0 when selectedCell is below 5, and -1 otherwise.
			if (Tutorial_Static.selectedCell < 5)
			{
				Tutorial_Static.paintedPoints = 0;
			}
		}

		if (Input.GetMouseButton (0))
		{
			if (cancel.color.a < 1)
			{
				cancel.color = fGetTransparent (cancel.color, 1f);
			}
		}
	}

	void OnMouseExit()
	{
		cancel.color = fGetTransparent (cancel.color, 0.5f);
	}

	void OnMouseUp()
	{
		// Stopping first restarts the fade from full alpha if it was already running.
		StopAllCoroutines ();
		StartCoroutine (fFade ());
	}

	IEnumerator fFade()
	{
		toltipText.color = fGetTransparent(toltipText.color, 1f);
		toltipBack.color = fGetTransparent(toltipBack.color, 0.8f);
		yield return new WaitForSeconds (0.5f);
		// This runs 128 steps, from 255 down to 1, so it ends at alpha 1/255. A wait this short
		// still takes at least one frame per step.
		for (int i = 255; i >= 0; i-=2)
		{
			toltipText.color = fGetTransparent(toltipText.color, i / 255f);
			toltipBack.color = fGetTransparent(toltipBack.color, i / 255f * 0.8f);
			yield return new WaitForSeconds (0.00125f);
		}
	}

	Color fGetTransparent(Color color, float a)
	{
		return new Color (color.r, color.g, color.b, a);
	}
}
