// Stand-in for UFPS's multiplayer parts: the connection, the round clock, the scoreboard flag and
// the networked players with their deathmatch stats, played plainly against the in-process room.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While StayConnected is on, connects (one frame) and then joins the room with the local player
/// (the next), sending DisableMultiplayerGUI; when the connection drops, sends Disconnected.
/// </summary>
public class vp_MPConnection : MonoBehaviour
{
    public static bool StayConnected;
    bool wasConnected;

    void Update()
    {
        if (wasConnected && !PhotonNetwork.connected)
        {
            wasConnected = false;
            foreach (vp_MPNetworkPlayer player in new List<vp_MPNetworkPlayer>(vp_MPNetworkPlayer.Players.Values))
            {
                Destroy(player.gameObject);
            }
            vp_MPNetworkPlayer.Players.Clear();
            vp_GlobalEvent.Send("Disconnected");
        }
        else if (StayConnected && !PhotonNetwork.connected)
        {
            PhotonNetwork.ConnectUsingSettings();
            wasConnected = true;
        }
        else if (StayConnected && PhotonNetwork.room == null)
        {
            PhotonNetwork.JoinRandomRoom();
            vp_MPNetworkPlayer.Join(PhotonNetwork.player);
            vp_GlobalEvent.Send("DisableMultiplayerGUI");
        }
    }
}

/// <summary>Counts the round down; at 0 the scoreboard shows while it counts to the next game.</summary>
public class vp_MPClock : MonoBehaviour
{
    public static float TimeLeft;
    public float GameLength = 120f;
    public float PauseLength = 10f;

    void Start()
    {
        TimeLeft = GameLength;
        vp_DMDemoScoreBoard.ShowScore = false;
    }

    void Update()
    {
        TimeLeft -= Time.deltaTime;
        if (TimeLeft <= 0)
        {
            vp_DMDemoScoreBoard.ShowScore = !vp_DMDemoScoreBoard.ShowScore;
            TimeLeft = vp_DMDemoScoreBoard.ShowScore ? PauseLength : GameLength;
        }
    }
}

public class vp_DMDemoScoreBoard : MonoBehaviour
{
    public static bool ShowScore;
}

public class vp_DMPlayerStats : MonoBehaviour
{
    public int Frags;
    public int Deaths;
    public int Score;
}

public class vp_MPNetworkPlayer : Photon.PunBehaviour
{
    public static Dictionary<int, vp_MPNetworkPlayer> Players = new Dictionary<int, vp_MPNetworkPlayer>();
    public int Shots;
    public int Ping;

    /// <summary>The player enters the room and gets its networked body.</summary>
    public static vp_MPNetworkPlayer Join(PhotonPlayer owner)
    {
        PhotonNetwork.room.players.Add(owner);
        var body = new GameObject(owner.NickName);
        body.AddComponent<PhotonView>().owner = owner;
        body.AddComponent<vp_DMPlayerStats>();
        Players[owner.ID] = body.AddComponent<vp_MPNetworkPlayer>();
        return Players[owner.ID];
    }
}
