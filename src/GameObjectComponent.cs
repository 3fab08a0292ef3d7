/*
 * Game-context component with no fields; Entitas exposes it as a boolean flag on entities.
 */
using Entitas;
using UnityEngine;

[Game]
public class GameObjectComponent : IComponent
{
}
