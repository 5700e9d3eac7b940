using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Component helpers that the framework and the battle call on any GameObject or Component.
    /// </summary>
    public static class ComponentExtension
    {
        /// <summary>
        /// The object's component of type T, added first if it has none.
        /// </summary>
        public static T RequireComponent<T>(this GameObject gameObject) where T : Component
        {
            return (T)gameObject.RequireComponent(typeof(T));
        }

        public static Component RequireComponent(this GameObject gameObject, Type type)
        {
            var component = gameObject.GetComponent(type);
            return component != null ? component : gameObject.AddComponent(type);
        }

        public static T RequireComponent<T>(this Component component) where T : Component
        {
            return component.gameObject.RequireComponent<T>();
        }

        /// <summary>
        /// The names from the root down to this object, joined by '/', for logs.
        /// </summary>
        public static string GetFullPath(this Component component)
        {
            var transform = component.transform;
            var path = transform.name;
            for (var parent = transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.name + "/" + path;
            }
            return path;
        }
    }
}

namespace UnityEngine.Extension
{
    public static class MonoBehaviourExtension
    {
        /// <summary>
        /// Calls action after delay seconds of game time, unless the behaviour stops its coroutines
        /// or is destroyed first; the returned coroutine cancels it.
        /// </summary>
        public static Coroutine Invoke(this MonoBehaviour behaviour, Action action, float delay)
        {
            return behaviour.StartCoroutine(InvokeAfter(action, delay));
        }

        private static IEnumerator InvokeAfter(Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action();
        }
    }
}
