using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Helpers for building scenes and prefabs in code: objects, components, texts and buttons wired
/// as the editor's inspector would wire them.
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        return Obj(name, parent, x, y, z).AddComponent<T>();
    }

    public static tk2dTextMesh Text(string name, Transform parent, string text = "")
    {
        tk2dTextMesh mesh = Add<tk2dTextMesh>(name, parent);
        mesh.text = text;
        return mesh;
    }

    /// <summary>A button named after the message its click sends to target.</summary>
    public static GameObject Button(string name, GameObject target, Transform parent = null, string down = "", string up = "", bool active = true)
    {
        GameObject go = Obj(name, parent, active: active);
        tk2dUIItem item = Add<tk2dUIItem>(go);
        item.sendMessageTarget = target;
        item.SendMessageOnClickMethodName = name;
        item.SendMessageOnDownMethodName = down;
        item.SendMessageOnUpMethodName = up;
        return go;
    }

    /// <summary>Gives every AudioClip field of a script a clip named after the field.</summary>
    public static void Clips(object script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
    }
}
