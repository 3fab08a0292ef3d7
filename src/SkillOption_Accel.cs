/*
 * Game-context skill option component that carries a single double speed value.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_Accel : IComponent
{
    public double speed;
}
