// Stand-in for Unity's ad service (namespace UnityEngine.Advertisements), written for this project:
// no ad network is reached; a video is always ready and is reported as watched to its end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Print($"ad: video {placementId} shown and watched to the end");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
