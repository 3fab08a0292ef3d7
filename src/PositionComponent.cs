using Entitas;
using UnityEngine;

/// <summary>
/// World position; a field, so callers can change value.x and value.y in place.
/// </summary>
[Game]
public class PositionComponent : IComponent
{
    public Vector2 value;
}
