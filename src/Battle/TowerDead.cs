/*
 * On death, switches the parent's first child on and second off, hides this object, sinks the
 * parent to height 0 over 2 seconds, records the tower, plays a ground-level effect and sound, and
 * notifies BattleAgent.
 */
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 防御塔死亡
    /// </summary>
    public class TowerDead : Dead
    {

        public GameObject root;
        public override void DoDead()
        {
            var parent = transform.parent;
            float destroyTime = 2f;
            parent.GetChild(0).gameObject.SetActive(true);
            parent.GetChild(1).gameObject.SetActive(false);
            gameObject.SetActive(false);

            parent.DOMoveY(0, destroyTime);
            UnitMgr.Instance.deadTowers.Add(root.gameObject);
            int towerUid = GetComponent<Attr>().towerUid;
            // Keeps each tower uid listed once even if DoDead runs again.
            if (!UnitMgr.Instance.dieTowers.Contains(towerUid))
            {
                UnitMgr.Instance.dieTowers.Add(towerUid);
            }
            Vector3 position = transform.position;
            position.y = 0;
            EzPool.TrySpawn("towerdie1", position);
            BattleAgent.Instance.TryPlaySound("tower_destroy", position);
            BattleAgent.Instance.DispatchTowerDead();
        }
    }
}
