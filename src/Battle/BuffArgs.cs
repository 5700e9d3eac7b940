using UnityEngine;

namespace Battle
{
    /// <summary>
    /// buff参数
    /// </summary>
    public class BuffArgs
    {
        /// <summary>
        /// buff 类型
        /// </summary>
        public BuffType type;
        /// <summary>
        /// buff持续时间
        /// </summary>
        public float duration;
        /// <summary>
        /// buff数值
        /// </summary>
        public float value;
        /// <summary>
        /// buff执行的间隔
        /// </summary>
        public float updateInterval;
        /// <summary>
        /// 值1
        /// </summary>
        public float value1;
        /// <summary>
        /// 最大堆叠数
        /// </summary>
        public int maxStack;
        /// <summary>
        /// 附加的参数，传递的可变结构
        /// </summary>
        public object args;
        /// <summary>
        /// 法线方向
        /// </summary>
        public Vector3 normal;
    }
}
