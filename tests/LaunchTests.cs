/*
 * Runs the launch flow scene by scene through Play, which starts a named scene with saved
 * preferences given as name and value pairs, takes host commands through Run, and exposes the log
 * and the current scene. The splash test pins down when the movie plays and when the next scene
 * takes over. The launch test checks which saved keys are created, reset or kept, and that one
 * mode manager survives the change of scene. The first-run theory and the tutorial test follow the
 * two routes out of FirstRun, the tutorial one key by key.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void Splash_plays_the_movie_and_holds_the_next_scene_for_two_frames()
    {
        using var play = new Play("Splash");
        // Each wait of 0.02 is one step here: the movie has started after the first step, the
        // scene is still Splash after the second, and FirstRun is active only after the third.
        play.Run("wait 0.02");
        Assert.Contains("[Handheld] playing Splash1.mp4 full screen", play.Log);
        play.Run("wait 0.02");
        Assert.Equal("Splash", play.Scene);
        play.Run("wait 0.02");
        Assert.Equal("FirstRun", play.Scene);
    }

    [Fact]
    public void Launch_seeds_and_resets_the_saved_keys_and_keeps_one_mode_manager()
    {
        // FirstRun, PistolSelected and SP_Lives are seeded with values that launch must keep or
        // reset; the two slot counts check that seeding leaves counts already held untouched.
        using var play = new Play("Splash", ("FirstRun", 1), ("PistolSelected", 1), ("SP_Lives", 9), ("SlotPistol_ClipSize_Gold", 3), ("SlotArmor_Silver", 2));
        play.Run("wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("FirstRun"));
        Assert.True(PlayerPrefs.HasKey("LEVEL_UNLOCKED"));
        Assert.Equal(0, PlayerPrefs.GetInt("PistolSelected"));
        Assert.Equal(0, PlayerPrefs.GetInt("SP_Lives"));
        // Every weapon and tier pair, 4 × 5 = 20 keys, must exist after launch; the message names
        // the missing pair.
        foreach (string weapon in new[] { "Pistol", "Revolver", "AssaultRifle", "TommyGun" })
        {
            foreach (string tier in new[] { "Simple", "Bronze", "Silver", "Gold", "Platinum" })
            {
                Assert.True(PlayerPrefs.HasKey("Slot" + weapon + "_ClipSize_" + tier), weapon + " " + tier);
            }
        }
        Assert.Equal(3, PlayerPrefs.GetInt("SlotPistol_ClipSize_Gold"));
        Assert.Equal(2, PlayerPrefs.GetInt("SlotArmor_Silver"));
        Assert.True(PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Bronze"));
        Assert.True(PlayerPrefs.HasKey("SlotAssaultRifle_Damage_Bronze"));
        // The misspelt tier must be absent, so only the correctly spelt Bronze keys are created.
        Assert.False(PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Brozne"));

        GameModeManager first = GameModeManager.instance;
        play.Run("wait 0.1");
        Assert.Equal("Main", play.Scene);
        // Single fails if the new scene added a second manager, and Same requires the one left to
        // be the instance from before the load.
        Assert.Same(first, Engine.AllObjects().Select(go => go.GetComponent<GameModeManager>()).Single(m => m != null));
    }

    [Theory]
    [InlineData(null, "tutorial", 0)]
    [InlineData(1, "Main", 2)]
    public void First_run_goes_to_the_tutorial_and_later_runs_to_the_menu(int? firstRun, string scene, int rateUsCounter)
    {
        // Without a saved FirstRun the run counts as the first. GetInt's default of -1 lets the
        // assertion tell a key stored as 0 from one never written, so the first row proves the
        // counter is created at 0 and the second that a later run keeps 2.
        using var play = firstRun == null ? new Play("FirstRun") : new Play("FirstRun", ("FirstRun", 1), ("RATEUS_COUNTER", 2));
        play.Run("wait 0.04");
        Assert.Equal(scene, play.Scene);
        Assert.Equal(rateUsCounter, PlayerPrefs.GetInt("RATEUS_COUNTER", -1));
    }

    [Fact]
    public void Tutorial_reveals_each_control_in_turn_and_saves_the_first_run()
    {
        using var play = new Play("tutorial");
        play.Run("wait 2.8");
        Assert.True(play.Shown("TutorialDialogue"));
        // xUnit's StartsWith takes the expected start first, so this asserts that the shown text
        // is a beginning of the full message; with the next line it shows typing is still under
        // way at 2.8 s.
        Assert.StartsWith(play.Text("TutorialText"), "Look around: drag on the touch pad (T)");
        Assert.NotEqual("Look around: drag on the touch pad (T)", play.Text("TutorialText"));
        Assert.True(play.Shown("TouchPad"));
        Assert.False(play.Shown("Joystick"));
        // Pressed at once, so the next message starts while this one is still being typed.
        play.Run("key T", "wait 6");
        Assert.True(play.Shown("Joystick"));
        Assert.Equal("Move: joystick (J)", play.Text("TutorialText"));
        // Each key press finishes one step, and each wait lets the next message play out before
        // the following key.
        play.Run("key J", "wait 4.5", "key K", "wait 4.5", "key R", "wait 4.5", "key S", "wait 4.5");
        Assert.True(play.Shown("SwitchWeaponBtn"));
        Assert.True(play.Shown("Soldier"));
        play.Run("wait 4.5");
        Assert.Contains("AUTO SHOOT SHOWN", play.Log);
        Assert.True(play.Shown("ReloadBtn"));
        Assert.False(play.Shown("ZoomBtn"));
        // Q and Z complete the last two steps; the zoom button appears and the level-complete
        // dialogue follows, with its sound and one analytics line per finished training.
        play.Run("key Q", "wait 5.5", "key Z", "wait 3.5");
        Assert.True(play.Shown("ZoomBtn"));
        Assert.True(play.Shown("LevelCompleteDialogue"));
        Assert.Contains("[AudioSource] levelcomplete", play.Log);
        Assert.Contains("[GameAnalytics] design TUTORIAL:SHOOTING_AND_AIMING_TRAINING:COMPLETED", play.Log);
        Assert.Contains("[GameAnalytics] design TUTORIAL:ZOOM_TRAINING:COMPLETED", play.Log);
        // Saved preferences are written to this file as tab-separated name, type and value, so the
        // first run reaches disk and not only memory.
        Assert.Contains("FirstRun\tint\t1", File.ReadAllLines(play.prefsFile));
    }
}
