// Stand-in for the myTarget ads SDK (Mycom.Target.Unity.Ads): the types that src/Mycom and the xLua
// wrappers MycomTargetUnityAdsCustomParamsWrap, ...GenderEnumWrap and ...MyTargetView.AdSizeWrap name.
// No ad network here: CustomParams keeps the targeting values that are set and gives them back.
using System.Collections.Generic;

namespace Mycom.Target.Unity.Ads
{
    public enum GenderEnum { Unspecified = -1, Unknown = 0, Male = 1, Female = 2 }

    public class MyTargetView
    {
        public enum AdSize { Size320x50, Size300x250, Size728x90 }
    }

    /// <summary>Targeting values for an ad request.</summary>
    public class CustomParams
    {
        readonly Dictionary<string, string> custom = new Dictionary<string, string>();

        public uint? Age { get; set; }
        public string Email { get; set; }
        public string[] Emails { get; set; }
        public GenderEnum Gender { get; set; } = GenderEnum.Unspecified;
        public uint? IcqId { get; set; }
        public uint[] IcqIds { get; set; }
        public string Lang { get; set; }
        public string MrgsAppId { get; set; }
        public string MrgsId { get; set; }
        public string MrgsUserId { get; set; }
        public string OkId { get; set; }
        public string[] OkIds { get; set; }
        public string VkId { get; set; }
        public string[] VkIds { get; set; }
        public string CustomUserId { get; set; }
        public string[] CustomUserIds { get; set; }

        /// <summary>A null value removes the key.</summary>
        public void SetCustomParam(string key, string value)
        {
            if (value == null) custom.Remove(key);
            else custom[key] = value;
        }

        public string GetCustomParam(string key) => custom.TryGetValue(key, out var v) ? v : null;
    }
}
