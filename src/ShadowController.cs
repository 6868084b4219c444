/*
 * Applies one grey level to every listed Shadow, with alpha 1 so that transparency is kept.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour {
	public Shadow[] shadows;
	
	public void fSetShadowOf(float darkPower) {
		for(int i = 0; i < shadows.Length; i++) {
			shadows[i].fShadow(new Color(darkPower, darkPower, darkPower, 1f));
		}
	}
}
