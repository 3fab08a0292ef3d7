/*
 * Input-context component with no fields; the Unique attribute allows only one such entity in that
 * context.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Input]
[Unique]
public class InputComponent : IComponent
{
}
