// Stand-in for the Unity engine's rendering side: SpriteRenderer, Sprite, Camera and Screen. Nothing is drawn;
// only the values the scripts set and read are kept.
namespace UnityEngine
{
    /// <summary>
    /// Art is blank; a sprite has only a name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public int sortingOrder;
        public Sprite sprite;
    }

    public class Camera : Component
    {
        public float orthographicSize = 480;

        /// <summary>
        /// The Camera on a live, active object tagged "MainCamera", or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject cameraObject = GameObject.FindGameObjectWithTag("MainCamera");
                return cameraObject == null ? null : cameraObject.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// Orthographic: the screen centre maps to the camera's position, 2 * orthographicSize world units a screen height.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float scale = 2 * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * scale,
                centre.y + (position.y - Screen.height / 2f) * scale,
                centre.z + position.z * scale);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;
        public static int height { get; private set; } = 960;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
