using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up the clicker button by platform when it starts. On mobile it becomes interactive, uses
/// the mobile sprite and shows the thumb; elsewhere it becomes inactive and shows the text.
/// </summary>
public class Griddle_Clicker : MonoBehaviour
{
	public Image image;
	public Button button;
	public Sprite notMobile;
	public Sprite mobile;

	public GameObject text;
	public GameObject thumb;

	void Start ()
	{
		if (Status.isMobile)
		{
			button.interactable = true;
			image.sprite = mobile;

			text.SetActive (false);
			thumb.SetActive (true);
		}
		else
		{
			button.interactable = false;
			image.sprite = notMobile;

			text.SetActive (true);
			thumb.SetActive (false);
		}
	}	
}
