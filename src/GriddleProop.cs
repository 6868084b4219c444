/*
 * Holds the settings for one repeated decoration: its prefab, how many copies to make, where to
 * place them and whether it also goes into the hidden-image list.
 */
using UnityEngine;

[System.Serializable]
public class GriddleProop
{
    public GameObject prefab;
    public int count;
    public Vector2 anchor;
    public Vector2 margin;
    public Vector2 step;
    public bool isHide;
}
