/*
 * A hero skill that puts the host into a defensive state and, if health drops too low during that
 * state, switches to a healing phase. Fire adds a defence buff for embattleDuration seconds and
 * starts a timer that clears isEmbattle. While that flag is set, Update watches the health ratio.
 * Crossing minHealthRate makes the host invincible, turns off its defence behaviour and starts a
 * coroutine that heals every second. When health is full, the invincibility buff is removed and
 * defence is turned back on. OnDisable reverses the recovery state if the weapon is turned off
 * mid-heal.
 */
using System.Collections;
using UnityEngine;

namespace Battle
{
    // 严阵以待
    public class Hero10Embattle : Weapon
    {
        public float firstFireCd = 5;
        /// <summary>
        /// While true, readiness uses firstFireCd instead of the base cooldown. Fire clears it and
        /// OnEnable sets it again.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// 主动技能是否触发
        /// </summary>
        private bool fired;

        /// <summary>
        /// 严阵以待时间
        /// </summary>
        [Tooltip("严阵以待状态持续时间")]
        public float embattleDuration = 16;

        // 是否正在严阵以待状态
        private bool isEmbattle;

        // 是否正在恢复
        private bool isRecovery;

        // 宿主health
        private Health hostHealth;

        /// <summary>
        /// 武器属性
        /// </summary>
        private EmbattleWeaponAttr embattleWeaponAttr;

        // 恢复生命供给携程
        Coroutine healCoroutine;

        // 延迟关闭状态携程
        Coroutine delayCoroutine;

        /// <summary>
        /// 短暂无敌buff
        /// </summary>
        Buff invincibleBuff;

        /// <summary>
        /// 防御行为
        /// </summary>
        HeroDefenseBehavior heroDefence;

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
            hostHealth = host.GetComponent<Health>();
            // The cast requires the configured weaponAttr to be an EmbattleWeaponAttr; any other
            // type throws here.
            embattleWeaponAttr = (EmbattleWeaponAttr)weaponAttr;
        }

        public override void StartFire()
        {
            base.StartFire();
            // Resetting fired lets Fire apply the buff once for this activation.
            fired = false;

            EzPool.TrySpawn("hero10_buff", Vector3.zero, Quaternion.identity, transform.parent, null, true);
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
            // The first use waits firstFireCd seconds from lastFireTime; for example, with the
            // default of 5 the skill becomes usable 5 seconds after lastFireTime.
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }

            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // lastFireTime is refreshed on every Fire call, so the next cooldown counts from the
            // last frame of firing.
            lastFireTime = Time.time;
            // The buff is applied only after fireActionTime has passed since firing started, and
            // only once per activation because of fired.
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;

                // 给自己添加buff   
                host.GetComponent<BuffMgr>().AddBuff(new BuffArgs
                {
                    type = BuffType.Hero10Embattle,
                    duration = embattleDuration,
                    value = embattleWeaponAttr.defenceRate,
                });
                isEmbattle = true;
                // The timer only clears isEmbattle, which ends the window in which low health can
                // start recovery; the buff itself expires through its own duration.
                delayCoroutine = StartCoroutine(DelayCoroutine());
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        public void Update()
        {
            // Example: with maxHealth 1000 and minHealthRate 0.3, health at 300 gives 0.3 and
            // triggers. The float cast keeps the ratio fractional. Clearing isEmbattle makes this
            // fire once per defensive state.
            if (isEmbattle && hostHealth.health /(float) hostHealth.maxHealth <= embattleWeaponAttr.minHealthRate && !isRecovery)
            {
                isEmbattle = false;
                isRecovery = true;
                healCoroutine = StartCoroutine(RecoveryHealth());

                // The very long duration keeps invincibility in place until RecoveryHealth or
                // OnDisable removes this stored buff.
                invincibleBuff = host.GetComponent<BuffMgr>().AddBuff(new BuffArgs
                {
                    type = BuffType.Invincible,
                    duration = 99999,
                });

                heroDefence = host.GetComponent<HeroDefenseBehavior>();
                // Turning off the defence behaviour stops the host from acting while it heals, and
                // it is turned back on when healing ends.
                heroDefence.enabled = false;

                anim = host.GetComponentInChildren<Animancer.NamedAnimancerComponent>();
                anim.TryPlay("skill4");
            }
        }


        /// <summary>
        /// 恢复生命协程
        /// </summary>
        /// <returns></returns>
        private IEnumerator RecoveryHealth()
        {
            while (isRecovery)
            {
                // Healing happens after each one-second wait, so the first tick lands one second
                // after recovery starts.
                yield return new WaitForSeconds(1);
                host.GetComponent<UnitView>().ShowHeal();
                // Each tick heals a fixed share of max health; for example, recoverHealthRate 0.1
                // with maxHealth 1000 restores 100 per second.
                float value = embattleWeaponAttr.recoverHealthRate * (float)hostHealth.maxHealth;
                hostHealth.ChangeHealth(value, out _);
                BattleAgent.Instance.ShowNum(value, host.transform.position, true, false);
                // Reaching full health ends recovery. It removes the invincibility, restores
                // defence and stops both coroutines, so the state timer can no longer run.
                if (hostHealth.health >= hostHealth.maxHealth)
                {
                    isRecovery = false;
                    host.RequireComponent<BuffMgr>().RemoveBuff(invincibleBuff);
                    heroDefence.enabled = true;

                    if (healCoroutine != null)
                    {
                        StopCoroutine(healCoroutine);
                        healCoroutine = null;
                    }

                    if (delayCoroutine != null)
                    {
                        StopCoroutine(delayCoroutine);
                        delayCoroutine = null;
                    }
                }
            }
        }


        private IEnumerator DelayCoroutine()
        {
            yield return new WaitForSeconds(embattleDuration);
            isEmbattle = false;
        }

        /// <summary>
        /// Stops both coroutines and, if the host was mid-recovery, removes the invincibility and
        /// turns defence back on so the host is not left stuck in that state.
        /// </summary>
        private void OnDisable()
        {
            if (healCoroutine != null)
            {
                StopCoroutine(healCoroutine);
            }

            if (delayCoroutine != null)
            {
                StopCoroutine(delayCoroutine);
            }

            if (isRecovery)
            {
                isRecovery = false;
                host.RequireComponent<BuffMgr>().RemoveBuff(invincibleBuff);
                heroDefence.enabled = true;
            }
        }
    }
}
