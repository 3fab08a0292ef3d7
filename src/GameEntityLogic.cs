/*
 * Applies and times the four status effects (Stun, Oblivion, Slow and Fracture) and tells whether
 * they block attacking or moving. DebuffAdd copies effects from an attacking entity onto the
 * entity it hit and spawns floating text for each one; SkillOptionTimeCheck counts them down by
 * 0.1 on each call and removes expired ones; AttackCheck and MoveCheck only read which effect
 * components are present.
 */
using UnityEngine;

public class GameEntityLogic
{
    /// <summary>
    /// An effect is added only when the hit entity does not already have it, so a repeat hit
    /// neither refreshes nor stacks the timer. Each new effect also creates a text entity at the
    /// hit position.
    /// </summary>
    public static void DebuffAdd(GameEntity entity, GameEntity hitEntity, GameContext gameContexts)
    {
        if (entity.hasSkillOption_Stun && !hitEntity.hasSkillOption_Stun)
        {
            hitEntity.AddSkillOption_Stun(entity.skillOption_Stun.Time);
            EntityModel.UI_DamageStateEntityModel(EntityGenerator.AddEntity(gameContexts), Prefab.DamageState, "Stun!", 1.2f, hitEntity.position.value);
        }
        if (entity.hasSkillOption_Oblivion && !hitEntity.hasSkillOption_Oblivion)
        {
            hitEntity.AddSkillOption_Oblivion(entity.skillOption_Oblivion.Time);
            EntityModel.UI_DamageStateEntityModel(EntityGenerator.AddEntity(gameContexts), Prefab.DamageState, "Oblivion!", 1f, hitEntity.position.value);
        }
        if (entity.hasSkillOption_Slow && !hitEntity.hasSkillOption_Slow)
        {
            hitEntity.AddSkillOption_Slow(entity.skillOption_Slow.Speed, entity.skillOption_Slow.Time);
            EntityModel.UI_DamageStateEntityModel(EntityGenerator.AddEntity(gameContexts), Prefab.DamageState, "Slow!", 1.8f, hitEntity.position.value);
        }
        if (entity.hasSkillOption_Fracture && !hitEntity.hasSkillOption_Fracture)
        {
            hitEntity.AddSkillOption_Fracture(entity.skillOption_Fracture.Time);
            EntityModel.UI_DamageStateEntityModel(EntityGenerator.AddEntity(gameContexts), Prefab.DamageState, "Fracture!", 1.4f, hitEntity.position.value);
        }
    }

    /// <summary>
    /// Each present effect loses 0.1 per call, so callers must call it once per 0.1 time unit. Time
    /// 0.25 goes 0.15, 0.05, then -0.05 and is removed on the third call. Returns true if any
    /// effect was present at the start, including one removed in this call.
    /// </summary>
    public static bool SkillOptionTimeCheck(GameEntity entity)
    {
        bool isActive = false;

        if (entity.hasSkillOption_Stun)
        {
            entity.skillOption_Stun.Time = entity.skillOption_Stun.Time - 0.1f;

            if (entity.skillOption_Stun.Time <= 0f)
            {
                entity.RemoveSkillOption_Stun();
            }
            isActive = true;
        }
        if (entity.hasSkillOption_Oblivion)
        {
            entity.skillOption_Oblivion.Time = entity.skillOption_Oblivion.Time - 0.1f;

            if (entity.skillOption_Oblivion.Time <= 0f)
            {
                entity.RemoveSkillOption_Oblivion();
            }
            isActive = true;
        }
        if (entity.hasSkillOption_Slow)
        {
            entity.skillOption_Slow.Time = entity.skillOption_Slow.Time - 0.1f;

            if (entity.skillOption_Slow.Time <= 0f)
            {
                entity.RemoveSkillOption_Slow();
            }
            isActive = true;
        }
        if (entity.hasSkillOption_Fracture)
        {
            entity.skillOption_Fracture.Time = entity.skillOption_Fracture.Time - 0.1f;

            if (entity.skillOption_Fracture.Time <= 0f)
            {
                entity.RemoveSkillOption_Fracture();
            }
            isActive = true;
        }

        if (isActive) return (true);
        else return (false);
    }

    /// <summary>
    /// True under Stun or Oblivion; Slow and Fracture do not affect it.
    /// </summary>
    public static bool AttackCheck(GameEntity entity)
    {
        if (entity.hasSkillOption_Stun)
        {
            return (true);
        }

        if (entity.hasSkillOption_Oblivion)
        {
            return (true);
        }

        return (false);
    }

    /// <summary>
    /// True under Stun or Fracture; Slow does not make it true.
    /// </summary>
    public static bool MoveCheck(GameEntity entity)
    {
        if (entity.hasSkillOption_Stun)
        {
            return (true);
        }

        if (entity.hasSkillOption_Fracture)
        {
            return (true);
        }

        return (false);
    }
}
