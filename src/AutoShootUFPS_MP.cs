/*
 * Exposes inspector settings for automatic shooting: a transform, a player event handler, a layer
 * mask for targets, a range defaulting to 100 and an on/off flag.
 */
using UnityEngine;

public class AutoShootUFPS_MP : MonoBehaviour
{

    public Transform m_Transform;
    public vp_FPPlayerEventHandler m_Player;
    public LayerMask autoShootLayer;
    public float Range = 100f;
    public bool AutoFire= true;
    // Use this for initialization
    void Start()
    {

    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
     }

    void FixedUpdate()
    {

    }
}
