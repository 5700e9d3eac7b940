/*
 * Explosive shell weapon whose commander-mode damage grows with the number of tagged units its
 * previous explosion hit. Bomb counts the distinct tagged units in the blast and stores that count
 * in hitCount. DamageTarget turns the count into a multiplier, and the turret color blends from
 * startColor toward endColor by the same count. Each new shell and each disable reset the color.
 */
using System.Collections.Generic;
using Battle;
using UnityEngine;

namespace Battle
{
    public class Weapon109 : ParabolaWeapon
    {
        public float damageIncRate;
        public Color startColor = new Color(255 / 255f, 240 / 255f, 110 / 255f);
        public Color endColor = Color.red;
        public float maxDamageInc = 10;
        Material colorMat;
        int hitCount;
        protected override void Awake()
        {
            base.Awake();
            var go = Util.FindObject(this.transform.parent.gameObject, "color");
            if (go != null)
            {
                this.colorMat = go.GetComponent<Renderer>().material;
            }
        }

        private void OnDisable()
        {
            // hitCount is cleared only here, so the bonus carries from blast to blast while the
            // weapon stays enabled.
            this.hitCount = 0;
            if (this.colorMat != null) this.colorMat.SetColor(UnitView._Color, this.startColor);
        }

        protected override void SpawnBullet(Transform outter, Quaternion rotate)
        {
            base.SpawnBullet(outter, rotate);
            if (this.colorMat != null) this.colorMat.SetColor(UnitView._Color, this.startColor);
        }

        protected override void Bomb(Vector3 center, float? exploseRangeArgs = null)
        {
            float range = exploseRangeArgs ?? weaponAttr.exploseRange;
            int count = Physics.OverlapSphereNonAlloc(center, range, colliders, bulletLayerMask);

            var cAdd = 0;
            var firstTarget = new List<Unit>();

            for (int i = 0; i < count && i < colliders.Length; i++)
            {
                var unit = colliders[i].GetComponentInParent<Unit>();
                if (unit != null && !firstTarget.Contains(unit) && Util.HasTag(unit.unitTag, targetTag))
                {
                    firstTarget.Add(unit);
                    this.HitUnit(unit);
                    cAdd++;
                }
            }
            // The count is stored after the loop, so anything reading hitCount during this blast's
            // hits still sees the previous blast's count. A blast that hits nothing sets it to 0.
            this.hitCount = cAdd;
            if (attr.specCommander && this.colorMat != null)
            {
                // Example: 5 units and maxDamageInc 10 give a blend of 0.5; Color.Lerp clamps any
                // value above 1.
                this.colorMat.SetColor(UnitView._Color, Color.Lerp(this.startColor, this.endColor, this.hitCount / this.maxDamageInc));
            }
        }

        public override void DamageTarget(UnitId unit)
        {
            // A positive damageRate scales the unit's damage; otherwise the weapon's own flat
            // damage is used.
            var dps = weaponAttr.damageRate > 0 ? attr.damage * weaponAttr.damageRate : weaponAttr.damage;
            dps *= attr.attack;
            if (attr.specCommander && damageIncRate > 0)
            {
                // Example: damageIncRate 0.1 and hitCount 3 multiply damage by 1.3.
                dps *= 1 + damageIncRate * this.hitCount;
            }
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, dps);
        }
    }
}
