// Stand-in for the engine's event system (UnityEngine.EventSystems): pointer event data, the pointer
// handler interfaces, ExecuteEvents, raycast results, and an EventSystem that is also its own input
// module. Each frame it reads the stand-in's Input (touch 0, else the mouse and its left button),
// raycasts the GraphicRaycasters of the scene, and sends enter/exit, down/up and click to the
// handlers found up the hierarchy of the topmost hit, as the engine's standalone module does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    /// <summary>Base of the UI components: IsActive is "active and enabled".</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class BaseEventData
    {
        protected readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
        public bool used { get; private set; }
        public void Use() => used = true;
        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public int pointerId;
        public Vector2 position, delta, pressPosition;
        public float clickTime;
        public int clickCount;
        public InputButton button;
        public GameObject pointerEnter, pointerPress, rawPointerPress;
        public RaycastResult pointerCurrentRaycast, pointerPressRaycast;
        public bool eligibleForClick;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public BaseRaycaster module;
        public float distance;
        public float index;
        public int depth;
        public int sortingOrder;
        public Vector2 screenPosition;
        public bool isValid => gameObject != null;
        public void Clear() => this = default;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public virtual Camera eventCamera => null;
        internal static readonly List<BaseRaycaster> all = new List<BaseRaycaster>();
        protected override void OnEnable() { base.OnEnable(); all.Add(this); }
        protected override void OnDisable() { all.Remove(this); base.OnDisable(); }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler => (h, d) => h.OnPointerEnter((PointerEventData)d);
        public static EventFunction<IPointerExitHandler> pointerExitHandler => (h, d) => h.OnPointerExit((PointerEventData)d);
        public static EventFunction<IPointerDownHandler> pointerDownHandler => (h, d) => h.OnPointerDown((PointerEventData)d);
        public static EventFunction<IPointerUpHandler> pointerUpHandler => (h, d) => h.OnPointerUp((PointerEventData)d);
        public static EventFunction<IPointerClickHandler> pointerClickHandler => (h, d) => h.OnPointerClick((PointerEventData)d);

        static List<T> Handlers<T>(GameObject target) where T : class, IEventSystemHandler
            => target == null || !target.activeInHierarchy ? new List<T>()
             : target.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>().ToList();

        /// <summary>Calls the function on every enabled handler of T on the object; true when there was one.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : class, IEventSystemHandler
        {
            var handlers = Handlers<T>(target);
            // Any exception from a handler escapes here and skips the handlers after it; Unity
            // catches each handler's exception and logs it with Debug.LogException.
            foreach (var h in handlers) functor(h, eventData);
            return handlers.Count > 0;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : class, IEventSystemHandler => Handlers<T>(go).Count > 0;

        /// <summary>The object itself or the nearest parent that handles T.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : class, IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }

        /// <summary>Sends to the first object up the hierarchy that handles T, and returns it.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : class, IEventSystemHandler
        {
            var go = GetEventHandler<T>(root);
            if (go != null) Execute(go, eventData, callbackFunction);
            return go;
        }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        PointerEventData pointer;
        bool wasPressed;

        /// <summary>
        /// The EventSystem enabled last becomes current here. In Unity, the first enabled
        /// EventSystem stays current when others are enabled later.
        /// </summary>
        protected override void OnEnable() { base.OnEnable(); current = this; }
        protected override void OnDisable() { if (current == this) current = null; base.OnDisable(); }

        /// <summary>Every enabled raycaster's hits under the pointer, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var r in BaseRaycaster.all.ToArray())
                if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
            // Hits are ordered only by sortingOrder, then depth, then distance. Unity's comparer
            // also weighs the camera, sorting layer, sort and render priority, and index.
            var sorted = raycastResults.OrderByDescending(r => r.sortingOrder).ThenByDescending(r => r.depth).ThenBy(r => r.distance).ToList();
            raycastResults.Clear();
            raycastResults.AddRange(sorted);
        }

        /// <summary>True when the pointer (the mouse) is over a raycast target.</summary>
        public bool IsPointerOverGameObject(int pointerId = -1)
        {
            // The pointerId is ignored, and the stub raycasts afresh at the mouse position. Unity
            // asks the input module whether that pointer was last over an object.
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Count > 0;
        }

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);

        static List<GameObject> Chain(GameObject go)
        {
            var list = new List<GameObject>();
            for (var t = go != null ? go.transform : null; t != null; t = t.parent) list.Add(t.gameObject);
            return list;
        }

        /// <summary>The input module's part: one pointer, from touch 0 or else the mouse.</summary>
        protected virtual void Update()
        {
            if (current != this) return;
            bool pressed, down, up;
            Vector2 position;
            // Only touch 0 is read, and it shares one PointerEventData with the mouse; Unity's
            // standalone module keeps separate data for each touch.
            if (Input.touchCount > 0)
            {
                var touch = Input.GetTouch(0);
                position = touch.position;
                down = touch.phase == TouchPhase.Began;
                up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
                pressed = !up;
            }
            else
            {
                position = Input.mousePosition;
                pressed = Input.GetMouseButton(0);
                down = Input.GetMouseButtonDown(0) || (pressed && !wasPressed);
                up = Input.GetMouseButtonUp(0) || (!pressed && wasPressed);
            }
            if (pointer == null) pointer = new PointerEventData(this) { position = position };
            pointer.delta = position - pointer.position;
            pointer.position = position;

            var results = new List<RaycastResult>();
            RaycastAll(pointer, results);
            pointer.pointerCurrentRaycast = results.Count > 0 ? results[0] : default;
            var hit = pointer.pointerCurrentRaycast.gameObject;

            // Enter and exit go to the objects that the pointer left or reached, up the hierarchy.
            var oldChain = Chain(pointer.pointerEnter);
            var newChain = Chain(hit);
            foreach (var go in oldChain) if (!newChain.Contains(go)) ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerExitHandler);
            foreach (var go in newChain) if (!oldChain.Contains(go)) ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerEnterHandler);
            pointer.pointerEnter = hit;

            if (down)
            {
                pointer.pressPosition = position;
                pointer.pointerPressRaycast = pointer.pointerCurrentRaycast;
                pointer.rawPointerPress = hit;
                var press = ExecuteEvents.ExecuteHierarchy(hit, pointer, ExecuteEvents.pointerDownHandler);
                pointer.pointerPress = press ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
                pointer.eligibleForClick = true;
            }
            if (up)
            {
                if (pointer.pointerPress != null) ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
                var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
                var pressedClick = ExecuteEvents.GetEventHandler<IPointerClickHandler>(pointer.rawPointerPress);
                if (pointer.eligibleForClick && clickHandler != null && clickHandler == pressedClick)
                {
                    float now = Time.unscaledTime;
                    // The count grows on any release within 0.3 s, on whatever object. Unity
                    // counts on the press and resets to 1 when a different object is pressed.
                    pointer.clickCount = now - pointer.clickTime < 0.3f ? pointer.clickCount + 1 : 1;
                    pointer.clickTime = now;
                    ExecuteEvents.Execute(clickHandler, pointer, ExecuteEvents.pointerClickHandler);
                }
                pointer.eligibleForClick = false;
                pointer.pointerPress = null;
                pointer.rawPointerPress = null;
            }
            wasPressed = pressed;
        }
    }
}
