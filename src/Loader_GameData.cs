/*
 * Plain data classes for runes, skills, per-level growth, player jobs and monsters, with defaults
 * for fields the data may leave out. AccountInfo reads rune base and Delta stats when summing
 * socket bonuses, and reads a player job's stats, skill tree, base job and movement option when
 * building or sorting characters. None of these classes holds logic except the shallow Clone on
 * monster info.
 */
using Json;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Str, Dex and Wis are a rune's level-1 bonus and the Delta fields are added once per level above
/// 1. GetRuneTotalAddStat also uses a new instance as a totals holder with only Str, Dex and Wis
/// filled.
/// </summary>
public class Loader_RuneInfo
{
    public int ID;
    public string Name;
    public SkillOptionType Option;
    public int Value;
    public int Price;
    public int Level;
    public int Str;
    public int Dex;
    public int Wis;
    public int DeltaStr;
    public int DeltaDex;
    public int DeltaWis;

    public int NeedGold;
    public int NeedAmount;

}
/// <summary>
/// Sockets is handed to each new skill entry when a character changes job.
/// </summary>
public class Loader_SkillInfo
{
    public int ID;
    public string Name;
    public string Description;
    public Prefab SkillImage;
    public bool IsMoveSkill;
    public float MoveSpeed;
    public int DestroyTime;
    public int TickDamageTime;
    public int SkillRange;
    public int CoolTime;
    /// <summary>
    /// Defaults to 1 when the data leaves it out.
    /// </summary>
    public int MultipleCreate = 1;
    public int HitRange;
    public bool IsSummon = false;
    public bool IsSummonGuard = false;
    public int SummonNumber = 0;
    public SkillSocket[] Sockets;
    public SkillOptionType[] LockSockets;
    public bool TargetCreate = false;
    public int StartDir;
    public int EndDir;
    public double PhysicalDamagePercent;
    public double MagicalDamagePercent;
    public double LevelPhysicalPercent;
    public double LevelMasicalPercent;
    public int CreateOffsetRange = 0;
    public bool IsTeamTarget = false;
    public bool IsHeal = false;
    public int HitCreateSkillID = -1;
    public bool ChildSkill = false;
    public int ChildSkillX = 0;
    public int ChildSkillY = 0;
    public string IconPath;
    public string IconImage;
}
/// <summary>
/// Per-level growth values, all zero by default; the doubles are set from float literals, which
/// widen to 0.0.
/// </summary>
public class DeltaStat
{
    public int DeltaHP = 0;
    public int DeltaStr = 0;
    public int DeltaDex = 0;
    public int DeltaWis = 0;
    public double DeltaPhysicalDamage = 0.0f;
    public double DeltaMagicalDamage = 0.0f;
    public double DeltaCriticalProb = 0.0f;
}
/// <summary>
/// A player job definition. JobChange builds the entity's movement AI, battle AI and stats from it,
/// with AIMoveOption cast to AIMoveType, and SetCharacterInfo orders the roster by Basejob.
/// </summary>
public class Loader_PlayerInfo
{
    public int ID { get; set; }
    public string Name { get; set; }
    public int ZenX { get; set; }
    public int ZenY { get; set; }
    public Prefab PlayerImage { get; set; }
    public Prefab ChargeEffect { get; set; }
    public float AIResetTime { get; set; }
    public float MoveSpeed { get; set; }
    public int OffenseChangeRange { get; set; }
    public int AttackRange { get; set; }
    public double AttackSpeed { get; set; }
    public double AttackCooltime { get; set; }
    public int HP { get; set; }
    public double PhysicalDamage { get; set; }
    public double MagicalDamage { get; set; }
    public double PhysicalDefense { get; set; }
    public double MagicalDefense { get; set; }
    public double CriticalProb { get; set; }
    public int Level { get; set; }
    public int Str { get; set; }
    public int Dex { get; set; }
    public int Wis { get; set; }
    public int Exp { get; set; }
    /// <summary>
    /// Each entry's SkillID is looked up in game data to give the new job's starting skills.
    /// </summary>
    public List<SkillTree> SkillTrees { get; set; }

    public int DeltaHP { get; set; }
    public int DeltaStr { get; set; }
    public int DeltaDex { get; set; }
    public int DeltaWis { get; set; }
    public double DeltaPhysicalDamage { get; set; }
    public double DeltaMagicalDamage { get; set; }
    public double DeltaCriticalProb { get; set; }

    public int AIMoveOption { get; set; }

    public BaseJob Basejob { get; set; }
    public int tier { get; set; }
    public int NeedMoney { get; set; }
    public int NeedLevel { get; set; }

    public string IconPath { get; set; }
    public string IconImage { get; set; }
}

public class MonsterSkillInfo
{
    public int SkillID;
    /// <summary>
    /// Defaults to 1 when the data leaves it out.
    /// </summary>
    public int Frequency = 1;
}

public class Loader_MonsterInfo
{
    public int ID { get; set; }
    public string Name { get; set; }
    public int ZenX { get; set; }
    public int ZenY { get; set; }
    public Prefab MonsterImage { get; set; }
    public Prefab ChargeEffect { get; set; }
    public float AIResetTime { get; set; }
    public float MoveSpeed { get; set; }
    public int OffenseChangeRange { get; set; }
    public int AttackRange { get; set; }
    public double AttackSpeed { get; set; }
    public double AttackCooltime { get; set; }
    public int HP { get; set; }
    public double PhysicalDamage { get; set; }
    public double MagicalDamage { get; set; }
    public double PhysicalDefense { get; set; }
    public double MagicalDefense { get; set; }
    public int Level { get; set; }
    public int Str { get; set; }
    public int Dex { get; set; }
    public int Wis { get; set; }
    public int Exp { get; set; }
    public List<MonsterSkillInfo> SkillInfos { get; set; }
    public int DropIndex { get; set; }
    public int AIMoveOption { get; set; }

    /// <summary>
    /// MemberwiseClone is shallow, so the clone and the original share the same SkillInfos list.
    /// </summary>
    public object Clone()
    {
        return MemberwiseClone();
    }
}
