// Stand-in for the GameAnalytics SDK (an analytics service): each event is reported on the console.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Debug.Log("[GameAnalytics] progression " + progressionStatus + " " + progression01);
        }

        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("[GameAnalytics] design " + eventName);
        }
    }
}
