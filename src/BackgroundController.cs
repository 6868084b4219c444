/*
 * Sets the UI Image and the SpriteRenderer background to the backgroundList entry at
 * LVL.gate.fGetCurrentBack(). Either target may be left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundController : MonoBehaviour
{
	public Image background;
	public SpriteRenderer background2;
	public Sprite[] backgroundList;

	private void Start ()
	{
		this.fSetBackground();
	}

	public void fSetBackground()
	{
		if (this.background != null)
		{
			this.background.sprite = this.backgroundList[LVL.gate.fGetCurrentBack()];
		}
		if (this.background2 != null)
		{
			this.background2.sprite = this.backgroundList[LVL.gate.fGetCurrentBack()];
		}
	}
}
