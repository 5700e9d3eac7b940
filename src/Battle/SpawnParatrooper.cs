/*
 * When its unit dies in an active battle mode and its Attr has specCommander set, spawns a pooled
 * "friend_5" unit at the death spot. The new unit's health and damage are scaled from the dead
 * unit's by rate. It is registered with UnitMgr on the dead unit's team and has its behaviour
 * enabled.
 */
using UnityEngine;

namespace Battle
{
    //死亡时掉落伞兵
    public class SpawnParatrooper : MonoBehaviour
    {
        public float rate=0.3f;
        Unit host;
        Attr hostAttr;
        void Awake()
        {
            host = GetComponent<Unit>();
            hostAttr = GetComponent<Attr>();
            host.OnDeadEvent += OnHostDead;
        }

        void OnHostDead(Unit u)
        {
            //空闲和编辑模式不生成
            var mode = Spawner.Instance.BattleMode;
            // Idle and the three edit modes produce nothing.
            if (mode == BattleMode.Idle || mode == BattleMode.EditHero || mode == BattleMode.EditTower || mode == BattleMode.EditTowerMain) 
                return;
            if (!hostAttr.specCommander)
            {
                return;
            }
            var go = EzPool.Spawn("friend_5", host.transform.position);
            var h = go.GetComponent<Health>();
            var hhealth = this.GetComponent<Health>();

            // With maxHealth 200, damage 40 and rate 0.3, the paratrooper gets 60 health and 12
            // damage.
            h.SetHealth(hhealth.maxHealth * rate);
            var attr = go.GetComponent<Attr>();
            attr.damage = hostAttr.damage * rate;
            if(host.unitTeam == UnitTeam.Enemy)
            {
                UnitMgr.Instance.AddEnemy(go);
            }
            else
            {
                UnitMgr.Instance.AddFriend(go);
            }
            // The behaviour is enabled only after the unit has been registered with UnitMgr.
            UnitBehavior ub;
            if (go.TryGetComponent<UnitBehavior>(out ub))
            {
                ub.enabled = true;
            }
        }
    }
}
