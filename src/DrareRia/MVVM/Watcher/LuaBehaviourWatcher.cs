using UnityEngine;
using XLua;

namespace DrareRia.MVVM.Watcher
{
    /// <summary>
    /// Relays bound bool, int, string or LuaTable values to the Lua script attached through the
    /// LuaBehaviour on the same GameObject.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(LuaBehaviour))]
    public class LuaBehaviourWatcher : ViewWatcher, INotifyModelChanged
    {
        public void OnValueChanged(bool value)
        {
            OnValueChangedImpl(value);
        }

        public void OnValueChanged(int value)
        {
            OnValueChangedImpl(value);
        }

        public void OnValueChanged(string value)
        {
            OnValueChangedImpl(value);
        }

        public void OnValueChanged(LuaTable value)
        {
            OnValueChangedImpl(value);
        }

        /// <summary>
        /// Each typed overload funnels into this method, which fetches the script instance's
        /// OnValueChanged function on every call. If the script instance or the function is
        /// missing, it logs an error and does nothing.
        /// </summary>
        public void OnValueChangedImpl<T>(T value)
        {
            var scriptInstance = GetComponent<LuaBehaviour>().ScriptInstance;
            if (scriptInstance == null)
            {
                Log.Error("LuaBehaviour on " + transform.GetFullPath() + " has no scriptInstance");
                return;
            }
            var callback = scriptInstance.Get<LuaFunction>("OnValueChanged");
            if (callback == null)
            {
                Log.Error("LuaBehaviour on " + transform.GetFullPath() + " not implement OnValueChanged");
                return;
            }
            // The instance is passed first, so the Lua function receives (self, value) as it would
            // for a method call.
            callback.Action<LuaTable, T>(scriptInstance, value);
        }
    }
}
