using UnityEngine;

/// <summary>
/// Shows a stage's story messages, one line each, as a label under the UIRoot.
/// </summary>
public static class IngameStageStory
{
    public static void CreateStory(int stageNumber)
    {
        string text = "";
        foreach (StageMessage message in InGameDataManager.GetStage(stageNumber).Message)
        {
            text += message.Name + ": " + message.Message + "\n";
        }

        GameObject story = new GameObject("Story");
        story.transform.SetParent(GameObject.FindGameObjectWithTag("UIRoot").transform);
        story.AddComponent<UILabel>().text = text.TrimEnd('\n');
    }
}
