// Stand-in for the ad service (UnityEngine.Advertisements), which is not reached here. No ad is ever
// ready unless a test's own call readies one; showing an ad reports its result to the caller at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        static ShowResult? readyAd;

        /// <summary>For a test's own call only: readies one ad that ends with the given result.</summary>
        public static void ReadyForTest(ShowResult result) { readyAd = result; }

        public static bool IsReady(string placementId) { return readyAd != null; }

        public static void Show(string placementId, ShowOptions options)
        {
            var result = readyAd ?? ShowResult.Failed;
            readyAd = null;
            options.resultCallback(result);
        }
    }
}
