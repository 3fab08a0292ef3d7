using Entitas;
using UnityEngine;

/// <summary>
/// The shown GameObject; isPoolObject sends it back to the pool instead of destroying it.
/// </summary>
[Game]
public class ViewComponent : IComponent
{
    public bool isPoolObject;
    public GameObject gameObject;
}
