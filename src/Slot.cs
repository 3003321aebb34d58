/*
 * Represents one upgrade item that can be placed in the SlotManager's EmptySlot holders. Its owned
 * count is an int PlayerPrefs entry keyed by the object's name; Awake shows that count in child 0
 * and the amount in child 1, and dims the icon when none are left. AssignSlot spends one count to
 * fill a free holder with this sprite and stores amount under playerPrefsReffernce; RemoveSlot
 * frees the holder showing this sprite, returns the count and zeroes the stored amount. The object
 * needs an Image and at least two children with Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public Sprite slotImage;
    [Tooltip("Used For Keeping Count")]
    [Space]
    public string slotName;
    public SlotType slotType;
    public SlotAmountType slotAmountType;
    public SlotCategory slotCategory;
    public float amount;
    [Tooltip("Used for Setting the Appropriate InGame Modifier")]
    public string playerPrefsReffernce;
    void Awake()
    {
        // slotName copies the object name, so name and slotName address the same count key.
        slotName = gameObject.name;
        if (slotImage)
        {
            GetComponent<Image>().sprite = slotImage;
        }
        transform.GetChild(0).GetComponent<Text>().text = " x" + PlayerPrefs.GetInt(name).ToString();
        CheckAndAdjustSlotColor();

        if (slotAmountType == SlotAmountType.Percentage)
        {
            transform.GetChild(1).GetComponent<Text>().text = amount.ToString()+"%";
        }
        else
        {
            transform.GetChild(1).GetComponent<Text>().text = amount.ToString();
        }
    }

    public void AssignSlot()
    {
        //Only Assign if you have available Slot
        if (PlayerPrefs.GetInt(name) > 0)
        {
            int index = -1;
            //loop each Empty Slot
            for (int i = 0; i < SlotManager.instance.emptySlots.Length; i++)
            {
                //If Slot is empty, Assign it
                if (!SlotManager.instance.emptySlots[i].isAssigned)
                {
                    Debug.Log(SlotManager.instance.emptySlots[i].name + " isEmpty");
                    index = i;
                }
            }
            if(index == -1)
            {
                Debug.Log("All Slots Filled");
            }
            else
            {
                Debug.Log("EmptySlot Index: " + index);
                //Assign Slot
                SlotManager.instance.emptySlots[index].isAssigned = true;
                // Without a slotImage the holder is marked assigned but keeps its current sprite,
                // and RemoveSlot finds holders by sprite.
                if (slotImage)
                {
                    SlotManager.instance.emptySlots[index].GetComponent<Image>().sprite = slotImage;
                }
                CheckAndAdjustPlayerPrefsForSlotAssignment();
            }
        }
        else
        {
            Debug.Log("You dont have the slot");
        }
    }

    public void CheckAndAdjustPlayerPrefsForSlotAssignment()
    {
        // The count drops by one, so 3 becomes 2 and the label then reads x2.
        PlayerPrefs.SetInt(slotName, (PlayerPrefs.GetInt(slotName) - 1));
        PlayerPrefs.SetFloat(playerPrefsReffernce, amount);
        PlayerPrefs.Save();
        transform.GetChild(0).GetComponent<Text>().text = " x" + PlayerPrefs.GetInt(gameObject.name).ToString();
        CheckAndAdjustSlotColor();
    }

    public void RemoveSlot()
    {
        // Frees the EmptySlot that shows this upgrade, gives the slot back and clears the amount.
        foreach (EmptySlot emptySlot in SlotManager.instance.emptySlots)
        {
            // Matching is by sprite, and the return frees only the first matching holder per call.
            if (emptySlot.isAssigned && emptySlot.GetComponent<Image>().sprite == slotImage)
            {
                emptySlot.isAssigned = false;
                emptySlot.GetComponent<Image>().sprite = null;
                PlayerPrefs.SetInt(slotName, (PlayerPrefs.GetInt(slotName) + 1));
                PlayerPrefs.SetFloat(playerPrefsReffernce, 0);
                PlayerPrefs.Save();
                transform.GetChild(0).GetComponent<Text>().text = " x" + PlayerPrefs.GetInt(gameObject.name).ToString();
                CheckAndAdjustSlotColor();
                return;
            }
        }
    }

    public void CheckAndAdjustSlotColor()
    {
        if (PlayerPrefs.GetInt(name) <= 0)
        {
            // Grey when the count is 0 or less, white otherwise.
            GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }



    public enum SlotType
    {
        None,
        Damage,
        Accuracy,
        ClipSize,
        Armor,
        Health
    };

    /// <summary>
    /// Percentage makes Awake add a % sign to the amount label; any other value shows the number
    /// alone.
    /// </summary>
    public enum SlotAmountType
    {
        None,
        Percentage,
        Value
    };

    public enum SlotCategory
    {
        None,
        Simple,
        Bronze,
        Silver,
        Golden,
        Platinum
    };
}
