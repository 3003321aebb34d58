/*
 * Sets up an isolated run of the example for one test by resetting static state, seeding
 * PlayerPrefs in a temporary file, capturing console output and starting the host at a scene.
 * Tests drive it with Run, inspect objects and the log, and Dispose restores the console and
 * deletes the file. Parallel tests are disabled because every run shares process-wide statics and
 * Console.Out.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh launch of the example at a scene, with its own PlayerPrefs file seeded with saved values;
/// the console is captured while it runs.
/// </summary>
public sealed class Play : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string prefsFile = Path.GetTempFileName();

    public Play(string scene, params (string key, object value)[] saved)
    {
        Engine.Reset();
        foreach (FieldInfo f in typeof(AdsManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            // Constants and readonly fields are skipped, and every other static field goes back to
            // its default (an int to 0, a reference to null), so earlier tests leave nothing
            // behind.
            if (!f.IsLiteral && !f.IsInitOnly)
            {
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        PlayerPrefs.path = prefsFile;
        foreach ((string key, object value) in saved)
        {
            if (value is int i)
            {
                PlayerPrefs.SetInt(key, i);
            }
            else
            {
                // Any value that is not an int must be a string, or this cast throws.
                PlayerPrefs.SetString(key, (string)value);
            }
        }
        PlayerPrefs.Save();
        // The console is redirected only after seeding, so Log starts with output from Host.Start.
        Console.SetOut(log);
        Host.Start(scene);
    }

    public string Log { get { return log.ToString(); } }

    public string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    public void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    public T Get<T>(string objectName)
    {
        return Host.Find(objectName).GetComponent<T>();
    }

    public bool Shown(string objectName)
    {
        GameObject go = Host.Find(objectName);
        // A missing object counts as not shown instead of throwing.
        return go != null && go.activeInHierarchy;
    }

    public string Text(string objectName)
    {
        return Get<UnityEngine.UI.Text>(objectName).text;
    }

    public int Count(string logLine)
    {
        // A line containing the text twice still counts once.
        return Log.Split('\n').Count(l => l.Contains(logLine));
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }
}
