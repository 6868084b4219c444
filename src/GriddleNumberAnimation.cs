/*
 * Plays a short sprite sequence over a clue number and recolours number texts. Both arrays are
 * indexed [index][x][y] and must be filled before any call. fStartAnimation marks a number with
 * the fade colour and runs the frames, and fClearPaint undoes that. fEnableLight highlights one
 * line of numbers.
 */
using UnityEngine;
using System.Collections;

public class GriddleNumberAnimation : MonoBehaviour {
	public Sprite transparent;
	
	public Sprite[] animSprite;
	public float animTime;
	
	public void fStartAnimation(int index, int x, int y) {
		// An already enabled image means the animation was started, so repeat calls do nothing.
		if(animImage[index][x][y].enabled) {
			return;
		}
		animImage[index][x][y].enabled = true;
		numberText[index][x][y].color = fade;
		// While paused no coroutine runs, so the final frame is shown directly.
		if(Status.onPause) {
			animImage[index][x][y].sprite = animSprite[animSprite.Length-1];
		}
		else {
			StartCoroutine(fFade(index, x, y));
		}
	}
	private IEnumerator fFade(int index, int x, int y) {
		for(int i = 0; i < animSprite.Length; i++) {
			animImage[index][x][y].sprite = animSprite[i];
			yield return new WaitForSeconds(animTime);
		}
	}
	public void fClearPaint(int index, int x, int y) {
		animImage[index][x][y].enabled = false;
		animImage[index][x][y].sprite = null;
		numberText[index][x][y].color = normal;
	}
	
	private bool isDone;
	public SpriteRenderer[][][] animImage;
	public TMPro.TextMeshPro[][][] numberText;
	public Color fade;
	public Color normal;
	public Color selected;

	private void Start () {
		// Turns the total time into a per-frame delay. For example, 0.5 s with 5 sprites gives 0.1
		// s per frame. The field itself is overwritten.
		animTime = animTime/animSprite.Length;
	}
	
	public void fEnableLight(int index, int x) {
		for(int i = 0; i < numberText[index].Length; i++) {
			for(int j = 0; j < numberText[index][i].Length; j++) {
				if(numberText[index][i][j] != null) {
					// Entries in line x get the selected face colour and all others normal. Null
					// slots are skipped.
					numberText[index][i][j].faceColor = (i == x)?selected:normal;
				}
			}
		}
	}
}
