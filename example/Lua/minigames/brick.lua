-- The brick-breaker mini game (BattleBrick): builds what BattleBrickMgr looks up (the grid's
-- corners, the turret, the bottom trigger and the walls on their layers, the ground the aim ray
-- hits, the pooled templates), lays out bricks and buffs, fires a volley and, when the round ends,
-- a second one; then prints what happened and quits. State for tests: the global `brick`.
local UE = CS.UnityEngine
local BB = CS.BattleBrick
local C = require 'minigames.common'
local v3 = C.v3

brick = { events = {}, destroyed = {}, white = 0, rounds = 0, volleys = {}, quit = true }
local function log(s) UE.Debug.Log('[brick] ' .. s) end

-- Camera looking down +z at the play field; the ground the aim ray hits lies in z = 0.
local camera = C.add(C.object('BrickCamera', nil, v3(0, 3, -20)), UE.Camera)
local ground = C.object('Ground', nil, v3(0, 3, 0), 'Ball_Ground')
C.add(ground, UE.BoxCollider).size = v3(20, 30, 0.1)
C.add(C.object('EventSystem'), CS.UnityEngine.EventSystems.EventSystem)

-- Walls and the bottom trigger (layer Ball_Box); the bottom sets where the turret moves.
local bouncy = UE.PhysicsMaterial2D('Bouncy')
bouncy.bounciness = 1
bouncy.friction = 0
for _, w in ipairs({ { 'Left', -4.5, 3, 1, 20 }, { 'Right', 4.5, 3, 1, 20 }, { 'Top', 0, 9.5, 10, 1 } }) do
    local wall = C.object(w[1], nil, v3(w[2], w[3]), 'Ball_Box')
    local box = C.add(wall, UE.BoxCollider2D)
    box.size = UE.Vector2(w[4], w[5])
end
local bottom = C.object('Bottom', nil, v3(0, -3.5), 'Ball_Box')
local bottomBox = C.add(bottom, UE.BoxCollider2D)
bottomBox.size = UE.Vector2(10, 0.2)
bottomBox.isTrigger = true
C.add(bottom, BB.BattleBrickBottom)

-- Templates for the cache, named as the code asks.
local templates = {}
local function template(go) table.insert(templates, C.template(go)) return go end

local ball = C.object('BattleBrickBall')
C.add(ball, UE.MeshRenderer)
C.add(ball, UE.CircleCollider2D).radius = 0.15
local body = C.add(ball, UE.Rigidbody2D)
body.gravityScale = 0
body.sharedMaterial = bouncy
C.add(ball, BB.BattleBrickBall).animator = C.add(ball, UE.Animator)
template(ball)

local brickT = C.object('Brick1', nil, nil, 'Ball_Brick')
C.add(brickT, UE.MeshRenderer)
C.add(brickT, UE.BoxCollider2D).size = UE.Vector2(0.9, 0.9)
C.add(C.object('Num', brickT), UE.TextMesh)
C.add(brickT, BB.Brick).m_animCurve = UE.AnimationCurve(UE.Keyframe(0, 1), UE.Keyframe(0.2, 0))
template(brickT)

for _, t in ipairs({ 1, 2, 5 }) do
    local buff = C.object('BattleBrickBuff' .. t)
    local box = C.add(buff, UE.BoxCollider2D)
    box.size = UE.Vector2(0.6, 0.6)
    box.isTrigger = true
    C.add(buff, BB.BattleBrickBuff)
    template(buff)
end

for _, name in ipairs({ 'BrickBurst', 'jiguang' }) do
    local fx = C.object(name)
    C.add(fx, BB.BattleBrickAutoDestroy)
    template(fx)
end

local turret = C.object('BattleBrickTurret1')
C.object('Body', turret)
C.object('Rotate', C.object('Head', turret))
template(turret)

-- The manager and its parts.
local root = C.object('BattleBrick')
local cacheGo = C.object('BrickCache', root)
C.object('Pool', cacheGo):SetActive(false)          -- cached objects rest under an inactive root
local cache = C.add(cacheGo, BB.BattleBrickCache)
cache.m_cachePrefabs = templates

local gridGo = C.object('Grid', root)
local grid = C.add(gridGo, BB.BrickGrid)
grid.m_brickParent = C.object('Bricks', root).transform
grid.m_startPoint = C.object('Start', gridGo, v3(-4, 9)).transform
grid.m_endPoint = C.object('End', gridGo, v3(4, -2)).transform

local opGo = C.object('Operation', root)
local op = C.add(opGo, BB.BattleBrickOperation)
op.m_lineRender = C.add(C.object('AimLine', opGo), UE.LineRenderer)

local towerParent = C.object('Tower', root, v3(0, -3))
C.object('Base', towerParent)

local attr = C.add(root, BB.BattleBrickAttr)
attr.m_ballSpeed = 10
attr.m_tipsAngle = 3
local mgr = C.add(root, BB.BattleBrickMgr)
mgr.m_brickGrid = grid
mgr.m_cache = cache
mgr.m_operation = op
mgr.m_battleCamera = camera
mgr.m_towerParent = towerParent.transform
mgr.m_warnObj = C.object('Warn', root)
brick.mgr = mgr

mgr:NextRound('+', function()
    brick.rounds = brick.rounds + 1
    table.insert(brick.events, 'NextRound')
end)
mgr:DestoryItem('+', function(index)
    table.insert(brick.destroyed, index)
    table.insert(brick.events, 'DestoryItem ' .. index)
end)
mgr:ShotWhiteBall('+', function() brick.white = brick.white + 1 end)
mgr:BallNumAdd('+', function() table.insert(brick.events, 'BallNumAdd') end)

UE.Random.InitState(9)     -- the same extra-ball directions on every run
mgr:Init4Game(1)
mgr:SetTowerType(1)

-- Row 3 of bricks across the field, two buffs in column 5 under it.
for x = 1, 8 do mgr:CreateBrick(x, 3, 1, x == 5 and 2 or 1, false) end
mgr:CreateBrickBuff(5, 5, BB.BuffType.AddBall, false)
mgr:CreateBrickBuff(5, 4, BB.BuffType.AddAttack, false)

local function shoot(target)
    local screen = camera:WorldToScreenPoint(target)
    mgr:SetFinger(screen)
    brick.line = op.m_lineRender.positionCount
    local ok = mgr:ShotBall(screen)
    table.insert(brick.volleys, { balls = mgr.BallNum, ok = ok, towerX = towerParent.transform.position.x })
    log(string.format('volley %d: %d ball(s) toward (%.2f, %.2f), shot=%s', #brick.volleys, mgr.BallNum, target.x, target.y, tostring(ok)))
end

shoot(v3(0.5, 4.5))
C.every_frame(function()
    if brick.rounds == 1 and #brick.volleys == 1 then
        brick.dropX = towerParent.transform.position.x
        log(string.format('round over: %s; turret moved to x=%.2f; balls %d, attack %d, score %d',
            table.concat(brick.events, ', '), brick.dropX, mgr.BallNum, mgr.Attack, mgr:GetScore()))
        shoot(v3(-2, 6))
    elseif brick.rounds == 2 then
        log(string.format('second round over after %d balls; bricks broken %d; score %d', brick.volleys[2].balls, brick.white, mgr:GetScore()))
        if brick.quit then UE.Application.Quit() end
        return true
    end
end)
