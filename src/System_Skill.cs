/*
 * Runs one combat step for every entity in the Skill group. Each step expires skills by lifetime,
 * gates repeated hits with a tick timer, finds opposing characters within HitRange and applies
 * damage or healing to them. A hit also drives aggro targeting, hit tinting, life steal, debuffs,
 * follow-up skills from HitCreateSkillID, monster loot and player death. The circle, breed and
 * hit-create options spawn extra skill entities through CloneEntity or AddEntity, and circle and
 * breed clones are also recorded in the static skills list. Lifetime and tick counters drop by 0.1
 * per Execute call, so a value of 1.0 lasts ten calls.
 */
using Entitas;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class System_Skill : IExecuteSystem
{
	/// <summary>
	/// Entities with the Skill component; it is read as a fresh array at the start of each Execute.
	/// </summary>
	private readonly IGroup<GameEntity> skillEntities;
    /// <summary>
    /// Static list that CircleSkillAdd and BreedSkillAdd append each clone to; ClearSkill empties
    /// it.
    /// </summary>
    public static List<GameEntity> skills = new List<GameEntity>();
    public GameContext gameContexts;
    public System_Skill(Contexts contexts)
    {
        skillEntities = contexts.game.GetGroup(GameMatcher.Skill);
        gameContexts = contexts.game;
    }
    public static void ClearSkill()
    {
        skills.Clear();
    }
    /// <summary>
    /// Splits one skill into CircleCount+1 copies: the original plus count clones, each clone
    /// placed 40 units from the original in a random direction. Physical damage is divided first,
    /// so the clones are made from the already-divided entity: with 300 damage and a count of 2,
    /// each copy starts from 100. The circle option is removed before cloning, so the original does
    /// not split again on the next call.
    /// </summary>
    public void CircleSkillAdd(GameEntity entity)
    {
        int count = entity.skillOption_Circle.CircleCount;
        entity.skill.PysicalDamage = entity.skill.PysicalDamage / (count + 1);
        entity.RemoveSkillOption_Circle();

        for(int i = 0; i < count; i++)
        {
            GameEntity cloneEntity = EntityGenerator.CloneEntity(gameContexts, entity);
            System_Skill.skills.Add(cloneEntity);
            Vector2 angle = CommonMathLogic.GetAngleToVector(UnityEngine.Random.Range(0, 360));
            
            // ReplacePosition with the updated value raises the Entitas replace event, so systems
            // watching Position see the move; the += on its own only edits the field.
            cloneEntity.position.value += angle * 40f;
            cloneEntity.ReplacePosition(cloneEntity.position.value);
        }
    }

    /// <summary>
    /// When a skill is removed with breed set, this spawns MultipleCount copies around the skill's
    /// current target, or one copy if there is no Multiple option. Each copy is re-initialised by
    /// InitSkill, starts 40 units from the target in a random direction and slows to speed/1.2.
    /// Unless it has AIMove, it follows a two-node A* path: out to 90 units along the same
    /// direction, then to the target. No copies are spawned when the breed option, the target ID or
    /// the target entity is missing.
    /// </summary>
    public void BreedSkillAdd(GameEntity entity)
    {
        if (entity.hasSkillOption_Breed == false) return;
        // The post-decrement compares the count before lowering it. A count of 3 passes three
        // times (3, 2, 1), and the fourth call sees 0 and stops. A call that later fails the
        // target checks still uses up one.
        if(entity.skillOption_Breed.BreedCount-- == 0) return;

        int multipleCount = 1;
        if (entity.hasSkillOption_Multiple) multipleCount = entity.skillOption_Multiple.MultipleCount;

        if(entity.hasTargetID == false) return;
        var targetEntity = EntityGenerator.GetEntity(entity.targetID.ID);
        if (targetEntity == null) return;

        for (int i = 0; i < multipleCount; i++)
        {
            GameEntity cloneEntity = EntityGenerator.CloneEntity(gameContexts, entity);
            System_Skill.skills.Add(cloneEntity);
            EntityModel.InitSkill(cloneEntity);

            // Both points start at the target's position. The same random direction pushes the
            // spawn point 40 units out and the first path node 90 units out.
            Vector2 sourcePosition = targetEntity.position.value;
            Vector2 NextTarget = targetEntity.position.value;

            Vector2 angle = CommonMathLogic.GetAngleToVector(UnityEngine.Random.Range(0, 360));
            sourcePosition += angle * 40f;
            NextTarget += angle * 90f;

            float speed = cloneEntity.speed.speed;
            speed /= 1.2f;
            cloneEntity.speed.speed = speed;
            cloneEntity.ReplacePosition(sourcePosition);
            if (cloneEntity.hasAIMove == false)
            {
                LinkedList<MyPathNode> myPathes = new LinkedList<MyPathNode>();
                myPathes.AddLast(new MyPathNode() { X = (int)NextTarget.x, Y = (int)NextTarget.y });
                myPathes.AddLast(new MyPathNode() { X = (int)targetEntity.position.value.x, Y = (int)targetEntity.position.value.y });

                // An existing FixedTargetMove is edited in place instead of through a Replace
                // call; only a clone without one gets a new component added.
                if (cloneEntity.hasFixedTargetMove)
                {
                    cloneEntity.fixedTargetMove.moveType = MoveType.AStarMove;
                    cloneEntity.fixedTargetMove.target = targetEntity.position.value;
                    cloneEntity.fixedTargetMove.path = myPathes;
                }
                else cloneEntity.AddFixedTargetMove(MoveType.AStarMove, myPathes, targetEntity.position.value);
            }
        }
    }

    /// <summary>
    /// Breeding runs before Remove so the clones can still read the dying skill's components and
    /// its target.
    /// </summary>
    public void skillRemove(GameEntity entity, bool breed = false)
    {
        if (breed) BreedSkillAdd(entity);
        entity.Remove();
    }


    /// <summary>
    /// Spawns the follow-up skill named by HitCreateSkillID at this skill's position, owned by the
    /// entity in baseID. Nothing is spawned when the ID is 0, the owner no longer exists or the
    /// skill data is missing. MultipleCreate copies are made, and each is passed its index and the
    /// total.
    /// </summary>
    public void HitCreateSkillAdd(GameEntity entity)
    {
        if (entity == null || entity.skill.HitCreateSkillID == 0) return;
        var createEntity = EntityGenerator.GetEntity(entity.skill.baseID);
        if (createEntity == null) return;

        Loader_SkillInfo hitskillInfo = InGameDataManager.GetSkill(entity.skill.HitCreateSkillID);
        if (hitskillInfo == null) return;
        // A MultipleCreate of 0 is written back as 1 on the loaded skill info, so at least one
        // copy is always made.
        if (hitskillInfo.MultipleCreate == 0) hitskillInfo.MultipleCreate = 1;
        for (int i = 0; i < hitskillInfo.MultipleCreate; i++)
        {
            var cloneEntity = EntityGenerator.AddEntity(gameContexts);
            cloneEntity.AddPosition(entity.position.value);
            EntityModel.SkillEntityModel(cloneEntity, createEntity, hitskillInfo, i, hitskillInfo.MultipleCreate, 0, true);
        }
    }
    public  void Execute()
    {
        // GetEntities gives an array snapshot, so skills removed during this loop do not disturb
        // the iteration.
        GameEntity[] skillEntitieArray = skillEntities.GetEntities();
		for (int index = 0; index < skillEntitieArray.Length; index++)
        {
            GameEntity skillEntity = skillEntitieArray[index];

            // A moving skill lives only while it has a FixedTargetMove whose type is not
            // NormalMove. Once it loses its path or falls back to NormalMove, it is removed
            // without breeding or hit effects.
            if (skillEntity.skill.isMoveSkill)
            {
                if (skillEntity.hasFixedTargetMove == false || (skillEntity.hasFixedTargetMove && skillEntity.fixedTargetMove.moveType == MoveType.NormalMove))
                {
                    skillEntity.Remove();
                    continue;
                }
            }

            // A skill with a positive lifetime loses 0.1 per call and is removed without breeding
            // when the lifetime runs out. A skill whose lifetime starts at 0 or below skips this
            // block and is instead removed after its first hit.
            if (skillEntity.skill.destroyLifeCount > 0)
            {
                skillEntity.skill.destroyLifeCount -= 0.1;
                if (skillEntity.skill.destroyLifeCount <= 0)
                {
                    skillRemove(skillEntity);
                    continue;
                }
                else
                {
                    // The tick timer gates repeated hits. While it counts down, the hit check is
                    // skipped; when it reaches 0, it reloads from MaxTickCount and the hit check
                    // runs on that call. With a MaxTickCount of 0.5, a lasting skill hits about
                    // every five calls. A tickCount of 0 or less never gates.
                    if (skillEntity.skill.tickCount > 0)
                    {
                        skillEntity.skill.tickCount -= 0.1;
                        if(skillEntity.skill.tickCount <= 0)
                        {
                            skillEntity.skill.tickCount = skillEntity.skill.MaxTickCount;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }

            // A HitRange of 0 marks a skill that no longer hits; single-hit skills are set to this
            // after their first hit.
            if (skillEntity.skill.HitRange == 0)
            {
                continue;
            }

            // Acceleration adds its amount to speed on every call, so a moving skill speeds up
            // steadily.
            if(skillEntity.hasSkillOption_Accel && skillEntity.skill.isMoveSkill)
            {
                skillEntity.speed.speed += (float)skillEntity.skillOption_Accel.speed;
            }

            // Splitting happens only on the first call that reaches this point, because
            // CircleSkillAdd removes the option.
            if(skillEntity.hasSkillOption_Circle)
            {
                CircleSkillAdd(skillEntity);
            }

            if(skillEntity.hasPosition == false)
            {
                continue;
            }
            Vector2 position = skillEntity.position.value;
            
            
            List<GameEntity> anyEntities = new List<GameEntity>();
            // Monster-owned skills search the player's characters in use; all other skills search
            // the tracked monster IDs. IDs with no live entity are dropped.
            if (skillEntity.characterType.GetCommonCharType() == CommonCharType.Monster)
            {
                int[] ids = System_PlayerInit.g_AccountInfo.GetUseCharacterIDs();
                foreach (var id in ids)
                {
                    var entity = EntityGenerator.GetEntity(id);
                    if (entity != null) anyEntities.Add(entity);
                }
            }
            else
            {
                foreach (var monster in System_CreateMonster.monsters)
                {
                    var entity = EntityGenerator.GetEntity(monster);
                    if (entity != null) anyEntities.Add(entity);
                }
            }

            // Keeps targets whose type differs from the skill's side, whose type is at or below
            // CharacterType.Player in enum order, and which are not marked dead.
            GameEntity[] anyCharacters = anyEntities.Where(i => 
                                                            (i.characterType.type != skillEntity.characterType.GetCommonCharType()) &&
                                                            (i.characterType.type <= CharacterType.Player) && 
                                                            i.isDieCharacter != true)
                                                            .ToArray();
            bool isHit = false;
            foreach (var characterEntity in anyCharacters)
            {
                if (characterEntity.hasPosition == false || skillEntity.hasPosition == false) continue;
                float distance = CommonMathLogic.GetDist(characterEntity.position.value, skillEntity.position.value);
                // Targets farther than HitRange are skipped; every target within range is hit on
                // this call.
                if (distance > skillEntity.skill.HitRange) continue;
                isHit = true;

                // A skill without a repeat timer becomes single-hit. HitRange drops to 0, so later
                // targets in this same pass are hit only if their distance is 0 or less, and later
                // calls skip the skill entirely.
                if (skillEntity.skill.MaxTickCount <= 0) skillEntity.skill.HitRange = 0;
               
                if (characterEntity.hasCharacterStat)
                {
                    var UIEntity = EntityGenerator.AddEntity(gameContexts);
                    Prefab damageMetter_prefab = Prefab.DamageMetter_02;
                    if (characterEntity.characterType.type == CharacterType.Monster) damageMetter_prefab = Prefab.DamageMetter_01;

                    // A negative magical or physical damage value turns the whole hit into a heal,
                    // which is shown with the DamageMetter_03 prefab.
                    bool isHeal = false;
                    if(skillEntity.skill.MagicalDamage < 0 || skillEntity.skill.PysicalDamage < 0)
                    {
                        isHeal = true;
                    }

                    int ConvertDamage = 0;
                    if(isHeal)
                    {
                        ConvertDamage = CommonMathLogic.HealConvert(skillEntity.skill.MagicalDamage, skillEntity.skill.PysicalDamage);
                        damageMetter_prefab = Prefab.DamageMetter_03;
                    }
                    else
                    {
                        ConvertDamage = CommonMathLogic.DefenseDamageConvert(skillEntity.skill.MagicalDamage,
                            skillEntity.skill.PysicalDamage,
                            characterEntity.characterStat.MagicalDefense,
                            characterEntity.characterStat.PysicalDefense);
                    }

                    if (ConvertDamage > 99999999)
                    {
                        ConvertDamage = 99999999; //8자 제한
                    }

                    // A result of 0 or less shows no number and changes no HP, but the follow-up
                    // skill from HitCreateSkillID still spawns.
                    if(ConvertDamage <= 0)
                    {
                        UIEntity.Remove();
                        HitCreateSkillAdd(skillEntity);
                    }
                    else
                    {
                        // Damage sets the victim's target to the attacker. When the skill's owner
                        // is a summon, the summoner's ID is used instead. A victim that already
                        // has a target keeps it.
                        if(ConvertDamage > 0 && isHeal == false)
                        {
                            int BaseID = skillEntity.skill.baseID;
                            var baseEntity = EntityGenerator.GetEntity(BaseID);
                            if(baseEntity != null)
                            {
                                if(baseEntity.hasSummonBase)
                                {
                                    BaseID = baseEntity.summonBase.BaseID;
                                }   
                            }
                            if(characterEntity.hasTargetID == false)
                            {
                                characterEntity.AddTargetID(BaseID);
                            }
                        }
                        
                        HitCreateSkillAdd(skillEntity);
                        EntityModel.UI_DamageMetterEntityModel(UIEntity, damageMetter_prefab, ConvertDamage, characterEntity.position.value);
                        if(skillEntity.skill.IsCritical)
                        {
                            //Critical
                            var UI_criticalEntity = EntityGenerator.AddEntity(gameContexts);
                            EntityModel.UI_DamageStateEntityModel(UI_criticalEntity, Prefab.DamageState, "Critical!!", 1.5, characterEntity.position.value);
                        }

                        // Healing adds to MinHP, which the code treats as current HP, and clamps
                        // the result at MaxHP.
                        if(isHeal)
                        {
                            characterEntity.characterStat.MinHP += ConvertDamage;
                            if(characterEntity.characterStat.MinHP > characterEntity.characterStat.MaxHP)
                            {
                                characterEntity.characterStat.MinHP = characterEntity.characterStat.MaxHP;
                            }
                        }
                        else
                        {
                            if (System_PlayerInit.g_AccountInfo.isFirstBattle == false)
                            {
                                System_PlayerInit.g_AccountInfo.isFirstBattle = true;
                                TutorialManager.CreateTutorial("몬스터가 나타났어요 !! 하지만 걱정마세요.\n기사단은 숙련된 전투를 시작할거에요.");
                            }

                            // Hit tint: the first hit adds a HitCharacter component and tints at
                            // 0.4. Each later hit while the component remains lowers addColor by
                            // 0.2 and tints at that value, floored at 0.1 once it reaches 0 or
                            // below. Lowering only green and blue leaves the sprite reddened.
                            float color = 0.4f;
                            if(characterEntity.hasHitCharacter)
                            {
                                characterEntity.hitCharacter.addColor = (float)characterEntity.hitCharacter.addColor - 0.2f;
                                color = (float)characterEntity.hitCharacter.addColor;
                                if(color <= 0f)
                                {
                                    color = 0.1f;
                                }
                            }
                            else
                            {
                                characterEntity.AddHitCharacter(2, 0.6f);
                            }

                            if (characterEntity.hasView)
                            {
                                var sprRen = characterEntity.view.gameObject.GetComponent<SpriteRenderer>();
                                Color srenColor = sprRen.color;
                                srenColor.g = color;
                                srenColor.b = color;
                                sprRen.color = srenColor;
                            }
                            characterEntity.characterStat.MinHP -= ConvertDamage;
                        }

                        if(skillEntity.hasSkillOption_BloodSucking)
                        {
                            int BaseID = skillEntity.skill.baseID;
                            var baseEntity = EntityGenerator.GetEntity(BaseID);

                            if (baseEntity != null)
                            {
                                // Life steal heals the skill's owner by Percent of the dealt
                                // amount; for example, 200 damage at 25 percent returns 50.
                                double HealValue = ConvertDamage * (skillEntity.skillOption_BloodSucking.Percent/100.0);

                                baseEntity.characterStat.MinHP += HealValue;
                                // The heal number is shown on every life-steal, and HP is capped at
                                // MaxHP.
                                var UIHealEntity = EntityGenerator.AddEntity(gameContexts);
                                if (baseEntity.characterStat.MinHP > baseEntity.characterStat.MaxHP)
                                {
                                    baseEntity.characterStat.MinHP = baseEntity.characterStat.MaxHP;
                                }
                                EntityModel.UI_DamageMetterEntityModel(UIHealEntity, Prefab.DamageMetter_03, HealValue, baseEntity.position.value);
                            }
                        }

                        // Debuffs are applied after the HP change, on every hit whose result is
                        // above 0, heals included.
                        GameEntityLogic.DebuffAdd(skillEntity, characterEntity, gameContexts);

                        // Death means HP below 0; an HP of exactly 0 does not count.
                        if (characterEntity.characterStat.MinHP < 0)
                        {
                            if (characterEntity.characterType.type == CharacterType.Monster)
                            {
                                // Loot is rolled only when the killing skill's owner still exists.
                                // Each drop entry with a nonzero amount is checked against both
                                // the equipment table and the rune table using the same ItemID.
                                if(characterEntity.hasDropInfo)
                                {
                                    var findEntity = EntityGenerator.GetEntity(skillEntity.skill.baseID);

                                    if(findEntity != null)
                                    {
                                        int dropIndex = characterEntity.dropInfo.DropIndex;
                                        var itemGroup = InGameDataManager.GetDropItemGroup(dropIndex);

                                        if (itemGroup != null)
                                        {
                                            var items = itemGroup.GetDropItem();

                                            if (items != null && items.Count() > 0)
                                            {
                                                foreach (var item in items)
                                                {
                                                    if (item.Amount == 0) continue;

                                                    var equip = InGameDataManager.GetEquipment(item.ItemID);
                                                    if (equip != null)
                                                    {
                                                        for (int j = 0; j < item.Amount; j++)
                                                        {
                                                            // Each unit of an equipment drop adds one more copy
                                                            // of its ID to the account's equipment list.
                                                            System_PlayerInit.g_AccountInfo.EquipIDs.Add(equip.ID);
                                                        }
                                                        InGameToastUI.ToastUICreate(ToastType.White, equip.Name + " x " + item.Amount.ToString() + " DROP!!");

                                                        if (System_PlayerInit.g_AccountInfo.isFirstEquipDrop == false)
                                                        {
                                                            System_PlayerInit.g_AccountInfo.isFirstEquipDrop = true;
                                                            TutorialManager.CreateTutorial("새로운 장비를 얻었어요 !\n하단에 EQUIP 탭을 눌러서 장비를 장착해보세요.");
                                                        }
                                                    }

                                                    var rune = InGameDataManager.GetRune(item.ItemID);
                                                    if (rune != null)
                                                    {
                                                        for (int j = 0; j < item.Amount; j++)
                                                        {
                                                            // Each rune unit is added separately through
                                                            // InventoryAdd, keyed by the rune's option text.
                                                            System_PlayerInit.g_AccountInfo.InventoryAdd(rune.Option.ToString(), 1,1);
                                                        }
                                                        InGameToastUI.ToastUICreate(ToastType.White, rune.Name + " x " + item.Amount.ToString() + " DROP!!");

                                                        if (System_PlayerInit.g_AccountInfo.isFirstRuneDrop == false)
                                                        {
                                                            System_PlayerInit.g_AccountInfo.isFirstRuneDrop = true;
                                                            TutorialManager.CreateTutorial("새로운 룬을 얻었어요 !\n하단에 RUNE 탭을 눌러서 룬을 장착해보세요.");
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                                
                                // The monster leaves the tracked monster list before removal, so
                                // later target searches no longer look it up.
                                System_CreateMonster.monsters.Remove(characterEntity.GetID());
                                characterEntity.Remove();
                            }
                            else
                            {
                                // A dead player character is not removed. It fades to 20 percent
                                // alpha, is flagged dead so target filtering skips it, and gets a
                                // RezenTime of 500. Characters not found among those in use are
                                // skipped.
                                var useCharacter = System_PlayerInit.g_AccountInfo.GetUseCharacter(characterEntity.GetID());
                                if (useCharacter == null) continue;
                                var sprRen = characterEntity.view.gameObject.GetComponent<SpriteRenderer>();
                                Color srenColor = sprRen.color;
                                srenColor.a = 0.2f;
                                sprRen.color = srenColor;
                                characterEntity.isDieCharacter = true;
                                useCharacter.RezenTime = 500;

                                var liveCharacters = System_PlayerInit.g_AccountInfo.LiveCharacters();
                                // When no characters remain alive, the stage is left through
                                // StageSelect and the target loop ends; the skill's own removal
                                // check below still runs.
                                if (liveCharacters.Count() == 0)
                                {
                                    if (System_PlayerInit.g_AccountInfo.isFirstDie == false)
                                    {
                                        System_PlayerInit.g_AccountInfo.isFirstDie = true;
                                        TutorialManager.CreateTutorial("모험이 어렵다면 조금 낮은 스테이지에서 경험을 쌓아보세요.");
                                    }
                                    System_PlayerInit.StageSelect();
                                    break;
                                }
                            } 
                        }
                    }
                }
            }
            // Only skills whose lifetime started at 0 or below reach this with no lifetime left,
            // since expiring skills were removed above. Such a skill is removed with breeding on
            // the call it first hits anything.
            if(skillEntity.skill.destroyLifeCount <= 0 && isHit == true)
            {
                skillRemove(skillEntity, true);
            }

        }
    }
}
