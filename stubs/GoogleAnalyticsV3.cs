// Stand-in for the Google Analytics plug-in: an event is only logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
    public void LogEvent(string category, string action, string label, long value) {
        Debug.Log("analytics: " + category + " " + action + " " + label + " " + value);
    }
}
