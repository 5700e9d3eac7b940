/*
 * Spawns a shield hit effect: the big variant for big weapons, with hitSkinName appended to the
 * name, placed at the world origin and turned toward the hit position.
 */
using UnityEngine;
using Battle;

namespace Battle
{
    /// <summary>
    /// 护盾
    /// </summary>
    public class ForceField : MonoBehaviour
    {

        public float forceFieldRate;

        [Header("护盾击中特效皮肤效果")]
        public string hitSkinName = string.Empty;

        public void OnHit(Vector3 position, bool bigWeapon)
        {
            var particle = "shield_hit1";
            if (bigWeapon)
            {
                particle = "shield_hit2";
            }

            particle += hitSkinName;

            EzPool.TrySpawn(particle, Vector3.zero, Quaternion.LookRotation(position));
        }
    }
}
