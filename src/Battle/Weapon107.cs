/*
 * Damages each tagged unit inside the explosion sphere once, and shakes the camera when a
 * CameraShakeTrigger is present. In commander mode, it also strikes one random damaged unit with
 * extra lightning damage.
 */
using System.Collections.Generic;
using Battle;
using UnityEngine;

namespace Battle
{
    public class Weapon107 : ParabolaWeapon
    {
        public float lightningDamageRate;
        protected override void Bomb(Vector3 center, float? exploseRangeArg = null)
        {
            float range = exploseRangeArg ?? weaponAttr.exploseRange;
            int count = Physics.OverlapSphereNonAlloc(center, range, colliders, bulletLayerMask);

            var firstTarget = new List<Unit>();
            // Several colliders can belong to one unit, so firstTarget keeps each unit from being
            // damaged twice by the same blast.
            for (int i = 0; i < count && i < colliders.Length; i++)
            {
                Unit unit = colliders[i].GetComponentInParent<Unit>();
                if (unit != null && firstTarget.Contains(unit) == false && Util.HasTag(unit.unitTag, targetTag))
                {
                    firstTarget.Add(unit);
                    // 受伤
                    DamageTarget(unit.UnitId);
                }
            }

            // 震动
            var shake = GetComponent<CameraShakeTrigger>();
            if (shake != null) shake.Stomp(center);

            if (attr.specCommander && firstTarget.Count > 0)
            {
                // Integer Random.Range excludes the upper bound, so the index is always within the
                // list.
                var index = Random.Range(0, firstTarget.Count);
                var unit = firstTarget[index];
                EzPool.TrySpawn("lightning1", unit.transform.position);
                // Lightning damage is attr.damage times lightningDamageRate, without the attack
                // factor.
                BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId,  attr.damage * lightningDamageRate);
            }
        }
    }
}
