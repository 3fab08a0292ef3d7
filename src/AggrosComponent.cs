/*
 * Entitas Game-context component that carries three doubles: a range, a maximum and a current
 * value.
 */
using Entitas;
using System;
using UnityEngine;

[Game]
public class AggrosComponent : IComponent
{
    public double Range;
    public double MaxValue;
    public double value;
}
