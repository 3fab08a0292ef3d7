/*
 * Game-context component with no fields, so Entitas generates a boolean flag accessor for it.
 */
using Entitas;
using UnityEngine;

[Game]
public class DieCharacterComponent : IComponent
{
}
