/*
 * Scrolls the move transform upward from startPosition each frame until it passes maxPosition or a
 * key is pressed, then shows options.
 */
using UnityEngine;

public class Authors : MonoBehaviour {

	public GUI_Option GUIO;
	public GameObject options;

	public Transform move;
	public float speed;
	public float maxPosition;
	public Vector3 startPosition;

	void OnEnable() {
		// Resetting on every enable makes each reopening restart the scroll from the top.
		move.localPosition = startPosition;
	}

	// Update is called once per frame
	void Update () {
		move.localPosition += Vector3.up * speed * Time.deltaTime;
		// Input.anyKey stays true while any key is held, so a held key ends the scroll at once.
		if(move.localPosition.y > maxPosition || Input.anyKey) fDisable();
	}

	void fDisable()
	{
		move.gameObject.SetActive(false);
		options.SetActive(true);
		GUIO.fClose();	
	}
}
