/*
 * Continuous beam weapon. Awake pre-spawns pooled beam and impact objects and keeps them hidden.
 * While firing, Fire runs each frame: it turns the gun toward the target and casts a ray from each
 * muzzle along the gun's forward direction. It then stretches beam i to the hit point and deals
 * damage at most once per fireRate. Ammo drains by frame time, and StopFire hides every beam and
 * impact. Reloading uses a speed-scaled counter that Update advances while ammo is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace Battle
{
    /// <summary>
    /// 射线伤害武器
    /// </summary>
    public class RayWeapon : Weapon, IBulletWeapon
    {

		public string bullet = "bullet1";
		public int bulletCount = 1;

		[Tooltip("子弹检测layer")]
		public LayerMask bulletLayerMask;

		public LayerMask BulletLayerMask
		{
			get
			{
				return bulletLayerMask;
			}
			set
			{
				bulletLayerMask = value;
			}
		}

		[Tooltip("枪口")]
        public List<Transform> outters;

        [Tooltip("武器基座")]
        public Transform towerBase;
        [Tooltip("武器炮管")]
        public Transform towerGun;

        /// <summary>
        /// Reload progress; Update advances it only while ammo is at or below zero.
        /// </summary>
        protected float reloadTime = 0;

		/// <summary>
		/// Parallel lists indexed by beam: entry i is the beam object, its particle renderer (which
		/// may be null) and its impact object.
		/// </summary>
		protected List<GameObject> bulletGoList = new List<GameObject>();
		protected List<ParticleSystemRenderer> bulletPsrList = new List<ParticleSystemRenderer>();
		protected List<GameObject> impactGoList = new List<GameObject>();
		protected virtual string Bullet => bullet;

		protected override void Awake()
		{
			base.Awake();
			
			// Two passes append to the same lists: first one beam per bullet, then extra beams for
			// addattackTargetCount.
			InitBulletImpact(bulletCount);
			InitBulletImpact(addattackTargetCount);
		}

		public void InitBulletImpact(int addTargetCount)
		{
			for (var i = 0; i < addTargetCount; i++)
			{
				// Each pooled beam starts hidden; Fire shows it and StopFire hides it again.
				EzPool.TrySpawn(bullet, default, go =>
				{
					bulletGoList.Add(go);
					go.SetActive(false);
					bulletPsrList.Add(go.GetComponent<ParticleSystemRenderer>());
				}, true);
			}

			for (var i = 0; i < addTargetCount; i++)
			{
				// With no impact set, impactGoList stays empty and OnBulletHit skips the impact
				// step.
				if (!string.IsNullOrEmpty(impact))
				{
					EzPool.TrySpawn(impact, default, go =>
					{
						impactGoList.Add(go);
						go.SetActive(false);
					}, true);
				}
			}
		}

        protected override void OnEnable()
        {
            base.OnEnable();
        }
		
		public virtual void OnBulletHit(RaycastHit hit, Quaternion rotate,int bulletIndex = 0)
        {
			// A blast damages every unit in the sphere once per call, whatever its tag. Without a
			// blast, only a tagged unit that was struck directly is damaged.
			var exploseRange = weaponAttr.exploseRange;
			if (exploseRange > 0)
			{
				// Sphere Raycast.
				var someCount = Physics.OverlapSphereNonAlloc(hit.point, exploseRange, colliders, bulletLayerMask);
				List<Unit> damageTarget = new List<Unit>();
				for (var i = 0; i < someCount; i++)
				{
					if (i >= colliders.Length)
					{
						break;
					}
					
					var someUnit = colliders[i].GetComponentInParent<Unit>();
					if (someUnit != null && !damageTarget.Contains(someUnit))
					{
						damageTarget.Add(someUnit);
						DamageTarget(someUnit.UnitId);
					}
				}
			}
			else
			{
				var hited = hit.collider.gameObject.GetComponent<Unit>();

				if (hited != null && (hited.unitTag & targetTag) != 0)
				{
					DamageTarget(hited.UnitId);
				}
			}

			if (impactGoList.Count != 0)
			{
				// impact.					
				var go = impactGoList[bulletIndex];
				if (null != go)
				{
					go.SetActive(true);
					go.transform.position = hit.point;
				}
			}
		}

        /// <summary>
        /// 检测武器资源状态能否开火（弹药足够）
        /// </summary>
        /// <returns>能否开火</returns>
        public override bool IsStateValid()
        {
            // Beam weapons never fire as normal attacks. Otherwise only ammo matters, and the base
            // checks are not consulted.
            if (triggerType == WeaponTriggerType.NormalAttack)
            {
                return false;
            }
            return weaponAttr.ammo > 0;
        }

        private void OnDisable()
        {
            // Hides the beams and impacts whenever the component is disabled.
            StopFire();
        }

        public override void StartFire()
        {
            base.StartFire();
			// The sound plays once when the beam starts, not on every frame.
			TryPlayFireSound();
		}

        public override void Fire()
        {
	       // A missing or dead target, or a gun more than aimDir degrees off the target, stops the
	       // beam.
	       if (target == null || target.IsDead)
	       {
		       StopFire();
		       return;
	       }
	       if (!Aim(target.unit.GetPosition(GetSeed())))
	       {
		       StopFire();
		       return;
	       }
            // One cooldown check per frame; every beam that hits in that frame deals damage, and
            // then lastFireTime resets.
            bool canDamage = lastFireTime + weaponAttr.fireRate <= Time.time;
            for (var i = 0; i < bulletCount; i++)
            {
                var outter = outters[i];
                if (!string.IsNullOrEmpty(this.bullet))
                {
					if (bulletGoList[i] != null)
					{
						bulletGoList[i].SetActive(true);
					}

					// aim
					if (Physics.Raycast(outter.position, towerGun.forward, out var hit, 500f, bulletLayerMask))
                    {
						
						var rayPsr = bulletPsrList[i];
						// bullet
						if (rayPsr != null)
						{
							rayPsr.lengthScale = (Vector3.Distance(outter.position, hit.point));
							rayPsr.transform.position = outter.position;
							rayPsr.transform.LookAt(hit.point);
						}

						if (canDamage)
						{
							OnBulletHit(hit, towerGun.rotation, i);
							lastFireTime = Time.time;
						}
					}
                }
            }

            // Ammo counts seconds of beam: maxAmmo 3 allows 3 seconds of firing before the reload.
            weaponAttr.ammo -= Time.deltaTime;
            if (weaponAttr.ammo <= 0)
            {
                weaponAttr.ammo = 0;
                StartReload();

                // 武器弹药耗尽，停止开火
                StopFire();
            }
        }

		public override void StopFire()
		{
			base.StopFire();
			for (int i = 0; i < bulletGoList.Count; i++)
			{
				var go = bulletGoList[i];
				if (go != null)
				{
					go.SetActive(false);
				}
			}
			for (int i = 0; i < impactGoList.Count; i++)
			{
				var valu = impactGoList[i];
				if (valu != null)
				{
					valu.SetActive(false);
				}
			}
		}

        public override bool Aim(Vector3 targetVector)
        {
            var aimRotateRange = weaponAttr.aimRotateSpeed * Time.deltaTime;
            var aimRotation = Quaternion.LookRotation(targetVector - towerGun.position);
            if (towerBase)
            {
                Vector3 euler = aimRotation.eulerAngles;

                Quaternion baseRotation = Quaternion.Euler(0, euler.y, 0);
                towerBase.rotation = Quaternion.RotateTowards(towerBase.rotation, baseRotation, aimRotateRange);

                Quaternion gunRotation = Quaternion.Euler(euler.x, 0, 0);
                towerGun.localRotation = Quaternion.RotateTowards(towerGun.localRotation, gunRotation, aimRotateRange);
            }
            else
            {
                towerGun.rotation = Quaternion.RotateTowards(towerGun.rotation, aimRotation, aimRotateRange);
            }
            return Quaternion.Angle(aimRotation, towerGun.rotation) < aimDir;

        }

        protected virtual void Update()
        {
            // Example: reloadTime 4 with speed 0.5 refills after 8 seconds.
            if (weaponAttr.ammo <= 0)
            {
                reloadTime += Time.deltaTime * attr.speed;
                if (reloadTime >= weaponAttr.reloadTime)
                {
                    reloadTime = 0;
                    weaponAttr.ammo = weaponAttr.maxAmmo;
                }
            }
        }

        protected void StartReload()
        {
            this.reloadTime = 0;
            if (this.attr.comboRate > 0 && this.isNormalAttack)
            {
                var r =UnityEngine.Random.Range(0, 100);
                if (!this.attr.hitCombo && r < this.attr.comboRate * 100)
                {
                    // A combo sets progress to the full reload time, so the next Update refills
                    // ammo at once. hitCombo prevents two combos in a row.
                    this.reloadTime = this.weaponAttr.reloadTime;
                    this.attr.hitCombo = true;
                }
                else
                {
                    this.attr.hitCombo = false;
                }
            }
        }

        /// <summary>
        /// 自动装载部分组件
        /// </summary>
        void AutoSet()
        {
            // 获取所属厂商根节点和绑定节点
            Component owner = transform.parent;
            // 'Rotate' becomes the base and 'Pitch' becomes the gun; a node that is not found
            // keeps the current reference.
            var bindPoint = Util.FindObject(owner.gameObject, "Rotate");
            if (bindPoint != null)
            {
                towerBase = bindPoint.transform;
            }
            bindPoint = Util.FindObject(owner.gameObject, "Pitch");
            if (bindPoint != null)
            {
                towerGun = bindPoint.transform;
            }

            // 获取所有子弹发射点
            outters = new List<Transform>();
            // Every descendant named 'muzzle', inactive ones included, goes into a new muzzle list
            // that replaces the old one.
            var gons = owner.GetComponentsInChildren<Transform>(true);
            foreach (var gon in gons)
            {
                if (gon.name == "muzzle")
                {
                    outters.Add(gon);
                }
            }
        }

    }
}
