/*
 * Drives a ranged enemy that also summons: every interval seconds it spawns count copies of
 * enemyId at its position and plays a sound. On that frame UpdateSummon returns true, which skips
 * the fire and move steps; on other frames it fires or walks as EnemyFireBehavior does.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    public class EnemySummonBehavior : EnemyFireBehavior
    {
        public float interval = 5f;
        public int count = 5;
        public int enemyId = 101;
        float lastTime;
        private void OnEnable() {
            lastTime = Time.time;
        }

        public override void Update()
        {
            if (base.Pause()) return;
            if (UpdateBlackHoleTraction()) return;
            if (UpdateStun()) return;
            if (UpdateSummon()) return;
            if (UpdateEnemyFire()) return;
            UpdateEnemyMove();
        }
        public bool UpdateSummon()
        {
            if (lastTime + interval < Time.time) {
                for (int i = 0; i < count; i++) {
                    Spawner.Instance.SpawnEnemy(enemyId, host.transform.position, false);
                }
                // The timer restarts from the current time rather than from lastTime plus
                // interval, so a late frame pushes later waves back too.
                lastTime = Time.time;
                BattleAgent.Instance.TryPlaySound("enemy_summon", base.transform.position);
                return true;
            }
            return false;
        }

    }
}
