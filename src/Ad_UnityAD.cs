/*
 * Wraps Unity Ads: fPrepare stores the zone id and test flag and initializes the SDK, and
 * fShowVideo shows a video when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ad_UnityAD
{
    public static Ad_UnityAD gate = new Ad_UnityAD();

    string zoneId;
    bool enableTestMode;

    public void fPrepare ( UnityADSettings us ) {
		
		if (!Status.isMobile) {
			return;
        }
		
		zoneId = us.zoneId;
		enableTestMode = us.enableTestMode;
		
		Advertisement.Initialize ( us.gameId, enableTestMode);
	}
	
	public bool fShowVideo(){
		
		if (!Status.isMobile) {
			return false;
        }
		
		// IsReady is asked with the stored zone id before an empty id is turned into null.
		if (Advertisement.IsReady(zoneId))
        {
			if ( string.IsNullOrEmpty ( zoneId ) ) {
				// An empty zone id becomes null here before it is passed to Show.
				zoneId = null;
            }
			
			ShowOptions options = new ShowOptions();
			options.resultCallback = OnVideoDone;
			
			Advertisement.Show(zoneId, options);

            // Success is reported right after Show starts; OnVideoDone ignores the result.
            Ad_VideoMediator.gate.OnVideoSuccess();

            return true;
		} else {
			return false;
		}
    }

	void OnVideoDone(ShowResult result) {
	}
}
