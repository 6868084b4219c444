/*
 * Passes a mouse-down on this object's collider to Dialogues_Controller.fClick with its signature
 * string.
 */
using UnityEngine;

public class Dialogues_Button : MonoBehaviour
{
	public Dialogues_Controller DC;
	public string signature;

	private void OnMouseDown()
	{
		this.DC.fClick(this.signature);
	}
}
