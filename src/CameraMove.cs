/*
 * Moves the menu camera between numbered views, each defined by a TweenPosition and TweenRotation
 * pair on the same object. A button handler reverses the current view's pair through GoReverse,
 * then GoToIndex waits, plays the target pair forward and records the new current_Index. The back
 * button stays shown while moving and hides once view 0 is reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public TweenPosition[] t_position;
    public TweenRotation[] t_rotation;
    public int current_Index;
    public int to_index;
    public GameObject backBtn;
    private void Start()
    {
        // Index i in both arrays is view i, in component order on this object, so both must list
        // their tweens in the same order: 0 main, 1 single player, 2 multiplayer, 3 guns.
        t_position = GetComponents<TweenPosition>();
        t_rotation = GetComponents<TweenRotation>();
        t_position[current_Index].PlayForward();
        t_rotation[current_Index].PlayForward();
    }

    public void SinglePlayer()
    {
        AdsManager.instance.ShowInterstitital();
        SoundManager.instance.PlayButtonSound();
        GoReverse();
        StartCoroutine(GoToIndex(1));
        backBtn.SetActive(true);
        
    }
    public void MultiPlayer()
    {
        AdsManager.instance.ShowInterstitital();
        SoundManager.instance.PlayButtonSound();
        GoReverse();
        StartCoroutine(GoToIndex(2));
        backBtn.SetActive(true);

    }

    public void GunSelection()
    {
        AdsManager.instance.ShowInterstitital();
        SoundManager.instance.PlayButtonSound();
        GoReverse();
        StartCoroutine(GoToIndex(3));
        backBtn.SetActive(true);

    }

    public void MainFunct()
    {
        SoundManager.instance.PlayButtonSound();
        GoReverse();
        // Back from the gun view (3) returns to view 1. From any other view it returns to the main
        // view 0, where the back button hides.
        if (current_Index == 3)
        {
            StartCoroutine(GoToIndex(1));
        }
        else
        {
            StartCoroutine(GoToIndex(0));
        }
        backBtn.SetActive(current_Index == 3);
    }
    IEnumerator GoToIndex(int index)
    {
        backBtn.SetActive(true);
        // Waiting the target tween's duration lets the current view's reverse play out first;
        // current_Index changes only after this wait.
        yield return new WaitForSeconds(t_position[index].duration);
        t_position[index].PlayForward();
        t_rotation[index].PlayForward();
        current_Index = index;
        backBtn.SetActive(index != 0);
    }

    public void GoReverse()
    {
        // Clearing the delay makes the reverse start at once instead of after the tween's start
        // delay.
        t_position[current_Index].delay = 0;
        t_rotation[current_Index].delay = 0;
        t_position[current_Index].PlayReverse();
        t_rotation[current_Index].PlayReverse();
        backBtn.SetActive(true);
    }
}
