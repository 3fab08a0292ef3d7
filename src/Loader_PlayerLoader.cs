/*
 * A roster entry keeps a saved copy of one character's stats, skills and equipment, and moves that
 * data to and from the live GameEntity with the same EntityID. OnMergedToStat pulls from the
 * entity into this entry, before saving and after a job change; OnMergedToEntity pushes the saved
 * values back onto the entity. ResourceMoneyInfo and EquipmentCommon are plain data, the latter
 * also used as a holder for summed equipment stats.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PlayerCharacterInfo
{
    public SkillListComponent skills = new SkillListComponent();
    public List<Int32> mySkillIDs = new List<Int32>();
    public int EntityID;
    public int JobID;
    public string JobName;
    public double RezenTime;
    public List<EquipmentCommon> EquipInfo = new List<EquipmentCommon>();
    public CharacterStatComponent Stat;

    /// <summary>
    /// Returns the first Weapon-type equipment, or null when none is worn.
    /// </summary>
    public EquipmentCommon GetWeaponInfo()
    {
        return(EquipInfo.Where(e => e.EquipType == EquipType.Weapon).FirstOrDefault());
    }

    /// <summary>
    /// Stat must be set when the entity has CharacterStat. The skill list is assigned by reference,
    /// so entity and entry then share one list.
    /// </summary>
    public void OnMergedToEntity()
    {
        GameEntity entity = EntityGenerator.GetEntity(EntityID);

        if (entity == null) return;
        if (entity.hasCharacterStat)
        {
            entity.ReplaceCharacterStat(Stat.LoaderID, Stat.AttackSpeed, Stat.AttackRange, Stat.ChargeCoolTime, Stat.MaxAttackCooltime, Stat.MaxHP, Stat.MinHP, Stat.CriticalProb, Stat.PysicalDamage, Stat.MagicalDamage, Stat.PysicalDefense, Stat.MagicalDefense, Stat.Level, Stat.Str, Stat.Dex, Stat.Wis, Stat.Exp, Stat.AIMoveOption);
        }
        if (entity.hasSkillList && skills != null)
        {
            entity.skillList.SkillList = skills.SkillList;
        }
    }

    /// <summary>
    /// Returns null and leaves this entry unchanged when no entity has this EntityID.
    /// </summary>
    public GameEntity OnMergedToStat()
    {
        GameEntity entity = EntityGenerator.GetEntity(EntityID);

        if (entity == null) return (null);
        if (entity.hasCharacterStat)
        {
            // Created on first use; its fields are then copied one by one, so Stat stays a
            // separate object from the component.
            if (Stat == null)
            {
                Stat = new CharacterStatComponent();
            }
            Stat.AIMoveOption = entity.characterStat.AIMoveOption;
            Stat.AttackRange = entity.characterStat.AttackRange;
            Stat.AttackSpeed = entity.characterStat.AttackSpeed;
            Stat.ChargeCoolTime = entity.characterStat.ChargeCoolTime;
            Stat.CriticalProb = entity.characterStat.CriticalProb;
            Stat.Dex = entity.characterStat.Dex;
            Stat.Exp = entity.characterStat.Exp;
            Stat.Level = entity.characterStat.Level;
            Stat.LoaderID = entity.characterStat.LoaderID;
            Stat.MagicalDamage = entity.characterStat.MagicalDamage;
            Stat.MagicalDefense = entity.characterStat.MagicalDefense;
            Stat.MaxAttackCooltime = entity.characterStat.MaxAttackCooltime;
            Stat.MaxHP = entity.characterStat.MaxHP;
            Stat.MinHP = entity.characterStat.MinHP;
            Stat.PysicalDamage = entity.characterStat.PysicalDamage;
            Stat.PysicalDefense = entity.characterStat.PysicalDefense;
            Stat.Str = entity.characterStat.Str;
            Stat.Wis = entity.characterStat.Wis;
        }
        if (entity.hasSkillList && skills != null)
        {
            // Assigned by reference, so later changes to the entity's skills also show up here.
            skills.SkillList = entity.skillList.SkillList;
        }
        if (entity.hasTargetID)
        {
            // Also clears the entity's current target, so every call, including each Save, drops
            // it.
            entity.targetID.ID = -1;
        }

        return(entity);
    }
}

public class ResourceMoneyInfo
{
    public int Gold = 0;
    public int Gem = 0;
    public int Apple = 0;
}

/// <summary>
/// EquipType is what GetWeaponInfo filters on; ID is returned to the account's EquipIDs when a job
/// changes; eight of the stat fields are summed by GetEquipmentTotalAddStat.
/// </summary>
public class EquipmentCommon
{

    public int ID { get; set; }
    public EquipType EquipType { get; set; }
    public BaseJob Basejob { get; set; }
    public string Name { get; set; }
    public string SpriteName { get; set; }
    public int Str { get; set; }
    public int Dex { get; set; }
    public int Wis { get; set; }
    public int HP { get; set; }
    public int Speed { get; set; }
    public int AttackSpeed { get; set; }
    public int PhysicalDamage { get; set; }
    public int MagicalDamage { get; set; }
    public int SkillID { get; set; }
    public int CoolTime { get; set; }
    public int AttackRange { get; set; }
    public int Gold { get; set; }
}
