/*
 * Game-context skill option component that holds one double Size value.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_SizeUp : IComponent
{
    public double Size;
}
