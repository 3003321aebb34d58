/*
 * Drives the game from text: Main builds the first scene, the first argument or "Splash", then
 * passes each input line to Host.Run, which carries out one command and advances one or more
 * frames with Engine.Frame. Commands call a public method by reflection, hold a ControlFreak2 key
 * for that line's frames, wait, send OnApplicationPause, add a Photon player to the room, or print
 * the active objects. PlayerPrefs are saved once input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the first scene, then reads typed lines, each followed by one frame,
/// until standard input ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Splash");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Host.Run(line);
        }
        PlayerPrefs.Save();
    }
}

public static class Host
{
    /// <summary>Builds the scene, as pressing Play on it would.</summary>
    public static void Start(string scene)
    {
        Scenes.Register();
        // startedScene is set only while this first scene is built, so Scenes.Level can tell a
        // directly started level from one loaded later, when it is null again.
        Scenes.startedScene = scene;
        Engine.LoadScene(scene);
        Scenes.startedScene = null;
    }

    /// <summary>click OBJECT METHOD [ARG], key KEY, wait SECONDS, pause, join NAME or screen.</summary>
    public static void Run(string line)
    {
        // Runs of spaces count as one separator; a blank line returns before any frame runs.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
        {
            return;
        }
        int frames = 1;
        KeyCode key = default;
        switch (word[0])
        {
            case "click" when word.Length >= 3:
                // Words after the method name are joined back with single spaces into one
                // argument, so "click A B 1  2" passes "1 2".
                Click(word[1], word[2], word.Length > 3 ? string.Join(" ", word, 3, word.Length - 3) : null);
                break;
            case "key" when word.Length == 2 && Enum.TryParse(word[1], out key):
                ControlFreak2.CF2Input.SetKey(key, true);
                break;
            case "wait" when word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // Seconds become whole frames, never fewer than one: with a frameTime of 0.02,
                // "wait 1" runs 50 frames and "wait 0" runs 1.
                frames = Math.Max(1, (int)Math.Round(seconds / Engine.frameTime));
                break;
            case "pause":
                Engine.SendToAll("OnApplicationPause", true);
                break;
            case "join" when word.Length == 2:
                if (PhotonNetwork.room == null)
                {
                    Console.WriteLine("join: not in a room");
                }
                else
                {
                    vp_MPNetworkPlayer.Join(new PhotonPlayer(word[1]));
                }
                break;
            case "screen":
                Console.Write(Screen());
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        // A key pressed above stays held through every frame of this line and is released here;
        // for other commands this releases the default KeyCode.
        ControlFreak2.CF2Input.SetKey(key, false);
    }

    /// <summary>The first object of that name, active or not.</summary>
    public static GameObject Find(string name)
    {
        // With duplicate names, the order of Engine.AllObjects decides which one is found.
        return Engine.AllObjects().Find(go => go.name == name);
    }

    // What a UI button does: a public method of the object or one of its components, with 0 or 1 argument.
    static void Click(string objectName, string methodName, string arg)
    {
        GameObject go = Find(objectName);
        if (go == null)
        {
            Console.WriteLine("click: no object " + objectName);
            return;
        }
        int count = arg == null ? 0 : 1;
        // The GameObject is searched before its components, and the first target with a public
        // method of that name and parameter count wins.
        foreach (object target in new object[] { go }.Concat(go.GetComponents<Component>()))
        {
            MethodInfo m = Array.Find(target.GetType().GetMethods(), x => x.Name == methodName && x.GetParameters().Length == count);
            if (m != null)
            {
                try
                {
                    // The text is converted to the parameter type with invariant culture, so "0.5"
                    // reads as a float anywhere; a failed conversion is caught and logged like an
                    // error in the method.
                    m.Invoke(target, count == 0 ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                }
                catch (Exception e)
                {
                    // Invoke wraps the method's own exception, so the inner one carries the real
                    // message.
                    Debug.LogError(methodName + ": " + (e.InnerException ?? e).Message);
                }
                // Even a failed call ends the search, so later components with the same method are
                // not tried.
                return;
            }
        }
        Console.WriteLine("click: no method " + methodName + " on " + objectName);
    }

    /// <summary>The active scene, then each active object with what it shows.</summary>
    public static string Screen()
    {
        var s = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        foreach (GameObject go in Engine.AllObjects())
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            // Two spaces per ancestor: a child of a root object is indented by two.
            s.Append(new string(' ', 2 * Depth(go.transform)) + go.name);
            if (go.GetComponent<Text>() is Text text)
            {
                s.Append(" \"" + text.text + "\"");
            }
            if (go.GetComponent<Image>() is Image image)
            {
                s.Append(" [" + (image.sprite ? image.sprite.name : "no sprite") + ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + ", " + image.color + "]");
            }
            if (go.GetComponent<CameraMove>())
            {
                s.Append(" at " + go.transform.position + " facing " + go.transform.eulerAngles);
            }
            s.Append('\n');
        }
        return s.ToString();
    }

    static int Depth(Transform t)
    {
        return t.parent == null ? 0 : 1 + Depth(t.parent);
    }
}
