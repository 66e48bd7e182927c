/*
 * Checks single mechanics inside a running level: land building and streaming on maps 0 and 1, the
 * scene ground of other maps, the automatic run and camera follow, jump, attack and block,
 * escalators, walls and lifts, trap damage and game over, drops, rain on map 2, test pieces, and
 * the pause menu. Each test starts through Level.Start in the COUNT_TIME model, then moves the
 * player directly with Level.MovePlayer and advances time with Session.Run waits.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using MODEL = CreateMapDuoiDat.MODEL_GAME;

public class LevelTests
{
    [Fact]
    public void MapsZeroAndOneBuildTheirLandToTheEndAndStreamIt()
    {
        // Maps 0 and 1 build land into arrLandInfo; map 4 in the next test builds none.
        for (int map = 0; map <= 1; map++)
        {
            using (Session s = Level.Start(map, MODEL.COUNT_TIME))
            {
                List<ItemLandInfo> land = CreateMapDuoiDat.Instance.arrLandInfo;
                // The last piece must reach x 500 at its right edge, pieces must rise strictly in
                // x, at least one must sit at y 5.55 or above and at least one must be neither of
                // the two flat types.
                ItemLandInfo last = land[land.Count - 1];
                Assert.True(last.positionLandX + last.width >= 500);
                bool upper = false, slope = false;
                for (int i = 1; i < land.Count; i++)
                {
                    Assert.True(land[i].positionLandX > land[i - 1].positionLandX);
                    upper |= land[i].positionLandY >= 5.55f;
                    slope |= land[i].typeInfo != ItemLandInfo.TYPE_LAND_INFO.NGANG_DUOI && land[i].typeInfo != ItemLandInfo.TYPE_LAND_INFO.NGANG_TREN;
                }
                Assert.True(upper && slope);

                // Both lists are private and read by reflection; no trap may lie within 0.4 in x
                // of any pole.
                List<Vector3> traps = Level.Field<List<Vector3>>(CreateMapDuoiDat.Instance, "arrTrapMin");
                List<Vector3> poles = Level.Field<List<Vector3>>(CreateMapDuoiDat.Instance, "arrCotSet");
                foreach (Vector3 pole in poles)
                    foreach (Vector3 trap in traps) Assert.True(System.Math.Abs(pole.x - trap.x) > 0.4f);

                // After the player is moved to x 60, each ground piece under parentLandTide must
                // lie from the camera x minus 4.1 to plus 14.7 (2 + 2.1 behind, 9.6 + 5 + 0.1
                // ahead).
                Level.MovePlayer(60, 12);
                s.Run("wait 0.5");
                float cam = Session.Find("Camera").transform.position.x;
                foreach (Transform piece in CreateMapDuoiDat.Instance.parentLandTide.transform)
                    if (piece.GetComponent<LandTideScript>() != null && piece.GetComponent<MoTaVatThe>().typeVatThe == MoTaVatThe.TYPE_VATTHE.ground)
                        Assert.InRange(piece.position.x, cam - 2 - 2.1f, cam + 9.6f + 5 + 0.1f);

                // tileLenTangNua is set after the reload and before the wait, so it reaches the
                // new scene's instance; with it at 100 land is still built and each indexTang
                // stays 0 or 1.
                Engine.LoadScene("testSpine");
                CreateMapDuoiDat.Instance.tileLenTangNua = 100;
                s.Run("wait 0.05");
                Assert.NotEmpty(CreateMapDuoiDat.Instance.arrLandInfo);
                foreach (ItemLandInfo piece in CreateMapDuoiDat.Instance.arrLandInfo) Assert.InRange(piece.indexTang, 0, 1);
            }
        }
    }

    [Fact]
    public void OtherMapsRunOnTheScenesGround()
    {
        // Map 4 builds no land list, yet after a second the player stands on ground at y 0.8.
        using (Session s = Level.Start(4, MODEL.COUNT_TIME))
        {
            Assert.Empty(CreateMapDuoiDat.Instance.arrLandInfo);
            s.Run("wait 1");
            Assert.Equal(0.8f, ControlCreate.player.transform.position.y, 2);
        }
    }

    [Fact]
    public void ThePlayerRunsByItselfWithTheCameraBehindIt()
    {
        // With no input for 1.5 seconds the player runs to x 5 to 8, the background moves at 4,
        // and the camera sits 1.5 to 1.6 behind the player at y about 0.1.
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            s.Run("wait 1.5");
            Vector3 p = ControlCreate.player.transform.position;
            Assert.InRange(p.x, 5, 8);
            Assert.Equal(4, ControlBg.speed, 1);
            Vector3 cam = Session.Find("Camera").transform.position;
            Assert.InRange(cam.x, p.x - 1.6f, p.x - 1.5f);
            Assert.Equal(0.1f, cam.y, 1);
        }
    }

    [Fact]
    public void JumpGoesUpOnceUntilItLands()
    {
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            // A second tap while above y 1.5 plays no jump sound; after landing checkActionJump is
            // true and a tap jumps again.
            Assert.Contains("sound: s_PlayerJump", s.Run("wait 0.5", "tap touchJump"));
            s.Run("wait 0.3");
            Assert.True(ControlCreate.player.transform.position.y > 1.5f);
            Assert.DoesNotContain("s_PlayerJump", s.Run("tap touchJump"));
            s.Run("wait 2");
            Assert.True(Level.Player.checkActionJump);
            Assert.Contains("s_PlayerJump", s.Run("tap touchJump"));
        }
    }

    [Fact]
    public void AnAttackEndsWithItsClipATapDuringItQueuesTheNextHitAndBlockHoldsUntilLetGo()
    {
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            // Enemies are hidden so the attacks hit nothing and only the blades and animation are
            // observed.
            foreach (ControlRobot e in Level.Enemies()) e.gameObject.SetActive(false);
            Transform blades = Level.Player.attackThang.transform;
            SkeletonAnimation hero = ControlCreate.player.GetComponent<SkeletonAnimation>();
            // One tap shows the blade holder with child 1 on and child 0 off under attack2; half a
            // second later the blades are off, the state is RUN and the player covers more than 1
            // in the next half second.
            s.Run("wait 0.5", "tap touchAttack", "wait 0.2");
            Assert.True(blades.gameObject.activeSelf && blades.GetChild(1).gameObject.activeSelf && !blades.GetChild(0).gameObject.activeSelf);
            Assert.Equal("attack2", hero.state.ToString());
            s.Run("wait 0.5");
            Assert.False(blades.gameObject.activeSelf);
            Assert.Equal(ControlPlayer.TYPE_STATE.RUN, Level.Player.type_state);
            float x = ControlCreate.player.transform.position.x;
            s.Run("wait 0.5");
            Assert.True(ControlCreate.player.transform.position.x > x + 1);
            Assert.False(blades.gameObject.activeSelf);

            // A second tap 0.45 seconds into an attack queues the next hit, so at 0.7 seconds the
            // blades are still out under attack2, and 0.6 seconds later they are off.
            s.Run("tap touchAttack", "wait 0.45", "tap touchAttack", "wait 0.25");
            Assert.Equal("attack2", hero.state.ToString());
            Assert.True(blades.gameObject.activeSelf && blades.GetChild(1).gameObject.activeSelf && !blades.GetChild(0).gameObject.activeSelf);
            s.Run("wait 0.6");
            Assert.False(blades.gameObject.activeSelf);

            // A hold that ends released leaves the state RUN with checkBlock false.
            s.Run("hold touchBlock 0.5");
            Assert.Equal(ControlPlayer.TYPE_STATE.RUN, Level.Player.type_state);
            Assert.False(Level.Player.checkBlock);
        }
    }

    [Fact]
    public void BlockStopsTheRunWhileHeld()
    {
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            s.Run("wait 1");
            // Press without release keeps block on: over half a second x holds to two decimals,
            // and after Release the player gains more than 0.5 in half a second.
            Session.Get<tk2dUIItem>("touchBlock").Press();
            s.Run("wait 0.5");
            float x = ControlCreate.player.transform.position.x;
            s.Run("wait 0.5");
            Assert.Equal(x, ControlCreate.player.transform.position.x, 2);
            Assert.Equal(ControlPlayer.TYPE_STATE.BLOCK, Level.Player.type_state);
            Session.Get<tk2dUIItem>("touchBlock").Release();
            s.Run("wait 0.5");
            Assert.True(ControlCreate.player.transform.position.x > x + 0.5f);
        }
    }

    [Fact]
    public void EscalatorsSlowTheRunWallsStopItAndLiftsCarryThePlayerThenGiveBackControl()
    {
        using (Session s = Level.Start(2, MODEL.COUNT_TIME))
        {
            // On map 2 the escalator near x 20.5 sets isThangCuonTien and cuts horizontal velocity
            // to about 0.4.
            s.Run("wait 1");
            Level.MovePlayer(20.5f, 0.8f);
            s.Run("wait 0.3");
            Assert.True(Level.Player.isThangCuonTien);
            Assert.Equal(0.4f, ControlCreate.player.GetComponent<Rigidbody>().velocity.x, 1);

            // A box at x 30 stops a player moved to 28 between 28.9 and 29.3 with checkLandRight
            // set; a jump carries it past 31.
            Level.Place("VatCan/HomSat", 30, 1.3f);
            Level.MovePlayer(28, 0.8f);
            s.Run("wait 1");
            Assert.True(Level.Player.checkLandRight);
            Assert.InRange(ControlCreate.player.transform.position.x, 28.9f, 29.3f);
            s.Run("tap touchJump", "wait 2");
            Assert.True(ControlCreate.player.transform.position.x > 31);

            // At x 38.5 a lift takes over and hides the jump button; three seconds later the lift
            // sits at y 5.5 to 5.7, isThangMay is cleared and jump is back.
            Level.MovePlayer(38.5f, 0.8f);
            string ride = s.Run("wait 1", "show");
            Assert.True(Level.Player.isThangMay);
            Assert.DoesNotContain("touchJump", ride);
            s.Run("wait 3");
            Assert.False(Level.Player.isThangMay);
            Assert.InRange(Session.Find("ThangMay").transform.position.y, 5.5f, 5.7f);
            Assert.Contains("button: touchJump", s.Run("show"));
        }
    }

    [Fact]
    public void TrapsTakeHealthByMapLevelUnlessBlockedAndHealthAtZeroIsGameOver()
    {
        // At map level 2 a mine takes 30 of 100 health, leaving 70; it is then hidden so it cannot
        // hit again.
        using (Session s = Level.Start(3, MODEL.COUNT_TIME, 2))
        {
            GameObject mine = Level.Place("Bay/BayMin", 5, 0.8f);
            Assert.Contains("sound: s_PlayerHit", s.Run("wait 1.5"));
            Assert.Equal(70, Level.Player.hp);
            Assert.Contains("txtHp: 70/100", s.Run("show"));
            mine.SetActive(false);

            // A pole trap met while blocking plays s_DoThanhCong and leaves health at 70.
            s.Run("wait 1.6");
            Level.Place("Bay/CotSet", 9, 1.8f);
            Level.Player.actionBlock();
            Level.MovePlayer(8.4f, 0.8f);
            Assert.Contains("s_DoThanhCong", s.Run("wait 0.3"));
            Assert.Equal(70, Level.Player.hp);

            // With block released and health at 10, within two seconds the player is hidden, the
            // fail sound plays and the game-over popup is up.
            Level.Player.boActionBlock();
            Level.Player.hp = 10;
            string over = s.Run("wait 2", "show");
            Assert.Contains("sound: s_failGame", over);
            Assert.False(ControlCreate.player.activeSelf);
            Assert.NotNull(Session.Find("popupGameOver"));
        }
    }

    [Fact]
    public void CoinsAndItemsFlyToTheHudAndCount()
    {
        // With every kill dropping a coin, one kill at (6, 1) adds 10 to the saved 100 gold and
        // sets the level's coin text to 10 once the coin reaches the HUD.
        using (Session s = Level.Start(3, MODEL.COUNT_TIME, 1, "GOLD_MANAGER=100"))
        {
            ControlCreate control = Session.Get<ControlCreate>("ControlCreate");
            control.tileCoin = 100;
            control.addKill(new Vector3(6, 1, 0), false);
            s.Run("wait 1.5");
            Assert.Equal(110, GameSetting.getGold());
            Assert.Contains("txtCoinLevel: 10", s.Run("show"));

            // With only items dropping, one kill adds exactly one item summed over ids 1 to 10.
            control.tileCoin = 0;
            control.tileItem = 100;
            control.addKill(new Vector3(6, 1, 0), false);
            s.Run("wait 2");
            int items = 0;
            for (int i = 1; i <= 10; i++) items += ControlItem.getHaveItem(i);
            Assert.Equal(1, items);
        }
    }

    [Fact]
    public void MapTwoHasLightningAndRainThatGreysTheBackground()
    {
        using (Session s = Level.Start(2, MODEL.COUNT_TIME))
        {
            // No rain at start on map 2; by 9 seconds it is up, bgFar is grey and samChop is
            // partly transparent, and stopMua turns bgFar white again.
            Assert.Null(Session.Find("muaTo"));
            s.Run("wait 9");
            Assert.NotNull(Session.Find("muaTo"));
            Assert.Equal(Color.gray.ToString(), Session.Get<tk2dSprite>("bgFar").color.ToString());
            Assert.True(Session.Get<tk2dSlicedSprite>("samChop").color.a < 1);
            Session.Get<ThienNhan>("ThienNhan").stopMua();
            Assert.Equal(Color.white.ToString(), Session.Get<tk2dSprite>("bgFar").color.ToString());
        }
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            // Map 3 still has no rain after 6.5 seconds.
            s.Run("wait 6.5");
            Assert.Null(Session.Find("muaTo"));
        }
    }

    [Fact]
    public void TestPiecesAndButtonsDoWhatTheirScriptsSay()
    {
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            // Pressing the click button lowers it by 0.05 and releasing puts it back, checked to
            // three decimals.
            Transform button = Session.Find("click").transform;
            float y = button.position.y;
            Session.Get<tk2dUIItem>("click").Press();
            Assert.Equal(y + 0.05f, button.position.y, 3);
            Session.Get<tk2dUIItem>("click").Release();
            Assert.Equal(y, button.position.y, 3);

            // With the player at x 7 an attack reaches TestMap, which logs its down message and
            // plays death, then idle again after 1.1 seconds.
            Level.MovePlayer(7, 0.8f);
            Assert.Contains("log: SendMessageOnDownMethodName TestOnDown", s.Run("tap touchAttack", "wait 0.1"));
            Assert.Equal("death", Session.Get<SkeletonAnimation>("TestMap").state.ToString());
            s.Run("wait 1.1");
            Assert.Equal("idle", Session.Get<SkeletonAnimation>("TestMap").state.ToString());
        }
    }

    [Fact]
    public void PauseStopsTheLevelItsSettingsWorkAndHomeGoesToTheMap()
    {
        using (Session s = Level.Start(2, MODEL.COUNT_TIME))
        {
            // While paused the player holds its x for a second, isPause reads 0 and timeScale is
            // 0.
            s.Run("wait 1", "tap showPause");
            float x = ControlCreate.player.transform.position.x;
            s.Run("wait 1");
            Assert.Equal(x, ControlCreate.player.transform.position.x);
            Assert.Equal(0, ControlCreate.isPause);
            Assert.Equal(0, Time.timeScale);

            s.Run("tap settingGame");
            // Turning music off plays no music and sets sprite 33; turning it on restarts
            // musicLevel2 looping.
            Assert.DoesNotContain("musicLevel2", s.Run("tap btnMusicTouch"));
            Assert.Equal(33, Session.Get<tk2dSprite>("btnMusicTouch").spriteId);
            Assert.Contains("sound: musicLevel2 (loop)", s.Run("tap btnMusicTouch"));
            // After back and resume the player moves again and the stage is RUNNING.
            s.Run("tap btnBackTouch", "tap resumeGame", "wait 0.5");
            Assert.True(ControlCreate.player.transform.position.x > x);
            Assert.Equal(ControlCreate.STAGE_GAME.RUNNING, ControlCreate.stageGame);

            // With isTutorial set the pause tap leaves isPause at 1; once the flag is cleared,
            // pause then home loads SelectMap with an interstitial.
            Session.Get<PausePopup>("PausePopup").isTutorial = true;
            s.Run("tap showPause");
            Assert.Equal(1, ControlCreate.isPause);
            Session.Get<PausePopup>("PausePopup").isTutorial = false;
            string home = s.Run("tap showPause", "tap homeGame");
            Assert.Contains("scene: SelectMap", home);
            Assert.Contains("android: displayInterstitial()", home);
        }
    }
}
