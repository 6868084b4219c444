/*
 * Sets the label colour to enter when the pointer enters and to exit when it leaves. No state is
 * kept between events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUI_ButtonText : MonoBehaviour, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
	public Text text;
	public Color enter;
	public Color exit;

	public void OnPointerEnter(PointerEventData eventData)
	{
		this.text.color = this.enter;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		this.text.color = this.exit;
	}
}
