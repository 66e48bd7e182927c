/*
 * Builds the level scene (testSpine) in code, reading the chosen map once from
 * CreateMapDuoiDat.indexMap1 to pick the active background and to decide whether the flat ground
 * and lifts are built. The HUD, backgrounds and popups hang under the camera, so they move with
 * it. Their local z values set their depth: with the camera at world z -10, the popups sit at -5,
 * in front of the HUD at 0, and the backgrounds sit behind it at 10. Buttons send a message named
 * after themselves to a target object, mostly ControlCreate's. Some parts are built in a set
 * order: the settings popup exists before the pause popup takes it, and the item buttons exist
 * before the tutorial is handed the first one.
 */
using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>The level (testSpine): the map maker and its camera, the level's controller, the HUD
/// and its buttons, the background, pause and settings popups, weather, bomb rain, the in-level
/// tutorial, the win and game-over popups, and the scene's own props on the maps whose ground the
/// map maker does not build (2 to 5).</summary>
public static partial class Scenes
{
    static void LevelScene()
    {
        // Adds a SoundManager whose public AudioClip fields are each filled with a clip named
        // after the field.
        Sound();
        // One read decides three things: map 2 shows ControlBgMap2 instead of ControlBg, and maps
        // 2 and up get the scene's own ground and lifts.
        int map = CreateMapDuoiDat.indexMap1;
        // Root for the level's world pieces: the map maker puts its land here, and the props and
        // test pieces sit under it too.
        GameObject mid = Obj("MidGame");

        GameObject cam = Obj("Camera", z: -10);
        Camera camera = Add<Camera>(cam);
        Add<tk2dCamera>(cam).nativeResolutionWidth = 960;
        Add<CameraShake>(cam);

        // Local z 10 under the camera at -10 puts the HUD at world z 0.
        GameObject hud = Obj("ControlUi", cam.transform, 0, 0, 10);
        ControlUi ui = Add<ControlUi>(hud);
        ui.barHp = Obj("barHp", hud.transform);
        ui.txtHp = Text("txtHp", hud.transform);
        ui.txtCoin = Text("txtCoinLevel", hud.transform, "0");
        ui.txtQuest = Text("txtQuest", hud.transform);

        GameObject controlGo = Obj("ControlCreate");
        ControlCreate control = Add<ControlCreate>(controlGo);
        control.cameraMain = camera;
        // The jump, attack and block buttons send their messages to ControlCreate's object, not to
        // the buttons themselves.
        control.btnJump = Button("touchJump", controlGo, hud.transform);
        control.btnAttack = Button("touchAttack", controlGo, hud.transform);
        control.btnBlock = Button("touchBlock", controlGo, hud.transform, "touchBlock", "touchBlockUp");
        // Button set the click message to the button's own name, touchBlock, which is also the
        // press message. Clearing it leaves press (touchBlock) and release (touchBlockUp) as the
        // block's two messages.
        control.btnBlock.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = string.Empty;
        control.itemButtons = new ControlUseItemInGame[3];
        // Gives three buttons, useItem1 to useItem3, that all send the same message, useItem, each
        // to its own object (see ItemButton).
        for (int i = 0; i < 3; i++) control.itemButtons[i] = ItemButton("useItem" + (i + 1), "useItem", hud.transform);
        control.vehicleButton = ItemButton("useVehicle", "useVehicle", hud.transform);
        // Coin template, kept inactive so its own scripts do not run while ControlCreate holds it
        // in prefabCoin.
        control.prefabCoin = Obj("coin", controlGo.transform, active: false);
        Add<tk2dSprite>(control.prefabCoin);
        Add<Coin>(control.prefabCoin).indexCoin = 10;
        // Item template, also inactive, with a 10-mass body and a 0.4 by 0.4 solid box.
        control.prefabItem = Obj("item", controlGo.transform, active: false);
        Add<ItemModel>(control.prefabItem);
        Add<Rigidbody>(control.prefabItem).mass = 10;
        Add<BoxCollider>(control.prefabItem).size = new Vector3(0.4f, 0.4f, 1);
        // Win and game-over popups start hidden at local z 5, in front of the HUD. Each has a
        // backToMap button aimed at ControlCreate.
        control.popupWin = Obj("popupWin", cam.transform, 0, 0, 5, false);
        control.txtWinGold = Text("txtWinGold", control.popupWin.transform);
        control.txtWinGem = Text("txtWinGem", control.popupWin.transform);
        Button("backToMap", controlGo, control.popupWin.transform);
        control.popupGameOver = Obj("popupGameOver", cam.transform, 0, 0, 5, false);
        Button("backToMap", controlGo, control.popupGameOver.transform);

        GameObject makerGo = Obj("CreateMapDuoiDat");
        // The map maker is handed the camera and MidGame as the parent for the land it builds.
        CreateMapDuoiDat maker = Add<CreateMapDuoiDat>(makerGo);
        maker.camera = camera;
        maker.parentLandTide = mid;

        // Exactly one of the two backgrounds is active, because the two conditions are opposites.
        // Both are still built and handed to the settings popup.
        ControlBg bg = Background<ControlBg>("ControlBg", cam.transform, map != 2);
        ControlBgMap2 bg2 = Background<ControlBgMap2>("ControlBgMap2", cam.transform, map == 2);
        // This is the in-level settings popup (isSelectMap false). It is built hidden at the scene
        // root.
        SettingPopup setting = Setting(false);
        setting.controlBgMap1 = bg;
        setting.controlBgMap2 = bg2;

        GameObject pauseGo = Obj("PausePopup", cam.transform, 0, 0, 5);
        PausePopup pause = Add<PausePopup>(pauseGo);
        pause.settingPopup = setting;
        // The resume, settings and home buttons sit under groupPause, which starts hidden. They
        // send their messages to the pause object, while showPause sits on the HUD.
        pause.groupPause = Obj("groupPause", pauseGo.transform, active: false);
        foreach (string b in new[] { "resumeGame", "settingGame", "homeGame" }) Button(b, pauseGo, pause.groupPause.transform);
        Button("showPause", pauseGo, hud.transform);

        control.muaBom = BombRain(cam.transform);
        // The tutorial's bomb item is the first item button, so the item buttons must already
        // exist here.
        control.tutorialGamePlay = Tutorial(cam.transform, pause, control.itemButtons[0]);
        Weather(cam.transform, map);
        // Ground, escalator and lifts are added only for map 2 and above. Maps below 2 rely on the
        // map maker's land alone.
        if (map >= 2) Props(mid.transform, map);
        // The test pieces are built on every map.
        TestPieces(mid.transform, hud.transform);
    }

    /// <summary>The scene's test pieces: a dummy that plays its death when a player's weapon
    /// touches the pad beside it, and a button that moves when pressed.</summary>
    static void TestPieces(Transform mid, Transform hud)
    {
        // The dummy stands at (8, 1) under MidGame.
        GameObject dummy = Obj("TestMap", mid, 8, 1);
        Add<SkeletonAnimation>(dummy);
        Add<TestMap>(dummy);
        // Trigger pad under the dummy. Its box is centred 1 up with a height of 3, so it spans
        // local y -0.5 to 2.5. Its press message, TestOnDown, goes to the dummy.
        GameObject pad = Obj("TestMpo", dummy.transform);
        TestMpo relay = Add<TestMpo>(pad);
        relay.sendMessageTarget = dummy;
        relay.SendMessageOnDownMethodName = "TestOnDown";
        BoxCollider box = Add<BoxCollider>(pad);
        box.isTrigger = true;
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(0.5f, 3, 1);
        // The button cannot name itself as its target before it exists, so it is built with a null
        // target and then pointed at its own object, which carries MyButton.
        GameObject button = Button("click", null, hud, "touchDown", "touchUp");
        button.GetComponent<tk2dUIItem>().sendMessageTarget = button;
        Add<MyButton>(button);
    }

    /// <summary>An item or vehicle button: its icon (hidden once used up) and its count.</summary>
    static ControlUseItemInGame ItemButton(string name, string message, Transform parent)
    {
        // Same self-target step as the test button: built with no target, then aimed at its own
        // object.
        GameObject go = Button(name, null, parent);
        go.GetComponent<tk2dUIItem>().sendMessageTarget = go;
        // Overwrites the name-based click message, so useItem1 to useItem3 all send useItem, and
        // useVehicle sends useVehicle. Each lands on its own ControlUseItemInGame.
        go.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = message;
        ControlUseItemInGame item = Add<ControlUseItemInGame>(go);
        item.spriteTk = Add<tk2dSprite>("icon", go.transform);
        item.text = Text(name + "Count", go.transform);
        return item;
    }

    static T Background<T>(string name, Transform parent, bool active) where T : ControlBg, new()
    {
        // Local z 20 under the camera places the background at world z 10, behind the HUD.
        GameObject go = Obj(name, parent, 0, 0, 20, active);
        Add<AudioSource>(go);
        T bg = Add<T>(go);
        // Names the music after the current map, so map 3 gives "musicLevel3".
        bg.musicBg = new AudioClip("musicLevel" + CreateMapDuoiDat.indexMap1);
        return bg;
    }

    /// <summary>Bomb rain, over the screen: rockets that fall and blow up where they land.</summary>
    public static MuaBom BombRain(Transform cam)
    {
        // Also used by Prefabs with a null parent. In that case the rain sits unparented at world
        // (0, 0, 10).
        GameObject go = Obj("MuaBom", cam, 0, 0, 10);
        MuaBom rain = Add<MuaBom>(go);
        rain.item = Obj("itemBom", go.transform);
        // bongDo does not play on its own; 0.5 s at 30 fps gives 15 frames.
        rain.bongDo = Prefabs.Animator("bongDo", go.transform, "bongDo", 0.5f);
        // The rocket plays on its own once shown, but starts hidden. It is a solid 0.3 by 0.6 box
        // with a 5-mass body, counted as an attack on the player.
        rain.tenLua = Prefabs.Animator("tenLua", go.transform, "tenLua", 0.5f, true);
        rain.tenLua.gameObject.SetActive(false);
        rain.infW1 = Add<InfoWeapon>(rain.tenLua.gameObject);
        rain.infW1.type_weapon = InfoWeapon.TYPE_WEAPON.BOM_PLAYER;
        Add<MoTaVatThe>(rain.tenLua.gameObject).typeVatThe = MoTaVatThe.TYPE_VATTHE.AttackPlayer;
        Add<Rigidbody>(rain.tenLua.gameObject).mass = 5;
        Add<BoxCollider>(rain.tenLua.gameObject).size = new Vector3(0.3f, 0.6f, 1);
        // Flame child, hidden under the rocket.
        Obj("flame", rain.tenLua.transform, active: false);
        // The blast starts hidden. When shown, it plays its 0.5 s clip, hits through a 2 by 2
        // trigger, and TuDestroy is given the same 0.5 s as its time.
        rain.destroy = Prefabs.Animator("destroy", go.transform, "no", 0.5f, true);
        rain.destroy.gameObject.SetActive(false);
        rain.infW2 = Add<InfoWeapon>(rain.destroy.gameObject);
        Add<MoTaVatThe>(rain.destroy.gameObject).typeVatThe = MoTaVatThe.TYPE_VATTHE.AttackPlayer;
        BoxCollider blast = Add<BoxCollider>(rain.destroy.gameObject);
        blast.isTrigger = true;
        blast.size = new Vector3(2, 2, 1);
        Add<TuDestroy>(rain.destroy.gameObject).timeDestroy = 0.5f;
        return rain;
    }

    /// <summary>The in-level tutorial of map 0: text, pointing hand, the two highlights and a close
    /// button for each step.</summary>
    static TutorialGamePlay Tutorial(Transform cam, PausePopup pause, ControlUseItemInGame bomb)
    {
        // Local z 4 places the tutorial at world z -6, nearer the camera than the popups at -5.
        GameObject go = Obj("TutorialGamePlay", cam, 0, 0, 4);
        TutorialGamePlay tut = Add<TutorialGamePlay>(go);
        tut.popupReady = pause;
        tut.itemBoom = bomb;
        tut.textTutorial = Text("textTutorial", go.transform);
        tut.banTayChi = Obj("banTayChi", go.transform);
        tut.vTutorial1 = new Vector2(4, 1);
        tut.vTutorial2 = new Vector2(6, -3);
        tut.vTutorial3 = new Vector2(4, 1);
        tut.controlHand = Add<ControlHand>("controlHand", go.transform);
        // The two highlights are shared: the hand and the tutorial both get the same two
        // ControlChe objects, each drawn by a sliced sprite.
        ControlChe[] che = new ControlChe[2];
        for (int i = 0; i < 2; i++)
        {
            che[i] = Add<ControlChe>("che" + (i + 1), go.transform);
            che[i].sprite = Add<tk2dSlicedSprite>(che[i].gameObject);
        }
        tut.controlHand.che1 = che[0];
        tut.controlHand.che2 = che[1];
        tut.che1 = che[0].gameObject;
        tut.che2 = che[1].gameObject;
        // All three close buttons send clickCloseTutorial to the tutorial's own object.
        tut.btnOff1 = Button("clickCloseTutorial", go, go.transform);
        tut.btnOff2 = Button("clickCloseTutorial", go, go.transform);
        tut.btnOff3 = Button("clickCloseTutorial", go, go.transform);
        return tut;
    }

    /// <summary>Weather: lightning sets, the flash, heavy rain and the sprites that rain greys; the
    /// map's own set parents.</summary>
    static void Weather(Transform cam, int map)
    {
        GameObject go = Obj("ThienNhan");
        ThienNhan weather = Add<ThienNhan>(go);
        // The five set parents are separate root objects, not children of the weather object.
        weather.parentMap1Set = Obj("parentMap1Set").transform;
        weather.parentMap2Set = Obj("parentMap2Set").transform;
        weather.parentMap3Set = Obj("parentMap3Set").transform;
        weather.parentMap4Set = Obj("parentMap4Set").transform;
        weather.parentMap5Set = Obj("parentMap5Set").transform;
        // Rain and flash hang under the camera, so they cover the view wherever it moves.
        weather.objectMuaTo = Obj("muaTo", cam);
        weather.samChop = Add<SamChop>("samChop", cam);
        Add<tk2dSlicedSprite>(weather.samChop.gameObject);
        Add<Renderer>(weather.samChop.gameObject);
        HideAnimationStop[] sets = new HideAnimationStop[4];
        for (int i = 0; i < 4; i++)
        {
            sets[i] = Add<HideAnimationStop>("set" + (i + 1), go.transform);
            Add<Renderer>(sets[i].gameObject);
            // Each of the four sets gets its own animator with a 0.6 s "Set1" clip, which gives 18
            // frames.
            sets[i].newAnimator = Prefabs.Animator("setAnimator" + (i + 1), go.transform, "Set1", 0.6f);
        }
        weather.set1 = sets[0]; weather.set2 = sets[1]; weather.set3 = sets[2]; weather.set4 = sets[3];
        weather.arrRenderChange = new List<Renderer>();
        // Two background sprites at world z 10 whose renderers go into arrRenderChange.
        foreach (string layer in new[] { "bgFar", "bgNear" })
        {
            GameObject sprite = Obj(layer, cam, 0, 0, 20);
            Add<tk2dSprite>(sprite);
            weather.arrRenderChange.Add(Add<Renderer>(sprite));
        }
    }

    /// <summary>Maps 2 to 5: the scene's long flat ground (top at 0.8), an escalator and a lift.</summary>
    static void Props(Transform mid, int map)
    {
        // Land boxes start at the object's origin. So 10000 wide and 1 high at (-10, -0.2) spans x
        // -10 to 9990 and y -0.2 to 0.8, which gives a top at 0.8.
        GameObject ground = Prefabs.Land("ground", LandTideScript.TYPE_LAND.NGANG_DUOI, 10000, 1);
        ground.transform.parent = mid;
        ground.transform.position = new Vector3(-10, -0.2f, 0);
        // Only the ground gets setupBefore called here.
        ground.GetComponent<LandTideScript>().setupBefore();

        GameObject cuon = Prefabs.Land("ThangCuon", LandTideScript.TYPE_LAND.NGANG_DUOI, 3, 0.2f, MoTaVatThe.TYPE_VATTHE.ThangCuonTien);
        Add<ThangCuon>(cuon);
        cuon.transform.parent = mid;
        // The escalator is 0.2 high at y 0.6, so its top lies flush with the ground's at 0.8. It
        // spans x 20 to 23.
        cuon.transform.position = new Vector3(20, 0.6f, 0);

        if (map == 5)
        {
            // Map 5's lift stands on the ground top at x 40. Its trigger is centred 0.6 up with a
            // height of 1.2, so it covers world y 0.8 to 2.0.
            GameObject lift = Obj("ThangMayMap5", mid, 40, 0.8f);
            Add<MoTaVatThe>(lift).typeVatThe = MoTaVatThe.TYPE_VATTHE.ThangMayMap5;
            Add<ThangMayMap5>(lift);
            BoxCollider door = Add<BoxCollider>(lift);
            door.isTrigger = true;
            door.center = new Vector3(0, 0.6f, 0);
            door.size = new Vector3(0.6f, 1.2f, 1);
            // The upper floor spans x 37 to 47 and y 4.1 to 4.4. It is left unparented, outside
            // MidGame.
            Prefabs.Land("floor2", LandTideScript.TYPE_LAND.NGANG_TREN, 10, 0.3f).transform.position = new Vector3(37, 4.1f, 0);
        }
        else
        {
            GameObject lift = Obj("ThangMay", mid, 40, 0.8f);
            Add<MoTaVatThe>(lift).typeVatThe = MoTaVatThe.TYPE_VATTHE.ThangMay;
            // The lift's objecThang is the lift itself.
            Add<ThangMay>(lift).objecThang = lift;
            // Solid floor centred at (1, -0.15) with size 2 by 0.3, covering local x 0 to 2 and y
            // -0.3 to 0. Its top is level with the lift's origin, at the ground top of 0.8.
            BoxCollider floor = Add<BoxCollider>(lift);
            floor.center = new Vector3(1, -0.15f, 0);
            floor.size = new Vector3(2, 0.3f, 1);
        }
    }
}
