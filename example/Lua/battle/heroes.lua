-- Hero skill weapons and summoners on the friend side, each 40 apart with its enemies (see
-- scene.heroes); what each did is printed, and the run quits at 9 s.
local B, UE = CS.Battle, CS.UnityEngine
local V3, Debug = UE.Vector3, UE.Debug
local scene = require('battle.scene').build()
scene.heroes()
scene.spawner.BattleMode = B.BattleMode.Challenge
scene.units:StartCheckGameLose()

local function log(fmt, ...) Debug.Log(string.format('%.2f s: ' .. fmt, UE.Time.time, ...)) end
local function hp(u) return u:GetComponent(typeof(B.Health)).health end
local function enemy(x, z, still)
    local e = scene.place('enemy1', V3(x, 0, z), 1)
    e:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = still
    return e
end
local h7, e7 = scene.place('hero7', V3.zero, 2), enemy(0, 4, true)
local summoner, es = scene.place('summoner', V3(40, 0, 0), 2), enemy(40, 8, true)
local h8, e8 = scene.place('hero8', V3(80, 0, 0), 2), enemy(80, 2, false)
local h10, e10 = scene.place('hero10', V3(120, 0, 0), 2), { enemy(120, 2, false), enemy(121, 2, false) }
local h11, e11 = scene.place('hero11', V3(160, 0, 0), 2), enemy(160, 3, true)

h10:OnShieldBroken('+', function()
    local stunned = 0
    for _, e in ipairs(e10) do if e:GetComponent(typeof(B.BuffMgr)).stun > 0 then stunned = stunned + 1 end end
    log('hero10: shield broke; hero10 stunned: %s, enemies stunned: %d of 2',
        tostring(h10:GetComponent(typeof(B.BuffMgr)).stun > 0), stunned)
end)

local steps = {
    { 4, function()
        local n = 0
        for i = 0, scene.units.friends.Count - 1 do
            if scene.units.friends[i].gameObject.name:find('summon1') then n = n + 1 end
        end
        log('summoner: %d summons in the friend list; its enemy hp %g', n, hp(es))
        log('hero11: storm of 3 s over; its enemy hp %g', hp(e11))
    end },
    { 6.5, function()
        log('hero8: shield from 3 s to 6 s; its attacker hp %g, hero8 hp %g', hp(e8), hp(h8))
    end },
    { 9, function()
        log('hero7: FindHero7SummonCount(Friend) %d (hero7 and its clones); its enemy hp %g',
            scene.units:FindHero7SummonCount(B.UnitTeam.Friend).Count, hp(e7))
        log('hero11: its enemy hp %g', hp(e11))
        UE.Application.Quit()
    end },
}
CS.DrareRia.UpdateManager.Instance:OnUpdate('+', function()
    if steps[1] and UE.Time.time >= steps[1][1] then table.remove(steps, 1)[2]() end
end)
return scene
