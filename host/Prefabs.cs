/*
 * Registers, under Resources paths, functions that build each prefab the level loads, each wrapped
 * by Engine.MakeAsset. Shared builders make the parts: Land anchors a solid box at the object's
 * lower-left corner, Weapon makes hidden trigger hitboxes, Bullet makes moving shots, and Animator
 * and Explosion make timed one-clip effects. An enemy gets ControlRobot plus a script found by
 * name through reflection. The weapons and death effects are then written into that script's
 * fields by name, so fields the script lacks are skipped. Heroes and vehicles share one Player
 * builder, with the vehicle flag switching the weapons to shooting.
 */
using System;
using System.Collections.Generic;
using Spine;
using UnityEngine;
using static Build;

/// <summary>
/// The prefabs the level loads from Resources (land, traps, props, enemies, bosses, the players
/// and the vehicles), each the plainest object its scripts' lines need. Art is blank; sizes are in
/// world units.
/// </summary>
public static class Prefabs
{
    public static void Register()
    {
        // The first pass writes the plain pieces' paths, such as "LandElement/ElementLandLen1".
        // The second pass adds map 2's pieces with the "Map2" prefix inside the file name, giving
        // "LandElement/Map2/Map2ElementLandLen1".
        foreach (string map in new[] { "", "Map2/Map2" })
        {
            string dir = "LandElement/" + (map.Length > 0 ? map : "");
            Add(dir + "ElementLandLen1", () => Land("ElementLandLen1", LandTideScript.TYPE_LAND.DOC_LEN, 2, 1.35f));
            Add(dir + "ElementLandXuong1", () => Land("ElementLandXuong1", LandTideScript.TYPE_LAND.DOC_XUONG, 2, 1.35f));
            Add(dir + "ElementLandNgangDuoi1", () => Land("ElementLandNgangDuoi1", LandTideScript.TYPE_LAND.NGANG_DUOI, 2, 1));
            Add(dir + "ElementLandNgangTren1", () => Land("ElementLandNgangTren1", LandTideScript.TYPE_LAND.NGANG_TREN, 2, 1.7f));
        }
        // The upper T pieces are registered in both folders under the same file names, such as
        // "LandElement/Map2/ElementLandLenT1".
        foreach (string dir in new[] { "LandElement/", "LandElement/Map2/" })
        {
            Add(dir + "ElementLandLenT1", () => Land("ElementLandLenT1", LandTideScript.TYPE_LAND.TREN_DOC_LEN, 2, 0.8f));
            Add(dir + "ElementLandXuongT1", () => Land("ElementLandXuongT1", LandTideScript.TYPE_LAND.TREN_DOC_XUONG, 2, 0.8f));
            Add(dir + "ElementLandNgangDuoiT1", () => Land("ElementLandNgangDuoiT1", LandTideScript.TYPE_LAND.TREN_NGANG_DUOI, 2, 0.3f));
        }
        Add("LandElement/ElementLandDe1", () => Land("ElementLandDe1", LandTideScript.TYPE_LAND.DE, 2, 0.7f));
        Add("LandElement/ElementLandDe2", () => Land("ElementLandDe2", LandTideScript.TYPE_LAND.DE, 2, 0.7f));

        // BayMin's box is a trigger centred 0.24 up, so it spans y 0 to 0.48. CotSet's box is
        // solid and centred on its origin, spanning y -1 to 1.
        Add("Bay/BayMin", () => Trap("BayMin", MoTaVatThe.TYPE_VATTHE.Bay_min, 0.89f, 0.48f, true, 0.24f));
        Add("Bay/CotSet", () => Trap("CotSet", MoTaVatThe.TYPE_VATTHE.Cot_set, 0.85f, 2, false, 0));
        Add("VatCan/HomSat", () =>
        {
            GameObject crate = Land("HomSat", LandTideScript.TYPE_LAND.NGANG_DUOI, 0.93f, 0.86f, MoTaVatThe.TYPE_VATTHE.Hom_sat);
            BoxCollider box = crate.GetComponent<BoxCollider>();
            // Unlike other land, the crate's box is recentred on its origin. A 50-mass body lets
            // physics move it.
            box.center = Vector3.zero;
            Add<Rigidbody>(crate).mass = 50;
            return crate;
        });
        Add("VatCan/ThungHoaChat", () => Land("ThungHoaChat", LandTideScript.TYPE_LAND.NGANG_DUOI, 0.85f, 1, MoTaVatThe.TYPE_VATTHE.Vat_the));

        string[] melee = { "N1", "N3", "R1", "R3", "R4", "R6", "R7", "R8", "R10", "R12", "R14" };
        string[] ranged = { "N2", "R2", "R5", "R9", "R11", "R13", "S01" };
        // Each name becomes one enemy prefab. Ranged enemies shoot with attack1, and melee ones
        // strike with it.
        foreach (string e in melee) Enemy(e, false, false);
        foreach (string e in ranged) Enemy(e, true, false);
        // Adds S1, S5, S6 and S7; S2 to S4 are skipped.
        for (int i = 1; i <= 7; i++) if (i != 2 && i != 3 && i != 4) Enemy("S" + i, false, false);
        // SU2, SU4 and SU6 are ranged, while SU1, SU3 and SU5 are melee.
        for (int i = 1; i <= 6; i++) Enemy("SU" + i, i % 2 == 0, false);
        for (int m = 1; m <= 5; m++) { Enemy("S1M" + m, false, false); Enemy("S2M" + m, true, false); }
        // All five bosses are ranged bosses.
        for (int b = 1; b <= 5; b++) Enemy("Boss" + b, true, true);

        Add("Bay/RainBom", () =>
        {
            // Reuses the scene's bomb rain, unparented. The pickup object gets an Item_MuaBom tag
            // and a trigger centred 0.5 up.
            MuaBom rain = Scenes.BombRain(null);
            GameObject pickup = rain.item;
            Add<MoTaVatThe>(pickup).typeVatThe = MoTaVatThe.TYPE_VATTHE.Item_MuaBom;
            BoxCollider box = Add<BoxCollider>(pickup);
            box.isTrigger = true;
            box.center = new Vector3(0, 0.5f, 0);
            return rain.gameObject;
        });

        // A for loop shares one variable across iterations, so each lambda copies it into id.
        // Without the copy, every builder would run with the final value, 5.
        for (int p = 1; p <= 4; p++) { int id = p; Add("P" + id, () => Player("P" + id, false)); }
        for (int v = 1; v <= 4; v++) { int id = v; Add("Vehicle" + id, () => Player("Vehicle" + id, true)); }
    }

    /// <summary>
    /// Registers a builder under a Resources path, wrapped as an asset by Engine.MakeAsset.
    /// </summary>
    static void Add(string path, Func<GameObject> build) { Engine.AddResource(path, Engine.MakeAsset(build)); }

    /// <summary>A land piece from (x, y) to (x + width, y + height), solid, which bullets hit.</summary>
    public static GameObject Land(string name, LandTideScript.TYPE_LAND type, float width, float height, MoTaVatThe.TYPE_VATTHE kind = MoTaVatThe.TYPE_VATTHE.ground)
    {
        GameObject go = Obj(name);
        Add<LandTideScript>(go).typeLand = type;
        Add<tk2dSprite>(go).size = new Vector2(width, height);
        BoxCollider box = Add<BoxCollider>(go);
        // Centring the box at half the size puts the object's position at the piece's lower-left
        // corner. For example, width 2 and height 1.35 spans x 0 to 2 and y 0 to 1.35.
        box.center = new Vector3(width / 2, height / 2, 0);
        box.size = new Vector3(width, height, 1);
        Add<MoTaVatThe>(go).typeVatThe = kind;
        return go;
    }

    static GameObject Trap(string name, MoTaVatThe.TYPE_VATTHE kind, float width, float height, bool trigger, float centerY)
    {
        GameObject go = Obj(name);
        Add<tk2dSprite>(go).size = new Vector2(width, height);
        Add<MoTaVatThe>(go).typeVatThe = kind;
        // The InfoWeapon keeps its default weapon type.
        Add<InfoWeapon>(go);
        BoxCollider box = Add<BoxCollider>(go);
        box.isTrigger = trigger;
        // The box is centred across the origin horizontally, with its height offset set by
        // centerY.
        box.center = new Vector3(0, centerY, 0);
        box.size = new Vector3(width, height, 1);
        return go;
    }

    /// <summary>A clip animator that plays its one clip once, for a hit or an explosion.</summary>
    public static tk2dSpriteAnimator Animator(string name, Transform parent, string clip, float seconds, bool play = false)
    {
        tk2dSpriteAnimator animator = Add<tk2dSpriteAnimator>(name, parent);
        // The frame count is the seconds at 30 fps, truncated: 0.5 gives 15 frames, 0.6 gives 18
        // and 0.3 gives 9.
        animator.clips.Add(new tk2dSpriteAnimationClip { name = clip, frames = (int)(seconds * 30), fps = 30 });
        animator.playAutomatically = play;
        return animator;
    }

    /// <summary>An explosion that plays and removes itself.</summary>
    public static GameObject Explosion(string name)
    {
        // The explosion is unparented and plays its 0.5 s clip "no" on its own. TuDestroy gets the
        // same 0.5 s.
        GameObject go = Animator(name, null, "no", 0.5f, true).gameObject;
        Add<TuDestroy>(go).timeDestroy = 0.5f;
        return go;
    }

    static GameObject Weapon(string name, Transform parent, InfoWeapon.TYPE_WEAPON type, MoTaVatThe.TYPE_VATTHE kind, Vector3 center, Vector3 size)
    {
        // Hitboxes start inactive; the Boss5 pieces below are switched on explicitly.
        GameObject go = Obj(name, parent, active: false);
        InfoWeapon weapon = Add<InfoWeapon>(go);
        weapon.type_weapon = type;
        Add<MoTaVatThe>(go).typeVatThe = kind;
        BoxCollider box = Add<BoxCollider>(go);
        box.isTrigger = true;
        box.center = center;
        box.size = size;
        return go;
    }

    /// <summary>A bullet that flies by MoveScript and bursts on what it hits.</summary>
    static GameObject Bullet(string name, MoTaVatThe.TYPE_VATTHE kind, float speed)
    {
        GameObject go = Obj(name);
        Add<tk2dSprite>(go).size = new Vector2(0.3f, 0.2f);
        MoveScript move = Add<MoveScript>(go);
        // Speed is equal on both axes. The direction is left to the caller, and the player shot
        // sets it to (1, 0).
        move.speed = new Vector2(speed, speed);
        Add<MoTaVatThe>(go).typeVatThe = kind;
        InfoWeapon weapon = Add<InfoWeapon>(go);
        // The burst animator does not play on its own; its 0.3 s gives 9 frames.
        weapon.collisionAnimator = Animator("burst", go.transform, "burst", 0.3f);
        BoxCollider box = Add<BoxCollider>(go);
        box.isTrigger = true;
        box.size = new Vector3(0.3f, 0.2f, 1);
        return go;
    }

    static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>();

    /// <summary>The robot's own script where the first commit has one by its name; the plain
    /// robot scripts otherwise (D2 for small robots, D3 for bosses).</summary>
    static Type Script(string name)
    {
        // Looks the type up in ControlRobot's assembly: "R3" becomes "RobotR3" and "Boss2" becomes
        // "RobotBoss2", while Boss5 is looked up under its own name. When no such type exists, the
        // lookup gives null and the fallback applies: RobotD3 for names starting with Boss, and
        // RobotD2 otherwise.
        Type t = typeof(ControlRobot).Assembly.GetType(name == "Boss5" ? "Boss5" : "Robot" + name);
        return t ?? (name.StartsWith("Boss") ? typeof(RobotD3) : typeof(RobotD2));
    }

    static void Enemy(string name, bool ranged, bool boss)
    {
        // The path adds a suffix to the name, so "R3" registers as "Enemy/R3SkeletonAnimation".
        Add("Enemy/" + name + "SkeletonAnimation", () =>
        {
            GameObject go = Obj(name);
            Add<MoTaVatThe>(go).typeVatThe = boss ? MoTaVatThe.TYPE_VATTHE.Boss_Enemy : MoTaVatThe.TYPE_VATTHE.Enemy;
            SkeletonAnimation spine = Add<SkeletonAnimation>(go);
            spine.skeletonData = new SkeletonData();
            // The attack and hit clips last 0.6 s, and death lasts 1 s.
            foreach (string clip in new[] { "attack", "attack1", "attack2", "attack3", "hit" }) spine.skeletonData.animations[clip] = 0.6f;
            spine.skeletonData.animations["dead"] = 1f;
            Add<AudioSource>(go);
            Rigidbody body = Add<Rigidbody>(go);
            body.mass = 10;
            BoxCollider box = Add<BoxCollider>(go);
            // Both boxes rest on the origin. A boss's box spans y 0 to 2 and is 1.6 wide; others
            // span y 0 to 1.2 and are 0.8 wide.
            box.center = new Vector3(0, boss ? 1 : 0.6f, 0);
            box.size = new Vector3(boss ? 1.6f : 0.8f, boss ? 2 : 1.2f, 1);
            ControlRobot robot = Add<ControlRobot>(go);
            robot.isBoss = boss;
            robot.hp = boss ? 300 : 30;
            robot.damAttack1 = boss ? 10 : 5;
            robot.damAttack2 = boss ? 15 : 8;
            // Ranged enemies attack from 5 units away, and melee enemies from 1.2.
            robot.rangeAttack1 = ranged ? 5 : 1.2f;
            if (boss) robot.tileBlock = 20;
            // The script type is known only at run time, so AddComponent<T> is closed over it by
            // reflection and invoked on the object.
            Component script = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(Script(name)).Invoke(go, null);

            // The melee type depends on the script actually added, so a name that fell back to
            // RobotD2 or RobotD3 gets CHEM.
            InfoWeapon.TYPE_WEAPON melee = MeleeType(script.GetType());
            // attack1 is a shooting hitbox with a 0.08-speed bullet for ranged enemies, and the
            // melee type otherwise. attack2 is always melee, and both use the same 2.4 by 1 box at
            // y 0.6.
            GameObject attack1 = Weapon("attack1", go.transform, ranged ? InfoWeapon.TYPE_WEAPON.BAN_XA : melee, MoTaVatThe.TYPE_VATTHE.AttackEnemy,
                new Vector3(0, 0.6f, 0), new Vector3(2.4f, 1, 1));
            if (ranged) attack1.GetComponent<InfoWeapon>().prefabBullet = Engine.MakeAsset(() => Bullet("bullet", MoTaVatThe.TYPE_VATTHE.AttackEnemy, 0.08f));
            GameObject attack2 = Weapon("attack2", go.transform, melee, MoTaVatThe.TYPE_VATTHE.AttackEnemy, new Vector3(0, 0.6f, 0), new Vector3(2.4f, 1, 1));
            // Written by name, so each value lands only where the script declares a public field
            // of that name.
            Set(script, "objectAttack1", attack1);
            Set(script, "objectAttack2", attack2);
            Set(script, "componentDie", Engine.MakeAsset(() => Explosion("die")));
            Set(script, "componentR1Die", Engine.MakeAsset(() => Explosion("die")));
            if (script is Boss5)
            {
                Boss5 boss5 = (Boss5)script;
                // Replaces the attack1 and attack2 fields just set by name with new holders. The
                // holders contain active hitboxes: a rocket launcher firing Rocket, and a 3 by 1.5
                // blade.
                boss5.objectAttack1 = Obj("attack1", go.transform);
                GameObject rocket = Weapon("rocket", boss5.objectAttack1.transform, InfoWeapon.TYPE_WEAPON.BAN_XA, MoTaVatThe.TYPE_VATTHE.AttackBossEnemy, Vector3.zero, Vector3.one);
                rocket.SetActive(true);
                rocket.GetComponent<InfoWeapon>().prefabBullet = Engine.MakeAsset(() => Rocket());
                boss5.objectAttack2 = Obj("attack2", go.transform);
                Weapon("blade", boss5.objectAttack2.transform, InfoWeapon.TYPE_WEAPON.CAN_CHIEN, MoTaVatThe.TYPE_VATTHE.AttackBossEnemy, new Vector3(0, 1, 0), new Vector3(3, 1.5f, 1)).SetActive(true);
                // The eye-shot hitbox sits 2.5 up and stays inactive, as Weapon makes it. It fires
                // 0.08-speed bullets.
                boss5.objectAttack3 = Weapon("attack3", go.transform, InfoWeapon.TYPE_WEAPON.BOSS5_BAN_TU_MAT, MoTaVatThe.TYPE_VATTHE.AttackBossEnemy, Vector3.zero, Vector3.one);
                boss5.objectAttack3.transform.localPosition = new Vector3(0, 2.5f, 0);
                boss5.objectAttack3.GetComponent<InfoWeapon>().prefabBullet = Engine.MakeAsset(() =>
                {
                    return Bullet("eyeShot", MoTaVatThe.TYPE_VATTHE.AttackBossEnemy, 0.08f);
                });
            }
            return go;
        });
    }

    /// <summary>Boss 5's rocket: it goes up, then falls from the sky and blows up on the ground.</summary>
    static GameObject Rocket()
    {
        GameObject go = Obj("rocket");
        Add<MoTaVatThe>(go).typeVatThe = MoTaVatThe.TYPE_VATTHE.AttackBossEnemy;
        InfoWeapon weapon = Add<InfoWeapon>(go);
        weapon.type_weapon = InfoWeapon.TYPE_WEAPON.BOM_BOSS5;
        weapon.collisionAnimator = Animator("burst", go.transform, "burst", 0.3f);
        // The rocket has no MoveScript. It moves only through its 20-mass body, and its 0.3 by 0.6
        // box is solid rather than a trigger.
        Add<Rigidbody>(go).mass = 20;
        Add<BoxCollider>(go).size = new Vector3(0.3f, 0.6f, 1);
        return go;
    }

    /// <summary>
    /// Chooses the weapon type from the script's type name. For example, RobotR3 gives CHAM and
    /// RobotR8 gives ATTACK_GAN_MAU, while names not listed, such as RobotN1, get CAN_CHIEN.
    /// </summary>
    static InfoWeapon.TYPE_WEAPON MeleeType(Type script)
    {
        string n = script.Name;
        if (n == "RobotR2" || n == "RobotR3" || n == "RobotR13" || n == "RobotR14") return InfoWeapon.TYPE_WEAPON.CHAM;
        if (n == "RobotR4" || n == "RobotR5" || n == "RobotR6" || n == "RobotR7") return InfoWeapon.TYPE_WEAPON.STRIKE;
        if (n == "RobotR8" || n == "RobotR9" || n == "RobotS01") return InfoWeapon.TYPE_WEAPON.ATTACK_GAN_MAU;
        if (n == "RobotR10" || n == "RobotR11" || n == "RobotR12") return InfoWeapon.TYPE_WEAPON.BINH_THUONG;
        // This covers the fallback scripts RobotD2 and RobotD3.
        if (n.StartsWith("RobotD")) return InfoWeapon.TYPE_WEAPON.CHEM;
        return InfoWeapon.TYPE_WEAPON.CAN_CHIEN;
    }

    static void Set(object script, string field, object value)
    {
        // GetField with no flags finds only public fields. When the field is absent, nothing is
        // written.
        System.Reflection.FieldInfo f = script.GetType().GetField(field);
        if (f != null) f.SetValue(script, value);
    }

    /// <summary>A hero (P1 to P4) or a vehicle that shoots (Vehicle1 to Vehicle4): ControlPlayer with
    /// its body, feelers, weapons and the effects its items show. A vehicle's weapons sit ahead of it,
    /// where its shots leave from.</summary>
    static GameObject Player(string name, bool vehicle)
    {
        GameObject go = Obj(name);
        Add<MoTaVatThe>(go).typeVatThe = MoTaVatThe.TYPE_VATTHE.Player;
        Rigidbody body = Add<Rigidbody>(go);
        body.mass = 40;
        // The capsule is centred 0.6 up with a height of 1.2, so its bottom rests on the object's
        // origin.
        CapsuleCollider capsule = Add<CapsuleCollider>(go);
        capsule.radius = 0.3f;
        capsule.height = 1.2f;
        capsule.center = new Vector3(0, 0.6f, 0);
        Add<BoxRaycasting>(go);
        SkeletonAnimation spine = Add<SkeletonAnimation>(go);
        spine.skeletonData = new SkeletonData();
        foreach (string clip in new[] { "attack1", "attack2", "hit" }) spine.skeletonData.animations[clip] = 0.6f;
        Add<PlayerSke>(go);
        LandBac bac = Add<LandBac>(go);
        bac.objectBong = Obj("bong", go.transform, active: false);
        ControlPlayer player = Add<ControlPlayer>(go);
        player.speed = new Vector2(4, 4);
        player.hp = player.fullHp = 100;
        player.damAttack = player.damAttackThuc = 10;
        player.timeFreezeAttack = 0.3f;
        player.timeFreezeHit = 1;
        // The vehicle flag also marks the player as a shooter, which is what switches its weapons
        // below to BAN_XA.
        player.isNguoiMayBanXa = vehicle;
        player.speedAttack = 1;
        // The animation messages go to the player's own object, where PlayerSke is also added.
        player.sendMessageTarget = go;
        player.SendMessageAttackDamThangMethodName = "skeAttackDamThang";
        player.SendMessageAttackDamLenMethodName = "skeAttackDamLen";
        player.SendMessageMoveMethodName = "skeMove";
        player.SendMessageHitMethodName = "skeHit";
        player.SendMessageBlockMethodName = "skeBlock";
        player.componentDie = Engine.MakeAsset(() => Explosion("playerDie"));

        player.attackThang = Obj("attackThang", go.transform);
        // One spark asset is shared by both horizontal hitboxes' impact points.
        GameObject effect = Engine.MakeAsset(() => Explosion("spark"));
        // A shot outruns its vehicle (up to 17.8 a second): the police cars' (1, 2) moves by its
        // speed a frame, the monsters' (3, 4) by three times it.
        float shotSpeed = name == "Vehicle3" || name == "Vehicle4" ? 0.15f : 0.4f;
        // Only vehicles get a shot; a hero's hitboxes keep a null prefabBullet. Both hitboxes
        // share the one shot asset.
        GameObject shot = vehicle ? Engine.MakeAsset(() =>
        {
            GameObject b = Bullet("playerShot", MoTaVatThe.TYPE_VATTHE.AttackPlayer, shotSpeed);
            b.GetComponent<MoveScript>().direction = new Vector2(1, 0);
            return b;
        }) : null;
        foreach (string hit in new[] { "attackNgang1", "attackNgang2" })
        {
            // Both versions put the hit area at (0.8, 0.6). A hero offsets the box from a weapon
            // at the origin. A vehicle moves the weapon object itself there, so its shots start
            // ahead of it.
            GameObject weapon = Weapon(hit, player.attackThang.transform, vehicle ? InfoWeapon.TYPE_WEAPON.BAN_XA : InfoWeapon.TYPE_WEAPON.NORMAL,
                MoTaVatThe.TYPE_VATTHE.AttackPlayer, vehicle ? Vector3.zero : new Vector3(0.8f, 0.6f, 0), new Vector3(1.2f, 1, 1));
            if (vehicle) weapon.transform.localPosition = new Vector3(0.8f, 0.6f, 0);
            InfoWeapon info = weapon.GetComponent<InfoWeapon>();
            info.prefabBullet = shot;
            info.diemEffectVaCham = Add<DiemEffectVaCham>(weapon);
            info.diemEffectVaCham.effectVaCham = effect;
        }
        // The jump hitbox is 1.4 square and centred at (0.3, 0.9).
        player.attackJump = Weapon("attackJump", go.transform, InfoWeapon.TYPE_WEAPON.NORMAL, MoTaVatThe.TYPE_VATTHE.AttackPlayer,
            new Vector3(0.3f, 0.9f, 0), new Vector3(1.4f, 1.4f, 1));
        player.objectCheckLandT = Obj("objectCheckLandT", go.transform);

        // The item effect holds three clips, blood, attack and shield, each 15 frames at 30 fps,
        // or 0.5 s. It starts hidden.
        tk2dSpriteAnimator items = Animator("effectUseItem", go.transform, "blood", 0.5f);
        items.clips.Add(new tk2dSpriteAnimationClip { name = "attack", frames = 15, fps = 30 });
        items.clips.Add(new tk2dSpriteAnimationClip { name = "shield", frames = 15, fps = 30 });
        items.gameObject.SetActive(false);
        player.objectEffectUseItem = items.gameObject;
        player.objectEffectUseSpeed = Obj("effectSpeed", go.transform, active: false);
        player.objectEffectUseAttack1 = Obj("effectAttack1", go.transform, active: false);
        player.objectEffectUseAttack2 = Obj("effectAttack2", go.transform, active: false);
        player.objectEffectUseBlock = Obj("effectShield", go.transform, active: false);
        return go;
    }
}
