/*
 * Keeps the screen awake during a multiplayer match, refreshes a player count label every second
 * from the current Photon room, disconnects from Photon when the app is paused, and offers a
 * method that increments and saves the rate-us counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon;
public class MP_GAMEPLAY_HANDLER : PunBehaviour
{
    public Text playersCount;
    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        InvokeRepeating("UpdatePlayersCount", 1f, 1f);
    }

    public void UpdatePlayersCount()
    {
        // Any exception, such as having no current room, is swallowed and leaves the label
        // unchanged.
        try
        {
            playersCount.text = "PLAYERS: " + PhotonNetwork.room.PlayerCount.ToString();
        }
        catch (System.Exception)
        {
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Debug.Log("Application Paused: Calling DC");
            PhotonNetwork.Disconnect();
        }
    }
   
    public void RateUS_Counter()
    {
        int gamesTotal = PlayerPrefs.GetInt("RATEUS_COUNTER");
        gamesTotal++;
        PlayerPrefs.SetInt("RATEUS_COUNTER", gamesTotal);
        PlayerPrefs.Save();
    }
}
