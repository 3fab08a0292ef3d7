/*
 * Game-context component that links an entity to a base ID, with integer X and Y offsets.
 */
using Entitas;
using UnityEngine;

[Game]
public class ChildPositionSyncComponent : IComponent
{
    public int BaseID;
    public int offsetY;
    public int offsetX;
}
