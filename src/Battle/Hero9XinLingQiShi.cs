/*
 * Applies a timed XinLingQiShi buff to the host at full strength and, at half strength, to living
 * units on the host's own side tagged Hero9Crystal, plus BlackHouse units when the commander flag
 * is set. StartFire clears the fired flag. Fire waits until fireActionTime has passed since the
 * fire started, applies the buffs once, and ends the fire after fireDuration. From enabling until
 * the first Fire call, readiness is measured against firstFireCd instead of the base cooldown.
 * AddSpecCommanderBuff gives the same buff to a single unit and adds an AttackSpeed buff.
 */
using UnityEngine;

namespace Battle
{
    public class Hero9XinLingQiShi : Weapon
    {
        /// <summary>
        /// Set once the buffs are applied, so later Fire calls in the same fire cycle add nothing;
        /// StartFire resets it.
        /// </summary>
        private bool fired = false;
        public float firstFireCd = 5;//第一次开启技能的cd
        public float bombRange = 2; //爆炸范围
        /// <summary>
        /// True from OnEnable until the first Fire call; while it is true, IsStateValid uses
        /// firstFireCd in place of the base check.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Always reports the weapon as aimed, so it never waits on facing.
        /// </summary>
        public override bool Aim(Vector3 targetVector)
        {
            return true;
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

        /// <summary>
        /// Both alert ranges are ignored; only cooldown and edit mode decide.
        /// </summary>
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
                // Readiness is the time since lastFireTime compared with firstFireCd; with the
                // default 5 and a lastFireTime of 10, the check passes from time 15.
                return (Time.time - lastFireTime) >= firstFireCd;
            }
            else
            {
                return base.IsStateValid();
            }
        }

        public override void Fire()
        {
            // Clearing first and refreshing lastFireTime happen on every Fire call, including
            // calls that apply no buff, so the cooldown runs from the last firing frame.
            first = false;
            lastFireTime = Time.time;
            if ((Time.time - lastStartFireTime) >= fireActionTime && !fired)
            {
                fired = true;

                XinLingQiShiWeaponAttr weaponAttributes = (XinLingQiShiWeaponAttr)weaponAttr;
                // The list starts with the host, so the host is always buffed, even when no
                // crystal is alive.
                var targetTags = new System.Collections.Generic.List<UnitId>();//加建筑 就要在效果中判断建筑类型
                targetTags.Add(host.UnitId);
                var targets = host.unitTeam == UnitTeam.Enemy ? UnitMgr.Instance.enemies : UnitMgr.Instance.friends;
                foreach (var unit in targets)
                {
                    if (!unit.UnitId.IsDead)
                    {
                        if (Util.HasTag(unit.unitTag, UnitTag.Hero9Crystal) ||
                            (attr.specCommander && Util.HasTag(unit.unitTag, UnitTag.BlackHouse)))
                        {
                            targetTags.Add(unit.UnitId);
                        }
                    }
                }
                foreach (var unit in targetTags)
                {
                    // For example, a damage of 100 gives the host 100 and each other target 50;
                    // rangeAddition is halved the same way.
                    float rate = unit == host.UnitId ? 1.0f : 0.5f;
                    var buffMgr = unit.unit.RequireComponent<BuffMgr>();
                    var buffArgs = new BuffArgs();
                    buffArgs.type = BuffType.XinLingQiShi;
                    buffArgs.duration = weaponAttributes.duration;
                    buffArgs.value = weaponAttributes.damage * rate;
                    buffArgs.value1 = weaponAttributes.rangeAddition * rate;
                    // The buff receives bombRate first and then the weapon's own bombRange.
                    buffArgs.args = new[] { weaponAttributes.bombRate, bombRange };
                    buffMgr.AddBuff(buffArgs);
                }
                //播放特效
                EzPool.TrySpawn("heartskill1", host.transform.position);
            }

            if ((Time.time - lastStartFireTime) >= fireDuration)
            {
                StopFire();
            }
        }

        /// <summary>
        /// Buffs one given unit outside the fire cycle, at rate 1 if it is the host and 0.5
        /// otherwise, then stacks an AttackSpeed buff whose value is reloadTime; the effect spawns
        /// at the host, not at the unit.
        /// </summary>
        public void AddSpecCommanderBuff(Unit unit)
        {
            UnitId targetId = unit.UnitId;
            XinLingQiShiWeaponAttr weaponAttributes = (XinLingQiShiWeaponAttr)weaponAttr;
            float rate = targetId == host.UnitId ? 1.0f : 0.5f;
            var buffMgr = targetId.unit.RequireComponent<BuffMgr>();
            buffMgr.AddBuff(new()
            {
                type = BuffType.XinLingQiShi,
                duration = weaponAttributes.duration,
                value = weaponAttributes.damage * rate,
                value1 = weaponAttributes.rangeAddition * rate,
                args = new float[] { weaponAttributes.bombRate, bombRange },
            });
            //播放特效
            EzPool.TrySpawn("heartskill1", host.transform.position);
            buffMgr.AddBuff(new()
            {
                type = BuffType.AttackSpeed,
                duration = weaponAttributes.duration,
                value = weaponAttributes.reloadTime,
            });
        }
    }
}
