/*
 * Registers each scene's builder with the engine under its scene name, together with the prefabs,
 * three sound clips and five marker assets. Each builder creates its objects and writes them into
 * the scripts' public fields. Buttons send their own name as a message to a target object. Sound,
 * Setting and Tutor are shared by several scenes: the level calls Setting with false, and map
 * select calls it with true.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The game's scenes, built in code with the objects their scripts read, wired as their public
/// fields say. Art is blank.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("StartMainScene", StartMainScene);
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("SelectMap", SelectMapScene);
        Engine.RegisterScene("shopScene", ShopScene);
        Engine.RegisterScene("AchieScene", AchieScene);
        // The level is registered under the name testSpine.
        Engine.RegisterScene("testSpine", LevelScene);
        Prefabs.Register();
        // Adds the clips under "Sound/" paths, such as "Sound/victory", each named after itself.
        foreach (string clip in new[] { "inwar", "defeat", "victory" }) Engine.AddResource("Sound/" + clip, new AudioClip(clip));
        for (int i = 1; i <= 5; i++)
        {
            // marker is declared inside the loop body, so each lambda keeps its own name, from
            // "muiten1" to "muiten5". Each builds an empty object of that name.
            string marker = "muiten" + i;
            Engine.AddResource(marker, Engine.MakeAsset(() => Obj(marker)));
        }
    }

    static SoundManager Sound()
    {
        GameObject go = Obj("SoundManager");
        Add<AudioSource>(go);
        // The AudioSource is added before the SoundManager on the same object.
        SoundManager sound = Add<SoundManager>(go);
        Clips(sound);
        return sound;
    }

    /// <summary>The title screen.</summary>
    static void StartMainScene()
    {
        // ControlGCM is added only on the title screen.
        Add<ControlGCM>("ControlGCM");
        Sound();
        GameObject star = Obj("StarGame");
        Add<AudioSource>(star).loop = true;
        StarGame game = Add<StarGame>(star);
        game.musicBg = new AudioClip("musicTitle");
        game.defaultLanguage = Language.Vietnamese;
        game.logo = Add<SkeletonAnimation>("logo", star.transform);
        game.txtText = Text("txtText", star.transform, "CHẠM ĐỂ CHƠI").gameObject;
        // Tapping btnPlay sends clickBtnPlay to the StarGame object.
        game.btnPlay = Button("clickBtnPlay", star, star.transform);
    }

    /// <summary>The loading screen between the title, the map select and the level.</summary>
    static void LoadingScene()
    {
        GameObject go = Obj("Loading");
        Loading loading = Add<Loading>(go);
        loading.objectLoading = Obj("objectLoading", go.transform, active: false);
        loading.aniRun = Add<tk2dSpriteAnimator>("aniRun", go.transform);
        // An 8-frame clip at 12 fps loops about every 0.67 s, and it starts playing on its own.
        loading.aniRun.clips.Add(new tk2dSpriteAnimationClip { name = "run", frames = 8, fps = 12, loop = true });
        loading.aniRun.playAutomatically = true;
    }

    /// <summary>Map select: five maps, the quest popup, settings, the daily reward and the tutorial.</summary>
    static void SelectMapScene()
    {
        Sound();
        GameObject go = Obj("SelectMap");
        Add<AudioSource>(go).loop = true;
        SelectMap select = Add<SelectMap>(go);
        select.musicBg = new AudioClip("musicMap");
        select.defaultLanguage = Language.Vietnamese;
        GameObject[] maps = new GameObject[5];
        // The five map buttons start hidden and send btnMap1 to btnMap5 to the SelectMap object.
        for (int i = 0; i < 5; i++) maps[i] = Button("btnMap" + (i + 1), go, go.transform, active: false);
        select.map1 = maps[0]; select.map2 = maps[1]; select.map3 = maps[2]; select.map4 = maps[3]; select.map5 = maps[4];
        select.txtDay = Text("txtDay", go.transform);
        select.txtGem = Text("txtGem", go.transform);
        select.txtCoin = Text("txtCoin", go.transform);
        foreach (string b in new[] { "btnSettingTouch", "btnShopTouch", "GotoAchievement", "btnMoreGame" }) Button(b, go, go.transform);

        select.popUp = Obj("popUp", go.transform, active: false);
        // The popup starts hidden, with its two groups placed 4 up and 1.75 down.
        select.group1 = Obj("group1", select.popUp.transform, 0, 4);
        select.group2 = Obj("group2", select.popUp.transform, 0, -1.75f);
        select.bgMap = Add<tk2dSprite>("bgMap", select.group1.transform);
        select.txtMap = Text("txtMap", select.group1.transform);
        select.txtLevel = Text("txtLevel", select.group1.transform);
        select.txtInfo = Text("txtInfo", select.group1.transform);
        // The close and attack buttons send separate click, press and release messages. Their
        // fields keep the tk2dUIItem rather than the object.
        select.btnClose = Button("btnCloseTouch", go, select.group1.transform, "btnCloseTouchDown", "btnCloseTouchUp").GetComponent<tk2dUIItem>();
        select.tmGold = Text("tmGold", select.group2.transform);
        select.tmGem = Text("tmGem", select.group2.transform);
        select.btnAttack = Button("btnAttackTouch", go, select.group2.transform, "btnAttackTouchDown", "btnAttackTouchUp").GetComponent<tk2dUIItem>();

        // This settings popup is the map-select version (isSelectMap true).
        select.setPopUp = Setting(true).gameObject;

        GameObject reward = Obj("DaylyReward");
        DaylyReward daily = Add<DaylyReward>(reward);
        // The daily reward writes its gold into the same text the map screen uses for coins.
        daily.tmGold = select.txtCoin;
        daily.DayReward = Obj("DayReward", reward.transform);
        // Five day sprites, each with a gift text showing its day times 1000, from 1000 to 5000.
        for (int i = 1; i <= 5; i++) Text("gift" + i, Add<tk2dSprite>("day" + i, daily.DayReward.transform).transform, (i * 1000).ToString());
        Button("touchBtnReward", reward, reward.transform);

        // Passes the first map button and a new upgrade object, which Tutor moves under itself.
        select.tut = Tutor(go, maps[0], Obj("btnUpgrade"));
    }

    /// <summary>The settings popup, hidden until opened; in a level isSelectMap is false.</summary>
    static SettingPopup Setting(bool isSelectMap)
    {
        // Built hidden at the scene root. Both groups sit at local z -5.
        GameObject go = Obj("SettingPopup", active: false);
        SettingPopup setting = Add<SettingPopup>(go);
        setting.isSelectMap = isSelectMap;
        setting.group1 = Obj("group1", go.transform, -2, 2.9f, -5);
        setting.group2 = Obj("group2", go.transform, 10, 1.9f, -5);
        // Each toggle is a button that also carries its own sprite, with its label as a child.
        setting.toggleMusic = Button("btnMusicTouch", go, setting.group1.transform).AddComponent<tk2dSprite>();
        Text("txtMusic", setting.toggleMusic.transform);
        setting.toggleSound = Button("btnSoundTouch", go, setting.group2.transform).AddComponent<tk2dSprite>();
        Text("txtSound", setting.toggleSound.transform);
        Button("btnBackTouch", go, go.transform);
        return setting;
    }

    /// <summary>The guided tutorial's hand and text over a screen; steps 3 and 4 are tapped on the text.</summary>
    static Tutorial Tutor(GameObject screen, GameObject map1, GameObject btnUpgrade)
    {
        GameObject go = Obj("Tutorial");
        Tutorial tut = Add<Tutorial>(go);
        tut.hand = Obj("hand", go.transform);
        tut.map1 = map1 ?? Obj("map1", go.transform, active: false);
        tut.bgText = Button("changeTut", go, go.transform);
        // The text background carries a BoxCollider that starts disabled.
        tut.bgText.AddComponent<BoxCollider>().enabled = false;
        tut.textTutorial = Text("textTutorial", tut.bgText.transform);
        // The tutorial's shop button starts hidden. It sends btnShopTouch to the screen's object,
        // the same message as the screen's own shop button.
        tut.btnShop = Button("btnShopTouch", screen, go.transform, active: false);
        tut.btnUpgrade = btnUpgrade;
        // Setting the parent keeps the world position, so the upgrade object stays at the origin.
        btnUpgrade.transform.parent = go.transform;
        Add<tk2dSprite>("sprite", btnUpgrade.transform);
        return tut;
    }

    /// <summary>Achievements: a row per target of counters 0 (kills), 1 (bosses), 2 (quests won),
    /// 3 (seconds played) and 4 (days), each paying gold or gems once.</summary>
    static void AchieScene()
    {
        Sound();
        GameObject go = Obj("ControlAchie");
        Add<ControlAchie>(go);
        Button("gotoSelectMap", go, go.transform);
        tk2dTextMesh coin = Text("tmCoin", go.transform), gem = Text("tmGem", go.transform);
        Add<EffectGold>(coin.gameObject);
        Add<EffectGold>(gem.gameObject);
        // Each row lists counter type, target, reward, and 1 when the reward is gems. Row 1, for
        // example, pays 20 gems at 500 kills, and row 4 pays 10 gems after 600 seconds.
        int[,] rows = { { 0, 100, 1000, 0 }, { 0, 500, 20, 1 }, { 1, 5, 2000, 0 }, { 2, 10, 3000, 0 }, { 3, 600, 10, 1 }, { 4, 7, 30, 1 } };
        for (int id = 0; id < rows.GetLength(0); id++)
        {
            GameObject row = Obj("row" + id, go.transform);
            DetailAchieve detail = Add<DetailAchieve>(row);
            detail.idAchieve = id;
            detail.typeQuest = rows[id, 0];
            detail.valueQuest = rows[id, 1];
            detail.valueReceive = rows[id, 2];
            detail.isGem = rows[id, 3] == 1;
            // Every row writes into the same two totals, coin and gem.
            detail.tmCoin = coin;
            detail.tmGem = gem;
            detail.bg = Add<tk2dSprite>(row);
            detail.curQuest = Text("achieve" + id, row.transform);
            // The claim button starts hidden and sends touchReview to its own row.
            detail.btnGet = Button("touchReview", row, row.transform, active: false);
            detail.iconGold = Obj("iconGold", row.transform);
            Obj("icon", detail.iconGold.transform);
            // Each row's coin particle effect starts hidden.
            detail.effectAddCoin = Obj("effectAddCoin", row.transform, active: false).AddComponent<ParticleSystem>();
        }
    }
}
