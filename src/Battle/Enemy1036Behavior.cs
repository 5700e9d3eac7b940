/*
 * Runs a shielded airship-bomb enemy each frame: after the pause and stun checks it runs the
 * inherited airship-bomb step, then keeps control immunity while the host's Shield still has
 * value. Once the shield value reaches zero, it hides the shield model, removes any ImmuneControl
 * buff and sets isBroken so the check stops.
 */
using UnityEngine;
using Animancer;

namespace Battle
{
    public class Enemy1036Behavior : AirshipBombBehavior
    {
        private Shield shieldSrc = null;
        private bool isBroken = false;

        public override void Awake() {
            base.Awake();
        }
        private void Update()
        {
            if (base.Pause()) return;
            if (isPause) return;
            if (UpdateStun()) return;
            UpdateAirshipBomb();
            UpdateImmune();
        }
        public void UpdateImmune()
        {
            if (isBroken) return;
            // The first call only caches the Shield component and returns, so immunity begins on
            // the next frame.
            if (shieldSrc == null) {
                shieldSrc = host.GetComponent<Shield>();
                return;
            }
            if (shieldSrc != null && shieldSrc.value > 0f && buffMgr != null && !buffMgr.HasBuff(BuffType.ImmuneControl)) {
                // The 2-second buff is added only when none is present, so it is renewed about
                // every 2 seconds while the shield holds.
                buffMgr.AddBuff(new BuffArgs { type = BuffType.ImmuneControl, duration = 2f }, null, false);
            }
            if (shieldSrc != null && shieldSrc.value <= 0f) {
                isBroken = true;
                // The child path depends on attr.id: 1034 gives "monster_34/shield_m1", and any
                // other id gives "monster_36/shield_m1".
                string monterName = attr.id == 1034 ? "monster_34" : "monster_36";
                host.transform.Find(monterName + "/shield_m1").gameObject.SetActive(false);
                if (buffMgr != null && buffMgr.HasBuff(BuffType.ImmuneControl)) {
                    Buff buff = buffMgr.GetBuff(BuffType.ImmuneControl);
                    buffMgr.RemoveBuff(buff);
                }
            }
        }
    }
}
