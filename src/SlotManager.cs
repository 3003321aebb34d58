/*
 * Keeps a static instance holding the array of EmptySlot holders; the first to wake becomes the
 * instance and any later one destroys its own object.
 */
using UnityEngine;

public class SlotManager : MonoBehaviour
{
    public static SlotManager instance;
    public EmptySlot[] emptySlots;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }
}
