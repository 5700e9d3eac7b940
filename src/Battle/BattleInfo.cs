/*
 * Holds a battle-wide heal rate and air damage value.
 */
using table;
using UnityEngine;

namespace Battle
{
    public class BattleInfo
    {
        public float healRate;

        public float airDamage;

    }
}
