/*
 * Checks the main menu scene: camera moves between menu views, ad loading and showing, and the
 * gun, level, character and upgrade-slot screens. Views are entered by clicking methods on named
 * objects through Play.Run, and results are read from texts, images, shown objects and saved
 * preferences. Several tests seed preferences in the Play constructor so that they start from
 * owned or unlocked items.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Vector3 Camera()
    {
        return Host.Find("MenuCamera").transform.position;
    }

    [Fact]
    public void Menu_camera_moves_between_views_and_shows_the_interstitial_once()
    {
        using var play = new Play("Main");
        // Every click is followed by a wait of 2 s or more before positions are compared, and the
        // exact equality needs each move to end precisely on its target.
        play.Run("wait 2");
        Assert.Equal(new Vector3(0, 1, -10), Camera());
        Assert.False(play.Shown("BackBtn"));
        play.Run("click MenuCamera SinglePlayer");
        Assert.True(play.Shown("BackBtn"));
        play.Run("wait 2.5");
        Assert.Equal(new Vector3(-10, 1, -5), Camera());
        play.Run("click MenuCamera GunSelection", "wait 2.5");
        Assert.Equal(new Vector3(0, 1, 5), Camera());
        // The gun selection view faces the other way, turned 180 degrees about the vertical axis.
        Assert.Equal(180f, Host.Find("MenuCamera").transform.eulerAngles.y);
        play.Run("click MenuCamera MainFunct", "wait 2.5");
        Assert.Equal(new Vector3(-10, 1, -5), Camera());
        play.Run("click MenuCamera MultiPlayer", "wait 2.5");
        Assert.Equal(new Vector3(10, 1, -5), Camera());
        // Four view changes show only one interstitial, so moving between views does not show one
        // each time.
        Assert.Equal(1, play.Count("[LanletraPlugin] interstitial shown"));
    }

    [Fact]
    public void Ads_preload_per_scene_the_exit_panel_shows_one_each_time_and_remove_ads_is_stored()
    {
        using var play = new Play("Main");
        play.Run("wait 0.02");
        Assert.Contains("[LanletraPlugin] interstitial loaded", play.Log);
        // One interstitial follows SinglePlayer, as in the camera test, and one more each time the
        // exit panel is activated but not when it is deactivated: 1 + 2 = 3.
        play.Run("click MenuCamera SinglePlayer", "click ExitPanel SetActive true", "click ExitPanel SetActive false", "click ExitPanel SetActive true");
        Assert.Equal(3, play.Count("[LanletraPlugin] interstitial shown"));
        // A purchase of another product leaves the remove-ads key unset; restoring the remove-ads
        // product stores "1" under it.
        AdsManager.instance.OnSuccess("coins", "sku.coins", 1f);
        Assert.False(PlayerPrefs.HasKey(MoPubAds._RemoveAdPrefs));
        AdsManager.instance.OnRestore("removeAds", "sku.removeads", 2f);
        Assert.Equal("1", PlayerPrefs.GetString(MoPubAds._RemoveAdPrefs));
    }

    [Fact]
    public void Gun_selection_cycles_four_guns_and_saves_the_equipped_one()
    {
        using var play = new Play("Main");
        // One step left from the first gun shows TommyGun with its rating and bar fills.
        play.Run("wait 0.02", "click GunSelection GunButtonLeft");
        Assert.Equal("TommyGun", play.Get<Image>("GunImage").sprite.name);
        Assert.Equal("5", play.Text("Rating"));
        // The third argument of Assert.Equal is the number of decimal places used in the float
        // comparison.
        Assert.Equal(0.85f, play.Get<Image>("DamageFill").fillAmount, 3);
        Assert.Equal(0.2f, play.Get<Image>("DispersionFill").fillAmount, 3);
        Assert.Equal(1f, play.Get<Image>("FireRateFill").fillAmount, 3);
        // Equipping saves 1 for the shown gun and swaps its equip button for the badge; moving on
        // to Pistol hides the badge again, and Pistol's saved selection stays 0.
        play.Run("click GunSelection GunSelectButton");
        Assert.Equal(1, PlayerPrefs.GetInt("TommyGunSelected"));
        Assert.True(play.Shown("TommyGunSelectedBadge"));
        Assert.False(play.Shown("EquipBtn"));
        play.Run("click GunSelection GunButtonRight");
        Assert.Equal("Pistol", play.Get<Image>("GunImage").sprite.name);
        Assert.False(play.Shown("TommyGunSelectedBadge"));
        Assert.True(play.Shown("EquipBtn"));
        Assert.Equal(0, PlayerPrefs.GetInt("PistolSelected"));
    }

    [Fact]
    public void Level_selection_locks_past_the_unlocked_level_saves_targets_and_loads_the_level()
    {
        using var play = new Play("Main", ("LEVEL_UNLOCKED", 1));
        // With LEVEL_UNLOCKED at 1, two steps right select level 2, which shows the lock, hides
        // the play button and still saves 2 as the current level.
        play.Run("wait 0.02", "click LevelSelection GunButtonRight", "click LevelSelection GunButtonRight");
        Assert.True(play.Shown("LockImage"));
        Assert.False(play.Shown("PlayBtn"));
        Assert.Equal(2, PlayerPrefs.GetInt("Current_SP_Level"));
        // Three steps left from level 2 wrap past the first level, so the label reads Level# 5;
        // two steps right then come back within the unlocked range, where the lock goes.
        play.Run("click LevelSelection GunButtonLeft", "click LevelSelection GunButtonLeft", "click LevelSelection GunButtonLeft");
        Assert.Equal("Level# 5", play.Text("LevelNo"));
        play.Run("click LevelSelection GunButtonRight", "click LevelSelection GunButtonRight");
        Assert.False(play.Shown("LockImage"));
        Assert.True(play.Shown("PlayBtn"));
        // Choosing an open level saves its lives, kill target and time at once, before LoadLevel
        // switches to the second map.
        Assert.Equal("Lives: 4", play.Text("Lives"));
        Assert.Equal(4, PlayerPrefs.GetInt("SP_Lives"));
        Assert.Equal(10, PlayerPrefs.GetInt("SP_KillTarget"));
        Assert.Equal(4, PlayerPrefs.GetInt("SP_Time"));
        play.Run("click LevelSelection LoadLevel");
        Assert.Equal("de_dust2_WorkingCoverSystems", play.Scene);
    }

    [Fact]
    public void Character_selection_shows_stats_and_badge_and_saves_the_character()
    {
        using var play = new Play("Main");
        play.Run("wait 0.02");
        // After the first step the robber character is already saved as the multiplayer choice.
        Assert.Equal("MPRobberHDWeapons", PlayerPrefs.GetString("MP_PLayer"));
        play.Run("click CharacterSelection SelectSwat");
        Assert.Equal("SWAT", play.Text("Title"));
        Assert.Equal("HEAVY ARMOUR", play.Text("Detail"));
        // 0.9 is compared exactly, so the armour fill must be set to exactly that float.
        Assert.Equal(0.9f, play.Get<Image>("ArmorBar").fillAmount);
        Assert.True(play.Shown("SWATSelected"));
        Assert.False(play.Shown("RobberSelected"));
        Assert.True(play.Shown("ConnectBtn"));
        Assert.Equal("MPSwatHDWeapons", PlayerPrefs.GetString("MP_PLayer"));
        play.Run("click CharacterSelection SelectHero");
        Assert.Equal("HERO", play.Text("Title"));
        Assert.True(play.Shown("HEROSelected"));
        Assert.Equal("MPHeroHDWeapons", PlayerPrefs.GetString("MP_PLayer"));
    }

    [Fact]
    public void Upgrade_slot_is_assigned_into_a_free_place_and_removed_again()
    {
        using var play = new Play("Main", ("SlotPistol_Damage_Bronze", 1));
        play.Run("wait 0.02");
        // One owned Bronze pistol damage slot shows as x1 with a 10% amount; owned slots are white
        // and unowned ones grey at 0.3.
        Assert.Equal(" x1", play.Text("Count"));
        Assert.Equal("10%", play.Text("Amount"));
        Assert.Equal(Color.white, play.Get<Image>("SlotPistol_Damage_Bronze").color);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), play.Get<Image>("SlotArmor_Silver").color);
        // Assigning moves one from the count into a free place, EmptySlot3 here, greys the button
        // once none are left, and saves 10 as the pistol's damage bonus.
        play.Run("click SlotPistol_Damage_Bronze AssignSlot");
        Assert.True(play.Get<EmptySlot>("EmptySlot3").isAssigned);
        Assert.Equal("SlotPistol_Damage_Bronze", play.Get<Image>("EmptySlot3").sprite.name);
        Assert.Equal(" x0", play.Text("Count"));
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), play.Get<Image>("SlotPistol_Damage_Bronze").color);
        Assert.Equal(10f, PlayerPrefs.GetFloat("Pistol_Damage"));
        // Removing returns the count and stores 0 as the bonus, since the -1 default would show a
        // missing key; a second remove with nothing assigned must not raise the count to 2.
        play.Run("click SlotPistol_Damage_Bronze RemoveSlot");
        Assert.False(play.Get<EmptySlot>("EmptySlot3").isAssigned);
        Assert.Null(play.Get<Image>("EmptySlot3").sprite);
        Assert.Equal(" x1", play.Text("Count"));
        Assert.Equal(Color.white, play.Get<Image>("SlotPistol_Damage_Bronze").color);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Pistol_Damage", -1));
        play.Run("click SlotPistol_Damage_Bronze RemoveSlot");
        Assert.Equal(1, PlayerPrefs.GetInt("SlotPistol_Damage_Bronze"));
    }

    [Fact]
    public void Assigning_changes_nothing_with_none_owned_or_no_free_place()
    {
        using var play = new Play("Main", ("SlotHealth_Gold", 4));
        // The armour slot is not owned, so assigning changes no place and saves no Armor key.
        play.Run("wait 0.02", "click SlotArmor_Silver AssignSlot");
        Assert.False(play.Get<EmptySlot>("EmptySlot3").isAssigned);
        Assert.False(PlayerPrefs.HasKey("Armor"));
        // Four owned and four tries: three succeed, the fourth logs All Slots Filled, and 4 − 3 =
        // 1 remains owned.
        play.Run("click SlotHealth_Gold AssignSlot", "click SlotHealth_Gold AssignSlot", "click SlotHealth_Gold AssignSlot", "click SlotHealth_Gold AssignSlot");
        Assert.Contains("All Slots Filled", play.Log);
        Assert.Equal(1, PlayerPrefs.GetInt("SlotHealth_Gold"));
        Assert.True(play.Get<EmptySlot>("EmptySlot1").isAssigned);
    }
}
