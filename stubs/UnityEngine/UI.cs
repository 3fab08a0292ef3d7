// Stand-in for the Unity engine's UI: Graphic (with its screen rectangle), Text, Image and GraphicRaycaster.
// Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        /// <summary>
        /// Where it lies on the screen, in screen pixels.
        /// </summary>
        public Rect rect;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
    }

    public class GraphicRaycaster : Component
    {
        /// <summary>
        /// Adds a result for every active object under this one (itself included) with a Graphic whose rect holds
        /// the pointer.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Hit(gameObject, eventData.position, resultAppendList);
        }

        static void Hit(GameObject target, Vector2 position, List<RaycastResult> results)
        {
            if (!target.activeInHierarchy)
                return;
            Graphic graphic = target.GetComponent<Graphic>();
            if (graphic != null && graphic.rect.Contains(position))
                results.Add(new RaycastResult { gameObject = target });
            foreach (Transform child in target.transform.children)
                Hit(child.gameObject, position, results);
        }
    }
}
