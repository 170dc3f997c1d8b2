// Stand-in for the Heyzap ads SDK: no ad network here. A fetched ad is ready; Show shows (logs) a
// ready ad and uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options) => Debug.Log("Heyzap started for " + publisherId);

        public static void ShowMediationTestSuite() => Debug.Log("Heyzap mediation test suite shown");

        internal static bool Show(string kind, bool ready)
        {
            Debug.Log(ready ? "Heyzap " + kind + " ad shown" : "Heyzap: no " + kind + " ad ready");
            return false;
        }

        internal static void Reset() => HZInterstitialAd.ready = HZVideoAd.ready = false;
    }

    public static class HZInterstitialAd
    {
        internal static bool ready;
        public static void Fetch() => ready = true;
        public static bool IsAvailable() => ready;
        public static void Show() => ready = HeyzapAds.Show("interstitial", ready);
    }

    public static class HZVideoAd
    {
        internal static bool ready;
        public static void Fetch() => ready = true;
        public static bool IsAvailable() => ready;
        public static void Show() => ready = HeyzapAds.Show("video", ready);
    }
}
