/*
 * Counts down two kinds of timed state by 0.1 per Execute call. ReserveDestroy entities are
 * removed once their Time drops below zero. HitCharacter components are removed once their life
 * drops below zero, after the sprite's green and blue channels are set back to 1.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;

/// <summary>
/// 예약 처리
/// </summary>
public class System_Common : IExecuteSystem
{
    readonly IGroup<GameEntity> commonGroup;
    readonly IGroup<GameEntity> hitCharacter;

    public System_Common(Contexts contexts)
    {
        commonGroup = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.ReserveDestroy));
        hitCharacter = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.HitCharacter));
    }

    void IExecuteSystem.Execute()
    {
        var reserveEntities = commonGroup.GetEntities();

        foreach (var e in reserveEntities)
        {
            if (e.hasReserveDestroy)
            {
                // E.g. a Time of 0.25 goes 0.15, 0.05, -0.05, so the entity is removed on the
                // third call; a Time of 0 is removed on the first.
                e.reserveDestroy.Time -= 0.1f;

                if (e.reserveDestroy.Time < 0)
                {
                    e.Remove();
                }
             }
        }

        var hitEntities = hitCharacter.GetEntities();

        foreach (var e in hitEntities)
        {
            if (e.hasHitCharacter)
            {
                e.hitCharacter.life -= 0.1f;

                if (e.hitCharacter.life < 0)
                {
                    if (e.hasView && e.view.gameObject != null)
                    {
                        SpriteRenderer spriteRenderer = e.view.gameObject.GetComponent<SpriteRenderer>();
                        // Only green and blue are set to 1; red and alpha keep their current
                        // values.
                        Color changeColor = spriteRenderer.color;
                        changeColor.g = 1;
                        changeColor.b = 1;
                        spriteRenderer.color = changeColor;
                    }
                    e.RemoveHitCharacter();
                }
             }
        }
    }

   
}
