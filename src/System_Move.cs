using Entitas;
using System.Collections.Generic;
using UnityEngine;

/*
 * 나아갈 값을 계산하여 최종 값을 Position으로 ReplacePosition
 * 
 */

public class System_Move : IExecuteSystem
{
    private readonly IGroup<GameEntity> _moves;

    public System_Move(Contexts contexts)
    {
        _moves = contexts.game.GetGroup(GameMatcher.FixedTargetMove);
    }

    public void Execute()
    {
        // GetEntities returns a snapshot, so removing FixedTargetMove inside the loop is allowed.
        foreach (var entitiy in _moves.GetEntities())
        {
            if (entitiy.hasPosition == false) continue;
            // Entities that are attacking stay in place without losing their move.
            if (entitiy.hasAttack) continue;

            var move = entitiy.fixedTargetMove;

            Vector2 target = new Vector2(move.target.x, move.target.y);
            LinkedList<MyPathNode> path = move.path;

            // Collision is the end state of a linear move that hit a wall; the move stays attached
            // but the entity no longer moves.
            if (move.moveType == MoveType.Collision)
            {
                continue;
            }

            if (move.moveType == MoveType.AStarMove)
            {
                if (move.path == null)
                {
                    entitiy.RemoveFixedTargetMove();
                    continue;
                }

                if (path != null && path.First != null)
                {
                    // For A*, the entity heads for the first path node rather than the final click
                    // point.
                    target = MoveLogic.GetFirstValue(path);
                }
            }


            target = MoveLogic.MinMaxVector(target);
            target = MoveLogic.TilePositionVector(target);

            float finalSpeed = entitiy.speed.speed;
            if (entitiy.hasAIBattle && entitiy.hasSkillOption_Slow)
            {
                // Slow only applies to entities with AIBattle, and speed is clamped at zero so it
                // never moves backwards.
                finalSpeed -= (float)entitiy.skillOption_Slow.Speed;
                if (finalSpeed <= 0)
                    finalSpeed = 0;
            }
            float speed = finalSpeed * Time.deltaTime;


            Vector2 diff = target - entitiy.position.value;
            float v = diff.magnitude;
            // Snap when the target is within this frame's step; follow-circle moves never finish
            // this way.
            if (v <= speed && move.moveType != MoveType.FollowCircleMove)
            {
                if (move.moveType == MoveType.AStarMove)
                {
                    // Pops the reached node, and when none remains the whole move ends.
                    if (MoveLogic.RemoveFirstValue(entitiy.fixedTargetMove.path) == false)
                    {
                        entitiy.ReplacePosition(target);
                        entitiy.fixedTargetMove.path = null;
                        entitiy.RemoveFixedTargetMove();
                    }
                    else
                    {
                        entitiy.ReplacePosition(target);
                    }
                }
                else
                {
                    entitiy.RemoveFixedTargetMove();
                    continue;
                }
                
            }
            else
            {
                Vector2 v2 = Vector2.zero;

                if (move.moveType == MoveType.FollowCircleMove)
                {
                    if(entitiy.hasSkillOption_Follow == false)
                    {
                        entitiy.RemoveFixedTargetMove();
                        continue;
                    }

                    if(entitiy.hasTargetID == false)
                    {
                        entitiy.RemoveFixedTargetMove();
                        continue;
                    }

                    var otherEntity = EntityGenerator.GetEntity(entitiy.targetID.ID);
                    if(otherEntity == null)
                    {
                        entitiy.RemoveFixedTargetMove();
                        continue;
                    }

                    if (otherEntity.hasPosition == false)
                    {
                        continue;
                    }

                    var angleVector = CommonMathLogic.GetAngleToVector(entitiy.direction.value);
                    // Orbit: the position is computed from the angle before it advances; the angle
                    // wraps at 360, so 350 + 20 gives 10.
                    entitiy.direction.value += entitiy.skillOption_Follow.AngleSpeed;
                    entitiy.direction.value = entitiy.direction.value % 360;
                    v2 = otherEntity.position.value + angleVector.normalized * entitiy.skillOption_Follow.RangeValue;
                }
                else
                {
                    entitiy.direction.value = CommonMathLogic.GetAngle(entitiy.position.value, target);

                    v2 = entitiy.position.value + diff.normalized * speed;
                }

                
                if(move.moveType == MoveType.AStarMove)
                {
                    if(path != null)
                    {
                        // On the last node, a path within reach snaps exactly to the target and
                        // clears the path.
                        if(path.First != null && path.First.Next == null)
                        {
                            if(v <= speed)
                            {
                                move.path = null;
                                v2 = target;
                            }
                        }
                    }
                }

                if (move.moveType == MoveType.CollisionLinearMove)
                {
                    // Wall check uses the next position, so a linear move stops in front of the
                    // wall instead of entering it.
                    if (MoveLogic.IsWallTile(v2, 16))
                    {
                        move.moveType = MoveType.Collision;
                    }
                    else
                    {
                        entitiy.ReplacePosition(v2);
                    }
                }
                else
                {
                    entitiy.ReplacePosition(v2);
                }
            }
        }
    }
}
