/*
 * Plain data records for level-up experience thresholds, per-level stat and skill point gains,
 * stage messages, stage entry requirements and monster spawn positions, with no behaviour of their
 * own.
 */
using Json;
using UnityEngine;

public class Need_LevelUpExp
{
    public int Level;
    public int NeedExp;
}

public class Add_LevelUpStat
{
    public int Str;
    public int Dex;
    public int Wis;
    public int SkillPoint;
}

public class StageMessage
{
    public string Name;
    public bool Position;
    public string Message;
}

public class StageJoinInfo
{
    public string StageName;
    public int NeedLevel;
    public int StageNumber;
}

public class MonsterInitInfo
{
    public int MonsterIndex;
    public int Zenx;
    public int Zeny;
}
