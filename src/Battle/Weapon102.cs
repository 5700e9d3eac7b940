/*
 * Ray weapon whose hit either damages every unit inside an explosion radius or only the unit
 * struck. With probability stunRate it also puts a stun buff of stunDuration on each unit damaged.
 * The stun is rolled once per hit, so all units caught in one blast are stunned together or not at
 * all. Afterwards a prepared impact object is moved to the hit point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class Weapon102 : RayWeapon
    {
        public float stunRate;
        public float stunDuration = 1;
        public override void OnBulletHit(RaycastHit hit, Quaternion rotate, int bulletIndex = 0)
        {
            // Range(0, 100) yields 0 to 99, so stunRate 0.25 passes on 0 to 25, which is 26 of 100
            // values. The stunRate > 0 test keeps a rate of zero from passing on a roll of 0.
            var isStun = stunRate > 0 && UnityEngine.Random.Range(0, 100) <= stunRate * 100;
            var buffArgs = new BuffArgs()
            {
                type = BuffType.Stun,
                duration = stunDuration
            };
            if (weaponAttr.exploseRange > 0)
            {
                var range = weaponAttr.exploseRange;
                var cnt = Physics.OverlapSphereNonAlloc(hit.point, range, colliders, bulletLayerMask);
                // Tracks units already handled, so a unit with several colliders in the sphere is
                // damaged and stunned once.
                List<Unit> units = new List<Unit>();
                for (int i = 0; i < cnt && i < colliders.Length; i++)
                {
                    var u = colliders[i].GetComponentInParent<Unit>();
                    if (u != null && !units.Contains(u))
                    {
                        units.Add(u);
                        DamageTarget(u.UnitId);
                        if (isStun)
                        {
                            u.RequireComponent<BuffMgr>().AddBuff(buffArgs, host.UnitId);
                        }
                    }
                }
            }
            else
            {
                // The direct path needs the Unit on the collider's own object and a tag matching
                // targetTag.
                var unit = hit.collider.gameObject.GetComponent<Unit>();
                if (unit != null && (unit.unitTag & targetTag) != 0)
                {
                    DamageTarget(unit.UnitId);
                    if (isStun)
                    {
                        unit.RequireComponent<BuffMgr>().AddBuff(buffArgs, host.UnitId);
                    }
                }
            }
            
            if (impactGoList.Count > 0)
            {
                // bulletIndex picks the impact object, so a non-empty list needs an entry for
                // every index the weapon passes in.
                var impactGo = impactGoList[bulletIndex];
                if (impactGo != null)
                {
                    impactGo.SetActive(true);
                    impactGo.transform.position = hit.point;
                }
            }
        }
    }
}
