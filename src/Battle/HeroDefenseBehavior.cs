using Animancer;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Holds a defender hero near its home point.
    /// </summary>
    public class HeroDefenseBehavior : BaseBehavior
    {
        public Vector3 initPosition;
        protected Weapon[] weapons;
        protected Weapon curWeapon;
        private DefendAttr defendAttr;
        private float idleTime = 0;
        private bool gohomeFinish = false;
        public float checkDt = 0.1f;
        private float nextCheckTime = 0;
        /// <summary>
        /// On enable, clears its weapon and idle state so each activation begins by walking back to
        /// initPosition. After that it searches weapons from last to first for one usable within
        /// the DefendAttr alert ranges, then chases or stops to aim and fire. With nothing in
        /// alertRange1 it returns home after enough idle time. When weapon 0 starts firing, the
        /// first passive weapon whose TryTrigger succeeds replaces it and takes over the same
        /// target.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            defendAttr = GetComponent<DefendAttr>();
            weapons = host.weapons;
        }

        private void OnEnable() {
            curWeapon = null;
            gohomeFinish = false;
            idleTime = 0;
        }

        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            UpdateHeroDefense();
        }

        public bool UpdateHeroDefense()
        {
            if (!gohomeFinish) {
                GoHome();
                // Until the agent reports less than 0.1 remaining, returning true skips all combat
                // logic.
                if (navMeshAgent.remainingDistance < 0.1f) {
                    gohomeFinish = true;
                }
                return true;
            }
            if (curWeapon == null) {
                if (Time.time > nextCheckTime) {
                    nextCheckTime = Time.time + checkDt;
                    // Iterating from the end gives later weapons priority over earlier ones.
                    for (int i = weapons.Length - 1; i >= 0; i--) {
                        Weapon wp = weapons[i];
                        if (wp.CanUse(defendAttr.alertRange1, defendAttr.alertRange2)) {
                            curWeapon = wp;
                            break;
                        }
                    }
                    if (curWeapon == null) {
                        Weapon weapon = weapons[0];
                        // Weapon 0's target team and tag are used to look for any unit within
                        // alertRange1.
                        UnitId u = UnitMgr.Instance.FindUnit(weapon.targetTeam, weapon.targetTag, TargetRule.None, defendAttr.alertRange1, host.transform.position);
                        if (u == null) {
                            // This block runs at most once per checkDt, and each pass adds only
                            // one frame's delta. At 60 fps with checkDt 0.1, reaching 5 therefore
                            // takes roughly 30 seconds of real time.
                            idleTime += Time.deltaTime;
                            // After the threshold, GoHome is called on every check; idleTime is
                            // only reset when a weapon is chosen or the unit is re-enabled.
                            if (idleTime >= 5f) {
                                GoHome();
                            }
                            string animName = navMeshAgent.velocity.sqrMagnitude > 0.02f ? "run" : "stand";
                            anim.TryPlay(animName);
                        }
                    }
                }
            }
            else {
                idleTime = 0;
                if (curWeapon.isFiring) {
                    curWeapon.Fire();
                    // When Fire ends the burst, the weapon is released so the next frame searches
                    // again.
                    if (!curWeapon.isFiring) {
                        curWeapon = null;
                    }
                    return true;
                }
                if (!curWeapon.CanUse(defendAttr.alertRange1, defendAttr.alertRange2)) {   //magzine empty
                    curWeapon = null;
                    return true;
                }

                if (!curWeapon.isFiring && MoveToAttackPointAndAim()) {
                    curWeapon.StartFire();
                    // Only weapon 0 starting can hand off to a passive weapon; the primary is
                    // stopped and the passive weapon fires at the same target.
                    if (curWeapon == host.weapons[0]) {
                        foreach (var wp in host.passiveWeapons) {
                            if (wp.TryTrigger()) {
                                wp.target = curWeapon.target;
                                curWeapon.StopFire();
                                curWeapon = wp;
                                curWeapon.StartFire();
                                break;
                            }
                        }
                    }
                }
            }
            return true;
        }

        protected void GoHome()
        {
            // While a black hole holds the unit, the agent is left untouched.
            if (buffMgr.blackholeSource != null) {
                return;
            }
            navMeshAgent.isStopped = false;
            Vector3 v = initPosition;
            navMeshAgent.destination = v;
            string animName = navMeshAgent.velocity.sqrMagnitude > 0.02f ? "run" : "stand";
            anim.TryPlay(animName);
        }

        protected bool MoveToAttackPointAndAim()
        {
            if (buffMgr.blackholeSource != null) {
                return false;
            }
            Weapon weapon = curWeapon;
            if (weapon.isFiring) {
                return true;
            }
            // With no target, this returns true so the caller starts firing without moving.
            if (weapon.target == null) {
                return true;
            }
            // When the target is valid and Aim succeeds, the unit stops dead and stands. When Aim
            // fails, it returns false without moving.
            if (weapon.CheckTarget()) {
                if (weapon.Aim()) {
                    navMeshAgent.isStopped = true;
                    navMeshAgent.velocity = Vector3.zero;
                    anim.TryPlay("stand");
                    return true;
                }
            }
            else {
                navMeshAgent.isStopped = false;
                UnitId u = curWeapon.target;
                Vector3 dst = u.unit.transform.position;
                // A tower's destination height is set to 0 so the agent paths to ground level
                // beneath it.
                if (Util.HasTag(u.unit.unitTag, UnitTag.Tower)) {
					dst.y = 0;
                }
                navMeshAgent.destination = dst;
                anim.TryPlay("run");
            }

            return false;
        }
    }
}
