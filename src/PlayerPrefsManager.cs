using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefs.HasKey("FirstRun"))
        {
            PlayerPrefs.SetInt("FirstRun",0);
        }
        if (!PlayerPrefs.HasKey("LEVEL_UNLOCKED"))
        {
            PlayerPrefs.SetInt("LEVEL_UNLOCKED", 0);
        }
        // These keys are reset to 0 on every start. Only FirstRun and LEVEL_UNLOCKED keep their
        // values between launches.
        PlayerPrefs.SetInt("Current_SP_Level", 0);
        PlayerPrefs.SetInt("PistolSelected", 0);
        PlayerPrefs.SetInt("RevolverSelected", 0);
        PlayerPrefs.SetInt("TommyGunSelected", 0);
        PlayerPrefs.SetInt("AssaultRifleSelected", 0);
        PlayerPrefs.SetInt("SP_Lives", 0);
        PlayerPrefs.SetInt("SP_KillTarget", 0);
        PlayerPrefs.SetInt("SP_Time", 0);

        //Extremely Important: Makesure to Always call this Save at the very end of this Start() method
        PlayerPrefs.Save();
    }
}
