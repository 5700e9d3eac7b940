// Stand-in for the engine's player loop, which the player (player/) and the tests drive. One Step
// runs a frame in the engine's order: Start for new behaviours, Update, coroutines, Invoke and
// InvokeRepeating, LateUpdate, WaitForEndOfFrame coroutines, then deferred Destroy (OnDisable,
// OnDestroy). Messages are found by name with reflection, whatever their visibility. Also Time.
// Built-in modules hook in: IFrameUpdate behaviours (NavMeshAgent) move in the Update pass,
// then Updating (tweens) runs; per-frame Input state is cleared at the end of each Step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();

        /// <summary>Set by Application.Quit; Run stops after the frame.</summary>
        public static bool QuitRequested { get; internal set; }

        internal sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        static readonly List<Action> nextFrame = new List<Action>();

        /// <summary>Runs the action at the start of the next frame (completions of async operations).</summary>
        internal static void NextFrame(Action action) => nextFrame.Add(action);

        /// <summary>Per-frame work of the stand-in's own modules (tweens), run after the Update messages.</summary>
        internal static event Action Updating;
        /// <summary>Raised by Reset so that the modules drop their state; handlers stay subscribed.</summary>
        internal static event Action Resetting;

        internal static void Register(Behaviour b) { if (!behaviours.Contains(b)) behaviours.Add(b); }

        internal static void Forget(Component c)
        {
            if (c is Behaviour b) behaviours.Remove(b);
            if (c is MonoBehaviour mb)
            {
                coroutines.RemoveAll(co => co.owner == mb && (co.done = true));
                invokes.RemoveAll(i => i.owner == mb);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj is GameObject go) go.destroyQueued = true;
            destroys.Add((obj, Time.time + Math.Max(0, delay)));
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (Messages.Find(owner.GetType(), method, 0) == null)
            {
                Debug.LogError($"Trying to Invoke method: {owner.GetType().Name}.{method} couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        /// <summary>Runs frames of deltaTime seconds until Application.Quit or maxFrames; returns the frames run.</summary>
        public static int Run(int maxFrames, float deltaTime = 1f / 60)
        {
            int n = 0;
            while (!QuitRequested && (maxFrames <= 0 || n < maxFrames)) { Step(deltaTime); n++; }
            return n;
        }

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void RunFor(float seconds, float deltaTime = 1f / 60)
        {
            float end = Time.time + seconds - deltaTime * 0.01f;
            while (Time.time < end && !QuitRequested) Step(deltaTime);
        }

        /// <summary>One frame of deltaTime seconds of real time (scaled by Time.timeScale for game time).</summary>
        public static void Step(float deltaTime = 1f / 60)
        {
            Time.BeginFrame(deltaTime);
            var due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var a in due) try { a(); } catch (Exception e) { Debug.LogException(e); }
            RunStarts();
            foreach (var b in Live()) if (b is MonoBehaviour mb && mb.started) Messages.Send(mb, "FixedUpdate");
            RunStarts();
            foreach (var b in Live())
                if (b is MonoBehaviour mb) { if (mb.started) Messages.Send(mb, "Update"); }
                else if (b is IFrameUpdate u) u.FrameUpdate();
            Updating?.Invoke();
            RunCoroutines(false);
            RunInvokes();
            foreach (var b in Live()) if (b is MonoBehaviour mb && mb.started) Messages.Send(mb, "LateUpdate");
            Canvas.SendWillRenderCanvases();
            RunCoroutines(true);
            RunDestroys();
            Input.EndFrame();
        }

        static List<Behaviour> Live() => behaviours.Where(b => b.isActiveAndEnabled).ToList();

        static void RunStarts()
        {
            while (true)
            {
                var pending = behaviours.Where(b => b is MonoBehaviour mb && !mb.started && b.isActiveAndEnabled).Cast<MonoBehaviour>().ToList();
                if (pending.Count == 0) return;
                foreach (var mb in pending)
                {
                    if (mb.started || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    Messages.Send(mb, "Start");
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed) continue;
                if (co.Ready(endOfFrame)) co.Advance();
            }
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (Time.time < inv.at || !invokes.Contains(inv)) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                Messages.Send(inv.owner, inv.method);
            }
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                destroys.Remove(d);
                d.obj.DestroyNow();
            }
        }

        /// <summary>Sends OnApplicationQuit to every live behaviour and ends Run.</summary>
        internal static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            foreach (var b in behaviours.ToList()) if (b is MonoBehaviour mb && !mb.destroyed) Messages.Send(mb, "OnApplicationQuit");
        }

        /// <summary>Destroys every object and clears time, for a fresh run (tests).</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.Roots()) go.DestroyNow();
            behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); nextFrame.Clear();
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Resetting?.Invoke();
        }
    }

    /// <summary>A built-in behaviour that is not a MonoBehaviour but moves each frame (NavMeshAgent).</summary>
    internal interface IFrameUpdate { void FrameUpdate(); }

    /// <summary>Finds and calls the engine's messages (Awake, Update, OnDestroy, SendMessage targets) by name.</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (cache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
            if (m == null && args == 1) m = Find(type, name, 0);
            return cache[key] = m;
        }

        /// <summary>Calls the message if the object has it; an exception is logged, as the engine does.</summary>
        internal static bool Send(Object target, string name, object arg = null)
        {
            var m = Find(target.GetType(), name, arg == null ? 0 : 1);
            if (m == null) return false;
            var ps = m.GetParameters();
            try
            {
                var result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
                if (result is System.Collections.IEnumerator e && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                    mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void DeactivateTree(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is Behaviour b) b.Deactivate();
                if (c is MonoBehaviour mb) Engine.coroutines.RemoveAll(co => co.owner == mb && (co.done = true));
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
        }
    }

    public static class Time
    {
        static float timeValue, unscaled, realtime, delta, unscaledDelta, scale = 1f;
        public static float time => timeValue;
        public static float deltaTime => delta;
        public static float unscaledTime => unscaled;
        public static float unscaledDeltaTime => unscaledDelta;
        public static float realtimeSinceStartup => realtime;
        public static float timeSinceLevelLoad => timeValue;
        public static float smoothDeltaTime => delta;
        public static float fixedTime => timeValue;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3;
        public static int frameCount { get; private set; }
        public static float timeScale
        {
            get => scale;
            set { if (value < 0) throw new ArgumentException("Time.timeScale is out of range."); scale = value; }
        }

        internal static void BeginFrame(float realDelta)
        {
            frameCount++;
            unscaledDelta = realDelta;
            unscaled += realDelta;
            realtime += realDelta;
            delta = Math.Min(realDelta, maximumDeltaTime) * scale;
            timeValue += delta;
        }

        internal static void Reset()
        {
            timeValue = unscaled = realtime = delta = unscaledDelta = 0;
            scale = 1;
            frameCount = 0;
        }
    }
}
