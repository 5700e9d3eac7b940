// Stand-in for the engine's colour gradient (UnityEngine.Gradient): colour and alpha keys blended
// linearly (or stepped with GradientMode.Fixed) by Evaluate.
using System;

namespace UnityEngine
{
    public enum GradientMode { Blend, Fixed }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        public GradientMode mode = GradientMode.Blend;

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            // Stores the caller's arrays themselves, so later edits to those arrays change this
            // gradient; Unity copies the keys into its own storage instead.
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            var c = Pick(colorKeys.Length, i => colorKeys[i].time, (i, j, t) => Color.Lerp(colorKeys[i].color, colorKeys[j].color, t), time);
            c.a = Pick(alphaKeys.Length, i => alphaKeys[i].time, (i, j, t) => Mathf.Lerp(alphaKeys[i].alpha, alphaKeys[j].alpha, t), time);
            return c;
        }

        T Pick<T>(int n, Func<int, float> timeOf, Func<int, int, float, T> blend, float time)
        {
            if (n == 0) return default;
            if (time <= timeOf(0)) return blend(0, 0, 0);
            for (int i = 0; i < n - 1; i++)
            {
                float a = timeOf(i), b = timeOf(i + 1);
                if (time <= b)
                {
                    if (mode == GradientMode.Fixed) return blend(i + 1, i + 1, 0);
                    return blend(i, i + 1, b > a ? (time - a) / (b - a) : 1);
                }
            }
            return blend(n - 1, n - 1, 0);
        }
    }
}
