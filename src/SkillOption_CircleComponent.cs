/*
 * Game-context skill option component that holds an integer circle count.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_CircleComponent : IComponent
{
    public int CircleCount;
}
