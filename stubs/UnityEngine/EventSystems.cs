// Stand-in for the Unity engine's EventSystems types that the UI raycast takes and gives: EventSystem,
// PointerEventData and RaycastResult.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}
