/*
 * Wraps the LanletraPlugin ad adapter for the current scene. Start finds the adapter and preloads
 * one kind of interstitial, chosen by the active scene's name. While enabled, the manager listens
 * to MoPubManager's interstitial-shown event, whose handler sets the static isOneTimeAdShown flag.
 * ShowInterstitital checks that flag, so it stops showing ads after one has appeared, while
 * ExitShowInterstitital ignores it. OnSuccess and OnRestore store a remove-ads preference for the
 * "removeAds" purchase category.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene-level front for the LanletraPlugin ad adapter. It picks which interstitial to preload from
/// the active scene's name.
/// </summary>
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this field, so if several AdsManager objects exist, the last one
    /// awakened is the one reached through it.
    /// </summary>
    public static AdsManager instance = null;
    public LanletraPlugin sceneAdAdpater;
    /// <summary>
    /// Because this is static, once set it stays true across scene loads for the rest of the
    /// process; no code shown here resets it.
    /// </summary>
    public static bool isOneTimeAdShown;

    void Awake()
    {
        instance = this;
        
    }
    // Use this for initialization
    void OnEnable()
    {
        Debug.Log("****ATTEMPTING TO REGISTER EVENT*******");
        MoPubManager.onInterstitialShownEvent += OnInterstetialShown;
    }
    void OnDisable()
    {
        Debug.Log("****ATTEMPTING TO UNREGISTER EVENT*******");
        // Removing the handler here keeps the static event from calling into a manager that is
        // disabled or destroyed.
        MoPubManager.onInterstitialShownEvent -= OnInterstetialShown;
    }
    void Start ()
    {
        sceneAdAdpater = FindObjectOfType<LanletraPlugin>();
        if (!sceneAdAdpater)
        {
            Debug.LogError("LanleTraPlugin SceneAdapter NotFound");
        }
        else
        {
            if (SceneManager.GetActiveScene().name == "3DNavigation")
            {
            }
            // The name checks are separate ifs, not else-ifs, but the scene names differ, so at
            // most one preload runs per Start.
            if (SceneManager.GetActiveScene().name == "Main")
            {
                LoadInterstitital();
            }
            if (SceneManager.GetActiveScene().name == "de_dust_WorkingCoverSystems")
            {
                LoadGPAd();
            }
            if (SceneManager.GetActiveScene().name == "de_dust2_WorkingCoverSystems")
            {
                LoadGPAd();
            }
            if (SceneManager.GetActiveScene().name == "de_dust_MP")
            {
                LoadGPAd();
            }
        }
    }
    public void LoadGPAd()
    {
        // If Start has not yet cached the adapter, or the lookup there failed, the search is
        // repeated before use.
        if (!sceneAdAdpater)
        {
            Debug.LogError("LanleTraPlugin SceneAdapter NotFound Attempting to Found");
            sceneAdAdpater = FindObjectOfType<LanletraPlugin>();
        }
        Debug.Log("Loading GP Interstitial");
        sceneAdAdpater.LoadGPAd();
    }
    public void ShowGPAd()
    {
        if (!sceneAdAdpater)
        {
            Debug.LogError("LanleTraPlugin SceneAdapter NotFound Attempting to Found");
            sceneAdAdpater = FindObjectOfType<LanletraPlugin>();
        }
        Debug.Log("Calling GP Interstitial");
        sceneAdAdpater.ShowGPAd();
    }

    public void LoadInterstitital()
    {
        Debug.Log("Loading SS Interstitial");
        sceneAdAdpater.LoadInterstitital();
    }

    public void ShowInterstitital()
    {
        if (!isOneTimeAdShown)
        {
            Debug.Log("Calling SS Interstitial");
            sceneAdAdpater.ShowInterstitital();
        }
    }

    /// <summary>
    /// Unlike ShowInterstitital, this ignores isOneTimeAdShown, so it shows an ad even after one
    /// has already been shown.
    /// </summary>
    public void ExitShowInterstitital()
    {
        Debug.Log("Calling Exit SS Interstitial");
        sceneAdAdpater.ShowInterstitital();
    }

    /// <summary>
    /// Only the "removeAds" category is acted on; SKU_ID and amount are not read, and OnRestore
    /// writes the same "1" value.
    /// </summary>
    public void OnSuccess(string categoryName, string SKU_ID, float amount)
    {
        if (categoryName.Equals("removeAds"))
        {
            PlayerPrefs.SetString(MoPubAds._RemoveAdPrefs, "1");
            PlayerPrefs.Save();
        }
    }
    public void OnRestore(string categoryName, string SKU_ID, float amount)
    {
        if (categoryName.Equals("removeAds"))
        {
            PlayerPrefs.SetString(MoPubAds._RemoveAdPrefs, "1");
            PlayerPrefs.Save();
        }
    }

    public void OnInterstetialShown(string adUnitId)
    {
        Debug.Log("*****<INTERSTETIAL SHOWN>*****");
        Debug.Log("Setting Bool For OneTimeAd");
        isOneTimeAdShown = true;
    }
}
