/*
 * This Game-context component has no fields, so Entitas code generation treats it as a boolean
 * flag.
 */
using Entitas;
using UnityEngine;

[Game]
public class AddMoveComponent : IComponent
{
}
