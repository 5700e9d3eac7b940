using UnityEngine;

namespace DrareRia
{
    /// <summary>
    /// Base of the framework's single-instance components.
    /// </summary>
    public abstract class SingletonBehaviour : MonoBehaviour
    {
    }

    /// <summary>
    /// The component of type T that woke last is Instance, until it is destroyed. Subclasses set
    /// themselves up in OnAwake and call base.OnDestroy when they override it.
    /// </summary>
    public abstract class SingletonBehaviour<T> : SingletonBehaviour where T : SingletonBehaviour<T>
    {
        public static T Instance { get; private set; }

        private void Awake()
        {
            Instance = (T)this;
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        protected virtual void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
