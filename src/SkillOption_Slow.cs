/*
 * Game-context skill option component that holds two doubles, a speed and a duration.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_Slow : IComponent
{
    public double Speed;
    public double Time;
}
