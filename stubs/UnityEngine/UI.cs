// Stand-in for UnityEngine.UI and UnityEngine.Events: rects on the screen, the UI components as
// data and events, GridLayoutGroup cells and ScrollRect's horizontal pages and drag.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
        public Vector2 sizeDelta;

        /// <summary>Its rect in screen pixels: the parent's with the offsets added, or a cell of the parent's grid.</summary>
        public Rect ScreenRect
        {
            get
            {
                RectTransform parentRect = parent as RectTransform;
                Rect outer = parentRect == null ? new Rect(0, 0, Screen.width, Screen.height) : parentRect.ScreenRect;
                UI.ScrollRect scroll = parentRect?.parent?.GetComponent<UI.ScrollRect>();
                if (scroll != null && scroll.content == parentRect)
                {
                    // The scrolled content holds its pages side by side, each as wide as the view.
                    outer.x += (GetSiblingIndex() - scroll.horizontalNormalizedPosition * (parent.childCount - 1)) * outer.width;
                }
                UI.GridLayoutGroup grid = parentRect?.GetComponent<UI.GridLayoutGroup>();
                if (grid != null && grid.enabled)
                {
                    int index = parent.children.Where(c => c.gameObject.activeSelf).ToList().IndexOf(this);
                    int columns = Math.Max(1, grid.constraintCount);
                    // Cells run from the top-left with no spacing, padding or alignment, and
                    // constraintCount is always the column count, whereas Unity's group applies it
                    // only under a fixed column or row constraint.
                    return new Rect(outer.x + index % columns * grid.cellSize.x, outer.yMax - (index / columns + 1) * grid.cellSize.y, grid.cellSize.x, grid.cellSize.y);
                }
                // Anchors and pivot play no part: the rect is the parent's widened by the offsets
                // as if the anchors spanned the parent, whereas Unity measures offsetMin and
                // offsetMax from the anchors.
                return new Rect(outer.x + offsetMin.x, outer.y + offsetMin.y, outer.width - offsetMin.x + offsetMax.x, outer.height - offsetMin.y + offsetMax.y);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() => listeners.ToList().ForEach(l => Engine.Call(() => l()));

        internal override UnityEventBase Copy()
        {
            UnityEvent copy = (UnityEvent)MemberwiseClone();
            copy.listeners = listeners.ToList();
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) => listeners.ToList().ForEach(l => Engine.Call(() => l(arg0)));

        internal override UnityEventBase Copy()
        {
            UnityEvent<T0> copy = (UnityEvent<T0>)MemberwiseClone();
            copy.listeners = listeners.ToList();
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Art has no size here, so the image keeps its size.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData) => onClick.Invoke();
    }

    public class Toggle : Behaviour, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;

        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData) => isOn = !isOn;
    }

    public class AspectRatioFitter : Behaviour
    {
        public enum AspectMode
        {
            None,
            WidthControlsHeight,
            HeightControlsWidth,
            FitInParent,
            EnvelopeParent,
        }

        /// <summary>
        /// Only stored: nothing here resizes the rect, unlike Unity, whose fitter sets width or
        /// height from these values.
        /// </summary>
        public AspectMode aspectMode;
        public float aspectRatio = 1;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public int constraintCount = 1;
    }

    /// <summary>A horizontal pager: a drag moves horizontalNormalizedPosition by −delta.x ÷ ((pages − 1) × its width).</summary>
    public class ScrollRect : Behaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public float horizontalNormalizedPosition;

        public void OnBeginDrag(PointerEventData eventData)
        {
        }

        public void OnDrag(PointerEventData eventData)
        {
            int pages = content.childCount;
            if (pages > 1)
            {
                horizontalNormalizedPosition -= eventData.delta.x / ((pages - 1) * ((RectTransform)transform).ScreenRect.width);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }
    }
}
