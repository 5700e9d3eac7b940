using UnityEngine;

namespace Battle
{
	/// <summary>
    /// 捕俘类特例
    /// </summary>
	public class UnitBehavior : ResetMono
    {
        /// <summary>
        /// 是否暂停
        /// </summary>
		[System.NonSerialized]
        public bool isPause = false;

        /// <summary>
        /// ResetMono重载
        /// </summary>
		public override void Reset()
        {
            // Pool reuse clears the pause flag so a respawned unit is not left paused.
            isPause = false;
        }
    }
}
