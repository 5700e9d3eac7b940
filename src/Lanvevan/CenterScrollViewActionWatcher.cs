/*
 * Forwards each selection change raised by the sibling CenterScrollView to whatever Callback is
 * currently assigned, passing along the newly centered item index.
 */
using Com.TheFallenGames.OSA.Core;
using DrareRia.MVVM;
using System;
using UnityEngine;

namespace Lanvevan
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(CenterScrollView))]
    public class CenterScrollViewActionWatcher : DrareRia.MVVM.Watcher.ComponentWatcher<CenterScrollView>, INotifyUnityAction
    {
        public Action<int> Callback { get; set; }

        private void Awake()
        {
            Target.OnSelect += (value) => Callback?.Invoke(value);
        }
    }
}
