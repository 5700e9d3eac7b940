using System;

namespace Battle
{
    // The battle's enums. Names and order follow their xLua wraps (BattleTypes.cs,
    // XLuaCustomClass.cs); BuffType and BattleMode are registered by reflection there, so they
    // hold the members the code names.

    public enum UnitTeam
    {
        None,
        Enemy,
        Friend,
        Satellite,
    }

    /// <summary>
    /// Bit flags: a unit carries several tags at once (e.g. Land | Soldier).
    /// </summary>
    [Flags]
    public enum UnitTag
    {
        None = 0,
        Air = 1 << 0,
        Land = 1 << 1,
        Invisible = 1 << 2,
        Soldier = 1 << 3,
        Aura = 1 << 4,
        Hero = 1 << 5,
        Tower = 1 << 6,
        BlackHouse = 1 << 7,
        Boss = 1 << 8,
        Forcefield = 1 << 9,
        Invincible = 1 << 10,
        Hero8Shield = 1 << 11,
        Hero9Crystal = 1 << 12,
        Hero7 = 1 << 13,
        Hero10ParcloseShield = 1 << 14,
        Hero11SummonBee = 1 << 15,
        ImmuneControl = 1 << 16,
    }

    public enum UnitType
    {
        None,
        Soldier,
        Tower,
        TowerMain,
        Hero,
        Satellite,
    }

    public enum BuffType
    {
        Stun,
        ImmuneControl,
        Blackhole,
        XinLingQiShi,
        AddDamagePercent,
        Invincible,
        Hero7Hide,
        Poison,
        Hide,
        Hero8Shield,
        Heal,
        GuangMingBiHu,
        Burning,
        Anger,
        Vulnerable,
        Shield,
        Hero10IkkitousenShield,
        Hero10Embattle,
        CritRate,
        AttackSpeed,
        Knockback,
        AttackGrow,
    }

    public enum PoolType
    {
        Effect,
        UI,
        Sound,
    }

    /// <summary>
    /// The wrap's five rules, then Taunt (pick by taunt weight), Surface and Air (soldiers that
    /// only hit land or air units).
    /// </summary>
    public enum TargetRule
    {
        None,
        Nearest,
        AirFirst,
        AirLast,
        Farthest,
        Taunt,
        Surface,
        Air,
    }

    public enum AimState
    {
        Null,
        InRange,
        OutRange,
        Forbid,
    }

    public enum BarrackType
    {
        Melee,
        Range,
        Air,
    }

    public enum WeaponTriggerType
    {
        Cd,
        NormalAttack,
    }

    public enum BattleMode
    {
        Idle,
        Boss,
        ClimbTower,
        EditHero,
        EditTowerMain,
        EditTower,
        Endless,
        Challenge,
        SupplyShip,
        Rob,
        Pvp,
        Mine,
        GuildBattle,
        Develop,
        RGFBBattle,
        GuildBattlePVE,
        EditSatellite,
        EditMegaMonster,
        EditGem,
        Arena,
    }
}
