// Stands in for the Unity Ads service: not Unity Ads, and no ad is fetched. An ad is ready unless a test
// says otherwise; Show only starts it, and it closes on the next frame with the result a test chose.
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
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;
        internal static ShowOptions showing;

        public static bool isShowing => showing != null;
        public static bool IsReady() => ready;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine($"[ad] {placementId} shows");
            showing = options;
        }

        internal static void Close()
        {
            var options = showing;
            if (options == null) return;
            showing = null;
            Console.WriteLine($"[ad] closes: {result}");
            options.resultCallback?.Invoke(result);
        }
    }
}
