/*
 * Implements a hero skill that sends a pooled "swarmattack" effect forward from the host and, 0.5
 * seconds later, damages each living opposing unit whose sampled position falls inside a rectangle
 * in front of this weapon. The rectangle's length comes from StormImpactRange at Awake, and its
 * width comes from the attribute's rangeRadius at cast time; IsInSkillArea does the test. As with
 * the other skills, StartFire resets the one-shot flag, Fire delivers once per cast and stops
 * after fireDuration, and the first cast waits firstFireCd.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class Hero11SwarmImpact : Weapon
    {

        [Tooltip("蜂群衝過范围")]
        public float StormImpactRange = 8;
        [Tooltip("蜂群規模范围")]
        public float rangeRadius = 1;


        private bool fired;
        [System.NonSerialized] private float damage;

        /// <summary>
        /// Set only when the effect spawns, so it stays at zero before the first cast.
        /// </summary>
        private float skillWidth;

        private float skillLength = 8;


        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            // Copied once here, so changing StormImpactRange after Awake does not change the hit
            // length.
            skillLength = StormImpactRange;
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
            if (first) return Time.time - lastFireTime >= firstFireCd;
            return base.IsStateValid();
        }

        public float firstFireCd = 5;
        private bool first = true;

        public override void Fire()
        {
            first = false;
            lastFireTime = Time.time;
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                SwarmImpactWeaponAttr swarmImpactWeaponAttr = (SwarmImpactWeaponAttr)weaponAttr;
                damage = swarmImpactWeaponAttr.damage;
                EzPool.TrySpawn("swarmattack", host.transform.position, Quaternion.LookRotation(host.transform.forward), go =>
                {
                    //修改范围
                    float aimRotate = swarmImpactWeaponAttr.rangeRadius / rangeRadius;
                    var nowScale = go.transform.localScale;
                    nowScale.x = aimRotate;
                    // The same attribute value becomes the full hit width, so the area is that
                    // many units across, centered on the forward line.
                    skillWidth = swarmImpactWeaponAttr.rangeRadius;
                    go.transform.localScale = nowScale;
                    Util.RunCoroutine(this, 0.5f, () =>
                    {
                        List<Unit> targets = UnitMgr.Instance.enemies;
                        if (Spawner.Instance.IsPvp && host.unitTeam == UnitTeam.Enemy)
                        {
                            targets = UnitMgr.Instance.friends;
                        }
                        for (int i = 0; i < targets.Count; i++)
                        {
                            Unit enemy = targets[i];
                            // Targets pass the same side selection and liveness checks as the
                            // queen scream, then are sampled with GetPosition using this weapon's
                            // seed.
                            if (!enemy.UnitId.IsDead && enemy != null && enemy.GetComponent<Health>() != null)
                            {
                                var pos = enemy.GetPosition(GetSeed());
                                if (IsInSkillArea(pos)) // 如果在技能范围内
                                {
                                    BattleAgent.Instance.DamageTarget(host.UnitId, enemy.UnitId, damage);
                                }
                            }
                        }
                    });
                }, true);
            } 
            
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        // 检查单位是否在技能长长方形范围内
        private bool IsInSkillArea(Vector3 position)
        {
            // The rectangle starts at this weapon and extends skillLength forward, so its center
            // lies half that length ahead.
            Vector3 center = transform.position + transform.forward * (skillLength / 2f); // 计算中心点

            Vector3 forward = transform.forward;
            Vector3 right = transform.right;

            // Projecting the offset onto forward and right gives coordinates local to the
            // rectangle, and the component along transform.up is not tested. Example: with length
            // 8 and width 3, a unit 6 ahead and 1 right has forwardDist 2 and rightDist 1, which
            // fall inside ±4 and ±1.5.
            Vector3 toObj = position - center;
            float forwardDist = Vector3.Dot(toObj, forward);
            float rightDist = Vector3.Dot(toObj, right);

            // Both bounds are inclusive, so a unit exactly on an edge counts as hit.
            bool inWidth = rightDist >= -skillWidth / 2f && rightDist <= skillWidth / 2f;
            bool inLength = forwardDist >= -skillLength / 2f && forwardDist <= skillLength / 2f;

            return inWidth && inLength;
        }

    }
}
