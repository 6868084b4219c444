/*
 * Prepares the level map scene on wake. It sends fStart to the Map and Cheat objects and their
 * children, then picks the panel sprite. It creates the music object only when none exists, shows
 * the top banner, hides the bottom one and reports the scene to analytics.
 */
using UnityEngine;

public class GUI_Map : MonoBehaviour {
    public GameObject MaintTeme;            //звуки
    public GameObject Map;                  //звуки на карте
    public GameObject Cheat;                //секретик
    
    public UnityEngine.UI.Image mapPanel;
    public Sprite mapPanelFreemium;
    public Sprite mapPanelPremium;

    void Awake()                            
    {
        Map.BroadcastMessage("fStart");
        Cheat.BroadcastMessage("fStart");

        if (Status.useLifes && !Status.isMobile)
        {
            mapPanel.sprite = mapPanelFreemium;
        }
        else
        {
            mapPanel.sprite = mapPanelPremium;
        }

        if (Audio_MainMusick.gate == null)
        {
            Instantiate(MaintTeme);
        }

        Ad_AdMob.fShow("Top");
        Ad_AdMob.fHide("Bottom");

        Anal.gate.fSendScene();                 //аналитика
    }
}
