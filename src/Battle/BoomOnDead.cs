/*
 * When its host dies, deals attr.damage × damageRate to every Friend-team land unit within
 * exploseRange (for example 40 × 0.5 = 20 each), then spawns the commitsuicide2 effect where the
 * host died. The handler is attached to OnDeadEvent in Awake.
 */
using UnityEngine;

namespace Battle{
    public class BoomOnDead : MonoBehaviour
    {
        public float damageRate = 0.5f;
        public float exploseRange = 3f;
        Unit host;
        Attr attr;
        void Awake()
        {
            host = GetComponent<Unit>();
            attr = GetComponent<Attr>();
            host.OnDeadEvent += OnHostDead;
        }
        private void OnHostDead(Unit u)
        {
            var pos = transform.position;
            foreach (var unit in UnitMgr.Instance.FindUnits(UnitTeam.Friend, UnitTag.Land, TargetRule.None, exploseRange, transform.position))
            {
                BattleAgent.Instance.DamageTarget(host.UnitId, unit, attr.damage * damageRate);
            }
            EzPool.TrySpawn("commitsuicide2", pos);
        }
    }
}
