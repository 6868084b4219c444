// Stand-in for the Google Analytics V3 plugin's GoogleAnalyticsV3 component, not the real SDK: it records the session, screens and events.
using System.Collections.Generic;

public class GoogleAnalyticsV3 : UnityEngine.MonoBehaviour
{
    public static bool sessionActive;
    public static List<string> screens = new List<string>();
    public static List<(string category, string action, string label, long value)> events = new List<(string, string, string, long)>();

    public void StartSession() { sessionActive = true; }
    public void StopSession() { sessionActive = false; }
    public void LogScreen(string title) { screens.Add(title); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { events.Add((eventCategory, eventAction, eventLabel, value)); }
}
