// Stand-in for UFPS's player event handler: the activities the game reads, firing the current
// weapon and its round count, the registration of listeners, and the touch input for crouch and zoom.
using System;
using System.Collections.Generic;
using UnityEngine;

public class vp_Activity
{
    public bool Active;
}

public class vp_Attempt
{
    readonly Func<bool> attempt;

    public vp_Attempt(Func<bool> attempt)
    {
        this.attempt = attempt;
    }

    public bool Try()
    {
        return attempt();
    }
}

public class vp_Value<V>
{
    readonly Func<V> getter;

    public vp_Value(Func<V> getter)
    {
        this.getter = getter;
    }

    public V Get()
    {
        return getter();
    }
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public vp_Activity Run = new vp_Activity();
    public vp_Activity Reload = new vp_Activity();
    public vp_Activity Dead = new vp_Activity();
    public vp_Activity Crouch = new vp_Activity();
    public vp_Activity Zoom = new vp_Activity();
    public vp_Attempt Fire;
    public vp_Value<int> CurrentWeaponAmmoCount;
    readonly List<object> listeners = new List<object>();

    public vp_FPPlayerEventHandler()
    {
        Fire = new vp_Attempt(FireOneRound);
        CurrentWeaponAmmoCount = new vp_Value<int>(() => CurrentWeapon()?.Count ?? 0);
    }

    public void Register(object target)
    {
        listeners.Add(target);
    }

    public void Unregister(object target)
    {
        listeners.Remove(target);
    }

    vp_UnitBankInstance CurrentWeapon()
    {
        vp_PlayerInventory inventory = GetComponent<vp_PlayerInventory>();
        return inventory && inventory.UnitBankInstances.Count > 0 ? inventory.UnitBankInstances[0] : null;
    }

    // One round of the current weapon leaves its bank, while it has any.
    bool FireOneRound()
    {
        vp_UnitBankInstance weapon = CurrentWeapon();
        if (weapon == null || weapon.Count <= 0)
        {
            return false;
        }
        weapon.Count--;
        return true;
    }
}

/// <summary>The player's touch input: the crouch (C) and zoom (Z) buttons toggle those activities.</summary>
public class vp_FPInput : MonoBehaviour
{
    public vp_FPPlayerEventHandler Player;

    void Update()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.C))
        {
            Player.Crouch.Active = !Player.Crouch.Active;
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Z))
        {
            Player.Zoom.Active = !Player.Zoom.Active;
        }
    }
}
