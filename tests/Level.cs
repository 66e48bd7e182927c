using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>Starting a level as map select does, and reading what the level's objects hold.</summary>
public static class Level
{
    /// <summary>The level of that map, quest and level, on a save with these values.</summary>
    public static Session Start(int map, CreateMapDuoiDat.MODEL_GAME model, int lv = 1, params string[] saved)
    {
        return Start(map, model, lv, null, saved);
    }

    /// <summary>The same, with the items chosen in the shop (the title clears them).</summary>
    public static Session Start(int map, CreateMapDuoiDat.MODEL_GAME model, int lv, int[] items, params string[] saved)
    {
        List<string> all = new List<string> { "DAY_GAME=2", "COUNT_TUTORIAL=-1" };
        all.AddRange(saved);
        Session s = new Session(all.ToArray());
        if (items != null)
        {
            ControlCreate.idItem1 = items[0];
            ControlCreate.idItem2 = items[1];
            ControlCreate.idItem3 = items[2];
        }
        CreateMapDuoiDat.indexMap1 = map;
        CreateMapDuoiDat.lvMap = lv;
        CreateMapDuoiDat.modelGame = model;
        s.Load("testSpine");
        return s;
    }

    public static ControlPlayer Player { get { return ControlCreate.player.GetComponent<ControlPlayer>(); } }

    public static void MovePlayer(float x, float y)
    {
        ControlCreate.player.transform.position = new Vector3(x, y, 0);
    }

    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    /// <summary>The shown enemies, live ones only.</summary>
    public static List<ControlRobot> Enemies()
    {
        List<ControlRobot> list = new List<ControlRobot>();
        foreach (GameObject e in CreateMapDuoiDat.Instance.arrEnemyShow) if (e.activeSelf) list.Add(e.GetComponent<ControlRobot>());
        return list;
    }

    /// <summary>Puts a prefab of the level's Resources into the level at (x, y).</summary>
    public static GameObject Place(string path, float x, float y)
    {
        GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;
        go.transform.parent = CreateMapDuoiDat.Instance.parentLandTide.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }
}
