/*
 * Usable only in commander mode, on top of the base validity check.
 */
using Battle;
using UnityEngine;

namespace Battle
{
    public class Weapon116 : ParabolaWeapon
    {

        public override bool IsStateValid()
        {
            return attr.specCommander && base.IsStateValid();
        }
    }
}
