using Entitas;
using UnityEngine;

/// <summary>
/// The equipped weapon; AttackCooltime rises to MaxAttackCooltime.
/// </summary>
[Game]
public class WeaponStatComponent : IComponent
{
    public int WeaponID;
    public int MaxAttackCooltime;
    public double AttackCooltime;
    public int AttackRange;
}
