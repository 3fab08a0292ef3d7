using Entitas;
using UnityEngine;

/// <summary>
/// Facing angle in degrees.
/// </summary>
[Game]
public class DirectionComponent : IComponent
{
    public float value;
}
