/*
 * Loads a sprite through Addressables for the bound key, shows it on the Image, and releases the
 * previously loaded asset whenever the key changes. A key set before Awake is only stored, and
 * Awake replays it through SpriteKey. A key ending in "]", or any key when SpriteReference has no
 * GUID, is loaded directly by address. Otherwise the key becomes the sub-object name of
 * SpriteReference. OnLoadCompleted applies the result, and ReleaseAsset detaches that handler and
 * frees whichever handle exists.
 */
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Image))]
    public class ImageSpriteWatcher : ComponentWatcher<Image>, INotifyModelChanged
    {
        public AssetReferenceSprite SpriteReference;
        AsyncOperationHandle<Sprite> handle_;
        bool hasAwaked_;
        string spriteKey_;

        private void Awake()
        {
            hasAwaked_ = true;
            if (string.IsNullOrEmpty(spriteKey_)) return;
            var key = spriteKey_;
            // The stored key is cleared first because the setter returns early when the value
            // equals spriteKey_. Without this the replay would load nothing.
            spriteKey_ = null;
            SpriteKey = key;
        }

        public void OnValueChanged(string value)
        {
            SpriteKey = value;
        }

        public string SpriteKey {
            get => spriteKey_;
            set
            {
                // Before Awake the key is only remembered, not loaded.
                if (!hasAwaked_)
                {
                    spriteKey_ = value;
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    // An empty key frees the asset and also hides the Image (sprite null,
                    // component disabled).
                    ReleaseAsset(true);
                    spriteKey_ = value;
                    return;
                }

                // Setting the same key again does not reload.
                if (value == spriteKey_) return;
                ReleaseAsset(false);
                spriteKey_ = value;
                if (string.IsNullOrEmpty(SpriteReference.AssetGUID) || value.EndsWith("]"))
                {
                    handle_ = Addressables.LoadAssetAsync<Sprite>(spriteKey_);
                    handle_.Completed += OnLoadCompleted;
                }
                else
                {
                    SpriteReference.SubObjectName = spriteKey_;
                    SpriteReference.LoadAssetAsync().Completed += OnLoadCompleted;
                }
            }
        }

        void OnLoadCompleted(AsyncOperationHandle<Sprite> handle)
        {
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                Log.Error(transform.GetFullPath() + " load sprite " + spriteKey_ + " fail");
                return;
            }

            Target.sprite = handle.Result;
            // Re-enabled here because an empty key disabled the Image in ReleaseAsset.
            Target.enabled = true;
        }

        void ReleaseAsset(bool disable)
        {
            if (SpriteReference.IsValid())
            {
                var handle = SpriteReference.OperationHandle.Convert<Sprite>();
                // Detaching before release keeps a load that is still running from applying its
                // sprite after the key has changed.
                handle.Completed -= OnLoadCompleted;
                SpriteReference.ReleaseAsset();
            }

            if (handle_.IsValid())
            {
                handle_.Completed -= OnLoadCompleted;
                Addressables.Release(handle_);
                // Resetting to default makes IsValid false, so the handle is not released twice.
                handle_ = default;
            }

            // ReleaseAsset always clears the key, which is why the setter assigns spriteKey_ only
            // after calling it.
            spriteKey_ = null;

            if (disable)
            {
                Target.sprite = null;
                Target.enabled = false;
            }
        }

        void OnDestroy()
        {
            ReleaseAsset(false);
        }
    }
}
