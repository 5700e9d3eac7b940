/*
 * Attaches a Lua object to a game object through XLua and forwards Unity lifecycle events to it.
 * Once the LuaManager singleton reports Ready, Awake evaluates Args as a Lua expression and
 * creates the instance by requiring the Script module and calling what it returns. It then calls
 * the instance's Initialize with a view table of bound components plus gameObject, transform and
 * this behaviour. Lua registers named callbacks: Update, LateUpdate and FixedUpdate ones are
 * attached to UpdateManager's events only while the component is enabled, and OnEnable, OnDisable
 * and OnDestroy ones are called from the matching Unity messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class LuaBehaviour : MonoBehaviour
    {
        /// <summary>
        /// One inspector binding: component is written into the view table under name.
        /// </summary>
        [Serializable]
        public class ComponentBindField
        {
            public Component component;
            public string type;
            /// <summary>
            /// Delayed makes the inspector commit the name only when editing ends, not on each
            /// keystroke.
            /// </summary>
            [DelayedAttribute]
            public string name;
        }

        public string Script;
        public string Args;

        private string instanceScript_;
        private LuaTable scriptInstance_;
        /// <summary>
        /// On first access with Script set, this builds the instance without calling Initialize; a
        /// later Initialize with the same script reuses it. Returns null while Script is empty and
        /// no instance exists.
        /// </summary>
        public LuaTable ScriptInstance
        {
            get
            {
                if (scriptInstance_ != null)
                {
                    return scriptInstance_;
                }

                if (string.IsNullOrEmpty(Script))
                {
                    return null;
                }
                CreateInstance(Script);
                return scriptInstance_;
            }
        }

        public ComponentBindField[] ComponentBindList;

        public bool IsActive { get; private set; }

        /// <summary>
        /// Holds at most one callback per name, and registering a name again replaces the old one.
        /// Entries outlive a disable, so they can be attached again on the next enable.
        /// </summary>
        private readonly Dictionary<string, Action> callbackDict_ = new Dictionary<string, Action>();

        private void Awake()
        {
            if (string.IsNullOrEmpty(Script))
            {
                return;
            }
            // If the Lua environment is not ready yet, a coroutine checks each frame and
            // initializes as soon as it is.
            if (SingletonBehaviour<LuaManager>.Instance.Ready)
            {
                Initialize();
            }
            else
            {
                StartCoroutine(InitializeOnReady());
            }
        }

        private void CreateInstance(string script)
        {
            // The chunk gets the module name as its argument, requires that module and calls the
            // value it returns; that call must produce the instance table. Example: Script
            // "ui.shop" requires module ui.shop and calls its result.
            using (var metatable = SingletonBehaviour<LuaManager>.Instance.LuaEnv.LoadString<LuaFunction>(@"
                local lib = ...
                return require(lib)()
            ", "chunk"))
            {
                scriptInstance_ = metatable.Func<string, LuaTable>(script);
                // Remembering the script lets Initialize refuse a request for a different one on
                // the same instance.
                instanceScript_ = script;
            }
        }

        private IEnumerator InitializeOnReady()
        {
            yield return new WaitUntil(() => SingletonBehaviour<LuaManager>.Instance.Ready);
            Initialize();
        }

        private void Initialize()
        {
            LuaTable args = null;
            // Args holds the Lua source of an expression, e.g. "{count = 3}", compiled as "return
            // {count = 3}" and read back as a table.
            if (!string.IsNullOrEmpty(Args))
            {
                using (var func = SingletonBehaviour<LuaManager>.Instance.LuaEnv.LoadString<LuaFunction>("return " + Args, "chunk"))
                {
                    args = func.Func<LuaTable>();
                }
            }

            Initialize(Script, args);
        }

        /// <summary>
        /// Returns false and logs when the instance was built from another script or has no
        /// Initialize function. Otherwise Initialize is called method-style, with the instance as
        /// self followed by the view table and args, and true is returned.
        /// </summary>
        public bool Initialize(string script, LuaTable args)
        {
            if (scriptInstance_ == null)
            {
                CreateInstance(script);
            }
            else if (script != instanceScript_)
            {
                Log.Error($"LuaBehaviour on {transform.GetFullPath()} already create with {instanceScript_}");
                return false;
            }

            using (var initializeFunc = scriptInstance_.Get<LuaFunction>("Initialize"))
            {
                if (initializeFunc == null)
                {
                    Log.Error($"LuaBehaviour on {transform.GetFullPath()} not implement Initialize");
                    return false;
                }

                using (var view = SingletonBehaviour<LuaManager>.Instance.LuaEnv.NewTable())
                {
                    Collect(view);
                    initializeFunc.Action(scriptInstance_, view, args);
                    return true;
                }
            }
        }

        public LuaTable Collect()
        {
            // Unlike the overload below, this creates the table itself and hands it to the caller.
            var view = SingletonBehaviour<LuaManager>.Instance.LuaEnv.NewTable();
            Collect(view);
            return view;
        }

        public void Collect(LuaTable view)
        {
            // Bound entries are written first, so an entry named gameObject, transform or
            // behaviour is overwritten by the fixed keys below, and duplicate names keep the last
            // entry.
            foreach (var field in ComponentBindList)
            {
                view.Set(field.name, field.component);
            }
            view.Set("gameObject", gameObject);
            view.Set("transform", transform);
            view.Set("behaviour", this);
        }

        /// <summary>
        /// Only Update, LateUpdate and FixedUpdate attach to UpdateManager, and only while active;
        /// other names, such as OnEnable, are just stored and called from the lifecycle messages.
        /// </summary>
        public void RegisterCallback(string name, Action callback)
        {
            // Removing first detaches the old delegate from UpdateManager, so a replaced callback
            // does not keep firing.
            RemoveCallback(name);
            callbackDict_[name] = callback;
            if (IsActive)
            {
                if (name == "Update")
                {
                    SingletonBehaviour<UpdateManager>.Instance.OnUpdate += callback;
                }
                else if (name == "LateUpdate")
                {
                    SingletonBehaviour<UpdateManager>.Instance.OnLateUpdate += callback;
                }
                else if (name == "FixedUpdate")
                {
                    SingletonBehaviour<UpdateManager>.Instance.OnFixedUpdate += callback;
                }
            }
        }

        public void RemoveCallback(string name)
        {
            if (!callbackDict_.TryGetValue(name, out var callback))
            {
                return;
            }

            callbackDict_.Remove(name);

            // Detaching only while active mirrors attaching: while inactive the callback was never
            // added to the events.
            if (IsActive)
            {
                if (name == "Update")
                {
                    SingletonBehaviour<UpdateManager>.Instance.OnUpdate -= callback;
                }
                else if (name == "LateUpdate")
                {
                    SingletonBehaviour<UpdateManager>.Instance.OnLateUpdate -= callback;
                }
                else if (name == "FixedUpdate")
                {
                    SingletonBehaviour<UpdateManager>.Instance.OnFixedUpdate -= callback;
                }
            }
        }

        public void RemoveAllCallback()
        {
            if (IsActive)
            {
                // Detaching comes before clearing because RemoveUpdate finds the delegates through
                // the map.
                RemoveUpdate();
            }
            callbackDict_.Clear();
        }

        private void InvokeCallback(string name)
        {
            if (callbackDict_.TryGetValue(name, out var callback))
            {
                callback();
            }
        }

        private void RegisterUpdate()
        {
            if (callbackDict_.TryGetValue("Update", out var updateCallback))
            {
                SingletonBehaviour<UpdateManager>.Instance.OnUpdate += updateCallback;
            }
            if (callbackDict_.TryGetValue("LateUpdate", out var lateUpdateCallback))
            {
                SingletonBehaviour<UpdateManager>.Instance.OnLateUpdate += lateUpdateCallback;
            }
            if (callbackDict_.TryGetValue("FixedUpdate", out var fixedUpdateCallback))
            {
                SingletonBehaviour<UpdateManager>.Instance.OnFixedUpdate += fixedUpdateCallback;
            }
        }

        private void RemoveUpdate()
        {
            // When no UpdateManager instance exists, there is nothing to detach from.
            if (SingletonBehaviour<UpdateManager>.Instance == null)
            {
                return;
            }

            if (callbackDict_.TryGetValue("Update", out var updateCallback))
            {
                SingletonBehaviour<UpdateManager>.Instance.OnUpdate -= updateCallback;
            }
            if (callbackDict_.TryGetValue("LateUpdate", out var lateUpdateCallback))
            {
                SingletonBehaviour<UpdateManager>.Instance.OnLateUpdate -= lateUpdateCallback;
            }
            if (callbackDict_.TryGetValue("FixedUpdate", out var fixedUpdateCallback))
            {
                SingletonBehaviour<UpdateManager>.Instance.OnFixedUpdate -= fixedUpdateCallback;
            }
        }

        private void OnEnable()
        {
            IsActive = true;
            // The stored hooks attach first, so callbacks registered during OnEnable attach
            // straight away, once.
            RegisterUpdate();
            InvokeCallback("OnEnable");
        }

        private void OnDisable()
        {
            IsActive = false;
            // Callbacks stay in the map so they attach again on the next enable; the hooks are
            // detached first, so OnDisable may remove callbacks.
            RemoveUpdate();
            InvokeCallback("OnDisable");
        }

        private void OnDestroy()
        {
            // Update hooks are not detached here because Unity calls OnDisable before OnDestroy
            // for an enabled component. The instance table is disposed last, after Lua has handled
            // OnDestroy.
            InvokeCallback("OnDestroy");
            callbackDict_.Clear();
            scriptInstance_?.Dispose();
        }
    }
}
