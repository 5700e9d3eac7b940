/*
 * Turns a unit's damage stat into periodic shield gain for its team, outside idle and editing
 * modes. Each frame it adds elapsed time to a timer, and when the timer reaches the config's
 * ShieldRate it dispatches an amount through BattleAgent and restarts. Reset clears the tuning
 * fields.
 */
using UnityEngine;

namespace Battle
{
    public class TowerForceField : ResetMono
    {
        public float forceFieldMax;
        public float forceFieldSkill;
        public float forceFieldInitValue;
        public float forceField;

        public float forceFieldRate;

        public float forceFieldRegenSpeed;

        private float t;

        private Unit unit;
        private Attr attr;

        private void Awake()
        {
            unit = GetComponent<Unit>();
            attr = GetComponent<Attr>();
        }

        /// <summary>
        /// Leaves forceField and the timer untouched.
        /// </summary>
        public override void Reset()
        {
            forceFieldMax = 0;
            forceFieldSkill = 0;
            forceFieldInitValue = 0;
            forceFieldRate = 0;
            forceFieldRegenSpeed = 0;
        }

        // Update is called once per frame
        void Update()
        {
            switch (Spawner.Instance.BattleMode)
            {
                case BattleMode.Idle:
                case BattleMode.EditTower:
                case BattleMode.EditHero:
                case BattleMode.EditTowerMain:
                    break;
                default:
                    // Units without positive damage accumulate no time.
                    if (attr.damage <= 0)
                        break;
                    
                    t += Time.deltaTime;
                    var cd = table.Config.Instance.GetCommon().ShieldRate;
                    if (t >= cd)
                    {
                        // Gain is damage / 10 per second of cd, raised by the regen speed: damage
                        // 50, cd 2 and regen 0.5 give 5 * 2 * 1.5 = 15.
                        BattleAgent.Instance.DispatchShieldChange(unit.unitTeam, attr.damage / 10f  * cd * (1+forceFieldRegenSpeed));
                        // Reset to zero rather than reduced by cd, so any overshoot from a long
                        // frame is dropped.
                        t = 0;
                    }
                    break;
            }
        }
    }
}
