/*
 * Shows the eyes image only while the pointer is over this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUI_Options_Wolf : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public Image eyes;
	
	public void OnPointerEnter (PointerEventData eventData)
	{
		eyes.enabled = true;
	}

	public void OnPointerExit (PointerEventData eventData)
	{
		eyes.enabled = false;
	}
}
