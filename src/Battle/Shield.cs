/*
 * Holds a unit's shield points and shows a pooled shield effect through SpawnBuff. OnEnable spawns
 * the effect, and Init, AddShield and SetShield change the points and toggle the effect. Update
 * regenerates points once per second, and OnDisable removes the effect and zeroes the shield.
 */
using System;
using UnityEngine;

namespace Battle
{
    public class Shield : MonoBehaviour
    {
        private SpawnBuff spawnBuff = new SpawnBuff();

        public float value;
        public float maxValue;
        public float recover;
        private float t;
        public bool isFind;
        private Attr attr;

        private void OnEnable()
        {
            attr = GetComponent<Attr>();
            spawnBuff.isFind = isFind;
            var view = GetComponent<UnitView>();
            //1034shengjiguai1层 1036shengjiguai2层
            if (attr.id != 1034 && attr.id != 1036)
            {
                spawnBuff.Spawn("shield_" + view.size, transform);
            }
        }

        private void OnDisable()
        {
            spawnBuff.Despawn();
            value = 0;
            
            BattleAgent.Instance.TryPlaySound("enemy_shield_destroy", transform.position);
        }

        public void Init(float v, float recoverV)
        {
            t = 0;
            // Replacing a shield that still has points with a new one fires the shield-broken
            // event first.
            if (value > 0 && v > 0)
            {
                GetComponent<Unit>().DispatchShieldBroken();
            }

            value = maxValue = v;
            recover = recoverV;
            spawnBuff.SetActive(value > 0);
        }

        public void AddShield(float v)
        {
            maxValue += v;
            // With value 30 and max 50, adding 20 gives max 70 and value 50.
            value = Mathf.Min(value + v, maxValue);
            spawnBuff.SetActive(value > 0);
        }

        public void SetShield(float v)
        {
            value = Math.Max(0, v);
            // Without a spawned effect object, the broken event is not fired.
            if (spawnBuff.gameObject != null)
            {
                if (value <= 0)
                {
                    GetComponent<Unit>().DispatchShieldBroken();
                }

                spawnBuff.gameObject.SetActive(value > 0);
            }
        }

        private void Update()
        {
            // A full or empty shield does not regenerate, so a shield at 0 stays at 0 until Init,
            // AddShield or SetShield raises it; with recover 5, value 48 and max 50, one second
            // brings it to 50.
            if (value >= maxValue || value <= 0)
            {
                return;
            }

            t += Time.deltaTime;
            if (t >= 1f)
            {
                value += recover;
                if (value > maxValue)
                {
                    value = maxValue;
                }

                t = 0;
            }
        }
    }
}
