/*
 * Implements a hero skill that, once the wind-up has passed, tags the host with Hero11SummonBee
 * and spawns a pooled "swarm" particle effect that lives for beeDuration seconds. Casting follows
 * the same pattern as the other Weapon skills: StartFire clears the one-shot flag, Fire delivers
 * once per cast and stops after fireDuration, and the first cast after enabling waits firstFireCd
 * seconds since lastFireTime.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public class Hero11SummonerBee : Weapon
    {
        [Tooltip("兵峰持續時間")]
        public float beeDuration = 24f;


        private bool fired;
        [System.NonSerialized] private float damage;



        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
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

            // The fired flag makes the spawn happen once per StartFire, while Fire keeps running
            // until fireDuration.
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                SunmonerBeeWeaponAttr sunmonerBeeWeaponAttr = (SunmonerBeeWeaponAttr)weaponAttr;
                damage = sunmonerBeeWeaponAttr.damage;

                // The tag is passed by ref, so the change is written to host.unitTag itself.
                Util.SetTag(ref host.unitTag, UnitTag.Hero11SummonBee);
                // The effect is spawned at Vector3.zero with this weapon's parent as its parent,
                // from the Effect pool; the callback receives the instance.
                EzPool.TrySpawn("swarm", Vector3.zero, Quaternion.identity, transform.parent, go =>
                {
                    var particleSystemRenderer = go.GetComponent<ParticleSystem>();
                    if(particleSystemRenderer !=null){
                        var main = particleSystemRenderer.main;
                        // The bee count becomes the particle cap, truncated by the int cast (e.g.
                        // 7.9 gives 7); an effect without a ParticleSystem keeps its own cap.
                        main.maxParticles = (int)sunmonerBeeWeaponAttr.beeCount;
                    }
                    // When beeDuration ends, the effect plays its stand animation and is then
                    // returned to the pool; the null check covers an instance that has already
                    // been destroyed.
                    Util.RunCoroutine(this, beeDuration, () =>
                    {
                        if (go != null)
                        {
                            (go.GetComponent<NamedAnimancerComponent>()).TryPlay("stand");
                            EzPool.Despawn(go);
                        }
                    });
                }, true, PoolType.Effect);
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
