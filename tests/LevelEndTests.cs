/*
 * Drives whole levels to their end through Level.Start and Session, then checks what the end pays
 * and shows: kill, time, range and item quest wins, game over on death, the in-game item buttons,
 * a bomb-rain pickup, vehicles, and the first-level tutorial. Each Session is disposed at the end
 * of its using block before the next one opens, and several tests open two or three in a row.
 * Scripted input goes through Session.Run, and the assertions search its returned log text for
 * sounds, scenes, buttons and HUD text.
 */
using UnityEngine;
using Xunit;
using MODEL = CreateMapDuoiDat.MODEL_GAME;

public class LevelEndTests
{
    /// <summary>
    /// Looked up again on each access, so it refers to the ControlCreate of the level loaded now
    /// and not to one from an earlier session.
    /// </summary>
    static ControlCreate Control { get { return Session.Get<ControlCreate>("ControlCreate"); } }

    /// <summary>
    /// Adds count kills without any combat: each pass places a skeleton robot prefab at x 30,
    /// prepares it with setupRobotTuTA and has it die at once.
    /// </summary>
    static void Kill(int count)
    {
        for (int i = 0; i < count; i++)
        {
            ControlRobot robot = Level.Place("Enemy/R7SkeletonAnimation", 30, 0.8f).GetComponent<ControlRobot>();
            robot.setupRobotTuTA();
            robot.robotDie();
        }
    }

    [Fact]
    public void AKillQuestIsWonAtItsCountPaysMovesTheLevelOnAndGoesBackToTheMap()
    {
        // Map 3 as a kill quest at level 3, saved as quest type 2 at quest level 3 with gold and
        // gems at zero, so the totals asserted below are exactly what the win pays.
        using (Session s = Level.Start(3, MODEL.COUNT_KILL, 3, "TYPE_QUEST3=2", "LEVEL_QUEST3=3", "GOLD_MANAGER=0", "GEM_MANAGER=0"))
        {
            // Zero drop chances keep the kills from dropping coins or items that would add to the
            // gold total checked after the win.
            Control.tileCoin = Control.tileItem = 0;
            // Twenty-five kills leave the counter at 25 of 26, one short of the target, so no win
            // popup has opened yet.
            Kill(25);
            Assert.Contains("txtQuest: 25/26", s.Run("wait 0.1", "show"));
            Assert.Null(Session.Find("popupWin"));
            // The twenty-sixth kill reaches the target, and the short wait is enough for the win
            // to show and pay 130 gold and 6 gems.
            Kill(1);
            string won = s.Run("wait 0.1", "show");
            Assert.Contains("sound: s_Victory", won);
            Assert.Contains("txtWinGold: 130", won);
            Assert.Contains("txtWinGem: 6", won);
            Assert.Equal(130, GameSetting.getGold());
            // The win moves map 3's quest level from 3 to 4 and leaves its quest type somewhere
            // from 2 to 5.
            Assert.Equal(4, SelectMap.getLevelQuest(3));
            Assert.InRange(SelectMap.getTypeQuest(3), 2, 5);
            // Achievement 2 reads 1 after this single win, and achievement 0 reads 26, the number
            // of kills made.
            Assert.Equal(1, DetailAchieve.getAchie(2));
            Assert.Equal(26, DetailAchieve.getAchie(0));
            Assert.False(Session.Find("touchAttack") != null);
            // Leaving after a win passes through LoadingScene, which shows an interstitial, and
            // ends on SelectMap.
            string back = s.Run("tap backToMap");
            Assert.Contains("scene: LoadingScene", back);
            Assert.Contains("android: displayInterstitial()", back);
            Assert.Equal("SelectMap", Engine.CurrentScene);
        }
    }

    [Fact]
    public void TimeRangeAndItemQuestsEndAtTheirTargets()
    {
        // A time quest on map 4: nothing has ended after 34 seconds, but the victory comes within
        // the next 1.2, so the target lies near 35 seconds, and achievement 3 records 35 or 36.
        using (Session s = Level.Start(4, MODEL.COUNT_TIME, 1, "TYPE_QUEST4=3"))
        {
            s.Run("tap touchBlock", "wait 34");
            Assert.Null(Session.Find("popupWin"));
            Assert.Contains("sound: s_Victory", s.Run("wait 1.2"));
            Assert.InRange(DetailAchieve.getAchie(3), 35, 36);
        }
        // A range quest at level 2 ends on position alone: moved to x 120 the player has not won,
        // at x 122.5 it wins within 0.2 seconds.
        using (Session s = Level.Start(4, MODEL.COUNT_RANGE, 2, "TYPE_QUEST4=4"))
        {
            Level.MovePlayer(120, 0.8f);
            Assert.Null(Session.Find("popupWin"));
            Level.MovePlayer(122.5f, 0.8f);
            Assert.Contains("sound: s_Victory", s.Run("wait 0.2"));
        }
        // An item quest: every kill drops an item and none drop coins, and six kills at (3, 1)
        // give enough pickups to win within 2 seconds.
        using (Session s = Level.Start(4, MODEL.COUNT_ITEM, 1, "TYPE_QUEST4=5"))
        {
            Control.tileCoin = 0;
            Control.tileItem = 100;
            for (int i = 0; i < 6; i++) Control.addKill(new Vector3(3, 1, 0), false);
            Assert.Contains("sound: s_Victory", s.Run("wait 2"));
        }
    }

    [Fact]
    public void DyingShowsGameOverAndPaysNothing()
    {
        // A level 1 kill quest with 5 gold saved; a mine placed ahead at x 4 hits a player left
        // with 1 health.
        using (Session s = Level.Start(3, MODEL.COUNT_KILL, 1, "GOLD_MANAGER=5", "TYPE_QUEST3=2"))
        {
            Level.Player.hp = 1;
            Level.Place("Bay/BayMin", 4, 0.8f);
            string over = s.Run("wait 1.5", "show");
            Assert.Contains("sound: s_failGame", over);
            Assert.DoesNotContain("s_Victory", over);
            // Gold stays at 5 and the quest level at 1: the loss pays nothing and does not move
            // the quest on.
            Assert.Equal(5, GameSetting.getGold());
            Assert.Equal(1, SelectMap.getLevelQuest(3));
            Assert.Contains("scene: SelectMap", s.Run("tap backToMap"));
        }
    }

    [Fact]
    public void ItemButtonsUseTheChosenItemsWithTheirTimers()
    {
        // The three ids fill the three in-game buttons in order, since Level.Start copies them
        // into ControlCreate.idItem1 to idItem3.
        int[] items = { ControlUseItemInGame.MauTo, ControlUseItemInGame.AttackNho, ControlUseItemInGame.GiayTo };
        // The second button shows x10 although 14 of its item are saved.
        using (Session s = Level.Start(3, MODEL.COUNT_TIME, 1, items, "HAVE_ITEM2=1", "HAVE_ITEM3=14", "HAVE_ITEM6=2"))
        {
            Assert.Contains("useItem2Count: x10", s.Run("show"));
            // The first item heals 50: health set to 40 reads 90 of 100 after one use, its single
            // saved copy is spent and the button's first child is hidden.
            Level.Player.hp = 40;
            string healed = s.Run("tap useItem1", "show");
            Assert.Equal(90, Level.Player.hp);
            Assert.Contains("txtHp: 90/100", healed);
            Assert.Equal(0, ControlItem.getHaveItem(2));
            Assert.False(Session.Find("useItem1").transform.GetChild(0).gameObject.activeSelf);

            // The second item raises the blade's damage index from 10 to 12 and spends one of 14;
            // the third multiplies run speed 4 by 1.4, giving 5.6.
            s.Run("tap useItem2");
            Assert.Equal(12, Level.Player.attackThang.transform.GetChild(0).GetComponent<InfoWeapon>().indexDam);
            Assert.Equal(13, ControlItem.getHaveItem(3));
            s.Run("tap useItem3");
            Assert.Equal(4 * 1.4f, Level.Player.speed.x, 2);
            // After 10.5 seconds both timed effects have run out, with damage back at 10 and speed
            // at 4.
            s.Run("wait 10.5");
            Assert.Equal(10, Level.Player.attackThang.transform.GetChild(0).GetComponent<InfoWeapon>().indexDam);
            Assert.Equal(4, Level.Player.speed.x);
        }
        // A second round with a shield and a bomb item; the third slot holds 0.
        items = new[] { ControlUseItemInGame.KhienNho, ControlUseItemInGame.boomTo, 0 };
        using (Session s = Level.Start(3, MODEL.COUNT_TIME, 1, items, "HAVE_ITEM7=1", "HAVE_ITEM10=1"))
        {
            // With the shield up, a mine at x 4 leaves health at 100, and 4 seconds later the
            // shield effect object is gone.
            s.Run("tap useItem1");
            Level.Place("Bay/BayMin", 4, 0.8f);
            s.Run("wait 1.5");
            Assert.Equal(100, Level.Player.hp);
            s.Run("wait 4");
            Assert.Null(Session.Find("effectShield"));

            // The bomb item must give at least ten explosion sounds in 3 seconds, counted by
            // splitting the log on the sound text; the log is passed as the failure message.
            string bombs = s.Run("tap useItem2", "wait 3");
            Assert.True(bombs.Split("sound: s_BomNo").Length - 1 >= 10, bombs);
        }
    }

    [Fact]
    public void ABombRainPickupFiresTheRockets()
    {
        // Default start at level 1 with no extra saved values; the pickup placed at x 4 is reached
        // and its rockets explode within 3 seconds.
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            Level.Place("Bay/RainBom", 4, 0.8f);
            Assert.Contains("sound: s_BomNo", s.Run("wait 3"));
        }
    }

    [Fact]
    public void AVehicleTakesThePlayersPlaceUntilItsHealthRunsOut()
    {
        // Vehicle 1 equipped with two saved, so its button shows x2.
        using (Session s = Level.Start(3, MODEL.COUNT_TIME, 1, "EQUIP_VEH=1", "NUM_VER1=2"))
        {
            Assert.Contains("useVehicleCount: x2", s.Run("show"));
            // The hero object is kept so that Assert.Same can prove the same object comes back
            // once the vehicle is gone.
            GameObject hero = ControlCreate.player;
            // Using the vehicle makes ControlCreate.player the vehicle clone with 240 health and
            // speed 17.8, hides the hero and spends one of two; a second tap while riding does
            // nothing.
            Assert.Contains("sound: s_bienhinh", s.Run("wait 1", "tap useVehicle"));
            Assert.Equal("Vehicle1(Clone)", ControlCreate.player.name);
            Assert.False(hero.activeSelf);
            Assert.Equal(240, Level.Player.hp);
            Assert.Equal(17.8f, Level.Player.speed.x, 2);
            Assert.Equal(ControlCreate.ID_VEHICLES.CAR_POLICE1, ControlCreate.idVehicle);
            Assert.Equal(1, ControlVehicles.getNumVer(1));
            Assert.DoesNotContain("s_bienhinh", s.Run("tap useVehicle"));

            // Live enemies are hidden so the only target is the robot placed 4 ahead of the
            // vehicle, which the attack tap kills within 0.3 seconds.
            foreach (ControlRobot e in Level.Enemies()) e.gameObject.SetActive(false);
            ControlRobot robot = Level.Place("Enemy/R7SkeletonAnimation", ControlCreate.player.transform.position.x + 4, 0.8f).GetComponent<ControlRobot>();
            robot.setupRobotTuTA();
            robot.timeActiveAttack = 100;
            Assert.Contains("sound: s_enemyDie", s.Run("tap touchAttack", "wait 0.3"));

            // A mine 1 ahead hurts the vehicle and hides its attack button for a while; the button
            // is back one second later.
            Level.Place("Bay/BayMin", ControlCreate.player.transform.position.x + 1, 0.8f);
            Assert.DoesNotContain("button: touchAttack", s.Run("wait 0.3", "show"));
            Assert.True(Level.Player.hp < 240);
            Assert.Contains("button: touchAttack", s.Run("wait 1", "show"));
            s.Run("wait 0.5");
            // At 1 health another mine under the vehicle ends the ride: the original hero object
            // is active again and the jump button is shown.
            Level.Player.hp = 1;
            Level.Place("Bay/BayMin", ControlCreate.player.transform.position.x, 0.8f);
            s.Run("wait 1");
            Assert.Same(hero, ControlCreate.player);
            Assert.True(hero.activeSelf);
            Assert.NotNull(Session.Find("touchJump"));
        }
    }

    [Fact]
    public void TheFirstLevelTeachesJumpAttackTheBombAndTheBossThenPaysTheStartingGrant()
    {
        // A Session with no saved values; END_GAME is set as the quest model and the level is
        // entered from the play button instead of Level.Start.
        using (Session s = new Session())
        {
            CreateMapDuoiDat.modelGame = MODEL.END_GAME;
            string start = s.Run("tap clickBtnPlay", "show");
            Assert.Equal("testSpine", Engine.CurrentScene);
            Assert.Contains("textTutorial: Chạm nút nhảy", start);
            Assert.Contains("useItem1Count: x2", start);
            Assert.True(Session.Get<PausePopup>("PausePopup").isTutorial);
            // The first close tap leaves the tutorial panel up; only after a one-second wait does
            // a second tap remove it and clear the pause popup's tutorial flag.
            s.Run("tap clickCloseTutorial");
            Assert.NotNull(Session.Find("TutorialGamePlay"));
            s.Run("wait 1", "tap clickCloseTutorial");
            Assert.Null(Session.Find("TutorialGamePlay"));
            Assert.False(Session.Get<PausePopup>("PausePopup").isTutorial);

            // Past the middle of the map at y 12 the bomb step shows with time frozen at scale 0;
            // closing it fires a bomb, restores scale 1 and spends one of the two bombs.
            Level.MovePlayer(ControlCreate.rangeMap / 2 + 3, 12);
            string bomb = s.Run("wait 0.1", "show");
            Assert.True(bomb.Contains("textTutorial: Chạm vào đây"), bomb);
            Assert.Equal(0, Time.timeScale);
            Assert.Contains("sound: s_BomNo", s.Run("tap clickCloseTutorial", "wait 3"));
            Assert.Equal(1, Time.timeScale);
            Assert.Contains("useItem1Count: x1", s.Run("show"));

            // Just past the first boss position the boss step shows; killing Boss1 directly wins
            // the starting grant of 60000 gold and 80 gems and sets the saved day to 1.
            Level.MovePlayer(CreateMapDuoiDat.Instance.arrToaDoBoss[0].x + 1, 12);
            string boss = s.Run("wait 0.5", "show");
            Assert.True(boss.Contains("textTutorial: Tiêu diệt trùm"), boss);
            CreateMapDuoiDat.Instance.arrEnemyShow.Find(e => e.name == "Boss1(Clone)").GetComponent<ControlRobot>().robotDie();
            string won = s.Run("wait 0.1", "show");
            Assert.Contains("txtWinGold: 60000", won);
            Assert.Contains("txtWinGem: 80", won);
            Assert.Equal(1, SelectMap.getDay());
            Assert.Contains("scene: SelectMap", s.Run("tap backToMap"));
        }
    }
}
