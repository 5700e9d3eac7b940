/*
 * Relays Unity's Update, LateUpdate and FixedUpdate calls to public events, so code without its
 * own MonoBehaviour can subscribe. Reset drops every subscriber, and OnDestroy does the same.
 */
using System;
using UnityEngine;

namespace DrareRia
{
    public class UpdateManager : SingletonBehaviour<UpdateManager>
    {
        public event Action OnUpdate;
        public event Action OnLateUpdate;
        public event Action OnFixedUpdate;

        public void Reset()
        {
            OnUpdate = null;
            OnLateUpdate = null;
            OnFixedUpdate = null;
        }

        private void Update()
        {
            OnUpdate?.Invoke();
        }

        private void LateUpdate()
        {
            OnLateUpdate?.Invoke();
        }

        private void FixedUpdate()
        {
            OnFixedUpdate?.Invoke();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Reset();
        }
    }
}
