using Entitas;
using UnityEngine;

/// <summary>
/// A skill in flight. baseID is the caster; the two counters run down from their Max values.
/// </summary>
[Game]
public class SkillComponent : IComponent
{
    public int baseID;
    public bool isMoveSkill;
    public int PysicalDamage;
    public int MagicalDamage;
    public bool IsCritical;
    public double destroyLifeCount;
    public int MaxDestroyLifeCount;
    public double tickCount;
    public int MaxTickCount;
    public int HitRange;
    public int HitCreateSkillID;
}
