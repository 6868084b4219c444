/*
 * Hides every shop button before showing the one at the given index, so this controller leaves
 * only one button shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_ButtonController : MonoBehaviour {

    public Shop_Button[] SB;
    public Color normal;
    public Color hovered;

    public void fHideAll() {
        for (int t=0; t<SB.Length; t++) {
            SB[t].fShow(false);
        }
    }

    public void fShow(int i) {
        fHideAll();
        SB[i].fShow(true);
    }
}
