using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 掉落物
    /// </summary>
    public class DropItem : MonoBehaviour
    {
        /// <summary>
        /// Gold given when the item drops.
        /// </summary>
        public float gold;//掉落金币
    }
}
