/*
 * Implements a ranged weapon that uses a DOTween move to lower its host to height 1 over downTime
 * seconds, then plays the attack animation and passes the shot to the RangeWeapon Fire logic,
 * which uses SatelliteDirLineProjectile by default.
 */
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    public class SatelliteZhandangWeapon : RangeWeapon
    {
        [Tooltip("下降所需时间")]
        public float downTime = 2f;
        [Tooltip("月牙范围")]
        public float raduis = 3f;
        [Tooltip("月牙存在时间")]
        public float lifeTime = 3f;

        protected override System.Type DefaultBulletType => typeof(SatelliteDirLineProjectile);

        /// <summary>
        /// 计算子弹发射方向。
        /// </summary>
        /// <returns>返回发射速度向量。</returns>
        protected override UnityEngine.Vector3 GetLaunchVelocity(UnityEngine.Vector3 startPosition, UnityEngine.Vector3 targetPosition)
        {
            // The vector keeps the horizontal offset to the target and fixes the vertical part at
            // 0.5; from (0,5,0) to (4,0,3) it returns (4,0.5,3), not normalised.
            var directionVec = new UnityEngine.Vector3(targetPosition.x - startPosition.x, 0.5f, targetPosition.z - startPosition.z);

            return directionVec;
        }

        public override bool CanFire()
        {
            return base.CanFire() && Spawner.Instance.IsNotEditMode();
        }

        public override void Fire()
        {
            if (target == null)
            {
                StopFire();
                return;
            }
            isFiring = true;
            var pos = host.transform.position;
            pos.y = 1f;
            // Each Fire call starts a new tween and a new delayed callback, so every call made
            // within the window schedules its own base Fire.
            host.transform.DOMove(pos, downTime);

            Util.RunCoroutine(this, downTime, () =>
            {
                if (anim != null)
                {
                    anim.TryPlay(animName);
                }
                base.Fire();

            });

            // The window check runs immediately rather than after the delay, so StopFire can come
            // before the delayed shot.
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
