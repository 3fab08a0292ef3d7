using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive instances of pooled prefabs by prefab name for reuse.
/// </summary>
public class ObjectPool
{
    Dictionary<string, Stack<GameObject>> pool = new Dictionary<string, Stack<GameObject>>();

    /// <summary>
    /// An inactive instance of Prefabs/prefabName, from the pool or newly instantiated; the caller
    /// activates it. parent is not used (the caller passes null).
    /// </summary>
    public GameObject PopFromPool(string prefabName, GameObject parent)
    {
        Stack<GameObject> stack;
        if (pool.TryGetValue(prefabName, out stack))
        {
            while (stack.Count > 0)
            {
                GameObject pooled = stack.Pop();
                // Instances destroyed with their scene equal null and are dropped.
                if (pooled != null) return pooled;
            }
        }

        GameObject obj = Object.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/" + prefabName));
        // The instance keeps the prefab name, which PushToPool files it under.
        obj.name = prefabName;
        obj.SetActive(false);
        return obj;
    }

    public void PushToPool(GameObject obj)
    {
        obj.SetActive(false);
        Stack<GameObject> stack;
        if (!pool.TryGetValue(obj.name, out stack))
        {
            stack = new Stack<GameObject>();
            pool.Add(obj.name, stack);
        }
        stack.Push(obj);
    }
}
