using UnityEngine;

namespace Battle
{
    public partial class LandmineBehavior
    {
        /// <summary>
        /// Goes off once: every Land unit on layerMask within exploseRange takes the mine's damage,
        /// credited to the unit that laid it, and is pushed knockbackDist away from the mine (if
        /// set). The mine then leaves the battle.
        /// </summary>
        public void Explode()
        {
            if (exploded)
            {
                return;
            }
            exploded = true;

            var pos = this.host.transform.position;
            var attacker = landMineSource != null ? landMineSource.UnitId : host.UnitId;
            int count = Physics.OverlapSphereNonAlloc(pos, exploseRange, Weapon.colliders, layerMask);
            for (int i = 0; i < count; i++)
            {
                var unit = Weapon.colliders[i].GetComponent<Unit>();
                if (unit == null || unit.UnitId.IsDead || !Util.HasTag(unit.unitTag, UnitTag.Land))
                {
                    continue;
                }
                BattleAgent.Instance.DamageTarget(attacker, unit.UnitId, attr.Damage);
                if (knockbackDist > 0 && !unit.UnitId.IsDead)
                {
                    // 击退: knockbackDist over 0.2s
                    var normal = unit.transform.position - pos;
                    normal.y = 0;
                    unit.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
                    {
                        type = BuffType.Knockback,
                        normal = normal.normalized,
                        value = knockbackDist / 0.2f,
                        updateInterval = 0.02f,
                        duration = 0.2f,
                    }, attacker);
                }
            }
            EzPool.TrySpawn("commitsuicide2", pos);
            BattleAgent.Instance.TryPlaySound(fireSound, pos);

            if (host.unitTeam == UnitTeam.Friend)
            {
                UnitMgr.Instance.RemoveFriend(host.gameObject);
            }
            else
            {
                UnitMgr.Instance.RemoveEnemy(host.gameObject);
            }
        }
    }
}
