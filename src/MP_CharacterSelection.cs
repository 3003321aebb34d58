/*
 * Shows one of three multiplayer characters, robber, SWAT and hero, on the selection screen and
 * stores the choice. Each Select method writes a character prefab name to the MP_PLayer preference
 * and saves it, fills the title, detail, avatar and three stat bars through SetStatsAndStuff, and
 * shows only that character's selected marker plus the connect button. Start selects the robber,
 * so a default is saved before any tap.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class MP_MainMenuStats
{
    /// <summary>
    /// Range(0, 1) keeps inspector values within the 0 to 1 span that fillAmount uses.
    /// </summary>
    [Range(0, 1)]
    public float health;
    [Range(0, 1)]
    public float armor;
    [Range(0, 1)]
    public float agility;

    public string title;
    [TextArea]
    public string detail;

    public Sprite avatar;
}
public class MP_CharacterSelection: MonoBehaviour
{
    public Text title;
    public Text detail;
    public Image CharAvatarRefference;


    public Image healthBar;
    public Image armorBar;
    public Image agilityBar;

    public MP_MainMenuStats robberStats;
    public MP_MainMenuStats swatStats;
    public MP_MainMenuStats soldierStats;

    public GameObject RobberSelectedImage;
    public GameObject SWATSelectedImage;
    public GameObject HEROSelectedImage;

    public GameObject ConnectButton;

    // Use this for initialization
    void Start()
    {
        SetStatsAndStuff(robberStats);
        // SelectRobber repeats the stats fill from the line before, and also plays the button
        // sound at start.
        SelectRobber();
    }

    public void SelectHero()
    {
        // The key is spelled MP_PLayer, and any reader of this choice must use the same spelling.
        PlayerPrefs.SetString("MP_PLayer", "MPHeroHDWeapons");
        PlayerPrefs.Save();
        SoundManager.instance.PlayButtonSound();
        SetStatsAndStuff(soldierStats);
        HEROSelectedImage.SetActive(true);
        SWATSelectedImage.SetActive(false);
        RobberSelectedImage.SetActive(false);
        ConnectButton.SetActive(true);
    }

    public void SelectRobber()
    {
        PlayerPrefs.SetString("MP_PLayer", "MPRobberHDWeapons");
        PlayerPrefs.Save();
        SoundManager.instance.PlayButtonSound();
        SetStatsAndStuff(robberStats);
        HEROSelectedImage.SetActive(false);
        SWATSelectedImage.SetActive(false);
        RobberSelectedImage.SetActive(true);
        ConnectButton.SetActive(true);
    }

    public void SelectSwat()
    {
        PlayerPrefs.SetString("MP_PLayer", "MPSwatHDWeapons");
        PlayerPrefs.Save();
        SoundManager.instance.PlayButtonSound();
        SetStatsAndStuff(swatStats);
        HEROSelectedImage.SetActive(false);
        SWATSelectedImage.SetActive(true);
        RobberSelectedImage.SetActive(false);
        ConnectButton.SetActive(true);
    }

    public void SetStatsAndStuff(MP_MainMenuStats character)
    {
        title.text = character.title;
        // Detail text is shown uppercased, while the title is shown as entered.
        detail.text = character.detail.ToUpper();

        CharAvatarRefference.sprite = character.avatar;

        healthBar.fillAmount = character.health;
        armorBar.fillAmount = character.armor;
        agilityBar.fillAmount = character.agility;
    }
}
