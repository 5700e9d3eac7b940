using UnityEngine;

namespace Mycom.Target.Unity.Samples {

    /// <summary> Collection of Fullscreen slot ids. </summary>
    internal static class FullscreenSlots {

        public static uint GetImageSlotId() {
#if UNITY_EDITOR || UNITY_IOS
            return 6481;
#else
            return 6481;
#endif
        }

        public static uint GetPromoSlotId() {
#if UNITY_EDITOR || UNITY_IOS
            return 6896;
#else
            return 6896;
#endif
        }

        public static uint GetPromoVideoSlotId() {
#if UNITY_EDITOR || UNITY_IOS
            return 10138;
#else
            return 10138;
#endif
        }

        public static uint GetVideoStyleSlotId() {
#if UNITY_EDITOR || UNITY_IOS
            return 38837;
#else
            return 38837;
#endif
        }
    }
}
