-- Helpers shared by the mini game modules: scene objects, templates and frame hooks.
local UE = CS.UnityEngine
local M = {}

--- A scene object under parent (optional) at a world position, on a layer given by name.
function M.object(name, parent, pos, layer)
    local go = UE.GameObject(name)
    if parent then go.transform:SetParent(parent.transform or parent, false) end
    if pos then go.transform.position = pos end
    if layer then go.layer = UE.LayerMask.NameToLayer(layer) end
    return go
end

function M.add(go, type) return go:AddComponent(typeof(type)) end

--- Registers a built object as an asset template under its name (it leaves the scene).
function M.template(go)
    CS.UnityEngine.AddressableAssets.Addressables.Register(go.name, go)
    return go
end

--- Runs f every frame until it returns true.
function M.every_frame(f)
    local done = false
    CS.DrareRia.UpdateManager.Instance:OnUpdate('+', function()
        if not done then done = f() end
    end)
end

function M.v3(x, y, z) return UE.Vector3(x, y, z or 0) end

return M
