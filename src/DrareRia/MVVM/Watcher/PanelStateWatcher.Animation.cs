using System;

namespace DrareRia.MVVM.Watcher
{
    public partial class PanelStateWatcher
    {
        /// <summary>
        /// Plays the PanelAnimancer's EnterClip or LeaveClip and calls onDone when it ends; without
        /// the component or the clip, onDone runs at once.
        /// </summary>
        void PlayAnimation(bool enter, Action onDone)
        {
            if (!TryGetComponent<PanelAnimancer>(out var animancer))
            {
                onDone?.Invoke();
                return;
            }
            var clip = enter ? animancer.EnterClip : animancer.LeaveClip;
            if (clip == null)
            {
                onDone?.Invoke();
                return;
            }
            var state = animancer.Play(clip);
            state.Time = 0;
            state.Events.OnEnd = () =>
            {
                state.Events.OnEnd = null;
                onDone?.Invoke();
            };
        }
    }
}
