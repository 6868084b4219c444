/*
 * Wraps Chartboost behind a single static instance: fCreate starts the SDK and subscribes two
 * rewarded-video handlers, fShow shows an interstitial, and fShowVideo shows a rewarded video.
 * fShowVideo then reports success through Ad_VideoMediator.
 */
using UnityEngine;

public class Ad_Chartboost
{
    public static Ad_Chartboost gate = new Ad_Chartboost();

    public void fCreate(string id, string signature)
    {
		
        if (!Status.isMobile)
        {
            return;
        }

        ChartboostSDK.Chartboost.CreateWithAppId(id, signature);
        // Both handlers are subscribed on each call, so calling fCreate twice would attach them
        // twice.
        ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        ChartboostSDK.Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
    }
	
	public void fShow () {
		
		if (!Status.isMobile) {
			return;
        }
		
		if (Status.useLifes) {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
	}

    public bool fShowVideo()
    {
        if (!Status.isMobile)
        {
            return false;
        }

        if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
            // Success is reported as soon as the show call returns, not from the completion
            // handler, which is empty.
            Ad_VideoMediator.gate.OnVideoSuccess();
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Receives the location and reward amount but does nothing with them.
    /// </summary>
    void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
    {
    }

    void didCloseRewardedVideo(ChartboostSDK.CBLocation location)
    {
    }
}
