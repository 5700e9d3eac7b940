/*
 * A multi-target ranged weapon usable only with specCommander and when the base CanUse passes.
 */
using UnityEngine;

namespace Battle
{
    public class Weapon134 : MultiTargetRangeWeapon
    {
        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return attr.specCommander && base.CanUse(alertRange1, alertRange2);
        }
    }
}
