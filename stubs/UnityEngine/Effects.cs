// Stand-in for the engine's particles, line and trail renderers and audio. Nothing is drawn or
// heard: a ParticleSystem keeps its modules' settings (the modules are views that write through to
// the system, as in the engine) and its play state; a LineRenderer keeps its points and widths; an
// AudioSource keeps what it plays. Play states do not run out on their own.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        float durationValue = 5, startLifetimeValue = 5, startSpeedValue = 5, startSizeValue = 1, simulationSpeedValue = 1, rate = 10;
        int maxParticlesValue = 1000;
        bool loopValue = true, playOnAwakeValue = true, emitting = true;
        Color startColorValue = Color.white;
        [NonSerialized] bool playing, paused;
        [NonSerialized] int count;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public bool enableEmission { get => emitting; set => emitting = value; }
        public bool isPlaying => playing && !paused;
        public bool isPaused => paused;
        public bool isStopped => !playing;
        public bool isEmitting => playing && !paused && emitting;
        public float duration => durationValue;
        public int particleCount => count;
        public float time { get; set; }

        public void Play(bool withChildren = true) { playing = true; paused = false; time = 0; Children(withChildren, p => p.Play(false)); }
        public void Stop(bool withChildren = true) { playing = false; paused = false; Children(withChildren, p => p.Stop(false)); }
        public void Pause(bool withChildren = true) { if (playing) paused = true; Children(withChildren, p => p.Pause(false)); }
        public void Clear(bool withChildren = true) { count = 0; Children(withChildren, p => p.Clear(false)); }
        /// <summary>
        /// Particles never expire here, so the count only drops on Clear. In Unity they die after
        /// their lifetime.
        /// </summary>
        public void Emit(int n) => count = Math.Min(maxParticlesValue, count + n);
        /// <summary>
        /// Only moves the time value and spawns nothing. Unity actually advances the particles.
        /// </summary>
        public void Simulate(float t, bool withChildren = true, bool restart = true) => time = restart ? t : time + t;
        /// <summary>
        /// Follows only the play state. Unity also stays alive after Stop while emitted particles
        /// remain.
        /// </summary>
        public bool IsAlive(bool withChildren = true) => playing;

        void Children(bool withChildren, Action<ParticleSystem> action)
        {
            if (!withChildren) return;
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) action(p);
        }

        /// <summary>
        /// Holds only a constant. Unity's also carries curve and random-between-two modes.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public int maxParticles { get => ps.maxParticlesValue; set => ps.maxParticlesValue = Math.Max(0, value); }
            public float duration { get => ps.durationValue; set => ps.durationValue = value; }
            public bool loop { get => ps.loopValue; set => ps.loopValue = value; }
            public bool playOnAwake { get => ps.playOnAwakeValue; set => ps.playOnAwakeValue = value; }
            public MinMaxCurve startLifetime { get => ps.startLifetimeValue; set => ps.startLifetimeValue = value.constant; }
            public MinMaxCurve startSpeed { get => ps.startSpeedValue; set => ps.startSpeedValue = value.constant; }
            public MinMaxCurve startSize { get => ps.startSizeValue; set => ps.startSizeValue = value.constant; }
            public MinMaxGradient startColor { get => ps.startColorValue; set => ps.startColorValue = value.color; }
            public float simulationSpeed { get => ps.simulationSpeedValue; set => ps.simulationSpeedValue = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.emitting; set => ps.emitting = value; }
            public MinMaxCurve rateOverTime { get => ps.rate; set => ps.rate = value.constant; }
        }
    }

    public enum ParticleSystemRenderMode { Billboard, Stretch, HorizontalBillboard, VerticalBillboard, Mesh, None }

    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode = ParticleSystemRenderMode.Billboard;
        public float lengthScale = 2, velocityScale, cameraVelocityScale, maxParticleSize = 0.5f;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public float startWidth = 1, endWidth = 1, widthMultiplier = 1;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true, loop;

        public int positionCount
        {
            get => points.Length;
            set { var p = new Vector3[Math.Max(0, value)]; Array.Copy(points, p, Math.Min(points.Length, p.Length)); points = p; }
        }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        public void SetPositions(Vector3[] positions) => Array.Copy(positions, points, Math.Min(positions.Length, points.Length));
        public int GetPositions(Vector3[] positions) { int n = Math.Min(positions.Length, points.Length); Array.Copy(points, positions, n); return n; }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5, startWidth = 1, endWidth = 1;
        public bool emitting = true;
        public void Clear() { }
    }

    public class AudioClip : Object
    {
        /// <summary>Clips are not imported here: the length is set by whoever builds the clip.</summary>
        public float length { get; set; }
        public int samples => (int)(length * frequency);
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, spatialBlend, minDistance = 1, maxDistance = 500;
        public bool loop, mute, playOnAwake = true;
        public int priority = 128;
        [NonSerialized] bool playing;
        /// <summary>The clip last started by PlayOneShot (kept so a caller can see what was played).</summary>
        [NonSerialized] public AudioClip lastOneShot;

        public bool isPlaying => playing && isActiveAndEnabled;
        public float time { get; set; }
        public void Play() { if (clip != null) { playing = true; time = 0; } }
        /// <summary>
        /// Both delayed overloads ignore the delay and start at once. Unity waits before starting.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void Stop() { playing = false; time = 0; }
        public void Pause() => playing = false;
        public void UnPause() { if (clip != null) playing = true; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) => lastOneShot = c;
        /// <summary>
        /// Does nothing here. Unity plays the clip from a temporary object at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) { }
    }
}
