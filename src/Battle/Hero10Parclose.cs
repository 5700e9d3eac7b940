/*
 * A hero skill that raises a barrier with a shared hit-point pool and marks allied units inside
 * its radius. Fire computes the pool from this weapon's attributes and the host's
 * RockFirmWeaponAttr. It starts a despawn timer and spawns a scaled shield object whose Health
 * mirrors that pool. While the barrier is up, Update sets or clears the Hero10ParcloseShield tag
 * on each unit of the host's own team by distance. The barrier ends either when OnDamage drains
 * the pool or when the timer runs out. Both paths go through OnShieldBroken, which clears the tags
 * and despawns the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    // 屏障
    public class Hero10Parclose : Weapon
    {
        /// <summary>
        /// The first use waits firstFireCd seconds instead of the base cooldown.
        /// </summary>
        public float firstFireCd = 5;
        private bool first = true;

        /// <summary>
        /// 主动技能是否触发
        /// </summary>
        private bool fired;

        [Tooltip("屏障范围基础值")]
        public float parcloseRange = 12;

        [Tooltip("屏障持续时间")]
        public float parcloseDuration = 12;

        /// <summary>
        /// Remaining barrier hit points, decreased by OnDamage.
        /// </summary>
        [System.NonSerialized]
        public float shiledNum;

        private bool isParcloseState;

        private Coroutine destroyCor;

        private GameObject parObject;

        /// <summary>
        /// Set when the barrier breaks so that later OnDamage calls are ignored until the next
        /// Fire.
        /// </summary>
        private bool isDestroy;
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            // Zeroed before the base Awake runs. With fireDuration at zero, the end check in Fire
            // passes on every call, so firing stops in the same call that may raise the barrier.
            fireDuration = 0;
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
        }

        public override void StartFire()
        {
            base.StartFire();
            fired = false;
        }


        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return CanFire();
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }

            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // lastFireTime is refreshed on every call, so the cooldown counts from the last Fire.
            lastFireTime = Time.time;
             
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                isDestroy = false;
                ParcloseWeaponAttr parAttr = (ParcloseWeaponAttr) weaponAttr;
                // The host must carry a RockFirmWeaponAttr in its children, or the next line
                // fails.
                RockFirmWeaponAttr rockAttr = host.GetComponentInChildren<RockFirmWeaponAttr>();
                // 屏障 + 屏障专属属性 + 磐石之阵
                shiledNum = 0;
                // Example: health 100, exclusive amount 50 and rock shield 50 with shiledRate 0.2
                // give (100+50+50)*1.2 = 240.
                shiledNum = (parAttr.health + parAttr.parcloseShiledNum + rockAttr.shieldNum) * ( 1 + rockAttr.shiledRate);
                destroyCor = StartCoroutine(Despawn());

                EzPool.TrySpawn("Hero10ParcloseShield", Vector3.zero, Quaternion.identity,transform.parent, delegate(GameObject go)
                {
                    isParcloseState = true;
                    // The spawned object is scaled relative to the base range; for example, an
                    // attribute range of 18 against the default 12 gives a scale of 1.5.
                    float scale = parAttr.parcloseRange / parcloseRange;
                    go.transform.localScale = new Vector3(scale, scale, scale);
                    Util.SetTag(ref go.GetComponent<Unit>().unitTag,UnitTag.Hero10ParcloseShield);
                    var health = go.GetComponent<Health>();
                    // The shield object's Health starts at the full pool, so its health and max
                    // health match shiledNum.
                    health.health = shiledNum;
                    health.maxHealth = shiledNum;
                    parObject = go;
                });
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        public void OnDamage(UnitId attacker, float damage)
        {
            if (isDestroy)
            {
                return;
            }
            shiledNum -= damage;
            // A hit that takes the pool to zero or below clamps it to zero and ends the barrier
            // once.
            if (shiledNum <= 0)
            {
                isDestroy = true;
                shiledNum = 0;
                OnShieldBroken();
            }
        }

        private void Update()
        {
            if (isParcloseState)
            {
                // Uses the list for the host's own team, so only allies are marked.
                var units = host.unitTeam == UnitTeam.Enemy ? UnitMgr.Instance.enemies : UnitMgr.Instance.friends;
                ParcloseWeaponAttr wAtt = (ParcloseWeaponAttr) weaponAttr;
                foreach (var unit in units)
                {
                    Vector2 res = Util.ToVector2(host.transform.position) -
                                  Util.ToVector2(unit.transform.position);
                    // Distance is measured between the 2D projections of the host and unit
                    // positions against the attribute range, not the serialized parcloseRange.
                    bool b = (res.magnitude <= wAtt.parcloseRange);
                    
                    if ( b )
                    {
                        Util.SetTag(ref unit.unitTag,UnitTag.Hero10ParcloseShield);
                        continue;
                    }
                    //移除护盾标识
                    if (Util.HasTag(unit.unitTag,UnitTag.Hero10ParcloseShield))
                    {
                        Util.UnsetTag(ref unit.unitTag,UnitTag.Hero10ParcloseShield);
                    }
                }
            }
        }

        private void OnShieldBroken()
        {
            // Stops the timer so a barrier broken by damage is not ended a second time. It then
            // clears the tag from every ally and returns the object to the pool.
            List<Unit> units = host.unitTeam == UnitTeam.Enemy ? UnitMgr.Instance.enemies : UnitMgr.Instance.friends;
            isParcloseState = false;
            if (destroyCor != null)
            {
                StopCoroutine(destroyCor);
                destroyCor = null;
            }

            foreach (var unit in units)
            {
                if (Util.HasTag(unit.unitTag, UnitTag.Hero10ParcloseShield))
                {
                    Util.UnsetTag(ref unit.unitTag,UnitTag.Hero10ParcloseShield);
                }
                shiledNum = 0;
            }
            EzPool.TryDespawn(parObject);
        }

        IEnumerator Despawn()
        {
            // Ends the barrier after parcloseDuration seconds if damage has not broken it first.
            yield return new WaitForSeconds(parcloseDuration);
            OnShieldBroken();
        }
    }
}
