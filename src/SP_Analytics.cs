/*
 * On Awake, if the active scene is one of two named single-player maps, sends a GameAnalytics
 * progression Start event named Level followed by the saved Current_SP_Level plus one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
public class SP_Analytics : MonoBehaviour
{
    private void Awake()
    {
        //=======#Analytics
        if (SceneManager.GetActiveScene().name.Equals("de_dust_WorkingCoverSystems"))
        {
            //#Analytics Code
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Level" + (PlayerPrefs.GetInt("Current_SP_Level") + 1));
        }
        // Same event for the second map: a saved index of 2 reports Level3.
        if (SceneManager.GetActiveScene().name.Equals("de_dust2_WorkingCoverSystems"))
        {
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Level" + (PlayerPrefs.GetInt("Current_SP_Level") + 1));
        }
        //=======#Analytics
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
