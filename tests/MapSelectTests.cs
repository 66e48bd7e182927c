/*
 * Checks the map-select screen that Play opens when the save has a day past the start and a
 * tutorial count of -1. The first test covers which quest type each of the five map slots gets on
 * each day, and that only filled slots show a button and a marker. The second covers a second
 * visit on the same day keeping the slots. The third covers a map's popup and its attack button
 * leading to the level. Quests() snapshots the slots after each step, and Count and Side check
 * that snapshot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MapSelectTests
{
    static int[] Quests()
    {
        // Six cells let slot numbers index directly; cell 0 stays 0, and Count's default range of
        // 1 to 5 skips it.
        int[] q = new int[6];
        for (int i = 1; i <= 5; i++) q[i] = SelectMap.getTypeQuest(i);
        return q;
    }

    static int Count(int[] q, Func<int, bool> match, int from = 1, int to = 5)
    {
        int n = 0;
        // Both ends are inclusive, and a start past the end counts nothing: on day 5 the check for
        // later slots runs from 6 to 5 and passes with 0.
        for (int i = from; i <= to; i++) if (match(q[i])) n++;
        return n;
    }

    /// <summary>
    /// Types 2 to 5 are counted as side quests; 0 is an empty slot and 1 is the type that the day's
    /// own slot holds.
    /// </summary>
    static bool Side(int type) { return type >= 2 && type <= 5; }

    [Fact]
    public void EachDaySetsTheQuestsItsRulesGiveAndShowsTheirMapsAndMarkers()
    {
        for (int day = 1; day <= 7; day++)
        {
            using (Session s = new Session("DAY_GAME=" + day, "COUNT_TUTORIAL=-1"))
            {
                s.Run("tap clickBtnPlay");
                Assert.Equal("SelectMap", Engine.CurrentScene);
                int[] q = Quests();
                if (day <= 5)
                {
                    // On days 1 to 5, the slot numbered as the day holds type 1, and no other slot
                    // does.
                    Assert.Equal(1, q[day]);
                    Assert.Equal(1, Count(q, t => t == 1));
                    // Side quests are looked for only in the slots before the day's slot; on day 1
                    // that range is 1 to 0 and is empty.
                    int sides = Count(q, Side, 1, day - 1);
                    // The expected side counts are 0, 1, 1 and 2 for days 1 to 4. Day 5 compares
                    // the count with itself, so only the range on the next line constrains it, to
                    // 1 or 2.
                    Assert.Equal(day == 1 ? 0 : day == 2 ? 1 : day == 3 ? 1 : day == 4 ? 2 : sides, sides);
                    Assert.InRange(sides, day == 5 ? 1 : 0, 2);
                    Assert.Equal(0, Count(q, t => t != 0, day + 1, 5));
                }
                else
                {
                    // From day 6 on, any slot may be filled: exactly one type 1 and two to four
                    // side quests.
                    Assert.Equal(1, Count(q, t => t == 1));
                    Assert.InRange(Count(q, Side), 2, 4);
                }
                List<string> markers = new List<string>();
                // This loop walks every child, active or not, unlike Session.Find, so inactive
                // markers are counted too.
                foreach (Transform child in Session.Find("SelectMap").transform)
                    if (child.name.StartsWith("muiten")) markers.Add(child.name);
                for (int i = 1; i <= 5; i++)
                {
                    // Find returns null for inactive or absent objects, so a slot's button must be
                    // active exactly when the slot is non-empty.
                    Assert.Equal(q[i] > 0, Session.Find("btnMap" + i) != null);
                    // Each filled slot has a marker clone named after its quest type; type 3, for
                    // example, gives muiten3(Clone).
                    if (q[i] > 0) Assert.Contains("muiten" + q[i] + "(Clone)", markers);
                }
                Assert.Equal(Count(q, t => t > 0), markers.Count);
            }
        }
    }

    [Fact]
    public void ASecondVisitTheSameDayKeepsTheQuests()
    {
        using (Session s = new Session("DAY_GAME=6", "COUNT_TUTORIAL=-1"))
        {
            s.Run("tap clickBtnPlay");
            int[] first = Quests();
            // Going to the achievement screen and back reruns SelectMap on the same day;
            // Assert.Equal compares the two arrays element by element.
            s.Run("tap GotoAchievement", "tap gotoSelectMap");
            Assert.Equal("SelectMap", Engine.CurrentScene);
            Assert.Equal(first, Quests());
        }
    }

    [Fact]
    public void AMapsPopupShowsItsQuestAndRewardsAndAttackGoesToTheLevelOnce()
    {
        // The saved quest values give slot 1 type 2 at level 3 and slot 2 type 1, and the popup
        // text below comes from those values.
        using (Session s = new Session("DAY_GAME=2", "COUNT_TUTORIAL=-1", "TYPE_QUEST1=2", "TYPE_QUEST2=1", "LEVEL_QUEST1=3", "RESET_QUEST=1"))
        {
            s.Run("tap clickBtnPlay");
            string popup = s.Run("tap btnMap1", "wait 0.3", "show");
            Assert.Contains("txtMap: Công ty", popup);
            Assert.Contains("txtLevel: Cấp 3", popup);
            Assert.Contains("txtInfo: Tiêu diệt 26 kẻ địch", popup);
            Assert.Contains("tmGold: 130", popup);
            Assert.Contains("tmGem: 6", popup);
            Assert.Equal(23, Session.Get<tk2dSprite>("bgMap").spriteId);
            Assert.Equal(new Vector3(0, 0, -5).ToString(), Session.Find("group1").transform.position.ToString());

            // Tapping another map while a popup is open replaces its content, here with slot 2's
            // gem reward.
            Assert.Contains("tmGem: 5", s.Run("tap btnMap2", "show"));
            Assert.DoesNotContain("txtMap:", s.Run("tap btnCloseTouch", "show"));
            // Closing the popup puts group1 back at local (0,4,0), after the popup had moved it to
            // world z -5.
            Assert.Equal(new Vector3(0, 4, 0).ToString(), Session.Get<SelectMap>("SelectMap").group1.transform.localPosition.ToString());

            s.Run("tap btnMap1");
            tk2dUIItem attack = Session.Get<tk2dUIItem>("btnAttackTouch");
            // Both taps bypass Run, so they land before any time passes; what they print stays
            // unread and comes back with the next Run.
            attack.Tap();
            attack.Tap();
            string went = s.Run("wait 0.2");
            // Two pieces mean the loading scene line appeared exactly once, despite the double
            // tap.
            Assert.Equal(2, went.Split("scene: LoadingScene").Length);
            Assert.Contains("scene: testSpine", went);
            // The level is set up from slot 1: map index 1, the saved level 3, and kill-count mode
            // for its type-2 quest.
            Assert.Equal(1, CreateMapDuoiDat.indexMap1);
            Assert.Equal(3, CreateMapDuoiDat.lvMap);
            Assert.Equal(CreateMapDuoiDat.MODEL_GAME.COUNT_KILL, CreateMapDuoiDat.modelGame);
        }
    }
}
