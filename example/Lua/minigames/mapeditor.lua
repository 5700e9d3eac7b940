-- The map editor (MapEditor*.cs): builds the three windows with their buttons, fields and row
-- templates, then works through them as a user would, one action per frame (rows start on the
-- frame after they are made): enemies added, edited, one re-numbered and deleted, saved; two
-- levels added and numbered; waves added, filled in, one re-numbered and deleted; level 1 copied
-- and pasted into level 2; export; then the saved files are read back. Files go to
-- Application.persistentDataPath. State for tests: the global `mapeditor`.
local UE = CS.UnityEngine
local UI = CS.UnityEngine.UI
local C = require 'minigames.common'

mapeditor = { log = {}, quit = true }
local function log(s)
    table.insert(mapeditor.log, s)
    UE.Debug.Log('[mapeditor] ' .. s)
end

local canvas = C.object('Canvas')
C.add(canvas, UE.Canvas)

local function button(name, parent) return C.add(C.object(name, parent), UI.Button) end
local function field(name, parent) return C.add(C.object(name, parent), UI.InputField) end
local function text(name, parent) return C.add(C.object(name, parent), UI.Text) end
-- What a user's click and typing do: the button's onClick, the field's text and onEndEdit.
local function press(b) b.onClick:Invoke() end
local function edit(f, s) f.text = s; f.onEndEdit:Invoke(s) end

-- Enemy window and its row template.
local enemysGo = C.object('Enemys', canvas)
local enemys = C.add(enemysGo, CS.MapEditorEnemys)
enemys.tb_new = button('New', enemysGo)
enemys.tb_save = button('Save', enemysGo)
local enemyRow = C.object('EnemyRow', C.object('List', enemysGo))
local er = C.add(enemyRow, CS.MapEditorEnemy)
er.input_id, er.input_name, er.input_power = field('Id', enemyRow), field('Name', enemyRow), field('Power', enemyRow)
er.bt_delete = button('Delete', enemyRow)
enemys.enemy_ui = er

-- Wave window and its row template.
local wavesGo = C.object('Waves', canvas)
local waves = C.add(wavesGo, CS.MapEditorWaves)
waves.text_name, waves.text_power = text('Name', wavesGo), text('Power', wavesGo)
waves.bt_new, waves.bt_save, waves.bt_pase = button('New', wavesGo), button('Save', wavesGo), button('Paste', wavesGo)
local waveRow = C.object('WaveRow', C.object('List', wavesGo))
local wr = C.add(waveRow, CS.MapEditorWave)
wr.input_wave, wr.input_enemyId, wr.input_enemyNumber = field('Wave', waveRow), field('Enemy', waveRow), field('Number', waveRow)
wr.input_startTime, wr.input_totalTime, wr.input_bornPos = field('Start', waveRow), field('Total', waveRow), field('Born', waveRow)
wr.text_power = text('Power', waveRow)
wr.bt_delete = button('Delete', waveRow)
waves.wave_ui = wr

-- Main window (level list) and its row template.
local mainGo = C.object('Main', canvas)
local main = C.add(mainGo, CS.MapEditorMain)
main.bt_enemy, main.bt_new, main.bt_export = button('Enemies', mainGo), button('New', mainGo), button('Export', mainGo)
local levelRow = C.object('LevelRow', C.object('List', mainGo))
local lr = C.add(levelRow, CS.MapEditorLevel)
lr.id_1, lr.id_2, lr.id_3 = field('Id1', levelRow), field('Id2', levelRow), field('Id3', levelRow)
lr.power = text('Power', levelRow)
lr.bt_edite, lr.bt_copy = button('Edit', levelRow), button('Copy', levelRow)
main.level_ui = lr

--- The live rows of a list (the template is hidden), as components of the given type.
local function rows(template, type)
    local list, parent = {}, template.transform.parent
    for i = 0, parent.childCount - 1 do
        local child = parent:GetChild(i).gameObject
        if child.activeSelf then table.insert(list, child:GetComponent(typeof(type))) end
    end
    return list
end

local function file(name)
    local path = UE.Application.persistentDataPath .. '/' .. name
    return CS.System.IO.File.Exists(path) and CS.System.IO.File.ReadAllText(path) or nil
end

local E, L = CS.MapEditor
local steps = {
    function()
        mapeditor.enemiesBefore = E.save_enemys.enemys.Count
        mapeditor.levelsBefore = E.save_levels.levels.Count
        press(main.bt_enemy)
        for _ = 1, 3 do press(enemys.tb_new) end
    end,
    function()
        local r = rows(er, CS.MapEditorEnemy)
        local a, b, c = r[#r - 2], r[#r - 1], r[#r]
        edit(a.input_name, 'Goblin'); edit(a.input_power, '10')
        edit(b.input_name, 'Orc'); edit(b.input_power, '25.5')
        mapeditor.enemyA, mapeditor.enemyB = tonumber(a.input_id.text), tonumber(b.input_id.text)
        edit(c.input_id, tostring(mapeditor.enemyB + 50))          -- re-numbered, then deleted
        press(c.bt_delete)
    end,
    function()
        log(string.format('enemies: %d rows after deleting the re-numbered one', #rows(er, CS.MapEditorEnemy)))
        press(enemys.tb_save)
        press(main.bt_new); press(main.bt_new)
    end,
    function()
        local r = rows(lr, CS.MapEditorLevel)
        L = { r[#r - 1], r[#r] }
        edit(L[1].id_1, '2'); edit(L[1].id_2, '3'); edit(L[1].id_3, '1')
        edit(L[2].id_1, '1'); edit(L[2].id_2, '4'); edit(L[2].id_3, '0')
        press(L[1].bt_edite)
        log('wave window: ' .. waves.text_name.text)
        for _ = 1, 3 do press(waves.bt_new) end
    end,
    function()
        local r = rows(wr, CS.MapEditorWave)
        edit(r[1].input_enemyId, tostring(mapeditor.enemyA)); edit(r[1].input_enemyNumber, '5'); edit(r[1].input_bornPos, '2')
        edit(r[2].input_enemyId, tostring(mapeditor.enemyB)); edit(r[2].input_enemyNumber, '4')
        edit(r[2].input_startTime, '2.5'); edit(r[2].input_totalTime, '30')
        edit(r[3].input_enemyId, tostring(mapeditor.enemyA)); edit(r[3].input_enemyNumber, '1')
        mapeditor.totalBeforeDelete = waves.text_power.text
        edit(r[3].input_wave, '9')                                   -- re-numbered, then deleted
        press(r[3].bt_delete)
        mapeditor.total = waves.text_power.text
        log(string.format('waves: %s, then %s after deleting the re-numbered one', mapeditor.totalBeforeDelete, mapeditor.total))
    end,
    function()
        mapeditor.waveRows = #rows(wr, CS.MapEditorWave)
        press(waves.bt_save)
        press(L[1].bt_copy)
    end,
    function()
        local r = rows(lr, CS.MapEditorLevel)
        L = { r[#r - 1], r[#r] }
        mapeditor.levelPower = L[1].power.text
        press(L[2].bt_edite)
        press(waves.bt_pase)
        mapeditor.pastedTotal = waves.text_power.text
        log('pasted into ' .. waves.text_name.text .. ': ' .. mapeditor.pastedTotal)
        press(waves.bt_save)
    end,
    function()
        press(main.bt_export)
        mapeditor.excel = file('excel.txt')
        log('excel.txt:\n' .. mapeditor.excel)
        local levels, enemies = E.save_levels.levels.Count, E.save_enemys.enemys.Count
        E.save_levels = CS.MapEditorSavedLevel()
        E.save_enemys = CS.MapEditorSavedEnemy()
        E.Load()
        mapeditor.reloaded = { levels = E.save_levels.levels.Count, enemies = E.save_enemys.enemys.Count }
        log(string.format('read back: %d levels (%d before), %d enemies (%d before)',
            mapeditor.reloaded.levels, levels, mapeditor.reloaded.enemies, enemies))
        mapeditor.done = true
        if mapeditor.quit then UE.Application.Quit() end
    end,
}

local n = 0
C.every_frame(function()
    n = n + 1
    if n > #steps then return true end
    steps[n]()
end)
