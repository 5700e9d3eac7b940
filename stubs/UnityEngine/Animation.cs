// Stand-in for the engine's animation types. Nothing is posed: an AnimationClip is a length and a
// list of events (function name, time, parameters); whoever plays it (Animancer, Animation) fires
// the events by SendMessage when their time passes, as the engine does. Animator keeps its state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName = "";
        public float time;
        public string stringParameter = "";
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
        public SendMessageOptions messageOptions = SendMessageOptions.DontRequireReceiver;

        /// <summary>Calls functionName on the object's behaviours with the parameter its method takes.</summary>
        internal void Fire(GameObject go)
        {
            if (go == null || go.destroyed) return;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                var m = Messages.Find(mb.GetType(), functionName, 1);
                var ps = m?.GetParameters();
                if (ps == null || ps.Length == 0) { Messages.Send(mb, functionName); continue; }
                var t = ps[0].ParameterType;
                object arg = t == typeof(string) ? stringParameter : t == typeof(float) ? floatParameter : t == typeof(int) ? intParameter
                    : t == typeof(AnimationEvent) ? this : objectReferenceParameter;
                Messages.Send(mb, functionName, arg ?? "");
            }
        }
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> eventList = new List<AnimationEvent>();
        /// <summary>Clips are not imported here: the length (and looping) are set by whoever builds the clip.</summary>
        public float length { get; set; }
        public bool isLooping { get; set; }
        public float frameRate { get; set; } = 30;
        public bool legacy { get; set; }
        public AnimationEvent[] events
        {
            get => eventList.ToArray();
            set { eventList.Clear(); if (value != null) eventList.AddRange(value); eventList.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public void AddEvent(AnimationEvent e) { eventList.Add(e); eventList.Sort((a, b) => a.time.CompareTo(b.time)); }

        /// <summary>Fires the events in (from, to] of the clip's time on go (those at 0 too when from is 0); a looping clip wraps.</summary>
        internal void FireEvents(GameObject go, float from, float to)
        {
            if (eventList.Count == 0 || to <= from) return;
            if (isLooping && length > 0)
            {
                float lap = MathF.Floor(from / length) * length;
                for (float start = lap; start < to; start += length)
                    foreach (var e in eventList.ToArray())
                        if (In(start + e.time, from, to)) e.Fire(go);
                return;
            }
            foreach (var e in eventList.ToArray())
                if (In(e.time, from, to)) e.Fire(go);
        }

        static bool In(float t, float from, float to) => (t > from || t == 0 && from == 0) && t <= to;
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps its state; Play remembers the state name.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;
        public string currentState { get; private set; }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) => currentState = stateName;
    }

    /// <summary>The legacy Animation: Play(name) plays a clip of its list, advancing each frame and firing its events.</summary>
    public class Animation : Behaviour, IFrameUpdate, IEnumerable<AnimationClip>
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        [SerializeField] List<AnimationClip> clips = new List<AnimationClip>();
        AnimationClip playing;
        float time;

        public bool isPlaying => playing != null;
        public void AddClip(AnimationClip c, string newName) { c.name = newName; clips.Add(c); }
        public AnimationClip GetClip(string name) => clips.FirstOrDefault(c => c != null && c.name == name);
        public bool IsPlaying(string name) => playing != null && playing.name == name;
        public bool Play() => clip != null && Start(clip);
        public bool Play(string animation) { var c = GetClip(animation) ?? (clip != null && clip.name == animation ? clip : null); return c != null && Start(c); }
        public void Stop() => playing = null;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip's state (time and speed used by the next Play), or null when there is no such clip.</summary>
        public AnimationState this[string name]
        {
            get
            {
                var c = GetClip(name) ?? (clip != null && clip.name == name ? clip : null);
                if (c == null) return null;
                if (!states.TryGetValue(name, out var st) || st.clip != c) states[name] = st = new AnimationState(c);
                return st;
            }
        }
        bool Start(AnimationClip c)
        {
            playing = c;
            time = states.TryGetValue(c.name, out var st) && st.clip == c ? st.time : 0;
            return true;
        }
        float Speed(AnimationClip c) => states.TryGetValue(c.name, out var st) && st.clip == c ? st.speed : 1;
        public IEnumerator<AnimationClip> GetEnumerator() => clips.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        void IFrameUpdate.FrameUpdate()
        {
            if (playing == null) return;
            float from = time;
            var c = playing;
            float speed = Speed(c);
            time += Time.deltaTime * speed;
            if (speed >= 0) c.FireEvents(gameObject, from, time);
            else c.FireEvents(gameObject, time, from);
            if (states.TryGetValue(c.name, out var st) && st.clip == c) st.time = time;
            if (!c.isLooping && (speed >= 0 ? time >= c.length : time <= 0) && playing == c) playing = null;
        }
    }

    /// <summary>A clip's playback state in a legacy Animation.</summary>
    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; }
        public AnimationClip clip { get; }
        public string name => clip.name;
        public float time { get; set; }
        public float speed { get; set; } = 1;
        public float length => clip.length;
        public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }
    }
}
