/*
 * Keeps the player's account state (inventories, stage progress, the roster of characters in use,
 * loose equipment IDs, money and first-time flags) and keeps that roster in step with the game
 * entities that share each character's EntityID. Most character work goes through GetUseCharacter,
 * so stat totals, selection and job change all look up roster entries by entity ID. JobChange
 * returns the character's equipment to EquipIDs, swaps the roster entry through
 * RemoveCharacterInfo and SetCharacterInfo, rebuilds the entity's components from the new job,
 * then calls System_PlayerInit.StageSelect. Save first pulls each live entity's stats back with
 * OnMergedToStat, then writes the whole object as JSON.
 */
using Json;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;


public class AccountInfo
{
    public PlayerInventory CacheInventory = new PlayerInventory();
    public PlayerInventory SaveInventory = new PlayerInventory();
    public PlayerInventory SkillInventory = new PlayerInventory();
    public int StageMax = 0;
    public int StageNumber = 0;
    public int WaveNumber = 0;
    public bool IsAutoMoving = true;
    public List<PlayerCharacterInfo> UseCharacters = new List<PlayerCharacterInfo>();
    public List<PlayerCharacterInfo> GetCharacters = new List<PlayerCharacterInfo>();
    public List<Int32> EquipIDs = new List<Int32>();
    public int SelectPlayerArrayIndex = 0;
    public int SelectEntityID = 0;
    public string StartCharacterName = string.Empty;
    public ResourceMoneyInfo moneyInfo = new ResourceMoneyInfo();
    public bool isEndingAccount = false;
    public bool isFirstStageClear = false;
    public bool isFirstEquipDrop = false;
    public bool isFirstRuneDrop = false;
    public bool isFirstBattle = false;
    public bool isFirstDie = false;
    public List<int> notFirstStageIndexs = new List<int>();

    /// <summary>
    /// Returns true once StageID has been recorded before; otherwise records it and returns false,
    /// so the first call for a stage gives false and every later call gives true.
    /// </summary>
    public bool IsFirstStage(int StageID)
    {
        if (notFirstStageIndexs.Any(a => a == StageID)) return true;

        notFirstStageIndexs.Add(StageID);
        return (false);
    }

    // Data Useful Methods
    public List<PlayerCharacterInfo> LiveCharacters()
    {
        // A character with a positive RezenTime is left out; zero or below counts as live.
        return (UseCharacters.Where(u => u.RezenTime <= 0).ToList());
    }

    /// <summary>
    /// Sums rune Str/Dex/Wis over every socket of every skill of TargetID; an unknown or -1 target
    /// yields all zeros.
    /// </summary>
    public Loader_RuneInfo GetRuneTotalAddStat(int TargetID)
    {
        Loader_RuneInfo RuneAddStat = new Loader_RuneInfo();

        if (TargetID == -1) return(RuneAddStat);
        PlayerCharacterInfo targetInfo = GetUseCharacter(TargetID);
        if (targetInfo == null) return(RuneAddStat);

        foreach (var skill in targetInfo.skills.SkillList)
        {
            // Skills with no socket array add nothing.
            if (skill.Socket == null) continue;
            foreach (var runeInfo in skill.Socket)
            {
                var RuneType = runeInfo.Option;
                var Level = runeInfo.Level;
                var rune = InGameDataManager.GetRune(RuneType);
                // Each rune adds its base value plus one Delta per level above 1: base Str 5,
                // DeltaStr 2, Level 3 gives 5 + 2*2 = 9, and Level 1 adds only the base.
                RuneAddStat.Str = RuneAddStat.Str + rune.Str + (rune.DeltaStr * (Level - 1));
                RuneAddStat.Dex = RuneAddStat.Dex + rune.Dex + (rune.DeltaDex * (Level - 1));
                RuneAddStat.Wis = RuneAddStat.Wis + rune.Wis + (rune.DeltaWis * (Level - 1));
            }
        }

        return(RuneAddStat);
    }

    /// <summary>
    /// Sums eight stats over every equipment of the character; -1 or an entity ID not in the roster
    /// returns a new EquipmentCommon whose fields stay at their defaults.
    /// </summary>
    public EquipmentCommon GetEquipmentTotalAddStat(int TargetID)
    {
        EquipmentCommon EquipAddStat = new EquipmentCommon();

        if (TargetID == -1) return(EquipAddStat);
        PlayerCharacterInfo targetInfo = GetUseCharacter(TargetID);
        if (targetInfo == null) return(EquipAddStat);

        foreach (var equipInfo in targetInfo.EquipInfo)
        {
            EquipAddStat.Str += equipInfo.Str;
            EquipAddStat.Dex += equipInfo.Dex;
            EquipAddStat.Wis += equipInfo.Wis;
            EquipAddStat.HP += equipInfo.HP;
            EquipAddStat.Speed += equipInfo.Speed;
            EquipAddStat.AttackSpeed += equipInfo.AttackSpeed;
            EquipAddStat.PhysicalDamage += equipInfo.PhysicalDamage;
            EquipAddStat.MagicalDamage += equipInfo.MagicalDamage;
        }

        return (EquipAddStat);
    }

    /// <summary>
    /// Compares against the number of distinct item keys in CacheInventory, not the total amount,
    /// so a caller can pass a count it saw earlier to detect added or removed keys.
    /// </summary>
    public bool IsChangeInventoryList(int Count)
    {
        if (CacheInventory.ItemInfos.Count() == Count) return (false);
        return (true);
    }

    /// <summary>
    /// Keys combine name and level, e.g. ("Sword", 3) becomes "Sword_3". Only CacheInventory
    /// changes. Returns false for a zero Amount or for a negative Amount on a key that is not held.
    /// </summary>
    public bool InventoryAdd(string ItemName, int level, int Amount)
    {
        int itemCount = 0;
        string itemKey = ItemName + "_" + level;

        if (Amount == 0) return(false);
        if (Amount > 0)
        {
            if (CacheInventory.ItemInfos.TryGetValue(itemKey, out itemCount))
            {
                CacheInventory.ItemInfos[itemKey] = itemCount + Amount;
            }
            else
            {
                CacheInventory.ItemInfos[itemKey] = Amount;
            }
        }
        else if (Amount < 0)
        {
            if (CacheInventory.ItemInfos.TryGetValue(itemKey, out itemCount))
            {
                CacheInventory.ItemInfos[itemKey] = itemCount + Amount;
            }
            else
            {
                return (false);
            }

            // Holding 2 and adding -5 gives -3, so the key is removed instead of keeping a zero or
            // negative count.
            if (CacheInventory.ItemInfos[itemKey] <= 0)
            {
                CacheInventory.ItemInfos.Remove(itemKey);
            }
        }

        return (true);
    }

    /// <summary>
    /// The flag flips even with an empty roster; only the selected entity's aiMoveTouch is updated,
    /// set to the opposite of IsAutoMoving.
    /// </summary>
    public void AutoChange()
    {
        IsAutoMoving = !(IsAutoMoving);

        if (!IsActiveCharacters()) return;

        var userEntity = EntityGenerator.GetEntity(SelectEntityID);
        if (userEntity != null && userEntity.hasAIBattle) userEntity.aIBattle.aiMoveTouch = !(IsAutoMoving);
    }

    public int[] GetUseCharacterIDs()
    {
        return UseCharacters.Select(u => u.EntityID).ToArray();
    }

    public bool IsActiveCharacters()
    {
        if (UseCharacters.Count() == 0) return (false);
        else return(true);
    }
       
    /// <summary>
    /// Returns null when no roster entry has this EntityID.
    /// </summary>
    public PlayerCharacterInfo GetUseCharacter(int EntityID)
    {
        var info = UseCharacters.Where(u => u.EntityID == EntityID).FirstOrDefault();

        return (info);
    }

    /// <summary>
    /// Returns null when the roster is empty or SelectEntityID is not in it.
    /// </summary>
    public string GetSelectCharacterName()
    {
        if (!IsActiveCharacters()) return (null);
        var info = GetUseCharacter(SelectEntityID);
        if (info == null) return (null);

        return (info.JobName);
    }

    public void JobChange(int EntityID, int JobID, int SelectedSkillID)
    {
        GameEntity selectEntity = EntityGenerator.GetEntity(EntityID);

        // Only the entity is checked here; EntityID must also be in UseCharacters, since its
        // roster entry is used straight away.
        if (selectEntity == null) return;
        List<SkillListInfo> BeforeSkillList = GetUseCharacter(EntityID).skills.SkillList;
        List<int> BeforeSkillIDList = GetUseCharacter(EntityID).mySkillIDs;

        // This is the same list object later assigned to newInfo.mySkillIDs, so the chosen skill
        // stays in the character's learned IDs.
        BeforeSkillIDList.Add(SelectedSkillID);

        // The kept skills are copied into a separate list before the new skill list is cleared,
        // because the old and new SkillList can be the same list object after OnMergedToStat has
        // linked them to the entity.
        List<SkillListInfo> NowSkillList = new List<SkillListInfo>();
        foreach (var e in BeforeSkillList)
        {
            if (BeforeSkillIDList.Contains(e.SkillID)) NowSkillList.Add(e);
        }
        PlayerCharacterInfo info = GetUseCharacter(EntityID);
        // Unequips everything: each equipment ID goes back to the account held in
        // System_PlayerInit.g_AccountInfo before EquipInfo is emptied.
        foreach (var equip in info.EquipInfo)
        {
            System_PlayerInit.g_AccountInfo.EquipIDs.Add(equip.ID);
        }
        info.EquipInfo.Clear();
        
        // Re-adding with sort true puts the new entry back in base-job order in the roster.
        RemoveCharacterInfo(EntityID);
        Loader_PlayerInfo LoaderInfo = InGameDataManager.GetPlayerInfo(JobID);
        SetCharacterInfo(EntityID, LoaderInfo.Name, LoaderInfo.ID, true);
        PlayerCharacterInfo newInfo = GetUseCharacter(EntityID);
        GameEntity newEntity = EntityGenerator.GetEntity(newInfo.EntityID);
        
        // Only UseSkillIndex is checked before removal; the other four components must already be
        // on the entity.
        if (newEntity.hasUseSkillIndex) newEntity.RemoveUseSkillIndex();
        newEntity.RemoveCharacterStat();
        newEntity.RemoveCharacterType();
        newEntity.RemoveAIBattle();
        newEntity.RemoveAIMove();

        newEntity.AddCharacterType(CharacterType.Player);
        EntityModel.AIMoveEntityModel(newEntity, (AIMoveType)LoaderInfo.AIMoveOption, LoaderInfo.AIResetTime, LoaderInfo.MoveSpeed);
        EntityModel.AIBattleEntityModel(newEntity, AIBattleType.AI_Offensive, 0, LoaderInfo.OffenseChangeRange);
        // Charge cooltime and critical chance start at 0, AttackCooltime fills the max attack
        // cooltime, and both HP slots get the job's base HP.
        newEntity.AddCharacterStat(LoaderInfo.ID, LoaderInfo.AttackSpeed, LoaderInfo.AttackRange, 0d, LoaderInfo.AttackCooltime, LoaderInfo.HP, LoaderInfo.HP, 0d, LoaderInfo.PhysicalDamage, LoaderInfo.MagicalDamage, LoaderInfo.PhysicalDefense, LoaderInfo.MagicalDefense, LoaderInfo.Level, LoaderInfo.Str, LoaderInfo.Dex, LoaderInfo.Wis, LoaderInfo.Exp, LoaderInfo.AIMoveOption);
        // Copies the fresh component values into newInfo.Stat and returns the entity for the same
        // EntityID.
        newEntity = newInfo.OnMergedToStat();

        List<SkillListInfo> newSkillList = newInfo.skills.SkillList;
        // After OnMergedToStat this list can be the entity's own skill list, so clearing and
        // refilling it changes the entity's skills in place: new job skills first, then the kept
        // ones.
        newSkillList.Clear();
        foreach (var e in LoaderInfo.SkillTrees)
        {
            string name = InGameDataManager.GetSkill(e.SkillID).Name;
            newSkillList.Add(new SkillListInfo { SkillID = e.SkillID, SkillName = name, Socket = InGameDataManager.GetSkill(e.SkillID).Sockets });
        }

        newInfo.mySkillIDs = BeforeSkillIDList;
        foreach (var e in NowSkillList)
        {
            newSkillList.Add(e);
        }

        // The old job's visual is destroyed and Resource now points at the new job's PlayerImage;
        // the name UI is removed as well before the stage select runs.
        UnityEngine.Object.Destroy(newEntity.view.gameObject);
        newEntity.RemoveView();

        newEntity.RemoveResource();
        newEntity.AddResource(false, LoaderInfo.PlayerImage, 0);
        if (newEntity.hasUI_CharacterName) newEntity.RemoveUI_CharacterName();
        System_PlayerInit.StageSelect();
    }

    /// <summary>
    /// Returns SelectEntityID whenever the roster is non-empty, even if that ID is not in it.
    /// </summary>
    public int GetActiveCharacterID()
    {
        if (!IsActiveCharacters()) return (-1);
        return (SelectEntityID);
    }

    public void SetActiveCharacterID(int EntityID)
    {
        SelectEntityID = EntityID;
    }

    public void SetActiveCharacterArrayIndex(int Index)
    {
        // Index must lie within UseCharacters.
        int ID = UseCharacters[Index].EntityID;
        SelectEntityID = ID;
    }

    /// <summary>
    /// When the selection is not found, including -1 from an empty roster, the loop runs to the end
    /// and returns UseCharacters.Count.
    /// </summary>
    public int GetActiveCharacterArrayIndex()
    {
        int SelectID = GetActiveCharacterID();
        int Index = 0;
        foreach (var info in UseCharacters)
        {
            if (info.EntityID == SelectID) break;
            Index++;
        }
        return (Index);
    }

    public void SetStartCharacterName(string name)
    {
        StartCharacterName = name;
    }

    public string GetStartCharacterName()
    {
        return (StartCharacterName);
    }

    /// <summary>
    /// With sort, the roster is rebuilt in base-job order Wis, Dex, Str; e.g. Str, Wis, Dex becomes
    /// Wis, Dex, Str. It must then hold exactly one character of each of the three base jobs: a
    /// repeat makes players.Add throw on the duplicate key and a gap makes players[i] throw.
    /// Without sort the entry is simply appended.
    /// </summary>
    public PlayerCharacterInfo SetCharacterInfo(int ID, string Name, int argJobID, bool sort = false)
    {
        PlayerCharacterInfo info = new PlayerCharacterInfo { EntityID = ID, JobName = Name, JobID = argJobID };

        if (sort)
        {
            UseCharacters.Add(info);
            Dictionary<int, PlayerCharacterInfo> players = new Dictionary<int, PlayerCharacterInfo>();
            foreach (var u in UseCharacters)
            {
                int jobOrder = 0;
                Loader_PlayerInfo loaderInfo = InGameDataManager.GetPlayerInfo(u.JobID);
                switch (loaderInfo.Basejob)
                {
                    case BaseJob.Str: jobOrder = 2; break;
                    case BaseJob.Wis: jobOrder = 0; break;
                    case BaseJob.Dex: jobOrder = 1; break;
                }

                players.Add(jobOrder, u);
            }
            UseCharacters.Clear();

            for (int i = 0; i < 3; i++)
            {
                UseCharacters.Add(players[i]);
            }
            players.Clear();
        }
        else
        {
            UseCharacters.Add( info );
        }

        return (info);
    }

    public void RemoveCharacterInfo(int EntityID)
    {
        // With no match Find gives null and nothing is removed.
        UseCharacters.Remove(UseCharacters.Find(x => x.EntityID == EntityID));
    }

    public void Save()
    {
        // Stats and skill lists are copied from the live entities first so the JSON reflects
        // current play; this also resets each entity's target ID to -1.
        foreach (var u in UseCharacters)
        {
            u.OnMergedToStat();

        }

        // The file is overwritten on every call, under Unity's persistent data path.
        string json = JsonConvert.SerializeObject(this);
        File.WriteAllText(Application.persistentDataPath + "/AccountInfo.json", json);
    }
}
