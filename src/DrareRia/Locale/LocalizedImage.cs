/*
 * Loads the sprite for a localized key through Addressables and sets it on the object's Image. The
 * Key setter drops the previous load before it starts the next one, and OnDestroy drops the last,
 * so the component holds at most one load handle.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

namespace DrareRia.Locale
{
    /// <summary>
    /// Shows on its Image the sprite whose address is the string of Key in the current language,
    /// releasing the previous load.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Image))]
    public class LocalizedImage : MonoBehaviour
    {
        private string key_;
        private AsyncOperationHandle<Sprite> handle_;

        public string Key
        {
            get => key_;
            set
            {
                if (value == key_) return;
                key_ = value;
                Release();
                // A null or empty key only drops the load, and the Image keeps the last sprite it
                // showed.
                if (string.IsNullOrEmpty(value)) return;
                // The address is the key's string in the current language, or the key itself when
                // the language has no string for it.
                handle_ = Addressables.LoadAssetAsync<Sprite>(Localization.Get(value));
                handle_.Completed += OnLoadCompleted;
            }
        }

        private void OnLoadCompleted(AsyncOperationHandle<Sprite> handle)
        {
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                Log.Error(transform.GetFullPath() + " load localized sprite " + key_ + " fail");
                return;
            }
            GetComponent<Image>().sprite = handle.Result;
        }

        private void Release()
        {
            if (handle_.IsValid())
            {
                handle_.Completed -= OnLoadCompleted;
                Addressables.Release(handle_);
                // Resetting the handle to default makes IsValid false, so a second Release does
                // nothing, e.g. one from OnDestroy after Key was cleared.
                handle_ = default;
            }
        }

        private void OnDestroy()
        {
            Release();
        }
    }
}
