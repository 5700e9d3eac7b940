/*
 * Drives a stationary summoner: apart from the pause, black-hole and stun checks, it only spawns
 * count enemies of type enemyId at its own position every interval seconds and plays a summon
 * sound. The timer starts on enable, so the first wave comes interval seconds after the unit
 * appears.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemyOnlySummonBehavior : BaseBehavior
    {
        public float interval = 5f;
        public int count = 5;
        public int enemyId = 101;
        float lastTime;
        private void OnEnable() {
            lastTime = Time.time;
        }
        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            UpdateSummon();
        }
        public bool UpdateSummon()
        {
            // The comparison is strict. For example, if enabled at t=10 with an interval of 5, the
            // first wave spawns on the first frame after t=15.
            if (lastTime + interval < Time.time) {
                for (int i = 0; i < count; i++) {
                    Spawner.Instance.SpawnEnemy(enemyId, host.transform.position, false);
                }
                lastTime = Time.time;
                BattleAgent.Instance.TryPlaySound("enemy_summon", base.transform.position);
                return true;
            }
            return false;
        }

    }
}
