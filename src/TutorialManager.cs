using UnityEngine;

/// <summary>
/// Shows a tutorial text as a label under the UIRoot.
/// </summary>
public static class TutorialManager
{
    public static void CreateTutorial(string text)
    {
        GameObject tutorial = new GameObject("Tutorial");
        tutorial.transform.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform);
        tutorial.AddComponent<UILabel>().text = text;
    }
}
