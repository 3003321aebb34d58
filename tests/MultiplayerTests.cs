/*
 * Plays the multiplayer scene and the disconnect scene through Play, using host commands to
 * connect, add remote players by name, pause and click. The tests read player counts, the
 * scoreboard rows built under ScorePerPlayer, the clock text and the connection flags, and they
 * check the preference counter behind the rate-us prompt. Static state such as the match clock,
 * the connection flag and the room is read and set directly.
 */
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    [Fact]
    public void Multiplayer_game_counts_players_disconnects_on_pause_and_counts_games()
    {
        using var play = new Play("de_dust_MP", ("RATEUS_COUNTER", 1));
        // The first wait lets the scene start and the second lets the connection reach the room;
        // joining Bob then gives two players, counting the local one.
        play.Run("wait 0.1", "click MultiplayerGUI ConnectGame", "wait 0.1", "join Bob", "wait 1");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal("PLAYERS: 2", play.Text("PlayersCount"));
        play.Run("join Ann", "wait 1");
        Assert.Equal("PLAYERS: 3", play.Text("PlayersCount"));
        // Pausing drops the connection; the counter click then raises RATEUS_COUNTER from its
        // seeded 1 to 2.
        play.Run("pause");
        Assert.Contains("[Photon] disconnected", play.Log);
        play.Run("click GameplayHandler RateUS_Counter");
        Assert.Equal(2, PlayerPrefs.GetInt("RATEUS_COUNTER"));
    }

    [Fact]
    public void Scoreboard_holds_a_row_per_player_while_it_shows_and_clears_them_after()
    {
        using var play = new Play("de_dust_MP");
        play.Run("wait 0.1", "click MultiplayerGUI ConnectGame", "wait 0.1", "join Bob");
        play.Get<vp_DMPlayerStats>("Player").Score = 7;
        play.Get<vp_DMPlayerStats>("Bob").Frags = 3;
        // After 119 s the round is still running; 2 s more end it and show the scoreboard.
        play.Run("wait 119");
        Assert.False(play.Shown("ScoreCard"));
        play.Run("wait 2");
        Assert.True(play.Shown("ScoreCard"));
        Transform rows = Host.Find("ScorePerPlayer").transform;
        // The first child is not a player row, so two players give three children, with Player at
        // index 1 and Bob at index 2.
        Assert.Equal(3, rows.childCount);
        Assert.Equal("Player", rows.GetChild(1).GetComponent<MP_PlayerScoreUI>().Name.text);
        Assert.Equal("7", rows.GetChild(1).GetComponent<MP_PlayerScoreUI>().Score.text);
        Assert.Equal("Bob", rows.GetChild(2).GetComponent<MP_PlayerScoreUI>().Name.text);
        Assert.Equal("3", rows.GetChild(2).GetComponent<MP_PlayerScoreUI>().Kills.text);
        Assert.Equal(7, MP_ScoreUI.MyScore);
        // The next game is a few seconds under ten away, shown as two digits.
        Assert.Matches("^0[7-9]$", play.Text("NextGameTime"));
        play.Run("wait 10");
        Assert.False(play.Shown("ScoreCard"));
        // Hiding the scoreboard removes the player rows but keeps the first child, and the titles
        // row keeps its six headers and their text.
        Assert.Equal(1, rows.childCount);
        Assert.Equal(6, Host.Find("PlayerScoreTitlesUI").transform.childCount);
        Assert.Equal("NAME", play.Text("NAME"));
    }

    [Fact]
    public void Scoreboard_time_shows_minutes_under_whole_hours()
    {
        using var play = new Play("de_dust_MP");
        play.Run("click ScoreCard SetActive true", "wait 0.02");
        // With the static clock set directly, 3605.5 s shows as 1:00:05 with an unpadded hour and
        // 65.5 s as 01:05 with padded minutes; the half second is dropped in both.
        vp_MPClock.TimeLeft = 3605.5f;
        play.Run("wait 0.02");
        Assert.Equal("1:00:05", play.Text("NextGameTime"));
        vp_MPClock.TimeLeft = 65.5f;
        play.Run("wait 0.02");
        Assert.Equal("01:05", play.Text("NextGameTime"));
    }

    [Fact]
    public void Connection_gui_hides_once_in_the_room_and_a_drop_turns_staying_connected_off()
    {
        using var play = new Play("de_dust_MP");
        play.Run("wait 0.1");
        Assert.False(vp_MPConnection.StayConnected);
        play.Run("click MultiplayerGUI ConnectGame");
        // Connecting sets StayConnected, yet the GUI stays up until the room is joined after a
        // wait.
        Assert.True(vp_MPConnection.StayConnected);
        Assert.True(play.Shown("MultiplayerGUI"));
        // A drop caused by pausing clears StayConnected and leaves no room, so the next connection
        // needs another click.
        play.Run("pause", "wait 0.1");
        Assert.False(vp_MPConnection.StayConnected);
        Assert.Null(PhotonNetwork.room);
        play.Run("click MultiplayerGUI ConnectGame", "wait 0.1");
        Assert.False(play.Shown("MultiplayerGUI"));
        Assert.Equal(1, PhotonNetwork.room.PlayerCount);
        // Once the GUI is gone, a reconnection's DisableMultiplayerGUI must not reach it.
        Object.Destroy(Host.Find("MultiplayerGUI"));
        play.Run("pause", "wait 0.1");
        Assert.Equal(1, PhotonNetwork.room.PlayerCount);
        Assert.DoesNotContain("MissingReferenceException", play.Log);
    }

    [Theory]
    [InlineData(1, 3, "DISCONNECTED", true, 0)]
    [InlineData(0, 2, "GAME OVER", false, 2)]
    public void Disconnect_scene_shows_the_reason_and_the_rate_us_prompt_at_three(int reason, int counter, string title, bool prompt, int counterAfter)
    {
        // Reason 1 gives DISCONNECTED and 0 gives GAME OVER; a counter of 3 shows the prompt and
        // is reset to 0, while a counter of 2 shows none and stays unchanged.
        using var play = new Play("DC", ("DC_Reason", reason), ("RATEUS_COUNTER", counter));
        play.Run("wait 0.02");
        Assert.Contains("[LanletraPlugin] GP ad shown", play.Log);
        Assert.Equal(title, play.Text("DCTitle"));
        Assert.Equal(prompt, play.Shown("RateUsDialogue"));
        Assert.Equal(counterAfter, PlayerPrefs.GetInt("RATEUS_COUNTER"));
    }

    [Fact]
    public void Rate_us_opens_the_store_page()
    {
        using var play = new Play("DC", ("RATEUS_COUNTER", 3));
        // The click must log the store page opened through Application.OpenURL.
        play.Run("wait 0.02", "click RateUsDialogue RateUs");
        Assert.Contains("[Application] opening https://play.google.com/store/apps/details?id=com.example.shooter.game", play.Log);
    }
}
