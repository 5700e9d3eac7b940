/*
 * Represents one active status effect on a unit. Init reads the effect type from BuffArgs and
 * wires it into up to three closures: OnCreate applies the effect once, OnDestroy undoes it, and
 * OnTimer repeats every updateInterval for periodic effects such as damage or healing. Init then
 * calls Create and, if a periodic effect exists, fires it once at once before registering it with
 * Timer. BuffMgr owns the lifetime: it builds the buff, keeps it listed, times its end and calls
 * Destroy, while the closures change shared state such as Attr values, unit tags and the manager's
 * stun and invincible counters.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class Buff
    {
        public BuffArgs buffArgs;
        public Action OnCreate;//创建
        public Action OnDestroy;//销毁
        public Action OnTimer;//计时器
        /// <summary>
        /// Set by BuffMgr to the expiry time when the buff is first added.
        /// </summary>
        public float endTime;
        /// <summary>
        /// The BuffMgr coroutine that removes this buff after its duration; BuffMgr stops and
        /// replaces it when the buff is refreshed or removed early.
        /// </summary>
        public Coroutine endCoroutine;
        /// <summary>
        /// BuffMgr compares this by reference for aura refreshes and by unit type and id for poison
        /// and burning merges.
        /// </summary>
        public UnitId caster;//施法者
        public BuffMgr buffMgr;
        /// <summary>
        /// Set by Destroy; the tick closure and BuffMgr check it so a finished buff stops ticking
        /// and later remove calls do nothing.
        /// </summary>
        public bool isDead;
        public int stack;//堆叠层数

        /// <summary>
        /// 创建buff(子类复写)
        /// </summary>
        public virtual void Create()
        {
            // Clears the dead flag before OnCreate so the first tick right after Create is allowed
            // to run.
            isDead = false;
            OnCreate?.Invoke();
        }

        /// <summary>
        /// 销毁buff(子类复写)
        /// </summary>
        public virtual void Destroy()
        {
            isDead = true;
            OnDestroy?.Invoke();
            // Ends the periodic tick that Init registered under this buff, after OnDestroy has
            // undone the effect.
            Timer.Stop(this);
        }

        /// <summary>
        /// buff堆叠(子类复写)
        /// </summary>
        public virtual void Stack()
        {
            // Each stack adds about the first value: value 10 becomes 20 at stack 2, then 20 +
            // 20/2 = 30 at stack 3, then 40; stack must stay above zero for the division.
            buffArgs.value += buffArgs.value / stack;
            stack++;
        }

        public void Init(BuffMgr buffMgr, BuffArgs buffArgs, UnitId caster)
        {
            this.buffArgs = buffArgs;
            this.buffMgr = buffMgr;
            // The closures below capture these component lookups, so most of them act on the
            // objects found when Init ran.
            var unitView = buffMgr.unitView;
            var attr = buffMgr.GetComponent<Attr>();
            var unit = buffMgr.GetComponent<Unit>();
            this.caster = caster;
            // Every new buff starts with one stack, which Stack relies on as its divisor.
            stack = 1;
            switch (buffArgs.type)
            {
                case BuffType.AddDamagePercent:
                    OnCreate = () =>
                    {
                        //加伤害
                        attr.attack += buffArgs.value;
                        if (unitView.attackGo != null)
                        {
                            unitView.attackGo.SetActive(true);
                        }
                    };
                    OnDestroy = () =>
                    {
                        attr.attack -= buffArgs.value;
                        // BuffMgr takes a buff out of its list before calling Destroy, so this
                        // check sees only other damage buffs and the attack effect stays on while
                        // any remain.
                        if (!buffMgr.HasBuff(BuffType.AddDamagePercent))
                        {
                            if (unitView.attackGo != null)
                            {
                                unitView.attackGo.SetActive(false);
                            }
                        }
                    };
                    break;
                case BuffType.Heal:
                    OnTimer = () =>
                    {
                        //回血
                        unitView.ShowHeal();
                        float healRate = BattleAgent.Instance.battleInfos[buffMgr.GetComponent<Unit>().unitTeam].healRate;
                        // Heal per tick is value scaled by the team heal rate, e.g. value 100 with
                        // healRate 0.2 heals 120.
                        float val = buffArgs.value * (1 + healRate);
                        buffMgr.GetComponent<Health>().ChangeHealth(val, out _);
                        BattleAgent.Instance.ShowNum(val, buffMgr.transform.position, true);
                    };
                    break;
                case BuffType.Shield:
                    // Create runs before the first tick, so the Shield component exists when
                    // OnTimer first adds to it.
                    OnCreate = () =>
                    {
                        //加盾
                        buffMgr.RequireComponent<Shield>();
                    };
                    // Each tick adds value to the shield, so a shorter updateInterval gives more
                    // shield over the same duration.
                    OnTimer = () =>
                    {
                        buffMgr.GetComponent<Shield>().AddShield(buffArgs.value);
                    };
                    break;
                case BuffType.Hide:
                    OnCreate = () =>
                    {
                        Util.SetTag(ref unit.unitTag, UnitTag.Invisible);
                    };
                    OnDestroy = () =>
                    {
                        Util.UnsetTag(ref unit.unitTag, UnitTag.Invisible);
                    };
                    break;
                case BuffType.Invincible:
                    OnCreate = () =>
                    {
                        Util.SetTag(ref unit.unitTag, UnitTag.Invincible);
                    };
                    OnDestroy = () =>
                    {
                        Util.UnsetTag(ref unit.unitTag, UnitTag.Invincible);
                    };
                    break;
                case BuffType.GuangMingBiHu:
                    OnCreate = () =>
                    {
                        // Swaps the unit's materials to the invincible look and raises the
                        // manager's invincible counter, which OnDestroy lowers again.
                        buffMgr.ReplaceMat("Invincible1");
                        buffMgr.invincible++;
                        //添加光圈
                        if (unitView != null)
                        {
                            unitView.ShowInvincible(buffArgs.duration);
                        }
                    };
                    OnDestroy = () =>
                    {
                        buffMgr.invincible--;
                        // ResetMat restores every cached material whatever the counter's value.
                        buffMgr.ResetMat();
                    };
                    break;
                case BuffType.CritRate:
                    OnCreate = () =>
                    {
                        //临时加暴击率
                        unit.GetComponent<Attr>().critRate += buffArgs.value;
                    };
                    OnDestroy = () =>
                    {
                        unit.GetComponent<Attr>().critRate -= buffArgs.value;
                    };
                    break;
                case BuffType.Hero7Hide:
                    OnCreate = () =>
                    {
                        //隐身
                        Util.SetTag(ref unit.unitTag, UnitTag.Invisible);
                        //换模型
                        Transform view = unit.transform.GetComponentInChildren<Animancer.NamedAnimancerComponent>().transform;
                        // Hides model mod1 and shows mod2 under the animated view while hidden;
                        // OnDestroy swaps them back.
                        view.Find("mod1").gameObject.SetActive(false);
                        view.Find("mod2").gameObject.SetActive(true);
                    };
                    OnDestroy = () =>
                    {
                        Util.UnsetTag(ref unit.unitTag, UnitTag.Invisible);
                        //换模型
                        Transform view = unit.transform.GetComponentInChildren<Animancer.NamedAnimancerComponent>().transform;
                        view.Find("mod1").gameObject.SetActive(true);
                        view.Find("mod2").gameObject.SetActive(false);
                    };
                    break;
                case BuffType.AttackGrow:
                    OnTimer = () =>
                    {
                        //攻击力成长
                        attr.damage = attr.damage * buffArgs.value1 + buffArgs.value;
                    };
                    break;
                case BuffType.Stun:
                    // Per-buff flag shared by both closures, so only a stun that actually took
                    // hold lowers the shared counter on removal.
                    bool stunned = false;
                    OnCreate = () =>
                    {
                        // A unit tagged ImmuneControl is not stunned, and this buff then changes
                        // nothing.
                        if (!Util.HasTag(unit.unitTag, UnitTag.ImmuneControl))
                        {
                            buffMgr.stun++;
                            stunned = true;
                            // Only the first overlapping stun freezes agent, animation and
                            // weapons; later stuns just raise the counter.
                            if (buffMgr.stun == 1)
                            {
                                NavMeshAgent nma = unit.GetComponent<NavMeshAgent>();
                                if (nma != null && nma.enabled)
                                {
                                    nma.isStopped = true;
                                }
                                //冻结特效
                                EzPool.TrySpawn("skill_frozen2", unit.transform.position);
                                var anim = unit.GetComponentInChildren<Animancer.NamedAnimancerComponent>();
                                if (anim != null)
                                {
                                    anim.Playable.PauseGraph();
                                }
                                //武器停火
                                foreach (var weapon in unit.weapons)
                                {
                                    if (weapon.isFiring)
                                    {
                                        weapon.StopFire();
                                    }
                                }
                            }
                        }
                    };
                    OnDestroy = () =>
                    {
                        if (stunned)
                        {
                            buffMgr.stun--;
                            // Only the last stun to end resumes movement and animation, and the
                            // agent resumes only while the unit's object is active.
                            if (buffMgr.stun == 0)
                            {
                                NavMeshAgent nma = unit.GetComponent<NavMeshAgent>();
                                if (nma != null && unit.gameObject.activeSelf)
                                {
                                    nma.isStopped = false;
                                }
                                var anim = unit.GetComponentInChildren<Animancer.NamedAnimancerComponent>();
                                if (anim != null)
                                {
                                    anim.Playable.UnpauseGraph();
                                }
                            }
                        }
                    };
                    break;
                case BuffType.Blackhole:
                    OnCreate = () =>
                    {
                        if (!Util.HasTag(unit.unitTag, UnitTag.ImmuneControl))
                        {
                            // Records which unit pulls this one; BuffMgr keeps one blackhole buff
                            // at a time by ending older ones.
                            buffMgr.blackholeSource = caster;
                        }
                    };
                    OnDestroy = () =>
                    {
                        // Cleared even when OnCreate skipped setting it for an immune unit.
                        buffMgr.blackholeSource = null;
                    };
                    break;
                case BuffType.AttackSpeed:
                    OnCreate = () =>
                    {
                        attr.speed += buffArgs.value;
                    };
                    OnDestroy = () =>
                    {
                        attr.speed -= buffArgs.value;
                    };
                    break;
                case BuffType.Vulnerable:
                    OnCreate = () =>
                    {
                        attr.vulnerable += buffArgs.value;
                    };
                    OnDestroy = () =>
                    {
                        attr.vulnerable -= buffArgs.value;
                    };
                    break;
                case BuffType.Poison:
                    OnTimer = () =>
                    {
                        //中毒伤害
                        unitView.ShowPoison();
                        // Deals value as damage each tick, shows the number and adds it to the
                        // damage tally under the host unit's id.
                        buffMgr.GetComponent<Health>().ChangeHealth(-buffArgs.value, out _);
                        BattleAgent.Instance.ShowNum(buffArgs.value, buffMgr.transform.position);
                        BattleAgent.Instance.CountDamages(buffMgr.host.UnitId, buffArgs.value);
                    };
                    break;
                case BuffType.Burning:
                    OnTimer = () =>
                    {
                        //燃烧伤害
                        unitView.ShowBurning();
                        // Same per-tick damage as poison, but BuffMgr only refreshes burning
                        // instead of stacking it.
                        buffMgr.GetComponent<Health>().ChangeHealth(-buffArgs.value, out _);
                        BattleAgent.Instance.ShowNum(buffArgs.value, buffMgr.transform.position);
                        BattleAgent.Instance.CountDamages(buffMgr.host.UnitId, buffArgs.value);
                    };
                    break;
                case BuffType.Knockback:
                    OnTimer = () =>
                    {
                        if (!Util.HasTag(unit.unitTag, UnitTag.ImmuneControl))
                        {
                            NavMeshAgent nma = unit.GetComponent<NavMeshAgent>();
                            if (nma != null && nma.enabled && unit.gameObject.activeSelf)
                            {
                                // value acts as distance per second: value 5 with updateInterval
                                // 0.1 moves 0.5 units along normal each tick; immune, inactive or
                                // agentless units are not moved.
                                nma.Move(buffArgs.normal * buffArgs.value * buffArgs.updateInterval);
                            }
                        }
                    };
                    break;
                case BuffType.Anger:
                    // Anger adds 1 to attack speed and 8 to agent speed and OnDestroy subtracts
                    // the same amounts; BuffMgr ends any older anger buff first, so the bonus does
                    // not pile up.
                    OnCreate = () =>
                    {
                        var s = Util.FindObject(buffMgr.gameObject, "fury");

                        if (s != null)
                        {
                            s.SetActive(true);
                        }
                        //愤怒
                        attr.speed++;
                        NavMeshAgent nma = buffMgr.GetComponent<NavMeshAgent>();
                        if (nma != null)
                        {
                            nma.speed += 8;
                        }
                        unitView.Mushroom(true);
                    };
                    OnDestroy = () =>
                    {
                        var s = Util.FindObject(buffMgr.gameObject, "fury");

                        if (s != null)
                        {
                            s.SetActive(false);
                        }

                        attr.speed--;
                        NavMeshAgent nma = buffMgr.GetComponent<NavMeshAgent>();
                        if (nma != null)
                        {
                            nma.speed -= 8;
                        }
                        unitView.Mushroom(false);
                    };
                    break;
                case BuffType.Hero8Shield:
                    OnCreate = () =>
                    {
                        // Shows the unit's shield child and sets the Hero8Shield tag, which
                        // OnDestroy clears again.
                        var s = Util.FindObject(buffMgr.gameObject, "shield");

                        if (s != null)
                        {
                            s.SetActive(true);
                        }
                        Util.SetTag(ref unit.unitTag, UnitTag.Hero8Shield);
                    };
                    OnDestroy = () =>
                    {
                        var s = Util.FindObject(buffMgr.gameObject, "shield");

                        if (s != null)
                        {
                            s.SetActive(false);
                        }
                        Util.UnsetTag(ref unit.unitTag, UnitTag.Hero8Shield);
                    };
                    break;
                case BuffType.XinLingQiShi:
                    OnCreate = () =>
                    {
                        if (unitView != null)
                        {
                            unitView.ShowInspire(buffArgs.duration);
                        }
                        attr.damage += buffArgs.value;
                        // Needs at least one weapon; the first weapon's range grows by value1 and
                        // damage by value until the buff ends.
                        unit.weapons[0].weaponAttr.range += buffArgs.value1;
                    };
                    OnDestroy = () =>
                    {
                        attr.damage -= buffArgs.value;
                        unit.weapons[0].weaponAttr.range -= buffArgs.value1;
                    };
                    break;
                case BuffType.Hero10IkkitousenShield:
                    OnCreate = () =>
                    {
                        var s = Util.FindObject(buffMgr.gameObject, "shield");

                        if (s != null)
                        {
                            s.SetActive(true);
                        }
                        attr.ikkitousenDefense += buffArgs.value;
                    };
                    OnDestroy = () =>
                    {
                        var s = Util.FindObject(buffMgr.gameObject, "shield");

                        if (s != null)
                        {
                            s.SetActive(false);
                        }
                        attr.ikkitousenDefense -= buffArgs.value;
                    };
                    break;
                case BuffType.Hero10Embattle:
                    OnCreate = () =>
                    {
                        attr.embattleDefense += buffArgs.value;
                    };
                    OnDestroy = () =>
                    {
                        attr.embattleDefense -= buffArgs.value;
                    };
                    break;
                case BuffType.ImmuneControl:
                    OnCreate = () =>
                    {
                        Util.SetTag(ref unit.unitTag, UnitTag.ImmuneControl);
                    };
                    OnDestroy = () =>
                    {
                        Util.UnsetTag(ref unit.unitTag, UnitTag.ImmuneControl);
                    };
                    break;
                // Other types get no hooks; their presence can still be checked through HasBuff
                // and GetBuff.
                default:
                    break;

            }
            // Runs OnCreate before the first tick and before BuffMgr adds this buff to its list.
            Create();
            if (OnTimer != null)
            {
                // Returns false once the buff is dead, so a late tick applies nothing after
                // Destroy.
                Func<object[], bool> onTick = (_) =>
                {
                    if (isDead)
                    {
                        return false;
                    }
                    OnTimer();
                    return true;
                };
                // Ticks once immediately, so a heal, shield or damage buff acts the moment it is
                // applied rather than one interval later.
                onTick(null);
                Timer.Timeout(this, onTick, buffArgs.updateInterval);
            }
        }
    }
}
