using UnityEngine;

/// <summary>
/// Marks a character view that the camera follows; only its presence is checked.
/// </summary>
public class CameraVisibleManager : MonoBehaviour
{
}
