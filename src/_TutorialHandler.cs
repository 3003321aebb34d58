/*
 * Runs a fixed, step-by-step controls tutorial. Start launches the TutorialStart coroutine, which
 * shows a typed message and reveals one control. It then waits until Update sets that control's
 * flag from a ControlFreak2 key press, and moves on to the next step. GameAnalytics design events
 * mark each stage. After the final step, the coroutine shows the level-complete dialogue, plays a
 * sound, and stores "FirstRun" = 1. Messages are typed one character at a time by
 * showTutorialDialogueText. Starting a new message stops the typing coroutine of the previous one.
 */
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;


public class _TutorialHandler : MonoBehaviour
{
    /// <summary>
    /// Awake keeps the first instance and destroys the GameObject of any later one, so this field
    /// points to the surviving handler.
    /// </summary>
    public static _TutorialHandler instance = null;

    public string[] tutorialMessages;

    /// <summary>
    /// These flags start false and are only set to true, by Update, and the tutorial coroutine
    /// waits on them in a fixed order.
    /// </summary>
    public bool touchPadShown;
    public bool joystickShown;
    public bool jumpShown;
    public bool runShown;
    public bool crouchShown;
    public bool switchWeaponShown;
    public bool ReloadShown;
    public bool fireShown;
    public bool autoFireShown;
    public bool zoomShown;

    public GameObject touchPadBtn;
    public GameObject joystickBtn;
    public GameObject jumpBtn;
    public GameObject runBtn;
    public GameObject crouchBtn;
    public GameObject switchWeaponAndReloadBtn;
    public GameObject fireBtn;
    public GameObject autoFireBtn;
    public GameObject zoomBtn;
    public GameObject crossHair;
    public GameObject soldier;

    public GameObject TutorialDialogue;

    public GraphicRaycaster ControlRigRaycaster;

    public Text tutorialText;

    /// <summary>
    /// Seconds between typed characters; a 40-character message takes about 4 s at the default 0.1.
    /// </summary>
    public float textIterationGap = 0.1f;
    /// <summary>
    /// Holds the current typing coroutine so that ShowTutorialDialogue can stop it before starting
    /// the next message.
    /// </summary>
    private Coroutine typingCoroutine;

    public vp_FPPlayerDamageHandler playerDamageHandler;
    public vp_PlayerInventory playerInventory;

    public GameObject levelCompleteDialogue;

    [Header("BugIssues")]
    public GameObject ReloadBtn;
    public GameObject GunChangePointer;
    public GameObject OKBtn;

    [Header("DEBUG MODE")]
    public bool isDebug;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
        name = "[MANAGER]Tutorial";

    }

    void Start ()
    {
        StartCoroutine(TutorialStart());
        // The player is given a damage resistance of 100 for the whole tutorial, so the soldier
        // target cannot end the run.
        playerDamageHandler.SetDamageResistance(100f);
    }

    /// <summary>
    /// Each key sets its flag once. Because the flags are polled every frame, a press before its
    /// step is reached still counts when the coroutine gets there.
    /// </summary>
    void Update()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.T) && !touchPadShown)
        {
            touchPadShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.J) && !joystickShown)
        {
            joystickShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.K) && !jumpShown)
        {
            jumpShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.R) && !runShown)
        {
            runShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.C) && !crouchShown)
        {
            crouchShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Q) && !ReloadShown)
        {
            // Time scale is forced back to 1 here; no code shown here changes it elsewhere.
            Time.timeScale = 1;
            ReloadShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.S) && !switchWeaponShown)
        {
            switchWeaponShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.F) && !autoFireShown)
        {
            autoFireShown = true;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Z) && !zoomShown)
        {
            zoomShown = true;
        }
    }

    #region TutorialStart

    /// <summary>
    /// Messages are read by fixed index (0–3 and 5–8), so tutorialMessages needs at least nine
    /// entries or an index exception stops the coroutine.
    /// </summary>
    IEnumerator TutorialStart()
    {
        GameAnalytics.NewDesignEvent("TUTORIAL:CAMERA_TRAINING:STARTED");

        // Every step follows the same timing: show the text, wait 1.2 s, reveal the control, wait
        // for its flag, then pause about 3 s before the next message.
        yield return new WaitForSeconds(1.5f);

        ShowTutorialDialogue(tutorialMessages[0]);

        yield return new WaitForSeconds(1.2f);

        touchPadBtn.SetActive(true);

        yield return new WaitUntil(() => touchPadShown);

        yield return new WaitForSeconds(3f);

        ShowTutorialDialogue(tutorialMessages[1]);

        yield return new WaitForSeconds(1.2f);

        joystickBtn.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:CAMERA_TRAINING:COMPLETED");
        GameAnalytics.NewDesignEvent("TUTORIAL:MOVEMENT_TRAINING:STARTED");
        yield return new WaitUntil(() => joystickShown);

        yield return new WaitForSeconds(3f);

        ShowTutorialDialogue(tutorialMessages[2]);

        yield return new WaitForSeconds(1.2f);

        jumpBtn.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:MOVEMENT_TRAINING:COMPLETED");
        GameAnalytics.NewDesignEvent("TUTORIAL:JUMP_TRAINING:STARTED");
        yield return new WaitUntil(() => jumpShown);

        yield return new WaitForSeconds(3f);

        ShowTutorialDialogue(tutorialMessages[3]);

        yield return new WaitForSeconds(1.2f);

        runBtn.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:JUMP_TRAINING:COMPLETED");
        yield return new WaitUntil(() => runShown);
        GameAnalytics.NewDesignEvent("TUTORIAL:RUN_TRAINING:STARTED");
        yield return new WaitForSeconds(3f);

        ShowTutorialDialogue(tutorialMessages[5]);

        yield return new WaitForSeconds(1.2f);

        switchWeaponAndReloadBtn.SetActive(true);
        // The pointer is shown with the switch control and hidden as soon as the switch key has
        // been pressed.
        GunChangePointer.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:RUN_TRAINING:COMPLETED");
        yield return new WaitUntil(() => switchWeaponShown);
        GameAnalytics.NewDesignEvent("TUTORIAL:SWITCH_WEAPON_TRAINING:STARTED");
        GunChangePointer.SetActive(false);
        yield return new WaitForSeconds(3f);

        ShowTutorialDialogue(tutorialMessages[6]);

        yield return new WaitForSeconds(1.2f);

        crossHair.SetActive(true);
        soldier.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:SWITCH_WEAPON_TRAINING:COMPLETED");
        GameAnalytics.NewDesignEvent("TUTORIAL:SHOOTING_AND_AIMING_TRAINING:STARTED");
        yield return new WaitUntil(() => autoFireShown);

        yield return new WaitForSeconds(3f);

        ShowTutorialDialogue(tutorialMessages[7]);

        yield return new WaitForSeconds(1.2f);

        ReloadBtn.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:SHOOTING_AND_AIMING_TRAINING:COMPLETED");
        yield return new WaitUntil(() => ReloadShown);
        GameAnalytics.NewDesignEvent("TUTORIAL:RELOAD_TRAINING:STARTED");
        yield return new WaitForSeconds(4f);

        ShowTutorialDialogue(tutorialMessages[8]);

        yield return new WaitForSeconds(1.2f);

        zoomBtn.SetActive(true);
        GameAnalytics.NewDesignEvent("TUTORIAL:RELOAD_TRAINING:COMPLETED");
        yield return new WaitUntil(() => zoomShown);
        GameAnalytics.NewDesignEvent("TUTORIAL:ZOOM_TRAINING:STARTED");
        yield return new WaitForSeconds(3f);

        // This is reached only after all eight flags awaited above have become true.
        levelCompleteDialogue.SetActive(true);

        SoundManager.instance.PlaylevelCompleteSound();
        GameAnalytics.NewDesignEvent("TUTORIAL:ZOOM_TRAINING:COMPLETED");
        // Saved right away, so the completion mark survives even if the app is closed before
        // another save.
        PlayerPrefs.SetInt("FirstRun", 1);
        PlayerPrefs.Save();

    }
    #endregion

    #region TutorialDialogueTextSetAndShow

    /// <summary>
    /// The text is cleared and the previous message's typing stopped, so a new message does not
    /// append to the previous one.
    /// </summary>
    public void ShowTutorialDialogue(string dialogue)
    {
        // Clearing the text first also wipes any partly typed characters left by the stopped
        // coroutine.
        tutorialText.text = string.Empty;
        if (typingCoroutine != null)
        {
            StopCoroutine(typingCoroutine);
        }
        typingCoroutine = StartCoroutine(showTutorialDialogueText(dialogue));
    }
    IEnumerator showTutorialDialogueText(string dialogue)
    {
        // The one-second delay means the dialogue box appears after a pause, and the typing starts
        // once it is visible.
        yield return new WaitForSeconds(1f);
        TutorialDialogue.SetActive(true);
        char[] dialogueText = dialogue.ToCharArray();
        
        int index = 0;

        if (isDebug)
        {
            Debug.Log("Entering Text Iterating While Loop");
        }

        // Each pass adds one character, plays a key sound and waits textIterationGap. The loop
        // ends through the break once index passes the last character.
        while (!tutorialText.Equals(dialogue))
        {
            if (index < dialogueText.Length)
            {
                tutorialText.text += dialogueText[index];
            }
            else
            {
                break;
            }
            SoundManager.instance.PlayKeyPressSound();
            yield return new WaitForSeconds(textIterationGap);
            index++;
        }

        if (isDebug)
        {
            Debug.Log("Exiting Text Iterating While Loop");
        }
        // The OK button appears only when typing finishes. If a newer message stops this
        // coroutine, it is not activated here.
        OKBtn.SetActive(true);
    }

    /// <summary>
    /// This only hides the dialogue panel and plays a sound; it does not stop the typing coroutine
    /// or move the tutorial on.
    /// </summary>
    public void HideTutorialDialogue()
    {

        SoundManager.instance.PlayButtonSound();
        TutorialDialogue.SetActive(false);
    }

    #endregion

    #region OnDisable

    void OnDisable()
    {
    }
    #endregion

}
