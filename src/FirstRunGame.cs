/*
 * At startup, loads the tutorial scene while the FirstRun preference is missing or 0, and the Main
 * scene once it is above 0; a negative value loads neither. It also seeds the rate-us counter at 0
 * if absent and saves preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstRunGame : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefs.HasKey("FirstRun") || PlayerPrefs.GetInt("FirstRun") == 0)
        {
            PlayerPrefs.SetInt("FirstRun",0);
            Debug.Log("Loading Tutorial");
            LoadTutorial();
        }
        else if(PlayerPrefs.GetInt("FirstRun") > 0)
        {
            Debug.Log("Loading Game");
            LoadMainMenu();
        }
       
        //=================RATE US STUFF
        if (!PlayerPrefs.HasKey("RATEUS_COUNTER"))
        {
            PlayerPrefs.SetInt("RATEUS_COUNTER", 0);
        }
        PlayerPrefs.Save();
    }

    public void LoadTutorial()
    {
        SceneManager.LoadSceneAsync("tutorial");
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadSceneAsync("Main");
    }
}
