// Stand-in for UFPS's inventory and item types: it holds the weapons (unit banks with their loaded
// rounds) and the ammunition units it is given.
using System.Collections.Generic;
using UnityEngine;

public class vp_UnitType : Object
{
}

public class vp_UnitBankType : Object
{
    public int Capacity;
    public vp_UnitType Unit;
}

public class vp_UnitBankInstance
{
    public vp_UnitBankType Type;
    public int Count;
}

public class vp_PlayerInventory : MonoBehaviour
{
    public List<vp_UnitBankInstance> UnitBankInstances = new List<vp_UnitBankInstance>();
    public Dictionary<vp_UnitType, int> Units = new Dictionary<vp_UnitType, int>();

    public bool TryGiveUnitBank(vp_UnitBankType unitBankType, int unitsLoaded, int id)
    {
        UnitBankInstances.Add(new vp_UnitBankInstance { Type = unitBankType, Count = System.Math.Min(unitsLoaded, unitBankType.Capacity) });
        return true;
    }

    public bool TryGiveUnits(vp_UnitType unitType, int amount)
    {
        Units[unitType] = GetUnitCount(unitType) + amount;
        return true;
    }

    public int GetUnitCount(vp_UnitType unitType)
    {
        return Units.TryGetValue(unitType, out int count) ? count : 0;
    }
}

public class vp_FPPlayerDamageHandler : MonoBehaviour
{
    public float DamageResistance;

    public void SetDamageResistance(float resistance)
    {
        DamageResistance = resistance;
    }
}
