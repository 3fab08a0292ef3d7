/*
 * Game-context component that pairs a MoveType with a linked list of path nodes and a Vector2
 * target.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;

[Game]
public class FixedTargetMoveComponent : IComponent
{
    public MoveType moveType;
    public LinkedList<MyPathNode> path;
    public Vector2 target;
}
