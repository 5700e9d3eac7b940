/*
 * Inspector-set tuning numbers for this game; the manager reads them from its own GameObject for
 * ball speed, type odds and the aim-line point limit.
 */
using UnityEngine;

namespace BattleBrick
{
    public class BattleBrickAttr : MonoBehaviour
    {
        public int m_ballStartNum = 1;
        public int m_purplePara;
        public int m_redExtraKill;
        public int m_redPara;
        public int m_tipsAngle;

        public int m_greenPara;

        public int m_ballSpeed;
    }
}
