/*
 * Swaps a button's sprite between normal, hover, pressed and disabled on pointer events, plays the
 * click sound on press, and keeps Button.interactable in step. The onHover and onPressed flags
 * show hover after a release inside the button, and pressed again when a held pointer re-enters.
 * OnEnable and OnDisable also serve as the reset and disable paths, and the enable setter calls
 * them directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUI_ButtonState : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	public Image buttonImage;
	public Button buttonButton;
	[Header("Sprites")]
	public Sprite normal;
	public Sprite hover;
	public Sprite pressed;
	public Sprite disable;
	private bool onNormal;
	private bool onHover;
	private bool onPressed;
	private bool onDisable;

	/// <summary>
	/// Write-only. Setting false gives the disabled look and blocks the handlers without
	/// deactivating the object.
	/// </summary>
	public bool enable
	{
		set
		{
			if (value)
			{
				this.OnEnable();
			}
			else
			{
				this.OnDisable();
			}
		}
	}

	public void OnEnable()
	{
		this.onPressed = false;
		this.onHover = false;
		this.onDisable = false;
		if (this.buttonImage != null)
		{
			this.buttonImage.sprite = this.normal;
		}
		if (this.buttonButton != null)
		{
			this.buttonButton.interactable = true;
		}
	}

	private void Awake()
	{
		// Falls back to components on the same object when the fields are left empty.
		if (this.buttonImage == null)
		{
			this.buttonImage = base.GetComponent<Image>();
		}
		if (this.buttonButton == null)
		{
			this.buttonButton = base.GetComponent<Button>();
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// All four handlers return early while disabled, so the sprite stays fixed and no sound
		// plays.
		if (this.onDisable)
		{
			return;
		}
		this.buttonImage.sprite = this.pressed;
		this.onPressed = true;
		AudioManager.gate.fPlaySound(AudioKeys.click);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (this.onDisable)
		{
			return;
		}
		if (this.onHover)
		{
			this.buttonImage.sprite = this.hover;
		}
		else
		{
			this.buttonImage.sprite = this.normal;
		}
		this.onPressed = false;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (this.onDisable)
		{
			return;
		}
		if (this.onPressed)
		{
			this.buttonImage.sprite = this.pressed;
		}
		else
		{
			this.buttonImage.sprite = this.hover;
		}
		this.onHover = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (this.onDisable)
		{
			return;
		}
		this.buttonImage.sprite = this.normal;
		this.onHover = false;
	}

	public void OnDisable()
	{
		this.buttonImage.sprite = this.disable;
		this.onDisable = true;
		if (this.buttonButton != null)
		{
			this.buttonButton.interactable = false;
		}
	}
}
