// Stand-in for the Post Processing Stack v2 (UnityEngine.Rendering.PostProcessing): a profile is a
// list of effect settings that keep their values; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessEffectSettings : ScriptableObject
    {
        public bool active = true;
        public bool enabled = true;
    }

    public sealed class Bloom : PostProcessEffectSettings { public float intensity, threshold = 1; public Color color = Color.white; }
    public sealed class Vignette : PostProcessEffectSettings { public float intensity, smoothness = 0.2f; public Color color = Color.black; }
    public sealed class ColorGrading : PostProcessEffectSettings { public float saturation, contrast, postExposure; public Color colorFilter = Color.white; }
    public sealed class DepthOfField : PostProcessEffectSettings { public float focusDistance = 10, aperture = 5.6f, focalLength = 50; }

    public sealed class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public T AddSettings<T>() where T : PostProcessEffectSettings
        {
            var s = CreateInstance<T>();
            settings.Add(s);
            return s;
        }

        public bool HasSettings<T>() where T : PostProcessEffectSettings => settings.Exists(s => s is T);

        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = (T)settings.Find(s => s is T);
            return outSetting != null;
        }
    }

    public sealed class PostProcessVolume : Behaviour
    {
        public PostProcessProfile sharedProfile;
        public bool isGlobal;
        public float weight = 1, priority;
        /// <summary>
        /// In this stub, profile is the very object held in sharedProfile, so changing it changes
        /// every volume that shares it. In the stack, the profile getter gives the volume its own
        /// copy on first access.
        /// </summary>
        public PostProcessProfile profile { get => sharedProfile; set => sharedProfile = value; }
    }
}
