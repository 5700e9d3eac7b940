using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Holds pending invokes of its object's behaviours (Util.CancelInvokeWhenDestroyed) and stops
    /// them when the object is destroyed.
    /// </summary>
    public class InvokeCanceller : MonoBehaviour
    {
        private readonly List<KeyValuePair<MonoBehaviour, Coroutine>> invokes = new List<KeyValuePair<MonoBehaviour, Coroutine>>();

        public void Add(MonoBehaviour behaviour, Coroutine invoke)
        {
            invokes.Add(new KeyValuePair<MonoBehaviour, Coroutine>(behaviour, invoke));
        }

        private void OnDestroy()
        {
            foreach (var pair in invokes)
            {
                if (pair.Key != null && pair.Value != null)
                {
                    pair.Key.StopCoroutine(pair.Value);
                }
            }
            invokes.Clear();
        }
    }
}
