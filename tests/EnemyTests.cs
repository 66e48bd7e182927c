/*
 * Plays levels through the Level helper and checks enemy behaviour: which enemies a map spawns and
 * where, their move and attack states while the hero blocks, recycling once left behind, the
 * hero's hits killing an enemy, boss arrival and victory on maps 1, 4 and 5, second-attack damage
 * for each enemy prefab, and the aim of a ranged robot's shot. Each Session is disposed by its
 * using block, so every case starts from a fresh level.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using MODEL = CreateMapDuoiDat.MODEL_GAME;

public class EnemyTests
{
    [Fact]
    public void EnemiesOfTheMapAppearAheadTurnCloseInAttackAndAreRecycledBehind()
    {
        using (Session s = Level.Start(3, MODEL.COUNT_TIME))
        {
            s.Run("wait 0.2");
            List<ControlRobot> shown = Level.Enemies();
            Assert.NotEmpty(shown);
            foreach (ControlRobot e in shown)
            {
                // Every enemy shown on map 3 must be a clone of one of these six prefabs and spawn
                // more than 4 units ahead of the hero.
                Assert.Matches("^(R7|S5|SU2|R8|S1M3|S2M3)\\(Clone\\)$", e.name);
                Assert.True(e.transform.position.x > ControlCreate.player.transform.position.x + 4);
            }
            ControlRobot first = shown[0];
            HashSet<ControlRobot.TYPE_STATE_ROBOT> seen = new HashSet<ControlRobot.TYPE_STATE_ROBOT>();
            // The block button stays held across the loop, which runs at most 200 × 0.05 = 10 s of
            // game time and stops early once the first enemy is deactivated; holding block is why
            // the hero's hp is still expected to be 100 afterwards.
            Session.Get<tk2dUIItem>("touchBlock").Press();
            for (int i = 0; i < 200 && first.gameObject.activeSelf; i++)
            {
                s.Run("wait 0.05");
                seen.Add(first.type_state);
            }
            Assert.False(first.checkFlip);
            Assert.Contains(ControlRobot.TYPE_STATE_ROBOT.MOVE, seen);
            Assert.True(seen.Contains(ControlRobot.TYPE_STATE_ROBOT.ATTACK1) || seen.Contains(ControlRobot.TYPE_STATE_ROBOT.ATTACK2));
            Assert.Equal(100, Level.Player.hp);
            Session.Get<tk2dUIItem>("touchBlock").Release();

            // Moving the hero 40 units past the enemy leaves it far behind; 0.2 s later it must be
            // deactivated and gone from arrEnemyShow.
            Level.MovePlayer(first.transform.position.x + 40, 0.8f);
            s.Run("wait 0.2");
            Assert.False(first.gameObject.activeSelf);
            Assert.DoesNotContain(first.gameObject, CreateMapDuoiDat.Instance.arrEnemyShow);
        }
    }

    [Fact]
    public void ThePlayersHitsHurtAnEnemyUntilItDiesAndItsHitsTakeThePlayersHealth()
    {
        // INFO_ACHIEVE0 starts at 4, so the one kill below raises it to 5, and the quest text
        // counts 1 of 22.
        using (Session s = Level.Start(3, MODEL.COUNT_KILL, 1, "INFO_ACHIEVE0=4"))
        {
            GameObject go = Level.Place("Enemy/R7SkeletonAnimation", 4, 0.8f);
            ControlRobot enemy = go.GetComponent<ControlRobot>();
            enemy.setupRobotTuTA();
            enemy.timeActiveAttack = 100;
            Level.MovePlayer(2.6f, 0.8f);
            Assert.Contains("sound: s_enemyHit", s.Run("wait 0.1", "tap touchAttack", "wait 0.2"));
            // One hit is expected to leave hp at 20 and put the enemy in HIT; two more taps 0.4 s
            // apart are expected to kill it and deactivate its object.
            Assert.Equal(20, enemy.hp);
            Assert.Equal(ControlRobot.TYPE_STATE_ROBOT.HIT, enemy.type_state);
            s.Run("wait 0.4", "tap touchAttack", "wait 0.4", "tap touchAttack", "wait 0.2");
            Assert.Equal(ControlRobot.TYPE_STATE_ROBOT.DIE, enemy.type_state);
            Assert.False(go.activeSelf);
            Assert.Equal(5, DetailAchieve.getAchie(0));
            Assert.Contains("txtQuest: 1/22", s.Run("show"));

            GameObject other = Level.Place("Enemy/R7SkeletonAnimation", 4, 0.8f);
            ControlRobot robot = other.GetComponent<ControlRobot>();
            robot.timeActiveAttack = 0.1f;
            robot.setupRobotTuTA();
            Level.MovePlayer(3, 0.8f);
            s.Run("wait 1.5");
            Assert.True(Level.Player.hp < 100);
        }
    }

    [Fact]
    public void TheBossAppearsAtTheMapsEndInTheHerosWayAndItsDeathWinsTheLevel()
    {
        // Starting on day 1 means the win below must move the day to 2 and raise achievement 1
        // from 0 to 1.
        using (Session s = Level.Start(1, MODEL.END_GAME, 1, "DAY_GAME=1", "TYPE_QUEST1=1"))
        {
            s.Run("wait 0.5");
            // The hero is put at the map's end (rangeMap); the boss sound must not come within 0.5
            // s but must come within the next 7.5 s.
            Level.MovePlayer(ControlCreate.rangeMap, 10);
            Assert.DoesNotContain("s_gapBoss", s.Run("wait 0.5"));
            string appear = s.Run("wait 7.5");
            Assert.Contains("sound: s_gapBoss", appear);
            Assert.Contains("sound: s_BossXuatHien", appear);
            ControlRobot boss = CreateMapDuoiDat.Instance.arrEnemyShow.Find(e => e.name == "Boss1(Clone)").GetComponent<ControlRobot>();
            Assert.True(Level.Player.isBoss);
            s.Run("wait 3");
            Assert.True(ControlCreate.player.transform.position.x < boss.transform.position.x);
            // A precision of 1 compares the heights rounded to one decimal place.
            Assert.Equal(ControlCreate.player.transform.position.y, boss.transform.position.y, 1);
            Assert.Equal(0, DetailAchieve.getAchie(1));
            // Killing the boss directly, without a fight, is enough for victory within 0.2 s,
            // paying 110 gold.
            boss.robotDie();
            string won = s.Run("wait 0.2", "show");
            Assert.Contains("sound: s_Victory", won);
            Assert.Contains("txtWinGold: 110", won);
            Assert.Equal(1, DetailAchieve.getAchie(1));
            Assert.Equal(2, SelectMap.getDay());
        }
    }

    [Fact]
    public void BossFiveFightsInItsArenaAndTheBossOfMapFourWaitsFirst()
    {
        using (Session s = Level.Start(5, MODEL.END_GAME))
        {
            s.Run("wait 0.5");
            Level.MovePlayer(CreateMapDuoiDat.Instance.arrToaDoBoss[0].x, 0.8f);
            s.Run("wait 0.3");
            GameObject boss = CreateMapDuoiDat.Instance.arrEnemyShow.Find(e => e.name == "Boss5(Clone)");
            // On reaching the first boss point, Boss5 stands at x 4 and the camera is expected to
            // stay at x 0, with the hero kept between 0.8 and 3.2.
            Assert.Equal(4, boss.transform.position.x);
            Assert.InRange(ControlCreate.player.transform.position.x, 0.8f, 3.2f);
            Assert.Equal(0, Session.Find("Camera").transform.position.x);
            s.Run("wait 1");
            Assert.InRange(ControlCreate.player.transform.position.x, 2, 3.2f);
            Boss5 boss5 = boss.GetComponent<Boss5>();
            boss5.objectAttack2.transform.GetChild(0).parent = boss5.objectAttack1.transform;
            // With the boss's own attacks paused and skeAttack1 sent by hand, the hero's loss
            // after 0.55 s must equal exactly one damAttack1.
            boss.GetComponent<ControlRobot>().pauseAttack();
            int hp = Level.Player.hp;
            boss.SendMessage("skeAttack1");
            s.Run("wait 0.55");
            Assert.Equal(hp - boss.GetComponent<ControlRobot>().damAttack1, Level.Player.hp);
            s.Run("wait 1.5");
            boss.GetComponent<ControlRobot>().hp = 1;
            // Hp 1 and tileBlock 0 let a single attack tap kill the boss and bring the victory
            // sound.
            boss.GetComponent<ControlRobot>().tileBlock = 0;
            Assert.Contains("sound: s_Victory", s.Run("tap touchAttack", "wait 0.3"));
        }
        using (Session s = Level.Start(4, MODEL.END_GAME))
        {
            s.Run("wait 0.5");
            Level.MovePlayer(CreateMapDuoiDat.Instance.arrToaDoBoss[0].x, 0.8f);
            s.Run("wait 0.3");
            ControlRobot boss = CreateMapDuoiDat.Instance.arrEnemyShow.Find(e => e.name == "Boss4(Clone)").GetComponent<ControlRobot>();
            Assert.Equal(ControlRobot.TYPE_STATE_ROBOT.IDLE, boss.type_state);
            // countTimePause is private, so it is read by reflection; above 1 with the boss IDLE
            // means map 4's boss is still waiting.
            Assert.True(Level.Field<float>(boss, "countTimePause") > 1);
        }
    }

    [Fact]
    public void AnEnemysSecondAttackHurtsTheHeroByTheSecondAttacksDamage()
    {
        using (Session s = Level.Start(2, MODEL.COUNT_TIME))
        {
            // Each prefab in turn is placed one unit ahead of the hero after 1.6 s, with the
            // hero's hp reset to 100 each time.
            foreach (string name in new[] { "R2", "R3", "R4", "R5", "R6", "R7", "R8", "R9", "R10", "R11", "R12", "R13", "R14", "S01", "S1", "Boss1" })
            {
                s.Run("wait 1.6");
                Level.Player.hp = 100;
                GameObject go = Level.Place("Enemy/" + name + "SkeletonAnimation", ControlCreate.player.transform.position.x + 1, 0.8f);
                ControlRobot robot = go.GetComponent<ControlRobot>();
                robot.timeActiveAttack = 0.1f;
                // With timeActiveAttack1Probability at 0, the test expects the second attack, so
                // the first hit must cost exactly damAttack2.
                robot.timeActiveAttack1Probability = 0;
                robot.setupRobotTuTA();
                // Waits in 0.05 s steps, at most 40 of them (2 s), until the hero's hp changes.
                for (int i = 0; i < 40 && Level.Player.hp == 100; i++) s.Run("wait 0.05");
                Assert.Equal(100 - robot.damAttack2, Level.Player.hp);
                // Deactivating the robot keeps it from hitting the hero while the next prefab is
                // tested.
                go.SetActive(false);
            }
        }
    }

    [Fact]
    public void ARangedRobotShootsTowardTheHeroBehindAndAboveIt()
    {
        foreach (string name in new[] { "N3", "R11" })
        {
            using (Session s = Level.Start(2, MODEL.COUNT_TIME))
            {
                GameObject go = Level.Place("Enemy/" + name + "SkeletonAnimation", 2.5f, 0.8f);
                if (name == "N3")
                {
                    InfoWeapon gun = go.GetComponent<RobotN3>().objectAttack1.GetComponent<InfoWeapon>();
                    gun.type_weapon = InfoWeapon.TYPE_WEAPON.BAN_XA;
                    // N3's first weapon is made a BAN_XA weapon that fires the bullet prefab
                    // borrowed from R5's first weapon.
                    gun.prefabBullet = (Resources.Load("Enemy/R5SkeletonAnimation") as GameObject).GetComponent<RobotR5>().objectAttack1.GetComponent<InfoWeapon>().prefabBullet;
                }
                ControlRobot robot = go.GetComponent<ControlRobot>();
                robot.timeActiveAttack = 100;
                robot.setupRobotTuTA();
                Level.MovePlayer(3.5f, 0.8f);
                Session.Get<tk2dUIItem>("touchBlock").Press();
                s.Run("wait 1.1");
                Level.Place("LandElement/ElementLandNgangTren1", 3, 1);
                // A platform is placed at (3, 1) and the hero is lifted onto it at height 2.8,
                // above the robot at 2.5, while block stays held.
                Level.MovePlayer(3.5f, 2.8f);
                s.Run("wait 0.3");
                go.SendMessage("skeAttack1");
                s.Run("wait 0.45");
                MoveScript shot = null;
                // The last bullet clone found under parentLandTide is checked; its direction must
                // point right (positive x) with a y of 1 to three decimal places.
                foreach (Transform t in CreateMapDuoiDat.Instance.parentLandTide.transform) if (t.name == "bullet(Clone)") shot = t.GetComponent<MoveScript>();
                Assert.True(shot.direction.x > 0);
                Assert.Equal(1, shot.direction.y, 3);
            }
        }
    }
}
