// Stand-in for the engine's AnimationCurve and Keyframe: keys sorted by time, evaluated as cubic
// Hermite segments with the keys' tangents, clamped before the first and after the last key.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0, 0) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] keyList = new Keyframe[0];

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public Keyframe[] keys
        {
            get => (Keyframe[])keyList.Clone();
            set => keyList = value.OrderBy(k => k.time).ToArray();
        }

        public int length => keyList.Length;

        /// <summary>
        /// A key already at that time gets a duplicate, and the first match's index is returned.
        /// Unity refuses the duplicate and returns -1.
        /// </summary>
        public int AddKey(float time, float value)
        {
            keys = keyList.Append(new Keyframe(time, value)).ToArray();
            return Array.FindIndex(keyList, k => k.time == time);
        }

        public float Evaluate(float time)
        {
            if (keyList.Length == 0) return 0;
            if (time <= keyList[0].time) return keyList[0].value;
            var last = keyList[keyList.Length - 1];
            if (time >= last.time) return last.value;
            int i = 0;
            while (keyList[i + 1].time < time) i++;
            Keyframe a = keyList[i], b = keyList[i + 1];
            float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * a.outTangent * dt
                 + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * b.inTangent * dt;
        }
    }
}
