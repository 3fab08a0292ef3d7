/*
 * Steps every entity holding a FixedTargetMove toward its target each frame, with behaviour chosen
 * by move type. AStarMove walks the path node by node, dropping a node once the entity is within
 * one frame's step of it and removing the move after the last node. FollowCircleMove orbits
 * another entity at a fixed radius. CollisionLinearMove turns into Collision on hitting a wall
 * tile, and Collision moves are left untouched. Other types head straight for the target and drop
 * the move on arrival; attacking entities or entities without a position just wait.
 */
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
        foreach (var entity in _moves.GetEntities())
        {
            if (entity.hasPosition == false) continue;
            if (entity.hasAttack) continue;

            var move = entity.fixedTargetMove;

            Vector2 target = new Vector2(move.target.x, move.target.y);
            LinkedList<MyPathNode> path = move.path;

            if (move.moveType == MoveType.Collision)
            {
                continue;
            }

            if (move.moveType == MoveType.AStarMove)
            {
                if (move.path == null)
                {
                    entity.RemoveFixedTargetMove();
                    continue;
                }

                if (path != null && path.First != null)
                {
                    // For A* the goal this frame is the first remaining path node, not the final
                    // destination.
                    target = MoveLogic.GetFirstValue(path);
                }
            }


            // The target goes through MinMaxVector and TilePositionVector before any distance is
            // measured, so arrival is judged against the adjusted point.
            target = MoveLogic.MinMaxVector(target);
            target = MoveLogic.TilePositionVector(target);

            float finalSpeed = entity.speed.speed;
            if (entity.hasAIBattle && entity.hasSkillOption_Slow)
            {
                finalSpeed -= (float)entity.skillOption_Slow.Speed;
                if (finalSpeed <= 0)
                    finalSpeed = 0;
            }
            // Step length for this frame; e.g. speed 4 at 0.02 s per frame gives 0.08 world units.
            float speed = finalSpeed * Time.deltaTime;


            Vector2 diff = target - entity.position.value;
            float v = diff.magnitude;
            // Being within one step of the target counts as arrival. Orbits never arrive; only the
            // checks below end them.
            if (v <= speed && move.moveType != MoveType.FollowCircleMove)
            {
                if (move.moveType == MoveType.AStarMove)
                {
                    // When RemoveFirstValue returns false the path is finished, so the entity
                    // snaps to the target and the move is removed. Otherwise it snaps to the
                    // reached node and heads for the next one on the following frame.
                    if (MoveLogic.RemoveFirstValue(entity.fixedTargetMove.path) == false)
                    {
                        entity.ReplacePosition(target);
                        entity.fixedTargetMove.path = null;
                        entity.RemoveFixedTargetMove();
                    }
                    else
                    {
                        entity.ReplacePosition(target);
                    }
                }
                else
                {
                    // Non-path moves end on arrival without snapping onto the target.
                    entity.RemoveFixedTargetMove();
                    continue;
                }
                
            }
            else
            {
                Vector2 v2 = Vector2.zero;

                if (move.moveType == MoveType.FollowCircleMove)
                {
                    if(entity.hasSkillOption_Follow == false)
                    {
                        entity.RemoveFixedTargetMove();
                        continue;
                    }

                    if(entity.hasTargetID == false)
                    {
                        entity.RemoveFixedTargetMove();
                        continue;
                    }

                    var otherEntity = EntityGenerator.GetEntity(entity.targetID.ID);
                    if(otherEntity == null)
                    {
                        entity.RemoveFixedTargetMove();
                        continue;
                    }

                    // A target without a position keeps the orbit alive and only pauses it.
                    if (otherEntity.hasPosition == false)
                    {
                        continue;
                    }

                    // The offset uses the angle before it advances, so each new angle shows up a
                    // frame later; e.g. AngleSpeed 5 turns 355 into 360, which wraps to 0.
                    var angleVector = CommonMathLogic.GetAngleToVector(entity.direction.value);
                    entity.direction.value += entity.skillOption_Follow.AngleSpeed;
                    entity.direction.value = entity.direction.value % 360;
                    v2 = otherEntity.position.value + angleVector.normalized * entity.skillOption_Follow.RangeValue;
                }
                else
                {
                    entity.direction.value = CommonMathLogic.GetAngle(entity.position.value, target);

                    v2 = entity.position.value + diff.normalized * speed;
                }

                
                if(move.moveType == MoveType.AStarMove)
                {
                    if(path != null)
                    {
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
                    // A linear move that would enter a wall stays put this frame and becomes
                    // Collision, which the loop skips from then on while leaving the component in
                    // place.
                    if (MoveLogic.IsWallTile(v2, 16))
                    {
                        move.moveType = MoveType.Collision;
                    }
                    else
                    {
                        entity.ReplacePosition(v2);
                    }
                }
                else
                {
                    entity.ReplacePosition(v2);
                }
            }
        }
    }
}
