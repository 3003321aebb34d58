/*
 * Stocks the player's inventory at start from saved weapon choices. Each nonzero PlayerPrefs flag
 * gives its weapon filled to capacity; if no flag is set, the machine gun and pistol are given
 * instead. Both bullet types then get 50 units, and Add_Bullets adds 5 of each whenever it is
 * called.
 */
using UnityEngine;

public class InventoryAdder_SP : MonoBehaviour {
    [Header("UFPS INVENTORY ITEMS")]
    public vp_UnitBankType Pistol;
    public vp_UnitBankType Revolver;
    public vp_UnitBankType MachineGun;
    public vp_UnitBankType TommyGun;

    [Header("UFPS AMMO Types")]
    public vp_UnitType Bullet;
    public vp_UnitType MachineGunBullet;
    public vp_UnitType ShotgunShell;

    [Header("PlayerInventory")]
    public vp_PlayerInventory playerInventory;

    private int originalCapacityPistol;
    private int originalCapacityRevolver;
    private int originalCapacityMachineGun;
    private int originalCapacityTommyGun;
    /// <summary>
    /// Cleared by any selected weapon and never set back to true, so later AddInInventory calls
    /// skip the default weapons once a flag has been seen.
    /// </summary>
    private bool giveDefaultWeapon = true;

    void Start()
    {
        AddInInventory();
    }
    public void AddInInventory()
    {
        Debug.Log("ADDING INVENTORY");

        if(PlayerPrefs.GetInt("PistolSelected",0) != 0)
        {
            giveDefaultWeapon = false;
            playerInventory.TryGiveUnitBank(Pistol, Pistol.Capacity, 0);
        }
      
        if(PlayerPrefs.GetInt("RevolverSelected",0) != 0)
        {
             giveDefaultWeapon = false;
            playerInventory.TryGiveUnitBank(Revolver, Revolver.Capacity, 0);
        }

         if(PlayerPrefs.GetInt("TommyGunSelected",0) != 0)
        {
             giveDefaultWeapon = false;
             playerInventory.TryGiveUnitBank(TommyGun, TommyGun.Capacity, 0);
        }
        
        // The AssaultRifleSelected flag maps to the MachineGun bank.
        if(PlayerPrefs.GetInt("AssaultRifleSelected",0) != 0)
        {
             giveDefaultWeapon = false;
             playerInventory.TryGiveUnitBank(MachineGun, MachineGun.Capacity, 0);
        }
        
        
        // Fallback when none of the four flags is nonzero, for example when no selection has been
        // saved yet and every key reads its default of 0.
        if(giveDefaultWeapon)
        {
            Debug.Log("Giving Default Weapons");
            Debug.Log(TommyGun.Capacity);
            Debug.Log(Pistol.Capacity);
            playerInventory.TryGiveUnitBank(MachineGun, MachineGun.Capacity, 0);
            playerInventory.TryGiveUnitBank(Pistol, Pistol.Capacity, 0);
        }

        // Ammo is granted after the weapons in every case; ShotgunShell gets nothing here.
        playerInventory.TryGiveUnits(Bullet,50);
        playerInventory.TryGiveUnits(MachineGunBullet,50);
    }
    
    /// <summary>
    /// Small top-up of 5 units per bullet type, regardless of which weapons are held.
    /// </summary>
    public void Add_Bullets()
    {
        playerInventory.TryGiveUnits(Bullet,5);
        playerInventory.TryGiveUnits(MachineGunBullet,5);
    }
}
