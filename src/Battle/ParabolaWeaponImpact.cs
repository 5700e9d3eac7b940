/*
 * Fires a parabolic skill shot whose landing can explode, stun, and for commanders also strike
 * with lightning. OnBulletHit lets a ForceField on the struck unit take the hit; otherwise it
 * explodes when exploseRange is positive, or directly damages a unit whose tag matches. The impact
 * effect's spawn callback starts Stun, which re-applies a short stun to non-boss units in the
 * blast every half second until stunDuration runs out. Direct damage uses skill2Args[0] from the
 * host's HeroAttr.
 */
using UnityEngine;

namespace Battle
{
    public class ParabolaWeaponImpact : ParabolaWeapon
    {
        public float damageRate;
        private HeroAttr heroAttr;

        protected override void Awake()
        {
            base.Awake();
            // Read once here; DamageTarget and the commander lightning in Stun both rely on it.
            heroAttr = host.GetComponent<HeroAttr>();
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            float range = weaponAttr.exploseRange;

            Unit unit = hit.collider.gameObject.GetComponent<Unit>();
            //检查护盾，护盾阻挡直接受到伤害
            bool damaged = false;
            // A force field on the hit unit stops the blast; a matching unit still takes the
            // direct hit, which DamageTarget weighs against the force field.
            if (unit != null)
            {
                var forceField = unit.GetComponent<ForceField>();
                if (forceField != null)
                {
                    forceField.OnHit(hit.point, bigWeapon);
                    damaged = true;
                }
            }

            if (range > 0 && !damaged)
            {
                Bomb(hit.point);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                DamageTarget(unit.UnitId);
            }

            if (!string.IsNullOrEmpty(impact))
            {
                var rot = rotateImpact ? rotate : Quaternion.identity;
                // The miss effect plays only when no unit was hit and one is configured; a blocked
                // hit spawns no impact and starts no stun.
                if (unit == null && !string.IsNullOrEmpty(missImpact))
                {
                    EzPool.TrySpawn(missImpact, hit.point, rot);
                }
                else if (!damaged)
                {
                    // The impact lasts as long as the stun, and its spawn callback starts the stun
                    // pulses.
                    EzPool.TrySpawn(impact, hit.point, rot, go =>
                    {
                        var autoDespawn = go.RequireComponent<AutoDespawn>();
                        autoDespawn.Time = weaponAttr.stunDuration;
                        Stun(hit.point, weaponAttr.stunDuration);  //击晕
                    });
                }

                var cameraShakeTrigger = GetComponent<CameraShakeTrigger>();
                if (cameraShakeTrigger != null)
                {
                    cameraShakeTrigger.Stomp(hit.point); //镜头震动
                }
            }
            TryPlayHitSound();
        }

        //击晕
        private void Stun(Vector3 center, float time)
        {
            // Half a second is subtracted before each pulse; with stunDuration 2, pulses run at
            // 1.5, 1.0 and 0.5 remaining and stop at 0, three pulses in all.
            float singleDuration = 0.5f;
            time -= singleDuration;
            if (time <= 0)
            {
                return;
            }
            float radius = weaponAttr.exploseRange;

            // colliders is a shared buffer, so the loop is limited by both the hit count and the
            // buffer length.
            var col = Physics.OverlapSphereNonAlloc(center, radius, colliders, (int)bulletLayerMask);
            var units = new System.Collections.Generic.List<Unit>();
            for (int i = 0; i < col && i < colliders.Length; i++)
            {
                Unit unit = colliders[i].GetComponentInParent<Unit>();
                if (unit != null && !units.Contains(unit))
                {
                    units.Add(unit); //相同名称的多个碰撞体 会触发多次 需要检查
                    if (unit != null && !unit.UnitId.IsDead && !Util.HasTag(unit.unitTag, UnitTag.Boss))
                    {
                        var buffMgr = unit.GetComponent<BuffMgr>();
                        if (buffMgr != null)
                        {
                            buffMgr.AddBuff(new()
                            {
                                duration = singleDuration + 0.2f,
                                type = BuffType.Stun,
                            }, host.UnitId);
                        }
                    }
                }
            }
            if (attr.specCommander && units.Count > 0)
            {
                // On every pulse, commanders strike one randomly chosen unit from the blast for
                // skill2Args[0] times damageRate.
                int index = Random.Range(0, units.Count);
                var target = units[index];
                EzPool.TrySpawn("lightning2", target.transform.position);
                //伤害
                BattleAgent.Instance.DamageTarget(host.UnitId, target.UnitId, heroAttr.skill2Args[0] * damageRate);
            }

            // The pulse reschedules itself with the reduced time until the check above ends it.
            Util.RunCoroutine(this, singleDuration, () =>
            {
                this.Stun(center, time);
            });
        }

        public override void DamageTarget(UnitId unit)
        {
            // Damage comes only from the host's skill2Args[0], with no weapon multipliers.
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, heroAttr.skill2Args[0]);
        }
    }
}
