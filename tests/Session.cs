using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the start program on a save file of its own: commands go in as typed, and what the
/// program printed comes back.
/// </summary>
public sealed class Session : IDisposable
{
    readonly StringWriter output = new StringWriter();
    int read;
    public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    /// <summary>Starts the program with these saved values already in its save file.</summary>
    public Session(params string[] saved)
    {
        File.WriteAllLines(PrefsPath, saved);
        Start();
    }

    /// <summary>Starts the program again on the same save file, as a second run does.</summary>
    public void Start()
    {
        Engine.Output = output;
        PlayerPrefs.path = PrefsPath;
        Shell.Start();
    }

    /// <summary>Carries out the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        foreach (string c in commands) Shell.Execute(c);
        string all = output.ToString(), now = all.Substring(read);
        read = all.Length;
        return now;
    }

    /// <summary>Opens a scene straight away, as the game's LoadLevel does, and lets it start.</summary>
    public string Load(string scene)
    {
        Application.LoadLevel(scene);
        return Run("wait 0.05");
    }

    /// <summary>The active object of that name in the scene, or null.</summary>
    public static GameObject Find(string name)
    {
        foreach (GameObject root in Engine.Roots)
        {
            GameObject found = Find(root.transform, name);
            if (found != null) return found;
        }
        return null;
    }

    static GameObject Find(Transform t, string name)
    {
        if (!t.gameObject.activeSelf) return null;
        if (t.gameObject.name == name) return t.gameObject;
        foreach (Transform child in t)
        {
            GameObject found = Find(child, name);
            if (found != null) return found;
        }
        return null;
    }

    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    public void Dispose()
    {
        Engine.Output = Console.Out;
        File.Delete(PrefsPath);
    }
}
