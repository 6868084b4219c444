/*
 * Fades several Text components together towards a show or hide colour. text[0] alone sets the
 * speed and decides when to stop, and all texts step with that one Value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextShowHide : MonoBehaviour {
	public Text[] text;
	public Color show;
	public Color hide;
	private Color target;
	public float time;
	public bool runOnStart;
	
	private Value V = new Value();
	
	private void Awake () {
		if(runOnStart) {
			// Unlike UIShowHide, the colour is not reset to hide first, so the fade starts from
			// the text's current colour.
			fShow();
		}
		else {
			enabled = false;
		}
	}
	private void FixedUpdate () {
		if(text[0].color != target) {
			for(int i = 0; i < text.Length; i++) {
				text[i].color = V.fMoveTowards(text[i].color, target);
			}
		}
		else {
			enabled = false;
		}
	}
	public void fShow() {
		fSetTarget(show);
	}
	public void fHide() {
		fSetTarget(hide);
	}
	private void fSetTarget(Color value) {
		target = value;
		V.fSetSpeed(text[0].color, target, time);
		enabled = true;
	}
}
