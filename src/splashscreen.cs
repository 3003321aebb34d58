/*
 * Plays a fullscreen splash movie, then starts loading sceneName asynchronously, holding
 * activation for two end-of-frame waits before letting the new scene take over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splashscreen : MonoBehaviour
{
    public string sceneName;
    AsyncOperation asyncLoad;
    public float time = 1f;


    void Start()
    {
        Handheld.PlayFullScreenMovie("Splash1.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        StartCoroutine(SplashRoutine());
    }


    IEnumerator SplashRoutine(float wait = 0f)
    {
        asyncLoad = SceneManager.LoadSceneAsync(sceneName);

        // With activation held, the load can progress but the scene does not replace the current
        // one until the flag is set back to true.
        asyncLoad.allowSceneActivation = false;

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        asyncLoad.allowSceneActivation = true;
    }
}
