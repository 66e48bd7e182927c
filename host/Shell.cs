using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start program's part of the engine: loads the first scene and carries out the typed
/// commands (tap, hold, wait, show, prefs, quit).
/// </summary>
public static class Shell
{
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("StartMainScene");
        Settle();
    }

    /// <summary>Runs a frame, and more while each one ends in a scene switch, so that the scene
    /// on screen has started.</summary>
    static void Settle()
    {
        for (int i = 0; i < 10; i++)
        {
            int loads = Engine.SceneLoads;
            Engine.Frame(Engine.FrameTime);
            if (loads == Engine.SceneLoads) return;
        }
    }

    /// <summary>Carries out one command; false once the program should end.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "tap": Tap(arg, 0); break;
            case "hold":
                string[] held = arg.Split(' ');
                float time;
                if (held.Length == 2 && float.TryParse(held[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out time)) Tap(held[0], time);
                else Engine.Print("hold takes a button and a number of seconds");
                break;
            case "wait":
                float seconds;
                if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
                else Engine.Print("wait takes a number of seconds");
                break;
            case "show": Show(); break;
            case "prefs":
                foreach (KeyValuePair<string, int> pair in PlayerPrefs.All()) Engine.Print(pair.Key + "=" + pair.Value);
                break;
            case "quit": return false;
            default: Engine.Print("commands: tap NAME, hold NAME SECONDS, wait SECONDS, show, prefs, quit"); break;
        }
        return true;
    }

    /// <summary>Presses the button on the active object of that name, keeps it down for that long,
    /// lets it go, then runs a frame. A button with a collider takes the touch only while the
    /// collider is on.</summary>
    static void Tap(string name, float seconds)
    {
        tk2dUIItem button = null;
        Walk(go =>
        {
            Collider touch = go.GetComponent<Collider>();
            if (button == null && go.name == name && (touch == null || touch.enabled)) button = go.GetComponent<tk2dUIItem>();
        });
        if (button == null) { Engine.Print("no button " + name); return; }
        button.Press();
        Engine.Run(seconds);
        button.Release();
        Settle();
    }

    static void Show()
    {
        Engine.Print("scene: " + Engine.CurrentScene);
        Walk(go =>
        {
            tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
            if (text != null) Engine.Print(go.name + ": " + text.text.Replace("\n", " "));
            if (go.GetComponent<tk2dUIItem>() != null) Engine.Print("button: " + go.name);
        });
    }

    /// <summary>Visits every active object of the scene, parents first.</summary>
    static void Walk(Action<GameObject> visit)
    {
        foreach (GameObject root in Engine.Roots) Walk(root.transform, visit);
    }

    static void Walk(Transform t, Action<GameObject> visit)
    {
        if (!t.gameObject.activeSelf) return;
        visit(t.gameObject);
        foreach (Transform child in t) Walk(child, visit);
    }
}
