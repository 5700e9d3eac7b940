/*
 * Drives AddressablesLoader against entries registered with Addressables, stepping the engine by
 * hand to show that async loads complete on a later frame, never inside the call. The
 * constructor's Reset clears the loader's pending requests, and EngineTest resets the engine
 * around each test. The first test walks through a prefab load, instantiate and release, a
 * synchronous miss, an additive scene load and unload, and a Reset that drops queued requests. The
 * other tests cover a load of the wrong asset type and the LoadUIScene component.
 */
using System.Collections.Generic;
using DrareRia;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Asset and scene loading through AddressablesLoader over the Addressables stand-in.</summary>
    public class AssetLoadingTests : EngineTest
    {
        /// <summary>
        /// Runs before any registration, so requests left pending by an earlier test cannot call
        /// back into this one.
        /// </summary>
        public AssetLoadingTests() => AddressablesLoader.Reset();

        [Fact]
        public void LoaderLoadsInstantiatesLoadsASceneAndCancelsWhatIsPending()
        {
            var template = new GameObject("Enemy");
            new GameObject("Body").transform.SetParent(template.transform);
            Addressables.Register("Prefabs/Enemy.prefab", template);
            Assert.Null(GameObject.Find("Enemy"));

            GameObject loaded = null;
            // The callback is queued rather than run, which is why loaded is still null until the
            // Engine.Step below.
            AddressablesLoader.LoadGameObjectAsync("Prefabs/Enemy.prefab", go => loaded = go);
            Assert.Null(loaded);
            Engine.Step();
            // The callback receives the registered template itself; Instantiate then names the
            // copy "Enemy(Clone)" and carries the Body child with it.
            Assert.Same(template, loaded);
            var enemy = Object.Instantiate(loaded);
            Assert.Same(enemy, GameObject.Find("Enemy(Clone)"));
            Assert.NotNull(enemy.transform.Find("Body"));
            AddressablesLoader.ReleaseGameObject(loaded);

            // A missing key still returns an object, named after the key, but GameObject.Find does
            // not reach it.
            var blank = AddressablesLoader.LoadGameObjectSync("Prefabs/Missing.prefab");
            Assert.Equal("Prefabs/Missing.prefab", blank.name);
            Assert.Null(GameObject.Find("Prefabs/Missing.prefab"));

            SceneInstance battle = default;
            // The loaded scene takes the full address as its name, as the assertion below checks.
            AddressablesLoader.LoadSceneAsync("Assets/Scenes/Battle.unity", LoadSceneMode.Additive, s => battle = s);
            Engine.Step();
            Assert.True(battle.Scene.isLoaded);
            Assert.Equal("Assets/Scenes/Battle.unity", battle.Scene.name);
            bool unloaded = false;
            // One step after the unload callback, the SceneInstance's scene is no longer valid.
            AddressablesLoader.UnloadSceneAsync(battle, s => unloaded = true);
            Engine.Step();
            Assert.True(unloaded);
            Assert.False(battle.Scene.IsValid());

            int late = 0;
            AddressablesLoader.LoadGameObjectAsync("Prefabs/Enemy.prefab", go => late++);
            AddressablesLoader.LoadSceneAsync("Assets/Scenes/Shop.unity", LoadSceneMode.Additive, s => late++);
            // Reset comes after both requests are queued: three frames later neither callback has
            // run and the Shop scene was never loaded.
            AddressablesLoader.Reset();
            Engine.Run(3);
            Assert.Equal(0, late);
            Assert.False(SceneManager.GetSceneByName("Assets/Scenes/Shop.unity").IsValid());
        }

        [Fact]
        public void FailedLoadLogsAndNeverCallsBack()
        {
            // The key holds a Sprite, so loading it as a GameObject fails: exactly one error
            // starting "Load UI/Icon failed:" is logged and the callback never runs.
            Addressables.Register("UI/Icon", new Sprite());
            var errors = new List<string>();
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            // Removed in finally so the handler does not outlive this test.
            Application.logMessageReceived += log;
            try
            {
                bool called = false;
                AddressablesLoader.LoadGameObjectAsync("UI/Icon", go => called = true);
                Engine.Run(2);
                Assert.False(called);
                Assert.Single(errors);
                Assert.StartsWith("Load UI/Icon failed:", errors[0]);
            }
            finally { Application.logMessageReceived -= log; }
        }

        [Fact]
        public void LoadUISceneAsksForItsSceneOnce()
        {
            var names = new List<string>();
            System.Action<Scene, LoadSceneMode> onLoaded = (scene, mode) => names.Add(scene.name);
            SceneManager.sceneLoaded += onLoaded;
            try
            {
                // Kept across scene loads; after five frames sceneLoaded has fired once, for
                // UIScene, which is then the active scene.
                var boot = new GameObject("Boot");
                Object.DontDestroyOnLoad(boot);
                boot.AddComponent<LoadUIScene>();
                Engine.Run(5);
                Assert.Equal(new[] { "Assets/Scenes/UIScene.unity" }, names);
                Assert.Equal("Assets/Scenes/UIScene.unity", SceneManager.GetActiveScene().name);
            }
            finally { SceneManager.sceneLoaded -= onLoaded; }
        }
    }
}
