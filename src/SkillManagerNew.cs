using UnityEngine;

public class SkillManagerNew : MonoBehaviour
{
    public GameObject panel;

    /// <summary>
    /// true closes the panel; false opens it, or closes it when it is open.
    /// </summary>
    public void SkillButton(bool isClose)
    {
        panel.SetActive(!isClose && !panel.activeSelf);
    }
}
