/*
 * Animancer component that registers its enter and leave clips as states when it wakes, so both
 * exist before either is first played.
 */
using Animancer;
using UnityEngine;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class PanelAnimancer : AnimancerComponent
    {
        public AnimationClip EnterClip;
        public AnimationClip LeaveClip;

        private void Awake()
        {
            States.CreateIfNew(EnterClip);
            States.CreateIfNew(LeaveClip);
        }
    }
}
