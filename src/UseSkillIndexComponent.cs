/*
 * Game-context component that stores one integer skill index for the entity.
 */
using Entitas;
using UnityEngine;

[Game]
public class UseSkillIndexComponent : IComponent
{
    public int UseSkillIndex;
}
