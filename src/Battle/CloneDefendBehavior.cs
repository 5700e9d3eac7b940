/*
 * Drives a defending clone through a cycle: it picks a weapon that can engage within its
 * DefendAttr alert ranges, walks to an attack point, aims and fires. After its primary shot it can
 * chain into a passive weapon. UpdateCloneDefend owns curWeapon and relies on
 * MoveToAttackPointAndAim for positioning, while the weapon's own CheckTarget, Aim and Fire decide
 * range and timing. Pause, black hole traction and stun take the frame first.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public class CloneDefendBehavior : BaseBehavior
    {
        protected Weapon[] weapons;
        protected Weapon curWeapon;
        private DefendAttr defendAttr;
        private float idleTime;
        private bool gohomeFinish;

        public override void Awake()
        {
            base.Awake();
            defendAttr = GetComponent<DefendAttr>();
            weapons = host.weapons;
        }
        void OnEnable()
        {
            curWeapon = null;
            gohomeFinish = false;
            idleTime = 0f;

        }
        void Update()
        {
            if (Pause())
            {
                return;
            }
            if (isPause)
                return;
            if (UpdateBlackHoleTraction())
                return;
            if (UpdateStun())
                return;
            UpdateCloneDefend();
        }
        public bool UpdateCloneDefend()
        {
            if (curWeapon == null)
            {
                // Scanning from the last weapon means higher-index weapons win when several can be
                // used. If none can, curWeapon stays null and the scan repeats next frame.
                for (int i = weapons.Length - 1; i >= 0; i--)
                {
                    var weapon = weapons[i];
                    if (weapon.CanUse(defendAttr.alertRange1,defendAttr.alertRange2))
                    {
                        curWeapon = weapon;
                        break;
                    }
                }
            }
            else
            {
                if (curWeapon.isFiring)
                {
                    curWeapon.Fire();
                    return true;
                }
                if (!curWeapon.CanUse(defendAttr.alertRange1,defendAttr.alertRange2))
                {
                    curWeapon = null;
                    return true;
                }

                if (!curWeapon.isFiring && MoveToAttackPointAndAim())
                {
                    curWeapon.StartFire();
                    // Passive weapons are tried only after the primary weapon starts firing. The
                    // first one that triggers takes the primary's target and becomes the weapon
                    // driven each frame, even though the primary has already been started.
                    if (curWeapon == host.weapons[0])
                    {
                        foreach (var passiveWeapon in host.passiveWeapons)
                        {
                            if (passiveWeapon.TryTrigger())
                            {
                                passiveWeapon.target = curWeapon.target;
                                curWeapon = passiveWeapon;
                                curWeapon.StartFire();
                                break;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 移动到攻击位置并对准敌人
        /// </summary>
        /// <returns>true:移动到位并对准敌人；false</returns>
        protected bool MoveToAttackPointAndAim()
        {
            // While a black hole source holds this unit, the pull controls its movement.
            if (buffMgr.blackholeSource != null)
                return false;
            var w = curWeapon;
            if (w.isFiring) // 开火成功后，不再移动
                return true;
            if (w.CheckTarget())
            {
                // 当前到达攻击位置
                if (w.Aim())//对准敌人
                {
                    navMeshAgent.isStopped = true;
                    navMeshAgent.velocity = Vector3.zero;
                    anim.TryPlay("stand");
                    return true;
                }
            }
            else
            {
                navMeshAgent.isStopped = false;
                var t = curWeapon.target;
                var target = t.unit.transform.position;
                if (Util.HasTag(t.unit.unitTag, UnitTag.Tower))
                {
                    // Towers are approached at ground level, so the agent is not sent to a raised
                    // tower position.
                    target.y = 0;
                }
                navMeshAgent.destination = target;
                anim.TryPlay("run");
            }
            // false also covers being in position but not yet aimed, so StartFire waits until Aim
            // succeeds.
            return false;
        }
    }
}
