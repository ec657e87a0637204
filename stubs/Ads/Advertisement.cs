// Stand-in for the Unity Ads SDK: no network, nothing shown; ready once initialised.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads: video shown");
        }
    }
}
