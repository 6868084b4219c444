/*
 * Replaces the GUI_ButtonState sprites with the set for the current language, each array indexed
 * de 0, en 1, fr 2, ru 3. For any other language nothing changes and the inspector sprites stay.
 */
using UnityEngine;

public class GUI_ButtonState_Localizator : MonoBehaviour
{
	public GUI_ButtonState GUIB;
	public Sprite[] normal = new Sprite[4];
	public Sprite[] hover = new Sprite[4];
	public Sprite[] pressed = new Sprite[4];
	public Sprite[] disable = new Sprite[4];

	private void Start()
	{
		if (Status.language == "de")
		{
			this.fSetSprite(0);
			return;
		}
		if (Status.language == "en")
		{
			this.fSetSprite(1);
			return;
		}
		if (Status.language == "fr")
		{
			this.fSetSprite(2);
			return;
		}
		if (Status.language == "ru")
		{
			this.fSetSprite(3);
			return;
		}
	}

	private void fSetSprite(int i)
	{
		// Sets the visible sprite too, since GUI_ButtonState only swaps sprites on events or when
		// it is enabled.
		this.GUIB.buttonImage.sprite = this.normal[i];
		this.GUIB.normal = this.normal[i];
		this.GUIB.hover = this.hover[i];
		this.GUIB.pressed = this.pressed[i];
		this.GUIB.disable = this.disable[i];
	}
}
