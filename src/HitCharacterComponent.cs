/*
 * Game-context component that holds two doubles, a life value and a color-add amount.
 */
using Entitas;
using UnityEngine;

[Game]
public class HitCharacterComponent : IComponent
{
    public double life;
    public double addColor;
}
