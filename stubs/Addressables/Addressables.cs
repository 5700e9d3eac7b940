// Stand-in for the Addressables package's static API (UnityEngine.AddressableAssets.Addressables).
// Asset files are absent: the running program (Lua or a test) registers assets under keys with
// Addressables.Register (stand-in only); a registered GameObject is a template kept out of the
// running scene. A key with nothing registered yields a blank placeholder of the asked type (an
// empty GameObject named after the key, kept out of the scene; a blank Sprite, Material, Texture,
// ScriptableObject...); a key whose registered asset is not of the asked type fails. Scenes load
// as new empty scenes through SceneManager. Operations complete on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public enum AddressablesPlatform { Unknown, Windows, OSX, Linux, PS4, Switch, XboxOne, WebGL, iOS, Android, WindowsUniversal }

    public class InvalidKeyException : Exception
    {
        public object Key { get; }
        public Type Type { get; }
        public InvalidKeyException(object key, Type type, string reason)
            : base($"No asset found for key '{key}' as {type}: {reason}") { Key = key; Type = type; }
    }

    public static class Addressables
    {
        public enum MergeMode { None = 0, UseFirst = 0, Union, Intersection }

        static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();
        static readonly Dictionary<(string, Type), Object> blanks = new Dictionary<(string, Type), Object>();
        static readonly List<Operation> live = new List<Operation>();

        static Addressables() => Engine.Resetting += Clear;

        /// <summary>
        /// Stand-in only: registers an asset under a key (registering more under one key makes a
        /// label; a single load answers the first that fits the asked type). A GameObject, or a
        /// component's GameObject, becomes a template: detached, deactivated, out of the scene.
        /// </summary>
        public static void Register(string key, Object asset)
        {
            if (key == null || asset == null) throw new ArgumentNullException(key == null ? nameof(key) : nameof(asset));
            var go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go != null && go.inScene)
            {
                if (go.transform.parent != null) go.transform.SetParent(null, true);
                if (go.activeInHierarchy) Messages.DeactivateTree(go);
                GameObject.SetSceneRecursive(go, false);
            }
            if (!assets.TryGetValue(key, out var list)) assets[key] = list = new List<Object>();
            if (!list.Contains(asset)) list.Add(asset);
        }

        /// <summary>Forgets every asset and operation (on Engine.Reset).</summary>
        internal static void Clear()
        {
            assets.Clear();
            blanks.Clear();
            live.Clear();
        }

        internal static void Forget(Operation op) => live.Remove(op);

        static AsyncOperationHandle<T> Start<T>(string name, Func<T> work)
        {
            var op = new Operation<T>(name, work);
            live.Add(op);
            return new AsyncOperationHandle<T>(op);
        }

        static string KeyOf(object key) => key is AssetReference r ? r.RuntimeKey?.ToString() : key?.ToString();

        /// <summary>The registered assets under the key that are a T; a blank T when none is registered.</summary>
        static List<T> Find<T>(string key, bool all)
        {
            if (key == null) throw new InvalidKeyException(key, typeof(T), "the key is null");
            if (assets.TryGetValue(key, out var list))
            {
                list.RemoveAll(o => o == null);
                if (list.Count > 0)
                {
                    var found = list.OfType<T>().Take(all ? int.MaxValue : 1).ToList();
                    if (found.Count == 0)
                        throw new InvalidKeyException(key, typeof(T), $"the key holds {list[0].GetType()}");
                    return found;
                }
            }
            return new List<T> { Blank<T>(key) };
        }

        static T Blank<T>(string key)
        {
            var type = typeof(T);
            if (blanks.TryGetValue((key, type), out var b) && b != null) return (T)(object)b;
            Object blank;
            if (type == typeof(GameObject))
            {
                var go = new GameObject(key);
                GameObject.SetSceneRecursive(go, false);
                blank = go;
            }
            else if (type == typeof(Material)) blank = new Material((Shader)null);
            else if (type == typeof(Texture2D)) blank = new Texture2D(1, 1);
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) blank = ScriptableObject.CreateInstance(type);
            else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
                     && type != typeof(Object) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                blank = (Object)Activator.CreateInstance(type, true);
            else throw new InvalidKeyException(key, type, "nothing is registered and the type has no blank");
            blank.name = key;
            blanks[(key, type)] = blank;
            return (T)(object)blank;
        }

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var k = KeyOf(key);
            return Start(k, () => Find<TObject>(k, false)[0]);
        }

        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback)
        {
            var k = KeyOf(key);
            return Start<IList<TObject>>(k, () =>
            {
                var found = Find<TObject>(k, true);
                foreach (var a in found) callback?.Invoke(a);
                return found;
            });
        }

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null, bool instantiateInWorldSpace = false, bool trackHandle = true)
            => Instantiate(KeyOf(key), t => Object.Instantiate(t, parent, instantiateInWorldSpace));

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Vector3 position, Quaternion rotation, Transform parent = null, bool trackHandle = true)
            => Instantiate(KeyOf(key), t => parent == null ? Object.Instantiate(t, position, rotation) : Object.Instantiate(t, position, rotation, parent));

        /// <summary>The instance joins the scene; releasing the operation destroys it.</summary>
        static AsyncOperationHandle<GameObject> Instantiate(string key, Func<GameObject, GameObject> make)
        {
            var handle = Start(key, () => make(Find<GameObject>(key, false)[0]));
            var op = handle.op;
            op.onRelease = () => { if (op.result != null) Object.Destroy(op.result); };
            return handle;
        }

        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode = LoadSceneMode.Single, bool activateOnLoad = true, int priority = 100)
        {
            var k = KeyOf(key);
            if (k == null) return Start<SceneInstance>(k, () => throw new InvalidKeyException(k, typeof(SceneInstance), "the key is null"));
            return Start(k, () => new SceneInstance { Scene = SceneManager.Load(k, loadMode) });
        }

        /// <summary>Unloads the scene and releases the operation that loaded it; fails if it is not loaded.</summary>
        public static AsyncOperationHandle<SceneInstance> UnloadSceneAsync(SceneInstance scene, bool autoReleaseHandle = true)
        {
            return Start(scene.Scene.name ?? "InvalidScene", () =>
            {
                if (!scene.Scene.IsValid()) throw new ArgumentException("The scene is not loaded.");
                SceneManager.Unload(scene.Scene);
                foreach (var op in live.ToList())
                    if (op.ResultObject is SceneInstance s && s.Scene == scene.Scene) op.Release();
                return scene;
            });
        }

        public static void Release(AsyncOperationHandle handle)
        {
            if (!handle.IsValid()) { Debug.LogError("Addressables.Release was called on an invalid handle."); return; }
            handle.op.Release();
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) => Release((AsyncOperationHandle)handle);

        /// <summary>Releases the latest operation whose result is this object.</summary>
        public static void Release<TObject>(TObject obj)
        {
            var op = live.LastOrDefault(o => o.done && ReferenceEquals(o.ResultObject, obj));
            if (op == null) { Debug.LogWarning($"Addressables.Release was called on {obj}, which Addressables did not give."); return; }
            op.Release();
        }

        /// <summary>Destroys an instance made by InstantiateAsync; false for any other object.</summary>
        public static bool ReleaseInstance(GameObject instance)
        {
            var op = live.LastOrDefault(o => o.done && o.onRelease != null && ReferenceEquals(o.ResultObject, instance));
            if (op == null) return false;
            op.Release();
            return true;
        }
    }
}
