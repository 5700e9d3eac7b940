/*
 * Chains a laser from the muzzle to the target and on to further units, damaging each linked unit
 * at once. StartSetLayer builds the chain breadth-first from a queue of LaserConnector nodes, and
 * AddLaser records each segment and each hit unit in the shared lasers and targets lists. In
 * commander mode, bounces that found no unit on one shot raise damage on the next shot. The same
 * shortfall shifts the turret's color parts from startColor toward endColor. OnEnable resets the
 * shortfall, so a freshly enabled weapon starts with no bonus.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle;

namespace Battle
{
    public class Weapon106 : LaserWeapon
    {
        public Color startColor = Color.white;
        public Color endColor = Color.red;
        public float specBounceDamageRate;
        /// <summary>
        /// Divisor for the color blend; StartSetLayer overwrites it with bounceCount on every shot.
        /// </summary>
        float maxLackCount = 10;
        List<Transform> colorGos = new();
        List<Material> colorMats = new();
        /// <summary>
        /// Bounces that found no unit on the previous shot; -1 means no shot yet, and the &gt; 0
        /// check treats that as no bonus.
        /// </summary>
        int lastLackCount = -1;
        private float lackDamageRate = 0;
        private Queue<LaserConnector> laserConnectors = new();
        protected override void Awake()
        {
            base.Awake();
            var tr = this.transform.parent;
            // Both color parts are looked up by fixed paths under the parent, and their transforms
            // and material instances are kept in matching order.
            this.colorGos.Add(tr.Find("turret_1_6/gun/color"));
            this.colorGos.Add(tr.Find("turret_1_6/color"));
            this.colorMats.Add(tr.Find("turret_1_6/gun/color").GetComponent<Renderer>().material);
            this.colorMats.Add(tr.Find("turret_1_6/color").GetComponent<Renderer>().material);
        }

        protected override string Impact => attr.specCommander ? "reflexlaserhit1" : impact;
        private void Split(LaserWeapon.LaserConnector start)
        {
            for (int j = 0; j < 2; j++)
            {
                UnitId unitId =
                    UnitMgr.Instance.FindUnit(targetTeam, targetTag, 
                        targetRule, bounceRange, start.GetPosition(), targets);
                if (unitId != null)
                {
                    LaserConnector end = new LaserConnector()
                    {
                        unitId = unitId,
                    };
                    AddLaser(start, end, false);
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            this.lastLackCount = -1;
            this.colorMats.ForEach(x => x.SetColor(UnitView._Color, this.startColor));
            // Color parts are shown only in commander mode.
            this.colorGos.ForEach(x => x.gameObject.SetActive(attr.specCommander));
        }
        
        protected override void StartSetLayer()
        {
            // The blend divisor follows the current bounce count, so a shot where every bounce
            // misses reaches endColor exactly.
            maxLackCount = attr.bounceCount;
            // 由于弹跳数要在这里做修改，所以这里要进行刷子
            var bc = attr.bounceCount;
            lackDamageRate = 0;
            if (attr.specCommander && lastLackCount > 0)
            {
                // Example: specBounceDamageRate 0.1 and 2 missed bounces on the last shot give
                // lackDamageRate 0.2, so damage is multiplied by 1.2.
                lackDamageRate = specBounceDamageRate * lastLackCount;
            }
            // All three lists are cleared so that each shot builds its chain from scratch.
            lasers.Clear();
            targets.Clear();
            laserConnectors.Clear();
            var start = new LaserConnector()
            {
                position = outters[0].transform.position,
            };
            var end = new LaserConnector()
            {
                unitId = target,
                depth = 0,
            };
            AddLaser(start, end, true);
            // The main target sits at depth 0; each queued node can add at most one new link,
            // searched from its own position.
            laserConnectors.Enqueue(end);

            while (laserConnectors.Count > 0)
            {
                start = laserConnectors.Dequeue();
                for (int j = 0, count = 1; j < count; j++)
                {
                    UnitId unitId =
                        UnitMgr.Instance.FindUnit(targetTeam, targetTag,
                            targetRule, bounceRange, start.GetPosition(), targets);
                    if (unitId != null)
                    {
                        var newDepth = start.depth + 1;
                        end = new LaserConnector()
                        {
                            unitId = unitId,
                            depth = newDepth,
                        };

                        AddLaser(start, end, false);

                        // Nodes at depth bc are not expanded, so at most bc bounces follow the
                        // main target and targets holds at most bc + 1 units.
                        if (newDepth < bc)
                        {
                            laserConnectors.Enqueue(end);
                        }
                    }
                }
            }
            // One base damage value is shared by every link of the chain.
            var byDamage = attr.damage * attr.attack * (1f + this.lackDamageRate);
            

            for (int i = 0; i < targets.Count; i++)
            {
                UnitId unitId = targets[i];
                var rate = (this.weaponAttr == null
                    ? 1
                    : this.weaponAttr.damageRate);
                // Every unit after the main target takes bounceDamageRate once on top of the
                // weapon rate, and it does not compound along the chain. Example: rate 1 and
                // bounceDamageRate 0.5 give 1 for the target and 0.5 for each bounce.
                if (i > 0)
                {
                    rate *= bounceDamageRate;
                }
                BattleAgent.Instance.DamageTarget(host.UnitId, unitId, byDamage * rate);
                // 命中特效
                EzPool.TrySpawn(this.Impact,unitId.unit.transform.position);
            }
            
            // Example: bounceCount 4 with 3 units hit gives 2 missed bounces, which feeds the next
            // shot's bonus and sets a color halfway to endColor.
            this.lastLackCount = attr.bounceCount + 1 - targets.Count;
            if (attr.specCommander)
            {
                var color = Color.Lerp(this.startColor, this.endColor, this.lastLackCount / this.maxLackCount);
                this.colorMats.ForEach(x => x.SetColor(UnitView._Color, color));
            }
            // 更新开火时间
            lastFireTime = Time.time;
            // Each chain empties the ammo count.
            weaponAttr.ammo = 0;
        }

        protected override void AddLaser(LaserConnector start, LaserConnector end, bool first)
        {
            LaserWeapon.Laser laser = new LaserWeapon.Laser()
            {
                start = start,
                end = end,
            };
            lasers.Add(laser);
            // The first segment and later bounce segments use different effect names, with
            // commander-only names for both.
            string bulletName = attr.specCommander ? "reflexlaser1" : bullet;
            if (!first)
                bulletName = attr.specCommander ? "reflexlaser2" : bullet2;
            // The pooled effect is set inactive in the callback, and only its
            // ParticleSystemRenderer is kept on the laser.
            EzPool.TrySpawn(bulletName, Vector3.zero, o =>
            {
                o.SetActive(false);
                laser.bulletPsr = o.GetComponent<ParticleSystemRenderer>();
            }, true);
            Vector3 startPos = start.GetPosition();
            Vector3 endPos = end.GetPosition();
            // Recording the end unit here is what fills targets for the damage loop and for later
            // searches.
            targets.Add(end.unitId);
        }
    }
}
