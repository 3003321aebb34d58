/*
 * Holds the text fields of one scoreboard row: name, shots, deaths, kills, score and ping.
 */
using UnityEngine;
using UnityEngine.UI;
public class MP_PlayerScoreUI : MonoBehaviour
{
    public Text Name;
    public Text Shots;
    public Text Deaths;
    public Text Kills;
    public Text Score;
    public Text Ping;
}
