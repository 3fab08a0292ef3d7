/*
 * Marks an entity in the Game context; it holds no data, only its presence.
 */
using Entitas;
using UnityEngine;

[Game]
public class ObjectComponent : IComponent
{
}
