// Stand-in for the engine's UI controls and layout (UnityEngine.UI), plus CanvasGroup and
// ICanvasRaycastFilter (UnityEngine): controls keep their state and raise their events as the
// engine does (a Button clicks, a Toggle flips and a Slider/InputField/Toggle raises onValueChanged
// when its value changes, also when set from code); ScrollRect's normalized positions are measured
// from its content's and viewport's rects and move the content; GraphicRaycaster finds the raycast
// targets under a screen point for the EventSystem stand-in.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }
}

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] bool interactableValue = true;
        [SerializeField] Graphic targetGraphicValue;
        public bool interactable { get => interactableValue; set => interactableValue = value; }
        public Graphic targetGraphic { get => targetGraphicValue != null ? targetGraphicValue : (targetGraphicValue = GetComponent<Graphic>()); set => targetGraphicValue = value; }
        public Image image { get => targetGraphic as Image; set => targetGraphic = value; }

        /// <summary>Interactable, and no CanvasGroup above it turns interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!interactableValue) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.enabled && g.ignoreParentGroups) return true;
                }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;
        [SerializeField] bool isOnValue;

        public bool isOn
        {
            get => isOnValue;
            set { if (isOnValue == value) return; isOnValue = value; if (graphic != null) graphic.enabled = value; onValueChanged.Invoke(value); }
        }

        public void SetIsOnWithoutNotify(bool value) => isOnValue = value;

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        [SerializeField] float minValueField, maxValueField = 1, valueField;
        [SerializeField] bool wholeNumbersField;

        public float minValue { get => minValueField; set { minValueField = value; Set(valueField); } }
        public float maxValue { get => maxValueField; set { maxValueField = value; Set(valueField); } }
        public bool wholeNumbers { get => wholeNumbersField; set { wholeNumbersField = value; Set(valueField); } }
        public float value { get => valueField; set => Set(value); }
        public float normalizedValue
        {
            get => Mathf.Approximately(minValueField, maxValueField) ? 0 : Mathf.InverseLerp(minValueField, maxValueField, valueField);
            set => this.value = Mathf.Lerp(minValueField, maxValueField, value);
        }
        public void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float input, bool notify = true)
        {
            float v = Mathf.Clamp(input, minValueField, maxValueField);
            if (wholeNumbersField) v = (float)System.Math.Round(v);
            if (v == valueField) return;
            valueField = v;
            if (notify) onValueChanged.Invoke(v);
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public Text textComponent;
        public int characterLimit;
        [SerializeField] string textValue = "";

        public string text
        {
            get => textValue;
            set
            {
                var v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == textValue) return;
                textValue = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout;
        public float minWidth = -1, minHeight = -1, preferredWidth = -1, preferredHeight = -1, flexibleWidth = -1, flexibleHeight = -1;
        public int layoutPriority = 1;
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true, inertia = true;
        public float decelerationRate = 0.135f;
        public Vector2 velocity;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        RectTransform View => viewport != null ? viewport : transform as RectTransform;

        public void StopMovement() => velocity = Vector2.zero;

        /// <summary>The content's box in the viewport's space.</summary>
        Bounds ContentBounds()
        {
            if (content == null) return new Bounds();
            var corners = new Vector3[4];
            content.GetWorldCorners(corners);
            var m = View.worldToLocalMatrix;
            var b = new Bounds(m.MultiplyPoint3x4(corners[0]), Vector3.zero);
            for (int i = 1; i < 4; i++) b.Encapsulate(m.MultiplyPoint3x4(corners[i]));
            return b;
        }

        /// <summary>0 when the content's start edge meets the view's, 1 when its end edge does (bottom to top vertically).</summary>
        float GetNormalized(int axis)
        {
            var view = View.rect;
            var cb = ContentBounds();
            float viewMin = axis == 0 ? view.xMin : view.yMin, viewSize = axis == 0 ? view.width : view.height;
            float contentMin = cb.min[axis], contentSize = cb.size[axis];
            if (contentSize <= viewSize) return viewMin > contentMin ? 1 : 0;
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        void SetNormalized(float value, int axis)
        {
            if (content == null) return;
            var view = View.rect;
            var cb = ContentBounds();
            float viewMin = axis == 0 ? view.xMin : view.yMin, viewSize = axis == 0 ? view.width : view.height;
            float hidden = cb.size[axis] - viewSize;
            float newMin = viewMin - value * hidden;
            float delta = newMin - cb.min[axis];
            if (!(Mathf.Abs(delta) > 0.0001f)) return;
            var local = axis == 0 ? new Vector3(delta, 0, 0) : new Vector3(0, delta, 0);
            content.position += View.TransformPoint(local) - View.TransformPoint(Vector3.zero);
            onValueChanged.Invoke(normalizedPosition);
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }
    }

    /// <summary>Finds the graphics under a screen point among those of its canvas whose nearest raycaster it is.</summary>
    public class GraphicRaycaster : BaseRaycaster
    {
        public bool ignoreReversedGraphics = true;

        public override Camera eventCamera
        {
            get
            {
                var canvas = GetComponent<Canvas>();
                return canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var canvas = GetComponent<Canvas>();
            var cam = eventCamera;
            var graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                var g = graphics[i];
                if (!g.raycastTarget || !g.isActiveAndEnabled || g.rectTransform == null) continue;
                if (g.GetComponentInParent<GraphicRaycaster>() != this) continue;
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam)) continue;
                if (!g.Raycast(eventData.position, cam)) continue;
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = g.gameObject, module = this, depth = i, index = resultAppendList.Count,
                    sortingOrder = canvas != null ? canvas.sortingOrder : 0, screenPosition = eventData.position,
                    distance = cam != null ? Vector3.Distance(cam.transform.position, g.transform.position) : 0,
                });
            }
        }
    }
}
