/*
 * When its unit dies, casts a ray straight down up to 1000 units against the Ground layer. On a
 * hit, it spawns a pooled poison cloud at the hit point, registers it as an enemy, and starts it
 * with the unit's damage and lifeTime. Nothing spawns if the ray misses.
 */
using UnityEngine;

namespace Battle
{
    //死亡时毒气
    public class SpawnPoisonOnDead : MonoBehaviour
    {
        public float lifeTime;
        private int groundLayerMask;
        void Awake()
        {
            this.GetComponent<Unit>().OnDeadEvent += OnHostDead;
            groundLayerMask = LayerMask.GetMask("Ground");
        }

        void OnHostDead(Unit u)
        {
            RaycastHit raycastHit;
            if (Physics.Raycast(new Ray(this.transform.position, Vector3.down), out raycastHit, 1000, groundLayerMask))
            {
                var attr = this.GetComponent<Attr>();
                // Init runs inside the spawn callback, so the cloud's owner, damage and lifetime
                // are set as soon as it exists; the cloud is added as an enemy whatever the dead
                // unit's team.
                EzPool.TrySpawn("enemy_poison", raycastHit.point, (go) =>
                {
                    var poison = go.GetComponent<Poison>();

                    UnitMgr.Instance.AddEnemy(go);
                    poison.Init(this.GetComponent<Unit>().UnitId, attr.damage, this.lifeTime);
                }, true);

                //冰甲
                if (attr.id == 1032)
                {
                    EzPool.TrySpawn("skill_frozen2", raycastHit.point);
                }
            }
        
        }
    }
}
