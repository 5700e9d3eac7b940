-- A whole small battle, driven as the game's Lua drives one: the scene and templates, the battle
-- info, the main tower and a barrack added as friends, one wave of the Challenge mode from the
-- tables, the battle's events printed, and a quit when GameOverEvent comes.
local B, UE = CS.Battle, CS.UnityEngine
local Debug = UE.Debug
local scene = require('battle.scene').build()
local config = CS.table.Config.Instance

scene.agent:SetBattleInfo(B.BattleInfo(), B.BattleInfo())
local hp = config:GetTowerInLevelByLevel(1).HP_1101
local tower = scene.place('tower1101', UE.Vector3.zero, 2, hp)
scene.place('barrack1', UE.Vector3(3, 0, -2), 2, hp)
-- A healer beside the main tower, which starts 100 short (its UnitView shows the heal).
scene.place('healer1', UE.Vector3(-3, 0, -2), 2)
tower.gameObject:AddComponent(typeof(B.UnitView))
tower:GetComponent(typeof(B.Health)).health = hp - 100

local agent = scene.agent
agent:SpawnEnemyEvent('+', function(id)
    Debug.Log(string.format('%.2f s: enemy %d spawned', UE.Time.time, id))
end)
agent:AddGoldEvent('+', function(gold) Debug.Log(string.format('%.2f s: +%g gold', UE.Time.time, gold)) end)
agent:GameOverEvent('+', function(win)
    local dealt = {}
    local e = agent.friendDamages:GetEnumerator()
    while e:MoveNext() do dealt[#dealt + 1] = string.format('%d: %g', e.Current.Key, e.Current.Value) end
    Debug.Log(string.format('%.2f s: game over, %s; damage dealt by friend id: %s; main tower hp %g', UE.Time.time,
        win and 'won' or 'lost', table.concat(dealt, ', '), tower:GetComponent(typeof(B.Health)).health))
    UE.Application.Quit()
end)

-- The battle objects start on the first frame; the wave starts on the next.
scene.nextFrame(function()
    scene.units:StartCheckGameLose()
    scene.spawner:StartSpawn(B.BattleMode.Challenge, 1, 1)
    Debug.Log('wave 1 of region 1 started; main tower hp ' .. tostring(hp))
end)
return scene
