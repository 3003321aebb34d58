/*
 * Reads headshot, kill and death counts from ScoreCount at start, fills the result texts, computes
 * a score and counts it up on screen with a key-press sound per step. Time is a random integer
 * from 50 to 499.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelCompleteScoreCalc : MonoBehaviour {
    public Text Headshots;
    public Text Kills;
    public Text TimeRemaining;
    public Text LivesRemaining;
    public Text ScoreText;

    private int headshots;
    private int kills;
    private int deaths;
    private int time;
    private int lives;    

    private int score;


    public float delayTime = 10f;

    void Start()
    {

        Debug.Log("/*/*//*//*/*/*/*/*/*/*/*/*/*");
        

        headshots = ScoreCount.instance.HeadShots;
        kills = ScoreCount.instance.player_K;
        time = Random.Range(50,500);
        // Lives left after deaths, times 3; this is negative if player_D exceeds the stored
        // SP_Lives.
        lives = (PlayerPrefs.GetInt("SP_Lives") - ScoreCount.instance.player_D) * 3;

        Headshots.text = ScoreCount.instance.HeadShots.ToString();
        Kills.text = ScoreCount.instance.player_K.ToString();
        LivesRemaining.text = lives.ToString();
        TimeRemaining.text = "" + time;

        // Divided once in Start, so the default of 10 becomes a 0.1 second wait between count-up
        // steps.
        delayTime = delayTime / 100;

        CalculateScore();


    
    }
   
    public void CalculateScore()
    {
        // Example: 2 headshots, 5 kills, time 100 and lives 6 give 300 + 250 + 100 + 6 = 656.
        score = ( headshots * 150 ) + (kills * 50) + time +  lives; 

        StartCoroutine(IterateOnScore());
    }

    IEnumerator IterateOnScore()
    {
        
        int shownScore = 0;
	    while(shownScore<score)
        {
			yield return new WaitForSeconds(delayTime);
			// Steps by 40 while more than 50 remain, then by 1, so the text stops exactly on
			// score; a score of 0 or less shows nothing.
			if(score - shownScore > 50)
			{
				shownScore += 40;
			}
			else
			{
				shownScore+=1;
			}			
			ScoreText.text = shownScore.ToString();
            SoundManager.instance.PlayKeyPressSound();
        }
            
	}
}
