/*
 * Drives the map select screen from a Session built on saved KEY=value strings: the settings
 * panel, the daily reward, the first-run tutorial path to the shop and map one, and the calls made
 * to the Android side. Tests call s.Start to launch again on the same save, then read the saved
 * values or the screen state that follows.
 */
using System;
using UnityEngine;
using Xunit;

public class MapSelectScreenTests
{
    /// <summary>
    /// The UTC day of the year, used to save DAY_REWARD as yesterday, three days back or tomorrow.
    /// </summary>
    static readonly int Today = DateTime.UtcNow.DayOfYear;

    [Fact]
    public void SettingsToggleMusicAndSoundAndAMutedSoundPlaysNothing()
    {
        using (Session s = new Session("DAY_GAME=2", "COUNT_TUTORIAL=-1"))
        {
            // Music on shows sprite 42 and Bật; turning it off shows 41 and Tắt and clears
            // isMusicOn.
            s.Run("tap clickBtnPlay", "tap btnSettingTouch");
            Assert.Contains("txtMusic: Bật", s.Run("show"));
            Assert.Equal(42, Session.Get<tk2dSprite>("btnMusicTouch").spriteId);

            Assert.Contains("txtMusic: Tắt", s.Run("tap btnMusicTouch", "show"));
            Assert.Equal(41, Session.Get<tk2dSprite>("btnMusicTouch").spriteId);
            Assert.False(GameSetting.isMusicOn());

            // Once sound is muted, turning music back on, going back and opening map 2 log no
            // sound at all.
            string muted = s.Run("tap btnSoundTouch", "show");
            Assert.Contains("txtSound: Tắt", muted);
            Assert.Equal(41, Session.Get<tk2dSprite>("btnSoundTouch").spriteId);
            Assert.DoesNotContain("sound:", s.Run("tap btnMusicTouch", "tap btnBackTouch", "tap btnMap2"));

            // After another start the saved values hold music on, from the second toggle, and
            // sound off.
            s.Start();
            Assert.Contains("MUSIC_MANAGER=1", s.Run("prefs"));
            Assert.Contains("SOUND_MANAGER=0", s.Run("prefs"));
        }
    }

    [Fact]
    public void TheDailyRewardGrowsOnANextDayResetsAfterAGapAndPaysItsGold()
    {
        // Reward day yesterday with gift 2: Play moves the gift to 3 and enlarges day4 to 1.2 with
        // sprite 45; collecting turns the saved 100 gold into 4100, and the button stays gone
        // after a relaunch.
        using (Session s = new Session("DAY_GAME=2", "COUNT_TUTORIAL=-1", "DAY_REWARD=" + (Today - 1), "GIFT_REWARD=2", "GOLD_MANAGER=100"))
        {
            s.Run("tap clickBtnPlay");
            Assert.Equal(3, PlayerPrefs.GetInt(DaylyReward.GIFT_REWARD, 0));
            Assert.Equal(new Vector3(1.2f, 1.2f, 1).ToString(), Session.Find("day4").transform.localScale.ToString());
            Assert.Equal(45, Session.Get<tk2dSprite>("day4").spriteId);
            Assert.Contains("txtCoin: 4100", s.Run("tap touchBtnReward", "show"));
            Assert.Null(Session.Find("touchBtnReward"));

            s.Start();
            s.Run("tap clickBtnPlay");
            Assert.Null(Session.Find("touchBtnReward"));
        }
        // A three-day gap resets the gift to 0, and collecting that reward shows 1000 coins.
        using (Session s = new Session("DAY_GAME=2", "COUNT_TUTORIAL=-1", "DAY_REWARD=" + (Today - 3), "GIFT_REWARD=4"))
        {
            s.Run("tap clickBtnPlay");
            Assert.Equal(0, PlayerPrefs.GetInt(DaylyReward.GIFT_REWARD, 0));
            Assert.Contains("txtCoin: 1000", s.Run("tap touchBtnReward", "show"));
        }
        // A saved day after today still offers the reward, rewrites the day to today and resets
        // the gift to 0.
        using (Session s = new Session("DAY_GAME=2", "COUNT_TUTORIAL=-1", "DAY_REWARD=" + (Today + 1), "GIFT_REWARD=4"))
        {
            s.Run("tap clickBtnPlay");
            Assert.NotNull(Session.Find("touchBtnReward"));
            Assert.Equal(Today, PlayerPrefs.GetInt(DaylyReward.DAY_REWARD, 0));
            Assert.Equal(0, PlayerPrefs.GetInt(DaylyReward.GIFT_REWARD, 0));
        }
    }

    [Fact]
    public void TheTutorialLeadsToTheShopThenFromMapOneToAttack()
    {
        // DAY_GAME=1 with no COUNT_TUTORIAL starts the tutorial: only the shop is offered, and
        // entering it sets the step to 1.
        using (Session s = new Session("DAY_GAME=1"))
        {
            string first = s.Run("tap clickBtnPlay", "show");
            Assert.Contains("textTutorial: Vào cửa hàng", first);
            Assert.Null(Session.Find("touchBtnReward"));
            Assert.Null(Session.Find("btnMap1"));
            Assert.Contains("scene: shopScene", s.Run("tap btnShopTouch"));
            Assert.Equal(1, Tutorial.getTutorial());

            // From step 5 the map screen points at map 1, opening it moves to step 6, and
            // attacking loads the level with the step at -1.
            Tutorial.setTutorial(5);
            Assert.Contains("textTutorial: Chọn bản đồ Công ty", s.Load("SelectMap") + s.Run("show"));
            Assert.Contains("textTutorial: Bấm Tấn công", s.Run("tap btnMap1", "show"));
            Assert.Equal(6, Tutorial.getTutorial());
            Assert.Contains("txtMap:", s.Run("tap btnCloseTouch", "show"));
            Assert.Contains("scene: testSpine", s.Run("tap btnAttackTouch"));
            Assert.Equal(-1, Tutorial.getTutorial());
        }
    }

    [Fact]
    public void TheAndroidSideGetsTheAdsRatingAnalyticsMoreGamesAndSignIn()
    {
        // On DAY_GAME=3 a launch asks for sign-in, and Play shows the rate prompt, sends a screen
        // hit and shows the second interstitial but not the first.
        using (Session s = new Session("DAY_GAME=3", "COUNT_TUTORIAL=-1"))
        {
            s.Start();
            Assert.Contains("android: beginUserInitiatedSignIn()", s.Run());
            string map = s.Run("tap clickBtnPlay");
            Assert.Contains("android: showRate()", map);
            Assert.Contains("android: sendScreenGA()", map);
            Assert.Contains("android: displayInterstitial2()", map);
            Assert.DoesNotContain("displayInterstitial()", map);
            Assert.Contains("android: MoreGame()", s.Run("tap btnMoreGame"));

            // A LoadingScene with indexNext 1 shows the first interstitial instead of the second.
            Loading.indexNext = 1;
            string back = s.Load("LoadingScene") + s.Run("wait 0.1");
            Assert.Contains("android: displayInterstitial()", back);
            Assert.DoesNotContain("displayInterstitial2", back);
        }
        // On DAY_GAME=2 Play shows neither interstitial.
        using (Session s = new Session("DAY_GAME=2", "COUNT_TUTORIAL=-1"))
            Assert.DoesNotContain("displayInterstitial", s.Run("tap clickBtnPlay"));
    }
}
