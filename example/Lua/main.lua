-- The example game: prints through C# types (DrareRia.LogLevel has a generated wrapper, the
-- engine's Debug is bound by reflection), builds an object, and quits after a few frames.
local Debug = CS.UnityEngine.Debug
Debug.Log("Lua is running; the framework's log levels start at " .. tostring(CS.DrareRia.LogLevel.Debug))

local go = CS.UnityEngine.GameObject("Hello")
go.transform.position = CS.UnityEngine.Vector3(1, 2, 3)
Debug.Log(go.name .. " stands at " .. tostring(go.transform.position))

local frames = 0
CS.DrareRia.UpdateManager.Instance:OnUpdate('+', function()
    frames = frames + 1
    if frames == 3 then
        Debug.Log("three frames later, at time " .. string.format("%.3f", CS.UnityEngine.Time.time) .. ": quitting")
        CS.UnityEngine.Application.Quit()
    end
end)
