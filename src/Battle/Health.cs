/*
 * Tracks a unit's health and clamps every change into the range zero to maxHealth. ChangeHealth
 * reports the change actually applied, raises a hero or tower HP event through BattleAgent, and
 * returns whether health reached zero.
 */
using UnityEngine;

namespace Battle
{
    public class Health : MonoBehaviour
    {
        public double maxHealth;
        public double health;
        private Unit unit;
        private Attr attr;

        private void Awake()
        {
            unit = GetComponent<Unit>();
            attr = GetComponent<Attr>();
        }

        public bool ChangeHealth(float value, out float realValue)
        {
            // For example, with health 30, max 100 and value -50, the result is -20. So realValue
            // becomes -30, health becomes 0, and the method returns true.
            var result = health + value;
            if (result <= 0)
            {
                realValue =(float) (-health);
                health = 0;
            }
            else if (result >= maxHealth)
            {
                realValue =(float)(maxHealth - health);
                health = maxHealth;
            }
            else
            {
                realValue = value;
                health = result;
            }
            if(unit!=null&&attr!=null)
            {
                if (Util.HasTag(unit.unitTag, UnitTag.Hero))
                {
                    BattleAgent.Instance.DispatchHeroHpChangeEvent(unit.unitTeam, attr.id, (int)health, (int)maxHealth);
                }
                else
                {
                    // Non-hero units raise the tower event only when their pos is zero or above.
                    if (attr.pos >= 0)
                    BattleAgent.Instance.DispatchTowerHpChangeEvent(unit.unitTeam, attr.pos, (int)health, (int)maxHealth);
                }
            }
            return health <= 0;
        }

        public void SetHealth(double value)
        {
            maxHealth = health = value;
        }

        public double GetHealthRation()
        {
            // When maxHealth is 0, double division yields NaN or infinity rather than throwing.
            return health / maxHealth;
        }

        
    }
}
