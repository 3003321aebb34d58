/*
 * Builds every scene in code: Register hands the Engine a builder for each scene name, and each
 * builder creates objects with Obj, adds the game's components and fills their public fields with
 * children made by Label and Picture and named sprites from Art. Shared builders add the sound
 * manager, the ad objects and the UFPS player with an enemy hit box ahead of it. Level reads
 * startedScene, which Host.Start sets only while the first scene is built.
 */
using System.Collections.Generic;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as its scene file would hold it: the game's components with their
/// Inspector values and references. Art is a blank placeholder sprite that carries a name.
/// </summary>
public static class Scenes
{
    /// <summary>The scene that was started directly, while it is being built.</summary>
    public static string startedScene;

    /// <summary>
    /// The two dust levels share Level, each passing its own name so Level can compare it with
    /// startedScene; these names are the ones the splash and the level list load.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("FirstRun", () => Obj("FirstRunGame").AddComponent<FirstRunGame>());
        Engine.AddScene("tutorial", Tutorial);
        Engine.AddScene("Main", Menu);
        Engine.AddScene("de_dust_WorkingCoverSystems", () => Level("de_dust_WorkingCoverSystems"));
        Engine.AddScene("de_dust2_WorkingCoverSystems", () => Level("de_dust2_WorkingCoverSystems"));
        Engine.AddScene("de_dust_MP", Multiplayer);
        Engine.AddScene("DC", Disconnected);
    }

    /// <summary>
    /// The active flag is set before parenting; with no parent the object stays at the root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    /// <summary>
    /// Label and Picture put their object under the given one; a null parent leaves it at the root.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Without a sprite name the Image gets a null sprite, which Host.Screen prints as "no sprite".
    /// </summary>
    static Image Picture(string name, GameObject parent, string sprite = null, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = Art(sprite);
        return image;
    }

    /// <summary>
    /// Each call makes a new Sprite, so two pictures given "bar" hold separate sprites that share
    /// only the name.
    /// </summary>
    static Sprite Art(string name)
    {
        return name == null ? null : new Sprite { name = name };
    }

    /// <summary>
    /// Several scenes call this; SoundManager.Awake keeps the first instance across loads and has
    /// each later one destroy its own object.
    /// </summary>
    static void Sound()
    {
        GameObject go = Obj("SoundManager");
        SoundManager sound = go.AddComponent<SoundManager>();
        sound.audioSource = go.AddComponent<AudioSource>();
        // The clips are empty and carry only names.
        sound.buttonSound = new AudioClip { name = "button" };
        sound.keyPressSound = new AudioClip { name = "keypress" };
        sound.levelCompleteSound = new AudioClip { name = "levelcomplete" };
    }

    static void Ads()
    {
        Obj("AdsManager").AddComponent<AdsManager>();
        Obj("LanletraPlugin").AddComponent<LanletraPlugin>();
    }

    static void Splash()
    {
        // sceneName names the registered FirstRun scene.
        Obj("Splash").AddComponent<splashscreen>().sceneName = "FirstRun";
        Obj("PlayerPrefsManager").AddComponent<PlayerPrefsManager>();
        Obj("SlotPlayerPrefsManager").AddComponent<SlotPlayerPrefsManager>();
        Obj("GameModeManager").AddComponent<GameModeManager>();
        Sound();
    }

    // The layer of the enemies' hit boxes, the one that auto-shoot aims at.
    const int HitBoxLayer = 8;

    // The UFPS player: event handler, inventory, damage handler and touch input, with the aiming
    // camera and its auto-shoot; an enemy hit box 10 m ahead.
    static AutoShootUFPS Player(GameObject enemy)
    {
        // The camera is a child at eye height 1.6 and the enemy is centred at the same height 10
        // units along z, straight ahead of an unrotated camera, in a box 1 wide, 2 high and 1
        // deep.
        GameObject player = Obj("Player");
        vp_FPPlayerEventHandler events = player.AddComponent<vp_FPPlayerEventHandler>();
        player.AddComponent<vp_PlayerInventory>();
        player.AddComponent<vp_FPPlayerDamageHandler>();
        player.AddComponent<vp_FPInput>().Player = events;
        GameObject camera = Obj("FPSCamera", player);
        camera.transform.position = new Vector3(0, 1.6f, 0);
        enemy.tag = "HitBox";
        // The layer must match the mask set below; both come from HitBoxLayer.
        enemy.layer = HitBoxLayer;
        enemy.transform.position = new Vector3(0, 1.6f, 10);
        enemy.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        // The hit box points at the EnemyHealth on its own object.
        enemy.AddComponent<HitBox>().myScript = enemy.AddComponent<EnemyHealth>();
        AutoShootUFPS shoot = camera.AddComponent<AutoShootUFPS>();
        // The mask is a bit field: 1 << 8 is 256, selecting layer 8 only.
        shoot.autoShootLayer = new LayerMask { value = 1 << HitBoxLayer };
        return shoot;
    }

    static vp_UnitBankType Weapon(string name, int capacity, vp_UnitType unit)
    {
        return new vp_UnitBankType { name = name, Capacity = capacity, Unit = unit };
    }

    static void Tutorial()
    {
        Sound();
        GameObject soldier = Obj("Soldier", null, false);
        AutoShootUFPS shoot = Player(soldier);
        // FPSCamera is a child of Player, so the root of the auto-shoot's transform is the player
        // object.
        GameObject player = shoot.transform.root.gameObject;
        player.GetComponent<vp_PlayerInventory>().TryGiveUnitBank(Weapon("Pistol", 12, new vp_UnitType { name = "Bullet" }), 12, 0);
        GameObject rig = Obj("ControlRig");
        GameObject dialogue = Obj("TutorialDialogue", rig, false);
        _TutorialHandler tutorial = Obj("TutorialHandler").AddComponent<_TutorialHandler>();
        // Nine messages; the letters are KeyCode names that a "key" line of the host can hold.
        tutorial.tutorialMessages = new[]
        {
            "Look around: drag on the touch pad (T)", "Move: joystick (J)", "Jump (K)", "Run (R)", "Crouch (C)",
            "Switch weapon (S)", "Aim at the soldier", "Reload (Q)", "Zoom (Z)",
        };
        // Every tutorial control starts inactive under ControlRig.
        tutorial.touchPadBtn = Obj("TouchPad", rig, false);
        tutorial.joystickBtn = Obj("Joystick", rig, false);
        tutorial.jumpBtn = Obj("JumpBtn", rig, false);
        tutorial.runBtn = Obj("RunBtn", rig, false);
        tutorial.crouchBtn = Obj("CrouchBtn", rig, false);
        tutorial.switchWeaponAndReloadBtn = Obj("SwitchWeaponBtn", rig, false);
        tutorial.fireBtn = Obj("FireBtn", rig, false);
        tutorial.autoFireBtn = Obj("AutoFireBtn", rig, false);
        tutorial.zoomBtn = Obj("ZoomBtn", rig, false);
        tutorial.ReloadBtn = Obj("ReloadBtn", rig, false);
        tutorial.GunChangePointer = Obj("GunChangePointer", rig, false);
        // One inactive crosshair Image serves both the tutorial handler, as its object, and the
        // auto-shoot.
        Image crossHair = Picture("CrossHair", rig, "crosshair", false);
        tutorial.crossHair = crossHair.gameObject;
        tutorial.soldier = soldier;
        tutorial.TutorialDialogue = dialogue;
        tutorial.tutorialText = Label("TutorialText", dialogue);
        tutorial.OKBtn = Obj("OKBtn", dialogue, false);
        tutorial.ControlRigRaycaster = rig.AddComponent<GraphicRaycaster>();
        tutorial.levelCompleteDialogue = Obj("LevelCompleteDialogue", rig, false);
        tutorial.playerDamageHandler = player.GetComponent<vp_FPPlayerDamageHandler>();
        tutorial.playerInventory = player.GetComponent<vp_PlayerInventory>();
        // These mark the auto-shoot as in the tutorial and link it to the handler built above.
        shoot.isTutorial = true;
        shoot.tutorialHandler = tutorial;
        shoot.crossHair = crossHair;
    }

    static void Menu()
    {
        Sound();
        Ads();
        // GameModeManager is also built in Splash; this scene gets its own.
        Obj("GameModeManager").AddComponent<GameModeManager>();

        // The camera's four views: main, single player, multiplayer and guns.
        GameObject camera = Obj("MenuCamera");
        // views and turns are parallel: pair i moves from (0, 1, -20) to views[i] and turns to
        // turns[i] degrees about y, so pair 2, multiplayer, ends at (10, 1, -5) facing 45.
        Vector3[] views = { new Vector3(0, 1, -10), new Vector3(-10, 1, -5), new Vector3(10, 1, -5), new Vector3(0, 1, 5) };
        float[] turns = { 0, -45, 45, 180 };
        for (int i = 0; i < 4; i++)
        {
            TweenPosition move = camera.AddComponent<TweenPosition>();
            move.from = new Vector3(0, 1, -20);
            move.to = views[i];
            // Only the main view waits 0.5 s; the turn takes the same delay so both start
            // together.
            move.delay = i == 0 ? 0.5f : 0;
            // All eight tweens start disabled, added in view order to the one camera.
            move.enabled = false;
            TweenRotation turn = camera.AddComponent<TweenRotation>();
            turn.to = new Vector3(0, turns[i], 0);
            turn.delay = move.delay;
            turn.enabled = false;
        }
        camera.AddComponent<CameraMove>().backBtn = Obj("BackBtn", null, false);

        GameObject guns = Obj("GunSelection");
        GunSelector gunSelector = guns.AddComponent<GunSelector>();
        string[] gunNames = { "Pistol", "AssaultRifle", "Revolver", "TommyGun" };
        gunSelector._mGunImage = Picture("GunImage", guns);
        gunSelector.RatingText = Label("Rating", guns);
        gunSelector.DamageFill_Img = Picture("DamageFill", guns, "bar");
        gunSelector.DispersionFill_Img = Picture("DispersionFill", guns, "bar");
        gunSelector.FireRateFill_Img = Picture("FireRateFill", guns, "bar");
        // The four arrays run in parallel with gunNames, index 0 for Pistol to 3 for TommyGun.
        gunSelector.gunImages = new Sprite[4];
        gunSelector.gunSelectedImages = new GameObject[4];
        gunSelector.isGunSelected = new bool[4];
        gunSelector.gunStats = new GunStat[4];
        for (int i = 0; i < 4; i++)
        {
            gunSelector.gunImages[i] = Art(gunNames[i]);
            gunSelector.gunSelectedImages[i] = Obj(gunNames[i] + "SelectedBadge", guns);
            // Stats step with i: Pistol gets rating 2, damage 0.4, dispersion 0.8, fire rate 0.25;
            // TommyGun gets 5, 0.85, 0.2 and 1.
            gunSelector.gunStats[i] = new GunStat { Rating = 2 + i, Damage = 0.4f + 0.15f * i, Dispersion = 0.8f - 0.2f * i, FireRate = 0.25f * (i + 1) };
        }
        gunSelector.equipButton = Obj("EquipBtn", guns);

        GameObject levels = Obj("LevelSelection");
        SP_LevelSelector levelSelector = levels.AddComponent<SP_LevelSelector>();
        levelSelector.sp_levels = new SP_LEVEL[5];
        for (int i = 0; i < 5; i++)
        {
            // Level i+1 needs 5 + 5i kills with Time 3 + i and 5 - i lives, and even indices load
            // de_dust: DUST 1 is 5 kills, Time 3, 5 lives, de_dust; DUST 5 is 25 kills, Time 7, 1
            // life, de_dust again.
            levelSelector.sp_levels[i] = new SP_LEVEL
            {
                Name = "DUST " + (i + 1), levelImage = Art("Level" + (i + 1)), Kills = 5 + 5 * i, Time = 3 + i, Lives = 5 - i,
                LoadLevelName = i % 2 == 0 ? "de_dust_WorkingCoverSystems" : "de_dust2_WorkingCoverSystems",
                Description = "Kill " + (5 + 5 * i) + " enemies before the time runs out",
            };
        }
        levelSelector.m_levelImage = Picture("LevelImage", levels);
        levelSelector.LevelName = Label("LevelName", levels);
        levelSelector.LevelNo = Label("LevelNo", levels);
        levelSelector.Objectice = Label("Objective", levels);
        levelSelector.Kills = Label("Kills", levels);
        levelSelector.Time = Label("Time", levels);
        levelSelector.Lives = Label("Lives", levels);
        levelSelector.PlayBtn = Obj("PlayBtn", levels);
        levelSelector.lockImage = Obj("LockImage", levels);
        // LoadingPanel is an inactive root object, outside LevelSelection.
        levelSelector.LoadingPanel = Obj("LoadingPanel", null, false);

        GameObject characters = Obj("CharacterSelection");
        MP_CharacterSelection characterSelection = characters.AddComponent<MP_CharacterSelection>();
        characterSelection.title = Label("Title", characters);
        characterSelection.detail = Label("Detail", characters);
        characterSelection.CharAvatarRefference = Picture("Avatar", characters);
        characterSelection.healthBar = Picture("HealthBar", characters, "bar");
        characterSelection.armorBar = Picture("ArmorBar", characters, "bar");
        characterSelection.agilityBar = Picture("AgilityBar", characters, "bar");
        // Each character's health, armour and agility lie between 0 and 1.
        characterSelection.robberStats = new MP_MainMenuStats { health = 0.5f, armor = 0.3f, agility = 0.9f, title = "ROBBER", detail = "Quick and light", avatar = Art("Robber") };
        characterSelection.swatStats = new MP_MainMenuStats { health = 0.7f, armor = 0.9f, agility = 0.4f, title = "SWAT", detail = "Heavy armour", avatar = Art("SWAT") };
        characterSelection.soldierStats = new MP_MainMenuStats { health = 0.9f, armor = 0.6f, agility = 0.6f, title = "HERO", detail = "Tough all-rounder", avatar = Art("Hero") };
        characterSelection.RobberSelectedImage = Obj("RobberSelected", characters);
        characterSelection.SWATSelectedImage = Obj("SWATSelected", characters);
        characterSelection.HEROSelectedImage = Obj("HEROSelected", characters);
        characterSelection.ConnectButton = Obj("ConnectBtn", characters, false);

        // Upgrade slots: three places to fill, and the upgrade buttons named by their PlayerPrefs keys.
        GameObject slots = Obj("Slots");
        SlotManager slotManager = slots.AddComponent<SlotManager>();
        slotManager.emptySlots = new EmptySlot[3];
        for (int i = 0; i < 3; i++)
        {
            // Each empty slot's Image and EmptySlot share one object, and the EmptySlot refers to
            // that Image.
            Image image = Picture("EmptySlot" + (i + 1), slots);
            slotManager.emptySlots[i] = image.gameObject.AddComponent<EmptySlot>();
            slotManager.emptySlots[i].image = image;
        }
        // The key names both the button object and its slot sprite.
        Upgrade(slots, "SlotPistol_Damage_Bronze", Slot.SlotType.Damage, Slot.SlotAmountType.Percentage, Slot.SlotCategory.Bronze, 10, "Pistol_Damage");
        Upgrade(slots, "SlotArmor_Silver", Slot.SlotType.Armor, Slot.SlotAmountType.Value, Slot.SlotCategory.Silver, 25, "Armor");
        Upgrade(slots, "SlotHealth_Gold", Slot.SlotType.Health, Slot.SlotAmountType.Value, Slot.SlotCategory.Golden, 50, "Health");

        Obj("ExitPanel", null, false).AddComponent<ExitPanelAd>();
    }

    /// <summary>
    /// Builds one upgrade button: an object named by key with an Image, a Slot holding the given
    /// values and art of the same name, and Count and Amount labels under it.
    /// </summary>
    static void Upgrade(GameObject parent, string key, Slot.SlotType type, Slot.SlotAmountType amountType, Slot.SlotCategory category, float amount, string reference)
    {
        GameObject button = Obj(key, parent);
        button.AddComponent<Image>();
        Slot slot = button.AddComponent<Slot>();
        slot.slotImage = Art(key);
        slot.slotType = type;
        slot.slotAmountType = amountType;
        slot.slotCategory = category;
        slot.amount = amount;
        slot.playerPrefsReffernce = reference;
        Label("Count", button);
        Label("Amount", button);
    }

    static void Level(string scene)
    {
        Sound();
        Ads();
        Obj("Analytics").AddComponent<SP_Analytics>();
        Obj("ScoreCount").AddComponent<ScoreCount>();
        // DUMMY is added only when this level is the scene Host.Start builds: started as
        // "de_dust_WorkingCoverSystems", startedScene matches; loaded later from the menu,
        // startedScene is null and no DUMMY is made.
        if (startedScene == scene)
        {
            Obj("DUMMY").AddComponent<DUMMY>();
        }
        // Unlike the tutorial's soldier, this Enemy is active.
        AutoShootUFPS shoot = Player(Obj("Enemy"));
        InventoryAdder_SP adder = shoot.transform.root.gameObject.AddComponent<InventoryAdder_SP>();
        // Pistol and Revolver draw on Bullet, MachineGun and TommyGun on MachineGunBullet; each
        // bank's capacity is the second argument of Weapon.
        adder.Bullet = new vp_UnitType { name = "Bullet" };
        adder.MachineGunBullet = new vp_UnitType { name = "MachineGunBullet" };
        adder.ShotgunShell = new vp_UnitType { name = "ShotgunShell" };
        adder.Pistol = Weapon("Pistol", 12, adder.Bullet);
        adder.Revolver = Weapon("Revolver", 6, adder.Bullet);
        adder.MachineGun = Weapon("MachineGun", 30, adder.MachineGunBullet);
        adder.TommyGun = Weapon("TommyGun", 50, adder.MachineGunBullet);
        // The adder and the inventory sit on the same player root.
        adder.playerInventory = shoot.transform.root.GetComponent<vp_PlayerInventory>();

        GameObject hud = Obj("HUD");
        shoot.applyZoomFix = true;
        shoot.crossHair = Picture("CrossHair", hud, "crosshair");
        // The zoom button grows from the default scale 1 to 1.2 in x and y; it stays disabled
        // until played.
        shoot.ZoomButtonScaler = Obj("ZoomBtn", hud).AddComponent<TweenScale>();
        shoot.ZoomButtonScaler.to = new Vector3(1.2f, 1.2f, 1);
        shoot.ZoomButtonScaler.enabled = false;

        // The score panel starts inactive under HUD; its five labels are its children.
        GameObject panel = Obj("LevelCompletePanel", hud, false);
        LevelCompleteScoreCalc score = panel.AddComponent<LevelCompleteScoreCalc>();
        score.Headshots = Label("Headshots", panel);
        score.Kills = Label("Kills", panel);
        score.TimeRemaining = Label("TimeRemaining", panel);
        score.LivesRemaining = Label("LivesRemaining", panel);
        score.ScoreText = Label("Score", panel);
    }

    static void Multiplayer()
    {
        Sound();
        Ads();
        // PlayersCount is a root-level label.
        Obj("GameplayHandler").AddComponent<MP_GAMEPLAY_HANDLER>().playersCount = Label("PlayersCount", null);
        GameObject gui = Obj("MultiplayerGUI");
        gui.AddComponent<MultiplayerConnectionScript>();
        Obj("ConnectBtn", gui);
        Obj("Connection").AddComponent<vp_MPConnection>();
        Obj("Clock").AddComponent<vp_MPClock>();
        Obj("ScoreBoard").AddComponent<vp_DMDemoScoreBoard>();

        // The score card starts inactive; ShowScoreUI holds it by reference.
        GameObject card = Obj("ScoreCard", null, false);
        Obj("ScoreUI").AddComponent<ShowScoreUI>().ScoreCard = card;
        MP_ScoreUI scoreUI = card.AddComponent<MP_ScoreUI>();
        scoreUI.nextGameTime = Label("NextGameTime", card);
        scoreUI.playerScoreInstances = new List<MP_PlayerScoreUI>();
        GameObject titles = Obj("PlayerScoreTitlesUI", Obj("ScorePerPlayer", card));
        // Six header labels, each showing its own name.
        foreach (string title in new[] { "NAME", "SHOTS", "DEATHS", "KILLS", "SCORE", "PING" })
        {
            Label(title, titles, title);
        }

        // The row sits under an inactive Prefabs root, so it is inactive in the hierarchy and
        // Host.Screen leaves it out, while MP_ScoreUI holds it as PlayerScoreInstancePrefab.
        GameObject row = Obj("PlayerScore", Obj("Prefabs", null, false));
        MP_PlayerScoreUI rowUI = row.AddComponent<MP_PlayerScoreUI>();
        rowUI.Name = Label("Name", row);
        rowUI.Shots = Label("Shots", row);
        rowUI.Deaths = Label("Deaths", row);
        rowUI.Kills = Label("Kills", row);
        rowUI.Score = Label("Score", row);
        rowUI.Ping = Label("Ping", row);
        scoreUI.PlayerScoreInstancePrefab = row;
    }

    static void Disconnected()
    {
        // This scene builds the ad objects but no sound manager; the two labels are children of
        // DCReason.
        Ads();
        DC_SceneReason reason = Obj("DCReason").AddComponent<DC_SceneReason>();
        reason.DCTitle = Label("DCTitle", reason.gameObject, "GAME OVER");
        reason.DCReason = Label("DCReasonText", reason.gameObject, "Press OK to goto MainMenu");
        reason.RateUsDialogue = Obj("RateUsDialogue", null, false);
        // RateUsDialogue starts inactive with its RateUS component.
        reason.RateUsDialogue.AddComponent<RateUS>();
    }
}
