/*
 * Spawns each wave's monsters and decides when a wave is cleared. Spawned monster IDs go into the
 * static monsters list, and entities that no longer exist are pruned from it. When the list is
 * empty and no stage is loading, System_PlayerInit.WaveClear runs and isReload is raised, so the
 * next Execute spawns the wave named by the account's stage and wave numbers. System_PlayerInit
 * also raises isReload at the end of a stage load to request a spawn.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class System_CreateMonster : IExecuteSystem, IInitializeSystem
{
    readonly GameContext game;
    /// <summary>
    /// Static so ClearMonster and the clear check are shared across systems; it holds entity IDs,
    /// not entities.
    /// </summary>
    public static List<int> monsters = new List<int>();

    public int deleteCount;
    public int nextStageCount;

    public System_CreateMonster(Contexts contexts)
    {
        game = contexts.game;
    }

    void IInitializeSystem.Initialize()
    {
        MonsterZen(System_PlayerInit.g_AccountInfo.StageNumber, System_PlayerInit.g_AccountInfo.WaveNumber);
    }

    public static void ClearMonster()
    {
        foreach(var id in monsters)
        {
            var entity = EntityGenerator.GetEntity(id);
            // IDs whose entity is already gone are skipped, and the list is emptied either way.
            if (entity != null) entity.Remove();
        }
        monsters.Clear();
    }

    public void AsyncMonsterContainer()
    {
        // Iterates a copy because removing from a List inside its own foreach throws.
        foreach(var id in monsters.ToArray())
        {
            var entity = EntityGenerator.GetEntity(id);
            if (entity == null)
            {
                monsters.Remove(id);
            }
        }
    }

    public static bool isReward = false;
    public static bool isRewardGet = true;
    public static bool isReload = false;
    public void Execute()
    {
        // Spawning comes before the clear check, so the freshly filled list keeps this same frame
        // from clearing the wave again.
        if(isReload)
        {
            MonsterZen(System_PlayerInit.g_AccountInfo.StageNumber, System_PlayerInit.g_AccountInfo.WaveNumber);
            isReload = false;
        }

        if (System_PlayerInit.IsStageLoading() == false)
        {
            AsyncMonsterContainer();

            if (monsters.Count <= 0 && isReload == false)
            {
                // WaveClear advances WaveNumber, or resets it to 0 at stage end, before the next
                // frame's spawn reads it.
                System_PlayerInit.WaveClear();
                isReload = true;
            }
        }
    }

    void StageClearUI(int Stage)
    {
        if(System_PlayerInit.g_AccountInfo.IsActiveCharacters() == false)
        {
            return;
        }

        // loop
        if(Stage % InGameDataManager.loopStage == 0)
        {
            // E.g. with loopStage 10, stage 20 gives count 3: +30 MaxHP, +3 PysicalDamage, and
            // MinHP is set to the new MaxHP.
            int count = Stage / InGameDataManager.loopStage + 1;

            var playerEntity = EntityGenerator.GetEntity(System_PlayerInit.GetSelectPlayer());
            playerEntity.characterStat.MaxHP += 10 * count;
            playerEntity.characterStat.PysicalDamage += 1 * count;
            playerEntity.characterStat.MinHP = playerEntity.characterStat.MaxHP;
        }
    }

    void StageUI(int Stage, int Wave)
    {
        if (System_PlayerInit.g_AccountInfo.IsActiveCharacters() == false)
        {
            return;
        }
    }

    void MonsterZen(int Stage, int Wave)
    {
        StageUI(Stage, Wave);

        var loaderMonsterInfos = InGameDataManager.MonsterLoad(Stage, Wave);

        foreach (var loaderMonsterInfo in loaderMonsterInfos)
        {
            GameEntity entity = EntityGenerator.AddEntity(game);

            // Only the monster ID is tracked; the UI entities created below are not added to the
            // list.
            monsters.Add(entity.GetID());

            EntityModel.MonsterEntityModel(entity, loaderMonsterInfo, null);

            // Each monster gets an HP bar, a name label and a cooldown bar, each tied to it by the
            // monster's ID.
            var bar = EntityGenerator.AddEntity(game);
            EntityModel.UI_HPBarEntityModel(bar, Prefab.HPBar_01, entity.GetID(), 100);
            EntityModel.UI_CharacterNameEntityModel(EntityGenerator.AddEntity(game), Prefab.CharName_Red, entity.GetID(), loaderMonsterInfo.Name);

            var cooltime = EntityGenerator.AddEntity(game);
            EntityModel.UI_CoolTimeBarEntityModel(cooltime, Prefab.CoolTimeBar_01, entity.GetID(), 100);
        }
    }
}
