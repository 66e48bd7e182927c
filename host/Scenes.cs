using UnityEngine;
using static Build;

/// <summary>
/// The game's scenes, built in code with the objects their scripts read, wired as their public
/// fields say. Art is blank.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("StartMainScene", StartMainScene);
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("SelectMap", () => { });
        Engine.RegisterScene("shopScene", () => { });
        Engine.RegisterScene("AchieScene", () => { });
        Engine.RegisterScene("testSpine", () => { });
        foreach (string clip in new[] { "inwar", "defeat", "victory" }) Engine.AddResource("Sound/" + clip, new AudioClip(clip));
    }

    static SoundManager Sound()
    {
        GameObject go = Obj("SoundManager");
        Add<AudioSource>(go);
        SoundManager sound = Add<SoundManager>(go);
        Clips(sound);
        return sound;
    }

    /// <summary>The title screen.</summary>
    static void StartMainScene()
    {
        Add<ControlGCM>("ControlGCM");
        Sound();
        GameObject star = Obj("StarGame");
        Add<AudioSource>(star).loop = true;
        StarGame game = Add<StarGame>(star);
        game.musicBg = new AudioClip("musicTitle");
        game.defaultLanguage = Language.Vietnamese;
        game.logo = Add<SkeletonAnimation>("logo", star.transform);
        game.txtText = Text("txtText", star.transform, "CHẠM ĐỂ CHƠI").gameObject;
        game.btnPlay = Button("clickBtnPlay", star, star.transform);
    }

    /// <summary>The loading screen between the title, the map select and the level.</summary>
    static void LoadingScene()
    {
        GameObject go = Obj("Loading");
        Loading loading = Add<Loading>(go);
        loading.objectLoading = Obj("objectLoading", go.transform, active: false);
        loading.aniRun = Add<tk2dSpriteAnimator>("aniRun", go.transform);
        loading.aniRun.clips.Add(new tk2dSpriteAnimationClip { name = "run", frames = 8, fps = 12, loop = true });
        loading.aniRun.playAutomatically = true;
    }
}
