// Stand-in for the two ad services: Unity Ads (UnityEngine.Advertisements) and the AdsManager plug-in.
// They show no ad; they record what the scripts ask for, for the host to read.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        // How many ads were shown.
        public static int shown;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        // Ready once initialised.
        public static bool isReady() => initialized;

        public static void Show() => shown++;

        internal static void Reset()
        {
            initialized = false;
            shown = 0;
        }
    }
}

public enum eGameStates { MAINMENU, GAMEPLAY }

public static class AdsManager
{
    // The state that an ad was asked for last.
    public static eGameStates? asked;

    public static void ShowGameStateAd(eGameStates state) => asked = state;
}
