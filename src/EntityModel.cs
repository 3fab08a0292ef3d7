/*
 * Static builders that attach component sets to game entities: players and monsters with their
 * movement and battle AI, skill hit entities and summons, charge and buff effects, and floating UI
 * such as damage numbers, bars and labels. Each builder takes an entity that already exists, adds
 * components to it and returns that entity. When required source data is missing, a builder
 * returns null, returns the entity after removing it, or returns it without components. Player and
 * monster builders share CharacterEntityModel and then layer AI, stats and a skill list on top.
 * SkillEntityModel reads the caster's position, direction, target and stats to place, aim and size
 * a skill, or to turn it into a summoned monster. The Resource component added throughout is what
 * System_AddResource reacts to when it creates the visible object.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityModel
{
    public EntityModel()
    {
    }

    /// <summary>
    /// Resets the battle AI but keeps any existing direction and target. The old AIBattle is
    /// removed first because Entitas throws when the same component is added twice. The defaults
    /// are a direction of 140 and a target of -1, and the third AI field always starts at 0.
    /// </summary>
    public static GameEntity AIBattleEntityModel(GameEntity entity, AIBattleType battleType, double refreshTime, double viewRange)
    {
        if (!entity.hasDirection)
        {
            entity.AddDirection(140f);
        }
        if (!entity.hasTargetID)
        {
            entity.AddTargetID(-1);
        }
        if (entity.hasAIBattle)
        {
            entity.RemoveAIBattle();
        }
        entity.AddAIBattle(battleType, refreshTime, 0, viewRange, false);

        return entity;
    }
    /// <summary>
    /// Adds nothing; the entity comes back unchanged.
    /// </summary>
    public static GameEntity CommonEntityModel(GameEntity entity)
    {

        return entity;
    }

    /// <summary>
    /// Base builder for players and monsters; grid coordinates become world positions by tile size,
    /// so x = 3 gives 3 × MoveLogic.TileSizeW. Direction and TargetID are added without a check. So
    /// this must run before AIMoveEntityModel or AIBattleEntityModel on the same entity, since
    /// those add the two only when absent; the reverse order would add them twice and throw.
    /// </summary>
    public static GameEntity CharacterEntityModel(GameEntity entity, int x, int y, Prefab prefab, float speed , bool isPoolObject)
    {
        entity.AddPosition(new Vector2(MoveLogic.TileSizeW * x, MoveLogic.TileSizeH * y));
        entity.AddResource(isPoolObject, prefab, 0);
        entity.isAsyncPosition = true;

        entity.AddDirection(140f);
        entity.AddSpeed(speed);

        entity.isSprite = true;
        entity.isOrderLayer = true;

        // -1 means no target yet.
        entity.AddTargetID(-1);

        return entity;
    }

    /// <summary>
    /// Builds a monster from its loader row, in a fixed order: CharacterEntityModel first, then the
    /// two AI helpers, which only replace their own components. MoveSpeed doubles as the free-move
    /// range, HP fills both HP slots of the stat component, and a DropIndex of 0 means no drop
    /// component. Every listed skill shares the same socket array, which defaults to null.
    /// </summary>
    public static GameEntity MonsterEntityModel(GameEntity entity, Loader_MonsterInfo monsterInfo, SkillSocket[] socket = null)
    {
        CharacterEntityModel(entity, monsterInfo.ZenX, monsterInfo.ZenY, monsterInfo.MonsterImage, monsterInfo.MoveSpeed , false);
        entity.AddCharacterType(CharacterType.Monster);

        AIMoveEntityModel(entity, AIMoveType.AI_FreeMove, monsterInfo.AIResetTime, monsterInfo.MoveSpeed);
        AIBattleEntityModel(entity, AIBattleType.AI_Offensive, 0,  monsterInfo.OffenseChangeRange);
        entity.AddCharacterStat(monsterInfo.ID, monsterInfo.AttackSpeed, monsterInfo.AttackRange, 0, monsterInfo.AttackCooltime, monsterInfo.HP, monsterInfo.HP, 0, monsterInfo.PhysicalDamage, monsterInfo.MagicalDamage, monsterInfo.PhysicalDefense, monsterInfo.MagicalDefense, monsterInfo.Level, monsterInfo.Str, monsterInfo.Dex, monsterInfo.Wis, monsterInfo.Exp, monsterInfo.AIMoveOption);
        if (monsterInfo.DropIndex != 0)
        {
            entity.AddDropInfo(monsterInfo.DropIndex);
        }
        List<SkillListInfo> skillList = new List<SkillListInfo>();
        // The result of GetSkill is used without a null check, so each SkillID must exist in the
        // skill data.
        foreach (var item in monsterInfo.SkillInfos)
        {
            var SkillName = InGameDataManager.GetSkill(item.SkillID).Name;
            skillList.Add(new SkillListInfo { SkillID = item.SkillID, SkillName = SkillName, Frequency = item.Frequency, Socket = socket });
        }
        entity.AddSkillList(skillList);

        return entity;
    }


    public static GameEntity AIMoveEntityModel(GameEntity entity, AIMoveType moveType, double refreshTime, double range)
    {
        if (!entity.hasDirection)
        {
            entity.AddDirection(140f);
        }
        if (!entity.hasTargetID)
        {
            entity.AddTargetID(-1);
        }
        if (entity.hasAIMove)
        {
            entity.RemoveAIMove();
        }
        entity.AddAIMove(moveType, refreshTime, 0, range);

        return entity;
    }

    /// <summary>
    /// Builds a player in the same order as MonsterEntityModel, but the move AI type is the
    /// loader's AIMoveOption cast to AIMoveType. Only skills marked Inborn are listed, each with
    /// Frequency 1 and the socket and locked-socket arrays defined on the skill itself.
    /// </summary>
    public static GameEntity PlayerEntityModel(GameEntity entity , Loader_PlayerInfo playerInfo , bool isControll)
    {
        entity.isControl = isControll;
        CharacterEntityModel(entity, playerInfo.ZenX, playerInfo.ZenY, playerInfo.PlayerImage, playerInfo.MoveSpeed , false);
        entity.AddCharacterType(CharacterType.Player);

        //대기 AI
        AIMoveEntityModel(entity, (AIMoveType)playerInfo.AIMoveOption, playerInfo.AIResetTime, playerInfo.MoveSpeed);
        AIBattleEntityModel(entity, AIBattleType.AI_Offensive, 0,  playerInfo.OffenseChangeRange);

        entity.AddCharacterStat(playerInfo.ID, playerInfo.AttackSpeed, playerInfo.AttackRange, 0, playerInfo.AttackCooltime, playerInfo.HP, playerInfo.HP, 0, playerInfo.PhysicalDamage, playerInfo.MagicalDamage,playerInfo.PhysicalDefense, playerInfo.MagicalDefense, playerInfo.Level,playerInfo.Str,playerInfo.Dex,playerInfo.Wis, playerInfo.Exp, playerInfo.AIMoveOption);

        List<SkillListInfo> skillList = new List<SkillListInfo>();
        foreach (var item in playerInfo.SkillTrees)
        {
            if (item.Inborn) {
                var SkillName = InGameDataManager.GetSkill(item.SkillID).Name;
                skillList.Add(new SkillListInfo { SkillID = item.SkillID, Frequency = 1, SkillName = SkillName, Socket = InGameDataManager.GetSkill(item.SkillID).Sockets ,LockSocket = InGameDataManager.GetSkill(item.SkillID).LockSockets });
            }
        }
        
        entity.AddSkillList(skillList);

        return entity;
    }

    /// <summary>
    /// Places a buff effect that follows the base entity and is destroyed after DestroyTime. If the
    /// base has no position, it returns null and leaves the new entity as it is.
    /// </summary>
    public static GameEntity SkillBuffEffectEntityModel(GameEntity entity , GameEntity baseEntity,Prefab prefab , float DestroyTime)
    {
        if (!baseEntity.hasPosition)
        {
            return null;
        }
        entity.AddPosition(baseEntity.position.value);
        // The offset is zero, so the effect sits exactly on the base entity. The base also needs
        // a direction, or the last line throws.
        entity.AddChildPositionSync(baseEntity.GetID(), 0, 0);
        entity.AddReserveDestroy(DestroyTime);

        entity.AddResource(true, prefab, 0);
        entity.isAsyncPosition = true;

        entity.isOrderLayer = true;
        entity.AddDirection(baseEntity.direction.value);
        return entity;
    }
    /// <summary>
    /// Places a character's charge effect, offset from the base and destroyed after DestroyTime.
    /// Three conditions remove the new entity before returning null: no base position, no loader
    /// row for the base's LoaderID, or a ChargeEffect of Prefab.None. The base also needs
    /// characterStat, characterType and direction.
    /// </summary>
    public static GameEntity SkillChargeEntityModel(GameEntity entity , GameEntity baseEntity, float DestroyTime)
    {
        if (!baseEntity.hasPosition)
        {
            entity.Remove();
            return null; 
        }

        int OffsetPosX = -6;

        int offsetPosY = -1;
        
        entity.AddPosition(baseEntity.position.value);
        // AddChildPositionSync takes the Y offset before the X offset, the same order
        // SkillEntityModel uses with ChildSkillY and ChildSkillX.
        entity.AddChildPositionSync(baseEntity.GetID(), offsetPosY, OffsetPosX);
        entity.AddReserveDestroy(DestroyTime);
        int LoaderID = baseEntity.characterStat.LoaderID;

        // Red_01 is only a starting value; both branches below overwrite it or return.
        Prefab chargePrefab = Prefab.Red_01;
        // Any type other than Player is looked up in the monster table by the same LoaderID.
        if (baseEntity.characterType.type == CharacterType.Player)
        {
            Loader_PlayerInfo playerInfo = InGameDataManager.GetPlayerInfo(LoaderID);
            if (playerInfo == null)
            {
                entity.Remove();
                return null;
            }
            chargePrefab = playerInfo.ChargeEffect;
        }
        else
        {
            Loader_MonsterInfo monsterInfo = InGameDataManager.GetMonsterInfo(LoaderID);
            if (monsterInfo == null)
            {
                entity.Remove();
                return null;
            }
            chargePrefab = monsterInfo.ChargeEffect;
        }

        if(chargePrefab == Prefab.None)
        {
            entity.Remove();
            return null;
        }

        entity.AddResource(true , chargePrefab, 0);
        entity.AddDirection(baseEntity.direction.value);

        entity.isAsyncPosition = true;

        return entity;
    }


    /// <summary>
    /// Creates one instance of a skill cast by baseEntity: a stationary or moving hit entity, or a
    /// monster for summon skills. nowLoop and maxLoop spread repeated casts over the StartDir to
    /// EndDir arc, and SkillLevel scales damage by the per-level percentages. It returns null only
    /// when the caster lacks a target component; when a needed target entity is gone, it removes
    /// the entity but still returns it.
    /// </summary>
    public static GameEntity SkillEntityModel(GameEntity entity, GameEntity baseEntity , Loader_SkillInfo skillInfo , int nowLoop , int maxLoop,  int SkillLevel = 0, bool hitSkillPositon = false)
    {
        //타겟이 필요한 기술이라면 정해진 타겟이 없을시 스킬 생성 취소
        if (!baseEntity.hasTargetID)
        {
            return null;
        }
        // Registration happens ahead of every branch below, including the summon branch and the
        // paths that remove the entity.
        System_Skill.skills.Add(entity);

        Vector2 baseEntityVecPos = baseEntity.position.value;

        // Here the origin is the position already placed on the skill entity, which must therefore
        // exist. It is removed so the later Add calls can set a fresh one.
        if (hitSkillPositon)
        {
            //비 타겟형에 좌표 스킬의 경우 적 위치 에서 생성
            baseEntityVecPos = entity.position.value;
            entity.RemovePosition();
        }

        //타겟을 찾는다.
        //타겟을 찾지 못했다면 본체가 명중 대상
        int targetID = baseEntity.targetID.ID;

        // The target defaults to the caster's current target. Team-target skills replace it with
        // the nearest ally: a caster whose common type is Monster searches every listed monster,
        // and any other caster searches the account's live player characters. The caster and IDs
        // with no entity are skipped, and each candidate needs a position. If nothing lies nearer
        // than 999999, the caster's own target stays.
        if (skillInfo.IsTeamTarget)
        {
            if (baseEntity.characterType.GetCommonCharType() == CharacterType.Monster)
            {
                int targetMonster = -1;
                float nearDist = 999999;
                Vector2 startPos = baseEntityVecPos;

                foreach (int monsterID in System_CreateMonster.monsters)
                {
                    if (monsterID == baseEntity.GetID())
                    {
                        continue;
                    }
                    GameEntity targetEntity = EntityGenerator.GetEntity(monsterID);
                    if (targetEntity == null)
                    {
                        continue;
                    }
                    //제일 먼저 범위에 들어간 존재 탐색
                    float distance = CommonMathLogic.GetDist(startPos, targetEntity.position.value);
                    if (distance < nearDist)
                    {
                        nearDist = distance;
                        targetMonster = monsterID;
                    }
                }
                if (targetMonster != -1)
                {
                    //찾았다면 명중 대상을 바꾼다.
                    targetID = targetMonster;
                }
            }
            else {
                int targetPlayer = -1;
                float nearDist = 999999;
                Vector2 startPos = baseEntityVecPos;

                foreach (PlayerCharacterInfo playerInfo in System_PlayerInit.g_AccountInfo.LiveCharacters())
                {
                    if (playerInfo.EntityID == baseEntity.GetID())
                    {
                        continue;
                    }
                    GameEntity targetEntity = EntityGenerator.GetEntity(playerInfo.EntityID);
                    if (targetEntity == null)
                    {
                        continue;
                    }
                    //제일 먼저 범위에 들어간 존재 탐색
                    float distance = CommonMathLogic.GetDist(startPos, targetEntity.position.value);
                    // Same nearest rule; because the comparison is strict, a tie keeps the earlier
                    // player.
                    if (distance < nearDist)
                    {
                        nearDist = distance;
                        targetPlayer = playerInfo.EntityID;
                    }
                }
                if (targetPlayer != -1)
                {
                    //찾았다면 명중 대상을 바꾼다.
                    targetID = targetPlayer;
                }
            }
        }

        // Child skills stay attached at ChildSkillX/ChildSkillY from either the chosen target or
        // the caster.
        if (skillInfo.ChildSkill)
        {
            if (skillInfo.TargetCreate)
            {
                entity.AddChildPositionSync(targetID, skillInfo.ChildSkillY, skillInfo.ChildSkillX);
            }
            else
            {
                entity.AddChildPositionSync(baseEntity.GetID(), skillInfo.ChildSkillY, skillInfo.ChildSkillX);
            }
        }
        // Summon skills become a monster and return early, so none of the damage, skill or
        // socket-option setup below applies to them.
        if (skillInfo.IsSummon)
        {
            Vector2 tempSummonPos = baseEntityVecPos ;

            // A missing target entity removes this entity; a target without a position leaves the
            // spawn at the origin.
            if (skillInfo.TargetCreate)
            {
                GameEntity targetEntity = EntityGenerator.GetEntity(targetID);
                if (targetEntity == null)
                {
                    entity.Remove();
                    return entity;
                }

                if (targetEntity.hasPosition)
                {
                    tempSummonPos = targetEntity.position.value;
                }
            }
            // Arc spread uses integer division. StartDir -30, EndDir 30 and maxLoop 3 give a step
            // of 20, so nowLoop 0, 1 and 2 add -30, -10 and 10 to the caster's direction.
            // Remainders drop (50 / 3 = 16), and maxLoop 0 throws DivideByZeroException here.
            if (skillInfo.StartDir != 0 || skillInfo.EndDir != 0)
            {
                //시작 방향과 끝 방향의 차이
                int distance = skillInfo.EndDir - skillInfo.StartDir;
                //해당 스킬의 생성 총 횟수.

                int dirOne = distance / maxLoop;

                //시작 방향과 끝 방향의 최대값을 구하고 몇번째루프인지 구한다음 결론적으로 몇 도씩 증가할지 계산해당 스킬의 생성 총 횟수.
                float offsetDir = baseEntity.direction.value + skillInfo.StartDir + dirOne * nowLoop;

                // The spawn point lies CreateOffsetRange from the origin along that angle.
                tempSummonPos += CommonMathLogic.GetAngleToVector(offsetDir) * skillInfo.CreateOffsetRange;

            }
            else
            {
                tempSummonPos += CommonMathLogic.GetAngleToVector(baseEntity.direction.value) * skillInfo.CreateOffsetRange;

            }

            // The point passes through MoveLogic.MinMaxVector and is truncated to ints for the
            // monster lookup.
            Vector2 summonPos = MoveLogic.MinMaxVector(tempSummonPos);


            // The row is then overwritten with the caster's stats. HP becomes the caster's MaxHP,
            // and damage becomes the caster's plus the per-level percent times SkillLevel, e.g.
            // 100 + 5 × 3 = 115.
            Loader_MonsterInfo monsterInfo = InGameDataManager.GetMonsterInfo(skillInfo.SummonNumber, (int)summonPos.x, (int)summonPos.y);
            monsterInfo.HP = (int)baseEntity.characterStat.MaxHP;
            monsterInfo.Str = baseEntity.characterStat.Str;
            monsterInfo.Wis = baseEntity.characterStat.Wis;
            monsterInfo.Dex = baseEntity.characterStat.Dex;
            monsterInfo.PhysicalDamage = baseEntity.characterStat.PysicalDamage + (skillInfo.LevelPhysicalPercent * SkillLevel);
            monsterInfo.MagicalDamage = baseEntity.characterStat.MagicalDamage + (skillInfo.LevelMasicalPercent * SkillLevel);
            monsterInfo.Level = baseEntity.characterStat.Level;

            // MonsterEntityModel adds Position, Direction and TargetID unconditionally, so the
            // entity must arrive here without any of them.
            GameEntity monEntity = MonsterEntityModel(entity, monsterInfo, skillInfo.Sockets);
            // A guard gets the caster's type shifted by 2 in CharacterType and no SummonBase link.
            // Any other summon keeps the caster's type and records the caster as its base.
            if (skillInfo.IsSummonGuard)
            {
                monEntity.ReplaceCharacterType(baseEntity.characterType.type + 2);
            }
            else
            {
                monEntity.ReplaceCharacterType(baseEntity.characterType.type);
            }

            int addTime = 0;
            // Because of the break, only the first AddTime socket extends a summon's lifetime,
            // while the skill path below sums every AddTime socket.
            if(skillInfo.Sockets != null)
            {
                foreach (SkillSocket socket in skillInfo.Sockets)
                {
                    if(socket.Option == SkillOptionType.AddTime)
                    {
                        addTime += socket.Value;
                        break;
                    }
                }
            }

            monEntity.AddReserveDestroy(skillInfo.DestroyTime + addTime);
            if (!skillInfo.IsSummonGuard)
            {
                monEntity.AddSummonBase(baseEntity.GetID());
            }

            return monEntity;
        }

        // The skill takes the caster's facing and moves at the skill's MoveSpeed.
        entity.AddResource(true, skillInfo.SkillImage, 0);
        entity.isAsyncPosition = true;

        entity.AddDirection(baseEntity.direction.value);
        entity.AddSpeed(skillInfo.MoveSpeed);
        // Equipment and rune totals are looked up by the caster's entity ID. Runes add only to
        // Str, Dex and Wis, while equipment also adds to base damage.
        EquipmentCommon equip = System_PlayerInit.g_AccountInfo.GetEquipmentTotalAddStat(baseEntity.GetID());
        Loader_RuneInfo Rune = System_PlayerInit.g_AccountInfo.GetRuneTotalAddStat(baseEntity.GetID());

        int LastPhysicalDamage = CommonMathLogic.PysicalDamageConvert(skillInfo.PhysicalDamagePercent + (skillInfo.LevelPhysicalPercent * SkillLevel), baseEntity.characterStat.PysicalDamage + equip.PhysicalDamage, baseEntity.characterStat.Level, baseEntity.characterStat.Str + equip.Str + Rune.Str, baseEntity.characterStat.Dex + equip.Dex + Rune.Dex, baseEntity.characterStat.Wis + equip.Wis + Rune.Wis);
        int LastMagicalDamage = CommonMathLogic.MagicalDamageConvert(skillInfo.MagicalDamagePercent + (skillInfo.LevelMasicalPercent * SkillLevel), baseEntity.characterStat.MagicalDamage + equip.MagicalDamage, baseEntity.characterStat.Level, baseEntity.characterStat.Str + equip.Str + Rune.Str, baseEntity.characterStat.Dex + equip.Dex + Rune.Dex, baseEntity.characterStat.Wis + equip.Wis + Rune.Wis);
        bool isCritical = false;
        // Heals never crit. A crit doubles both parts, e.g. 40 physical and 25 magical become 80
        // and 50.
        if (skillInfo.IsHeal)
        {
            //힐 형 스킬의 경우 계수값에 -1을 곱해 체력을 회복시킨다.
            LastPhysicalDamage *= -1;
            LastMagicalDamage *= -1;
        }
        else
        {
            int DexDamagePob = CommonMathLogic.CriticalPob(baseEntity.characterStat.Dex + equip.Dex + Rune.Dex);
            // Critical chance is per mille: CriticalPob 150 against Range(0,1000) crits when the
            // roll is 0 to 149, which is 150 of 1000 outcomes.
            int randomCriticalRange = Random.Range(0, 1000);
            if (DexDamagePob > randomCriticalRange)
            {
                isCritical = true;
                LastPhysicalDamage *= 2;
                LastMagicalDamage *= 2;
            }
        }

        // DestroyTime and TickDamageTime are each passed twice, filling a pair of fields; the
        // socket code and InitSkill later reset destroyLifeCount from MaxDestroyLifeCount.
        entity.AddSkill(baseEntity.GetID(),
                        skillInfo.IsMoveSkill,
                        LastPhysicalDamage,
                        LastMagicalDamage,
                        isCritical,
                        skillInfo.DestroyTime,
                        skillInfo.DestroyTime,
                        skillInfo.TickDamageTime,
                        skillInfo.TickDamageTime,
                        skillInfo.HitRange,
                        skillInfo.HitCreateSkillID);

        // A heal is tagged with the other side's type: a Player caster's heal becomes Monster, and
        // any other caster's heal becomes Player.
        CharacterType type = baseEntity.characterType.type;
        if (skillInfo.IsHeal)
        {
            if(type == CharacterType.Player)
            {
                type = CharacterType.Monster;
            }
            else
            {
                type = CharacterType.Player;
            }
        }
        entity.AddCharacterType(type);
        entity.AddTargetID(targetID);

        // A stationary skill appears CreateOffsetRange ahead of the origin along the caster's
        // facing.
        if (!skillInfo.IsMoveSkill)
        {
            //온전히 시전자 기준으로 생성.
            Vector2 SkillStartPos = baseEntityVecPos ;
            SkillStartPos += CommonMathLogic.GetAngleToVector(baseEntity.direction.value) * skillInfo.CreateOffsetRange;
            entity.AddPosition(SkillStartPos);
        }
        else
        {
            // A moving skill starts at the offset point, optionally spread by the same integer arc
            // step as summons, so maxLoop must be non-zero when StartDir or EndDir is set. It then
            // flies straight toward a point SkillRange from the origin along the same angle.
            Vector2 SkillStartPos = baseEntityVecPos ;
            Vector2 endPos = baseEntityVecPos ;
            float offSetDir = baseEntity.direction.value;
            if (skillInfo.StartDir != 0 || skillInfo.EndDir != 0)
            {
                //시작 방향과 끝 방향의 차이
                int distance = skillInfo.EndDir - skillInfo.StartDir;
                //해당 스킬의 생성 총 횟수.
                int dirOne = distance / maxLoop;
                //시작 방향과 끝 방향의 최대값을 구하고 몇번째루프인지 구한다음 결론적으로 몇 도씩 증가할지 계산해당 스킬의 생성 총 횟수.
                offSetDir += skillInfo.StartDir + dirOne * nowLoop;

                SkillStartPos += CommonMathLogic.GetAngleToVector(offSetDir) * skillInfo.CreateOffsetRange;
            }
            else
            {
                SkillStartPos += CommonMathLogic.GetAngleToVector(baseEntity.direction.value) * skillInfo.CreateOffsetRange;
            }

            entity.AddPosition(SkillStartPos);

            //끝 위치 선정
            endPos += CommonMathLogic.GetAngleToVector(offSetDir) * skillInfo.SkillRange;
            entity.AddFixedTargetMove(MoveType.CollisionLinearMove, null, endPos);
        }
        
        // TargetCreate moves the skill onto the target and removes it if the target entity is
        // gone. With an arc, the angle is StartDir plus the loop step, without the caster's
        // direction, and a moving skill is re-aimed at the target. Without an arc only the start
        // point changes.
        if (skillInfo.TargetCreate)
        {
            GameEntity targetEntity = EntityGenerator.GetEntity(targetID);
            if (targetEntity == null)
            {
                entity.Remove();
                return entity;
            }
            if (targetEntity.hasPosition)
            {
                Vector2 targetPosition = targetEntity.position.value;
                entity.ReplacePosition(targetPosition);
                if (skillInfo.StartDir != 0 || skillInfo.EndDir != 0)
                {
                    //시작 방향과 끝 방향의 차이
                    int distance = skillInfo.EndDir - skillInfo.StartDir;
                    //해당 스킬의 생성 총 횟수.

                    int dirOne = distance / maxLoop;

                    //시작 방향과 끝 방향의 최대값을 구하고 몇번째루프인지 구한다음 결론적으로 몇 도씩 증가할지 계산해당 스킬의 생성 총 횟수.
                    int offsetDir = skillInfo.StartDir + dirOne * nowLoop;

                    entity.ReplacePosition(targetPosition + CommonMathLogic.GetAngleToVector(offsetDir) * skillInfo.CreateOffsetRange);

                    if (entity.hasFixedTargetMove)
                    {
                        entity.RemoveFixedTargetMove();
                        entity.AddFixedTargetMove(MoveType.CollisionLinearMove, null, targetPosition);
                    }
                }
            }

        }

        // Each option adds one component. A repeated option other than AddTime would add the same
        // component twice, which Entitas rejects with an exception.
        if (skillInfo.Sockets != null)
        {
            int addTimeValue = 0; // 기술 지속 시간 증가치.
            foreach (SkillSocket socket in skillInfo.Sockets)
            {
                switch (socket.Option)
                {
                    case SkillOptionType.Breed:
                        entity.AddSkillOption_Breed(socket.Value);
                        break;
                    case SkillOptionType.Multiple:
                        entity.AddSkillOption_Multiple(socket.Value);
                        break;
                    // Pursue adds follow-move AI (refresh 1, range 16) and raises the destroy life
                    // count by three per point.
                    case SkillOptionType.Pursue:
                        entity.AddAIMove(AIMoveType.AI_FollowMove, 1, 0 , 16);
                        entity.skill.MaxDestroyLifeCount += socket.Value * 3;
                        
                        break;
                    case SkillOptionType.Circle:
                        //순환 옵션 부여
                        entity.AddSkillOption_Circle(socket.Value);
                        break;
                    // Stun stores four times the value; Oblivion, Fracture and SizeUp store ten
                    // times it.
                    case SkillOptionType.Stun:
                        entity.AddSkillOption_Stun(socket.Value * 4);
                        break;
                    case SkillOptionType.Accel:
                        entity.AddSkillOption_Accel(socket.Value);
                        break;
                    case SkillOptionType.AddTime:
                        addTimeValue += socket.Value;
                        break;
                    // Follow retargets the skill to the caster, circles from its current position,
                    // and is destroyed after socket.Value × 30. This is the only ReserveDestroy
                    // this method adds on this path, so it is what AddTime can extend.
                    case SkillOptionType.Follow:
                        entity.targetID.ID = baseEntity.entityID.ID;
                        if(entity.hasFixedTargetMove)
                        {
                            entity.RemoveFixedTargetMove();
                        }
                        entity.AddFixedTargetMove(MoveType.FollowCircleMove, null, entity.position.value);
                        entity.AddReserveDestroy(socket.Value * 30);

                        entity.AddSkillOption_Follow(socket.Value, socket.Value * 10);
                        break;
                    case SkillOptionType.Slow:
                        entity.AddSkillOption_Slow(socket.Value, socket.Value);
                        break;
                    case SkillOptionType.Oblivion:
                        entity.AddSkillOption_Oblivion(socket.Value * 10);
                        break;
                    case SkillOptionType.Fracture:
                        entity.AddSkillOption_Fracture(socket.Value * 10);
                        break;
                    case SkillOptionType.BloodSucking:
                        entity.AddSkillOption_BloodSucking(socket.Value);
                        break;
                    // Value 2 records 20 and adds 20 to HitRange; System_AddResource adds the
                    // recorded size to the sprite scale.
                    case SkillOptionType.SizeUp:
                        entity.AddSkillOption_SizeUp(socket.Value * 10);
                        entity.skill.HitRange += socket.Value * 10;
                        break;

                    default:
                        break;
                }
            }

            // Applied after the loop, so socket order does not matter. A MaxDestroyLifeCount of 0
            // stays 0, and ReserveDestroy grows only if present.
            if(addTimeValue != 0)
            {
                if (entity.skill.MaxDestroyLifeCount != 0)
                {
                    entity.skill.MaxDestroyLifeCount += addTimeValue;
                }

                if(entity.hasReserveDestroy)
                {
                    entity.reserveDestroy.Time += addTimeValue;
                }
            }

            //파괴 수치 재 계량.
            entity.skill.destroyLifeCount = entity.skill.MaxDestroyLifeCount;
        }

        return entity;
    }

    /// <summary>
    /// Restores both skill counters to their maximums; the Skill component must already exist.
    /// </summary>
    public static GameEntity InitSkill(GameEntity entity)
    {
        entity.skill.destroyLifeCount = entity.skill.MaxDestroyLifeCount;
        entity.skill.tickCount = entity.skill.MaxTickCount;
        return entity;
    }

    /// <summary>
    /// System_AddResource uses this test to parent the view under the UI root rather than place it
    /// as a world object.
    /// </summary>
    public static bool isUI(GameEntity entity)
    {
        if (entity.hasUI_DamageMetter || entity.hasUI_HPBar || entity.hasUI_DropItem || entity.hasUI_CoolTimeBar || entity.hasUI_CharacterName || entity.hasUI_DamageState)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// The int cast truncates damage, so 12.9 shows as 12. Vector2 is a struct, so the offsets
    /// change only this copy.
    /// </summary>
    public static GameEntity UI_DamageMetterEntityModel(GameEntity entity, Prefab prefab, double damage , UnityEngine.Vector2 Position)
    {
        entity.AddUI_DamageMetter((int)damage , 5);
        entity.isAsyncPosition = true;
        // UI builders pass false, so System_AddResource loads the prefab from Resources instead of
        // the pool.
        entity.AddResource(false, prefab, 0);

        //데미지 숫자는 머리에 붙인다.
        Position.y += 15;
        entity.AddPosition(Position);
        return entity;
    }
    
    /// <summary>
    /// Speed 2 places the message 20 above and 8 right of the given point.
    /// </summary>
    public static GameEntity UI_DamageStateEntityModel(GameEntity entity, Prefab prefab, string Msg, double speed, UnityEngine.Vector2 Position)
    {
        entity.AddUI_DamageState(Msg, speed, 4);
        entity.isAsyncPosition = true;
        entity.AddResource(false, prefab, 0);

        //상태창은 머리위로 겹치도록 붙인다.
        Position.y += (18 + (float)speed);
        Position.x += 8;
        entity.AddPosition(Position);
        return entity;
    }

    /// <summary>
    /// Reuses the DamageState component with speed 0, placed 27 up, above a damage number's 15.
    /// </summary>
    public static GameEntity UI_SkillNameEntityModel(GameEntity entity, Prefab prefab, string Msg, UnityEngine.Vector2 Position)
    {
        entity.AddUI_DamageState(Msg, 0, 3);
        entity.isAsyncPosition = true;
        entity.AddResource(false, prefab, 0);

        //상태창은 머리위로 겹치도록 붙인다.
        Position.y += 27;
        entity.AddPosition(Position);
        return entity;
    }


    /// <summary>
    /// If the base entity is missing, the entity comes back with no components. The position is
    /// copied from the base only once, here.
    /// </summary>
    public static GameEntity UI_HPBarEntityModel(GameEntity entity , Prefab prefab ,  int BaseID, int Percent)
    {
        GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
        if (null != baseEntity)
        {
            entity.AddUI_HPBar(BaseID, Percent);
            entity.isAsyncPosition = true;
            entity.AddResource(false, prefab, 0);
            Vector2 targetPosition = baseEntity.position.value;

            entity.AddPosition(targetPosition);
        }
        return entity;
    }

    /// <summary>
    /// Same base check and one-time position copy as the HP bar.
    /// </summary>
    public static GameEntity UI_CharacterNameEntityModel(GameEntity entity, Prefab prefab , int BaseID, string Name)
    {
        GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
        if (null != baseEntity)
        {
            entity.AddUI_CharacterName(BaseID, Name);
            entity.isAsyncPosition = true;
            entity.AddResource(false, prefab, 0);
            Vector2 targetPosition = baseEntity.position.value;

            entity.AddPosition(targetPosition);
        }
        return entity;
    }


    /// <summary>
    /// Same base check and one-time position copy as the HP bar.
    /// </summary>
    public static GameEntity UI_CoolTimeBarEntityModel(GameEntity entity, Prefab prefab, int BaseID, int Percent)
    {
        GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
        if (null != baseEntity)
        {
            entity.AddUI_CoolTimeBar(BaseID, Percent);
            entity.isAsyncPosition = true;
            entity.AddResource(false, prefab, 0);
            Vector2 targetPosition = baseEntity.position.value;

            entity.AddPosition(targetPosition);
        }

        return entity;
    }

    /// <summary>
    /// Same base check; System_AddResource uses ItemName as the sprite name.
    /// </summary>
    public static GameEntity UI_DropItemEntityModel(GameEntity entity, Prefab prefab , int BaseID, string ItemName)
    {
        GameEntity baseEntity = EntityGenerator.GetEntity(BaseID);
        if (null != baseEntity)
        {
            entity.AddUI_DropItem(BaseID, ItemName, 5);
            entity.isAsyncPosition = true;
            entity.AddResource(false, prefab, 0);
            Vector2 targetPosition = baseEntity.position.value;

            entity.AddPosition(targetPosition);
        }

        return entity;
    }


}
