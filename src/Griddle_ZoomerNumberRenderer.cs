/*
 * Sets the sorting order of every child `SpriteRenderer` to -1 to hide the clue strip borders or
 * to 1 to show them; the number desk calls these around its slides. `borders` is collected in
 * `Start`.
 */
using UnityEngine;

public class Griddle_ZoomerNumberRenderer : MonoBehaviour
{
    private const int SORT_LAYER_HIDE = -1;
    private const int SORT_LAYER_SHOW = 1;

    private SpriteRenderer[] borders;
    private void Start()
    {
        if (!Status.isMobile)
        {
            Destroy(this);
            return;
        }
        borders = GetComponentsInChildren<SpriteRenderer>();
    }
    public void fHide()
    {
        for (int n = 0; n < borders.Length; n++)
            borders[n].sortingOrder = SORT_LAYER_HIDE; 
    }
    public void fShow()
    {
        for (int n = 0; n < borders.Length; n++)
            borders[n].sortingOrder = SORT_LAYER_SHOW; 
    }
}
