/*
 * In commander mode, swaps the projectile and impact effects for acid variants; otherwise the
 * configured ones are used.
 */
using Battle;
using UnityEngine;

namespace Battle
{
    public class Weapon108 : ParabolaWeapon
    {
        protected override string Impact => attr.specCommander ? "acidshellhit1" : impact;
        protected override string Bullet => attr.specCommander ? "acidshell1" : bullet;
    }
}
