// Stand-in for the Addressables package's asset references (AssetReference, AssetReferenceT<T>,
// AssetReferenceSprite): a serialized GUID, and optionally a sub-object name, that load through
// Addressables under the key "GUID" or "GUID[SubObjectName]". One load at a time per reference.
// The hidden parameterless constructors let Instantiate copy a reference held in a component.
using System;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    [Serializable]
    public class AssetReference
    {
        [SerializeField] string m_AssetGUID = "";
        [SerializeField] string m_SubObjectName;
        [NonSerialized] AsyncOperationHandle handle;

        public AssetReference() { }
        public AssetReference(string guid) { m_AssetGUID = guid ?? ""; }

        public virtual string AssetGUID => m_AssetGUID;
        public virtual string SubObjectName { get => m_SubObjectName; set => m_SubObjectName = value; }
        public virtual object RuntimeKey => string.IsNullOrEmpty(m_SubObjectName) ? m_AssetGUID : $"{m_AssetGUID}[{m_SubObjectName}]";
        public AsyncOperationHandle OperationHandle => handle;
        public virtual bool IsValid() => handle.IsValid();

        /// <summary>A second load before ReleaseAsset is an error and answers the first load.</summary>
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            if (handle.IsValid())
            {
                Debug.LogError($"Attempting to load AssetReference that has already been loaded. Handle is exposed through getter OperationHandle");
                return handle.Convert<TObject>();
            }
            var h = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            handle = h;
            return h;
        }

        public virtual void ReleaseAsset()
        {
            if (!handle.IsValid())
            {
                Debug.LogWarning("Cannot release a null or unloaded asset.");
                return;
            }
            Addressables.Release(handle);
            handle = default;
        }
    }

    [Serializable]
    public class AssetReferenceT<TObject> : AssetReference where TObject : Object
    {
        public AssetReferenceT() { }
        public AssetReferenceT(string guid) : base(guid) { }
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync() => LoadAssetAsync<TObject>();
    }

    [Serializable]
    public class AssetReferenceSprite : AssetReferenceT<Sprite>
    {
        public AssetReferenceSprite() { }
        public AssetReferenceSprite(string guid) : base(guid) { }
    }
}
