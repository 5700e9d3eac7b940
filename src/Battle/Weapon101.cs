/*
 * Range weapon that fires commanderBullet instead of bullet when attr.specCommander is set.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public class Weapon101 : RangeWeapon
    {
        public string commanderBullet;
        protected override string Bullet => attr.specCommander ? commanderBullet : bullet;
    }
}
