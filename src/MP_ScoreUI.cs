/*
 * Drives the multiplayer scoreboard from the UFPS demo scoreboard's ShowScore flag. While the flag
 * is set, the first frame instantiates one row per Photon player under the ScorePerPlayer panel,
 * and every frame copies each network player's name, shots, deaths, kills, score and ping into
 * rows by position, storing the local player's score in MyScore. When the flag clears, the row
 * list is emptied and, once per hide, the row objects are destroyed. hasPopulatedPanel and
 * hasDestroyedPanel make each of these steps run once per show or hide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class MP_ScoreUI : MonoBehaviour
{
    public vp_DMDemoScoreBoard UFPS_DemoScoreBoard;
    public Text nextGameTime;
    public GameObject PlayerScoreInstancePrefab;

    public List<MP_PlayerScoreUI> playerScoreInstances;

   
    GameObject ScorePanel;
    public bool hasPopulatedPanel;
    public bool hasDestroyedPanel;
    /// <summary>
    /// Static so other code can read the local player's score without a reference; it keeps its
    /// last value after the panel hides.
    /// </summary>
    public static int MyScore;
    // Use this for initialization
    void Start()
    {
        UFPS_DemoScoreBoard = FindObjectOfType<vp_DMDemoScoreBoard>();
        // Needs a direct child named ScorePerPlayer, otherwise reading gameObject from the null
        // result throws at start.
        ScorePanel = transform.Find("ScorePerPlayer").gameObject;
    }

    void FixedUpdate()
    {
        nextGameTime.text = GetFormattedTime(vp_MPClock.TimeLeft);
    }

    // Update is called once per frame
    void Update()
    {
        if (vp_DMDemoScoreBoard.ShowScore)
        {
            Debug.Log("Showing Score Panel");
            if (!hasPopulatedPanel)
            {
                
                hasDestroyedPanel = false;
                // Rows are created from PhotonNetwork.playerList, while the loop below fills them
                // from vp_MPNetworkPlayer.Players, so the two counts can differ.
                PopulatePlayerScorePanels();
            }
            int index = 0;
            foreach (vp_MPNetworkPlayer networkPlayer in vp_MPNetworkPlayer.Players.Values)
            {
               
                if (networkPlayer.photonView.isMine)
                {
                    // Only the player whose photonView is local writes MyScore.
                    MyScore = networkPlayer.transform.GetComponent<vp_DMPlayerStats>().Score;
                }
                playerScoreInstances[index].Name.text = networkPlayer.photonView.owner.NickName;
                playerScoreInstances[index].Shots.text = networkPlayer.Shots.ToString();
                playerScoreInstances[index].Deaths.text = networkPlayer.transform.GetComponent<vp_DMPlayerStats>().Deaths.ToString();
                playerScoreInstances[index].Kills.text = networkPlayer.transform.GetComponent<vp_DMPlayerStats>().Frags.ToString();
                playerScoreInstances[index].Score.text = networkPlayer.transform.GetComponent<vp_DMPlayerStats>().Score.ToString();
                playerScoreInstances[index].Ping.text = networkPlayer.Ping.ToString();
                index++;
                // Wrapping keeps index inside the row list: with 3 rows and 4 players, the fourth
                // player overwrites row 0.
                if(index >= playerScoreInstances.Count)
                {
                    index = 0;
                }
            }
        }
        else
        {
            hasPopulatedPanel = false;
            // Cleared on every hidden frame, so the next show always rebuilds the rows.
            playerScoreInstances.Clear();
            if (!hasDestroyedPanel)
            {
                hasDestroyedPanel = true;
                if (ScorePanel.transform.childCount > 1)
                {
                    Transform[] ts = ScorePanel.GetComponentsInChildren<Transform>();
                    // Starts at 2 to skip the panel itself (index 0) and its first child (index
                    // 1). Only the panel's own children are rows, so the title's children stay. The
                    // title and panel names are also skipped by name.
                    for (int i = 2; i < ts.Length; i++)
                    {
                        if (ts[i].parent != ScorePanel.transform || ts[i].name.Equals("PlayerScoreTitlesUI") || ts[i].name.Equals("ScorePerPlayer"))
                        {
                            continue;
                        }
                        Debug.Log("************************Destroying Child: " + ts[i].name);
                        // The row's Text components are destroyed along with the row object
                        // itself.
                        Text[] texts = ts[i].GetComponentsInChildren<Text>();
                        foreach (Text text in texts)
                        {
                            Destroy(text);
                        }
                        playerScoreInstances.Clear();
                        Destroy(ts[i].gameObject);
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Adds one row per player in the room without removing earlier ones, relying on Update's hide
    /// path to have cleared them.
    /// </summary>
    public void PopulatePlayerScorePanels()
    {
        Debug.Log("<color=blue>****Populating Players****</color>");
        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            Debug.Log("<color=blue>****" + PhotonNetwork.playerList[i].NickName + ": " + PhotonNetwork.playerList[i].CustomProperties.ToStringFull() + "****</color>");
            MP_PlayerScoreUI instance = Instantiate(PlayerScoreInstancePrefab, ScorePanel.transform).GetComponent<MP_PlayerScoreUI>();

            playerScoreInstances.Add(instance);

        }
        hasPopulatedPanel = true;
    }

    string GetFormattedTime(float t)
    {
        // Negative time shows as "00". Hours appear only when nonzero, and minutes when they or the
        // hours are: 3725 s gives 1:02:05, 3605 s gives 1:00:05, 65 s gives 01:05, 5 s gives 05.
        t = Mathf.Max(0, t);
        int hours = (int)(t / 3600);
        t -= hours * 3600;
        int minutes = (int)(t / 60);
        t -= minutes * 60;
        // After subtracting whole hours and minutes, t is below 60, so this yields the whole
        // seconds.
        int seconds = (int)(t % 60);
        string s = string.Empty;
        s += (hours > 0) ? hours + ":" : string.Empty;
        s += (minutes > 0 || hours > 0) ? ((minutes < 10) ? "0" + minutes + ":" : minutes + ":") : string.Empty;
        s += (seconds < 10) ? "0" + seconds : seconds.ToString();
        return s;
    }
}
