/*
 * Skill data types: SkillSocket pairs an option type with a level and a value, SkillListInfo
 * groups one skill's sockets and counters, and SkillListComponent holds those entries.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class SkillSocket
{
    public SkillOptionType Option;
    public int Level;
    public int Value;
}

public class SkillListInfo
{
    public int SkillID;
    public string SkillName;
    /// <summary>
    /// Both SkillLevel and Frequency start at 1 rather than 0 when an entry is created.
    /// </summary>
    public int SkillLevel = 1;
    public int Frequency = 1;
    public SkillSocket[] Socket;
    public SkillOptionType[] LockSocket;
    public int decFrequency;
}

[Game]
public class SkillListComponent : IComponent
{
    public List<SkillListInfo> SkillList;
}
