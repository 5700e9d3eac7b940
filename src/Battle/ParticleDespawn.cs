/*
 * Lets particle objects fade out before returning to the pool. Despawn turns off emission in all
 * child particle systems and passes time and a callback to Util.RunCoroutine.
 */
using UnityEngine;

namespace Battle
{
    public class ParticleDespawn : MonoBehaviour
    {

        public float time = 1;


        void SetState(bool enable)
        {
            var components = GetComponentsInChildren<ParticleSystem>();
            foreach (var item in components)
            {
                item.enableEmission = enable;
            }
        }
        public void Despawn()
        {
            SetState(false);
            // The callback re-enables emission for the next spawn. It calls EzPool.Despawn
            // directly, so it does not loop back here through TryDespawn.
            Util.RunCoroutine(this, time, () =>
            {
                SetState(true);
                EzPool.Despawn(gameObject);
            });
        }
    }
}
