/*
 * Browses five single-player levels, showing each level's image, name, number, objective and
 * targets, with either a lock image or a play button. CheckLevelLock unlocks every level whose
 * index is at most the saved LEVEL_UNLOCKED, and UpdateLevelAndInfo both refreshes the UI and
 * saves the shown level's index, lives, kill target and time to PlayerPrefs, so the last level
 * viewed is the one the game reads. LoadLevel shows the loading panel and loads that level's scene
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class SP_LEVEL
{
    public string Name;
    public Sprite levelImage;
    public int Kills;
    public int Time;
    public int Lives;
    public string LoadLevelName;
    public string Description;
    public bool isUnlocked;
}
public class SP_LevelSelector : MonoBehaviour
{
    public SP_LEVEL[] sp_levels;
    public int currentLevelIndex;
    public Image m_levelImage;
    public Text LevelName;
    public Text LevelNo;
    public Text Objectice;
    public Text Kills;
    public Text Time;
    public Text Lives;
    public GameObject PlayBtn;
    public GameObject lockImage;

    public GameObject LoadingPanel;

    /// <summary>
    /// False until the first Update, which repeats UpdateLevelAndInfo once after Start.
    /// </summary>
    bool firstTimeLevelUpdate;
    // Use this for initialization
    void Start()
    {

        lockImage.SetActive(false);
        PlayBtn.SetActive(false);
        CheckLevelLock();
        UpdateLevelAndInfo();
    }

    void Update()
    {
        if (!firstTimeLevelUpdate)
        {
            firstTimeLevelUpdate = true;
            UpdateLevelAndInfo();
        }
    }

    public void CheckLevelLock()
    {
        for (int i = 0; i < sp_levels.Length; i++)
        {
            // With LEVEL_UNLOCKED at 2, levels 0, 1 and 2 unlock; nothing here sets isUnlocked
            // back to false.
            if (i <= PlayerPrefs.GetInt("LEVEL_UNLOCKED", 0))
            {
                sp_levels[i].isUnlocked = true;
            }
        }
    }

    public void GunButtonLeft()
    {
        SoundManager.instance.PlayButtonSound();
        currentLevelIndex--;
        if (currentLevelIndex < 0)
        {
            // Wraps between 0 and 4, so sp_levels needs at least five entries.
            currentLevelIndex = 4;
        }
        UpdateLevelAndInfo();
    }


    public void GunButtonRight()
    {
        SoundManager.instance.PlayButtonSound();
        currentLevelIndex++;
        if (currentLevelIndex > 4)
        {
            currentLevelIndex = 0;
        }
        UpdateLevelAndInfo();
    }

    public void UpdateLevelAndInfo()
    {
        m_levelImage.sprite = sp_levels[currentLevelIndex].levelImage;
        if (sp_levels[currentLevelIndex].isUnlocked)
        {
            lockImage.SetActive(false);
            PlayBtn.SetActive(true);
        }
        else
        {
            lockImage.SetActive(true);
            PlayBtn.SetActive(false);
        }
        LevelName.text = sp_levels[currentLevelIndex].Name;
        // The shown number is one-based: index 0 shows Level# 1.
        LevelNo.text = "Level# " + (currentLevelIndex + 1);
        Objectice.text = sp_levels[currentLevelIndex].Description;
        Kills.text = "Kills: " + sp_levels[currentLevelIndex].Kills.ToString();
        Time.text = "Time: " + sp_levels[currentLevelIndex].Time.ToString()+" Minutes";
        Lives.text = "Lives: " + sp_levels[currentLevelIndex].Lives.ToString();

        // Written even for a locked level, since these saves do not check isUnlocked.
        PlayerPrefs.SetInt("Current_SP_Level", currentLevelIndex);
        PlayerPrefs.SetInt("SP_Lives", sp_levels[currentLevelIndex].Lives);
        PlayerPrefs.SetInt("SP_KillTarget", sp_levels[currentLevelIndex].Kills);
        PlayerPrefs.SetInt("SP_Time", sp_levels[currentLevelIndex].Time);
        PlayerPrefs.Save();
    }

    public void LoadLevel()
    {
        SoundManager.instance.PlayButtonSound();
        LoadSceneByName(sp_levels[currentLevelIndex].LoadLevelName);
    }

    public void LoadSceneByName(string Name)
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadSceneAsync(Name);
    }
}
