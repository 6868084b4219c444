/*
 * Sends analytics to both Google Analytics and Unity Analytics through a single static instance,
 * on mobile only. On mobile the object survives scene loads. Elsewhere the tracker component is
 * destroyed, and every send method returns early.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class Anal : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnal;

    public static Anal gate;

    private void Awake()
    {
        gate = this;

        //Сохранять при смене сцен
        if (Status.isMobile)
        {
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Off mobile the tracker component is removed, and the other methods return before
            // touching it.
            Destroy(googleAnal);
        }
    }

	private void Start () {
        if (Status.isMobile)
        {
            googleAnal.StartSession();
        }
	}

    public void fSendScene()
    {
        if (!Status.isMobile)
        {
            return;
        }

        // On the level scene the level path is logged instead of the scene name, under the same
        // Scene event and Level key.
        if (SceneManager.fGetActiveSceneName() == Scenes.level)
        {
            googleAnal.LogScreen(LVL.gate.LevelWay);
            Analytics.CustomEvent("Scene", new Dictionary<string, object>
            {
                { "Level", LVL.gate.LevelWay }
            });
        }
        else
        {
            googleAnal.LogScreen(SceneManager.fGetActiveSceneName());
            Analytics.CustomEvent("Scene", new Dictionary<string, object>
            {
                { "Level", SceneManager.fGetActiveSceneName() }
            });
        }
    }

    public void fSendMessage(string category, string action, string description, long value)
    {
        if (!Status.isMobile)
        {
            return;
        }

        googleAnal.LogEvent(category, action, description, value);
        // The category becomes the Unity Analytics event name, and the other three values go in as
        // its parameters.
        Analytics.CustomEvent(category, new Dictionary<string, object>
        {
            { "action", action },
            { "description", description },
            { "value", value }
        });
    }

    /// <summary>
    /// Sends four Google Analytics events, all with the level path as category and LevelFinish as
    /// action; nothing goes to Unity Analytics here.
    /// </summary>
    public void fSendGameResult(int usedHints, int errors, int playTime, int MaxStar)
    {
        if (!Status.isMobile)
        {
            return;
        }

        const string lvlFin = "LevelFinish";

        googleAnal.LogEvent(LVL.gate.LevelWay, lvlFin, "usedHints", usedHints);
        googleAnal.LogEvent(LVL.gate.LevelWay, lvlFin, "errors", errors);
        googleAnal.LogEvent(LVL.gate.LevelWay, lvlFin, "playTime", playTime);
        googleAnal.LogEvent(LVL.gate.LevelWay, lvlFin, "stars", MaxStar);
    }
	
	/// <summary>
	/// Stops the tracker session when this object is destroyed, on mobile only.
	/// </summary>
	void OnDestroy () {
		if (!Status.isMobile){
			return;
        }
		googleAnal.StopSession();
		print("Session was stopped");
	}
}
