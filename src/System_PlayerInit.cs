/*
 * Owns the account data and drives stage changes for the player's party. g_AccountInfo lives in a
 * static field that the monster and input systems also read. StageLoad or StageSelect sets
 * PlayerLoad to Start. Each Execute then advances StageChange by one step: start loading, remove
 * players, clear monsters and skills, request a map reload if needed, recreate players once the
 * map is ready, and request a monster spawn. WaveClear, called from System_CreateMonster, grants
 * experience and level-ups and then moves to the next wave or finishes the stage.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class System_PlayerInit : IInitializeSystem, IExecuteSystem
{
    readonly GameContext game;

    public static Dictionary<string, int> DropItems = new Dictionary<string, int>();
    /// <summary>
    /// Loaded once, when this class's static fields are initialised.
    /// </summary>
    public static AccountInfo g_AccountInfo = InGameDataManager.AccountInfoLoad();

    /// <summary>
    /// Raised by SetSelectPlayer and cleared by Execute once the selected character has a view
    /// object with a CameraVisibleManager.
    /// </summary>
    public static bool isCameraFocusing = false;

    public System_PlayerInit(Contexts contexts)
    {
        game = contexts.game;
    }

    public void Execute()
    {
        // The stage state machine runs every frame before the focus check, so the early returns
        // below never stop it.
        StageChange();

        if(isCameraFocusing == false)
        {
            return;
        }

        var playerChar = GetSelectPlayer();

        bool isExist = false;
        foreach(var id in g_AccountInfo.GetUseCharacterIDs())
        {
            var entity = EntityGenerator.GetEntity(id);
            if (entity == null || entity.hasView == false)
            {
                continue;
            }

            GameObject playerObj = entity.view.gameObject;
            if (playerObj == null)
            {
                continue;
            }

            var camMgr = playerObj.GetComponent<CameraVisibleManager>();
            if (camMgr == null)
            {
                // A character without CameraVisibleManager ends the check at once, leaving
                // isCameraFocusing raised so the check repeats next frame.
                return;
            }

            if(playerChar == id)
            {
                isExist = true;
            }
        }

        if(isExist == false)
        {
            return;
        }

        isCameraFocusing = false;
        return;
    }

    // 스테이지 input만 받음. 실제 load는 systemInit에서 처리
    public static void StageLoad(int stageNumber)
    {
        bool removePossible = false;
        int stageReqLv = InGameDataManager.GetStageJoin(stageNumber).NeedLevel;

        // The stage opens if any living character meets the required level; e.g. a requirement of
        // 10 with party levels 8 and 12 passes.
        foreach(var character in g_AccountInfo.LiveCharacters())
        {
            if(character.Stat.Level >= stageReqLv)
            {
                removePossible = true;
            }
        }

        if(removePossible == false)
        {
            return;
        }
        
        // 접근 가능 레벨만 아니라면 무조건 접근 가능

        g_AccountInfo.StageNumber = stageNumber;
        // Stage and wave are stored and saved first, because the load steps read them from
        // g_AccountInfo.
        g_AccountInfo.WaveNumber = 0;
        g_AccountInfo.Save();

        PlayerLoad = StageLoadStep.Start;
    }

    public static void WaveClear()
    {
        // all removed.
        if(PlayerLoad != StageLoadStep.End)
        {
            // Nothing happens during a stage load, so a monster list emptied by ClearMonster does
            // not count as a clear.
            return;
        }

        var stageInfo = InGameDataManager.GetStage(g_AccountInfo.StageNumber);
        // WaveNumber is a position in WaveIndexList, while curWaveIndex and lastWaveIndex are the
        // wave IDs stored there. The stage ends when the current ID equals the last entry.
        var lastIdx = stageInfo.WaveIndexList.Count;
        int lastWaveIndex = stageInfo.WaveIndexList[lastIdx - 1];
        int curWaveIndex = stageInfo.WaveIndexList[g_AccountInfo.WaveNumber];

        var waveInfo = InGameDataManager.GetWave(curWaveIndex);

        int exp = waveInfo.Exp;
        int properLevel = waveInfo.ProperLevel;

        foreach (var info in g_AccountInfo.UseCharacters)
        {
            var jobInfo = InGameDataManager.GetPlayerInfo(info.JobID);
            int myLevel = info.Stat.Level;
            // Experience drops by 20% per level above the wave's proper level and is floored at
            // 10%. E.g. level 7 against proper level 5 gives 0.6, so 100 exp grants 60; level 10
            // gives 0, raised to 0.1, so 10.
            double powerPer = 1 - (myLevel - properLevel) * 0.2;
            if (powerPer <= 0.1)
                powerPer = 0.1;

            info.Stat.Exp += (int)(exp * powerPer);

            int to_lv = InGameDataManager.GetLevelByExp(info.Stat.Exp);
            int levelDiff = to_lv - myLevel;

            if (levelDiff > 0)
            {
                InGameToastUI.ToastUICreate(ToastType.Green, info.JobName + " " + to_lv + " LEVEL UP.");

                // LevelUP
                info.Stat.Level += levelDiff;
                info.Stat.MaxHP += jobInfo.DeltaHP * levelDiff;
                info.Stat.Str += jobInfo.DeltaStr * levelDiff;
                info.Stat.Wis += jobInfo.DeltaWis * levelDiff;
                info.Stat.Dex += jobInfo.DeltaDex * levelDiff;
                info.Stat.CriticalProb += jobInfo.DeltaCriticalProb * levelDiff;
                info.Stat.MagicalDamage += jobInfo.DeltaMagicalDamage * levelDiff;
                info.Stat.PysicalDamage += jobInfo.DeltaPhysicalDamage * levelDiff;

                // skill tree point check
                foreach (var skillTree in jobInfo.SkillTrees)
                {
                    var skillList = info.skills.SkillList.Find(x => x.SkillID == skillTree.SkillID);
                    if (skillTree == null || skillTree.SkillLevelUpPoint == null)
                        continue;
                    // The skill level is recomputed rather than incremented: it counts the
                    // SkillLevelUpPoint thresholds the new level reaches, plus one for an inborn
                    // skill. E.g. thresholds 1, 5 and 10 at level 6 give 2, or 3 if the skill is
                    // inborn.
                    int newPoint = skillTree.SkillLevelUpPoint.FindAll(x => to_lv >= x).Count;
                    if (skillTree.Inborn)
                    {
                        newPoint += 1;
                    }

                    // skill 추가
                    if (skillList == null)
                    {
                        // An unlearned skill is only added once it has earned at least one point.
                        if (newPoint == 0)
                            continue;

                        var t = jobInfo.SkillTrees.Find(x => x.SkillID == skillTree.SkillID);
                        var skillName = InGameDataManager.GetSkill(t.SkillID).Name;

                        info.skills.SkillList.Add(new SkillListInfo
                        {
                            SkillID = t.SkillID,
                            SkillName = skillName,
                            Socket = InGameDataManager.GetSkill(t.SkillID).Sockets
                        });

                        skillList = info.skills.SkillList.Find(x => x.SkillID == skillTree.SkillID);

                        skillList.SkillLevel = newPoint;

                    }
                    else
                    {
                        skillList.SkillLevel = newPoint;
                    }
                }

                // Called only for characters that gained a level.
                info.OnMergedToEntity();
            }
        } // foreach

        if (curWaveIndex == lastWaveIndex)
        {
            // StageMax rises only when the cleared stage is the highest one unlocked, so replaying
            // an older stage unlocks nothing.
            if (stageInfo.StageNumber == g_AccountInfo.StageMax)
            {
                g_AccountInfo.StageMax++;
            }

            // The stage number is not advanced here, so the next spawn is wave 0 of the same
            // stage.
            g_AccountInfo.WaveNumber = 0;

            if (g_AccountInfo.isFirstStageClear == false)
            {
                g_AccountInfo.isFirstStageClear = true;
                TutorialManager.CreateTutorial("다른 지역을 모험하고 싶다면, 하단의 STAGE를 눌러보세요 !");
            }


            InGameToastUI.ToastUICreate(ToastType.Big, "STAGE CLEAR !");
            InGameToastUI.ToastUICreate(ToastType.Green, "체력이 모두 회복됩니다.");
            int count = 0;
            foreach (var i in g_AccountInfo.UseCharacters)
            {
                var entity = EntityGenerator.GetEntity(i.EntityID);

                // Dead characters are revived: full sprite alpha, RezenTime reset and the die flag
                // cleared.
                if(entity.isDieCharacter)
                {
                    var spriteRenderer = entity.view.gameObject.GetComponent<SpriteRenderer>();
                    var color = spriteRenderer.color;
                    color.a = 1;
                    spriteRenderer.color = color;
                    i.RezenTime = 0;
                    entity.isDieCharacter = false;
                }

                // Characters line up from (50, 50) along x, one step apart, before
                // TilePositionVector is applied.
                Vector2 pos = MoveLogic.TilePositionVector(new Vector2(50 + count, 50));
                count++;
                entity.position.value = pos;
                i.Stat.MinHP = i.Stat.MaxHP;

                i.OnMergedToEntity();
            }

            // On an account that has not reached the ending, clearing the highest stage number
            // among all stages clears skills, players and monsters and loads the ending scene.
            // LoadScene takes effect on a later frame, so the Save below still runs.
            if(g_AccountInfo.isEndingAccount == false)
            {
                int maxStage = 0;
                foreach (var i in InGameDataManager.stageInfos)
                {
                    if (i.StageNumber > maxStage)
                    {
                        maxStage = i.StageNumber;
                    }
                }

                if (g_AccountInfo.StageNumber == maxStage)
                {
                    System_Skill.ClearSkill();
                    RemovePlayer();
                    System_CreateMonster.ClearMonster();
                    SceneManager.LoadScene("11_Ending");
                }
            }

            g_AccountInfo.Save();

            return;
        }
        else
        {
            // Only the wave counter advances here; System_CreateMonster spawns the next wave.
            g_AccountInfo.WaveNumber++;
            return;
        }
    }

    public static bool IsStageLoading()
    {
        if (PlayerLoad == StageLoadStep.End)
        {
            return false;
        }
        return true;
    }

    public static void StageSelect()
    {
        // Ignored while a load is running. It restarts the current stage from wave 0 without the
        // level check that StageLoad does.
        if (PlayerLoad == StageLoadStep.End)
        {
            g_AccountInfo.WaveNumber = 0;
            PlayerLoad = StageLoadStep.Start;
        }
    }

    public static StageLoadStep PlayerLoad = StageLoadStep.End;
    public void StageChange()
    {
        switch (PlayerLoad)
        {
            case StageLoadStep.Start:
                // IsLoading stays true from this step until the MonsterLoad step finishes.
                LoadingManager.IsLoading = true;
                // Each step increments the enum, so the steps run one per frame in the order
                // StageLoadStep declares them.
                PlayerLoad++;
                break;
            case StageLoadStep.PlayerRemove:
                RemovePlayer();
                PlayerLoad++;
                break;
            case StageLoadStep.MonsterClear:
                System_CreateMonster.ClearMonster();
                PlayerLoad++;
                break;
            case StageLoadStep.SkillClear:
                System_Skill.ClearSkill();
                PlayerLoad++;
                break;
            case StageLoadStep.MapReLoad:
                var loadStageInfo = InGameDataManager.GetStage(g_AccountInfo.StageNumber);
                // The map is reloaded only when the map name differs, by handing the name to
                // System_CreateMap and raising its isReload flag.
                if (System_CreateMap.loadMapName.Equals(loadStageInfo.MapName) == false)
                {
                    System_CreateMap.loadMapName = loadStageInfo.MapName;
                    System_CreateMap.isReload = true;
                }
                PlayerLoad++;
                break;
            case StageLoadStep.PlayerAdd:
                if (System_CreateMap.isReload)
                {
                    // Returning without incrementing retries this step each frame until
                    // System_CreateMap clears isReload.
                    return;
                }
                PlayerCreate();
                PlayerLoad++;
                break;
            case StageLoadStep.MonsterLoad:
                if (System_CreateMonster.isReload)
                {
                    // Waits for any spawn still pending, then requests one for the new stage and
                    // ends loading in the same step.
                    return;
                }
                System_CreateMonster.isReload = true;
                PlayerLoad++;
                LoadingManager.IsLoading = false;
                break;
        }
    }

    public static int GetSelectPlayer()
    {
        return g_AccountInfo.GetActiveCharacterID();
    }

    public static void SetSelectPlayer(int EntityID)
    {

        // Only an existing entity can be selected, and selecting one starts camera focusing.
        if (EntityGenerator.GetEntity(EntityID) == null)
        {
            return;
        }

        g_AccountInfo.SetActiveCharacterID(EntityID);
        isCameraFocusing = true;
    }

    public static void RemovePlayer()
    {
        foreach (var info in g_AccountInfo.UseCharacters)
        {
            var entity = EntityGenerator.GetEntity(info.EntityID);
            // Infos without a live entity are skipped. The infos stay in UseCharacters so
            // PlayerCreate can respawn them.
            if (entity == null)
            {
                continue;
            }

            // stage change
            info.OnMergedToStat();
            entity.Remove();
        }
    }


    public void PlayerCreate(bool isFirstLoad = false)
    {
        // A new party is built only on first load with no saved characters; otherwise the saved
        // party is respawned.
        if (isFirstLoad && g_AccountInfo.UseCharacters.Count == 0)
        {
            var loaders = InGameDataManager.PlayerLoad();

            Loader_PlayerInfo loader = null;
            foreach (var find in loaders)
            {
                if (find.Name.Equals(g_AccountInfo.GetStartCharacterName()))
                {
                    loader = find;
                    break;
                }
            }

            if (loader == null)
            {
                return;
            }

            // At most three characters, fewer if fewer job definitions exist. The loop below takes
            // loaders from index 0 on, so the matched start character only decides whether a party
            // is built.
            int maxCharNumber = 3;
            if(loaders.Length < maxCharNumber)
            {
                maxCharNumber = loaders.Length;
            }


            StageInfo LoadInfo = InGameDataManager.GetStage(g_AccountInfo.StageNumber); 
            if (g_AccountInfo.IsFirstStage(LoadInfo.StageNumber) == false)
            {
                if (LoadInfo.Message != null)
                {
                    IngameStageStory.CreateStory(LoadInfo.StageNumber);
                }
            }

            {

                int countZen = 0;
                // Spawn points go diagonally, (50, 50), (51, 51), (52, 52), and are written onto
                // each loader before the entity model reads them.
                int x = 50;
                int y = 50;
                for (int countChar = 0; countChar < maxCharNumber; countChar++)
                {
                    loader = loaders[countChar];

                    GameEntity entity = EntityGenerator.AddEntity(game);
                    loader.ZenX = x + countZen;
                    loader.ZenY = y + countZen;
                    countZen += 1;
                    EntityModel.PlayerEntityModel(entity, loader, true);

                    int id = entity.GetID();
                    EntityModel.UI_HPBarEntityModel(EntityGenerator.AddEntity(game), Prefab.HPBar_01, id, 100);
                    EntityModel.UI_CoolTimeBarEntityModel(EntityGenerator.AddEntity(game), Prefab.CoolTimeBar_01, id, 100);
                    EntityModel.UI_CharacterNameEntityModel(EntityGenerator.AddEntity(game), Prefab.CharName_White, id, loader.Name);
                    var info = g_AccountInfo.SetCharacterInfo(id, loader.Name, loader.ID, false);
                    info.OnMergedToStat();

                    // The first created character becomes the selected one.
                    if (countChar == 0)
                    {
                        SetSelectPlayer(id);
                    }
                }
            }

        }
        else
        {
            StageInfo LoadInfo = InGameDataManager.GetStage(g_AccountInfo.StageNumber);
            if (g_AccountInfo.IsFirstStage(LoadInfo.StageNumber) == false)
            {
                if (LoadInfo.Message != null)
                {
                    IngameStageStory.CreateStory(LoadInfo.StageNumber);
                }
            }

            int countZen = 0;
            int x = 50;
            int y = 50;
            foreach (var infos in g_AccountInfo.UseCharacters)
            {
                var loader = InGameDataManager.GetPlayerInfo(infos.JobID);
                if (loader == null)
                {
                    continue;
                }

                GameEntity entity = EntityGenerator.AddEntity(game);
                loader.ZenX = x + countZen;
                loader.ZenY = y + countZen;
                countZen += 1;
                entity = EntityModel.PlayerEntityModel(entity, loader, true);

                int id = entity.GetID();
                EntityModel.UI_HPBarEntityModel(EntityGenerator.AddEntity(game), Prefab.HPBar_01, id, 100);
                EntityModel.UI_CoolTimeBarEntityModel(EntityGenerator.AddEntity(game), Prefab.CoolTimeBar_01, id, 100);
                EntityModel.UI_CharacterNameEntityModel(EntityGenerator.AddEntity(game), Prefab.CharName_White, id, loader.Name);

                // infos.EntityID still holds the old entity ID here because it is only updated
                // below, so the selection moves to the new entity of the character selected
                // before.
                if (GetSelectPlayer() == infos.EntityID)
                {
                    SetSelectPlayer(id);
                }

                
                // Respawned characters start with no charge cooldown, MinHP set to MaxHP and no
                // respawn timer.
                infos.Stat.ChargeCoolTime = 0;
                infos.Stat.MinHP = infos.Stat.MaxHP;
                infos.RezenTime = 0;
                infos.EntityID = id;
                infos.OnMergedToEntity();
            }

        }
    }

    void IInitializeSystem.Initialize()
    {
        // Skills are loaded before the party is created.
        InGameDataManager.SkillLoad();
        PlayerCreate(true);
    }
}
