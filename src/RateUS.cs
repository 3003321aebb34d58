using UnityEngine;

public class RateUS : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void RateUs()
    {
        // Hands the store listing URL to the platform, which opens it outside the game.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter.game&hl=en");
    }
}
