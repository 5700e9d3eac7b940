/*
 * Adds shield-bound control immunity to a firing enemy. After the normal fire logic each frame,
 * UpdateImmune keeps a two-second ImmuneControl buff active while the Shield still has value. Once
 * the value reaches zero, it hides the shield model and removes the buff for good.
 */
using UnityEngine;

namespace Battle{
    public class Enemy1034Behavior : EnemyFireBehavior
    {


        private Shield shieldSrc;
        private bool isBroken;

        public override void Awake()
        {
            base.Awake();

        }

        public override void Update()
        {
            base.Update();
            UpdateImmune();
        }

        /// <summary>
        /// 免疫感染，一次性，防护值为0后，再也不免疫感染
        /// </summary>
        public void UpdateImmune()
        {
            if (isBroken)
                return;
            // The first call only caches the Shield, so immunity starts one frame later. Without a
            // Shield, the lookup repeats every frame.
            if (shieldSrc == null)
            {
                shieldSrc = host.GetComponent<Shield>();
                return;
            }
            if (shieldSrc != null && shieldSrc.value > 0 && buffMgr != null && !buffMgr.HasBuff(BuffType.ImmuneControl))
            {
                buffMgr.AddBuff(new BuffArgs
                {
                    type = BuffType.ImmuneControl,
                    duration = 2,
                }, null);
            }
            if (shieldSrc != null && shieldSrc.value <= 0)
            {
                isBroken = true;
                // id 1034 uses the monster_34 model, and any other id uses monster_36.
                var goName = attr.id == 1034 ? "monster_34" : "monster_36";
                host.transform.Find(goName + "/shield_m1").gameObject.SetActive(false);
                if (buffMgr != null && buffMgr.HasBuff(BuffType.ImmuneControl))
                {
                    var buff = buffMgr.GetBuff(BuffType.ImmuneControl);
                    buffMgr.RemoveBuff(buff);
                }
                return;
            }
        }
    }
}
