// Stand-in for Photon PUN, the game server's client: a plain room that lives in this process.
// Connecting, joining and leaving are reported; the host adds other players to the room.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
    public class PunBehaviour : MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}

public class PhotonPlayer
{
    static int lastId;
    public readonly int ID = ++lastId;
    public string NickName;
    public Hashtable CustomProperties = new Hashtable();

    public PhotonPlayer(string nickName)
    {
        NickName = nickName;
    }
}

public class Room
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    public int PlayerCount { get { return players.Count; } }
}

public class PhotonView : MonoBehaviour
{
    public PhotonPlayer owner;
    public bool isMine { get { return owner == PhotonNetwork.player; } }
}

public static class PhotonNetwork
{
    public static bool connected;
    public static Room room;
    public static PhotonPlayer player = new PhotonPlayer("Player");

    public static PhotonPlayer[] playerList { get { return room == null ? new PhotonPlayer[0] : room.players.ToArray(); } }

    public static void ConnectUsingSettings()
    {
        Debug.Log("[Photon] connected");
        connected = true;
    }

    public static void JoinRandomRoom()
    {
        Debug.Log("[Photon] joined a room");
        // Unlike PUN, which joins asynchronously and can fail when no room is open, this stub
        // creates an empty room at once; the local player is never added, so playerList omits it,
        // unlike PUN's.
        room = new Room();
    }

    public static void Disconnect()
    {
        Debug.Log("[Photon] disconnected");
        connected = false;
        room = null;
    }
}

public static class Extensions
{
    public static string ToStringFull(this IDictionary dictionary)
    {
        var entries = new List<string>();
        foreach (DictionaryEntry entry in dictionary)
        {
            entries.Add(entry.Key + "=" + entry.Value);
        }
        return "{" + string.Join(", ", entries) + "}";
    }
}
