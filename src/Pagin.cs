using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One page dot of HelpController: its object, its image (on/off sprite) and its place.
/// </summary>
[System.Serializable]
public class Pagin {
    public GameObject obj;
    public Image img;
    public RectTransform rect;
}
