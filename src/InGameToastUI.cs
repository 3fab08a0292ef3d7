using UnityEngine;

/// <summary>
/// Short messages, shown as a label under the UIRoot in their type's colour for a few seconds.
/// </summary>
public static class InGameToastUI
{
    public static void ToastUICreate(ToastType type, string text)
    {
        GameObject toast = new GameObject("Toast");
        toast.transform.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform);
        UILabel label = toast.AddComponent<UILabel>();
        label.text = text;
        // White and Big keep the label's white.
        if (type == ToastType.Red)
            label.color = Color.red;
        if (type == ToastType.Green)
            label.color = Color.green;
        toast.AddComponent<ToastTimer>();
    }
}
