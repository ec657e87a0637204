// Stand-in for the Chartboost SDK: no network, nothing shown; an interstitial is displayed and
// closed at once.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static event Action<CBLocation> didDisplayInterstitial;

        public static event Action<CBLocation> didCloseInterstitial;

        /// <summary>
        /// Both events fire inside this call; the SDK fires the close event only when the player
        /// dismisses the ad.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: interstitial shown");
            if (didDisplayInterstitial != null)
            {
                didDisplayInterstitial(location);
            }
            if (didCloseInterstitial != null)
            {
                didCloseInterstitial(location);
            }
        }

        public static void showMoreApps(CBLocation location)
        {
            Debug.Log("Chartboost: more apps shown");
        }

        internal static void Reset()
        {
            didDisplayInterstitial = null;
            didCloseInterstitial = null;
        }
    }
}
