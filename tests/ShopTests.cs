/*
 * Drives the shop reached from the map screen through its tabs: hero purchase and equipping, items
 * and the three level slots, part upgrades, vehicles, and the tutorial path. Each test seeds gold,
 * gems and owned items in the save file, taps buttons, and then checks both the printed screen
 * text and the values the game's static getters report. Filled reads a bar's progress as a count
 * of cells with sprite 59. Look reads which attachment a hero skeleton shows in a slot.
 */
using Spine;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static Session Shop(params string[] saved)
    {
        Session s = new Session(saved);
        // Day 3 sends Play to the map screen first, and the shop button is tapped from there.
        s.Run("tap clickBtnPlay", "tap btnShopTouch");
        Assert.Equal("shopScene", Engine.CurrentScene);
        return s;
    }

    static string[] Saved(params string[] more)
    {
        // Every shop test starts on day 3 with the tutorial count at -1, followed by the caller's
        // values; with no extra values, the result has two entries.
        string[] all = new string[more.Length + 2];
        all[0] = "DAY_GAME=3";
        all[1] = "COUNT_TUTORIAL=-1";
        more.CopyTo(all, 2);
        return all;
    }

    static int Filled(GameObject bar)
    {
        int n = 0;
        // Every child of the bar is treated as a cell, and only cells showing sprite 59 count as
        // filled.
        foreach (Transform cell in bar.transform) if (cell.GetComponent<tk2dSprite>().spriteId == 59) n++;
        return n;
    }

    [Fact]
    public void TabsSwitchOneAtATimeAndReturnGoesBackToTheMap()
    {
        using (Session s = Shop(Saved()))
        {
            ShopScene shop = Session.Get<ShopScene>("ShopScene");
            // Tapping two tabs in a row checks that only the last one stays open after the 0.4 s
            // wait.
            s.Run("tap selectItem", "tap selectVehicles", "wait 0.4");
            Assert.True(shop.groupShop[1].activeSelf);
            Assert.False(shop.groupShop[0].activeSelf);
            Assert.False(shop.groupShop[3].activeSelf);
            // The open tab's button sits lower, at -0.37, with sprite 50; a closed one sits at
            // -0.28 with sprite 49. The float comparisons are exact.
            Assert.Equal(-0.37f, shop.buttonShop[1].transform.localPosition.y);
            Assert.Equal(50, shop.buttonShop[1].transform.GetChild(0).GetComponent<tk2dSprite>().spriteId);
            Assert.Equal(-0.28f, shop.buttonShop[0].transform.localPosition.y);
            Assert.Equal(49, shop.buttonShop[0].transform.GetChild(0).GetComponent<tk2dSprite>().spriteId);
            Assert.Contains("txtGemShop: Kim cương", s.Run("tap selectBuyGem", "wait 0.4", "show"));
            Assert.Contains("scene: SelectMap", s.Run("tap btnReturn"));
        }
    }

    [Fact]
    public void TheTutorialRunsThroughTheShopAndBackToTheMap()
    {
        // With no tutorial count saved, day 1 runs the tutorial, and the large gold balance lets
        // its upgrade steps be paid for.
        using (Session s = new Session("DAY_GAME=1", "GOLD_MANAGER=60000"))
        {
            s.Run("tap clickBtnPlay", "tap btnShopTouch");
            Assert.Contains("textTutorial: Chọn một mục", s.Run("show"));
            Assert.Contains("textTutorial: Chọn Nâng cấp", s.Run("tap selectUpgrade", "wait 0.4", "show"));
            Assert.Equal(2, Tutorial.getTutorial());
            Assert.Contains("textTutorial: Nâng cấp đủ 5 cấp", s.Run("tap touchUpgrade", "show"));
            Assert.Contains("textTutorial: Quay lại bản đồ", s.Run("tap changeTut", "show"));
            // The second tap finds no changeTut button, because the step before it removed the
            // button, so the shell prints a miss.
            Assert.Contains("no button changeTut", s.Run("tap changeTut"));
            Assert.Contains("scene: SelectMap", s.Run("tap btnReturnTut"));
            // Returning through the tutorial's own button moves the step count from 2 to 5.
            Assert.Equal(5, Tutorial.getTutorial());
        }
    }

    [Fact]
    public void HeroesAreBoughtWithGoldOrGemsAndOnlyOneIsEquipped()
    {
        using (Session s = Shop(Saved("GOLD_MANAGER=60000", "GEM_MANAGER=300")))
        {
            Assert.Contains("txtEquip: Nâng cấp", s.Run("show"));
            // Equip state 1 marks the equipped hero; the trace below shows the hero it replaces
            // moving to 2.
            Assert.Equal(1, ControlHero.getEquipState(1));

            string hero2 = s.Run("tap touchHero2", "wait 0.5", "show");
            Assert.Contains("txtEquip: Mở khóa", hero2);
            Assert.Contains("price: 50000", hero2);
            Assert.Contains("txtEquip: Trang bị", s.Run("tap touchBtnEquip2", "wait 2", "show"));
            // 60000 minus the 50000 price leaves 10000, and the coin label shows the same value.
            Assert.Equal(10000, GameSetting.getGold());
            Assert.Contains("txtCoin: 10000", s.Run("show"));
            // A bought hero needs a second tap on the same button to be equipped.
            s.Run("tap touchBtnEquip2");
            Assert.Equal(1, ControlHero.getEquipState(2));
            Assert.Equal(2, ControlHero.getEquipState(1));

            // touchHero5 opens the hero behind touchBtnEquip4. The first tap buys it for 299 gems
            // (300 to 1), and the second equips it, which demotes hero 2.
            s.Run("tap touchHero5", "wait 0.5", "tap touchBtnEquip4", "wait 1", "tap touchBtnEquip4");
            Assert.Equal(1, GameSetting.getGem());
            Assert.Equal(1, ControlHero.getEquipState(4));
            Assert.Equal(2, ControlHero.getEquipState(2));

            s.Run("tap touchHero4", "wait 0.5", "tap touchBtnEquip3");
            // With 1 gem left, hero 3 cannot be bought and stays in state 3, and a
            // not-enough-money notice appears.
            Assert.Equal(3, ControlHero.getEquipState(3));
            Assert.Contains("txtNotification: Bạn không đủ tiền!", s.Run("show"));
            s.Run("tap clickYes", "wait 0.4");
            // Answering yes closes the notice and opens tab 4 of groupShop.
            Assert.True(Session.Get<ShopScene>("ShopScene").groupShop[4].activeSelf);
            Assert.Null(Session.Find("Notification"));
        }
        using (Session s = Shop(Saved("GEM_MANAGER=499")))
        {
            // Tapping the hero twice still leaves the equip button working; 499 gems buy hero 3
            // exactly, leaving 0 gems and the hero owned but unequipped.
            string hero3 = s.Run("tap touchHero4", "wait 0.5", "tap touchHero4", "wait 0.5", "tap touchBtnEquip3", "wait 1", "show");
            Assert.Equal(0, GameSetting.getGem());
            Assert.Equal(2, ControlHero.getEquipState(3));
            Assert.Contains("txtEquip: Trang bị", hero3);
            Assert.DoesNotContain("price: 499", hero3);
        }
    }

    static string Look(SkeletonAnimation spine, string slot)
    {
        // The attachment name of the first slot whose data name matches; if no slot has that name,
        // the result is null.
        foreach (Slot s in spine.skeleton.slots) if (s.data.name == slot) return s.Attachment.Name;
        return null;
    }

    [Fact]
    public void PartsAtTheLastLevelSwapInTheirUpgradedLooks()
    {
        // UPGRADE_ITEM keys read hero then part (see the upgrade test). Hero 2 has all four parts
        // at 5, hero 1 has part 2 at 5 and part 1 at 4, and hero 3 has part 1 at 5.
        using (Session s = Shop(Saved("UPGRADE_ITEM1_2=5", "UPGRADE_ITEM1_1=4", "UPGRADE_ITEM3_1=5",
            "UPGRADE_ITEM2_1=5", "UPGRADE_ITEM2_2=5", "UPGRADE_ITEM2_3=5", "UPGRADE_ITEM2_4=5")))
        {
            ControlHero hero = Session.Get<ControlHero>("groupHero");
            Assert.Equal("body2", Look(hero.heroSpine1, "body"));
            Assert.Equal("wing", Look(hero.heroSpine1, "wing"));
            // Part 1 of hero 1 is at 4, one short of the top, so its head keeps the plain look.
            Assert.Equal("head", Look(hero.heroSpine1, "head"));
            Assert.Equal("pro/headpro", Look(hero.heroSpine2, "head"));
            Assert.Equal("pro/chanxa1pro", Look(hero.heroSpine2, "leg2"));
            Assert.Equal("head", Look(hero.heroSpine4, "head"));
        }
    }

    [Fact]
    public void ItemsAreBoughtCountedAndChosenForTheLevel()
    {
        // These slot ids are statics and outlive a session, so they are cleared to make this test
        // independent of earlier ones.
        ControlCreate.idItem1 = ControlCreate.idItem2 = ControlCreate.idItem3 = 0;
        using (Session s = Shop(Saved("GOLD_MANAGER=2500", "GEM_MANAGER=3")))
        {
            s.Run("tap selectItem", "wait 0.4", "tap touchItem9");
            // The choose button is absent while none of item 9 is owned.
            Assert.DoesNotContain("touchChooseItem", s.Run("show"));
            string bought = s.Run("tap touchBuyItem", "tap touchBuyItem", "tap touchBuyItem", "wait 1", "show");
            Assert.Contains("numItem9: x2", bought);
            Assert.Contains("txtNotification: Bạn không đủ tiền!", bought);
            // Item 9 costs 1000 gold: two buys take 2500 down to 500, and the third fails with the
            // notice.
            Assert.Equal(500, GameSetting.getGold());
            Assert.Equal(2, ControlItem.getHaveItem(9));

            s.Run("tap clickNo", "tap touchItem2", "tap touchBuyItem");
            // With 3 gems, item 2 cannot be bought, and neither its count nor the gem balance
            // moves.
            Assert.Equal(0, ControlItem.getHaveItem(2));
            Assert.Equal(3, GameSetting.getGem());

            s.Run("tap clickNo", "tap touchItem9", "tap touchChooseItem");
            Assert.Equal(9, ControlCreate.idItem1);
            // Choosing fills slot 1 with item 9, shows sprite 83 and hides the choose button;
            // tapping the filled slot empties it again.
            Assert.Equal(83, Session.Get<tk2dSprite>("touchSlot1").spriteId);
            Assert.Null(Session.Find("touchChooseItem"));
            s.Run("tap touchSlot1");
            Assert.Equal(0, ControlCreate.idItem1);

            s.Run("tap touchChooseItem", "tap btnReturn", "tap btnShopTouch", "tap selectItem", "wait 0.4");
            // After leaving the shop and coming back, slot 1 is still shown and the owned count of
            // 2 is kept.
            Assert.NotNull(Session.Find("touchSlot1"));
            Assert.Contains("numItem9: x2", s.Run("show"));
        }
    }

    [Fact]
    public void UpgradesRaiseTheEquippedHerosPartsForGoldThenGems()
    {
        // EQUIP_HERO2=1 equips hero 2, so the upgrade panel shows heros[1]. UPGRADE_ITEM2_3=3
        // gives its part 3 three filled cells; ControlUpgrade.getUpgradeItem takes part then hero.
        using (Session s = Shop(Saved("EQUIP_HERO2=1", "EQUIP_HERO1=2", "GOLD_MANAGER=10000", "GEM_MANAGER=25", "UPGRADE_ITEM2_3=3")))
        {
            s.Run("tap selectUpgrade", "wait 0.4");
            GameObject bar = Session.Find("upgradeBar");
            Assert.True(Session.Get<ControlUpgrade>("groupUpgrade").heros[1].activeSelf);
            Assert.Equal(0, Filled(bar));
            Assert.Contains("txtUpgradeValue: 1000", s.Run("show"));

            Assert.Contains("sound: s_nangcap", s.Run("tap touchUpgrade"));
            Assert.Equal(1, ControlUpgrade.getUpgradeItem(1, 2));
            Assert.Equal(1, Filled(bar));
            // Part 1 at level 0 costs 1000 gold, so one upgrade leaves 9000 and fills one cell.
            Assert.Equal(9000, GameSetting.getGold());

            Assert.Contains("txtUpgradeValue: 4000", s.Run("tap touchPart3", "show"));
            Assert.Equal(3, Filled(bar));
            s.Run("tap touchUpgrade");
            // Part 3 goes from 3 to 4 for 4000 gold, and its last step is priced at 20 gems.
            Assert.Contains("txtUpgradeValue: 20", s.Run("show"));
            s.Run("tap touchUpgrade");
            Assert.Equal(5, ControlUpgrade.getUpgradeItem(3, 2));
            Assert.Equal(5, GameSetting.getGem());
            // Paying 20 of the 25 gems brings part 3 to level 5, where the upgrade button is
            // removed.
            Assert.Null(Session.Find("touchUpgrade"));

            s.Run("tap touchPart2", "tap touchUpgrade", "tap touchUpgrade", "tap touchUpgrade", "tap touchUpgrade", "wait 0.2");
            Assert.Contains("txtNotification: Bạn không đủ tiền!", s.Run("show"));
            // Of the four taps on part 2, only two are paid for out of the remaining gold, and the
            // rest raise the notice.
            Assert.Equal(2, ControlUpgrade.getUpgradeItem(2, 2));

            s.Run("tap clickNo", "tap selectHero", "wait 0.4");
            // Part 3 of hero 2, now at its last level, shows its upgraded arm on the hero tab.
            Assert.Equal("pro/taygan2pro", Look(Session.Get<ControlHero>("groupHero").heroSpine2, "arm1"));
        }
    }

    [Fact]
    public void VehiclesAreBoughtUpToAHundredEquippedAndShowTheirBars()
    {
        using (Session s = Shop(Saved("GOLD_MANAGER=25000", "NUM_VER2=100")))
        {
            s.Run("tap selectVehicles", "wait 0.4");
            Assert.Equal(3, Filled(Session.Find("barDamage")));
            // The trailing newline matches touchBtnEquip exactly, not longer names that start with
            // it; carriage returns are stripped first so the match also works with Windows line
            // endings.
            Assert.DoesNotContain("touchBtnEquip\n", s.Run("show").Replace("\r", ""));
            Assert.Contains("numVer1: x1", s.Run("tap touchBtnBuy", "show"));
            Assert.Equal(1, ControlVehicles.getNumVer(1));
            s.Run("tap touchBtnEquip");
            Assert.Equal(1, ControlVehicles.getEquipState());
            Assert.Null(Session.Find("touchBtnEquip"));

            s.Run("tap touchBtnBuy");
            // Each vehicle costs 10000: two buys take 25000 down to 5000, so a third fails.
            Assert.Equal(5000, GameSetting.getGold());
            Assert.Contains("txtNotification: Bạn không đủ tiền!", s.Run("tap touchBtnBuy", "show"));
            Assert.Equal(2, ControlVehicles.getNumVer(1));

            s.Run("tap clickNo", "tap touchBtnItem2");
            Assert.Equal(2, Filled(Session.Find("barDamage")));
            Assert.Equal(4, Filled(Session.Find("barSpeed")));
            // NUM_VER2=100 already owns vehicle 2, so its equip button shows straight away.
            Assert.NotNull(Session.Find("touchBtnEquip"));
            GameSetting.setGold(20000);
            s.Run("tap touchBtnBuy");
            // With 20000 gold, the count stays at 100, because owned vehicles stop at a hundred.
            Assert.Equal(100, ControlVehicles.getNumVer(2));
        }
    }
}
