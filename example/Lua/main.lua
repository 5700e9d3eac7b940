-- The example game: prints through C# types (DrareRia.LogLevel has a generated wrapper, the
-- engine's Debug is bound by reflection), builds an object, and quits after a few frames.
local Debug = CS.UnityEngine.Debug
Debug.Log("Lua is running; the framework's log levels start at " .. tostring(CS.DrareRia.LogLevel.Debug))

local go = CS.UnityEngine.GameObject("Hello")
go.transform.position = CS.UnityEngine.Vector3(1, 2, 3)
Debug.Log(go.name .. " stands at " .. tostring(go.transform.position))

-- A tween whose OnComplete fails: the error is logged and the frames go on.
CS.DG.Tweening.DOTween.To(function() return 0 end, function(v) end, 1, 0).onComplete = function() error("a tween's OnComplete failed") end

-- ScrollToChild centres a child; the content is as wide as the view, so only the vertical axis moves.
local function rect(name, parent, w, h)
    local t = CS.UnityEngine.GameObject(name, typeof(CS.UnityEngine.RectTransform)).transform
    if parent then t:SetParent(parent, false) end
    t.sizeDelta = CS.UnityEngine.Vector2(w, h)
    return t
end
local view = rect("Scroll", nil, 200, 400)
local content, scroll = rect("Content", view, 200, 1000), view.gameObject:AddComponent(typeof(CS.UnityEngine.UI.ScrollRect))
scroll.content = content
local child = rect("Child", content, 100, 100)
child.anchoredPosition = CS.UnityEngine.Vector2(0, -200)
local toChild = view.gameObject:AddComponent(typeof(CS.DrareRia.ScrollToChild))
toChild.ScrollRect, toChild.Duration = scroll, 0
toChild.Child = child

local frames = 0
CS.DrareRia.UpdateManager.Instance:OnUpdate('+', function()
    frames = frames + 1
    if frames == 3 then
        Debug.Log("ScrollToChild moved the content to " .. tostring(content.localPosition))
        Debug.Log("three frames later, at time " .. string.format("%.3f", CS.UnityEngine.Time.time) .. ": quitting")
        CS.UnityEngine.Application.Quit()
    end
end)
