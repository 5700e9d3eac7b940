/*
 * Chases the target from launch. Each frame Fly turns the velocity toward the target's current aim
 * point, at a turn rate that grows up to maxRotateSpeed, then adds random noise and moves along
 * it, while the base Update handles lifetime and hit tests.
 */
using System;
using UnityEngine;

namespace Battle
{
    public class MissileProjectile : Projectile
    {
        public float rotateAcc = 1f;
        public float rotateSpeedInit = 2f;
        public float maxRotateSpeed = 4f;

        public Vector3 noise = new Vector3(0.3f, 0.3f, 0.3f);

        public string bulletName = "";

        private float rotateSpeed;
        private UnitId target;
        private float speed;
        private float speedAcc;

        private Vector3 targetUnitPosition;

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);
            bulletName = "";
            speed = weapon.weaponAttr.bulletSpeed;
            this.target = target;
            rotateSpeed = rotateSpeedInit;
            // Init reads target.unit, so it needs a non-null target.
            targetUnitPosition = target.unit.transform.position;
        }

        protected override void Fly()
        {
            if (target == null)
            {
                // With no target, timer is pushed to lifeTime so the next Update despawns the
                // projectile.
                timer = lifeTime;
                return;
            }

            rotateSpeed += rotateAcc * Time.deltaTime;
            speed += speedAcc * Time.deltaTime;
            rotateSpeed = Mathf.Min(maxRotateSpeed, rotateSpeed);

            //目标死亡
            if (!target.IsDead) targetUnitPosition = target.unit.GetPosition(weapon.GetSeed());
            var pos = targetUnitPosition;

            // RotateTowards with a zero magnitude delta keeps the velocity's length and only turns
            // it; only the noise changes the length.
            velocity = Vector3.RotateTowards(velocity, (pos - transform.position).normalized * speed,
                Time.deltaTime * rotateSpeed, 0);

            // UnityEngine.Random is spelled out because System is also imported and defines its
            // own Random.
            velocity += new Vector3(
                UnityEngine.Random.Range(-noise.x, noise.x),
                UnityEngine.Random.Range(-noise.y, noise.y),
                UnityEngine.Random.Range(-noise.z, noise.z));

            var pos1 = transform.position;
            var pos2 = pos1 + velocity * Time.deltaTime;

            var direct = (pos2 - pos1).normalized;
            if (direct != Vector3.zero)
            {
                transform.forward = direct;
            }

            transform.position = pos2;
        }
    }
}
