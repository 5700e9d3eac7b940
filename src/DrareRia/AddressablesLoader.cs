/*
 * Loads GameObjects, GameObject lists and scenes through Addressables and reports each result
 * through a callback, logging failures instead of calling back. Each async load or unload is
 * wrapped in a CancelableOperationHandle, which adds itself to the static CancelableRegistry and
 * removes itself when its operation completes, so the registry holds only operations still in
 * flight. Reset cancels those: their callbacks are detached so they never fire, and their handles
 * are released. The synchronous load and ReleaseGameObject do not use the registry.
 */
using System;
using System.Collections.Generic;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace DrareRia
{
    public static class AddressablesLoader
    {
        private interface ICancelable
        {
            void Cancel();
        }

        /// <summary>
        /// Wraps one operation handle and records each callback attached through it, so Cancel can
        /// detach exactly those callbacks before releasing the handle.
        /// </summary>
        private class CancelableOperationHandle<T> : ICancelable
        {
            private readonly AsyncOperationHandle<T> handle_;
            private readonly HashSet<Action<AsyncOperationHandle<T>>> completed_ = new HashSet<Action<AsyncOperationHandle<T>>>();

            public CancelableOperationHandle(AsyncOperationHandle<T> handle)
            {
                handle_ = handle;
                CancelableRegistry.Add(this);
                // Subscribed first, so the wrapper leaves the registry when the operation
                // completes; Cancel detaches this handler too, which keeps Reset's loop from
                // changing the registry while iterating it.
                Completed += (a) => CancelableRegistry.Remove(this);
            }

            public event Action<AsyncOperationHandle<T>> Completed
            {
                add
                {
                    // The set rejects a delegate that is already attached, so a duplicate
                    // subscription is not forwarded to the handle twice.
                    if (completed_.Add(value))
                    {
                        // The handle is a struct in a readonly field; subscribing through a local
                        // copy still reaches the same operation.
                        AsyncOperationHandle<T> a = handle_;
                        a.Completed += value;
                    }
                }
                remove
                {
                    if (completed_.Remove(value))
                    {
                        AsyncOperationHandle<T> a = handle_;
                        a.Completed -= value;
                    }
                }
            }

            public void Cancel()
            {
                foreach (var item in completed_)
                {
                    AsyncOperationHandle<T> a = handle_;
                    a.Completed -= item;
                }
                completed_.Clear();
                // Detaching before releasing means a canceled operation never reaches its
                // callbacks, and this handle's reference to the result is dropped.
                Addressables.Release(handle_);
            }
        }

        static private readonly HashSet<ICancelable> CancelableRegistry = new HashSet<ICancelable>();

        /// <summary>
        /// Only operations that have not completed are still registered, so this stops pending
        /// loads and unloads and leaves finished ones and their loaded objects alone.
        /// </summary>
        static public void Reset()
        {
            foreach (var item in CancelableRegistry)
            {
                item.Cancel();
            }
            CancelableRegistry.Clear();
        }

        static public void LoadGameObjectAsync(string key, Action<UnityEngine.GameObject> callback)
        {
            var handle = Addressables.LoadAssetAsync<UnityEngine.GameObject>(key).ToCancelable();
            handle.Completed += (a) =>
            {
                if (a.Status == AsyncOperationStatus.Succeeded)
                {
                    callback?.Invoke(a.Result);
                }
                else
                {
                    Log.Error($"Load {key} failed: {a.OperationException}");
                }
            };
        }

        /// <summary>
        /// Blocks until the load finishes and returns the result; the handle is never registered,
        /// so Reset does not touch it.
        /// </summary>
        static public UnityEngine.GameObject LoadGameObjectSync(string key)
        {
            var handle = Addressables.LoadAssetAsync<UnityEngine.GameObject>(key);
            return handle.WaitForCompletion();
        }

        static public void LoadGameObjectsAsync(string key, Action<IList<UnityEngine.GameObject>> callback)
        {
            // The per-asset callback does nothing; results arrive only as the whole list in
            // Completed.
            var handle = Addressables.LoadAssetsAsync<UnityEngine.GameObject>(key, (a) => { }).ToCancelable();
            handle.Completed += (a) =>
            {
                if (a.Status == AsyncOperationStatus.Succeeded)
                {
                    callback?.Invoke(a.Result);
                }
                else
                {
                    Log.Error($"Load {key} failed: {a.OperationException}");
                }
            };
        }

        /// <summary>
        /// The async load handles are not released on success, so a loaded asset stays referenced
        /// until it is passed here.
        /// </summary>
        static public void ReleaseGameObject(UnityEngine.GameObject gameObject)
        {
            Addressables.Release(gameObject);
        }

        static public void LoadSceneAsync(string key, LoadSceneMode mode, Action<SceneInstance> callback)
        {
            var handle = Addressables.LoadSceneAsync(key, mode).ToCancelable();
            handle.Completed += (a) =>
            {
                if (a.Status == AsyncOperationStatus.Succeeded)
                {
                    callback?.Invoke(a.Result);
                }
                else
                {
                    Log.Error($"Load {key} failed: {a.OperationException}");
                }
            };
        }

        static public void UnloadSceneAsync(SceneInstance sceneInstance, Action<SceneInstance> callback)
        {
            var handle = Addressables.UnloadSceneAsync(sceneInstance).ToCancelable();
            handle.Completed += (a) =>
            {
                if (a.Status == AsyncOperationStatus.Succeeded)
                {
                    callback?.Invoke(a.Result);
                }
                else
                {
                    Log.Error($"UnloadScene {sceneInstance.Scene.name} failed: {a.OperationException}");
                }
            };
        }

        /// <summary>
        /// Creating the wrapper is what registers the handle with CancelableRegistry.
        /// </summary>
        static private CancelableOperationHandle<T> ToCancelable<T>(this AsyncOperationHandle<T> handle)
        {
            return new CancelableOperationHandle<T>(handle);
        }
    }
}
