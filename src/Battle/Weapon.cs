/*
 * Abstract base for unit weapons, placed under a Unit that it uses as its host. Awake gathers the
 * WeaponAttr, the host's Attr and its animator, splits comma-separated sound lists, and fills
 * fireDuration from the attack clip's length when it is unset. Callers check CanFire or CanUse,
 * which test the cooldown in IsStateValid and choose a target through UnitMgr. They then call
 * StartFire to open a window, Fire while it lasts, and StopFire at its end. lastStartFireTime
 * marks the window start and lastFireTime the cooldown start; subclasses override these steps to
 * change targeting and effects.
 */
using System.Collections.Generic;

using Animancer;

using UnityEngine;

namespace Battle
{
    public abstract class Weapon : MonoBehaviour
    {
        public bool isNormalAttack;    // 是否是普通攻击


        [Tooltip("瞄准角度精度")]
        public float aimDir = 0.95f;
        [Tooltip("攻击持续时间")]
        public float fireDuration;   // 攻击持续时间
        [Tooltip("动画名称")]
        public string animName = "attack";
        public string standAnimName = "stand";
        [Tooltip("击中特效")]
        public string impact;
        [Tooltip("开火音效")]
        public string fireSound;
        [Tooltip("击中音效")]
        public string hitSound;
        [Tooltip("开火音效间隔")]
        public float fireSoundInterval;
        [Tooltip("目标tag")]
        public UnitTag targetTag; //目标tag
        [Tooltip("排除目标tag")]
        public UnitTag excludeTargetTag; //排除目标tag
        [Tooltip("目标team")]
        public UnitTeam targetTeam; //目标team
        [Tooltip("目标规则")]
        public TargetRule targetRule;


        public WeaponTriggerType triggerType;
        /// <summary>
        /// Offset from the window start at which subclasses apply their effect, compared against
        /// Time.time minus lastStartFireTime.
        /// </summary>
        [Tooltip("动画关键帧时间")]
        public float fireActionTime;

        //动画调用上次开始执行时间
        protected float lastStartFireTime;

        [System.NonSerialized]
        public float lastFireTime;       //上次开始的时间
        [System.NonSerialized]
        public Unit host;    //攻击host
        [System.NonSerialized]
        public Attr attr;
        [System.NonSerialized]
        public WeaponAttr weaponAttr;
        [System.NonSerialized]
        public bool isFiring;
        [System.NonSerialized]
        public UnitId target;    //目标 攻击范围内找到的目标
        [System.NonSerialized]
        public List<UnitId> targets;    //目标 攻击范围内找到的目标剩余后续目标
        [System.NonSerialized]
        public bool autoFindTarget = true;//设置可自动查找单位


        /// <summary>
        /// Static, so every Weapon instance shares the same 200-entry array.
        /// </summary>
        public static //射线攻击常量
            RaycastHit[] raycastHits = new RaycastHit[200];
        public static //筛选目标筛出
            Collider[] colliders = new Collider[200];

        protected string[] fireSounds;
        protected string[] hitSounds;
        protected float lastFireSoundTime;

        protected NamedAnimancerComponent anim;

        /// <summary>
        /// Random value that Aim passes to GetPosition; GetSeed redraws it at most every two
        /// seconds.
        /// </summary>
        protected int seed;
        protected float lastSetSeed;

        [System.NonSerialized]
        public float burstsBulletCount;
        /// <summary>
        /// When above zero on a friendly main tower, CanFire collects this many extra targets;
        /// Awake resets it to zero.
        /// </summary>
        [System.NonSerialized]
        public int addattackTargetCount;
        [System.NonSerialized]
        public float catapultCount;
        [System.NonSerialized]
        public float bombRangeRGFB;

        public abstract bool Aim(Vector3 targetVector);
        protected virtual string Impact => this.impact;

        protected virtual void Awake()
        {
                // The WeaponAttr must be on the same GameObject, because the range and cooldown
                // checks read it.
                weaponAttr = GetComponent<WeaponAttr>();
            if (!string.IsNullOrEmpty(fireSound))
            {
                // A value such as "a,b" becomes two entries, and TryPlaySound picks one of them at
                // random.
                fireSounds = fireSound.Split(',');
            }
            if (!string.IsNullOrEmpty(hitSound))
            {
                hitSounds = hitSound.Split(',');
            }
            if (host == null)
            {
                host = GetComponentInParent<Unit>();
                if (host != null)
                {
                    attr = host.GetComponent<Attr>();
                }
            }
            anim = host.GetComponentInChildren<NamedAnimancerComponent>();
            //firuDuration 没有或默认值0 的情况下使用动画时间赋值
            if (fireDuration == 0 && !string.IsNullOrEmpty(animName) && anim != null && anim.States.TryGet(animName, out var a))
            {
                // An unset duration of 0 with a 1.2-second attack clip becomes 1.2.
                fireDuration = a.Length;
            }
            seed = UnityEngine.Random.Range(0, 10000);
            burstsBulletCount = 0;
            addattackTargetCount = 0;
            this.catapultCount = 0f;
            bombRangeRGFB = 0;
        }

        protected virtual void OnEnable()
        {
            //攻击开始时间设置为开始时间 攻击上次设置为开始时间
            lastStartFireTime = Time.time;
            // Both timestamps start at enable time, so a weapon waits one full cooldown before its
            // first shot.
            lastFireTime = Time.time;
        }

        protected void TryPlaySound(string[] sounds)
        {
            // Calls made within fireSoundInterval of the last played sound are dropped; a missing
            // or empty list plays nothing.
            if (sounds == null || sounds.Length == 0 || Time.time - lastFireSoundTime < fireSoundInterval)
            {
                return;
            }
            lastFireSoundTime = Time.time;
            var index = UnityEngine.Random.Range(0, sounds.Length);
            BattleAgent.Instance.TryPlaySound(sounds[index], transform.position);
        }

        protected void TryPlayFireSound()
        {
            this.TryPlaySound(this.fireSounds);
        }

        protected void TryPlayHitSound()
        {
            this.TryPlaySound(this.hitSounds);
        }

        public virtual bool CanFire()
        {
            if (!IsStateValid())
            {
                return false;
            }
            //如果目标已经选好，那就不需要找目标。
            if (CheckTarget())
            {
                return true;
            }
            if (this.autoFindTarget)
            {
                // A friendly main tower with extra target count N collects every matching unit in
                // range and keeps the first N+1. With N of 2 and 5 units found, targets holds 3,
                // and the first one becomes target.
                if (this.addattackTargetCount > 0 && this.host.unitTeam == UnitTeam.Friend && attr.unitType == UnitType.TowerMain)
                {
                    this.targets = UnitMgr.Instance.FindUnits(targetTeam, targetTag, excludeTargetTag, targetRule, weaponAttr.range, this.host.transform.position, exclude: null);
                    if (this.addattackTargetCount + 1 < this.targets.Count) 
                    {
                        this.targets = this.targets.GetRange(0, this.addattackTargetCount + 1);
                    }

                    if (targets.Count == 0)
                    {
                        return false;
                    }
                    this.target = this.targets[0];
                }
                else
                {
                    //寻找目标
                    target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, excludeTargetTag, targetRule, weaponAttr.range, this.host.transform.position, exclude: null);
                    if (target == null)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public virtual bool CanUse(float alertRange1, float alertRange2)
        {
            if (!IsStateValid())
            {
                return false;
            }

            // A kept target is still valid if it is within alertRange1 of the host or within
            // alertRange2 of the world origin.
            if (target != null && !target.IsDead && !target.unit.unitTag.HasFlag(UnitTag.Invisible))
            {
                var vp = Util.ToVector2(target.unit.transform.position);
                if (Vector2.Distance(vp, Util.ToVector2(this.host.transform.position)) <= alertRange1)
                {
                    return true;
                }
                if (vp.magnitude <= alertRange2)
                {
                    return true;
                }
            }
            //寻找目标
            this.target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, alertRange1, this.host.transform.position, exclude: null);
            if (target != null)
            {
                return true;
            }

            // The second search centres on the origin, or on the egrids object for enemy hosts in
            // PvP; the last search falls back to the weapon's range around the host.
            var centerPos = Vector3.zero;
            if (Spawner.Instance.IsPvp && this.host.unitTeam == UnitTeam.Enemy)
            {
                centerPos = Spawner.Instance.egridsGo.transform.position;
            }

            target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, alertRange2, centerPos, exclude: null);
            if (target != null)
            {
                return true;
            }
            target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, weaponAttr.range, host.transform.position, exclude: null);
            if (target != null)
            {
                return true;
            }
            return false;
        }

        public virtual bool Aim()
        {
            // A dead target is cleared here so that later checks search again.
            if (target == null || target.IsDead)
            {
                target = null;
                return false;
            }
            // GetSeed returns the same value for two seconds, so repeated aims in that time pass
            // the same seed.
            return Aim(target.unit.GetPosition(GetSeed()));
        }

        /// <summary>
        /// 攻击具体行为，会自动执行飞弹创建，射线攻击等。
        /// </summary>
        public virtual void Fire()
        {
            //攻击持续时间到了就停止攻击
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
            // lastFireTime is updated on every call, so the cooldown counts from the last Fire of
            // the window.
            this.lastFireTime = Time.time;
        }

        //检查目标是否有效且在射程内。
        public virtual bool CheckTarget()
        {
            if (target != null && !target.IsDead && !target.unit.unitTag.HasFlag(UnitTag.Invisible))
            {
                // Range is measured between 2D projections using this weapon's transform, not the
                // host's.
                var distance = (Util.ToVector2(this.target.unit.transform.position) - Util.ToVector2(this.transform.position)).magnitude;
                return distance <= this.weaponAttr.range;
            }
            else
            {
                return false;
            }
        }

        public virtual bool IsStateValid()
        {
            // Weapons with trigger type NormalAttack never pass this check.
            if (triggerType == WeaponTriggerType.NormalAttack)
            {
                return false;
            }
            // The cooldown is fireRate divided by the host's speed; fireRate 2 with speed 1.5
            // needs about 1.33 seconds.
            return Time.time - lastFireTime >= this.weaponAttr.fireRate / this.attr.speed;

        }

        public virtual bool TryTrigger()
        {
            var ran = UnityEngine.Random.Range(0, 100);
            // The integer Random.Range returns 0..99, so a triggerRate of 0.3 succeeds for 0..30,
            // which is 31 of the 100 values.
            return ran <= this.weaponAttr.triggerRate * 100;
        }

        /// <summary>
        /// Starts a firing window: Fire then runs until fireDuration has passed from now.
        /// </summary>
        public virtual void StartFire()
        {
            isFiring = true;
            // lastStartFireTime is the base for the fireActionTime and fireDuration checks made in
            // Fire.
            lastStartFireTime = Time.time;
            if (anim != null)
            {
                anim.TryPlay(animName);
            }
        }

        public virtual void StopFire()
        {
            isFiring = false;
            if (anim != null)
            {
                anim.TryPlay(standAnimName);
            }
        }

        //对单个单位造成伤害
        public virtual void DamageTarget(UnitId unit)
        {
            // A positive damageRate scales the host's damage; otherwise the weapon's flat damage
            // is used. Either result is then multiplied by the host's attack, so damage 100, rate
            // 1.5 and attack 1.2 give 180.
            var damage = weaponAttr.damageRate > 0f ?
                attr.damage * weaponAttr.damageRate : weaponAttr.damage;
            damage *= attr.attack;
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, damage, false);
        }

        public virtual int GetSeed()
        {
            // The seed is redrawn only when two seconds have passed since the last draw.
            if (Time.time - lastSetSeed >= 2f)
            {
                seed = UnityEngine.Random.Range(0, 10000);
                lastSetSeed = Time.time;
            }
            return seed;
        }
    }
}
