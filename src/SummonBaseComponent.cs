/*
 * Game-context component that links an entity to another through an integer BaseID.
 */
using Entitas;
using UnityEngine;

[Game]
public class SummonBaseComponent : IComponent
{
    public int BaseID;
}
