/*
 * Game-context skill option component that holds one double percentage value.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_BloodSucking : IComponent
{
    public double Percent;
}
