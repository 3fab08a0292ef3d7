/*
 * Game-context skill option component that holds an integer multiple count.
 */
using Entitas;
using UnityEngine;

[Game]
public class SkillOption_MultipleComponent : IComponent
{
    public int MultipleCount;
}
