/*
 * Once a second, starting after one second, shows or hides the score card to match the UFPS
 * scoreboard's ShowScore flag.
 */
using UnityEngine;

public class ShowScoreUI: MonoBehaviour
{
    public GameObject ScoreCard;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("UIChecker", 1f, 1f);
    }

    public void UIChecker()
    {
        if (vp_DMDemoScoreBoard.ShowScore)
        {
            ScoreCard.SetActive(true);
        }
        else
        {
            ScoreCard.SetActive(false);
        }
    }
}
