-- The battle scene, as the game's scene file and prefabs would hold it: the objects that the
-- battle finds by name, the battle root (UnitMgr, BattleAgent, Spawner, EzPool), and the unit
-- templates registered as assets under the names the tables give.
local CS, B, UE = CS, CS.Battle, CS.UnityEngine
local V3, GameObject = UE.Vector3, UE.GameObject
local M = { templates = {} }

local function add(go, t) return go:AddComponent(typeof(t)) end

local function child(parent, name, pos)
    local go = GameObject(name)
    go.transform:SetParent(parent.transform, false)
    go.transform.localPosition = pos or V3.zero
    return go
end
M.child = child

-- An animation clip of the given length; events = { {name, time}, ... }.
local function clip(name, length, loop, events)
    local c = UE.AnimationClip()
    c.name, c.length, c.isLooping = name, length, loop or false
    for _, e in ipairs(events or {}) do
        local ev = UE.AnimationEvent()
        ev.functionName, ev.time = e[1], e[2]
        c:AddEvent(ev)
    end
    return c
end

-- A template: an inactive root with Unit, Attr, Health, a collider, an agent, an animancer with
-- its clips, the behaviour, and one weapon child (WeaponAttr + weapon) per entry of opts.weapons.
function M.unit(name, opts)
    local go = GameObject(name)
    go:SetActive(false)
    local unit = add(go, B.Unit)
    unit.unitTag = opts.tag
    local attr = add(go, B.Attr)
    attr.unitType, attr.id, attr.damage, attr.pos = opts.unitType or 0, opts.id or 0, opts.damage or 10, opts.pos or -1
    add(go, B.Health)
    add(go, B.DropItem)
    local box = add(go, UE.BoxCollider)
    box.center, box.size = V3(0, 1, 0), V3(1, 2, 1)
    if opts.agent ~= false then add(go, UE.AI.NavMeshAgent) end
    local anim = add(go, CS.Animancer.NamedAnimancerComponent)
    anim.animations = opts.clips or { clip('stand', 1, true), clip('run', 1, true), clip('attack', 0.5) }
    local behaviour = add(go, opts.behaviour)
    for i, w in ipairs(opts.weapons or {}) do
        local wgo = child(go, 'weapon' .. i, V3(0, 1, 0))
        local pitch = child(wgo, 'Pitch')
        local muzzle = child(pitch, 'muzzle', V3(0, 0, 0.5))
        local wa = add(wgo, w.attr or B.WeaponAttr)
        wa.initDamage, wa.initRange, wa.initFireRate = w.damage or 10, w.range or 10, w.fireRate or 0.5
        wa.initMaxAmmo, wa.initReloadTime, wa.initAimRotateSpeed = w.ammo or 5, 1, 3600
        wa.initBulletSpeed, wa.initExploseRange, wa.initDuration = w.bulletSpeed or 30, w.explose or 0, w.duration or 1
        local weapon = add(wgo, w.class)
        weapon.targetTag, weapon.targetRule, weapon.aimDir = w.targetTag or 3, w.rule or 1, w.aimDir or 5
        weapon.fireActionTime = w.fireActionTime or 0
        if w.class == B.MeleeWeapon then weapon.aimDir = 0.5 end
        pcall(function() weapon.towerGun, weapon.outters = pitch.transform, { muzzle.transform } end)
        for k, v in pairs(w.fields or {}) do weapon[k] = v end
        for k, v in pairs(w.attrFields or {}) do wa[k] = v end
        if w.shake then add(wgo, B.CameraShakeTrigger).shakeParams = CS.CameraShake.BounceShake.Params() end
    end
    for t, fields in pairs(opts.extra or {}) do
        local c = add(go, t)
        for k, v in pairs(fields) do c[k] = v end
    end
    for k, v in pairs(opts.fields or {}) do attr[k] = v end
    CS.UnityEngine.AddressableAssets.Addressables.Register(name, go)
    M.templates[name] = go
    return go
end
M.clip = clip

-- A pooled effect or number template that returns itself to the pool after `time` seconds (1).
local function effect(name, ui, time)
    local go = GameObject(name)
    go:SetActive(false)
    if ui then
        add(go, UE.RectTransform)
        add(go, UE.CanvasRenderer)
        add(go, UE.UI.Text)
    end
    add(go, B.AutoDespawn).time = time or 1
    CS.UnityEngine.AddressableAssets.Addressables.Register(name, go)
    return go
end
M.effect = effect

function M.build()
    -- Objects the battle finds by name.
    local rig = GameObject('CameraRig')
    local pivot = child(rig, 'Pivot')
    local cam = child(pivot, 'Main Camera', V3(0, 30, -30))
    cam.tag = 'MainCamera'
    local camera = add(cam, UE.Camera)
    cam.transform:LookAt(V3.zero)
    add(cam, B.CameraController)
    add(cam, CS.CameraShake.CameraShaker)
    local ui = GameObject('UI')
    local uiCamera = add(child(ui, 'UICamera'), UE.Camera)
    local canvas = add(GameObject('Canvas'), UE.Canvas)
    canvas.worldCamera = uiCamera
    local uiPool = child(canvas.gameObject, 'uiPool')
    uiPool = add(uiPool, UE.RectTransform)
    local spawner = GameObject('Spawner')
    child(spawner, 'point1', V3(-4, 0, 20)):AddComponent(typeof(B.SpawnerPoint))
    child(spawner, 'point2', V3(4, 0, 20)):AddComponent(typeof(B.SpawnerPoint))
    child(GameObject('Spawner2'), 'fixed1', V3(0, 0, 25)):AddComponent(typeof(B.SpawnerPoint))
    GameObject('grids')
    GameObject('egrids').transform.position = V3(0, 0, 40)

    -- The battle root: each part finds the others on it in Start.
    local root = GameObject('Battle')
    M.units, M.agent, M.spawner = add(root, B.UnitMgr), add(root, B.BattleAgent), add(root, B.Spawner)
    M.pool = add(root, B.EzPool)
    -- A device of high quality: no nodes hidden, the caps from the tables.
    M.pool.enableHideNode = false
    B.EzPool.SetSpawnLimit(CS.table.Config.Instance:GetCommon().EffectLimit)
    M.agent.uiPool = uiPool
    M.camera = camera

    -- Templates under the names the tables give.
    effect('bloodnum', true)
    effect('healthnum', true)
    effect('towerbullet1')
    for _, n in ipairs({ 'portal1', 'birth1', 'enemy1_die', 'soldier1_die' }) do effect(n) end
    M.unit('enemy1', {
        tag = 2, behaviour = B.EnemyMeleeBehavior,
        clips = { clip('stand', 1, true), clip('run', 1, true), clip('attack', 0.6) },
        weapons = { { class = B.MeleeWeapon, range = 3, fireRate = 1, targetTag = 2 + 64, fireActionTime = 0.3 } },
    })
    M.unit('tower1101', {
        tag = 2 + 64, unitType = 3, id = 11, damage = 40, pos = 0, agent = false, behaviour = B.TowerFireBehavior,
        weapons = { { class = B.RangeWeapon, range = 15, fireRate = 0.4, shake = true, fields = { bulletTypeStr = 'Line' } } },
    })
    -- A walking bomb: its attack clip's OnKillSelf event blows it up.
    M.unit('bomber', {
        tag = 2, damage = 50, behaviour = B.KillSelfBehavior, fields = { die = 'enemy1_die' },
        clips = { clip('stand', 1, true), clip('run', 1, true), clip('attack', 0.5, false, { { 'OnKillSelf', 0.3 } }) },
    })
    M.unit('soldier1', {
        tag = 2 + 8, id = 1, behaviour = B.TowerFireBehavior,
        weapons = { { class = B.RangeWeapon, range = 10, fireRate = 1 } },
    })
    B.EzPool.AddPool(B.PoolInfo('soldier1', M.templates.soldier1, 0, false))
    M.unit('barrack1', {
        tag = 2 + 64, unitType = 2, id = 1101, pos = 1, agent = false, behaviour = B.TowerSpawnSoldierBehavior,
        extra = { [B.Barrack] = { summonCount = 2, summonRebirthSpeed = 1 } }, fields = { towerLevel = 1, towerStage = 1 },
    })
    -- A healer: its beam (Hero8HealWeapon) heals once the ReadyAnim event of its ready clip has come;
    -- the weapon's animancer plays that clip, its first, when it is enabled.
    add(effect('heal1', false, 60), UE.ParticleSystemRenderer)
    local healer = M.unit('healer1', {
        tag = 32, agent = false, behaviour = B.TowerFireBehavior,
        weapons = { { class = B.Hero8HealWeapon, attr = B.Hero8HealWeaponAttr, damage = 20, fields = { bullet = 'heal1' },
            attrFields = { initWeaaponCount = 1 } } },
    })
    local weapon = healer:GetComponentInChildren(typeof(B.Hero8HealWeapon), true)
    weapon.outter, weapon.healAnim = weapon.transform, add(weapon.gameObject, CS.Animancer.NamedAnimancerComponent)
    weapon.healAnim.animations = { clip('skill_ready', 0.5, false, { { 'ReadyAnim', 0.4 } }), clip('skill_stand', 1, true) }
    return M
end

-- A unit from its template at pos with hp, added to a side (1 enemy, 2 friend); a hero's home is pos.
function M.place(name, pos, team, hp)
    local go = UE.Object.Instantiate(M.templates[name])
    go.transform.position = pos
    go:SetActive(true)
    local unit = go:GetComponent(typeof(B.Unit))
    go:GetComponent(typeof(B.Health)):SetHealth(hp or 1000)
    if team == 1 then M.units:AddEnemy(unit) else M.units:AddFriend(unit) end
    local hero = go:GetComponent(typeof(B.HeroDefenseBehavior))
    if hero then hero.initPosition = pos end
    return unit
end

-- What the summon weapon calls up: a turret whose ray aims at the other side (it joins its
-- summoner's side).
local function summon1()
    M.unit('summon1', { tag = 64, agent = false, behaviour = B.TowerFireBehavior, weapons = { { class = B.RayWeapon,
        range = 12, targetTag = 2, fields = { bullet = 'ray1' } } } })
end

-- One gun of each weapon kind on the friend side, 40 apart, each with its own bullet (as each
-- prefab names its own) and impact, and a still enemy of 1000 hp 8 ahead of it. Returns the
-- enemies by kind.
function M.guns()
    effect('hit1')
    summon1()
    -- name, weapon, its fields, bullet speed, WeaponAttr class and fields. A homing shot climbs 5
    -- before it turns, so it flies about 2 s at 8; a lob advances speed^2 / distance of its arc a
    -- second (ParabolaProjectile.Init): at 30 over 8 it lands past the target within a frame.
    local kinds = {
        { 'Homing', B.RangeWeapon, { bulletTypeStr = 'Homing' }, 8 },
        { 'Missile', B.RangeWeapon, { bulletTypeStr = 'Missile' } },
        { 'Ray', B.RayWeapon, {} },
        { 'Laser', B.LaserWeapon, {} },
        { 'Parabola', B.ParabolaWeapon, { flyHeight = 1 }, 10 },
        { 'Summon', B.SummonWeapon, { summonModel = 'summon1' }, nil, B.SummonWeaponAttr, { initSummonCount = 1 } },
    }
    local targets = {}
    for i, k in ipairs(kinds) do
        local name, x = k[1], i * 40
        k[3].impact = 'hit1'
        if k[2] ~= B.SummonWeapon then
            k[3].bullet = 'bullet' .. name
            effect(k[3].bullet, false, 5)   -- the weapon's bulletLifeTime
        end
        M.unit('gun' .. name, { tag = 64, agent = false, damage = 20, behaviour = B.TowerFireBehavior,
            weapons = { { class = k[2], range = 12, fireRate = 0.5, targetTag = 2, bulletSpeed = k[4], fields = k[3],
                attr = k[5], attrFields = k[6] } } })
        M.place('gun' .. name, V3(x, 0, 0), 2)
        targets[name] = M.place('enemy1', V3(x, 0, 8), 1)
        targets[name]:GetComponent(typeof(B.EnemyMeleeBehavior)).isPause = true
    end
    return targets
end

-- Friend heroes (land, hero) with one skill weapon each, fired by their behaviour: hero8's shield
-- (up from 3 s for 3 s, reflects 0.3), hero10's leap with its shield (broken, it stuns), hero11's
-- storm (3 s, 10 a second within 5); a summoner of two turrets and hero7 of two clones (hero7's
-- tag; they fight after 3 s), every 3 s, each of 200 hp.
function M.heroes()
    local storm = GameObject('swarmstorm')
    storm:SetActive(false)
    add(storm, CS.Animancer.NamedAnimancerComponent).animations = { clip('stand', 1, true) }
    CS.UnityEngine.AddressableAssets.Addressables.Register('swarmstorm', storm)
    summon1()
    local defend = { [B.DefendAttr] = {}, [B.RockFirmWeaponAttr] = {} }
    local function hero(name, w, tag, behaviour)
        M.unit(name, { tag = tag or 2 + 32, behaviour = behaviour or B.TowerFireBehavior, weapons = { w },
            extra = behaviour and defend })
    end
    local first, summons = { firstFireCd = 0 }, { initSummonCount = 2, initHealth = 200 }
    hero('hero8', { class = B.Hero8ShieldWeapon, attr = B.Hero8ShieldWeaponAttr, fireRate = 0, duration = 3, attrFields = { initRebounce = 0.3 } })
    hero('hero10', { class = B.Hero10Ikkitousen, attr = B.IkkitousenWeaponAttr, fireRate = 100, fireActionTime = 0.9, fields = { firstFireCd = 0, fireDuration = 1 } }, nil, B.HeroDefenseBehavior)
    hero('hero11', { class = B.Hero11SwarmStorm, attr = B.SwarmStormWeaponAttr, fireRate = 100, fields = first, attrFields = { initStormDuration = 3 } }, nil, B.HeroDefenseBehavior)
    hero('summoner', { class = B.SummonWeapon, attr = B.SummonWeaponAttr, fireRate = 3, fields = { summonModel = 'summon1' }, attrFields = summons }, 64)
    hero('hero7', { class = B.Hero7Summon, attr = B.SummonWeaponAttr, fireRate = 3, fields = { summonModel = 'clone7' }, attrFields = summons }, 2 + 32 + 8192)
    -- A clone's home: where hero7 at the origin calls it up (its weapon, 1 up).
    M.unit('clone7', { tag = 2, behaviour = B.HeroDefenseBehavior, extra = { [B.DefendAttr] = { initAlertRange1 = 10 } },
        weapons = { { class = B.MeleeWeapon, range = 3, fireRate = 1, targetTag = 2 } } })
        :GetComponent(typeof(B.HeroDefenseBehavior)).initPosition = V3(0, 1, 0)
end

-- Runs fn once, on the next frame.
function M.nextFrame(fn)
    local done = false
    CS.DrareRia.UpdateManager.Instance:OnUpdate('+', function()
        if not done then done = true fn() end
    end)
end

return M
