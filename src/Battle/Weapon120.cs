/*
 * Beam weapon. While it fires, it raycasts every frame and stretches a particle beam to the hit
 * point, and it deals damage on a hit no more than once per fireRate interval. With catapultCount
 * above zero, StartFire builds chains of beam segments through StartSetLayer and AddLaser, from
 * the muzzle to the target and then on to nearby units, and Fire redraws and damages each segment.
 * With extra targets (addattackTargetCount above zero) it runs one beam per entry in targets, and
 * each beam has its own timer in tempTime. In commander mode it steps through six pooled beam and
 * impact pairs every incChangeTime seconds of firing, and DamageTarget grows with that step,
 * incIndex. Ammo drains by frame time while firing and starts a reload when it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Battle
{
    // 超载激光
    public class Weapon120 : RayWeapon
    {
        /// <summary>
        /// 指挥官技能的攻击力的增益比例
        /// </summary>
        public float damageIncRate;

        /// <summary>
        /// Seconds of firing between commander steps, measured against incTime in Fire.
        /// </summary>
        public float incChangeTime = 3f;
        /// <summary>
        /// Upper bound for incIndex, so the step runs from 0 to 5 and indexes the six-entry bullets
        /// and bulletImpacts lists.
        /// </summary>
        private int maxIncCount = 5;

        /// <summary>
        /// Time of the last damage tick for each beam in the extra-target path, indexed in step
        /// with targets, bulletGoList and impactGoList.
        /// </summary>
        private List<float> tempTime = new List<float>();
        /// <summary>
        /// One list of segments per chain (one chain per start target), in the order StartSetLayer
        /// built them.
        /// </summary>
        protected List<List<LaserMainTower>> lasers = new List<List<LaserMainTower>>();

        /// <summary>
        /// Per chain, the end unit of each segment. It is handed to UnitMgr.FindUnit when the
        /// search looks for the next link.
        /// </summary>
        private List<List<UnitId>> laserTargets = new List<List<UnitId>>();

        /// <summary>
        /// Per chain, a breadth-first work queue of connectors that may still be extended by one
        /// more link.
        /// </summary>
        private List<Queue<LaserWeapon.LaserConnector>> laserConnectors =
            new List<Queue<LaserWeapon.LaserConnector>>();


        /// <summary>
        /// One beam segment between two connectors. Its time starts at 0, so the segment's first
        /// eligible frame in Fire already deals damage.
        /// </summary>
        protected class LaserMainTower
        {
            /// <summary>
            /// Either a position-only connector at the muzzle or a unit connector from an earlier
            /// link.
            /// </summary>
            public LaserWeapon.LaserConnector start;
            public LaserWeapon.LaserConnector end;
            /// <summary>
            /// Set by a pool callback in AddLaser, so it can still be null when Fire or StopFire
            /// reads it.
            /// </summary>
            public ParticleSystemRenderer bulletPsr;
            /// <summary>
            /// Time.time of this segment's last damage tick.
            /// </summary>
            public float time;
        }


        /// <summary>
        /// Commander-mode beam effects. Slot k is filled when the pool callback for suffix k+1
        /// runs, so a slot may stay null.
        /// </summary>
        private List<GameObject> bullets;
        /// <summary>
        /// Commander-mode impact effects, filled the same way as bullets.
        /// </summary>
        private List<GameObject> bulletImpacts;

        /// <summary>
        /// Beam effect shown in the single-target path and hidden by StopFire.
        /// </summary>
        private GameObject newBulletGo;
        /// <summary>
        /// Impact effect used by OnBulletHit when there are no extra targets.
        /// </summary>
        private GameObject newImpactGo;


        /// <summary>
        /// Current commander step, 0..maxIncCount. It picks the effect pair and multiplies
        /// damageIncRate in DamageTarget.
        /// </summary>
        private int incIndex;
        /// <summary>
        /// Time.time after which Fire advances incIndex.
        /// </summary>
        private float incTime;

        /// <summary>
        /// Target seen by the last commander StartFire. When the target changes, the step resets to
        /// 0.
        /// </summary>
        private UnitId lastTarget;

        #region 构造方法

        protected override void OnEnable()
        {
            // Resets the step so that a weapon enabled again starts at the first effect and the
            // base damage.
            base.OnEnable();
            incIndex = 0;
            lastTarget = null;
        }

        #endregion


        public void Bursts()
        {
        }

        /// <summary>
        /// Prepares impact effects for the extra targets and seeds one timer per beam with the
        /// current time. For example, with fireRate 0.5 at Time.time 10, each extra beam first
        /// deals damage at 10.5 or later, because Fire checks tempTime[j] + fireRate &lt;=
        /// Time.time.
        /// </summary>
        public void AddAttackTarget()
        {
            InitBulletImpact(addattackTargetCount);
            tempTime.Clear(); //先清除以前的数值，否则会出现连续开火的情况（发射间隔小于热身时间）
            // Timers are made for bulletCount + addattackTargetCount beams; Fire reads them by
            // target index.
            for (int i = 0; i < bulletCount + addattackTargetCount; i++)
            {
                tempTime.Add(Time.time);
            }
        }

        /// <summary>
        /// Empties each inner collection and then the outer lists, so all three per-chain lists
        /// stay index-aligned at length zero before a rebuild.
        /// </summary>
        private void ClearListQueue()
        {
            foreach (var v in lasers)
            {
                v.Clear();
            }

            lasers.Clear();

            foreach (var v in laserTargets)
            {
                v.Clear();
            }

            laserTargets.Clear();

            foreach (var v in laserConnectors)
            {
                v.Clear();
            }

            laserConnectors.Clear();
        }

        /// <summary>
        /// Builds 1 + addattackTargetCount chains. Each starts with a segment from the first muzzle
        /// to its start unit and grows breadth first by at most one new unit per queued connector.
        /// Only links with depth below catapultCount are queued again. For example, with
        /// catapultCount 2 a chain can be muzzle→A, A→B (depth 1, queued) and B→C (depth 2, not
        /// queued), giving up to 3 segments.
        /// </summary>
        public void StartSetLayer()
        {
            ClearListQueue();
            for (var i = 0; i < 1 + addattackTargetCount; i++)
            {
                // With extra targets, chain indexes past the end of targets are skipped; every
                // later index is past the end too.
                if (targets != null && (i >= targets.Count && addattackTargetCount > 0))
                    continue;

                // The three lists get their slot before the dead check below, so index i refers to
                // the same chain in all of them even when a chain stays empty.
                laserConnectors.Add(new Queue<LaserWeapon.LaserConnector>());
                lasers.Add(new List<LaserMainTower>());
                laserTargets.Add(new List<UnitId>());

                var temp = new LaserWeapon.LaserConnector()
                {
                    unitId = addattackTargetCount > 0 ? targets[i] : target,
                    depth = 0,
                };

                if (temp.unitId.IsDead)
                {
                    continue;
                }

                // A connector that has only a position anchors the first segment at the first
                // muzzle.
                var preConnector = new LaserWeapon.LaserConnector()
                {
                    position = outters[0].transform.position,
                };
                AddLaser(preConnector, temp, i);
                laserConnectors[i].Enqueue(temp);
                // The loop ends when no connector was queued. That happens once a search finds
                // nobody or the depth limit stops queuing.
                while (laserConnectors[i].Count > 0)
                {
                    preConnector = laserConnectors[i].Dequeue();
                    // This inner loop runs exactly once per dequeued connector, so each connector
                    // links to at most one new unit.
                    for (int j = 1, k = 0; k < j; k++)
                    {
                        var range = 10;
                        // The search uses a radius of 10 around the current connector.
                        // laserTargets[i] goes along so that it can account for units already in
                        // this chain.
                        var enemy = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, range,
                            preConnector.GetPosition(), laserTargets[i]);
                        if (enemy != null)
                        {
                            var depth = preConnector.depth + 1;
                            temp = new LaserWeapon.LaserConnector()
                            {
                                unitId = enemy,
                                depth = depth
                            };
                            AddLaser(preConnector, temp, i);
                            // A link at depth catapultCount gets a segment but is not extended
                            // further.
                            if (depth < catapultCount)
                            {
                                laserConnectors[i].Enqueue(temp);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Appends a segment to chain _index and records its end unit for later searches. The beam
        /// effect is spawned hidden here and shown by Fire.
        /// </summary>
        public void AddLaser(LaserWeapon.LaserConnector start, LaserWeapon.LaserConnector end, int _index)
        {
            var laser = new LaserMainTower()
            {
                start = start,
                end = end,
                time = 0f,
            };
            lasers[_index].Add(laser);
            // The renderer only arrives through the pool callback, which is why bulletPsr is
            // null-checked wherever it is used.
            EzPool.TrySpawn(bullet, Vector3.zero, o =>
            {
                o.SetActive(false);
                laser.bulletPsr = o.GetComponent<ParticleSystemRenderer>();
            });
            var startPos = start.GetPosition();
            var endPos = end.GetPosition();
            laserTargets[_index].Add(end.unitId);
        }


        /// <summary>
        /// Picks the effects for this burst before chains are built. Commander mode spawns the six
        /// pairs once for the weapon's lifetime and chooses the pair at incIndex; otherwise it uses
        /// the first configured beam and impact.
        /// </summary>
        public override void StartFire()
        {
            base.StartFire();
            TryPlayFireSound();
            if (attr.specCommander)
            {
                if (bullets == null)
                {
                    bullets = new List<GameObject>()
                    {
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                    };
                    // Suffixes 1..6 fill slots 0..5. The loop variable is copied into index so
                    // that each callback writes its own slot.
                    for (var i = 1; i <= 6; i++)
                    {
                        var index = i;
                        EzPool.TrySpawn($"towerlaser1_{i}", Vector3.zero, go =>
                        {
                            go.SetActive(false);
                            bullets[index - 1] = go;
                        });
                    }
                }

                if (bulletImpacts == null)
                {
                    bulletImpacts = new List<GameObject>()
                    {
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                    };
                    for (var i = 1; i <= 6; i++)
                    {
                        var index = i;
                        EzPool.TrySpawn($"towerlaserhit1_{i}", Vector3.zero, go =>
                        {
                            go.SetActive(false);
                            bulletImpacts[index - 1] = go;
                        });
                    }
                }

                // Keeping the target keeps the current step across bursts; a new target starts
                // again from the first pair.
                if(target != lastTarget)
                {
                    incIndex = 0;
                    lastTarget = target;
                }
                
                
                // 用“ 切换子弹特效 每次开火切换 ”代替“ c+r连线模式 ”
                newBulletGo = bullets[incIndex];
                newImpactGo = bulletImpacts[incIndex];

                // In commander mode every extra-target beam and impact slot points at the same
                // shared pair.
                if (addattackTargetCount > 0)
                {
                    for (int i = 0; i < bulletGoList.Count; i++)
                    {
                        bulletGoList[i] = bullets[incIndex];
                        bulletPsrList[i] = bulletGoList[i]?.GetComponent<ParticleSystemRenderer>();
                    }

                    for (int i = 0; i < impactGoList.Count; i++)
                    {
                        impactGoList[i] = bulletImpacts[incIndex];
                    }
                }
                
                // Points the renderers used by the single-target path at the chosen beam, when
                // that beam has already been spawned.
                for (int i = 0; i < bulletCount; i++)
                {
                    if (newBulletGo != null)
                    {
                        bulletPsrList[i] = newBulletGo.GetComponent<ParticleSystemRenderer>();
                    }
                }

                // With the default 3 seconds, the first step comes 3 seconds after firing starts.
                incTime = Time.time + incChangeTime;
            }
            else
            {
                newBulletGo = bulletGoList[0];
                // A weapon without impact effects keeps its previous newImpactGo.
                if (impactGoList.Count != 0)
                {
                    newImpactGo = impactGoList[0];
                }
            }
            
            // Chains are rebuilt on every StartFire because targets may have changed since the
            // last burst.
            if (catapultCount > 0)
            {
                StartSetLayer();
            }
        }

        /// <summary>
        /// Returns the chain segment effects to the pool and clears the chains, then hides the
        /// current pair and every beam in bulletGoList. The commander pairs are hidden rather than
        /// returned, so the next StartFire reuses them.
        /// </summary>
        public override void StopFire()
        {
            base.StopFire();
            if (catapultCount > 0)
            {
                for (var i = 0; i < lasers.Count; i++)
                {
                    foreach (var v in lasers[i])
                    {
                        if (v.bulletPsr != null)
                        {
                            EzPool.Despawn(v.bulletPsr.gameObject);
                        }
                    }
                }

                ClearListQueue();
            }

            if (newBulletGo != null)
            {
                newBulletGo.SetActive(false);
            }

            if (newImpactGo != null)
            {
                newImpactGo.SetActive(false);
            }

            for (var i = 0; i < bulletGoList.Count; i++)
            {
                if (bulletGoList[i] != null)
                {
                    bulletGoList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Runs each frame while firing. A missing beam effect, all extra targets dead, a dead
        /// chain link, a dead target or a failed Aim each stop firing before anything is drawn.
        /// After that it draws and damages, drains ammo and advances the commander step.
        /// </summary>
        public override void Fire()
        {
            if (newBulletGo == null)
            {
                StopFire();
                return;
            }

            if (addattackTargetCount > 0)
            {
                int count = 0;
                // Hides the beam and impact of each dead extra target. The loop counts them so
                // firing stops only when every extra target is dead.
                for (int i = 0; i < targets.Count; i++)
                {
                    var target = targets[i];

                    if (target == null || target.IsDead)
                    {
                        count++;
                        if (bulletGoList[i] != null)
                        {
                            bulletGoList[i].SetActive(false);
                        }

                        if (impactGoList[i] != null)
                        {
                            impactGoList[i].SetActive(false);
                        }

                        continue;
                    }
                }

                if (count == targets.Count)
                {
                    StopFire();
                    return;
                }
            }

            if (catapultCount > 0)
            {
                for (var j = 0; j < lasers.Count; j++)
                {
                    var layerEffects = lasers[j];
                    for (var index = 0; index < layerEffects.Count; index++)
                    {
                        var d = layerEffects[index];
                        var unitId = d.end.unitId;
                        // A segment whose end unit is dead is hidden. If its index in the chain
                        // differs from catapultCount, all firing stops. For example, with
                        // catapultCount 2, a dead unit on segment 2 only hides that segment, while
                        // one on segment 0 or 1 stops the weapon.
                        if (unitId == null || unitId.IsDead)
                        {
                            if (d.bulletPsr != null)
                            {
                                d.bulletPsr.gameObject.SetActive(false);
                            }
                            if (index != catapultCount)
                            {
                                //切多目标打死会影响
                                StopFire();
                                return;
                            }
                        }
                    }
                }
            }

            if (target == null || target.IsDead)
            {
                StopFire();
                return;
            }

            // GetSeed gives Aim and the beams the same target position while the seed is cached.
            if (!Aim(target.unit.GetPosition(GetSeed())))
            {
                StopFire();
                return;
            }

            if (catapultCount > 0)
            {
                for (var j = 0; j < lasers.Count; j++)
                {
                    var layerEffects = lasers[j];
                    foreach (var v in layerEffects)
                    {
                        if (v.end.unitId == null || v.end.unitId.IsDead)
                        {
                            continue;
                        }

                        // Each segment raycasts from its start to its end up to 500 units. The
                        // drawn beam spans start to end, but damage goes to whatever the ray hit.
                        var start = v.start.GetPosition();
                        var end = v.end.GetPosition();
                        RaycastHit hit = new RaycastHit();
                        if (Physics.Raycast(start, (end - start).normalized, out hit, 500, bulletLayerMask))
                        {
                            if (v.bulletPsr != null)
                            {
                                v.bulletPsr.gameObject.SetActive(true);
                                v.bulletPsr.lengthScale = Vector3.Distance(start, end);
                                v.bulletPsr.transform.position = start;
                                v.bulletPsr.transform.LookAt(v.end.GetPosition());
                            }

                            //检测攻速
                            if (v.time + weaponAttr.fireRate <= Time.time)
                            {
                                // The chain index j becomes bulletIndex, which picks
                                // impactGoList[j] in OnBulletHit when extra targets exist.
                                OnBulletHit(hit, towerGun.rotation, j);
                                v.time = Time.time;
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-chain path. Every one of the bulletCount passes fires from the first muzzle.
                for (var i = 0; i < bulletCount; i++)
                {
                    var muzzle = outters[0];
                    if (!string.IsNullOrEmpty(bullet))
                    {
                        if (addattackTargetCount > 0)
                        {
                            for (int j = 0; j < targets.Count; j++)
                            {
                                var target = targets[j];


                                if (target == null || target.IsDead)
                                {
                                    continue;
                                }

                                // The direction is taken from towerGun toward the target, but the
                                // ray starts at the muzzle.
                                var direction = targets[j].unit.GetPosition(GetSeed()) - towerGun.position;
                                direction.Normalize();
                                RaycastHit hit = new RaycastHit();
                                if (bulletGoList[j] != null)
                                {
                                    bulletGoList[j].SetActive(true);
                                }
                                
                                if (Physics.Raycast(muzzle.position, direction, out hit, 500, bulletLayerMask))
                                {
                                    var psr = bulletPsrList[j];
                                    if (psr != null)
                                    {
                                        psr.lengthScale = Vector3.Distance(muzzle.position, hit.point);
                                        psr.transform.position = muzzle.position;
                                        psr.transform.LookAt(hit.point);
                                    }

                                    // Each extra beam is throttled by its own tempTime slot, so
                                    // the beams deal damage independently.
                                    if (tempTime[j] + weaponAttr.fireRate <= Time.time)
                                    {
                                        OnBulletHit(hit, towerGun.rotation, j);
                                        tempTime[j] = Time.time;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (newBulletGo != null)
                            {
                                newBulletGo.SetActive(true);
                            }
                            
                            RaycastHit hit = new RaycastHit();
                            //这里很奇怪，没用target.forward，有人动过这个判断，可能激光子弹方向必须是炮台前方
                            if (Physics.Raycast(muzzle.position, towerGun.forward, out hit, 500, bulletLayerMask))
                            {
                                var psr = bulletPsrList[i];
                                if (psr != null)
                                {
                                    psr.lengthScale = Vector3.Distance(muzzle.position, hit.point);
                                    psr.transform.position = muzzle.position;
                                    psr.transform.LookAt(hit.point);
                                }

                                //检测攻速
                                if (lastFireTime + weaponAttr.fireRate <= Time.time)
                                {
                                    OnBulletHit(hit, towerGun.rotation, i);
                                    lastFireTime = Time.time;
                                }
                            }
                        }
                    }
                }
            }
            
            // Ammo counts seconds of beam time. For example, ammo 2 gives about 2 seconds of
            // continuous fire before StartReload.
            weaponAttr.ammo -= Time.deltaTime;
            if (weaponAttr.ammo <= 0)
            {
                weaponAttr.ammo = 0;
                StartReload();
                StopFire();
            }
            
            // 切枪管材质
            if (attr.specCommander && bullets != null && Time.time > incTime)
            {
                if (incIndex < maxIncCount)
                {
                    incIndex += 1;
                    incTime = Time.time + incChangeTime;
                    if (newBulletGo)
                    {
                        newBulletGo.SetActive(false);
                    }

                    if (newImpactGo)
                    {
                        newImpactGo.SetActive(false);

                        // The pair at the new index becomes current, and the first single-target
                        // renderer slot is pointed at the new beam.
                        newBulletGo = bullets[incIndex];
                        newImpactGo = bulletImpacts[incIndex];
                        bulletPsrList[0] = newBulletGo.GetComponent<ParticleSystemRenderer>();
                    }
                }
            }
        }

        /// <summary>
        /// Deals damage for one beam hit and places the impact. With a positive blast radius
        /// (weapon range plus bombRangeRGFB), each distinct Unit among the overlapped colliders is
        /// damaged once. Otherwise only the Unit on the hit collider is damaged, and only if its
        /// tag shares a bit with targetTag.
        /// </summary>
        public override void OnBulletHit(RaycastHit hit, Quaternion rotate, int bulletIndex)
        {
            if (weaponAttr.exploseRange > 0 || bombRangeRGFB > 0)
            {
                var range = weaponAttr.exploseRange + bombRangeRGFB;
                int number = Physics.OverlapSphereNonAlloc(hit.point, range, colliders, bulletLayerMask);
                // A unit with several colliders shows up several times in colliders; this list
                // makes sure it is damaged only once.
                List<Unit> tempUnits = new List<Unit>();
                // The count is also bounded by the buffer length.
                for (int i = 0; i < number && i < colliders.Length; i++)
                {
                    var unit = colliders[i].GetComponentInParent<Unit>();
                    if (unit != null && !tempUnits.Contains(unit))
                    {
                        tempUnits.Add(unit);
                        DamageTarget(unit.UnitId);
                    }
                }
            }
            else
            {
                var unit = hit.collider.gameObject.GetComponent<Unit>();
                if (unit != null && (unit.unitTag & targetTag) != 0)
                {
                    DamageTarget(unit.UnitId);
                }
            }

            //增加目标击中默认为  true
            if (addattackTargetCount > 0)
            {
                // With extra targets, each beam's impact is placed by its own index.
                GameObject implact = impactGoList[bulletIndex];
                if (implact != null)
                {
                    implact.SetActive(true);
                    implact.transform.position = hit.point;
                }
            }
            else
            {
                if (newImpactGo != null)
                {
                    newImpactGo.SetActive(true);
                    newImpactGo.transform.position = hit.point;
                }
            }
        }

        /// <summary>
        /// Commander mode only. When damageRate is positive, damage is attr.damage × (damageRate +
        /// damageIncRate × incIndex); otherwise it is the flat weaponAttr.damage. Either way it is
        /// then multiplied by attr.attack. For example, attr.damage 100, damageRate 1,
        /// damageIncRate 0.2 and incIndex 3 give 160 before attack.
        /// </summary>
        public override void DamageTarget(UnitId unit)
        {
            if (!attr.specCommander)
            {
                base.DamageTarget(unit);
                return;
            }

            var damage = weaponAttr.damageRate > 0f
                ? attr.damage * (weaponAttr.damageRate + damageIncRate * incIndex)
                : weaponAttr.damage;
            damage *= attr.attack;

            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage);
        }

        /// <summary>
        /// Returns the cached seed until the change interval has passed, then draws a new one from
        /// 0..9999. The interval is 2 seconds normally and 20000 in commander mode.
        /// </summary>
        public override int GetSeed()
        {
            var seedChangeTime = attr.specCommander ? 20000 : 2;
            if (Time.time - lastSetSeed < seedChangeTime)
            {
                return seed;
            }

            seed = Random.Range(0, 10000);
            lastSetSeed = Time.time;
            return seed;
        }
    }
}
