/*
 * Controls whether the UFPS multiplayer connection stays up: Start turns StayConnected off,
 * ConnectGame turns it on from a button, and a Disconnected global event turns it off again.
 * Listeners are registered in OnEnable and removed in OnDisable, and the DisableMultiplayerGUI
 * event deactivates this object.
 */
using UnityEngine;
public class MultiplayerConnectionScript : MonoBehaviour
{

    protected virtual void OnEnable()
    {
        vp_GlobalEvent.Register("DisableMultiplayerGUI", DisableMultiplayerGUI);
        vp_GlobalEvent.Register("Disconnected", Reset);
    }

    protected virtual void OnDisable()
    {
        vp_GlobalEvent.Unregister("DisableMultiplayerGUI", DisableMultiplayerGUI);
        vp_GlobalEvent.Unregister("Disconnected", Reset);
    }

    // Use this for initialization
    void Start()
    {
        vp_MPConnection.StayConnected = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ConnectGame()
    {
        SoundManager.instance.PlayButtonSound();
        vp_MPConnection.StayConnected = true;
    }

    public void Reset()
    {
        vp_MPConnection.StayConnected = false;
    }

    void DisableMultiplayerGUI()
    {
        vp_Utility.Activate(gameObject, false);
    }
}
