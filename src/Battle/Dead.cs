using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 死亡
    /// </summary>
    public class Dead : MonoBehaviour
    {
        /// <summary>
        /// 死亡
        /// </summary>
        public virtual void DoDead()
        {
        }
    }
}
