using TacticalAI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Auto-fires the player's weapon while the aim ray rests on a living enemy hit box, marks that
/// enemy as attacked by the player, and keeps the crosshair in step with crouch and zoom.
/// </summary>
public class AutoShootUFPS : MonoBehaviour
{
    public Transform m_Transform;
    public vp_FPPlayerEventHandler m_Player;
    public float Range = 100f;/*Ray length*/
    public bool AutoFire = true;/*Autmatic Fire for Scopes*/
    public static bool isFiring;
    public LayerMask autoShootLayer;
    private bool resetOnetime;/*The reason why this is used because we dont want to constantly reset hitbox attack settings*/
    private GameObject hitCache;/*Same reason with the one above*/
    [Header("Tutorial Stuff")]
    public bool isTutorial;
    public _TutorialHandler tutorialHandler;
    [Header("CrossHair Fixes for UFPS")]
    public bool applyZoomFix;
    public Image crossHair;/*Crosshaire used for UFPS*/
    public TweenScale ZoomButtonScaler;



    void Start()
    {
        m_Transform = transform;
        m_Player = transform.root.GetComponentInChildren<vp_FPPlayerEventHandler>();

    }


    /// <summary>
    /// Used for registering auto shoot
    /// </summary>
    protected virtual void OnEnable()
    {
        // OnEnable runs before Start, so on the first enable this registers only if m_Player was
        // already set in the Inspector.
        if (m_Player != null)
            m_Player.Register(this);
    }

    /// <summary>
    /// Unregisters auto shoot
    /// </summary>
    protected virtual void OnDisable()
    {
        if (m_Player != null)
            m_Player.Unregister(this);
    }

    /// <summary>
    /// Ray casting here
    /// </summary>
    void FixedUpdate()
    {
        if (AutoFire)
        {
            Ray ray = new Ray(m_Transform.position, m_Transform.forward * Range);
            Debug.DrawRay(m_Transform.position, m_Transform.forward * Range);
            // With nothing hit within Range on autoShootLayer, a pending reset still runs below.
            if (Physics.Raycast(ray, out RaycastHit hit, Range, autoShootLayer) || resetOnetime)
            {
                // Any exception here, such as a HitBox tag without a HitBox component, skips the
                // whole frame silently.
                try
                {
                    if (hit.collider != null && hit.collider.tag.Equals("HitBox") && hit.collider.GetComponent<HitBox>().myScript.health > 0f && !m_Player.Run.Active && !m_Player.Reload.Active && !m_Player.Dead.Active && m_Player.CurrentWeaponAmmoCount.Get() != 0/*if hits enemy and is not running*/)
                    {

                        // Crouched without zoom never fires or reddens the crosshair, but the hit
                        // box below is still marked as attacked.
                        if (m_Player.Crouch.Active)
                        {
                            if (m_Player.Zoom.Active)
                            {
                                m_Player.Fire.Try();
                                if (crossHair)
                                    crossHair.color = Color.red;
                            }
                        }
                        else if (!m_Player.Crouch.Active)/*Shoots the enemy if you are not crouching*/
                        {
                            m_Player.Fire.Try();
                            if (crossHair)
                                crossHair.color = Color.red;
                        }

                        if (isTutorial)
                        {
                            Debug.Log("AUTO SHOOT SHOWN");
                            tutorialHandler.autoFireShown = true;
                        }


                        resetOnetime = true;
                        // Cached so the attacker mark can be cleared once the aim leaves this
                        // target.
                        hitCache = hit.collider.gameObject;

                        hitCache.GetComponent<HitBox>().Attacker("Player");

                    }
                    else
                    {
                        if (crossHair)
                            crossHair.color = Color.white;

                        if (resetOnetime)/*if first instance then reset hit box to original*/
                        {
                            // Cleared before the call, so a failing reset is not retried next
                            // frame.
                            resetOnetime = false;
                            try
                            {
                                hitCache.GetComponent<HitBox>().Attacker(null);
                            }
                            catch (System.Exception)
                            {

                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }



            }
        }

        // Runs even when AutoFire is off; crossHair and ZoomButtonScaler must be assigned when
        // this is on.
        if (applyZoomFix)
        {
            if (m_Player.Crouch.Active && !m_Player.Zoom.Active)
            {
                crossHair.gameObject.SetActive(false);
                ZoomButtonScaler.enabled = true;
            }
            else if (m_Player.Crouch.Active && m_Player.Zoom.Active)
            {
                crossHair.gameObject.SetActive(true);
                ZoomButtonScaler.enabled = false;
            }
            else
            {
                crossHair.gameObject.SetActive(true);
                ZoomButtonScaler.enabled = false;
            }
        }



    }
}
