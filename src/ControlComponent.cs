/*
 * Game-context component with no fields; the Unique attribute lets at most one entity hold it.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
[Unique]
public class ControlComponent : IComponent
{
}
