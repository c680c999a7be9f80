// Stand-in for the AdColony plug-in: no ad network; a video is shown and finishes on the next frame.
using System;
using UnityEngine;

public static class AdColony {
    // only a test turns the videos off
    public static bool videoAvailable = true;
    public static Action<bool> OnVideoFinished;
    public static Action<bool, string, int> OnV4VCResult;

    public static void Configure(string version, string appId, params string[] zoneIds) { }
    public static bool IsV4VCAvailable(string zoneId) { return videoAvailable; }
    public static void ShowV4VC(bool popup, string zoneId) {
        Engine.later(() => {
            OnVideoFinished(true);
            OnV4VCResult(true, zoneId, 1);
        });
    }
}
