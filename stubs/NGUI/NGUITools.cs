// Stand-in for the NGUI plug-in's NGUITools: AddChild instantiates a prefab under a parent object.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
