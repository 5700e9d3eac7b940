/*
 * A melee weapon that checks reach against both bodies' radii, turns the host toward the target at
 * a capped rate, and lands one hit per fire cycle once fireActionTime has passed. On a normal
 * attack, a hit can roll a combo; a successful roll moves lastFireTime far into the past, so the
 * next attack is ready at once. The hitCombo flag on the attributes blocks a combo right after a
 * combo.
 */
using UnityEngine;

namespace Battle
{
    public class MeleeWeapon : Weapon
    {
        private float fireLength;
        private float hostRaduis;
        protected bool fired;
        private bool comboReady;

        public override bool CheckTarget()
        {
            //计算自身的半径，考虑缩放
            hostRaduis = host.GetComponent<UnityEngine.AI.NavMeshAgent>().radius * host.transform.localScale.x;
            if (target == null ||
                target.IsDead ||
                Util.HasTag(target.unit.unitTag, UnitTag.Invisible))
            {
                return false;
            }
            //计算目标的直径，考虑缩放 获取目标碰撞体积，算一圈即可(假定为规则的几何体)
            float targetRaduis = 0;
            if (target.unit.TryGetComponent(out UnityEngine.AI.NavMeshAgent agent))
            {
                targetRaduis = agent.radius * target.unit.transform.localScale.x;
            }
            else if (target.unit.TryGetComponent(out UnityEngine.AI.NavMeshObstacle obs))
            {
                targetRaduis = obs.radius * target.unit.transform.localScale.x;
            }
            else if (target.unit.TryGetComponent(out SphereCollider sphere))
            {
                targetRaduis = sphere.radius * target.unit.transform.localScale.x;
            }
            else if (target.unit.TryGetComponent(out BoxCollider box))
            {
                targetRaduis = (box.size.x * target.unit.transform.localScale.x);
            }

            // Distance is measured flat through Util.ToVector2; range 1 with both radii 0.5 allows
            // a hit up to 2 units between centers.
            return (Util.ToVector2(target.unit.transform.position) - Util.ToVector2(transform.position)).magnitude <= weaponAttr.range + targetRaduis + hostRaduis;
        }

        public override bool Aim(Vector3 targetPosition)
        {
            // aimRotateSpeed is degrees per second, turned into this frame's step.
            float range = weaponAttr.aimRotateSpeed * Time.deltaTime;

            var t = host.transform;
            var hostPos = t.position;
            targetPosition = new Vector3(targetPosition.x, 0, targetPosition.z);
            hostPos = new Vector3(hostPos.x, 0, hostPos.z);
            var v = targetPosition - hostPos;
            // A target at the host's own flat position counts as aimed and needs no rotation.
            if (v.magnitude <= float.Epsilon)
            {
                return true;
            }
            var rot = Quaternion.LookRotation(v);
            host.transform.rotation = Quaternion.RotateTowards(t.rotation, rot, range);
            // aimDir is a cosine threshold on the angle between facing and target direction.
            return Vector3.Dot((targetPosition - hostPos).normalized, t.forward) >= aimDir;
        }

        public override void StartFire()
        {
            base.StartFire();
            fired = false;
            comboReady = false;
        }

        // 近战武器攻击动作
        public override void Fire()
        {
            // The stop check runs before the hit, so a hit due on the last frame still lands.
            if ((Time.time - lastStartFireTime) >= fireDuration)
            {
                StopFire();
            }

            if (!fired && (Time.time - lastStartFireTime) >= fireActionTime)
            {
                fired = true;
                DamageTarget(target);
                TryPlayFireSound();
                if (!string.IsNullOrEmpty(impact))
                {
                    var t = host.transform;
                    EzPool.TrySpawn(impact, t.position + t.forward);
                }
                if (attr.comboRate > 0 && isNormalAttack)
                {
                    int rate = UnityEngine.Random.Range(0, 100);
                    // A combo needs the previous hit not to be a combo; with comboRate 0.3, rolls
                    // 0 to 29 out of 0 to 99 succeed.
                    comboReady = !attr.hitCombo && rate < attr.comboRate * 100;
                    attr.hitCombo = comboReady;
                }
            }
            // -999 puts the last shot long enough in the past that the cooldown is already over.
            lastFireTime = comboReady ? -999 : Time.time;
        }
    }
}
