/*
 * Makes sure that every per-slot upgrade counter in PlayerPrefs exists, and gives any missing one
 * the value 0. It covers accuracy, damage and clip size for four weapons at five tiers each, plus
 * armor and health at five tiers. Keys that already exist keep their stored values, so running
 * Start again on later launches never resets progress. Accuracy, damage, armor and health keys are
 * written out literally. Clip-size keys are built in a loop from weapon and tier names. A single
 * Save at the end writes all new defaults to disk.
 */
using UnityEngine;

public class SlotPlayerPrefsManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
        // These tier names are used only by the clip-size loop below; the other regions spell
        // their keys out in full. The loop's key spelling must match those literal keys.
        string simple = "Simple";
        string bronze = "Bronze";
        string silver = "Silver";
        string gold = "Gold";
        string platinum = "Platinum";
        #region AccuracyPrefsCheckAndSet
        // Each check leaves existing keys alone and only adds a missing key with value 0. Because
        // the keys are independent, one missing tier is filled in even when its neighbors already
        // exist. Accuracy keys follow "Slot" + weapon + "_Accuracy_" + tier.
        if (!PlayerPrefs.HasKey("SlotPistol_Accuracy_Simple"))
        {
            PlayerPrefs.SetInt("SlotPistol_Accuracy_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Accuracy_Bronze"))
        {
            PlayerPrefs.SetInt("SlotPistol_Accuracy_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Accuracy_Silver"))
        {
            PlayerPrefs.SetInt("SlotPistol_Accuracy_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Accuracy_Gold"))
        {
            PlayerPrefs.SetInt("SlotPistol_Accuracy_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Accuracy_Platinum"))
        {
            PlayerPrefs.SetInt("SlotPistol_Accuracy_Platinum", 0);
        }

        // Revolver accuracy uses the same five tiers in the same order as the pistol block above.
        if (!PlayerPrefs.HasKey("SlotRevolver_Accuracy_Simple"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Accuracy_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Accuracy_Bronze"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Accuracy_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Accuracy_Silver"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Accuracy_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Accuracy_Gold"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Accuracy_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Accuracy_Platinum"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Accuracy_Platinum", 0);
        }

        // Assault rifle accuracy keys; the weapon part is written "AssaultRifle" with no
        // separator, as in the clip-size loop.
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Simple"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Accuracy_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Bronze"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Accuracy_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Silver"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Accuracy_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Gold"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Accuracy_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Accuracy_Platinum"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Accuracy_Platinum", 0);
        }

        // Tommy gun accuracy keys, the last of the 20 accuracy entries (4 weapons × 5 tiers).
        if (!PlayerPrefs.HasKey("SlotTommyGun_Accuracy_Simple"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Accuracy_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Accuracy_Bronze"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Accuracy_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Accuracy_Silver"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Accuracy_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Accuracy_Gold"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Accuracy_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Accuracy_Platinum"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Accuracy_Platinum", 0);
        }
        #endregion

        #region DamagePrefsCheckAndSet
        // Damage keys repeat the accuracy layout with "_Damage_" in the middle, again 20 entries.
        if (!PlayerPrefs.HasKey("SlotPistol_Damage_Simple"))
        {
            PlayerPrefs.SetInt("SlotPistol_Damage_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Damage_Bronze"))
        {
            PlayerPrefs.SetInt("SlotPistol_Damage_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Damage_Silver"))
        {
            PlayerPrefs.SetInt("SlotPistol_Damage_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Damage_Gold"))
        {
            PlayerPrefs.SetInt("SlotPistol_Damage_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotPistol_Damage_Platinum"))
        {
            PlayerPrefs.SetInt("SlotPistol_Damage_Platinum", 0);
        }

        // Revolver damage tiers follow the same Simple-to-Platinum order.
        if (!PlayerPrefs.HasKey("SlotRevolver_Damage_Simple"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Damage_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Damage_Bronze"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Damage_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Damage_Silver"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Damage_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Damage_Gold"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Damage_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotRevolver_Damage_Platinum"))
        {
            PlayerPrefs.SetInt("SlotRevolver_Damage_Platinum", 0);
        }

        // Assault rifle damage tiers.
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Damage_Simple"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Damage_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Damage_Bronze"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Damage_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Damage_Silver"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Damage_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Damage_Gold"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Damage_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotAssaultRifle_Damage_Platinum"))
        {
            PlayerPrefs.SetInt("SlotAssaultRifle_Damage_Platinum", 0);
        }

        // Tommy gun damage tiers, the last of the damage block.
        if (!PlayerPrefs.HasKey("SlotTommyGun_Damage_Simple"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Damage_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Damage_Bronze"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Damage_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Damage_Silver"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Damage_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Damage_Gold"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Damage_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotTommyGun_Damage_Platinum"))
        {
            PlayerPrefs.SetInt("SlotTommyGun_Damage_Platinum", 0);
        }
        #endregion

        // Rebuilt on each loop pass and used only for that pass's HasKey and SetInt.
        string slotKey = null;

        #region ClipSizePrefsCheckAndSet

        // The weapon name is reassigned at the start of each pass, so its starting value is never
        // part of a key.
        string weaponName = string.Empty;
        // Steps one tier each iteration: Simple, Bronze, Silver, Gold, Platinum, then Simple again.
        string upgradeLevel = platinum;
        // Twenty passes give one key per weapon and tier: the tier cycles every 5 passes, and the
        // weapon changes every 5 passes. The two stay aligned, so each weapon gets exactly the
        // five tiers.
        for (int i = 1; i <= 20; i++)
        {
            // The ranges 1–5, 6–10, 11–15 and 16–20 do not overlap, so exactly one weapon name is
            // chosen per pass.
            if (i <= 5)
            {
                weaponName = "Pistol";
            }
            if (i > 5 && i <= 10)
            {
                weaponName = "Revolver";
            }
            if (i > 10 && i <= 15)
            {
                weaponName = "AssaultRifle";
            }
            if (i > 15 && i <= 20)
            {
                weaponName = "TommyGun";
            }


            // Starting at Platinum makes pass 1 move to Simple. For example, pass 7 follows Simple
            // at pass 6, gives Bronze, and with Revolver builds "SlotRevolver_ClipSize_Bronze".
            // Pass 20 ends on "SlotTommyGun_ClipSize_Platinum".
            if (upgradeLevel.Equals(platinum)) { upgradeLevel = simple; }
            else if (upgradeLevel.Equals(simple)) { upgradeLevel = bronze; }
            else if (upgradeLevel.Equals(bronze)) { upgradeLevel = silver; }
            else if (upgradeLevel.Equals(silver)) { upgradeLevel = gold; }
            else if (upgradeLevel.Equals(gold)) { upgradeLevel = platinum; }    
            
            // For i = 1 this composes "SlotPistol_ClipSize_Simple".
            slotKey = "Slot" + weaponName + "_ClipSize_" + upgradeLevel;

            // As in the literal blocks, a clip-size value that is already stored is kept.
            if (!PlayerPrefs.HasKey(slotKey))
            {
                PlayerPrefs.SetInt(slotKey, 0);
            }         
            
        }

        #endregion


        #region ArmorPrefsCheckAndSet
        // Armor keys carry no weapon part: "SlotArmor_" + tier, five entries.
        if (!PlayerPrefs.HasKey("SlotArmor_Simple"))
        {
            PlayerPrefs.SetInt("SlotArmor_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotArmor_Bronze"))
        {
            PlayerPrefs.SetInt("SlotArmor_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotArmor_Silver"))
        {
            PlayerPrefs.SetInt("SlotArmor_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotArmor_Gold"))
        {
            PlayerPrefs.SetInt("SlotArmor_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotArmor_Platinum"))
        {
            PlayerPrefs.SetInt("SlotArmor_Platinum", 0);
        }
        #endregion

        #region HealthPrefsCheckAndSet
        // Health keys follow the same layout as armor: "SlotHealth_" + tier.
        if (!PlayerPrefs.HasKey("SlotHealth_Simple"))
        {
            PlayerPrefs.SetInt("SlotHealth_Simple", 0);
        }
        if (!PlayerPrefs.HasKey("SlotHealth_Bronze"))
        {
            PlayerPrefs.SetInt("SlotHealth_Bronze", 0);
        }
        if (!PlayerPrefs.HasKey("SlotHealth_Silver"))
        {
            PlayerPrefs.SetInt("SlotHealth_Silver", 0);
        }
        if (!PlayerPrefs.HasKey("SlotHealth_Gold"))
        {
            PlayerPrefs.SetInt("SlotHealth_Gold", 0);
        }
        if (!PlayerPrefs.HasKey("SlotHealth_Platinum"))
        {
            PlayerPrefs.SetInt("SlotHealth_Platinum", 0);
        }
        #endregion

        // A single Save after all the SetInt calls writes every new default in one go instead of
        // saving once per key.
        PlayerPrefs.Save();
        
    }
}
