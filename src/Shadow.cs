/*
 * Darkens a whole object tree by tinting. fStart records the colours of every child Image,
 * SpriteRenderer, Text and TextMesh, inactive ones included. It runs in Awake or after timeout
 * seconds. fShadow sets each one to its recorded colour times darkPower. Because it always
 * multiplies the recorded colours, repeated calls never compound, and fShadow needs fStart to have
 * run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shadow : MonoBehaviour {
	private Image[] img;
	private SpriteRenderer[] ren;
	private Text[] txt;
	private TextMesh[] tMesh;
	private Color[] imgCol;
	private Color[] renCol;
	private Color[] txtCol;
	private Color[] tMeshCol;

	public float timeout;

	private void Awake () {
		if(timeout > 0) {
			Invoke("fStart", timeout);
		}
		else {
			fStart();
		}
	}
	private void fStart() {
		img = GetComponentsInChildren<Image>(true);
		imgCol = new Color[img.Length];
		for(int i = 0; i < img.Length; i++) {
			imgCol[i] = img[i].color;
		}
		ren = GetComponentsInChildren<SpriteRenderer>(true);
		renCol = new Color[ren.Length];
		for(int i = 0; i < ren.Length; i++) {
			renCol[i] = ren[i].color;
		}
		txt = GetComponentsInChildren<Text>(true);
		txtCol = new Color[txt.Length];
		for(int i = 0; i < txt.Length; i++) {
			txtCol[i] = txt[i].color;
		}
		tMesh = GetComponentsInChildren<TextMesh>(true);
		tMeshCol = new Color[tMesh.Length];
		for(int i = 0; i < tMesh.Length; i++) {
			tMeshCol[i] = tMesh[i].color;
		}
	}
	public void fShadow(Color darkPower) {
		for(int i = 0; i < img.Length; i++) {
			// Color multiplication is per channel. A darkPower of (0.5, 0.5, 0.5, 1) halves RGB
			// and keeps alpha.
			img[i].color = imgCol[i] * darkPower;
		}
		for(int i = 0; i < txt.Length; i++) {
			txt[i].color = txtCol[i] * darkPower;
		}
		for(int i = 0; i < ren.Length; i++) {
			ren[i].color = renCol[i] * darkPower;
		}
		for(int i = 0; i < tMesh.Length; i++) {
			tMesh[i].color = tMeshCol[i] * darkPower;
		}
	}
}
