// Stand-in for the LanletraPlugin ad adapter (an ad service): loads and shows the GP ad and the
// interstitial, reporting each; a shown interstitial raises MoPubManager.onInterstitialShownEvent.
using UnityEngine;

public class LanletraPlugin : MonoBehaviour
{
    public void LoadGPAd()
    {
        Debug.Log("[LanletraPlugin] GP ad loaded");
    }

    public void ShowGPAd()
    {
        Debug.Log("[LanletraPlugin] GP ad shown");
    }

    public void LoadInterstitital()
    {
        Debug.Log("[LanletraPlugin] interstitial loaded");
    }

    public void ShowInterstitital()
    {
        Debug.Log("[LanletraPlugin] interstitial shown");
        if (MoPubManager.onInterstitialShownEvent != null)
        {
            MoPubManager.onInterstitialShownEvent("interstitial");
        }
    }
}
