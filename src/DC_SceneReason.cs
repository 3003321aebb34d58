/*
 * Runs once when shown: requests an ad, switches to disconnect text when the saved DC_Reason flag
 * is 1, and may show the rate-us dialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class DC_SceneReason : MonoBehaviour
{
    public Text DCTitle;
    public Text DCReason;
    public GameObject RateUsDialogue;

    void Start()
    {
        Debug.Log("Showing GPE Ad on DC");
        AdsManager.instance.ShowGPAd();
        
        if(PlayerPrefs.GetInt("DC_Reason",0) == 1)
        {
            DCTitle.text = "DISCONNECTED";
            DCReason.text = "Disconnected from Server Press OK to goto MainMenu";
        }

        int counter = PlayerPrefs.GetInt("RATEUS_COUNTER");

        // Only exactly 3 opens the dialogue and resets the counter to 0; any other value is saved
        // back unchanged.
        if(counter == 3)
        {
            RateUsDialogue.SetActive(true);
            counter = 0;
        }

        PlayerPrefs.SetInt("RATEUS_COUNTER",counter);
        PlayerPrefs.Save();
    }
}
