/*
 * On start, activates each window's desktop or mobile variant to match the platform and
 * deactivates the other.
 */
using UnityEngine;

public class Shop_Separator : MonoBehaviour {

    public Shop_Windows[] windowns;

	void Start () {
        var isDesktop = !Status.isMobile;
        for (int i = 0; i < windowns.Length; i ++) {
            windowns[i].pc.SetActive(isDesktop);
            windowns[i].mobile.SetActive(!isDesktop);
        }
	}
}
