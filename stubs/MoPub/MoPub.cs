// Stand-in for the MoPub ad SDK (an ad service): the interstitial-shown event and the key of the
// remove-ads flag.
using System;

public static class MoPubManager
{
    public static Action<string> onInterstitialShownEvent;
}

public static class MoPubAds
{
    public const string _RemoveAdPrefs = "RemoveAds";
}
