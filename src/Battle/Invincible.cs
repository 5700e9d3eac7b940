/*
 * Runs a repeating invincibility cycle once duration is positive: invincible for duration seconds,
 * vulnerable for cd seconds, then invincible again. It works through BuffMgr's invincible counter
 * and a material swap. lastTime starts at -999, so unless duration plus cd exceeds that gap, the
 * first cycle starts immediately. Edit modes skip it, and disabling ends any active phase and
 * resets the component to disabled.
 */
using UnityEngine;

namespace Battle
{
    //无敌
    public class Invincible : ResetMono
    {
        public float duration;
        public float cd;

        float lastTime;
        bool applied;
        public override void Reset()
        {
            duration = 0;
            lastTime = -999;
            enabled = false;
        }

        private void OnDisable()
        {
            StopInvicible();
            this.Reset();
        }

        void Update()
        {
            switch (Spawner.Instance.BattleMode)
            {
                //示意模式不生效
                case BattleMode.EditTower:
                case BattleMode.EditHero:
                case BattleMode.EditTowerMain:
                    return;
            }

            if (duration <= 0)
            {
                //没有无敌时间
                return;
            }

            // With duration 2 and cd 3, it stays invincible from 0 to 2 seconds after
            // StartInvicible, is off from 2 to 5, and restarts at 5.
            float time = Time.time - lastTime;
            if (time >= duration + cd)
            {
                StartInvicible();
            }
            else if (time >= duration)
            {
                // StopInvicible is reached on every frame of the off phase, but bm.invincible drops
                // by one only on the first of those frames.
                StopInvicible();
            }
        }

        void StartInvicible()
        {
            lastTime = Time.time;
            applied = true;
            var bm = this.gameObject.RequireComponent<BuffMgr>();
            bm.ReplaceMat("Invincible");
            bm.invincible++;
        }

        void StopInvicible()
        {
            // applied ensures each increment from StartInvicible is matched by exactly one
            // decrement, keeping BuffMgr.invincible balanced.
            if (!applied)
                return;
            applied = false;
            var bm = this.gameObject.RequireComponent<BuffMgr>();
            bm.ResetMat();
            bm.invincible--;
        }
    }
}
