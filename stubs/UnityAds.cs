// Stand-in for Unity Ads: no ad network; a video is shown and finishes on the next frame.
using System;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        // only a test turns the videos off
        public static bool videoAvailable = true;
        public static bool IsReady() { return videoAvailable; }
        public static void Show(ShowOptions options) {
            Engine.later(() => options.resultCallback(ShowResult.Finished));
        }
    }
}
