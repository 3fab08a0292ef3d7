/*
 * Game-context component that carries a single integer drop index for the entity.
 */
using Entitas;
using UnityEngine;

[Game]
public class DropInfoComponent : IComponent
{
    public int DropIndex;
}
