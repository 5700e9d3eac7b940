using UnityEngine;

namespace Battle
{
    public partial class AircraftBehavior
    {
        /// <summary>
        /// Takes the first weapon that can fire and keeps it firing while the aircraft flies on.
        /// Returns true while a weapon is in use, which holds the patrol waypoint where it is.
        /// </summary>
        public bool UpdateAircraftFire()
        {
            if (curWeapon == null)
            {
                foreach (var weapon in host.weapons)
                {
                    if (weapon.CanFire())
                    {
                        curWeapon = weapon;
                        break;
                    }
                }
                if (curWeapon == null)
                {
                    return false;
                }
            }

            if (curWeapon.isFiring)
            {
                curWeapon.Fire();
                return true;
            }

            if (!curWeapon.CanFire())
            {
                curWeapon = null;
                return false;
            }

            if (curWeapon.Aim())
            {
                curWeapon.StartFire();
            }
            return true;
        }
    }
}
