// Stand-in for the AdColony SDK: no network, nothing shown; a configured zone always has a video,
// and an offered reward video is reported watched.
using System;
using System.Linq;
using UnityEngine;

public static class AdColony
{
    private static string[] zones = new string[0];

    public static Action<bool, string, int> OnV4VCResult;

    public static void Configure(string version, string appId, params string[] zoneIds)
    {
        zones = zoneIds;
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return !string.IsNullOrEmpty(zoneId) && zones.Contains(zoneId);
    }

    public static bool IsV4VCAvailable(string zoneId)
    {
        return IsVideoAvailable(zoneId);
    }

    public static void ShowVideoAd(string zoneId)
    {
        Debug.Log("AdColony: video shown in " + zoneId);
    }

    public static void OfferV4VC(bool showPopup, string zoneId)
    {
        Debug.Log("AdColony: reward video shown in " + zoneId);
        OnV4VCResult(true, zoneId, 0);
    }

    internal static void Reset()
    {
        zones = new string[0];
        OnV4VCResult = null;
    }
}
