/*
 * Drives a flying defender. Each frame that is not paused or stunned, it first flies back to its
 * spawn point at a fixed height. After that it picks a usable weapon and alternates between flying
 * toward and aiming at that weapon's target and firing. Its state lives in curWeapon, gohomeFinish
 * and idleTime, which OnEnable clears, so a re-enabled unit starts by returning home. When it has
 * no weapon and no unit is found within alertRange1, it stands for up to five seconds and then
 * flies home again.
 */
using Animancer;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    //npc自动攻击
    public class HeroFlyDefendBehavior : BaseBehavior
    {
        public Vector3 initPosition;
        protected Weapon[] weapons;
        protected Weapon curWeapon;
        private DefendAttr defendAttr;
        private float idleTime = 0;
        private bool gohomeFinish;
        public Transform root;

        /// <summary>
        /// In EditHero battle mode the unit stays at height 0; in every other mode it uses
        /// DefendAttr.flyHeight.
        /// </summary>
        public float FlyHeight
        {
            get
            {
                if(Spawner.Instance.BattleMode == BattleMode.EditHero)
                {
                    return 0; 
                }
                else
                {
                    return defendAttr.flyHeight;
                }
            }
        }

        public override void Awake()
        {
            base.Awake();
            // weapons is read from host here, so host must already be set by base.Awake, which
            // runs first.
            defendAttr = this.GetComponent<DefendAttr>();
            this.weapons = host.weapons;
        }

        void OnEnable()
        {
            curWeapon = null;
            // Forces the first update after enabling into the GoHome phase.
            gohomeFinish = false;
            idleTime = 0.0f;
        }

        void Update()
        {
            if (Pause())
            {
                return;
            }

            if (isPause)
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }
            UpdateHeroFlyDefend();
        }

        /// <summary>
        /// Always returns true, so the return value does not show which phase ran.
        /// </summary>
        public bool UpdateHeroFlyDefend()
        {
            // The home phase blocks everything else: until GoHome reports arrival, no weapon is
            // chosen or fired.
            if (!this.gohomeFinish)
            {
                if (this.GoHome())
                {
                    this.gohomeFinish = true;
                }
                return true;
            }

            if (curWeapon == null)
            {
                // Scans from the last weapon down, so later entries in host.weapons win when
                // several are usable; with three weapons where indices 0 and 2 can be used, index
                // 2 is chosen.
                for (int i = weapons.Length - 1; i >= 0; --i)
                {
                    var w = weapons[i];
                    if (w.CanUse(defendAttr.alertRange1, defendAttr.alertRange2))
                    {
                        curWeapon = w;
                        break;
                    }
                }

                if (curWeapon == null)
                {
                    // Only weapons[0]'s target team and tag decide whether anything is nearby; if
                    // a unit is found but no weapon is usable, nothing happens this frame and
                    // idleTime is kept.
                    Weapon w = weapons[0];
                    var target = UnitMgr.Instance.FindUnit(w.targetTeam, w.targetTag, TargetRule.None, this.defendAttr.alertRange1, this.host.transform.position);
                    if(target == null)
                    {
                        this.idleTime += Time.deltaTime;
                        // idleTime only accumulates while no unit is found; once it reaches 5
                        // seconds, GoHome runs every such frame, holding the unit at its post.
                        if(this.idleTime >= 5.0f)
                        {
                            this.GoHome();
                        }
                        else
                        {
                            this.anim.TryPlay("stand");
                        }
                    }
                }
            }
            else
            {
                // Holding a weapon resets the idle timer, so the five-second countdown starts over
                // after each engagement.
                idleTime = 0.0f;
                if (curWeapon.isFiring)
                {
                    //正在开火
                    curWeapon.Fire();
                    return true;
                }
                else
                {
                    // 已经无法攻击
                    if (!curWeapon.CanUse(defendAttr.alertRange1, defendAttr.alertRange2))
                    {
                        // Clearing the weapon makes the next frame run the selection scan again.
                        curWeapon = null;
                        return true;
                    }

                    //开始开火
                    if (!curWeapon.isFiring && MoveToAttackPointAndAim())
                    {
                        // Reached only after MoveToAttackPointAndAim reports the unit is in place
                        // and aimed; while it is still flying toward the target, that call returns
                        // false.
                        curWeapon.StartFire();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Moves toward initPosition at FlyHeight by flySpeed*deltaTime per frame and returns true
        /// on the frame it snaps onto the point. With flySpeed 4 and deltaTime 0.02 the step is
        /// 0.08, so once within 0.08 the position is set exactly rather than overshooting.
        /// </summary>
        protected bool GoHome()
        {
            var target = this.initPosition;
            target.y = this.FlyHeight;
            var current = this.transform.position;
            var movement = defendAttr.flySpeed * Time.deltaTime;

            if(Vector3.Distance(current, target) <= movement)
            {
                this.anim.TryPlay("stand", 0.2f);
                this.transform.position = target;
                return true;
            }

            // The look point uses the current height, so only the root's yaw turns and the model
            // does not pitch while climbing or descending.
            root.LookAt(new Vector3(target.x, current.y, target.z));
            current += (target - current).normalized * movement;
            this.transform.position = current;

            this.anim.TryPlay("run", 0.2f);
            return false;
        }

        /// <summary>
        /// Returns true when firing may proceed: already firing, no target, or target in range and
        /// Aim succeeds. If the target check fails, it flies toward the target and returns false.
        /// </summary>
        protected bool MoveToAttackPointAndAim()
        {
            var w = this.curWeapon;
            if (w.isFiring)
                return true;

            // A missing target counts as ready, so StartFire can be called without one.
            if (w.target == null)
            {
                return true;
            }

            if (w.CheckTarget())
            {
                if (w.Aim())
                {
                    this.anim.TryPlay("stand");
                    return true;
                }
            }
            else
            {
                // Heads for the target's horizontal position but at FlyHeight, so the unit
                // approaches through the air rather than dropping to the target's height.
                var target = curWeapon.target.unit.transform.position;
                target.y = this.FlyHeight;
                var current = this.transform.position;

                root.LookAt(new Vector3(target.x, current.y, target.z));
                current += (target - current).normalized * (defendAttr.flySpeed * Time.deltaTime);
                this.transform.position = current;

                this.anim.TryPlay("run");
            }

            return false;
        }
    }
}
