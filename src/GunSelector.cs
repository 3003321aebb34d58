/*
 * Runs a four-gun carousel in the selection menu: the left and right buttons wrap currentGunIndex
 * through 0 to 3, and UpdateGunSelectImage maps that index to a gun name, sprite, selected marker,
 * equip button and stat bars. Selecting writes a per-gun PlayerPrefs flag keyed by selectedGun and
 * records the choice in isGunSelected. selectedGun must stay in step with currentGunIndex, which
 * Start sets to Pistol at 0 and UpdateGunSelectImage updates on each move. gunSelectedImages,
 * isGunSelected and gunStats all use the same gun index, so each needs at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GunStat
{
    /// <summary>
    /// Damage, Dispersion and FireRate go straight into Image.fillAmount, so they are read as 0 to
    /// 1 fractions; Rating is only shown as text.
    /// </summary>
    public int Rating;
    public float Damage;
    public float Dispersion;
    public float FireRate;
}

public class GunSelector : MonoBehaviour
{
    public Sprite[] gunImages;
    public Image _mGunImage;
    public int currentGunIndex;
    public string selectedGun;
    

    [Header("GunStatsUI")]
    public Text RatingText;
    public Image DamageFill_Img;
    public Image DispersionFill_Img;
    public Image FireRateFill_Img;


    public GameObject[] gunSelectedImages;
    public bool[] isGunSelected;
    public GunStat[] gunStats;

    public GameObject equipButton;

    // Use this for initialization
    void Start()
    {
        foreach (GameObject selectedImage in gunSelectedImages)
        {
            selectedImage.SetActive(false);
        }
        currentGunIndex = 0;
        selectedGun = "Pistol";
        if (gunImages.Length > 0)
        {
            _mGunImage.sprite = gunImages[currentGunIndex];
        }
        // Shows the Pistol's stats before any button press, so gunStats needs an entry at index 0.
        UpdateGunStats(currentGunIndex);
    }

    public void GunButtonLeft()
    {
        SoundManager.instance.PlayButtonSound();
        currentGunIndex--;
        // The wrap uses a fixed count of four guns, not the length of gunImages: going left from 0
        // lands on 3.
        if (currentGunIndex < 0)
        {
            currentGunIndex = 3;
        }
        UpdateGunSelectImage();
    }


    public void GunButtonRight()
    {
        SoundManager.instance.PlayButtonSound();
        currentGunIndex++;
        if (currentGunIndex > 3)
        {
            currentGunIndex = 0;
        }
        UpdateGunSelectImage();
    }

    public void GunSelectButton()
    {
        SoundManager.instance.PlayButtonSound();
        // This flag lives only in this component; the saved PlayerPrefs key is the lasting record
        // of the choice.
        isGunSelected[currentGunIndex] = true;

        // Keys off selectedGun rather than the index: after moving to index 2, selectedGun is
        // Revolver and RevolverSelected is set to 1.
        switch (selectedGun)
        {
            case "Pistol":
                PlayerPrefs.SetInt("PistolSelected", 1);
                break;
            case "AssaultRifle":
                PlayerPrefs.SetInt("AssaultRifleSelected", 1);
                break;
            case "Revolver":
                PlayerPrefs.SetInt("RevolverSelected", 1);
                break;
            case "TommyGun":
                PlayerPrefs.SetInt("TommyGunSelected", 1);
                break;
        }
        // Afterwards only the current gun's marker is shown, and the equip button hides.
        foreach (GameObject selectedImage in gunSelectedImages)
        {
            selectedImage.SetActive(false);
        }
        if (isGunSelected[currentGunIndex])
        {
            gunSelectedImages[currentGunIndex].SetActive(true);
            equipButton.SetActive(false);
        }
        PlayerPrefs.Save();
    }


    public void UpdateGunSelectImage()
    {
        switch (currentGunIndex)
        {
            case 0:
                selectedGun = "Pistol";
                if (gunImages.Length > 0)
                {
                    _mGunImage.sprite = gunImages[currentGunIndex];
                }
                break;
            case 1:
                selectedGun = "AssaultRifle";
                if (gunImages.Length > 0)
                {
                    _mGunImage.sprite = gunImages[currentGunIndex];
                }
                break;
            case 2:
                selectedGun = "Revolver";
                if (gunImages.Length > 0)
                {
                    _mGunImage.sprite = gunImages[currentGunIndex];
                }
                break;
            case 3:
                selectedGun = "TommyGun";
                if (gunImages.Length > 0)
                {
                    _mGunImage.sprite = gunImages[currentGunIndex];
                }
                break;
        }
        foreach(GameObject selectedImage in gunSelectedImages)
        {
            selectedImage.SetActive(false);
        }
        // The equip button shows only for guns not yet selected while this component has been
        // alive.
        if (isGunSelected[currentGunIndex])
        {
            gunSelectedImages[currentGunIndex].SetActive(true);
            equipButton.SetActive(false);
        }
        else
        {
            equipButton.SetActive(true);
        }
        UpdateGunStats(currentGunIndex);
    }


    /// <summary>
    /// index must be valid in gunStats; each bar fill is taken directly from that entry.
    /// </summary>
    public void UpdateGunStats(int index)
    {
        RatingText.text = gunStats[index].Rating.ToString();
        DamageFill_Img.fillAmount = gunStats[index].Damage;
        DispersionFill_Img.fillAmount = gunStats[index].Dispersion;
        FireRateFill_Img.fillAmount = gunStats[index].FireRate;
    }
}
