using UnityEngine;

/// <summary>
/// Plays the button, key press and level complete clips through one AudioSource. The first
/// instance stays across scene loads; a later duplicate destroys its own object.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;
    public AudioSource audioSource;
    public AudioClip buttonSound;
    public AudioClip keyPressSound;
    public AudioClip levelCompleteSound;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public void PlayButtonSound()
    {
        audioSource.PlayOneShot(buttonSound);
    }

    public void PlayKeyPressSound()
    {
        audioSource.PlayOneShot(keyPressSound);
    }

    public void PlaylevelCompleteSound()
    {
        audioSource.PlayOneShot(levelCompleteSound);
    }
}
