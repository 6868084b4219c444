/*
 * Tries the rewarded-video providers in a fixed order and forwards success to a single subscribed
 * script.
 */
using UnityEngine;

public class Ad_VideoMediator
{
    public static Ad_VideoMediator gate = new Ad_VideoMediator();

    public IVideo subscribedScript;

    public bool fShowVideo() {

        // Chartboost is tried first; Unity Ads is asked only if Chartboost had no video.
        if ( Ad_Chartboost.gate.fShowVideo() ) return true;
        if ( Ad_UnityAD.gate.fShowVideo() ) return true;
        return false;
    }

    public void OnVideoSuccess()
    {
        if (subscribedScript != null)
        {
            subscribedScript.OnVideoSuccess();
        }
    }
}
