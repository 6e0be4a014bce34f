// Stand-in for Unity Ads: a rewarded ad is ready only when UNITY_ADS_RESULT is set, and showing it
// answers with that result (Finished, Skipped or Failed).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string Result
        {
            get { return Environment.GetEnvironmentVariable("UNITY_ADS_RESULT"); }
        }

        public static void Initialize(string gameId)
        {
        }

        public static bool IsReady(string placementId)
        {
            return !string.IsNullOrEmpty(Result);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback(Enum.Parse<ShowResult>(Result));
        }
    }
}
