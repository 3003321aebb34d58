using UnityEngine;

/// <summary>
/// The single-player level's tally: headshots, kills and deaths of the player.
/// </summary>
public class ScoreCount : MonoBehaviour
{
    public static ScoreCount instance = null;
    public int HeadShots;
    public int player_K;
    public int player_D;

    void Awake()
    {
        instance = this;
    }
}
