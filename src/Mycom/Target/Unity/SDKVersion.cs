/*
 * Exposes the SDK version and build number as static strings.
 */
namespace Mycom.Target.Unity {
    /// <summary> SDK version. </summary>
    public static class SDKVersion {
        public static readonly string Version = "1.2.2";
        public static readonly string Build = "127";
    }
}
