/*
 * Drives a stationary hero by running each weapon on its own every frame: a weapon already firing
 * continues with Fire, and a weapon that can fire starts once its Aim succeeds. Nothing here moves
 * the unit, and weapons are processed in array order without affecting each other.
 */
using UnityEngine;
using Battle;
using Animancer;

namespace Battle
{
    public class Hero8Behavior : BaseBehavior
    {
        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            UpdateHero8Defend();
        }

        public bool UpdateHero8Defend()
        {
            for (int i = 0; i < host.weapons.Length; i++) {
                Weapon weapon = host.weapons[i];
                if (weapon.isFiring) {
                    weapon.Fire();
                }
                else if (weapon.CanFire()) {
                    if (weapon.Aim()) {
                        weapon.StartFire();
                    }
                }
            }
            return true;
        }
    }

}
