/*
 * Game-context skill option component that holds two integers: an angle speed and a range.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_Follow : IComponent
{
    public int AngleSpeed;
    public int RangeValue;
}
