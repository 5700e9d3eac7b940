/*
 * When its unit dies, spawns spawnCount enemies of type spawnId at the death position through
 * Spawner, whatever team the dead unit was on.
 */
using Animancer;
using UnityEngine;


namespace Battle
{
    //死亡时生成
    public class SpawnOnDead : MonoBehaviour
    {
        public int spawnCount = 1;
        public int spawnId;

        void Awake()
        {
            this.GetComponent<Unit>().OnDeadEvent += OnHostDead;
        }

        void OnHostDead(Unit u)
        {
            for (int i = 0; i < this.spawnCount; ++i)
            {
                Spawner.Instance.SpawnEnemy(this.spawnId, u.transform.position);
            }
        }
    }
}
