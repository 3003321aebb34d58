using UnityEngine;

/// <summary>
/// Shows an interstitial every time this panel is enabled. AdsManager.instance must already exist
/// when that happens.
/// </summary>
public class ExitPanelAd : MonoBehaviour {

	// Use this for initialization
	void OnEnable ()
    {
        AdsManager.instance.ExitShowInterstitital();
    }
}
