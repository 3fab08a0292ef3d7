/*
 * Entitas Game-context data component holding an AIMoveType and three double values for lifetime,
 * run time and range.
 */
using Entitas;
using UnityEngine;

[Game]
public class AIMoveComponent : IComponent
{
    public AIMoveType aiMoveType;
    public double aiLifeTime;
    public double aiLifeRunTime;
    public double aiMoveRange;
}
