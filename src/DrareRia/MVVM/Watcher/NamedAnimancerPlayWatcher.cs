/*
 * Plays the named Animancer state whenever a non-empty name arrives, enabling the Animator first;
 * null or empty names leave playback unchanged.
 */
using Animancer;
using UnityEngine;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(NamedAnimancerComponent))]
    public class NamedAnimancerPlayWatcher : ComponentWatcher<NamedAnimancerComponent>, INotifyModelChanged
    {
        public void OnValueChanged(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                Target.Animator.enabled = true;
                Target.TryPlay(value, 0, FadeMode.FromStart);
            }
        }
    }
}
