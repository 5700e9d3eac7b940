// Stand-in for Animancer (AnimancerComponent, NamedAnimancerComponent, AnimancerState, FadeMode),
// written from how the game calls it. Nothing is posed and fades are instant: one state plays at a
// time; the component's own Update advances it by Time.deltaTime * Speed (unless the graph is
// paused or the Animator is disabled), fires its clip's events by SendMessage on the component's
// GameObject when their time passes, and raises Events.OnEnd when it reaches the clip's end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Animancer
{
    public enum FadeMode { FixedSpeed, FixedDuration, FromStart, NormalizedSpeed, NormalizedDuration, NormalizedFromStart }

    [RequireComponent(typeof(Animator))]
    public class AnimancerComponent : MonoBehaviour
    {
        [NonSerialized] AnimancerPlayable playable;
        [NonSerialized] AnimancerStateDictionary states;

        public Animator Animator => GetComponent<Animator>();
        public AnimancerPlayable Playable => playable ??= new AnimancerPlayable();
        public AnimancerStateDictionary States => states ??= new AnimancerStateDictionary(this);
        /// <summary>The state that plays (null before the first Play or after Stop).</summary>
        [field: NonSerialized] public AnimancerState CurrentState { get; private set; }
        public bool IsPlaying() => CurrentState != null && CurrentState.IsPlaying;

        /// <summary>The clip a key names; NamedAnimancerComponent looks names up in its list.</summary>
        internal virtual AnimationClip FindClip(object key) => key as AnimationClip;

        public AnimancerState Play(AnimationClip clip) => Play(States.CreateIfNew(clip));
        public AnimancerState Play(AnimationClip clip, float fadeDuration, FadeMode mode = FadeMode.FixedSpeed) => Play(States.CreateIfNew(clip), fadeDuration, mode);
        public AnimancerState Play(AnimancerState state) => Play(state, 0, FadeMode.FixedSpeed);

        /// <summary>
        /// Plays the state (fades are instant). Another state starts from its beginning; the state
        /// that already plays goes on, unless the mode is FromStart. Either way its OnEnd is cleared.
        /// </summary>
        public AnimancerState Play(AnimancerState state, float fadeDuration, FadeMode mode = FadeMode.FixedSpeed)
        {
            if (state == null) return null;
            bool restart = state != CurrentState || !state.IsPlaying || mode == FadeMode.FromStart || mode == FadeMode.NormalizedFromStart;
            if (CurrentState != null && CurrentState != state) CurrentState.IsPlaying = false;
            CurrentState = state;
            state.IsPlaying = true;
            state.Events.OnEnd = null;
            if (restart) { state.Time = 0; state.endRaised = false; }
            return state;
        }

        /// <summary>Plays the state of the key (a name for NamedAnimancerComponent); null when there is none.</summary>
        public AnimancerState TryPlay(object key) => TryPlay(key, 0, FadeMode.FixedSpeed);
        public AnimancerState TryPlay(object key, float fadeDuration, FadeMode mode = FadeMode.FixedSpeed)
            => States.TryGet(key, out var state) ? Play(state, fadeDuration, mode) : null;

        public void Stop()
        {
            if (CurrentState != null) { CurrentState.IsPlaying = false; CurrentState.Time = 0; }
            CurrentState = null;
        }

        void Update()
        {
            var s = CurrentState;
            if (s == null || !s.IsPlaying || !Playable.IsGraphPlaying) return;
            var animator = Animator;
            if (animator != null && !animator.enabled) return;
            s.Advance(this, Time.deltaTime * s.Speed);
        }
    }

    /// <summary>Looks clips up by name in its serialized list.</summary>
    public class NamedAnimancerComponent : AnimancerComponent
    {
        public AnimationClip[] animations = new AnimationClip[0];

        /// <summary>Plays the first animation, as Animancer's "play automatically" (on by default) does.</summary>
        void OnEnable() { if (animations.Length > 0) Play(animations[0]); }

        internal override AnimationClip FindClip(object key)
        {
            if (key is string name)
            {
                foreach (var clip in animations) if (clip != null && clip.name == name) return clip;
                return null;
            }
            return base.FindClip(key);
        }
    }

    /// <summary>The playable graph: only its paused flag is kept.</summary>
    public sealed class AnimancerPlayable
    {
        public bool IsGraphPlaying { get; private set; } = true;
        public void PauseGraph() => IsGraphPlaying = false;
        public void UnpauseGraph() => IsGraphPlaying = true;
    }

    public sealed class AnimancerStateDictionary
    {
        readonly AnimancerComponent owner;
        readonly Dictionary<object, AnimancerState> states = new Dictionary<object, AnimancerState>();
        internal AnimancerStateDictionary(AnimancerComponent owner) { this.owner = owner; }

        public int Count => states.Count;
        public AnimancerState Current => owner.CurrentState;

        /// <summary>The state of the key, made on first use when the owner knows the key's clip.</summary>
        public bool TryGet(object key, out AnimancerState state)
        {
            state = null;
            if (key == null) return false;
            if (states.TryGetValue(key, out state)) return true;
            var clip = owner.FindClip(key);
            if (clip == null) return false;
            state = CreateIfNew(clip);
            states[key] = state;
            return true;
        }

        public AnimancerState CreateIfNew(AnimationClip clip)
        {
            if (clip == null) return null;
            if (!states.TryGetValue(clip, out var state)) states[clip] = state = new AnimancerState(clip);
            return state;
        }
    }

    public sealed class AnimancerState
    {
        public AnimancerState(AnimationClip clip) { Clip = clip; }
        public AnimationClip Clip { get; }
        public object Key => Clip;
        public float Length => Clip != null ? Clip.length : 0;
        public bool IsLooping => Clip != null && Clip.isLooping;
        public float Speed { get; set; } = 1;
        public bool IsPlaying { get; set; }
        /// <summary>Seconds since the start; it goes on past the end (a looping clip wraps for its events).</summary>
        public float Time { get; set; }
        public float NormalizedTime { get => Length > 0 ? Time / Length : 0; set => Time = value * Length; }
        public AnimancerEvents Events { get; } = new AnimancerEvents();
        internal bool endRaised;

        internal void Advance(AnimancerComponent owner, float delta)
        {
            if (delta <= 0) return;
            float from = Time;
            Time += delta;
            Clip?.FireEvents(owner.gameObject, from, Time);
            if (IsLooping && Length > 0)
            {
                if (MathF.Floor(Time / Length) > MathF.Floor(from / Length)) Events.OnEnd?.Invoke();
            }
            else if (!endRaised && Time >= Length)
            {
                endRaised = true;
                Events.OnEnd?.Invoke();
            }
        }
    }

    /// <summary>The events of a state: OnEnd, called when the state reaches its end.</summary>
    public sealed class AnimancerEvents
    {
        public Action OnEnd { get; set; }
    }
}
