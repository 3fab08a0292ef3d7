using Entitas;
using UnityEngine;

/// <summary>
/// Move speed before slow and accel options are applied.
/// </summary>
[Game]
public class SpeedComponent : IComponent
{
    public float speed;
}
