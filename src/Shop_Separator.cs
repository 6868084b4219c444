using UnityEngine;

public class Shop_Separator : MonoBehaviour {

    public Shop_Windows[] windowns;

	void Start () {
        // Despite its name, isMobile here is true on desktop, so pc panels show on desktop.
        var isMobile = Status.isMobile ? false : true;
        for (int i = 0; i < windowns.Length; i ++) {
            windowns[i].pc.SetActive(isMobile);
            windowns[i].mobile.SetActive(!isMobile);
        }
	}
}
