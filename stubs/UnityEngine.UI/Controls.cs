// Stand-in for the engine's UI controls as the map editor and the brick game call them (to be
// joined with the UI issue's stand-ins): Button (onClick, raised by a caller's Invoke or Press),
// InputField (text and onEndEdit, raised by a caller's Invoke or EndEdit), and the EventSystem's
// IsPointerOverGameObject: true when the pointer (the mouse, or the touch of that finger) lies in
// the rect of an active raycast-target Graphic under a Canvas.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [System.Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>Stand-in only: a click, when the button is active and interactable.</summary>
        public void Press() { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class InputField : Selectable
    {
        [System.Serializable] public class SubmitEvent : UnityEvent<string> { }
        [System.Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string value = "";

        public string text
        {
            get => value;
            set { var v = value ?? ""; if (v == this.value) return; this.value = v; onValueChanged.Invoke(v); }
        }

        /// <summary>Stand-in only: the user types the text and leaves the field.</summary>
        public void EndEdit(string typed) { text = typed; onEndEdit.Invoke(text); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }

        public bool IsPointerOverGameObject() => Over(Input.mousePosition);

        public bool IsPointerOverGameObject(int pointerId)
        {
            foreach (var t in Input.touches) if (t.fingerId == pointerId) return Over(t.position);
            return Over(Input.mousePosition);
        }

        static bool Over(Vector2 screen)
        {
            foreach (var g in Object.FindObjectsOfType<UI.Graphic>())
            {
                if (!g.isActiveAndEnabled || !g.raycastTarget || !(g.transform is RectTransform rt)) continue;
                var canvas = g.GetComponentInParent<Canvas>();
                if (canvas == null) continue;
                var cam = canvas.rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.rootCanvas.worldCamera;
                if (RectTransformUtility.RectangleContainsScreenPoint(rt, screen, cam)) return true;
            }
            return false;
        }
    }
}
