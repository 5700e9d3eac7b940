// Stand-in for the Camera Shake package (CameraShake.CameraShaker, BounceShake and its Params),
// written from how CameraShakeTrigger calls it. A shake keeps its parameters and source and runs
// for its time, its offset shrinking to none; the shaker (a behaviour, usually on the camera)
// advances its shakes each frame and drops them when done. Nothing is moved: CurrentOffset only
// says what would be applied.
using System;
using System.Collections.Generic;

namespace CameraShake
{
    public interface ICameraShake
    {
        bool IsFinished { get; }
        Vector3Offset CurrentOffset { get; }
        void Initialize(UnityEngine.Vector3 cameraPosition, UnityEngine.Quaternion cameraRotation);
        void Update(float deltaTime, UnityEngine.Vector3 cameraPosition, UnityEngine.Quaternion cameraRotation);
    }

    /// <summary>A position and an euler-angle offset.</summary>
    public struct Vector3Offset
    {
        public UnityEngine.Vector3 position, eulerAngles;
        public Vector3Offset(UnityEngine.Vector3 position, UnityEngine.Vector3 eulerAngles) { this.position = position; this.eulerAngles = eulerAngles; }
    }

    public class BounceShake : ICameraShake
    {
        [Serializable]
        public class Params
        {
            public float positionStrength = 0.05f, rotationStrength = 0.1f, freq = 25, randomness = 0.5f;
            public int numBounces = 5;
            /// <summary>How far from the source the shake fades to nothing (0: no fade by distance).</summary>
            public float attenuationRadius;
        }

        readonly Params pars;
        readonly UnityEngine.Vector3? source;
        float time, strength = 1;

        public BounceShake(Params parameters, UnityEngine.Vector3? sourcePosition = null)
        {
            pars = parameters ?? new Params();
            source = sourcePosition;
        }

        public Params Parameters => pars;
        public UnityEngine.Vector3? SourcePosition => source;
        float Duration => pars.freq > 0 ? pars.numBounces / pars.freq : 0;
        public bool IsFinished => time >= Duration;
        public Vector3Offset CurrentOffset { get; private set; }

        public void Initialize(UnityEngine.Vector3 cameraPosition, UnityEngine.Quaternion cameraRotation)
        {
            time = 0;
            strength = 1;
            if (source.HasValue && pars.attenuationRadius > 0)
                strength = UnityEngine.Mathf.Clamp01(1 - UnityEngine.Vector3.Distance(source.Value, cameraPosition) / pars.attenuationRadius);
        }

        public void Update(float deltaTime, UnityEngine.Vector3 cameraPosition, UnityEngine.Quaternion cameraRotation)
        {
            time += deltaTime;
            float left = Duration > 0 ? UnityEngine.Mathf.Clamp01(1 - time / Duration) : 0;
            float wave = MathF.Sin(time * pars.freq * MathF.PI) * left * strength;
            CurrentOffset = new Vector3Offset(UnityEngine.Vector3.up * (wave * pars.positionStrength), UnityEngine.Vector3.forward * (wave * pars.rotationStrength));
        }
    }

    public class CameraShaker : UnityEngine.MonoBehaviour
    {
        public static CameraShaker Instance { get; private set; }
        readonly List<ICameraShake> shakes = new List<ICameraShake>();

        public IReadOnlyList<ICameraShake> ActiveShakes => shakes;
        public Vector3Offset CurrentOffset { get; private set; }

        /// <summary>Starts the shake on the shaker in the scene; without one it is dropped with a warning.</summary>
        public static void Shake(ICameraShake shake)
        {
            if (Instance == null) { UnityEngine.Debug.LogWarning("CameraShaker.Shake: no CameraShaker in the scene."); return; }
            Instance.RegisterShake(shake);
        }

        public void RegisterShake(ICameraShake shake)
        {
            shake.Initialize(transform.position, transform.rotation);
            shakes.Add(shake);
        }

        void Awake() { Instance = this; }
        void OnDestroy() { if (Instance == this) Instance = null; }

        void Update()
        {
            var sum = new Vector3Offset();
            foreach (var s in shakes.ToArray())
            {
                s.Update(UnityEngine.Time.deltaTime, transform.position, transform.rotation);
                if (s.IsFinished) { shakes.Remove(s); continue; }
                sum.position += s.CurrentOffset.position;
                sum.eulerAngles += s.CurrentOffset.eulerAngles;
            }
            CurrentOffset = sum;
        }
    }
}
