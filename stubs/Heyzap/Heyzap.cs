// Stand-in for the Heyzap ads SDK: a fetched ad is there only when HEYZAP_RESULT is set, and showing a
// rewarded ad passes that state (incentivized_result_complete, incentivized_result_incomplete) to the listener.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>
        /// Does nothing here, whereas the SDK initializes itself with this publisher id.
        /// </summary>
        public static void Start(string publisherId, int options)
        {
        }

        internal static string Result
        {
            get { return Environment.GetEnvironmentVariable("HEYZAP_RESULT"); }
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener listener;
        static bool fetched;

        public static void Fetch()
        {
            fetched = true;
        }

        public static bool IsAvailable()
        {
            return fetched && !string.IsNullOrEmpty(HeyzapAds.Result);
        }

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static void Show()
        {
            if (IsAvailable())
            {
                fetched = false;
                listener(HeyzapAds.Result, "default");
            }
        }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;

        public static void Fetch()
        {
            fetched = true;
        }

        public static void Show()
        {
            if (fetched && !string.IsNullOrEmpty(HeyzapAds.Result))
            {
                fetched = false;
                // Only prints a line, whereas the SDK displays the ad.
                Console.WriteLine("Heyzap: interstitial ad shown");
            }
        }
    }
}
