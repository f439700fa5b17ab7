// Stand-in for UnityEngine.EventSystems: pointer events from the touches to the topmost UI object
// under them, as ../shared/ENGINE.md ("Pointer events") describes.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }

    public static class EventSystem
    {
        internal class Pointer
        {
            public GameObject hovered;
            public GameObject entered;
            public GameObject pressed;
            public GameObject clicked;
            public GameObject dragged;
            public bool dragging;
        }

        internal static readonly Dictionary<int, Pointer> pointers = new Dictionary<int, Pointer>();

        internal static void Process(Touch touch)
        {
            PointerEventData data = new PointerEventData { pointerId = touch.fingerId, position = touch.position, delta = touch.deltaPosition };
            GameObject over = Topmost(touch.position);
            if (touch.phase == TouchPhase.Began)
            {
                pointers[touch.fingerId] = new Pointer();
            }
            if (!pointers.TryGetValue(touch.fingerId, out Pointer pointer))
            {
                return;
            }
            if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
            {
                if (over != pointer.hovered)
                {
                    pointer.hovered = over;
                    GameObject enter = Handler<IPointerEnterHandler>(over);
                    if (enter != null && enter != pointer.entered)
                    {
                        Execute<IPointerEnterHandler>(enter, h => h.OnPointerEnter(data));
                    }
                    pointer.entered = enter;
                }
            }
            if (touch.phase == TouchPhase.Began)
            {
                pointer.pressed = Handler<IPointerDownHandler>(over);
                Execute<IPointerDownHandler>(pointer.pressed, h => h.OnPointerDown(data));
                pointer.clicked = Handler<IPointerClickHandler>(over);
                pointer.dragged = Handler<IDragHandler>(over);
            }
            else if (touch.phase == TouchPhase.Moved && pointer.dragged != null)
            {
                if (!pointer.dragging)
                {
                    pointer.dragging = true;
                    Execute<IBeginDragHandler>(pointer.dragged, h => h.OnBeginDrag(data));
                }
                Execute<IDragHandler>(pointer.dragged, h => h.OnDrag(data));
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                Execute<IPointerUpHandler>(pointer.pressed, h => h.OnPointerUp(data));
                if (!pointer.dragging && pointer.clicked != null && Handler<IPointerClickHandler>(over) == pointer.clicked)
                {
                    Execute<IPointerClickHandler>(pointer.clicked, h => h.OnPointerClick(data));
                }
                if (pointer.dragging)
                {
                    Execute<IEndDragHandler>(pointer.dragged, h => h.OnEndDrag(data));
                }
                pointers.Remove(touch.fingerId);
            }
        }

        static IEnumerable<T> Handlers<T>(GameObject gameObject)
        {
            return gameObject.components.Where(c => !(c is Behaviour b) || b.enabled).OfType<T>();
        }

        static GameObject Handler<T>(GameObject gameObject)
        {
            for (Transform t = gameObject?.transform; t != null; t = t.parent)
            {
                if (Handlers<T>(t.gameObject).Any())
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        static void Execute<T>(GameObject gameObject, System.Action<T> action)
        {
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                foreach (T handler in Handlers<T>(gameObject).ToList())
                {
                    Engine.Call(() => action(handler));
                }
            }
        }

        /// <summary>The UI object drawn last under the point: the scene's roots, then the kept ones, depth first.</summary>
        internal static GameObject Topmost(Vector2 point)
        {
            GameObject found = null;
            foreach (GameObject root in Engine.Live().Where(g => g.transform.parent == null).OrderBy(g => g.kept))
            {
                foreach (GameObject g in root.transform.Hierarchy())
                {
                    if (g.activeInHierarchy && g.transform is RectTransform rect && rect.ScreenRect.Contains(point)
                        && g.components.Any(c => c is Graphic || c is IEventSystemHandler && (!(c is Behaviour b) || b.enabled)))
                    {
                        found = g;
                    }
                }
            }
            return found;
        }
    }
}
