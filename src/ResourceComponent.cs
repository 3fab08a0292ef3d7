/*
 * Game-context component naming a Prefab resource; its name property is simply the prefab's
 * ToString result.
 */
using Entitas;
using UnityEngine;

[Game]
public class ResourceComponent : IComponent
{
    public string name { get { return prefab.ToString(); } }
    public bool isPoolObject;
    public Prefab prefab;
    public int subNumber;
}
