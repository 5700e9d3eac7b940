using UnityEngine;

namespace DrareRia.MVVM.Watcher
{
    /// <summary>
    /// Base of the watchers that drive one component on their own object: Target is fetched on
    /// first use and kept.
    /// </summary>
    public abstract class ComponentWatcher<T> : ViewWatcher where T : Component
    {
        private T target_;

        protected T Target
        {
            get
            {
                if (target_ == null)
                {
                    target_ = GetComponent<T>();
                }
                return target_;
            }
        }
    }
}
