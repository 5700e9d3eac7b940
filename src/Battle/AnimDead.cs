/*
 * Caches the child Animancer component on Awake and offers a private Despawn that returns this
 * object to the EzPool pool.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    /// <summary>
    /// 动画死亡
    /// </summary>
    public class AnimDead : Dead
    {
        public string animName = "death";
        private NamedAnimancerComponent anim;

        private void Awake()
        {
            anim = GetComponentInChildren<NamedAnimancerComponent>();
        }

        private void Despawn()
        {
            EzPool.TryDespawn(gameObject);
        }
    }
}
