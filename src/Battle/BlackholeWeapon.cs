/*
 * Range weapon whose projectile leaves a timed blackhole on the ground instead of doing damage
 * itself. On impact, OnBulletHit drops the hit point onto the "Ground" layer, takes a pooled
 * "blackhole1" object, and copies damage, owner id, blast range, fire rate and gravity onto it
 * from the weapon and host. It then registers the blackhole with UnitMgr on the host's side. After
 * the host's BlackholeDuration, the blackhole plays "death" and is removed from UnitMgr once that
 * animation ends. For commander units it is followed one second later by a blast against the
 * opposing team.
 */
using Animancer;
using UnityEngine;

namespace Battle
{
    public class BlackholeWeapon : RangeWeapon
    {
        public float specBombDamageRate;

        /// <summary>
        /// Filled in Awake, so the ground probe in OnBulletHit needs Awake to have run first.
        /// </summary>
        private LayerMask groundLayerMask;
        protected override void Awake() {
            base.Awake();
            groundLayerMask = LayerMask.GetMask("Ground");
        }

        public override bool CanFire()
        {
            if (IsStateValid() == false)
            {
                return false;
            }
            
            // The search also stores the chosen unit in target, so a true result leaves the weapon
            // aimed at that unit.
            target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, weaponAttr.range, host.transform.position);
            if (target == null)
            {
                return false;
            }
            return true;
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            var p = hit.point;
            // Probes up to 1000 units straight down from the impact; if nothing on the ground
            // layer is found, the blackhole spawns at the raw impact point.
            if(Physics.Raycast(new Ray(hit.point, Vector3.down), out var hit1, 1000, groundLayerMask)){
                p = hit1.point;
            }
            EzPool.TrySpawn("blackhole1", p, go => {
                go.GetComponent<Attr>().damage = attr.damage;
                go.GetComponent<Attr>().id = host.GetComponent<Attr>().id;
                var goa = go.GetComponent<BlackholeAttr>();
                var ha = host.GetComponent<BlackholeAttr>();
                if (go.TryGetComponent<BlackholeBehavior>(out var blackholeBehavior))
                {
                    blackholeBehavior.enabled = true;
                    blackholeBehavior.SourceUnit = this.host.UnitId;
                    blackholeBehavior.exploseRange = weaponAttr.exploseRange;
                    goa.fireRate = ha.fireRate;
                    blackholeBehavior.blackholeGravity = ha.BlackholeGravity;
                }

                // The blackhole joins the host's own side, and the matching Remove call further
                // down must use the same side.
                if (host.unitTeam == UnitTeam.Enemy)
                {
                    UnitMgr.Instance.AddEnemy(go);
                }
                else
                {
                    UnitMgr.Instance.AddFriend(go);
                }

                var unitId = go.GetComponent<Unit>().UnitId;
                // The removal timer runs on the blackhole itself, so it still runs after the host
                // dies or is despawned.
                Util.RunCoroutine(go.GetComponent<Unit>(), ha.BlackholeDuration, () => {
                    
                    // Removal is deferred to the end of the death animation, so the blackhole
                    // stays registered while it plays.
                    go.GetComponentInChildren<NamedAnimancerComponent>().TryPlay("death").Events.OnEnd = () => {
                        if (host.unitTeam == UnitTeam.Enemy)
                        {
                            UnitMgr.Instance.RemoveEnemy(go, true);
                        }else{
                            UnitMgr.Instance.RemoveFriend(go, true);
                        }
                        
                        if (attr.specCommander)
                        {
                            // A dead host skips the follow-up blast entirely.
                            if (host.UnitId.IsDead) return;
                            // This delay runs on the weapon, not on the blackhole, so it depends
                            // on the weapon's object staying active for one second.
                            Util.RunCoroutine(this, 1f, () =>{
                                var pos = go.transform.position;
                                EzPool.TrySpawn("blackholehit1", pos, null, false);
                                // Targets are the side opposite the host, found within
                                // weaponAttr.exploseRange of where the blackhole was.
                                var team = host.unitTeam == UnitTeam.Enemy ? UnitTeam.Friend : UnitTeam.Enemy;
                                foreach (var targetId in UnitMgr.Instance.FindUnits(team, UnitTag.Land, UnitTag.Hero, TargetRule.None, weaponAttr.exploseRange, pos))
                                {
                                    // Each unit found takes damage × specBombDamageRate; for
                                    // example, damage 100 and rate 1.5 give 150 per target.
                                    BattleAgent.Instance.DamageTarget(host.UnitId, targetId, attr.damage * specBombDamageRate, true);
                                }
                            });
                        }
                    };
                });
            });
        }
    }
}
