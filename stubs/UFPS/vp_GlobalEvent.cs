// Stand-in for UFPS's global events and utilities: named callbacks that Send calls.
using System.Collections.Generic;
using UnityEngine;

public delegate void vp_GlobalCallback();

public static class vp_GlobalEvent
{
    internal static readonly Dictionary<string, vp_GlobalCallback> events = new Dictionary<string, vp_GlobalCallback>();

    public static void Register(string name, vp_GlobalCallback callback)
    {
        events.TryGetValue(name, out vp_GlobalCallback all);
        events[name] = all + callback;
    }

    public static void Unregister(string name, vp_GlobalCallback callback)
    {
        if (events.TryGetValue(name, out vp_GlobalCallback all))
        {
            events[name] = all - callback;
        }
    }

    public static void Send(string name)
    {
        if (events.TryGetValue(name, out vp_GlobalCallback all) && all != null)
        {
            all();
        }
    }
}

public static class vp_Utility
{
    public static void Activate(GameObject obj, bool activate)
    {
        obj.SetActive(activate);
    }
}
