using Entitas;
using UnityEngine;

/// <summary>
/// An attack in progress; AttackSpeed counts down to the moment the skill fires.
/// </summary>
[Game]
public class AttackComponent : IComponent
{
    public double AttackSpeed;
    public int AttackLength;
    public bool IsWeapon;
}
