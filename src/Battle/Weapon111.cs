/*
 * Sweeping laser with two special modes. With specArtifact, each ray hit schedules a second damage
 * pulse one second later. OnBulletHit queues DamageData entries, and Update counts their delays
 * down each frame, calling WaitSecondsForDamage when one expires. That pulse damages every tagged
 * unit near the stored hit point by damagePercent of a normal hit. In commander mode, StartSweep
 * sweeps across the target instead of using the base sweep. StartSweep always respawns the single
 * beam effect first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class Weapon111 : RaySweepWeapon
    {
        private List<DamageData> DamageDataList = new List<DamageData>();
        public float damagePercent = 0;
        protected override string Bullet => attr.specCommander ? "towerlaser3_1" : bullet;
        protected override void Awake()
        {
            base.Awake();
            DamageDataList.Clear();
        }
        protected override void Update()
        {
            base.Update();

            if (this.DamageDataList.Count == 0)
            {
                return;
            }

            // Walking backward keeps a removal from skipping the next entry.
            for (int i = this.DamageDataList.Count - 1; i >= 0; i--)
            {
                if(this.DamageDataList[i] != null)
                {
                    this.DamageDataList[i].delayTime -= Time.deltaTime;
                    if (this.DamageDataList[i].delayTime <= 0)
                    {
                        this.WaitSecondsForDamage(DamageDataList[i].hit);
                        // Removal is by reference, so each entry fires once.
                        DamageDataList.Remove(DamageDataList[i]);
                    }
                }
            }

        }
        public override void OnBulletHit(RaycastHit hit, Quaternion rotate, int bulletIndex)
        {
            if (attr.specArtifact)
            {
                // The impact name is set on every hit, so a change of specArtifact takes effect on
                // the next hit.
                if (this.impact != "towerlaserhit3_1")
                {
                    this.impact = "towerlaserhit3_1";
                }
                DamageData dd = new DamageData();
                dd.hit = hit;
                // One-second delay, counted down in Update with Time.deltaTime.
                dd.delayTime = 1f;
                DamageDataList.Add(dd);
            }
            else
            {
                this.impact = "towerlaserhit3";
            }
            base.OnBulletHit(hit, rotate, 0);
        }

        public override void StartSweep()
        {
            // The previous beam effect is returned to the pool before a new one is requested, so
            // slot 0 holds only one beam object.
            if (this.bulletGoList[0] != null)
            {
                EzPool.Despawn(this.bulletGoList[0]);
                this.bulletGoList[0] = null;
            }
            EzPool.TrySpawn(Bullet, Vector3.zero, go =>
            {
                this.bulletGoList[0] = go;
                this.bulletGoList[0].SetActive(false);
                this.bulletPsrList[0] = this.bulletGoList[0].GetComponent<ParticleSystemRenderer>();
            }, true);

            if (attr.specCommander)
            {
                var targetPos = this.target.unit.transform.position; // 目标的中心位置
                var horizontal = Vector3.Cross(targetPos, Vector3.up); // 目标的水平向量
                // Example: maxAmmo 10 and sweepSpeed 0.5 give a half length of 2.5, so the sweep
                // spans 5 units centered on the target.
                var half = this.weaponAttr.maxAmmo * sweepSpeed / 2; // 目标宽度超预期，扫射范围按最大射程处理
                var start = targetPos + horizontal.normalized * half;
                var end = targetPos - horizontal.normalized * half;
                // The sweep starts at one end and runs toward the other along this normalized
                // direction.
                this.dir = (end - start).normalized;
                this.targetPos = start;
                targets.Clear();
            }
            else
            {
                base.StartSweep();
            }
        }

        #region 附带判定
        private void WaitSecondsForDamage(RaycastHit hit)
        {
            // Damages every unit within 1 unit of the stored hit point that carries the target tag.
            int count = Physics.OverlapSphereNonAlloc(hit.point, 1f, Weapon.colliders, bulletLayerMask);
            for (int i = 0; i < count && i < Weapon.colliders.Length; i++)
            {
                Unit unit = Weapon.colliders[i].GetComponentInParent<Unit>();
                if (unit != null && (unit.unitTag & targetTag) != 0)
                {
                    var dps = weaponAttr.damageRate > 0 ? attr.damage * weaponAttr.damageRate : weaponAttr.damage;
                    dps *= attr.attack;
                    // Example: attr.damage 100, damageRate 1.5, attack 1 and damagePercent 0.3
                    // give 45.
                    dps *= damagePercent;
                    // 受伤
                    BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId,  dps);
                }
            }
        }
        /// <summary>
        /// One pending delayed hit: the ray hit and the seconds left before it fires.
        /// </summary>
        private class DamageData
        {
            public RaycastHit hit;
            public float delayTime;
        }
        #endregion
    }
}
