/*
 * Runs per-tick combat and movement AI for game entities as two Entitas execute systems.
 * System_AIBattle takes each AIBattle entity through three steps: skill firing, weapon firing and,
 * once per aiLifeTime, target selection. AddAttack draws a skill by weight. Once the charge gauge
 * covers that skill's cooldown and the target is in range, it adds an Attack component whose
 * AttackSpeed countdown AttackEntity, or WeaponAttackEntity for weapon attacks, runs down before
 * spawning skill entities. System_AIMove reads the TargetID and aiMoveType the battle system
 * writes and turns them into FixedTargetMove orders, falling back to free roaming when no path is
 * found. Timers move in 0.1 steps per Execute call.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//수동 AI
public class System_AIBattle : IExecuteSystem
{
    /// <summary>
    /// Every entity carrying an AIBattle component; Execute walks a snapshot of it each call.
    /// </summary>
    readonly IGroup<GameEntity> _aiBattles;

    /// <summary>
    /// Context that new skill and UI entities are created in.
    /// </summary>
    public GameContext gameContexts;

    public System_AIBattle(Contexts contexts)
    {
        _aiBattles = contexts.game.GetGroup(GameMatcher.AIBattle);
        gameContexts = contexts.game;
    }

    /// <summary>
    /// 무기 공격
    /// </summary>
    /// <param name="entity"></param>
    public bool WeaponAttackEntity(GameEntity entity)
    {
        //무기 변경시 WeaponStat 갱신 및 생성
        PlayerCharacterInfo info = System_PlayerInit.g_AccountInfo.GetUseCharacter(entity.GetID());

        // Returns true when the caller should carry on with the rest of the tick, and false only
        // after a weapon skill was launched, which makes Execute skip everything else for this
        // entity that call. A character with no account info is left alone.
        if (info == null)
            return true;

        EquipmentCommon weaponData = info.GetWeaponInfo();
        
        //무기 없음
        if (weaponData == null)
        {
            // Without a weapon, the old WeaponStat is dropped so a later weapon starts from a
            // fresh one.
            if (entity.hasWeaponStat == true)
                entity.RemoveWeaponStat();
            return true;
        }
        
        //스킬 없음
        if(weaponData.SkillID == 0)
            return true;

        // WeaponStat is rebuilt from the weapon data whenever none exists or its WeaponID differs
        // from the equipped weapon.
        bool IsWeaponChange = false;
        if (entity.hasWeaponStat == true)
        {
            if (entity.weaponStat.WeaponID != weaponData.ID)
            {
                entity.RemoveWeaponStat();
                IsWeaponChange = true;

            }
        }
        else
        {
            IsWeaponChange = true;
        }

        // After this, the weapon cooldown climbs by 0.1 per call while at or below its maximum. It
        // can therefore end up to 0.1 above it, e.g. a maximum of 1.0 stops near 1.1.
        if (IsWeaponChange == true)
            entity.AddWeaponStat(weaponData.ID, weaponData.CoolTime, 0, weaponData.AttackRange);

        //공격 쿨타임
        if (entity.weaponStat.AttackCooltime <= entity.weaponStat.MaxAttackCooltime)
            entity.weaponStat.AttackCooltime += 0.1;

        //체크 사항 - 스턴 무브 , 스킬사용가능 인가
        if (GameEntityLogic.AttackCheck(entity) == true)
            return true;

        //공격중이 아님
        if (entity.hasAttack == false)
            return true;

        //무기 공격중이 아님
        if (entity.attack.IsWeapon == false)
            return true;

        // The entity turns to face a target that still resolves before the countdown runs; if the
        // ID no longer resolves, the facing is left as it was.
        if (entity.hasTargetID == true)
        {
            GameEntity targetEntity = EntityGenerator.GetEntity(entity.targetID.ID);
            if (targetEntity != null)
            {
                // Execute already skips entities without a position, so this guard only matters
                // for direct callers.
                if (entity.hasPosition == false)
                    return true;
                
                entity.direction.value = CommonMathLogic.GetAngle(entity.position.value, targetEntity.position.value);
            }
        }

        //스킬 발동
        entity.attack.AttackSpeed -= 0.1;

        // AttackSpeed on the Attack component is a countdown that fires on the first call taking
        // it below zero. E.g. 0.35 fires on the fourth call (0.25, 0.15, 0.05, -0.05), and a start
        // value of 0 fires on the first call.
        if (entity.attack.AttackSpeed >= 0f)
            return true;


        // A missing skill record leaves the Attack in place, so the countdown keeps falling and
        // the lookup is retried on each later call.
        Loader_SkillInfo skillData = InGameDataManager.GetSkill(weaponData.SkillID);
        if (skillData == null)
        {
            return true;
        }

        // A MultipleCreate of 0 is written back as 1 on the skill data, so at least one skill
        // entity is made.
        if (skillData.MultipleCreate == 0)
            skillData.MultipleCreate = 1;

        // Each copy gets its index j and the total count, e.g. MultipleCreate 3 gives indices 0, 1
        // and 2 of 3.
        for (int j = 0; j < skillData.MultipleCreate; j++)
        {
            GameEntity skillEntity = EntityGenerator.AddEntity(gameContexts);
            EntityModel.SkillEntityModel(skillEntity, entity, skillData, j, skillData.MultipleCreate);
        }

        // Removing Attack ends this attack, so the entity can be given a new one.
        entity.RemoveAttack();
        return false;
    }

    /// <summary>
    /// 스킬 공격을 실행
    /// </summary>
    /// <param name="entity"></param>
    public bool AttackEntity(GameEntity entity)
    {
        // Runs a pending non-weapon Attack the same way WeaponAttackEntity runs weapon attacks,
        // with the same true/false meaning for Execute. The charge gauge fills by 0.1 per call
        // while at or below 200, so it tops out just above 200; AddAttack spends from it.
        if (entity.characterStat.ChargeCoolTime <= 200)
        {
            entity.characterStat.ChargeCoolTime += 0.1;
        }

        //체크 사항 - 스턴 무브 , 스킬사용가능 인가
        if (GameEntityLogic.AttackCheck(entity) == true)
            return true;

        //공격중이 아님
        if (entity.hasAttack == false)
            return true;

        //무기 공격중
        if (entity.attack.IsWeapon == true)
            return true;

        if (entity.hasTargetID == true)
        {
            GameEntity targetEntity = EntityGenerator.GetEntity(entity.targetID.ID);
            if (targetEntity != null)
            {
                if (entity.hasPosition == false)
                    return true;

                entity.direction.value = CommonMathLogic.GetAngle(entity.position.value, targetEntity.position.value);
            }
        }

        entity.attack.AttackSpeed -= 0.1;

        if (entity.attack.AttackSpeed >= 0f)
            return true;

        // The skill to fire is the one AddAttack chose. Without that choice or a skill list, the
        // Attack stays pending while its countdown keeps falling.
        if (!entity.hasUseSkillIndex)
            return true;

        if (!entity.hasSkillList)
            return true;

        List<SkillListInfo> skills = entity.skillList.SkillList;
        // The stored index is used as is, so the skill list must not have shrunk since AddAttack
        // chose it; an index past the end throws here.
        SkillListInfo info = skills[entity.useSkillIndex.UseSkillIndex];
        if (info == null)
            return true;

        Loader_SkillInfo skillData = InGameDataManager.GetSkill(info.SkillID);
        if (skillData == null)
        {
            return true;
        }

        // The slot's socket data is set on the skill record before the skill entities are built
        // from it.
        skillData.Sockets = info.Socket;

        if (skillData.MultipleCreate == 0)
            skillData.MultipleCreate = 1;

        for (int j = 0; j < skillData.MultipleCreate; j++)
        {
            GameEntity skillEntity = EntityGenerator.AddEntity(gameContexts);
            // Skill level is passed as one less than SkillListInfo.SkillLevel.
            EntityModel.SkillEntityModel(skillEntity, entity, skillData, j, skillData.MultipleCreate, info.SkillLevel - 1);
        }

        // Only player characters show the skill name, as a UI message spawned at their position.
        if (entity.hasCharacterType && entity.characterType.type == CharacterType.Player)
            EntityModel.UI_SkillNameEntityModel(EntityGenerator.AddEntity(gameContexts), Prefab.SkillNameMsg, skillData.Name, entity.position.value);
        // Both the chosen skill and the Attack are removed, so the next AddAttack call draws a new
        // skill and starts a new charge check.
        entity.RemoveUseSkillIndex();

        entity.RemoveAttack();

        return false;
    }

    public bool AddAttack(GameEntity entity, GameEntity targetEntity)
    {
        // Starts a skill attack on targetEntity when nothing is pending. It draws a skill if none
        // is chosen and sets range and cooldown from it. It adds an Attack once the charge gauge
        // covers the cooldown and the target is within range. Returns false only when a position
        // or CharacterStat is missing; every other path returns true, whether or not an attack was
        // added.
        if (!entity.hasPosition || !targetEntity.hasPosition)
        {
            return false;
        }

        if (!entity.hasCharacterStat)
        {
            return false;
        }

        //게이지가 1이상일때만 스킬을 발동
        if (entity.hasAttack == false)
        {
            // A skill is drawn once per attack; while UseSkillIndex is kept, later calls only wait
            // for charge and range.
            if (entity.hasUseSkillIndex == false)
            {
                if (!entity.hasSkillList)
                    return false;

                List<SkillListInfo> skills = entity.skillList.SkillList;

                // decFrequency holds the draws each skill has left in the current round. When the
                // round is spent it is refilled from Frequency, so over one round each skill is
                // drawn exactly Frequency times. If every Frequency is 0, nothing is drawn.
                int totalFreqency = entity.skillList.SkillList.Sum(s => s.decFrequency);
                if (totalFreqency == 0)
                {
                    foreach (SkillListInfo skill in entity.skillList.SkillList)
                    {
                        totalFreqency += skill.Frequency;
                        skill.decFrequency = skill.Frequency;
                    }
                    if (totalFreqency == 0)
                        return true;
                }


                // Weighted pick: walk the running sum until it passes the random value. E.g. with
                // decFrequency A=2 and B=1 the total is 3, r = 0 or 1 picks A (index 0), and r = 2
                // picks B (index 1). The picked skill's count then drops by one.
                int randomFreqency = UnityEngine.Random.Range(0, totalFreqency);

                int sum = 0;
                int useIdx = 0;

                foreach (SkillListInfo skill in entity.skillList.SkillList)
                {
                    sum += skill.decFrequency;
                    if (sum > randomFreqency)
                    {
                        --skill.decFrequency;
                        break;
                    }

                    useIdx += 1;
                }

                // The index is stored before the skill record is checked, so a missing record
                // leaves the pick in place and later calls reuse it without drawing again.
                entity.AddUseSkillIndex(useIdx);

                SkillListInfo info = skills[useIdx];
                if (info == null)
                    return true;

                Loader_SkillInfo skillData = InGameDataManager.GetSkill(info.SkillID);
                if (skillData == null)
                {
                    return true;
                }

                // With a weapon equipped, the range is the smaller of weapon range and skill
                // range, e.g. weapon 3 and skill 5 give 3. Without WeaponStat, the skill range is
                // used.
                if (entity.hasWeaponStat && entity.weaponStat.AttackRange < skillData.SkillRange)
                {
                    entity.characterStat.AttackRange = entity.weaponStat.AttackRange;
                }
                else
                {
                    entity.characterStat.AttackRange = skillData.SkillRange;
                }

                // The skill's cooldown becomes the charge the gauge must reach before the attack
                // can start.
                entity.characterStat.MaxAttackCooltime = skillData.CoolTime;
            }

            // This is checked on every call, not only after a new draw, so an attack starts as
            // soon as the gauge is full and the target is within range.
            if (entity.characterStat.ChargeCoolTime >= entity.characterStat.MaxAttackCooltime)
            {
                double attackRange = entity.characterStat.AttackRange;
                // A range of 0 can never be met by the distance test below, so the drawn skill is
                // dropped and a new one is drawn on a later call.
                if (attackRange == 0)
                {
                    if (entity.hasUseSkillIndex == true)
                    {
                        entity.RemoveUseSkillIndex();
                        return true;
                    }
                }

                float dist = CommonMathLogic.GetDist(entity.position.value, targetEntity.position.value);
                if (dist < attackRange)
                {
                    // Only the cooldown is taken from the gauge, so extra charge carries over,
                    // e.g. a charge of 7.3 with cooldown 5 leaves 2.3.
                    entity.characterStat.ChargeCoolTime -= entity.characterStat.MaxAttackCooltime;

                    EquipmentCommon equipmentTotalAddStat = System_PlayerInit.g_AccountInfo.GetEquipmentTotalAddStat(entity.GetID());

                    // length is the attack countdown: AttackSpeed less the equipment bonus. AttackSpeed
                    // itself is left as it is.
                    double length = entity.characterStat.AttackSpeed;
                    // The 0.1 floor applies only when equipment stats exist, e.g. a 1.0 countdown
                    // reduced by 1.5 becomes 0.1 rather than -0.5.
                    if (equipmentTotalAddStat != null)
                    {
                        length -= (equipmentTotalAddStat.AttackSpeed / 10);
                        if (length <= 0)
                        {
                            length = 0.1;
                        }
                    }

                    
                    // The second value is the countdown truncated to an int, e.g. 0.5 gives 0 and
                    // 1.7 gives 1.
                    entity.AddAttack(length, (int)length, false);

                    // A charge effect entity is spawned with the same length as the attack
                    // countdown.
                    EntityModel.SkillChargeEntityModel(EntityGenerator.AddEntity(gameContexts), entity, (float)length);
                    return true;
                }
            }
        }


        return true;
    }
    /// <summary>
    /// 실행
    /// </summary>
    public void Execute()
    {
        // Order per entity matters: skill attack, then weapon attack, then targeting. A false from
        // either attack method means a skill was launched this call, and the rest of the tick,
        // including the AI timer countdown, is skipped for that entity.
        var entities = _aiBattles.GetEntities();
        foreach (var entity in entities)
        {
            // Skill option timers are checked before the death check, so they still run for dead
            // characters.
            GameEntityLogic.SkillOptionTimeCheck(entity);

            if (entity.isDieCharacter)
                continue;

            if (!entity.hasPosition)
                continue;

            //적 공격
            if (AttackEntity(entity) == false)
                continue;

            //무기 공격
            if (WeaponAttackEntity(entity) == false)
                continue;

            // AI 시작
            if (entity.aIBattle.aiLifeRunTime <= 0)
            {
                // Targeting runs once per aiLifeTime: the timer is reset here and falls by 0.1 at
                // the end of each call that reaches it. Calls that leave through continue, here or
                // above, do not lower it.
                entity.aIBattle.aiLifeRunTime = entity.aIBattle.aiLifeTime;
                AIBattleType battleType = entity.aIBattle.aiBattleType;
                switch (battleType)
                {
                    case AIBattleType.AI_Offensive:
                        {
                            if (!entity.hasCharacterType)
                            {
                                continue;
                            }

                            // Entities with CharacterStat and both damage values at 0 never pick
                            // targets; entities without CharacterStat are not stopped here.
                            if (entity.hasCharacterStat && entity.characterStat.PysicalDamage == 0 && entity.characterStat.MagicalDamage == 0)
                            {
                                //공격력 없음 넘어가
                                continue;
                            }

                            Vector2 curPos = entity.position.value;
                            double dist = entity.aIBattle.aiBattleRange;


                            // targetID stays -1 when no candidate qualifies.
                            int targetID = -1;
                            List<GameEntity> targets = new List<GameEntity>();
                            // Monster-side units look through the active characters and everything
                            // else looks through the monster list. Same-type candidates are
                            // filtered out below.
                            if (entity.characterType.GetCommonCharType() == CommonCharType.Monster)
                            {

                                int[] ids = System_PlayerInit.g_AccountInfo.GetUseCharacterIDs();
                                for (int i = 0; i < ids.Length; i++)
                                {
                                    GameEntity getEntity = EntityGenerator.GetEntity(ids[i]);
                                    if (getEntity != null)
                                    {
                                        targets.Add(getEntity);
                                    }
                                }
                            }
                            else
                            {
                                foreach (int id in System_CreateMonster.monsters)
                                {
                                    GameEntity getEntity = EntityGenerator.GetEntity(id);
                                    if (getEntity != null)
                                    {
                                        targets.Add(getEntity);
                                    }
                                }
                            }

                            GameEntity target = null;
                            // The nearest living candidate of a different CharacterType within
                            // aiBattleRange wins. Because the test is <=, a candidate exactly at
                            // the range limit still counts, and a later candidate at equal
                            // distance replaces an earlier one.
                            double dest = dist;
                            foreach (GameEntity getEntity in targets)
                            {
                                if (getEntity.isDieCharacter)
                                {
                                    continue;
                                }
                                if (!getEntity.hasCharacterType || getEntity.characterType.type == entity.characterType.type)
                                {
                                    continue;
                                }

                                float targetDist = CommonMathLogic.GetDist(curPos, getEntity.position.value);
                                if (targetDist <= dest)
                                {
                                    dest = targetDist;
                                    targetID = getEntity.GetID();
                                    target = getEntity;
                                }
                            }

                            //현재 타겟을 가지고 있다.
                            if (entity.hasTargetID)
                            {
                                // An existing live target takes precedence over the candidate
                                // found above. A dead target clears the ID to -1 and ends this
                                // cycle. An ID that no longer resolves falls through to the summon
                                // and new-target steps.
                                GameEntity target2 = EntityGenerator.GetEntity(entity.targetID.ID);
                                if (target2 != null)
                                {
                                    if (target2.isDieCharacter)
                                    {
                                        entity.targetID.ID = -1;
                                        continue;
                                    }
                                    if (entity.hasAIMove && entity.hasFixedTargetMove)
                                    {
                                        //타겟팅 유닛은 타겟 고정
                                        entity.aIMove.aiMoveType = (AIMoveType)entity.characterStat.AIMoveOption;
                                    }

                                    // The attack is started only against the kept target; a newly
                                    // chosen target gets its AddAttack on a later targeting cycle,
                                    // once its ID is stored.
                                    AddAttack(entity, target2);

                                    continue;
                                }
                            }

                            // Summoned units copy their base's target instead of searching. The
                            // break leaves the switch, so the timer still counts down; a base
                            // without a target ends the cycle with continue.
                            if (entity.hasSummonBase)
                            {
                                GameEntity baseEntity = EntityGenerator.GetEntity(entity.summonBase.BaseID);
                                if (baseEntity != null && baseEntity.hasTargetID)
                                {
                                    entity.aIMove.aiMoveType = (AIMoveType)entity.characterStat.AIMoveOption;
                                    entity.targetID.ID = baseEntity.targetID.ID;
                                    break;
                                }
                                continue;
                            }

                            // The new target is stored only for entities with AIMove, by writing
                            // into their TargetID component, so such entities must already carry
                            // one. The move type is then taken from the stat's AIMoveOption.
                            if (targetID != -1)
                            {
                                if (entity.hasAIMove)
                                {
                                    entity.targetID.ID = targetID;
                                    entity.aIMove.aiMoveType = (AIMoveType)entity.characterStat.AIMoveOption;
                                }
                            }


                        }
                        break;
                    default:
                        break;
                }
            }

            entity.aIBattle.aiLifeRunTime -= 0.1f;
        }
    }
}

//자동 AI
public class System_AIMove : IExecuteSystem
{
    /// <summary>
    /// Every entity carrying an AIMove component.
    /// </summary>
    readonly IGroup<GameEntity> _aiMoves;

    public System_AIMove(Contexts contexts)
    {
        _aiMoves = contexts.game.GetGroup(GameMatcher.AIMove);
    }

    /// <summary>
    /// 실행
    /// </summary>
    public void Execute()
    {
        // Each entity is skipped when dead or without a position, when its battle AI has
        // aiMoveTouch set, or when MoveCheck blocks it.
        var aiMove = _aiMoves.GetEntities();

        foreach (var entity in aiMove)
        {
            if (entity.isDieCharacter)
                continue;
            
            if (entity.hasPosition == false)
                continue;

            //배틀AI 이동 할때는 패스
            if (entity.hasAIBattle && entity.aIBattle.aiMoveTouch == true)
                continue;
            
            //체크 사항 - 스턴 무브 , 스킬사용가능 인가
            if (GameEntityLogic.MoveCheck(entity) == true)
                continue;

            // The current move order is dropped while an attack is pending.
            if (entity.hasAttack && entity.hasFixedTargetMove)
                entity.RemoveFixedTargetMove();

            //AI 시작
            if (entity.aIMove.aiLifeRunTime <= 0)
            {
                // Move decisions run once per aiLifeTime, like the battle AI; any continue below
                // skips the 0.1 countdown at the end for that call.
                entity.aIMove.aiLifeRunTime = entity.aIMove.aiLifeTime;

                // aiMoveRange is the default distance; range moves replace it with the attack
                // range when CharacterStat exists.
                float runDist = (float)entity.aIMove.aiMoveRange;
                switch (entity.aIMove.aiMoveType)
                {
                    case AIMoveType.AI_FreeMove:
                        //hasFixedTargetMove가 있으면 목적지로 이동..
                        if (!entity.hasFixedTargetMove)
                        {
                            // The entity roams only when it has no move order. Each cycle there is
                            // a 1 in 2 chance, then up to ten random headings at runDist are
                            // tried. The first point that is not a wall tile becomes a
                            // CollisionLinearMove order; if all ten hit walls, nothing happens
                            // this cycle.
                            int moveChance = UnityEngine.Random.Range(0, 2);
                            if (moveChance == 1)
                            {
                                for (int i = 0; i < 10; i++)
                                {
                                    int randomDegree = UnityEngine.Random.Range(0, 360);
                                    Vector2 AngleToVector = CommonMathLogic.GetAngleToVector(randomDegree);
                                    Vector2 target = entity.position.value + AngleToVector.normalized * runDist;

                                    if (MoveLogic.IsWallTile(target, 16) == false)
                                    {
                                        //이동 명령
                                        entity.AddFixedTargetMove(MoveType.CollisionLinearMove, null, target);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case AIMoveType.AI_FollowMove:
                        if (entity.hasTargetID == false)
                            continue;

                        GameEntity targetEntity = EntityGenerator.GetEntity(entity.targetID.ID);
                        if (targetEntity == null)
                            continue;

                        // The destination is the target's position pushed out along this entity's
                        // own facing, by the attack range or by runDist without CharacterStat.
                        // Nothing is ordered while the entity is already within attack range.
                        Vector2 newTarget = targetEntity.position.value;
                        Vector2 newTargetDirection = CommonMathLogic.GetAngleToVector(entity.direction.value);

                        if (entity.hasCharacterStat)
                        {
                            float dist = CommonMathLogic.GetDist(newTarget, entity.position.value);
                            if (dist <= (float)entity.characterStat.AttackRange)
                            {
                                //공격 범위 이내
                                continue;
                            }

                            newTarget += (newTargetDirection.normalized * (float)entity.characterStat.AttackRange);
                        }
                        else
                        {
                            newTarget += (newTargetDirection.normalized * runDist);
                        }

                        //타일 명령을 처음 받는 경우
                        if (!entity.hasFixedTargetMove)
                        {
                            // A first order always starts as CollisionLinearMove.
                            entity.AddFixedTargetMove(MoveType.CollisionLinearMove, null, newTarget);
                            continue;
                        }
                        else
                        {
                            // An existing order is updated by type. A Collision order without a
                            // path gets an A* path and becomes AStarMove; one that already has a
                            // path is left alone. If no path is found, the order is dropped and
                            // the entity falls back to AI_FreeMove.
                            switch (entity.fixedTargetMove.moveType)
                            {
                                case MoveType.Collision:
                                    if (entity.fixedTargetMove.path != null)
                                        continue;

                                    LinkedList<MyPathNode> path = MoveLogic.GetPath(entity.position.value, newTarget);
                                    if (path == null)
                                    {
                                        //무브 명령 수행 못하니 지워버림..
                                        entity.aIMove.aiMoveType = AIMoveType.AI_FreeMove;
                                        entity.RemoveFixedTargetMove();
                                        continue;
                                    }

                                    entity.fixedTargetMove.moveType = MoveType.AStarMove;
                                    entity.fixedTargetMove.path = path;
                                    entity.fixedTargetMove.target = newTarget;
                                    break;
                                case MoveType.CollisionLinearMove:
                                    {
                                        // Linear and A* orders are retargeted only when the new
                                        // point is at least runDist from the stored destination,
                                        // so small target moves do not reset the order every
                                        // cycle.
                                        Vector2 cTargetDist = newTarget - entity.fixedTargetMove.target;
                                        float dist = cTargetDist.magnitude;

                                        if (dist >= runDist)
                                        {
                                            //목적지를 갱신
                                            entity.fixedTargetMove.target = newTarget;
                                        }
                                    }
                                    break;
                                case MoveType.AStarMove:
                                    Vector2 targetDist = newTarget - entity.fixedTargetMove.target;
                                    float dist2 = targetDist.magnitude;

                                    // An A* retarget needs a fresh path; if none is found, the
                                    // entity falls back to free roaming as above.
                                    if (dist2 >= runDist)
                                    {
                                        //목적지를 갱신
                                        LinkedList<MyPathNode> paths = MoveLogic.GetPath(entity.position.value, newTarget);
                                        if (paths == null)
                                        {
                                            //무브 명령 수행 못하니 지워버림..
                                            entity.aIMove.aiMoveType = AIMoveType.AI_FreeMove;
                                            entity.RemoveFixedTargetMove();

                                            continue;
                                        }

                                        entity.fixedTargetMove.path = paths;
                                        entity.fixedTargetMove.target = newTarget;
                                    }
                                    break;
                            }
                        }
                        break;
                    case AIMoveType.AI_RangeMove:
                        if (entity.hasTargetID == false)
                            continue;

                        GameEntity targetEntity2 = EntityGenerator.GetEntity(entity.targetID.ID);
                        if (targetEntity2 == null)
                            continue;

                        if (targetEntity2.hasPosition == false)
                            continue;

                        Vector2 newTargetPosRange = targetEntity2.position.value;
                        float Angle = CommonMathLogic.GetAngle(newTargetPosRange, entity.position.value);

                        int PlusMinus = -1;
                        // Range moves act on one cycle in four: Random.Range(0, 4) gives 0 to 3,
                        // and 0, 1 and 2 skip.
                        int randChance = UnityEngine.Random.Range(0, 4);
                        if (randChance <= 2)
                        {
                            continue;
                        }

                        if (randChance == 3)
                        {
                            PlusMinus = 1;
                        }

                        // The new point lies on a random heading around the target, offset from
                        // the target-to-entity angle, at runDist from the target.
                        float randRange = (Angle + (UnityEngine.Random.Range(0, 360) * PlusMinus));
                        randRange = (randRange > 360 ? 360 - randRange : randRange);

                        Vector2 newAngle = CommonMathLogic.GetAngleToVector(randRange);
                        if (entity.hasCharacterStat)
                        {
                            // With CharacterStat, the distance from the target is the attack range
                            // instead of aiMoveRange.
                            runDist = (float)entity.characterStat.AttackRange;                            
                        }

                        newTargetPosRange = newTargetPosRange + (newAngle.normalized * runDist);

                        if (!entity.hasFixedTargetMove)
                        {
                            entity.AddFixedTargetMove(MoveType.CollisionLinearMove, null, newTargetPosRange);
                            continue;
                        }
                        else
                        {
                            switch (entity.fixedTargetMove.moveType)
                            {
                                // Unlike follow moves, a Collision order here always gets a new A*
                                // path, even if it already had one.
                                case MoveType.Collision:
                                    LinkedList<MyPathNode> path = MoveLogic.GetPath(entity.position.value, newTargetPosRange);
                                    if (path == null)
                                    {
                                        //무브 명령 수행 못하니 지워버림..
                                        entity.aIMove.aiMoveType = AIMoveType.AI_FreeMove;
                                        entity.RemoveFixedTargetMove();

                                        continue;
                                    }

                                    entity.fixedTargetMove.moveType = MoveType.AStarMove;
                                    entity.fixedTargetMove.path = path;
                                    entity.fixedTargetMove.target = newTargetPosRange;
                                    break;
                                case MoveType.CollisionLinearMove:
                                    {
                                        // The retarget test here measures the target entity's
                                        // current position against the stored destination, not the
                                        // new point.
                                        Vector2 cTargetDist = targetEntity2.position.value - entity.fixedTargetMove.target;
                                        float dist = cTargetDist.magnitude;

                                        if (dist >= runDist)
                                        {
                                            //목적지를 갱신
                                            entity.fixedTargetMove.target = newTargetPosRange;
                                        }
                                    }
                                    break;
                                case MoveType.AStarMove:
                                    Vector2 targetDist = targetEntity2.position.value - entity.fixedTargetMove.target;
                                    float dist2 = targetDist.magnitude;

                                    if (dist2 >= runDist)
                                    {
                                        //목적지를 갱신
                                        LinkedList<MyPathNode> paths = MoveLogic.GetPath(entity.position.value, newTargetPosRange);
                                        if (paths == null)
                                        {
                                            //무브 명령 수행 못하니 지워버림..
                                            entity.aIMove.aiMoveType = AIMoveType.AI_FreeMove;
                                            entity.RemoveFixedTargetMove();

                                            continue;
                                        }

                                        entity.fixedTargetMove.path = paths;
                                        entity.fixedTargetMove.target = newTargetPosRange;
                                    }
                                    break;
                            }
                        }
                        break;
                    case AIMoveType.AI_AvoidRandomMove:
                        if (entity.hasTargetID == false)
                            continue;

                        GameEntity targetEntity3 = EntityGenerator.GetEntity(entity.targetID.ID);
                        if (targetEntity3 == null || !targetEntity3.hasPosition)
                        {
                            continue;
                        }
                        // Avoid-random moves pick points the same way as range moves, but always
                        // at aiMoveRange from the target. They use the same one-in-four chance and
                        // the same order updates.
                        Vector2 newTargetPosAvoidRandom = targetEntity3.position.value;
                        float AngleAvoidRandom = CommonMathLogic.GetAngle(newTargetPosAvoidRandom, entity.position.value);

                        int PlusMinusAvoidRandom = -1;
                        int randChanceAvoidRandom = UnityEngine.Random.Range(0, 4);
                        if (randChanceAvoidRandom <= 2)
                        {
                            continue;
                        }

                        if (randChanceAvoidRandom == 3)
                        {
                            PlusMinusAvoidRandom = 1;
                        }

                        float randRangeAvoidRandom = (AngleAvoidRandom + (UnityEngine.Random.Range(0, 360) * PlusMinusAvoidRandom));
                        randRangeAvoidRandom = (randRangeAvoidRandom > 360 ? 360 - randRangeAvoidRandom : randRangeAvoidRandom);

                        Vector2 newAngleAvoidRandom = CommonMathLogic.GetAngleToVector(randRangeAvoidRandom);
                        newTargetPosAvoidRandom = newTargetPosAvoidRandom + (newAngleAvoidRandom.normalized * runDist);

                        if (!entity.hasFixedTargetMove)
                        {
                            entity.AddFixedTargetMove(MoveType.CollisionLinearMove, null, newTargetPosAvoidRandom);
                            continue;
                        }
                        else
                        {
                            switch (entity.fixedTargetMove.moveType)
                            {
                                case MoveType.Collision:
                                    LinkedList<MyPathNode> path = MoveLogic.GetPath(entity.position.value, newTargetPosAvoidRandom);
                                    if (path == null)
                                    {
                                        //무브 명령 수행 못하니 지워버림..
                                        entity.aIMove.aiMoveType = AIMoveType.AI_FreeMove;
                                        entity.RemoveFixedTargetMove();

                                        continue;
                                    }

                                    entity.fixedTargetMove.moveType = MoveType.AStarMove;
                                    entity.fixedTargetMove.path = path;
                                    entity.fixedTargetMove.target = newTargetPosAvoidRandom;
                                    break;
                                case MoveType.CollisionLinearMove:
                                    {
                                        Vector2 cTargetDist = targetEntity3.position.value - entity.fixedTargetMove.target;
                                        float dist = cTargetDist.magnitude;

                                        if (dist >= runDist)
                                        {
                                            //목적지를 갱신
                                            entity.fixedTargetMove.target = newTargetPosAvoidRandom;
                                        }
                                    }
                                    break;
                                case MoveType.AStarMove:
                                    Vector2 targetDist = targetEntity3.position.value - entity.fixedTargetMove.target;
                                    float dist2 = targetDist.magnitude;

                                    if (dist2 >= runDist)
                                    {
                                        //목적지를 갱신
                                        LinkedList<MyPathNode> paths = MoveLogic.GetPath(entity.position.value, newTargetPosAvoidRandom);
                                        if (paths == null)
                                        {
                                            //무브 명령 수행 못하니 지워버림..
                                            entity.aIMove.aiMoveType = AIMoveType.AI_FreeMove;
                                            entity.RemoveFixedTargetMove();

                                            continue;
                                        }

                                        entity.fixedTargetMove.path = paths;
                                        entity.fixedTargetMove.target = newTargetPosAvoidRandom;
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }

            entity.aIMove.aiLifeRunTime -= 0.1f;
        }
    }
}
