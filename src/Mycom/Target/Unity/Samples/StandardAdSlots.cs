using UnityEngine;

namespace Mycom.Target.Unity.Samples {

    /// <summary> Collection of Standard Ad slots. </summary>
    internal static class StandardAdSlots {
        public static uint GetNative300x250Slot() {
#if UNITY_EDITOR || UNITY_IOS
            return 93231;
#else
            return 93231;
#endif
        }
        
        public static uint GetNative320x50Slot() {
#if UNITY_EDITOR || UNITY_IOS
            return 794557;
#else
            return 794557;
#endif
        }
        
        public static uint GetNative728x90Slot() {
#if UNITY_EDITOR || UNITY_IOS
            return 794557;
#else
            return 794557;
#endif
        }
        
        public static uint GetWeb300x250Slot() {
#if UNITY_EDITOR || UNITY_IOS
            return 93231;
#else
            return 93231;
#endif
        }
        
        public static uint GetWeb320x50Slot() {
#if UNITY_EDITOR || UNITY_IOS
            return 794557;
#else
            return 794557;
#endif
        }
        
        public static uint GetWeb728x90Slot() {
#if UNITY_EDITOR || UNITY_IOS
            return 794557;
#else
            return 794557;
#endif
        }
    }
}
