/*
 * Drives the achievement screen through a Session seeded with saved values: the first test opens
 * it from the play menu, checks each row's capped progress, claims both reachable rewards and
 * checks they pay once; the second loads the scene directly to check minutes played.
 */
using UnityEngine;
using Xunit;

public class AchievementTests
{
    [Fact]
    public void ProgressIsCappedAReachedRowPaysOnceAndBackReturnsToTheMap()
    {
        using (Session s = new Session("DAY_GAME=4", "COUNT_TUTORIAL=-1", "INFO_ACHIEVE0=150", "INFO_ACHIEVE1=7", "GET_ACHIEVE2=1",
            "INFO_ACHIEVE3=900", "GOLD_MANAGER=500", "GEM_MANAGER=3"))
        {
            string rows = s.Run("tap clickBtnPlay", "tap GotoAchievement", "show");
            Assert.Contains("achieve0: 100/100", rows);
            Assert.Contains("achieve1: 150/500", rows);
            Assert.Contains("achieve2: 5/5", rows);
            // INFO_ACHIEVE3 is counted in seconds: 900 s is 15 minutes, shown capped at 10/10, and
            // the second test's 150 s shows as 2.
            Assert.Contains("achieve4: 10/10", rows);
            Assert.Contains("achieve5: 4/7", rows);
            Assert.False(Session.Get<DetailAchieve>("row2").btnGet.activeSelf);
            // Rows 0 and 4 are reached and unclaimed; row 2 is reached but already claimed
            // (GET_ACHIEVE2=1), so only two claim buttons show.
            Assert.Equal(2, rows.Split("button: touchReview").Length - 1);

            // The first claim is row 0 (its sprite becomes 90) and adds 1000 to the 500 gold; the
            // second is row 4 and adds 10 to the 3 gems.
            Assert.Contains("tmCoin: 1500", s.Run("tap touchReview", "wait 1", "show"));
            Assert.Equal(90, Session.Get<tk2dSprite>("row0").spriteId);
            Assert.Contains("tmGem: 13", s.Run("tap touchReview", "wait 1", "show"));
            Assert.Equal(1, DetailAchieve.isReceive(4));
            Assert.Equal(1500, GameSetting.getGold());

            s.Run("tap gotoSelectMap", "tap GotoAchievement");
            Assert.DoesNotContain("touchReview", s.Run("show"));
            Assert.Equal(1500, GameSetting.getGold());
            Assert.Contains("scene: SelectMap", s.Run("tap gotoSelectMap"));
        }
    }

    [Fact]
    public void TimePlayedShowsInWholeMinutes()
    {
        using (Session s = new Session("INFO_ACHIEVE3=150"))
        {
            s.Load("AchieScene");
            Assert.Equal("2/10", Session.Get<DetailAchieve>("row4").curQuest.text);
        }
    }
}
