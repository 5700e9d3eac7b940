-- Small game 1, the magic ball (SmllGame): builds what SmallGame_1Mgr looks up (the camera, the
-- touch plane on layer 21, the SG1_Edge walls, the path points, the hero, the aim line and the
-- pools), draws the aim line, then aims the hero up the field while units walk the path; prints
-- the hits once every unit is gone, clears the game with one more unit out (ResetAllRes) and quits
-- a second later. State for tests: the global `small1`.
local UE = CS.UnityEngine
local SG = CS.SmllGame
local C = require 'minigames.common'
local v3 = C.v3

small1 = { hits = {}, heroDamage = {}, spawned = 0, quit = true }
local function log(s) UE.Debug.Log('[small1] ' .. s) end

-- Camera high above the field looking straight down; the touch plane's top is y = 0.
local camGo = C.object('SG1Camera', nil, v3(0, 20, 0))
camGo.transform.rotation = UE.Quaternion.Euler(90, 0, 0)
local camera = C.add(camGo, UE.Camera)
local touch = C.object('TouchPlane', nil, v3(0, -0.05, 0))
touch.layer = 21
C.add(touch, UE.BoxCollider).size = v3(40, 0.1, 40)

for _, w in ipairs({ { 'EdgeLeft', -6, 0, 1, 21 }, { 'EdgeRight', 6, 0, 1, 21 }, { 'EdgeTop', 0, 10, 13, 1 } }) do
    local edge = C.object(w[1], nil, v3(w[2], 0, w[3]), 'SG1_Edge')
    C.add(edge, UE.BoxCollider).size = v3(w[4], 2, w[5])
end

-- Pool templates.
local enemy = C.object('Enemy1')
C.add(enemy, UE.SphereCollider).radius = 0.5
C.add(enemy, SG.SG1Unit)
C.template(enemy)
local bullet = C.object('Bullet')
C.add(bullet, SG.SG1Bullet)
C.template(bullet)
local function tag(name, obj)
    local t = SG.SGPoolTag()
    t.name = name
    t.obj = obj
    return t
end

local root = C.object('SmallGame1')
local mgr = C.add(root, SG.SmallGame_1Mgr)
mgr.m_resPool = { tag('Enemy1', enemy), tag('Bullet', bullet) }
mgr.m_resParent = C.object('Res', root).transform
mgr.m_spawnParent = C.object('Spawn', root, v3(-5, 0, 6)).transform
local paths = {}
for i, p in ipairs({ v3(-4, 0, 6), v3(4, 0, 6), v3(4, 0, 2) }) do
    paths[i] = C.add(C.object('Path' .. i, root, p), SG.SG1PathPoint)
end
mgr.m_paths = paths
log(string.format('%d path points, m_paths[0] is %s', mgr.m_paths.Length, mgr.m_paths[0].name))
local heroGo = C.object('Hero', root, v3(0, 0, -8))
mgr.m_heroParent = heroGo.transform
local hero = C.add(heroGo, SG.SG1Hero)
hero.m_mgr = mgr
hero.m_interval = 0.25
mgr.m_heroCtrl = hero
mgr.m_lineRender = C.add(C.object('AimLine', root), UE.LineRenderer)
mgr.m_camera = camera
small1.mgr = mgr

UE.Random.InitState(3)     -- the same spawn offsets on every run
mgr:Init()
mgr:SetCallBack(function(id, damage)
    table.insert(small1.hits, id)
    log(string.format('unit %d hit for %d', id, damage))
end, function(id, damage)
    table.insert(small1.heroDamage, id)
    log(string.format('unit %d reached the hero: %d damage', id, damage))
end)

local function aim(x, z)
    local finger = CS.Lean.Touch.LeanFinger()
    local screen = camera:WorldToScreenPoint(v3(x, 0, z))
    finger.ScreenPosition = UE.Vector2(screen.x, screen.y)
    mgr:FingerSet(finger)
    local line, pts = mgr.m_lineRender, {}
    for i = 0, line.positionCount - 1 do
        local p = line:GetPosition(i)
        table.insert(pts, string.format('(%.2f, %.2f)', p.x, p.z))
    end
    return pts
end

-- The aim line toward the right wall bounces between the side walls: the hero and three bounces.
small1.line = aim(5, -6)
log('aim line ' .. table.concat(small1.line, ' -> '))
mgr:CloseLineRender()
aim(0, 6)
mgr:CloseLineRender()

local units = {}
local elapsed, next = 0, 0
C.every_frame(function()
    elapsed = elapsed + UE.Time.deltaTime
    if small1.spawned < 5 and elapsed >= next then
        small1.spawned = small1.spawned + 1
        table.insert(units, mgr:LoadEnemy('Enemy1', 100 + small1.spawned))
        next = next + 0.5
    end
    local alive = 0
    for _, u in ipairs(units) do if u.activeSelf then alive = alive + 1 end end
    small1.alive = alive
    if (small1.spawned == 5 and alive == 0) or elapsed > 20 then
        log(string.format('%d units spawned, %d hit by bullets, %d reached the hero, %d still walking',
            small1.spawned, #small1.hits, #small1.heroDamage, alive))
        mgr:LoadEnemy('Enemy1', 200)   -- one unit still out when the game is cleared
        mgr:ResetAllRes()
        local stop = UE.Time.time + 1
        C.every_frame(function()
            if UE.Time.time < stop then return end
            local res = mgr.m_resParent
            small1.left = { res:GetComponentsInChildren(typeof(SG.SG1Unit), false).Length,
                res:GetComponentsInChildren(typeof(SG.SG1Bullet), false).Length }
            log(string.format('reset: one second later, units out: %d, bullets flying: %d', small1.left[1], small1.left[2]))
            if small1.quit then UE.Application.Quit() end
            return true
        end)
        return true
    end
end)
