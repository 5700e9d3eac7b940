/*
 * Checks engine, xLua and DOTween behaviour that the game relies on, each in a booted game or on a
 * bare canvas. One test shows that Lua can assign a table to a C# array field and then replace an
 * element in place. Another shows that a tween whose onComplete throws only logs the error while a
 * later tween still finishes. The last shows that ScrollToChild leaves an axis alone when the
 * content does not overflow on it.
 */
using DrareRia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.UiBuild;

namespace Game.Tests
{
    /// <summary>Rules of the engine, xLua and DOTween that the jobs rest on, as the game meets them.</summary>
    public class HostRulesTests : GameTest
    {
        [Fact]
        public void LuaReadsAndWritesTheArraysThatCSharpHandsIt()
        {
            Boot();
            // Indexing follows C#: m_paths[1] replaces the second element, so the point after a is
            // c.
            Lua(@"local function point(name) return CS.UnityEngine.GameObject(name):AddComponent(typeof(CS.SmllGame.SG1PathPoint)) end
                mgr = CS.UnityEngine.GameObject('SmallGame1'):AddComponent(typeof(CS.SmllGame.SmallGame_1Mgr))
                mgr.m_paths = { point('a'), point('b') }
                mgr.m_paths[1] = point('c')");
            Assert.Equal("a", Eval("mgr.m_paths[0].name"));
            Assert.Equal("c", Eval("mgr:GetNextPathPoint(mgr.m_paths[0]).name"));
        }

        [Fact]
        public void AFailingTweenCallbackIsLoggedAndTheFramesGoOn()
        {
            Boot();
            // The zero-length tween fails in onComplete; errors, filled by GameTest's log hook,
            // must hold that text, and the 0.1 s tween must still set done within ten frames.
            Lua(@"local T = CS.DG.Tweening.DOTween
                T.To(function() return 0 end, function(v) end, 1, 0).onComplete = function() error('callback failed') end
                done = false T.To(function() return 0 end, function(v) end, 1, 0.1).onComplete = function() done = true end");
            Engine.Run(10);
            Assert.Contains(errors, e => e.Contains("callback failed"));
            Assert.Equal(true, Eval("done"));
        }

        [Fact]
        public void ScrollToChildLeavesAnAxisWithNothingHiddenWhereItIs()
        {
            // The content is as wide as the view: the horizontal axis computes 0/0 and must not move it.
            var scroll = Ui("scroll", Canvas(), typeof(ScrollRect), typeof(ScrollToChild));
            // The view is 200 by 400 and the content 200 by 1000, so only the vertical axis can
            // scroll; the child at y -200 ends with the content moved up to 200.
            scroll.sizeDelta = new Vector2(200, 400);
            var content = Ui("content", scroll);
            content.sizeDelta = new Vector2(200, 1000);
            var child = Ui("child", content);
            child.anchoredPosition = new Vector2(0, -200);
            var toChild = scroll.GetComponent<ScrollToChild>();
            toChild.ScrollRect = scroll.GetComponent<ScrollRect>();
            toChild.ScrollRect.content = content;
            toChild.Child = child;
            Engine.RunFor(0.6f);
            Assert.Equal("(0.00, 200.00, 0.00)", content.localPosition.ToString());
        }
    }
}
