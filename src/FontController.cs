/*
 * Applies a font, material and font style to every Text under this object, inactive ones included,
 * then removes itself. Each setting uses the inspector value when its flag is set and the Status
 * default otherwise. With a positive timeout, the work runs after that delay; otherwise it runs in
 * Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FontController : MonoBehaviour
{
	public bool useAnother;
	public Font font;
	public bool useAnotherMaterial;
	public Material material;
	public bool useAnotherFontStyle;
	public FontStyle fontStyle;
	public float timeout;
	private Text[] texts;

    private void Start ()
	{
		if (timeout > 0f)
		{
			base.Invoke("fStart", timeout);
		}
		else
		{
			fStart ();
		}
		
	}

	private void fStart()
	{
		this.texts = base.GetComponentsInChildren<Text>(true);
		if (this.useAnother)
		{
			this.fSetFont(this.font);
		}
		else
		{
			this.fSetFont(Status.textFont);
		}
		if (this.useAnotherMaterial)
		{
			this.fSetMaterial(this.material);
		}
		else
		{
			this.fSetMaterial(Status.textMaterial);
		}
		if (this.useAnotherFontStyle)
		{
			this.fSetStyle(this.fontStyle);
		}
		else
		{
			this.fSetStyle(Status.fontStyle);
		}
		// Runs once only, so Texts created after this point keep their own settings.
		UnityEngine.Object.Destroy(this);
	}

	private void fSetFont(Font font)
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			this.texts[i].font = font;
		}
	}

	private void fSetMaterial(Material material)
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			this.texts[i].material = material;
		}
	}

	private void fSetStyle(FontStyle fontStyle)
	{
		for (int i = 0; i < this.texts.Length; i++)
		{
			this.texts[i].fontStyle = fontStyle;
		}
	}
}
