using Entitas;
using UnityEngine;

/// <summary>
/// Battle AI settings; aiBattleRange is how far the unit looks for a target.
/// </summary>
[Game]
public class AIBattleComponent : IComponent
{
    public AIBattleType aiBattleType;
    public double aiLifeTime;
    public double aiLifeRunTime;
    public double aiBattleRange;
    public bool aiMoveTouch;
}
