/*
 * Moves AddMove entities each frame in a straight line along their direction angle, then pins
 * ChildPositionSync entities to a base entity's position plus a fixed offset. The first loop turns
 * the degree angle into a unit vector and scales it by speed and frame time. It drops any step
 * that lands on a wall tile. Because the child loop runs second, children pick up any base
 * position the first loop just wrote.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class System_AddMove : IExecuteSystem
{
    private readonly IGroup<GameEntity> _moves;
    private readonly IGroup<GameEntity> _childSyncMove;

    public System_AddMove(Contexts contexts)
    {
        _moves = contexts.game.GetGroup(GameMatcher.AddMove);
        _childSyncMove = contexts.game.GetGroup(GameMatcher.ChildPositionSync);
    }

    public void Execute()
    {
        foreach (var entity in _moves.GetEntities())
        {
            Vector2 dir = Vector2.zero;
            // Direction is in degrees, so 0 gives (1, 0) and 90 gives roughly (0, 1).
            dir.x = Mathf.Cos(entity.direction.value * Mathf.Deg2Rad);
            dir.y = Mathf.Sin(entity.direction.value * Mathf.Deg2Rad);

            float finalSpeed = entity.speed.speed;
            if (entity.hasAIBattle && entity.hasSkillOption_Slow)
            {
                // A slow larger than the base speed clamps to zero instead of moving the entity
                // backwards; e.g. speed 3 with slow 5 gives 0.
                finalSpeed -= (float)entity.skillOption_Slow.Speed;
                if (finalSpeed <= 0)
                    finalSpeed = 0;
            }
            float speed = finalSpeed * Time.deltaTime;

            Vector2 v2 = entity.position.value + dir.normalized * speed;

            // A blocked step is discarded whole, with no sliding along the wall.
            if (MoveLogic.IsWallTile(v2, 16) == false)
            {
                entity.ReplacePosition(v2);
            }
        }

        foreach(var entity in _childSyncMove.GetEntities())
        {
            if(entity.hasChildPositionSync == false)
            {
                continue;
            }

            var baseEntity = EntityGenerator.GetEntity(entity.childPositionSync.BaseID);

            if (baseEntity == null || baseEntity.hasPosition == false)
            {
                // A child whose base is gone or has no position is removed rather than left in
                // place.
                entity.Remove();
                continue;
            }

            if(entity.hasPosition == false)
            {
                continue;
            }

            var pos = baseEntity.position.value;
            pos.x += entity.childPositionSync.offsetX;
            pos.y += entity.childPositionSync.offsetY;
            entity.ReplacePosition(pos);
        }
    }
}
