/*
 * Steers a projectile in two phases: first it climbs toward a jittered point five units from the
 * launch point, then it turns toward the target's aim point and chases it. Each frame Fly turns
 * the velocity a little toward the current goal, at a turn rate that grows over time, then adds
 * random noise and moves the projectile. Update runs the base lifetime check and ray hit test, but
 * skips the hit test while the projectile is climbing.
 */
using UnityEngine;

namespace Battle
{
    public class HomingProjectile : Projectile
    {
        /// <summary>
        /// Turn rate, in radians per second, starts at rotateSpeedInit and grows by rotateAcc each
        /// second up to maxRotateSpeed; with the defaults 2, 1 and 6 it reaches the cap after four
        /// seconds.
        /// </summary>
        public float rotateAcc = 1f;
        public float rotateSpeedInit = 2f;
        public float maxRotateSpeed = 6f;

        public Vector3 noise = new Vector3(0.3f, 0.3f, 0.3f);

        private float rotateSpeed;
        private bool flyUp = true;
        private UnitId target;
        private float speed;
        private float speedAcc;
        private Vector3 upPosition;

        public Vector3 targetUnitPosition;

        public override void Init(RangeWeapon weapon, UnitId target)
        {
            base.Init(weapon, target);

            speed = weapon.weaponAttr.bulletSpeed;
            this.target = target;

            rotateSpeed = rotateSpeedInit;
            flyUp = true;
            // The offset (±0.3, 1, ±0.3) is normalized before scaling, so the climb point is
            // exactly 5 units away and at most about 23 degrees off vertical.
            upPosition = transform.position + new Vector3(
                             Random.Range(-0.3f, 0.3f),
                             1.0f,
                             Random.Range(-0.3f, 0.3f)
                         ).normalized * 5f;
            transform.forward = Vector3.up;
            velocity = Vector3.up * speed;

            if (target != null)
            {
                targetUnitPosition = target.unit.transform.position;
            }
        }

        protected override void Fly()
        {
            if (target == null)
            {
                timer = lifeTime;
                return;
            }

            Vector3 pos;
            if (flyUp)
            {
                pos = upPosition;
                // The climb ends once the projectile is within three frames of travel of the
                // point, e.g. 0.5 units at speed 10 and 60 frames per second.
                if (Vector3.Distance(pos, transform.position) < 3f * speed * Time.deltaTime)
                {
                    flyUp = false;
                }
            }
            else
            {
                //目标死亡
                if (!target.IsDead) targetUnitPosition = target.unit.GetPosition(weapon.GetSeed());
                // A dead target's last recorded position is kept, so the projectile still flies to
                // where the target was.
                pos = targetUnitPosition;
            }

            rotateSpeed += rotateAcc * Time.deltaTime;
            speed += speedAcc * Time.deltaTime;
            rotateSpeed = Mathf.Min(maxRotateSpeed, rotateSpeed);

            // A zero magnitude delta only turns the velocity; its length changes only through the
            // noise added below.
            velocity = Vector3.RotateTowards(velocity, (pos - transform.position).normalized * speed,
                Time.deltaTime * rotateSpeed, 0);

            velocity += new Vector3(
                Random.Range(-noise.x, noise.x),
                Random.Range(-noise.y, noise.y),
                Random.Range(-noise.z, noise.z));

            var pos1 = transform.position;
            var pos2 = pos1 + velocity * Time.deltaTime;

            var direct = (pos2 - pos1).normalized;
            if (direct != Vector3.zero)
            {
                transform.forward = direct;
            }

            transform.position = pos2;
        }

        protected override void Update()
        {
            timer += Time.deltaTime;

            if (timer >= lifeTime)
            {
                DespawnSelf();
                enabled = false;
                return;
            }

            var oldPosition = transform.position;
            Fly();

            if (flyUp)
            {
                return;
            }

            var direct = transform.position - oldPosition;
            var distance = Mathf.Max(direct.magnitude, minRayLen);
            // A hit counts on a collider without a Unit, or on a Unit that has targetTag and lacks
            // excludeTargetTag; any other unit is flown through.
            if (Physics.Raycast(oldPosition, direct, out var hit, distance, layerMask) ||
                (Spawner.Instance.BattleMode == BattleMode.Boss &&
                 Physics.Raycast(transform.position, -direct, out hit, distance, layerMask)))
            {
                var unit = hit.collider.gameObject.GetComponent<Unit>();
                if (unit != null && Util.HasTag(unit.unitTag, targetTag) && !Util.HasTag(unit.unitTag, excludeTargetTag))
                {
                    Hit(hit, transform.rotation);
                    return;
                }

                if (unit == null)
                {
                    Hit(hit, transform.rotation);
                    return;
                }
            }
        }
    }
}
