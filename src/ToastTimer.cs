using UnityEngine;

/// <summary>
/// Destroys its toast once the time is up.
/// </summary>
public class ToastTimer : MonoBehaviour
{
    public float lifeTime = 3f;

    void Update()
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime < 0)
            Destroy(gameObject);
    }
}
