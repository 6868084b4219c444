// Stand-in for Unity Analytics (UnityEngine.Analytics.Analytics), not the real service: it records the custom events.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static List<(string name, IDictionary<string, object> data)> events = new List<(string, IDictionary<string, object>)>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { events.Add((customEventName, eventData)); }
    }
}
