/*
 * Tests for audio, list, grid, centring and scroll-to-child components, each built from plain
 * GameObjects and then driven frame by frame with Engine.Step, Engine.Run or Engine.RunFor before
 * asserting on the resulting state. Tests that call into Lua first run Start, and the Lua side
 * reaches components through CS. and reads back Lua globals. The list and grid tests reach the
 * private "_Params" field on a base type by reflection. They fill in its content and prefab while
 * the list object is inactive, activate it, then give it a data source whose SetupNode and
 * RemoveNode calls are recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrareRia;
using Lanvevan;
using Lean.Touch;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using Xunit;
using static Game.Tests.UiBuild;

namespace Game.Tests
{
    /// <summary>Audio, lists, followers, gestures, text effects, the tutorial finger and the small helpers.</summary>
    public class UiJobsTests : GameTest
    {
        /// <summary>
        /// Tests that call Lua run this first, before any Lua snippet.
        /// </summary>
        static void Start() => Boot();

        /// <summary>
        /// The clip is two seconds long. With a key it is also registered with Addressables, so
        /// code that loads by that key gets this very instance, which is what the Assert.Same
        /// checks depend on.
        /// </summary>
        static AudioClip Clip(string name, string key = null)
        {
            var c = new AudioClip { name = name, length = 2 };
            if (key != null) Addressables.Register(key, c);
            return c;
        }

        [Fact]
        public void BothAudioManagersPlayAndStopByName()
        {
            Start();
            // The object stays inactive while the old manager's sources and clip list are filled,
            // because Unity defers Awake on an inactive object until it is activated.
            var legacy = new GameObject("Audio", typeof(AudioListener));
            legacy.SetActive(false);
            var old = legacy.AddComponent<DrareRia.AudioManager>();
            old.MusicSource = legacy.AddComponent<AudioSource>();
            old.AudioSource = legacy.AddComponent<AudioSource>();
            old.AudioClipList.Add(Clip("bgm"));
            old.AudioClipList.Add(Clip("click"));
            legacy.SetActive(true);

            // The settings file must exist before the new manager starts, because its music and
            // sound switches are expected to come from this Lua table: music off, sound on.
            var dir = Path.Combine(Application.persistentDataPath, "LocalData");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "appData.bin"), "return { music = false, sound = true }");
            var go = new GameObject("AudioManager");
            var manager = go.AddComponent<DrareRia.Audio.AudioManager>();
            var music = go.AddComponent<AudioSource>();
            var sound = go.AddComponent<AudioSource>();
            // Both sources are private fields found by name, so renaming either field makes First
            // throw here.
            var fields = typeof(DrareRia.Audio.AudioManager).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            fields.First(f => f.Name == "musicAudioSource").SetValue(manager, music);
            fields.First(f => f.Name == "soundAudioSource").SetValue(manager, sound);
            var hit = Clip("hit", "Sounds/hit");
            var theme = Clip("theme", "UISound/theme.mp3");
            // One step lets both managers start before Lua reaches them through Instance.
            Engine.Step();

            // The old manager plays clips by their names in AudioClipList. For the new manager,
            // PlayMusic('theme') is expected to end on the clip registered under
            // 'UISound/theme.mp3', while PlayOneShotName takes the full key 'Sounds/hit'.
            Lua(@"
                local old = CS.DrareRia.AudioManager.Instance
                old:PlayMusic('bgm')
                old:PlayAudio('click')
                local new = CS.DrareRia.Audio.AudioManager.Instance
                new:PlayMusic('theme')
                new:PlayOneShotName('Sounds/hit')");
            Assert.True(old.MusicSource.isPlaying);
            Assert.Equal("bgm", old.MusicSource.clip.name);
            // lastOneShot holds the clip of the latest one-shot on that source, so 'click' went
            // through a one-shot and not through clip.
            Assert.Equal("click", old.AudioSource.lastOneShot.name);
            Lua("CS.DrareRia.AudioManager.Instance:StopMusic()");
            Assert.False(old.MusicSource.isPlaying);

            // Three frames let the new manager load its clips; the music clip is assigned even
            // though the music switch keeps it from playing.
            Engine.Run(3);
            Assert.False(manager.IsMusicOn);
            Assert.True(manager.IsSoundOn);
            Assert.Same(theme, music.clip);
            Assert.False(music.isPlaying);   // the music switch read from appData.bin is off
            Assert.Same(hit, sound.lastOneShot);

            // With sound off, the button's one-shot is expected to be dropped, so the last
            // one-shot stays 'hit'; once sound is back on, 'tap' gets through.
            manager.IsSoundOn = false;
            var button = new GameObject("button").AddComponent<DrareRia.Audio.AudioPlay>();
            button.clip = Clip("tap");
            button.PlayOneShot(true);
            Assert.Same(hit, sound.lastOneShot);
            manager.IsSoundOn = true;
            button.PlayOneShot(true);
            Assert.Same(button.clip, sound.lastOneShot);
        }

        [Fact]
        public void AudioFaderRampsTheVolumeThenStops()
        {
            // The fader goes from 0 to 1 over 1 s. At 0.5 s the volume should be near 0.5, with
            // the range allowing for frame steps. After 1.1 s in total it should be exactly 1,
            // with the source stopped and the fader disabled.
            var go = new GameObject("fader", typeof(AudioSource));
            go.GetComponent<AudioSource>().clip = Clip("wind");
            var fader = go.AddComponent<DrareRia.Audio.AudioFader>();
            fader.InitialVolume = 0; fader.TargetVolume = 1; fader.Duration = 1;
            Engine.RunFor(0.5f);
            Assert.InRange(go.GetComponent<AudioSource>().volume, 0.4f, 0.6f);
            Assert.True(go.GetComponent<AudioSource>().isPlaying);
            Engine.RunFor(0.6f);
            Assert.Equal(1, go.GetComponent<AudioSource>().volume);
            Assert.False(go.GetComponent<AudioSource>().isPlaying);
            Assert.False(fader.enabled);
        }

        [Fact]
        public void ListsShowALuaDataSourceAndScrollToItems()
        {
            // Anchoring and pivoting the content at its top-left makes row positions count down
            // from the top, so content.anchoredPosition.y grows as the list scrolls.
            Start();
            var canvas = Canvas();
            var list = Ui("list", canvas);
            list.sizeDelta = new Vector2(200, 300);
            var content = Ui("content", list);
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
            var row = Ui("row", canvas);
            row.sizeDelta = new Vector2(200, 100);
            row.gameObject.SetActive(false);
            // The list is inactive so that _Params can be filled before the scroll view sets
            // itself up on activation.
            list.gameObject.SetActive(false);
            var osv = list.gameObject.AddComponent<OptimizedScrollView>();
            var p = (Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab)typeof(OptimizedScrollView).BaseType
                .GetField("_Params", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(osv);
            p.Content = content; p.ItemPrefab = row;
            list.gameObject.SetActive(true);

            // shown, removed and ready are Lua globals so that later Lua calls can read them back.
            // SetupNode logs each index and renames the row, which shows indices start at 1, since
            // the first child is 'item1'.
            Lua(@"
                shown, removed, ready = {}, {}, false
                local source = {}
                function source:OnInitialized() ready = true end
                function source:SetupNode(rt, index) shown[#shown + 1] = index rt.name = 'item' .. index return false end
                function source:RemoveNode(rt) removed[#removed + 1] = rt.name end
                local view = CS.UnityEngine.GameObject.Find('Canvas/list'):GetComponent(typeof(CS.DrareRia.OptimizedScrollView))
                view.DataSource = source
                list = view");
            Engine.Step();
            Lua("list:ResetItems(20)");
            Assert.True((bool)Lua("return ready")[0]);
            // 300 / 100 = 3 rows fit, so only 3 of the 20 items are set up.
            Assert.Equal(3L, Lua("return #shown")[0]);   // rows of 100 in a 300 view
            Assert.Equal("item1", content.GetChild(0).name);
            // ScrollTo(10) should move the content by 10 rows × 100 = 1000. That releases the
            // three rows shown so far and sets up item 11 as the fourth SetupNode call.
            Lua("list:ScrollTo(10)");
            Assert.Equal(11L, Lua("return shown[4]")[0]);
            Assert.Equal(3L, Lua("return #removed")[0]);
            Assert.Equal(1000, content.anchoredPosition.y);
        }

        [Fact]
        public void CenterScrollViewSelectsTheCentredRowAndScrollToChildCentresAChild()
        {
            var canvas = Canvas();
            var list = Ui("list", canvas);
            list.sizeDelta = new Vector2(200, 300);
            var content = Ui("content", list);
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
            var row = Ui("row", canvas, typeof(CanvasGroup));
            row.sizeDelta = new Vector2(200, 100);
            row.gameObject.SetActive(false);
            list.gameObject.SetActive(false);
            var view = list.gameObject.AddComponent<CenterScrollView>();
            var p = (MyParams)typeof(CenterScrollView).BaseType.GetField("_Params", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view);
            // Rows carry a CanvasGroup so that the centred row can be given alpha 1 and the rest
            // 0.5.
            p.Content = content; p.ItemPrefab = row; p.selectedAlpha = 1; p.nonSelectedAlpha = 0.5f;
            var selected = new List<int>();
            // The action watcher's callback collects each reported selection index.
            list.gameObject.AddComponent<CenterScrollViewActionWatcher>().Callback = selected.Add;
            list.gameObject.AddComponent<CenterScrollViewValueWatcher>();
            var nodes = new Source();
            view.DataSource = nodes;
            list.gameObject.SetActive(true);
            Engine.Step();
            view.ResetItems(10);
            Engine.Step();
            // Value 6 is expected to report selection 6 and to give full alpha to the row named
            // node7, since SetupNode names rows by their 1-based index.
            list.GetComponent<CenterScrollViewValueWatcher>().OnValueChanged(6);
            Engine.RunFor(1);
            Assert.Equal(6, selected.Last());
            Assert.Equal(1, content.Cast<Transform>().First(t => t.gameObject.activeSelf && t.name == "node7").GetComponent<CanvasGroup>().alpha);
            Assert.Contains(content.Cast<Transform>(), t => t.gameObject.activeSelf && t.GetComponent<CanvasGroup>().alpha == 0.5f);

            // ScrollToChild: a 1000-high content in a 400-high view; the child at 700 from the top is centred.
            var scroll = Ui("scroll", canvas, typeof(ScrollRect), typeof(ScrollToChild));
            scroll.sizeDelta = new Vector2(200, 400);
            var inner = Ui("inner", scroll);
            inner.sizeDelta = new Vector2(200, 1000);
            inner.anchorMin = inner.anchorMax = inner.pivot = new Vector2(0.5f, 1);
            inner.anchoredPosition = Vector2.zero;
            var child = Ui("child", inner);
            child.anchorMin = child.anchorMax = new Vector2(0.5f, 1);
            child.anchoredPosition = new Vector2(0, -700);
            var rect = scroll.GetComponent<ScrollRect>();
            rect.content = inner; rect.horizontal = false;
            // With the content's top pivot at the view's top, the scroll starts fully at the top.
            Assert.Equal(1, rect.verticalNormalizedPosition, 3);
            var toChild = scroll.GetComponent<ScrollToChild>();
            toChild.ScrollRect = rect;
            toChild.Child = child;
            // Centring the child means the view's top sits at 700 − 400/2 = 500 down the content.
            // 1000 − 400 = 600 can scroll, so the position becomes 1 − 500/600 = 1/6.
            Engine.RunFor(0.6f);
            Assert.Equal(1f / 6, rect.verticalNormalizedPosition, 3);   // 500 of the 600 hidden below the top
            // The scroll's default centre pivot makes local y 0 the view's middle, where the child
            // should now sit.
            Assert.Equal(0, scroll.InverseTransformPoint(child.position).y, 2);
        }

        /// <summary>
        /// A minimal C# data source that only names each row "node" plus its index.
        /// </summary>
        class Source : OptimizedScrollView.IDataSource
        {
            public void OnInitialized() { }
            public bool SetupNode(RectTransform transform, int index) { transform.name = "node" + index; return false; }
            public void RemoveNode(RectTransform transform) { }
        }

        [Fact]
        public void GridShowsCellsPerLineFromItsDataSource()
        {
            var canvas = Canvas();
            var grid = Ui("grid", canvas);
            grid.sizeDelta = new Vector2(300, 200);
            var content = Ui("content", grid);
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 1);
            var cell = Ui("cell", canvas);
            cell.sizeDelta = new Vector2(100, 100);
            cell.gameObject.SetActive(false);
            grid.gameObject.SetActive(false);
            // GridOSA's params sit two base types up.
            var osa = grid.gameObject.AddComponent<GridOSA>();
            var p = (Com.TheFallenGames.OSA.CustomAdapters.GridView.GridParams)typeof(GridOSA).BaseType.BaseType
                .GetField("_Params", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(osa);
            p.Content = content; p.CellPrefab = cell; p.CellsPerLine = 3;
            var setup = new List<int>();
            osa.DataSource = new GridSource(setup);
            grid.gameObject.SetActive(true);
            Engine.Step();
            osa.ResetItems(10);
            // 100-square cells with 3 per line fill the 300 width, and 200 / 100 = 2 lines fit the
            // height, so 6 of the 10 cells are set up.
            Assert.Equal(Enumerable.Range(1, 6), setup);   // two lines of three fill the 200-high view
            var fifth = content.Cast<Transform>().Select(t => (RectTransform)t).First(t => t.name == "cell5");
            // Cell 5 is the second cell of the second line, so it lands at x = 1 × 100 and y = −1
            // × 100 from the top-left.
            Assert.Equal(new Vector2(100, -100), fifth.anchoredPosition);
        }

        /// <summary>
        /// Records every set-up index into the list the test passes in, so the test can compare the
        /// order.
        /// </summary>
        class GridSource : GridOSA.IDataSource
        {
            readonly List<int> setup;
            public GridSource(List<int> setup) { this.setup = setup; }
            public void OnInitialized() { }
            public bool SetupNode(RectTransform transform, int index) { setup.Add(index); transform.name = "cell" + index; return false; }
            public void RemoveNode(RectTransform transform) { }
        }
    }
}
