/*
 * Drives the shooting levels and their results through Play and reads the player's inventory, the
 * auto-shoot component and the level-complete figures. Inventory and Units find components and
 * unit counts on the object named Player. The loadout tests compare a level reached from the menu
 * with one started directly. The auto-shoot tests count the rounds left in the first weapon to see
 * when it fired.
 */
using System.Linq;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    static vp_PlayerInventory Inventory(Play play)
    {
        return play.Get<vp_PlayerInventory>("Player");
    }

    static int Units(Play play, string unit)
    {
        // Single throws when no unit type, or more than one, has that name, so a renamed unit
        // fails here rather than reading as zero.
        return Inventory(play).Units.Single(u => u.Key.name == unit).Value;
    }

    [Fact]
    public void Loadout_holds_the_weapon_selected_in_the_menu_and_its_ammunition()
    {
        using var play = new Play("Main");
        // The gun and level choices are made in the menu before the load, so the level sees the
        // saved selection; the final wait lets the pending load switch scenes.
        play.Run("wait 0.02", "click GunSelection GunButtonRight", "click GunSelection GunSelectButton", "click LevelSelection LoadLevel", "wait 0.02");
        Assert.Equal("de_dust_WorkingCoverSystems", play.Scene);
        Assert.Null(Host.Find("DUMMY"));
        Assert.Equal(5, PlayerPrefs.GetInt("SP_Lives"));
        // Only the selected weapon's bank is present, where a direct start gives two.
        Assert.Equal(new[] { "MachineGun" }, Inventory(play).UnitBankInstances.Select(b => b.Type.name));
        Assert.Equal(50, Units(play, "Bullet"));
        Assert.Equal(50, Units(play, "MachineGunBullet"));
        // Add_Bullets raises both ammunition kinds by 5, from 50 to 55.
        play.Run("click Player Add_Bullets");
        Assert.Equal(55, Units(play, "Bullet"));
        Assert.Equal(55, Units(play, "MachineGunBullet"));
    }

    [Fact]
    public void A_level_started_directly_gets_the_default_pair_and_the_dummy_targets()
    {
        using var play = new Play("de_dust_WorkingCoverSystems");
        play.Run("wait 0.02");
        // Without a menu choice the inventory holds two banks in this order, and the level's kill
        // target, lives and time are saved as 20, 20 and 5.
        Assert.Equal(new[] { "MachineGun", "Pistol" }, Inventory(play).UnitBankInstances.Select(b => b.Type.name));
        Assert.Equal(20, PlayerPrefs.GetInt("SP_KillTarget"));
        Assert.Equal(20, PlayerPrefs.GetInt("SP_Lives"));
        Assert.Equal(5, PlayerPrefs.GetInt("SP_Time"));
        Assert.Contains("[LanletraPlugin] GP ad loaded", play.Log);
    }

    [Fact]
    public void Auto_shoot_fires_at_a_living_enemy_in_the_crosshair_and_follows_crouch_and_zoom()
    {
        using var play = new Play("de_dust_WorkingCoverSystems");
        play.Run("wait 0.04");
        vp_UnitBankInstance weapon = Inventory(play).UnitBankInstances[0];
        Image crossHair = play.Get<Image>("CrossHair");
        HitBox enemy = play.Get<HitBox>("Enemy");
        // From a full 30 rounds, as the range test shows, 0.04 s of auto shoot at the enemy in
        // view fires twice, leaving 28, and marks the player as the enemy's attacker.
        Assert.Equal(28, weapon.Count);
        Assert.Equal(Color.red, crossHair.color);
        Assert.Equal("Player", enemy.attackerName);

        // Crouching keeps firing (27) but hides the crosshair and starts the zoom button's tween;
        // zooming fires again (26), brings the crosshair back and stops the tween.
        play.Run("key C", "wait 0.02");
        Assert.Equal(27, weapon.Count);
        Assert.False(play.Shown("CrossHair"));
        Assert.True(play.Get<TweenScale>("ZoomBtn").enabled);
        play.Run("key Z", "wait 0.02");
        Assert.Equal(26, weapon.Count);
        Assert.True(play.Shown("CrossHair"));
        Assert.False(play.Get<TweenScale>("ZoomBtn").enabled);

        // Deactivating the target clears the red crosshair and the attacker at once, with no wait.
        // Reactivating restores the attacker, and zero health clears both after the next step.
        play.Run("click Enemy SetActive false");
        Assert.Equal(Color.white, crossHair.color);
        Assert.Null(enemy.attackerName);
        Assert.Equal(26, weapon.Count);
        play.Run("click Enemy SetActive true");
        Assert.Equal("Player", enemy.attackerName);
        enemy.myScript.health = 0;
        play.Run("wait 0.02");
        Assert.Equal(Color.white, crossHair.color);
        Assert.Null(enemy.attackerName);
    }

    [Fact]
    public void Auto_shoot_ignores_an_enemy_beyond_its_range_or_off_its_layer()
    {
        using var play = new Play("de_dust_WorkingCoverSystems");
        // Range 8 falls short of the enemy, so nothing fires and 30 rounds remain; at range 100,
        // moving the enemy to layer 0 takes it out of the shooting mask with the same result.
        play.Get<AutoShootUFPS>("FPSCamera").Range = 8;
        play.Run("wait 0.04");
        Assert.Equal(30, Inventory(play).UnitBankInstances[0].Count);
        Assert.Null(play.Get<HitBox>("Enemy").attackerName);
        play.Get<AutoShootUFPS>("FPSCamera").Range = 100;
        Host.Find("Enemy").layer = 0;
        play.Run("wait 0.04");
        Assert.Equal(30, Inventory(play).UnitBankInstances[0].Count);
        Assert.Equal(Color.white, play.Get<Image>("CrossHair").color);
    }

    [Fact]
    public void Auto_shoot_stops_when_the_weapon_is_empty()
    {
        using var play = new Play("de_dust_WorkingCoverSystems");
        // One second is long enough to spend the whole clip; with no rounds left the crosshair
        // goes white and the enemy has no attacker.
        play.Run("wait 1");
        Assert.Equal(0, Inventory(play).UnitBankInstances[0].Count);
        Assert.Equal(Color.white, play.Get<Image>("CrossHair").color);
        Assert.Null(play.Get<HitBox>("Enemy").attackerName);
    }

    [Theory]
    [InlineData("de_dust_WorkingCoverSystems", 0, "Level1")]
    [InlineData("de_dust2_WorkingCoverSystems", 3, "Level4")]
    public void Level_start_is_reported_with_its_number(string scene, int savedLevel, string reported)
    {
        // The reported number is the saved level plus one, so 0 gives Level1 and 3 gives Level4;
        // it is in the log at once, before any wait.
        using var play = new Play(scene, ("Current_SP_Level", savedLevel));
        Assert.Contains("[GameAnalytics] progression Start " + reported, play.Log);
    }

    [Fact]
    public void Level_complete_shows_the_figures_and_counts_the_score_up()
    {
        using var play = new Play("de_dust_WorkingCoverSystems");
        ScoreCount.instance.HeadShots = 2;
        ScoreCount.instance.player_K = 5;
        ScoreCount.instance.player_D = 1;
        // Opening the panel fills in the figures. With 2 headshots, 5 kills and 57 for lives, the
        // total is 2 × 150 + 5 × 50 + time + 57, for example 657 with a time of 50.
        play.Run("click LevelCompletePanel SetActive true", "wait 1");
        Assert.Equal("2", play.Text("Headshots"));
        Assert.Equal("5", play.Text("Kills"));
        Assert.Equal("57", play.Text("LivesRemaining"));
        int time = int.Parse(play.Text("TimeRemaining"));
        Assert.InRange(time, 50, 499);
        int total = 2 * 150 + 5 * 50 + time + 57;
        // After one second the displayed score lies strictly between 0 and the total, so it counts
        // up rather than appearing whole; ten more seconds reach the total, with more than ten
        // key-press sounds logged on the way.
        Assert.InRange(int.Parse(play.Text("Score")), 1, total - 1);
        play.Run("wait 10");
        Assert.Equal(total.ToString(), play.Text("Score"));
        Assert.True(play.Count("[AudioSource] keypress") > 10);
    }
}
