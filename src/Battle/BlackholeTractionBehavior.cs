/*
 * While the unit's BuffMgr names a black hole source, this drags the unit toward that source
 * through its NavMeshAgent and damages it at intervals on the source's behalf. The gravity value
 * is read once from the Blackhole buff and forgotten when the source clears.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class BlackholeTractionBehavior : UnitBehavior
    {
        private NavMeshAgent navMeshAgent;
        private BuffMgr buffMgr;
        private Attr attr;
        private float? blackholeGravity;
        private Unit host;
        private float time;
        public void Awake()
        {
            navMeshAgent = GetComponent<NavMeshAgent>();
            buffMgr = GetComponent<BuffMgr>();
            attr = GetComponent<Attr>();
            host = GetComponent<Unit>();
        }

        void Update()
        {
            if (BattleAgent.Instance.PauseBehaviour)
                return;
            if (isPause)
                return;
            UpdateBlackholeTraction();
        }

        public bool UpdateBlackholeTraction()
        {
            var blackholeSource = buffMgr.blackholeSource;
            if (blackholeSource == null)
            {
                blackholeGravity = null;
                return false;
            }
            if (blackholeGravity == null)
            {
                var buff = buffMgr.GetBuff(BuffType.Blackhole);
                blackholeGravity = buff.buffArgs.value;
            }
            if (navMeshAgent != null)
            {
                navMeshAgent.isStopped = true;
                // Pull speed is gravity divided by weight, and 80 is used when weight is 0. For
                // example, gravity 120 on weight 60 moves the unit 2 units per second.
                var targetAttr = attr.weight != 0 ? attr.weight : 80;
                navMeshAgent.Move((blackholeSource.unit.transform.position - transform.position).normalized * (blackholeGravity.Value / targetAttr * Time.deltaTime));
            }
            time += Time.deltaTime;
            var fireRate = blackholeSource.unit.GetComponent<BlackholeAttr>().fireRate;
            // The interval is the source's BlackholeAttr.fireRate and the amount is its
            // Attr.damage. The damage stops as soon as blackholeSource is cleared.
            if (time > fireRate)
            {
                var dmg = blackholeSource.unit.GetComponent<Attr>().damage;
                BattleAgent.Instance.DamageTarget(blackholeSource, host.UnitId, dmg);
                time = 0;
            }
            return host.UnitId.IsDead;
        }


    }

}
