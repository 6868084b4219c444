/*
 * Fades one Image between show and hide colours. fSetTarget gives the Value stepper the current
 * colour, target and time. FixedUpdate steps until the colour equals the target, then disables the
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShowHide : MonoBehaviour {
	public Image image;
	public Color show;
	public Color hide;
	private Color target;
	public float time;
	public bool runOnStart;
	
	private Value V = new Value();
	
	private void Start() {
		if (runOnStart) {
			// Forced to hide first, so the opening fade always starts from the hidden colour.
			image.color = hide;
			fShow();
		}
		else {
			enabled = false;
		}
	}
	
	private void FixedUpdate () {
		if(image.color != target) {
			image.color = V.fMoveTowards(image.color, target);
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
		V.fSetSpeed(image.color, target, time);
		enabled = true;
	}
}
