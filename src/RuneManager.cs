using UnityEngine;

public class RuneManager : MonoBehaviour
{
    public GameObject panel;

    /// <summary>
    /// true closes the panel; false opens it, or closes it when it is open.
    /// </summary>
    public void RuneButton(bool isClose)
    {
        panel.SetActive(!isClose && !panel.activeSelf);
    }
}
