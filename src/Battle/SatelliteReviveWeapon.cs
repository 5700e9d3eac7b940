/*
 * Asks BattleAgent to revive dead towers for one team, but only fires when UnitMgr lists at least
 * one dead tower. It stops itself fireDuration after the dispatch.
 */
using UnityEngine;

namespace Battle {
    public class SatelliteReviveWeapon : Weapon
    {
        public float firstFireCd                = 5;
        private bool first                      = true;
        public override bool Aim() {
            return true;
        }

        public override bool Aim(Vector3 targetVector) {
            return true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override bool CanFire()
        {
            // Nothing fires while dieTowers is empty.
            return IsStateValid() && Spawner.Instance.IsNotEditMode()
                   && UnitMgr.Instance.dieTowers.Count != 0;
        }

        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;     
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // Set on every call, so the base cooldown counts from the most recent Fire.
            lastFireTime = Time.time;
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring)
            {
                isFiring = true;
                var reviveWeaponAttr = (SatelliteReviveWeaponAttr) weaponAttr;
                // unitCount is passed as the revive count. Any targetTeam other than Friend maps
                // to Enemy.
                BattleAgent.Instance.DispatchReviveDeadTower(targetTeam == UnitTeam.Friend? UnitTeam.Friend : UnitTeam.Enemy, reviveWeaponAttr.unitCount);
                Util.RunCoroutine(this, fireDuration, () =>
                {
                    StopFire();
                });
            }
        }


    }
}
