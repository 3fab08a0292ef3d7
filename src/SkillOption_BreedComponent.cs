/*
 * Game-context skill option component that holds an integer breed count.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_BreedComponent : IComponent
{
    public int BreedCount;
}
