/*
 * Ties control immunity to the host's shield. Each frame, while the host's Shield value is above
 * zero an ImmuneControl buff is added if it is missing, and once the value reaches zero or below
 * that buff is removed.
 */
using UnityEngine;

namespace Battle
{
    public class Enemy1034Weapon : Weapon
    {
        private Shield shieldSrc;
        private BuffMgr buffMgr;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Both components are read once per enable; if either is absent, Update does nothing.
            shieldSrc = host.gameObject.GetComponent<Shield>();
            buffMgr = host.gameObject.GetComponent<BuffMgr>();
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public void Update()
        {
            if (shieldSrc != null && shieldSrc.value > 0 && buffMgr != null && !buffMgr.HasBuff(BuffType.ImmuneControl))
            {
                buffMgr.AddBuff(new BuffArgs {type = BuffType.ImmuneControl});
            }

            if (shieldSrc != null && shieldSrc.value <= 0 && buffMgr != null && buffMgr.HasBuff(BuffType.ImmuneControl))
            {
                var buff1 = buffMgr.GetBuff(BuffType.ImmuneControl);
                buffMgr.RemoveBuff(buff1);
            }
        }
    }
}
