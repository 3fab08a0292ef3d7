using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Game tables, read once each from Resources/Data/&lt;class name&gt;.json. A lookup of an unknown ID
/// returns null. Entries are shared, so a caller that writes into one changes the table.
/// </summary>
public static class InGameDataManager
{
    /// <summary>
    /// Stage loop length for System_CreateMonster's loop bonus.
    /// </summary>
    public const int loopStage = 5;

    static readonly Dictionary<Type, object> tables = new Dictionary<Type, object>();

    static T[] Table<T>()
    {
        if (!tables.TryGetValue(typeof(T), out object table))
        {
            TextAsset textAsset = (TextAsset)Resources.Load("Data/" + typeof(T).Name, typeof(TextAsset));
            table = JsonConvert.DeserializeObject<T[]>(textAsset.text);
            tables[typeof(T)] = table;
        }
        return (T[])table;
    }

    public static StageInfo[] stageInfos => Table<StageInfo>();

    /// <summary>
    /// The saved account in persistentDataPath, or a new one when there is no save.
    /// </summary>
    public static AccountInfo AccountInfoLoad()
    {
        string path = Application.persistentDataPath + "/AccountInfo.json";
        if (File.Exists(path))
        {
            return JsonConvert.DeserializeObject<AccountInfo>(File.ReadAllText(path));
        }
        return new AccountInfo();
    }

    public static Loader_PlayerInfo[] PlayerLoad()
    {
        return Table<Loader_PlayerInfo>();
    }

    public static void SkillLoad()
    {
        Table<Loader_SkillInfo>();
    }

    /// <summary>
    /// One clone per monster of the wave that the stage lists at position wave, placed at its tile.
    /// </summary>
    public static List<Loader_MonsterInfo> MonsterLoad(int stage, int wave)
    {
        WaveInfo waveInfo = GetWave(GetStage(stage).WaveIndexList[wave]);
        return waveInfo.Monsters.Select(m => GetMonsterInfo(m.MonsterIndex, m.Zenx, m.Zeny)).ToList();
    }

    public static Loader_SkillInfo GetSkill(int skillID)
    {
        return Table<Loader_SkillInfo>().FirstOrDefault(s => s.ID == skillID);
    }

    public static Loader_PlayerInfo GetPlayerInfo(int playerID)
    {
        return Table<Loader_PlayerInfo>().FirstOrDefault(p => p.ID == playerID);
    }

    public static Loader_MonsterInfo GetMonsterInfo(int monsterID)
    {
        return Table<Loader_MonsterInfo>().FirstOrDefault(m => m.ID == monsterID);
    }

    /// <summary>
    /// A copy of the table entry placed at tile (zenX, zenY), which the caller may change.
    /// </summary>
    public static Loader_MonsterInfo GetMonsterInfo(int monsterID, int zenX, int zenY)
    {
        Loader_MonsterInfo info = GetMonsterInfo(monsterID);
        if (info == null) return null;

        Loader_MonsterInfo clone = (Loader_MonsterInfo)info.Clone();
        clone.ZenX = zenX;
        clone.ZenY = zenY;
        return clone;
    }

    public static Loader_RuneInfo GetRune(SkillOptionType option)
    {
        return Table<Loader_RuneInfo>().FirstOrDefault(r => r.Option == option);
    }

    public static Loader_RuneInfo GetRune(int itemID)
    {
        return Table<Loader_RuneInfo>().FirstOrDefault(r => r.ID == itemID);
    }

    public static EquipmentCommon GetEquipment(int itemID)
    {
        return Table<EquipmentCommon>().FirstOrDefault(e => e.ID == itemID);
    }

    public static DropItemGroup GetDropItemGroup(int dropIndex)
    {
        return Table<DropItemGroup>().FirstOrDefault(d => d.DropIndex == dropIndex);
    }

    public static StageInfo GetStage(int stageNumber)
    {
        return Table<StageInfo>().FirstOrDefault(s => s.StageNumber == stageNumber);
    }

    public static StageJoinInfo GetStageJoin(int stageNumber)
    {
        return Table<StageJoinInfo>().FirstOrDefault(s => s.StageNumber == stageNumber);
    }

    public static WaveInfo GetWave(int waveNumber)
    {
        return Table<WaveInfo>().FirstOrDefault(w => w.WaveNumber == waveNumber);
    }

    /// <summary>
    /// The highest level whose NeedExp the given experience reaches.
    /// </summary>
    public static int GetLevelByExp(int exp)
    {
        return Table<Need_LevelUpExp>().Where(l => exp >= l.NeedExp).Max(l => l.Level);
    }
}
