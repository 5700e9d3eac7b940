/*
 * Fires a delayed nuclear strike. StartFire plays the effect and sound at the target's position at
 * once, and 5.2 seconds later calls Bomb on that fixed position if the host is still alive.
 * OnEnable sets reloadTime to decReloadTime for commanders and to zero otherwise. Fire only ends
 * the fire after fireDuration and empties the ammo.
 */
using UnityEngine;

namespace Battle
{
    public class NBombWeapon : RangeWeapon
    {
        public float decReloadTime;
        private bool fired = false;

        public override void StartFire()
        {
            base.StartFire();
            // The position is read once, so the bomb hits where the target stood, even if the
            // target moves.
            Vector3 targetPosition = target.unit.transform.position;
            if (!EzPool.Instance.enableHideNode)
            {
                //播放特效
                EzPool.TrySpawn("nuclearbomb", targetPosition);
            }
            TryPlayFireSound();
            fired = false;
            // The host's id is captured so the delayed callback can skip the bomb if the host has
            // died.
            var id = host.UnitId;
            Util.RunCoroutine(this, 5.2f, () =>
            {
                if (!id.IsDead)
                {
                    Bomb(targetPosition);
                }
            });
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            reloadTime = 0;
            if (attr.specCommander)
            {
                reloadTime = decReloadTime;
            }
        }

        public override void Fire()
        {
            if ((Time.time - lastStartFireTime) >= fireDuration)
            {
                StopFire();
                weaponAttr.ammo = 0;
            }
        }
    }
}
