/*
 * Reads a string entry from the Android application's manifest meta-data through JNI, returning an
 * empty string whenever any step throws, for example when the meta-data bundle is null.
 */
using UnityEngine;

namespace DrareRia
{
    public static class AndroidMetaData
    {
        public static string GetMetaData(string key)
        {
            try
            {
                return GetMetaDataUnsafe(key);
            }
            catch (System.Exception ex)
            {
                Log.Error(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Walks from UnityPlayer's current activity to its PackageManager, requests this package's
        /// ApplicationInfo with the GET_META_DATA flag so the metaData bundle is filled in, then
        /// calls getString(key) on that bundle.
        /// </summary>
        private static string GetMetaDataUnsafe(string key)
        {
            AndroidJavaClass alass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = alass.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
            string packageName = currentActivity.Call<string>("getPackageName");
            int flagGetMetaData = packageManager.GetStatic<int>("GET_META_DATA");
            AndroidJavaObject appInfo = packageManager.Call<AndroidJavaObject>("getApplicationInfo", packageName, flagGetMetaData);
            AndroidJavaObject metaData = appInfo.Get<AndroidJavaObject>("metaData");
            return metaData.Call<string>("getString", key);
        }
    }
}
