using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slides the thumb toward the ok or cross position at speed units per second. fSwitchThumb picks
/// ok when Griddle.gate.paintType[1] is 0.
/// </summary>
public class Griddle_Clicker_Thumb : MonoBehaviour {
	public RectTransform thumb;
	public Vector2 ok;
	public Vector2 cross;
	public float speed;

	Vector2 pos;

	void Start () 
	{
		pos = cross;
	}

	public void fSwitchThumb()
	{
		pos = Griddle.gate.paintType[1] == 0 ? ok : cross;
	}

	void Update () 
	{
		if (thumb.anchoredPosition != pos)
		{
			thumb.anchoredPosition = Vector2.MoveTowards (thumb.anchoredPosition, pos, Time.deltaTime * speed);
		}
	}
}
