/*
 * Game-context component that holds a single float Time value for the entity.
 */
using Entitas;
using UnityEngine;

[Game]
public class ReserveDestroyComponent : IComponent
{
    public float Time;
}
