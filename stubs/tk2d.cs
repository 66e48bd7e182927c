// Stand-in for 2D Toolkit: sprites (sprite id, color, untrimmed bounds from a size), text meshes
// (text, and Key that puts in that key's text in the loaded language), the sprite animator (named
// clips that play for their frames and stop, or loop), the camera, the UI manager and the UI
// button (a tap sends its method names to its target object, as the inspector sets them).
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    [SerializeField] string textField = string.Empty;
    public string text { get { return textField; } set { textField = value; } }
    /// <summary>Sets the text to that key's text in the loaded language.</summary>
    public string Key { set { textField = LanguageManager.GetText(value); } }
}

public class tk2dBaseSprite : MonoBehaviour
{
    [SerializeField] Color colorField = Color.white;
    [SerializeField] int spriteIdField;
    /// <summary>The sprite's untrimmed size in world units at scale 1.</summary>
    public Vector2 size = new Vector2(1, 1);

    public Color color { get { return colorField; } set { colorField = value; } }
    public int spriteId { get { return spriteIdField; } }
    public void SetSprite(int newSpriteId) { spriteIdField = newSpriteId; }

    public Bounds GetUntrimmedBounds()
    {
        Vector3 s = transform.lossyScale;
        return new Bounds(transform.position, new Vector3(size.x * s.x, size.y * s.y, 0));
    }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dSpriteAnimationClip
{
    public string name;
    public float fps = 30;
    public int frames = 1;
    public bool loop;
    public float Length { get { return frames / fps; } }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
    public int defaultClipId;
    public bool playAutomatically;
    tk2dSpriteAnimationClip current;
    float clipTime;
    bool playing;

    public int DefaultClipId { get { return defaultClipId; } }
    public tk2dSpriteAnimationClip CurrentClip { get { return current; } }
    public int CurrentFrame { get { return current == null ? 0 : System.Math.Min((int)(clipTime * current.fps), current.frames - 1); } }
    public tk2dSpriteAnimationClip GetClipById(int id) { return id >= 0 && id < clips.Count ? clips[id] : null; }

    void Start()
    {
        if (playAutomatically && GetClipById(defaultClipId) != null) Play(GetClipById(defaultClipId).name);
    }

    public void Play(string name)
    {
        current = clips.Find(c => c.name == name);
        clipTime = 0;
        playing = current != null;
    }

    public bool IsPlaying(string name) { return playing && current != null && current.name == name; }

    public void UpdateAnimation(float deltaTime)
    {
        if (!playing) return;
        clipTime += deltaTime;
        if (clipTime >= current.Length)
        {
            if (current.loop) clipTime %= current.Length;
            else { clipTime = current.Length; playing = false; }
        }
    }

    void Update() { UpdateAnimation(Time.deltaTime); }
}

public class tk2dCamera : MonoBehaviour
{
    public int nativeResolutionWidth = 960;
}

public class tk2dUIManager
{
    static readonly tk2dUIManager instance = new tk2dUIManager();
    public static tk2dUIManager Instance { get { return instance; } }
    public bool UseMultiTouch;
}

/// <summary>A button: a tap sends its down, up and click method names to its target object.</summary>
public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnDownMethodName = string.Empty;
    public string SendMessageOnUpMethodName = string.Empty;
    public string SendMessageOnClickMethodName = string.Empty;

    /// <summary>Presses and releases the button, as a finger does.</summary>
    public void Tap()
    {
        Press();
        Release();
    }

    public void Press() { Send(SendMessageOnDownMethodName); }

    public void Release()
    {
        Send(SendMessageOnUpMethodName);
        Send(SendMessageOnClickMethodName);
    }

    void Send(string methodName)
    {
        if (sendMessageTarget != null && methodName.Length > 0) sendMessageTarget.SendMessage(methodName);
    }
}
