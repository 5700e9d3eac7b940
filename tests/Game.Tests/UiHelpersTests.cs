/*
 * Builds small UI scenes with the UiBuild helpers and steps the engine to check UI components by
 * their effects. Those effects include positions, animator states, vertex colours, active flags,
 * log lines and gizmo lines. Input, Addressables and Gizmos are used as engine hooks: tests set
 * mouse position and touches, register assets under keys, and clear and read drawn lines.
 * CollectRes prepares the reward-fly scene shared by two tests. Dispose clears
 * PackageConfig.AppStore, which the channel test sets, so the static value does not reach later
 * tests.
 */
using System;
using System.Linq;
using DrareRia;
using Lanvevan;
using Lean.Touch;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.UiBuild;

namespace Game.Tests
{
    /// <summary>Followers, drag and zoom, reward fly, channels, text effects, tutorial finger and arrow, helpers.</summary>
    public class UiHelpersTests : EngineTest
    {
        public override void Dispose() { DrareRia.Package.PackageConfig.AppStore = ""; base.Dispose(); }

        static Camera MainCamera()
        {
            // Tagged as the main camera and set back along z, so points on the z = 0 plane are in
            // front of it.
            var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
            cam.transform.position = new Vector3(0, 0, -10);
            return cam;
        }

        [Fact]
        public void FollowersTrackTheirTargets()
        {
            var cam = MainCamera();
            var canvas = Canvas();
            var target = new GameObject("enemy").transform;
            target.position = new Vector3(2, 1, 0);
            var label = Ui("label", canvas, typeof(UIFollowTarget), typeof(UIFollowTargetWatcher));
            // The watcher hands the target to the follower, as a bound value change would.
            label.GetComponent<UIFollowTargetWatcher>().OnValueChanged(target);
            var marker = Ui("marker", canvas, typeof(UIFollowVector), typeof(UIFollowVectorWatcher));
            marker.GetComponent<UIFollowVectorWatcher>().OnValueChanged(new Vector3(-2, 0, 0));
            var follower = new GameObject("hat").AddComponent<TransformFollower>();
            follower.TargetTransform = target;
            follower.localPosition = new Vector3(0, 1, 0);
            follower.localScale = Vector3.one;
            var arrow = new GameObject("arrow").AddComponent<LookForward>();
            arrow.target = target;
            Engine.Step();

            // The label is expected at the target's screen point, so its RectTransform position is
            // compared in screen coordinates.
            Vector2 screen = cam.WorldToScreenPoint(target.position);
            Assert.Equal(screen.x, label.position.x, 2);
            Assert.Equal(screen.y, label.position.y, 2);
            Assert.Equal(((Vector2)cam.WorldToScreenPoint(new Vector3(-2, 0, 0))).x, marker.position.x, 2);
            // The follower sits at the target plus its local offset: (2, 1, 0) + (0, 1, 0).
            Assert.Equal(new Vector3(2, 2, 0), follower.transform.position);
            // The arrow at the origin turns its up axis toward the target, so up equals the
            // target's direction normalized.
            Assert.Equal(new Vector3(2, 1, 0).normalized, arrow.transform.up, new Vector3Comparer());

            target.position = new Vector3(-3, 0, 0);
            Engine.Step();
            Assert.Equal(((Vector2)cam.WorldToScreenPoint(target.position)).x, label.position.x, 2);
            // After the move the offset applies again: (-3, 0, 0) + (0, 1, 0).
            Assert.Equal(new Vector3(-3, 1, 0), follower.transform.position);
        }

        class Vector3Comparer : System.Collections.Generic.IEqualityComparer<Vector3>
        {
            /// <summary>
            /// Compares within 0.001, since float rotation results rarely match exactly.
            /// </summary>
            public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 1e-3f;
            /// <summary>
            /// Vectors equal within tolerance can have different component hashes, so a constant
            /// hash is the only choice consistent with Equals.
            /// </summary>
            public int GetHashCode(Vector3 v) => 0;
        }

        [Fact]
        public void FingersDragTheMapAndZoomTheCamera()
        {
            // LeanTouch turns the mouse input below into fingers for LeanDrag and LeanManualZoom.
            new GameObject("LeanTouch", typeof(LeanTouch));
            var ui = new GameObject("UI");
            var uiCam = new GameObject("Camera", typeof(Camera)).GetComponent<Camera>();
            uiCam.transform.SetParent(ui.transform, false);
            uiCam.transform.position = new Vector3(0, 0, -10);
            var map = new GameObject("map");
            // The drag ranges are set while the map is inactive, before the component's OnEnable
            // runs.
            map.SetActive(false);
            var drag = map.AddComponent<LeanDrag>();
            drag.XRange = new Vector2(-100, 100);
            drag.YRange = new Vector2(-100, 100);
            map.SetActive(true);
            Engine.Step();

            // Pressing at (400, 300), moving to (500, 300) and releasing over separate steps makes
            // a 100 pixel drag.
            Input.SetMousePosition(new Vector2(400, 300));
            Input.SetMouseButton(0, true);
            Engine.Step();
            Input.SetMousePosition(new Vector2(500, 300));
            Engine.Step();
            Input.SetMouseButton(0, false);
            Engine.Step();
            // Intersects the camera ray with the z = 0 plane at distance -origin.z / direction.z
            // and returns that point's world x.
            float OnPlane(Vector2 p) { var r = uiCam.ScreenPointToRay(p); return r.GetPoint(-r.origin.z / r.direction.z).x; }
            // The world distance covered by the 100 pixels at the plane where the map lies.
            var expected = OnPlane(new Vector2(500, 300)) - OnPlane(new Vector2(400, 300));
            Assert.Equal(-expected, map.transform.position.x, 3);   // the content moves against the finger

            var zoom = uiCam.gameObject.AddComponent<LeanManualZoom>();
            zoom.Target = uiCam;
            zoom.Dampening = -1;
            zoom.ZoomA(-10);
            Engine.Step();
            Assert.Equal(50, uiCam.fieldOfView);   // 60 - 10, eased in from the queue
            zoom.ZoomA(-100);
            Engine.Step();
            // A zoom far past the range does not take the field of view negative; the test expects
            // 31.
            Assert.Equal(31, uiCam.fieldOfView);
        }

        /// <summary>A reward fly on a canvas: one "from" point and one special point at 0, the truck at (300, 0), the bag at (-300, -200).</summary>
        static UICollectRes CollectRes()
        {
            var canvas = Canvas();
            var res = Ui("res", canvas, typeof(UICollectRes)).GetComponent<UICollectRes>();
            // The template is kept inactive and only cloned; its icon child gets the reward
            // sprite.
            var template = Ui("fly", canvas);
            Ui("icon", template, typeof(Image), typeof(DrareRia.MVVM.Watcher.ImageSpriteWatcher));
            template.gameObject.SetActive(false);
            res.Obj_Clone = template.gameObject;
            res.Trans_FormList.Add(Ui("from", canvas));
            res.Trans_SpecFromList.Add(Ui("special", canvas));
            var truck = Ui("truck", canvas);
            truck.localPosition = new Vector3(300, 0);
            res.Trans_ToList.Add(truck);
            res.TransformTarget = Ui("bag", canvas);
            res.TransformTarget.localPosition = new Vector3(-300, -200);
            res.Anim_Car = Ui("car", canvas, typeof(Animator)).GetComponent<Animator>();
            res.Anim_Play = Ui("tip", canvas, typeof(Animator)).GetComponent<Animator>();
            var coin = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            coin.name = "coin";
            // StartFly's sprite key "coin" resolves through this registration.
            Addressables.Register("coin", coin);
            return res;
        }

        [Fact]
        public void RewardsFlyToTheTruckAndThenToTheBag()
        {
            var res = CollectRes();
            // After 1.5 seconds the one flying reward has reached the truck and the car animator
            // has entered "get".
            res.StartFly(1, 1, 1, 1, "coin");
            Engine.RunFor(1.5f);
            var flying = res.Obj_List.Single();
            Assert.Equal(new Vector3(300, 0), flying.transform.localPosition);
            Assert.Equal("get", res.Anim_Car.currentState);
            Assert.Equal("coin", flying.transform.GetChild(0).GetComponent<Image>().sprite.name);
            // The icon has been given the coin sprite but is hidden once the reward arrives.
            Assert.False(flying.transform.GetChild(0).GetComponent<Image>().enabled);

            res.MoveToPackge();
            Engine.RunFor(1.5f);
            Assert.Equal("StageLootTip_bt", res.Anim_Play.currentState);
            // Comparing to null uses Unity's equality, which is true for an object that has been
            // destroyed.
            Assert.True(flying == null);
        }

        [Fact]
        public void ARewardFliesOnFromItsOwnPointAndTheSpecialRewardIsShown()
        {
            var res = CollectRes();
            var from = Ui("from2", res.transform.parent);   // 1000 from the truck: the second leg takes 1 s
            from.localPosition = new Vector3(-700, 0);
            res.Trans_FormList.Add(from);
            // The call uses 2 here, where the first test used 1, and the reward's path below
            // matches the added from2 point.
            res.StartFly(1, 2, 1, 1, "coin");
            // At 1.9 s the reward is still short of the truck; by 2.1 s it has arrived.
            Engine.RunFor(1.9f);
            var flying = res.Obj_List.Single().transform;
            Assert.NotEqual(new Vector3(300, 0), flying.localPosition);
            Engine.RunFor(0.2f);
            Assert.Equal(new Vector3(300, 0), flying.localPosition);

            // The special reward is shown by activating the last child of the flying reward's
            // parent.
            res.FlySpecialReward(1);
            Assert.True(flying.parent.GetChild(flying.parent.childCount - 1).gameObject.activeSelf);
        }

        [Fact]
        public void ChannelObjectsFollowTheAppStore()
        {
            // Set before activation, because the channel components are judged when their objects
            // become active.
            DrareRia.Package.PackageConfig.AppStore = "MhtHW";
            var shown = new GameObject("hw");
            shown.SetActive(false);
            shown.AddComponent<ChannelActive>().channels = new System.Collections.Generic.List<string> { "MhtHW" };
            var hidden = new GameObject("h5");
            hidden.SetActive(false);
            hidden.AddComponent<ChannelActive>().channels = new System.Collections.Generic.List<string> { "XunLuH5" };
            var logo = new GameObject("logo", typeof(RectTransform), typeof(Image));
            logo.SetActive(false);
            var image = logo.AddComponent<ChannelImage>();
            image.channels = new System.Collections.Generic.List<string> { "MhtHW" };
            image.channelSpr = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            shown.SetActive(true);
            hidden.SetActive(true);
            logo.SetActive(true);
            Assert.True(shown.activeSelf);
            // Its only channel is not the current store, so the object deactivates itself.
            Assert.False(hidden.activeSelf);
            // The logo's Image receives the channel sprite because the store is in its list.
            Assert.Same(image.channelSpr, logo.GetComponent<Image>().sprite);
        }

        [Fact]
        public void TextEffectsColourTheVerticesOfTheTextMesh()
        {
            var canvas = Canvas();
            // Each label gets the named effect next to its Text, so the effect changes that Text's
            // mesh.
            Text Label(Type effect)
            {
                var t = Ui(effect.Name, canvas, typeof(Text), effect).GetComponent<Text>();
                t.fontSize = 20;
                t.text = "ab";
                return t;
            }
            var gradient = Label(typeof(Gradient));
            var font = Label(typeof(Font_Manager));
            var vertical = Label(typeof(VerticalGradient));
            var textGradient = Label(typeof(TextGradient));
            Engine.Step();

            // Two characters of four quad vertices each.
            Assert.Equal(8, gradient.vertices.Count);
            foreach (var text in new[] { gradient, font, vertical })
            {
                // For each of the three effects, every top vertex is white and every bottom vertex
                // black.
                Assert.All(text.vertices.Where(v => v.position.y == text.vertices.Max(x => x.position.y)), v => Assert.Equal(new Color32(255, 255, 255, 255), v.color));
                Assert.All(text.vertices.Where(v => v.position.y == text.vertices.Min(x => x.position.y)), v => Assert.Equal(new Color32(0, 0, 0, 255), v.color));
            }
            Assert.Equal(new Color32(255, 255, 255, 255), textGradient.vertices.First(v => v.position.y == textGradient.vertices.Max(x => x.position.y)).color);

            // A red, green and blue gradient registered under the key RainbowText loads, before
            // the component is created.
            var data = ScriptableObject.CreateInstance<GradientColorData>();
            data.gradient = new UnityEngine.Gradient();
            data.gradient.SetKeys(new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.green, 0.5f), new GradientColorKey(new Color(0, 0, 1, 1), 1) },
                new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
            data.scrollSpeed = 1;
            Addressables.Register("GradientTextData", data);
            var rainbow = Ui("rainbow", canvas, typeof(Text), typeof(RainbowText)).GetComponent<RainbowText>();
            Engine.Step();
            // The rainbow tag is taken out of the displayed text and marks the characters to
            // colour.
            rainbow.SetText("<rainbow>xyz");
            Engine.Step();
            var text2 = rainbow.GetComponent<Text>();
            Assert.Equal("xyz", text2.text);
            // Vertex i * 4 is the first corner of character i, so the three characters take the
            // three keys in order.
            Assert.Equal(new Color32[] { Color.red, Color.green, new Color(0, 0, 1, 1) }, Enumerable.Range(0, 3).Select(i => text2.vertices[i * 4].color));
            Engine.RunFor(1);   // one key further after a second at speed 1
            // After one second at speed 1 the colours have scrolled one key, so the first
            // character shows green.
            Assert.Equal((Color32)Color.green, text2.vertices[0].color);
        }

        [Fact]
        public void TutorialFingerFollowsItsTargetAndTheArrowLoopsTowardIt()
        {
            var canvas = Canvas();
            var button = Ui("start", canvas, typeof(Image), typeof(Button));
            button.anchoredPosition = new Vector2(100, 50);
            // The tutorial graphic covers 800 by 600 and, as first sibling, lies below the button,
            // catching clicks that miss it.
            var tutorial = Ui("tutorial", canvas, typeof(NoDrawGraphic), typeof(TutorialFinger)).GetComponent<TutorialFinger>();
            ((RectTransform)tutorial.transform).sizeDelta = new Vector2(800, 600);
            tutorial.transform.SetAsFirstSibling();
            tutorial.Finger = Ui("finger", canvas);
            tutorial.Finger.gameObject.SetActive(false);
            int clicks = 0;
            tutorial.OnClick = () => clicks++;
            // The target is found by its path from the canvas.
            tutorial.SetTarget("Canvas/start");
            Engine.Step();
            Assert.True(tutorial.Finger.gameObject.activeSelf);
            // The finger is shown at the target's position.
            Assert.Equal(button.position, tutorial.Finger.position);

            // A click elsewhere lands on the blocking tutorial graphic; on the target it clicks.
            Input.SetMousePosition(new Vector2(700, 500)); Input.SetMouseButton(0, true); Engine.Step(); Input.SetMouseButton(0, false); Engine.Step();
            Assert.Equal(0, clicks);
            // (500, 350) is on the button, so the click reaches it and OnClick runs; the earlier
            // (700, 500) missed it.
            Input.SetMousePosition(new Vector2(500, 350)); Input.SetMouseButton(0, true); Engine.Step(); Input.SetMouseButton(0, false); Engine.Step();
            Assert.Equal(1, clicks);
            tutorial.RemoveTarget();
            Assert.False(tutorial.Finger.gameObject.activeSelf);

            var arrowGo = Ui("arrow", canvas);
            arrowGo.gameObject.SetActive(false);
            var arrow = arrowGo.gameObject.AddComponent<UIEditArrow>();
            arrow.UiTips = Ui("tips", canvas).gameObject;
            arrow.UiTips.SetActive(false);
            arrowGo.gameObject.SetActive(true);
            var from = Ui("from", canvas);
            from.anchoredPosition = new Vector2(-100, 0);
            var to = Ui("to", canvas);
            to.anchoredPosition = new Vector2(100, 0);
            // Between points 100 to each side, the arrow is centred at zero with a length of 200.
            arrow.SetArrow(from, to, 20, false);
            Assert.Equal(Vector3.zero, arrowGo.localPosition);
            Assert.Equal(200, arrowGo.sizeDelta.x, 3);
            Engine.RunFor(1.1f);
            // The tips appear after about a second.
            Assert.True(arrow.UiTips.activeSelf);
            Engine.RunFor(2.3f);
            // The tips end at the target's x with a y of 20, the value passed to SetArrow.
            Assert.Equal(new Vector3(100, 20), arrow.UiTips.transform.localPosition);
            // The loops started by OnEnable and by SetArrow leave one finger tween running, not two.
            Assert.Equal(1, DG.Tweening.DOTween.Kill(arrow.UiTips.transform));
        }

        [Fact]
        public void SmallHelpersDoWhatTheirNamesSay()
        {
            var canvas = Canvas();
            var finder = new GameObject("finder").AddComponent<ChildFinder>();
            var a = new GameObject("a").transform;
            finder.Children = new System.Collections.Generic.List<Component> { a };
            // Children are matched by name; an unknown name gives null.
            Assert.Same(a, finder.Find("a"));
            Assert.Null(finder.Find("b"));
            var sprites = new GameObject("sprites").AddComponent<SpriteFinder>();
            var gray = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            gray.name = "bt_org_gray";
            sprites.SpriteList = new[] { gray };
            // The sprite is found through the static Instance that the component provides.
            Assert.Same(gray, SpriteFinder.Instance.Find("bt_org_gray"));

            var doomed = new GameObject("doomed");
            doomed.SetActive(false);
            doomed.AddComponent<DestroySelf>().ttl = 0.5f;
            // Both ttl values are set while the objects are inactive, so the countdowns start with
            // them on activation.
            doomed.SetActive(true);
            var blink = new GameObject("blink");
            blink.SetActive(false);
            blink.AddComponent<HideSelf>().ttl = 0.5f;
            blink.SetActive(true);
            Engine.RunFor(0.6f);
            // DestroySelf removes its object, while HideSelf only deactivates its own.
            Assert.True(doomed == null);
            Assert.False(blink.activeSelf);

            var toggle = Ui("toggle", canvas, typeof(Image), typeof(Toggle), typeof(InvertedToggleEvent));
            bool? inverted = null;
            toggle.GetComponent<InvertedToggleEvent>().onValueChanged.AddListener(v => inverted = v);
            toggle.GetComponent<Toggle>().isOn = true;
            // The inverted event reports the opposite of the toggle's new value.
            Assert.False(inverted);

            var link = Ui("link", canvas, typeof(Image), typeof(Button), typeof(OpenUrl));
            link.GetComponent<OpenUrl>().url = "https://example.org";
            string opened = null;
            // Opening the URL is seen through the "OpenURL" log line the engine writes.
            Application.LogCallback onLog = (m, s, t) => { if (m.StartsWith("OpenURL")) opened = m; };
            Application.logMessageReceived += onLog;
            link.GetComponent<Button>().onClick.Invoke();
            Application.logMessageReceived -= onLog;
            Assert.Equal("OpenURL: https://example.org", opened);

            var hole = Ui("hole", canvas, typeof(NoDrawGraphic));
            hole.anchoredPosition = new Vector2(-300, -200);
            var state = Ui("state", canvas, typeof(Image), typeof(Button), typeof(DrareRia.MVVM.Watcher.ButtonStateWatcher));
            // The Gray state gives the button the sprite named bt_org_gray, found through
            // SpriteFinder.
            state.GetComponent<DrareRia.MVVM.Watcher.ButtonStateWatcher>().OnValueChanged(DrareRia.MVVM.Watcher.ButtonState.Gray);
            Assert.Same(gray, state.GetComponent<Image>().sprite);
            Engine.Step();
            // NoDrawGraphic builds no vertices, so it draws nothing while still being a raycast
            // target.
            Assert.Empty(hole.GetComponent<NoDrawGraphic>().vertices);

            // Prepared before checkIsOverUI is used.
            Util.initSystem();
            Input.SetTouches(new Touch { position = new Vector2(100, 100), phase = TouchPhase.Stationary });
            // The touch falls on the hole. With no object given it counts as over UI; when the
            // hole itself is given, it does not.
            Assert.True(Util.checkIsOverUI(null, 0));
            Assert.False(Util.checkIsOverUI(hole.gameObject, 0));
            Input.SetTouches(new Touch { position = new Vector2(700, 550), phase = TouchPhase.Stationary });
            // Nothing lies under (700, 550).
            Assert.False(Util.checkIsOverUI(null, 0));

            var detector = canvas.gameObject.AddComponent<DrareRia.Editor.RaycastTargetDetector>();
            Gizmos.ClearLines();
            detector.SendMessage("OnDrawGizmos");
            // Each raycast target is outlined with four lines.
            Assert.Equal(4 * 4, Gizmos.Lines.Count);   // toggle, link, hole, state
            var texts = Ui("texts", canvas);
            var bestFit = texts.gameObject.AddComponent<DrareRia.Editor.TextBestFitDetector>();
            Ui("title", texts, typeof(Text)).GetComponent<Text>().resizeTextForBestFit = true;
            Ui("note", texts, typeof(Text));
            Gizmos.ClearLines();
            bestFit.SendMessage("OnDrawGizmos");
            // Only the title uses best fit, so one outline of four lines is drawn.
            Assert.Equal(4, Gizmos.Lines.Count);
        }
    }
}
