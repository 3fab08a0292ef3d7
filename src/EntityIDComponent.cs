/*
 * Two Game-context components, each holding one integer ID: EntityID and TargetID.
 */
using Entitas;
using UnityEngine;

[Game]
public class EntityIDComponent : IComponent
{
    public int ID;
}

[Game]
public class TargetIDComponent : IComponent
{
    public int ID;
}
