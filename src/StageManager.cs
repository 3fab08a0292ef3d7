using UnityEngine;

public class StageManager : MonoBehaviour
{
    public GameObject panel;

    /// <summary>
    /// true closes the panel; false opens it, or closes it when it is open.
    /// </summary>
    public void StageButton(bool isClose)
    {
        panel.SetActive(!isClose && !panel.activeSelf);
    }
}
