/*
 * Game-context skill option component that holds a single double Time value.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_Fracture : IComponent
{
    public double Time;
}
