/*
 * Tests for watcher components fed values from Lua or from C#, and for pointer, click and hold
 * watchers driven by simulated Input through an EventSystem. Each test builds its scene with
 * UiBuild and advances frames with Engine.Step or Engine.RunFor before asserting. Lua callbacks
 * append to a global log table, which is read back in order. UiBuild is imported with using
 * static, so both test classes share its canvas and element builders.
 */
using System;
using System.IO;
using System.Linq;
using DrareRia;
using DrareRia.MVVM.Watcher;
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
    /// <summary>The UI side: watchers driven from Lua, the event system fed by Input, lists, effects, helpers.</summary>
    public class UiTests : GameTest
    {
        /// <summary>The start: GameApp boots the Lua host.</summary>
        static void Start() => Boot();

        /// <summary>
        /// The sprite is named so that assertions can compare it by name after an Addressables
        /// lookup.
        /// </summary>
        static Sprite Sprite(string name)
        {
            var s = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            s.name = name;
            return s;
        }

        /// <summary>
        /// Press and release happen on separate steps, so the event system sees the button go down
        /// in one frame and up in the next. Each click therefore takes two frames.
        /// </summary>
        static void Click(Vector2 at)
        {
            Input.SetMousePosition(at);
            Input.SetMouseButton(0, true);
            Engine.Step();
            Input.SetMouseButton(0, false);
            Engine.Step();
        }

        [Fact]
        public void ModelWatchersShowTheValuesLuaGivesThem()
        {
            Start();
            var canvas = Canvas();
            Ui("score", canvas, typeof(Text), typeof(TextValueWatcher));
            Ui("gold", canvas, typeof(Text), typeof(NumberDanceWatcher));
            Ui("icon", canvas, typeof(Image), typeof(ImageSpriteWatcher), typeof(ImageMaterialWatcher));
            var other = Ui("other", canvas).gameObject;
            // InvertObject is expected to take the opposite of the value the tab receives.
            Ui("tab", canvas, typeof(InvertedActiveWatcher)).GetComponent<InvertedActiveWatcher>().InvertObject = other;
            Ui("name", canvas, typeof(Text), typeof(TextColorWatcher));
            Ui("hp", canvas, typeof(Slider), typeof(SliderValueWatcher), typeof(SliderMaxValueWatcher));
            Ui("sound", canvas, typeof(Image), typeof(Toggle), typeof(ToggleValueWatcher));
            var count = Ui("count", canvas, typeof(Text));
            // The red point writes its count into the separate Text it is given.
            Ui("dot", canvas, typeof(RedPointWatcher)).GetComponent<RedPointWatcher>().Count = count.GetComponent<Text>();
            Ui("greet", canvas, typeof(Text), typeof(DrareRia.Locale.LocalizedText), typeof(LocalizedTextWatcher), typeof(LocalizedTextArgsWatcher));
            Addressables.Register("hero", Sprite("hero"));
            // The material's shader is null and only its name matters: MaterialFinder's list is
            // where the material watcher is expected to find 'gray'.
            var gray = new Material((Shader)null) { name = "gray" };
            new GameObject("finder").AddComponent<MaterialFinder>().MaterialList = new[] { gray };
            // The key 'hello' has two placeholders, filled in from the values that follow the key
            // in the table.
            DrareRia.Locale.Localization.Set("hello", "Hi {0} and {1}");

            // The slider's maximum is set before its value, since with Unity's default maximum of
            // 1 the value 150 would be clamped. The gold watcher gets 5 and then 105 and must
            // settle on 105 within the second that follows.
            Lua(@"
                local W = CS.DrareRia.MVVM.Watcher
                local function w(path, t) return CS.UnityEngine.GameObject.Find('Canvas/' .. path):GetComponent(typeof(t)) end
                w('score', W.TextValueWatcher):OnValueChanged(1234567)
                w('gold', W.NumberDanceWatcher):OnValueChanged(5)
                w('gold', W.NumberDanceWatcher):OnValueChanged(105)
                w('icon', W.ImageSpriteWatcher):OnValueChanged('hero')
                w('icon', W.ImageMaterialWatcher):OnValueChanged('gray')
                w('tab', W.InvertedActiveWatcher):OnValueChanged(false)
                w('name', W.TextColorWatcher):OnValueChanged(CS.UnityEngine.Color.red)
                w('hp', W.SliderMaxValueWatcher):OnValueChanged(200)
                w('hp', W.SliderValueWatcher):OnValueChanged(150)
                w('sound', W.ToggleValueWatcher):OnValueChanged(true)
                w('dot', W.RedPointWatcher):OnValueChanged(7)
                w('greet', W.LocalizedTextWatcher):OnValueChanged({'hello', 'Ann', 'Bo'})");
            Engine.RunFor(1);

            Text T(string path) => GameObject.Find("Canvas/" + path).GetComponent<Text>();
            // 1234567 is expected to be grouped in threes with spaces.
            Assert.Equal("1 234 567", T("score").text);
            Assert.Equal("105", T("gold").text);
            var icon = GameObject.Find("Canvas/icon").GetComponent<Image>();
            Assert.Equal("hero", icon.sprite.name);
            Assert.Same(gray, icon.material);
            Assert.True(other.activeSelf);
            // GameObject.Find skips inactive objects, so null here means false deactivated the tab
            // itself while other was activated.
            Assert.Null(GameObject.Find("Canvas/tab"));
            Assert.Equal(Color.red, T("name").color);
            Assert.Equal(150, GameObject.Find("Canvas/hp").GetComponent<Slider>().value);
            Assert.True(GameObject.Find("Canvas/sound").GetComponent<Toggle>().isOn);
            Assert.Equal("7", count.GetComponent<Text>().text);
            Assert.Equal("Hi Ann and Bo", T("greet").text);

            // Only the arguments change; the key 'hello' is kept from the earlier value.
            Lua("CS.UnityEngine.GameObject.Find('Canvas/greet'):GetComponent(typeof(CS.DrareRia.MVVM.Watcher.LocalizedTextArgsWatcher)):OnValueChanged({'Cy', 'Di'})");
            Assert.Equal("Hi Cy and Di", T("greet").text);
        }

        [Fact]
        public void NumberDanceCountsThroughStepsAtItsFrameRate()
        {
            var go = new GameObject("gold", typeof(RectTransform), typeof(Text), typeof(NumberDanceWatcher));
            var watcher = go.GetComponent<NumberDanceWatcher>();
            // After starting at 0 and then being given 105, the text should show a value between
            // the two at 0.26 s and the final 105 later.
            watcher.OnValueChanged(0);
            watcher.OnValueChanged(105);
            Engine.RunFor(0.26f);
            var shown = go.GetComponent<Text>().text;
            Assert.NotEqual("0", shown);
            Assert.NotEqual("105", shown);
            Engine.RunFor(1);
            Assert.Equal("105", go.GetComponent<Text>().text);
        }

        [Fact]
        public void ViewEditsAndPointerEventsReachLuaCallbacks()
        {
            Start();
            var canvas = Canvas();
            var field = Ui("field", canvas, typeof(InputField), typeof(InputFieldValueWatcher));
            var button = Ui("button", canvas, typeof(Image), typeof(PointerDownWatcher), typeof(PointerUpWatcher),
                typeof(PointerEnterWatcher), typeof(PointerExitWatcher), typeof(MultiClickWatcher));
            ((RectTransform)button.transform).anchoredPosition = new Vector2(-200, 0);
            button.GetComponent<MultiClickWatcher>().ClickCount = 2;
            var toggle = Ui("toggle", canvas, typeof(Image), typeof(Toggle), typeof(ToggleValueWatcher), typeof(ToggleActionWatcher));
            ((RectTransform)toggle.transform).anchoredPosition = new Vector2(200, 0);
            Engine.Step();

            Lua(@"
                log = {}
                local W = CS.DrareRia.MVVM.Watcher
                local function w(path, t) return CS.UnityEngine.GameObject.Find('Canvas/' .. path):GetComponent(typeof(t)) end
                local function add(s) log[#log + 1] = s end
                w('field', W.InputFieldValueWatcher).OnViewChanged = function(v) add('edit ' .. v) end
                w('toggle', W.ToggleValueWatcher).OnViewChanged = function(v) add('toggle ' .. tostring(v)) end
                w('button', W.PointerDownWatcher).Callback = function() add('down') end
                w('button', W.PointerUpWatcher).Callback = function() add('up') end
                w('button', W.PointerEnterWatcher).Callback = function() add('enter') end
                w('button', W.PointerExitWatcher).Callback = function(p) add(string.format('exit %d', p.x)) end
                w('button', W.MultiClickWatcher).Callback = function() add('double') end");

            // The edit is made before any click, so 'edit abc' is the first entry in the log.
            field.GetComponent<InputField>().text = "abc";
            // The first click brings the pointer onto the button, adding 'enter', then 'down' and
            // 'up'. A second click soon after adds another 'down' and 'up' and then 'double',
            // since ClickCount is 2.
            Click(new Vector2(200, 300));
            Engine.Step();
            Click(new Vector2(200, 300));
            // Moving to (700, 100) leaves the button, and the exit callback logs the pointer's x.
            Input.SetMousePosition(new Vector2(700, 100));
            Engine.Step();
            Click(new Vector2(600, 300));

            var log = (LuaTable)Lua("return log")[0];
            // Lua arrays start at 1; reading stops at the first missing entry, checking at most
            // 20.
            var lines = Enumerable.Range(1, 20).Select(i => log.Get<int, string>(i)).TakeWhile(s => s != null).ToList();
            Assert.Equal(new[] { "edit abc", "enter", "down", "up", "down", "up", "double", "exit 700", "toggle true" }, lines);
        }

        [Fact]
        public void HoldWatchersRepeatWhileHeldAndStopWhenThePointerLeaves()
        {
            var canvas = Canvas();
            var pad = Ui("pad", canvas, typeof(Image), typeof(LongTouchWatcher), typeof(ContinuousLongPressWatcher));
            int touches = 0, presses = 0;
            pad.GetComponent<LongTouchWatcher>().Callback = () => touches++;
            pad.GetComponent<ContinuousLongPressWatcher>().Callback = () => presses++;
            Engine.Step();

            Input.SetMousePosition(new Vector2(400, 300));
            Input.SetMouseButton(0, true);
            // Over 2.05 s of holding, the long touch fires at 0.3 s and then about every 0.1 s,
            // roughly 18 times. The long press fires at 1, 1.5 and 2 s, which is 3 times.
            Engine.RunFor(2.05f);
            Assert.InRange(touches, 14, 19);   // after 0.3 s, then every 0.1 s (each wait ends on a frame)
            Assert.InRange(presses, 2, 4);     // after 1 s, every 0.5 s

            Input.SetMousePosition(new Vector2(10, 10));   // leaves while still held
            int touchesAtExit = touches, pressesAtExit = presses;
            // Both counts must freeze once the pointer is off the pad, even though the button is
            // still held.
            Engine.RunFor(2);
            Assert.Equal(touchesAtExit, touches);
            Assert.Equal(pressesAtExit, presses);

            // A short tap still counts once for the long touch.
            Input.SetMouseButton(0, false);
            // The button is released away from the pad before the fresh tap.
            Engine.Step();
            Click(new Vector2(400, 300));
            Assert.Equal(touchesAtExit + 1, touches);
        }

        [Fact]
        public void PanelStateWatcherEntersLeavesShowsAndHidesWithItsAnimation()
        {
            Start();
            var canvas = Canvas();
            var panel = Ui("panel", canvas, typeof(PanelAnimancer), typeof(PanelStateWatcher));
            // A sibling is added after the panel so that the panel is not already last.
            Ui("front", canvas);
            var animancer = panel.GetComponent<PanelAnimancer>();
            animancer.EnterClip = new AnimationClip { name = "enter", length = 0.3f };
            animancer.LeaveClip = new AnimationClip { name = "leave", length = 0.5f };
            // Offset is static, so it stays set after this test.
            PanelStateWatcher.Offset = new Vector3(10000, 0, 0);

            Lua("panel = CS.UnityEngine.GameObject.Find('Canvas/panel'):GetComponent(typeof(CS.DrareRia.MVVM.Watcher.PanelStateWatcher))");
            // Value 1 shows the panel at once, turns its raycaster on, moves it to the last
            // sibling index so it draws on top, and plays the enter clip.
            Lua("panel:OnValueChanged(1)");
            var group = panel.GetComponent<CanvasGroup>();
            Assert.Equal(1, group.alpha);
            Assert.True(panel.GetComponent<GraphicRaycaster>().enabled);
            Assert.Equal(canvas.childCount - 1, panel.transform.GetSiblingIndex());
            Assert.Same(animancer.EnterClip, animancer.CurrentState.Clip);

            // Value 2 turns input off at once, but alpha stays 1 until the 0.5 s leave clip ends;
            // then alpha drops to 0 and the panel is moved by Offset.
            Lua("panel:OnValueChanged(2)");
            Assert.False(panel.GetComponent<GraphicRaycaster>().enabled);
            Assert.Equal(1, group.alpha);
            Engine.RunFor(0.6f);
            Assert.Equal(0, group.alpha);
            Assert.Equal(10000, panel.transform.localPosition.x);

            // Value 3 restores alpha and position at once, with no clip wait, and value 4 hides it
            // at once.
            Lua("panel:OnValueChanged(3)");
            Assert.Equal(1, group.alpha);
            Assert.Equal(0, panel.transform.localPosition.x);
            Lua("panel:OnValueChanged(4)");
            Assert.Equal(0, group.alpha);
        }
    }

    /// <summary>UI scenes for the UI tests.</summary>
    static class UiBuild
    {
        /// <summary>An 800x600 overlay canvas whose pixels are screen pixels, with a raycaster and an event system.</summary>
        public static RectTransform Canvas()
        {
            // Each call also adds a new EventSystem.
            var go = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster));
            var rt = (RectTransform)go.transform;
            rt.sizeDelta = new Vector2(800, 600);
            rt.localPosition = new Vector3(400, 300);
            new GameObject("EventSystem", typeof(EventSystem));
            return rt;
        }

        public static RectTransform Ui(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // With worldPositionStays false, the local anchors and sizes set afterwards are
            // relative to the parent. Components are added in the order given, so each one listed
            // earlier already exists when a later one is added.
            go.transform.SetParent(parent, false);
            foreach (var t in components) go.AddComponent(t);
            return (RectTransform)go.transform;
        }
    }
}
