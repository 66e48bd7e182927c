/*
 * Builds the shop scene's objects in code. A ShopScene root holds the coin and gem texts, five tab
 * buttons, each paired by index with a content group, a hidden Notification popup and a tutorial
 * layer. Heroes, Items, Upgrades and Vehicles each fill one of the first four groups and hook its
 * controller to the shared coin and gem texts and to the notification object. The gem group gets
 * only a label. These helpers index shop.groupShop, so they must run after ShopScene's tab loop
 * has filled it.
 */
using Spine;
using UnityEngine;
using static Build;

/// <summary>The shop: its five tabs (heroes, items, upgrades, vehicles, gems), the no_money notice
/// and the tutorial's shop steps.</summary>
public static partial class Scenes
{
    static void ShopScene()
    {
        Sound();
        GameObject go = Obj("ShopScene");
        ShopScene shop = Add<ShopScene>(go);
        shop.defaultLanguage = Language.Vietnamese;
        shop.txtCoin = Text("txtCoin", go.transform);
        shop.txtGem = Text("txtGem", go.transform);
        Add<EffectGold>(shop.txtCoin.gameObject);
        Add<EffectGold>(shop.txtGem.gameObject);
        string[] tabs = { "selectHero", "selectItem", "selectUpgrade", "selectVehicles", "selectBuyGem" };
        string[] groups = { "groupHero", "groupItem", "groupUpgrade", "groupVehicles", "groupGem" };
        shop.buttonShop = new GameObject[5];
        shop.groupShop = new GameObject[5];
        // Tab i opens group i, and only group 0 starts active, so the hero tab is the selected
        // one. It sits lower (y -0.37 against -0.28) and shows sprite 50 where the others show 49.
        for (int i = 0; i < 5; i++)
        {
            shop.buttonShop[i] = Button(tabs[i], go, go.transform);
            shop.buttonShop[i].transform.localPosition = new Vector3(i, i == 0 ? -0.37f : -0.28f, 0);
            Add<tk2dSprite>("sprite", shop.buttonShop[i].transform).SetSprite(i == 0 ? 50 : 49);
            shop.groupShop[i] = Obj(groups[i], go.transform, active: i == 0);
        }
        Button("btnReturn", go, go.transform);

        // The popup has no parent and starts hidden. Its one object is handed to all four helpers
        // and reaches the controllers as their notification field, while the popup links back to
        // the shop through shopScene.
        GameObject notice = Obj("Notification", active: false);
        Notification note = Add<Notification>(notice);
        note.shopScene = shop;
        note.txtNotification = Text("txtNotification", notice.transform);
        note.buttonYes = Button("clickYes", notice, notice.transform);
        note.buttonNo = Button("clickNo", notice, notice.transform);

        Heroes(shop, notice);
        Items(shop, notice);
        Upgrades(shop, notice);
        Vehicles(shop, notice);
        // The gem tab has no controller here, only this label.
        Text("txtGemShop", shop.groupShop[4].transform, "Kim cương");

        // Tutor gets its own button named selectUpgrade, apart from the tab of that name built in
        // the loop.
        shop.tut = Tutor(go, null, Button("selectUpgrade", go));
        // The tutorial's return button is a child of the tutorial object, so it shows and hides
        // with it.
        Button("btnReturnTut", go, shop.tut.transform);
    }

    /// <summary>A skeleton whose slots take the given setup attachments, with a "pro" skin holding
    /// each slot's upgraded look: triples of slot, setup attachment and upgraded attachment.</summary>
    static SkeletonAnimation Hero(string name, Transform parent, params string[] slots)
    {
        SkeletonAnimation spine = Add<SkeletonAnimation>(name, parent);
        Add<Renderer>(spine.gameObject);
        SkeletonData data = new SkeletonData();
        Skin basic = new Skin("default"), pro = new Skin("pro");
        // Slots come in strict triples. One or two leftover strings are ignored, and no strings at
        // all, as for hero slot 2, gives a skeleton with no slots and two empty skins. Six strings
        // make i run 0 and 3, giving two slots.
        for (int i = 0; i + 2 < slots.Length; i += 3)
        {
            // Both skins key an attachment by this slot index and the setup name. Switching to
            // "pro" therefore swaps only the look. For ("head", "head", "pro/headpro"), slot 0 is
            // named head, the default skin attaches head, and pro maps that same key to
            // pro/headpro.
            int index = data.slots.Count;
            data.slots.Add(new SlotData(slots[i], slots[i + 1]));
            basic.AddAttachment(index, slots[i + 1], new Attachment(slots[i + 1]));
            pro.AddAttachment(index, slots[i + 1], new Attachment(slots[i + 2]));
        }
        // Skin order in data.skins is default first, then pro.
        data.skins.Add(basic);
        data.skins.Add(pro);
        spine.skeletonData = data;
        return spine;
    }

    static void Heroes(ShopScene shop, GameObject notice)
    {
        GameObject group = shop.groupShop[0];
        ControlHero hero = Add<ControlHero>(group);
        hero.shop = shop;
        hero.notification = notice;
        hero.tmGold = shop.txtCoin;
        hero.tmGem = shop.txtGem;
        hero.light = Obj("light", group.transform);
        hero.coming = Text("coming", group.transform, "Sắp ra mắt");
        hero.bongHeros = new Material[5];
        hero.heros = new GameObject[5];
        // These arrays are indexed by slot, not by hero number. Slot 0 holds touchHero2 and slot 1
        // holds touchHero1, and slot 4 sits furthest left at x -0.91. Only slot 1 keeps full
        // scale, at y 0.45; the others are scaled to 0.8 at y 0.69.
        float[] x = { 1.45f, 4f, 6.68f, 9.08f, -0.91f };
        string[] touch = { "touchHero2", "touchHero1", "touchHero3", "touchHero4", "touchHero5" };
        for (int i = 0; i < 5; i++)
        {
            hero.bongHeros[i] = new Material("bongHero" + i);
            hero.heros[i] = Button(touch[i], group, group.transform);
            hero.heros[i].transform.localPosition = new Vector3(x[i], i == 1 ? 0.45f : 0.69f, 0);
            hero.heros[i].transform.localScale = i == 1 ? Vector3.one : new Vector3(0.8f, 0.8f, 1);
        }
        // heroSpine2 goes on slot 0 and heroSpine1 on slot 1, matching the swapped touch names
        // above.
        hero.heroSpine2 = Hero("spine", hero.heros[0].transform, "head", "head", "pro/headpro", "body", "body", "pro/bodypro",
            "cape1", "aochoang1", "pro/aochoang1", "cape2", "aochoang2", "pro/aochoang2", "sword", "kiem", "pro/kiempro",
            "arm1", "taygan2", "pro/taygan2pro", "arm2", "tayxa", "pro/tayxapro", "leg1", "changan", "pro/changanpro", "leg2", "chanxa1", "pro/chanxa1pro");
        hero.heroSpine1 = Hero("spine", hero.heros[1].transform, "head", "head", "head2", "body", "body", "body2", "wing", "wing0", "wing",
            "hand5", "hand5a", "hand5", "hand6", "hand6a", "hand6", "hand7", "hand7a", "hand7", "hand8", "hand8a", "hand8", "leg5", "leg5a", "leg5", "leg6", "leg6a", "leg6");
        // Slot 2's skeleton is stored in no field.
        Hero("spine", hero.heros[2].transform);
        hero.heroSpine4 = Hero("spine", hero.heros[3].transform, "head", "head", "pro/head", "body", "body", "pro/body");
        hero.heroSpine5 = Hero("spine", hero.heros[4].transform, "head", "head2", "pro/head2pro", "body", "body", "pro/bodypro",
            "wing1", "wing1", "pro/wing1pro", "wing2", "wing2", "pro/wing2pro", "fonthand", "fonthand2", "pro/fonthand2pro",
            "fontarm", "fontuparm", "pro/fontuparmpro", "rearhand", "rearhand2", "pro/rearhand2pro", "reararm", "rearuparm", "pro/rearuparmpro",
            "fontleg1", "fontleg1", "pro/fontleg1pro", "fontleg2", "fontleg2", "pro/fontleg2pro", "rearleg1", "rearleg1", "pro/rearleg1pro",
            "rearleg2", "rearleg2", "pro/rearleg2pro");
        // Slot 2 has no hero to sell: its place looks the same, with no button.
        string[] equip = { "touchBtnEquip2", "touchBtnEquip1", null, "touchBtnEquip3", "touchBtnEquip4" };
        // Prices are display strings by slot; slots 1 and 2 show none.
        string[] price = { "50000", string.Empty, string.Empty, "499", "299" };
        hero.btnEquips = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Each slot has its own equip panel, and every panel starts hidden.
            hero.btnEquips[i] = Obj("equip" + i, group.transform, 4, -1.5f, active: false);
            // A null name gives a plain object named equip instead of a button. Slot 2's panel
            // then gets the same sprite and texts but nothing to tap.
            GameObject button = equip[i] == null ? Obj("equip", hero.btnEquips[i].transform) : Button(equip[i], group, hero.btnEquips[i].transform);
            Add<tk2dSprite>(button);
            Text("txtEquip", button.transform);
            Text("price", button.transform, price[i]);
        }
    }

    static void Items(ShopScene shop, GameObject notice)
    {
        GameObject group = shop.groupShop[1];
        ControlItem item = Add<ControlItem>(group);
        item.notification = notice;
        item.tmGold = shop.txtCoin;
        item.tmGem = shop.txtGem;
        // These are sprite ids in item order, item 1 first.
        int[] icons = { 1, 0, 11, 7, 5, 10, 4, 9, 83, 82 };
        item.btnItems = new GameObject[10];
        item.numItem = new tk2dTextMesh[10];
        for (int i = 0; i < 10; i++)
        {
            item.btnItems[i] = Button("touchItem" + (i + 1), group, group.transform);
            // Ten buttons form two rows of five: column i % 5 gives x = -2.45 + 1.15 * column, and
            // the first five sit at y 1.5, the rest at 0.3. For i = 7 that is column 2, x = -0.15,
            // y = 0.3.
            item.btnItems[i].transform.localPosition = new Vector3(-2.45f + 1.15f * (i % 5), i < 5 ? 1.5f : 0.3f, 0);
            Add<tk2dSprite>(item.btnItems[i]).SetSprite(icons[i]);
            item.numItem[i] = Text("numItem" + (i + 1), item.btnItems[i].transform);
            // Each item's count label starts hidden.
            item.numItem[i].gameObject.SetActive(false);
        }
        item.choiceItem = Obj("choiceItem", group.transform);
        item.txtValue = Text("txtItemValue", group.transform);
        Button("touchBuyItem", group, group.transform);
        item.btnChoose = Button("touchChooseItem", group, group.transform);
        item.slotItem = new GameObject[3];
        // The three chosen-item slots start inactive.
        for (int i = 0; i < 3; i++)
        {
            item.slotItem[i] = Button("touchSlot" + (i + 1), group, group.transform, active: false);
            Add<tk2dSprite>(item.slotItem[i]);
        }
    }

    static void Upgrades(ShopScene shop, GameObject notice)
    {
        GameObject group = shop.groupShop[2];
        ControlUpgrade upgrade = Add<ControlUpgrade>(group);
        upgrade.shop = shop;
        upgrade.notification = notice;
        upgrade.tmGold = shop.txtCoin;
        upgrade.tmGem = shop.txtGem;
        upgrade.heros = new GameObject[4];
        // The four upgrade skeletons get no slots or skins here, unlike the hero tab's.
        for (int i = 0; i < 4; i++) upgrade.heros[i] = Add<SkeletonAnimation>("upgradeHero" + (i + 1), group.transform).gameObject;
        upgrade.bar = Obj("upgradeBar", group.transform);
        // The bar has one cell per level up to ControlUpgrade.maxLevel, named cell0 upward.
        for (int i = 0; i < ControlUpgrade.maxLevel; i++) Add<tk2dSprite>("cell" + i, upgrade.bar.transform);
        upgrade.txtValue = Text("txtUpgradeValue", group.transform);
        upgrade.btnUpgrade = Button("touchUpgrade", group, group.transform);
        upgrade.choiceItem = Obj("choicePart", group.transform);
        // The part buttons are kept in no field; they are made only under the names touchPart1 to
        // touchPart4.
        for (int i = 1; i <= 4; i++) Button("touchPart" + i, group, group.transform);
    }

    static void Vehicles(ShopScene shop, GameObject notice)
    {
        GameObject group = shop.groupShop[3];
        ControlVehicles vehicles = Add<ControlVehicles>(group);
        vehicles.notification = notice;
        // Vehicles gets only the gold text; it has no gem field here.
        vehicles.tmGold = shop.txtCoin;
        vehicles.valueVer = Obj("valueVer", group.transform);
        Text("txtVerValue", vehicles.valueVer.transform);
        vehicles.spineVer1 = Add<SkeletonAnimation>("spineVer1", group.transform).gameObject;
        vehicles.spineVer2 = Add<SkeletonAnimation>("spineVer2", group.transform).gameObject;
        vehicles.spineVer3 = Add<SkeletonAnimation>("spineVer3", group.transform).gameObject;
        vehicles.spineVer4 = Add<SkeletonAnimation>("spineVer4", group.transform).gameObject;
        vehicles.barDamage = Obj("barDamage", group.transform);
        vehicles.barHealth = Obj("barHealth", group.transform);
        vehicles.barSpeed = Obj("barSpeed", group.transform);
        foreach (GameObject bar in new[] { vehicles.barDamage, vehicles.barHealth, vehicles.barSpeed })
            for (int i = 0; i < 6; i++) Add<tk2dSprite>("cell" + i, bar.transform);
        vehicles.numVer = new tk2dTextMesh[4];
        for (int i = 0; i < 4; i++)
        {
            vehicles.numVer[i] = Text("numVer" + (i + 1), group.transform);
            // The count labels start hidden; the buttons made beside them are not stored.
            vehicles.numVer[i].gameObject.SetActive(false);
            Button("touchBtnItem" + (i + 1), group, group.transform);
        }
        vehicles.choiceItem = Obj("choiceVehicle", group.transform);
        vehicles.btnEquip = Button("touchBtnEquip", group, group.transform);
        // The buy button is made but not kept in a field, as with the buy button in Items.
        Button("touchBtnBuy", group, group.transform);
    }
}
