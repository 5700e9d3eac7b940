/*
 * Holds combat numbers for units and weapons as components that can be returned to their base
 * values. Most weapon classes keep serialized init fields set in the inspector, plus matching
 * [NonSerialized] runtime fields that Reset copies from them. Changes made during a battle
 * therefore touch only the runtime copies, and the next Reset restores them. WeaponAttr subclasses
 * call base.Reset first and then copy their own fields, and most call Reset from Awake so the
 * runtime values are filled before first use. Attr, DefendAttr and Rebirth instead reset to fixed
 * neutral values, while BlackholeAttr and HeroAttr have no Reset.
 */
using System;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Stats for a unit. Reset restores multipliers to 1 and bonuses to 0, but keeps identity and
    /// base values such as unitType, towerLevel, damage, health, id, weight, resistancePercent,
    /// penetrate and pos.
    /// </summary>
    public class Attr : ResetMono
    {
        public UnitType unitType;
        public int towerLevel;

        public int towerStage;

        public float damage;

        // 血量（召唤物由UtilBattle.InitAttr设置）
        public float health;

        // 瞄准机会
        public int taunt;

        // 死亡动画
        public string die;

        // 死亡声音
        public string dieSound;

        // 配置id
        public int id;

        // 塔唯一id
        public int towerUid;

        // 塔基本增幅
        public float attack = 1;
        /// <summary>
        /// attack and speed are multipliers with a neutral value of 1, which Reset restores.
        /// </summary>
        public float speed = 1;

        public float critRate;
        public float critDamage;
        public float airDamage;
        public float shieldDamage;
        public int bounceCount;

        // 体重
        public float weight;
        public float vulnerable;
        public float xiXue;
        public float rebounce;

        public float poisonRate;

        public float burningRate;

        // 连击概率
        public float comboRate;
        /// <summary>
        /// A runtime flag that is not saved with the component and is cleared by Reset.
        /// </summary>
        [NonSerialized] public bool hitCombo = false;

        // 减伤
        public float defense;
        public float gemDefense;
        public float commanderDefense;
        public float rockFirmDefense;
        public float ikkitousenDefense;
        public float embattleDefense;
        public bool specCommander;
        public float artifactDefenseHave;
        public float artifactDefenseNo;
        public bool specArtifact;
        public float resistancePercent;
        public float penetrate;

        /// <summary>
        /// The base damage scaled by attack, e.g. damage 120 with attack 1.5 gives 180.
        /// </summary>
        public float Damage => damage * attack;

        /// <summary>
        /// -1 is the value before assignment; Reset does not touch it.
        /// </summary>
        public int pos = -1;

        /// <summary>
        /// Unity also calls a MonoBehaviour method named Reset in the editor when the component is
        /// added or reset from the inspector.
        /// </summary>
        public override void Reset()
        {
            attack = 1;
            speed = 1;
            critRate = 0;
            critDamage = 0;
            airDamage = 0;
            shieldDamage = 0;
            bounceCount = 0;
            vulnerable = 0;
            taunt = 0;
            xiXue = 0;
            rebounce = 0;
            poisonRate = 0;
            burningRate = 0;
            comboRate = 0;
            hitCombo = false;
            defense = 0;
            gemDefense = 0;
            commanderDefense = 0;
            rockFirmDefense = 0;
            ikkitousenDefense = 0;
            embattleDefense = 0;
            specCommander = false;
            artifactDefenseHave = 0;
            artifactDefenseNo = 0;
            specArtifact = false;
        }
    }

    /// <summary>
    /// Has no Reset, so the added parts stay until other code changes them.
    /// </summary>
    public class BlackholeAttr : MonoBehaviour
    {
        public float blackholeDuration;
        public float blackholeGravity;
        public float initBlackholeDuration;
        public float initBlackholeGravity;
        public float fireRate;

        /// <summary>
        /// The effective value is the added part plus the initial part, e.g. 1.5 + 3 gives a
        /// duration of 4.5.
        /// </summary>
        public float BlackholeDuration => blackholeDuration + initBlackholeDuration;
        public float BlackholeGravity => blackholeGravity + initBlackholeGravity;
    }

    /// <summary>
    /// Awake runs Reset, so the alert ranges start from the init values (4 and 7 unless changed in
    /// the inspector); flyHeight and flySpeed are never reset here.
    /// </summary>
    public class DefendAttr : ResetMono
    {
        public float initAlertRange1 = 4;
        public float initAlertRange2 = 7;
        
        /// <summary>
        /// Set to true by Reset and never cleared in this class.
        /// </summary>
        public bool reseted;

        public float alertRange1;

        public float alertRange2;

        // 飞行时高度
        public float flyHeight;

        public float flySpeed;

        public override void Reset()
        {
            alertRange1 = initAlertRange1;
            alertRange2 = initAlertRange2;
            reseted = true;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// base.Reset runs first so the shared weapon fields are restored before the embattle-specific
    /// rates.
    /// </summary>
    public class EmbattleWeaponAttr : WeaponAttr
    {
        [Tooltip("减伤比例")] public float initDefenceRate;

        [Tooltip("重整所需生命阈值")] public float initMinHeathRate;

        [Tooltip("重整生命速率")] public float initRecoverHealthRate;

        /// <summary>
        /// These runtime copies are not serialized, so only Reset gives them values; Awake calls it
        /// for that reason.
        /// </summary>
        [NonSerialized] public float defenceRate;

        [NonSerialized] public float minHealthRate;

        [NonSerialized] public float recoverHealthRate;

        public override void Reset()
        {
            base.Reset();
            defenceRate = initDefenceRate;
            minHealthRate = initMinHeathRate;
            recoverHealthRate = initRecoverHealthRate;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// count is restored to initCount on every Reset.
    /// </summary>
    public class GuangMingBiHuWeaponAttr : WeaponAttr
    {
        public int initCount;

        [NonSerialized] public int count;

        public override void Reset()
        {
            base.Reset();
            count = initCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// Has no Awake of its own; weaponCount gets its value whenever Reset runs.
    /// </summary>
    public class Hero8AllHandWeaponAttr : WeaponAttr
    {
        public int initWeaaponCount;

        [NonSerialized] public int weaponCount;

        public override void Reset()
        {
            base.Reset();
            weaponCount = initWeaaponCount;
        }
    }

    public class Hero8HealWeaponAttr : WeaponAttr
    {
        public int initWeaaponCount;

        [NonSerialized] public int weaponCount;

        public override void Reset()
        {
            base.Reset();
            weaponCount = initWeaaponCount;
        }
    }

    /// <summary>
    /// rebounce here belongs to this weapon component and is separate from Attr.rebounce.
    /// </summary>
    public class Hero8ShieldWeaponAttr : WeaponAttr
    {
        public float initRebounce;

        [NonSerialized] public float rebounce;

        public override void Reset()
        {
            base.Reset();
            rebounce = initRebounce;
        }
    }

    /// <summary>
    /// Plain skill argument lists with no Reset; they hold whatever was set in the inspector or by
    /// other code.
    /// </summary>
    public class HeroAttr : MonoBehaviour
    {
        public System.Collections.Generic.List<float> skill1Args;
        public System.Collections.Generic.List<float> skill2Args;
    }

    /// <summary>
    /// Both the shield amount and its damage-reduction rate are restored from their init values on
    /// Reset.
    /// </summary>
    public class IkkitousenWeaponAttr : WeaponAttr
    {
        [Tooltip("生命护盾值")] public float initShiledNum;

        [Tooltip("生命护盾存在时减伤比例")] public float initDefenceRate;

        [NonSerialized] public float shiledNum;

        [NonSerialized] public float defenceRate;

        public override void Reset()
        {
            base.Reset();
            shiledNum = initShiledNum;
            defenceRate = initDefenceRate;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// health here is this component's own field, restored from initHealth together with the
    /// barrier range and shield.
    /// </summary>
    public class ParcloseWeaponAttr : WeaponAttr
    {
        [Tooltip("屏障范围")] public float initParcloseRange;
        [Tooltip("屏障护盾")] public float initParcloseShiledNum;

        public float initHealth;

        [NonSerialized] public float parcloseRange;

        [NonSerialized] public float parcloseShiledNum;

        [NonSerialized] public float health;

        public override void Reset()
        {
            base.Reset();
            parcloseRange = initParcloseRange;
            parcloseShiledNum = initParcloseShiledNum;
            health = initHealth;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class QueenScreamWeaponAttr : WeaponAttr
    {
        [Tooltip("虛空衝擊的範圍")] public float initQueenScreamRange;

        [NonSerialized] public float rangeRadius;

        public override void Reset()
        {
            base.Reset();
            rangeRadius = initQueenScreamRange;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// Reset zeroes only rebirthRate; onlyOnce and healthRate keep their values.
    /// </summary>
    public class Rebirth : ResetMono
    {
        public bool onlyOnce;

        public float rebirthRate;

        public float healthRate;

        public override void Reset()
        {
            //只有有再生才触发
            rebirthRate = 0;
        }
    }

    /// <summary>
    /// Base class whose virtual Reset does nothing, so overrides run their own restore logic; the
    /// name also matches Unity's editor Reset message.
    /// </summary>
    public class ResetMono : MonoBehaviour
    {
        public virtual void Reset()
        {
        }
    }

    /// <summary>
    /// All four runtime values are restored from their init values after the base weapon fields.
    /// </summary>
    public class RockFirmWeaponAttr : WeaponAttr
    {
        [Tooltip("攻击力比例")] public float initAttackRate;

        [Tooltip("护盾比例")] public float initShiledRate;

        [Tooltip("减伤比例")] public float initDefenceRate;

        [Tooltip("护盾值")] public float initShieldNum;

        [NonSerialized] public float attackRate;

        [NonSerialized] public float shiledRate;

        [NonSerialized] public float defenceRate;

        [NonSerialized] public float shieldNum;

        public override void Reset()
        {
            base.Reset();
            attackRate = initAttackRate;
            shiledRate = initShiledRate;
            defenceRate = initDefenceRate;
            shieldNum = initShieldNum;
        }

        private void Awake()
        {
            Reset();
        }
    }


    /// <summary>
    /// Adds no fields, so Reset only restores the base weapon values, and Awake makes that happen
    /// on load.
    /// </summary>
    public class SatelliteFireWeaponAttr : WeaponAttr
    {
        public override void Reset()
        {
            base.Reset();
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteHealWeaponAttr : WeaponAttr
    {
        public float initRecoverHealthRate;

        public int initUnitCount;

        [NonSerialized] public int unitCount;

        [NonSerialized] public float recoverHealthRate;

        public override void Reset()
        {
            base.Reset();
            unitCount = initUnitCount;
            recoverHealthRate = initRecoverHealthRate;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteHeroBuffWeaponAttr : WeaponAttr
    {
        /// <summary>
        /// Declared int, so this reload speed rate holds whole numbers only, unlike the float one
        /// in SatelliteMainTowerBuffWeaponAttr.
        /// </summary>
        public int initReloadSpeedRate;

        [NonSerialized] public int reloadSpeedRate;


        public override void Reset()
        {
            base.Reset();
            reloadSpeedRate = initReloadSpeedRate;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteInvinceHeroWeaponAttr : WeaponAttr
    {
        public int initUnitCount;

        [NonSerialized] public int unitCount;

        public override void Reset()
        {
            base.Reset();
            unitCount = initUnitCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteMainTowerBuffWeaponAttr : WeaponAttr
    {
        /// <summary>
        /// A float rate copied into reloadSpeedRate on every Reset.
        /// </summary>
        public float initReloadSpeedRate;

        [NonSerialized] public float reloadSpeedRate;


        public override void Reset()
        {
            base.Reset();
            reloadSpeedRate = initReloadSpeedRate;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteNoControlWeaponAttr : WeaponAttr
    {
        public int initUnitCount;

        [NonSerialized] public int unitCount;

        public override void Reset()
        {
            base.Reset();
            unitCount = initUnitCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteRay2WeaponAttr : WeaponAttr
    {
        public override void Reset()
        {
            base.Reset();
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteRefractionWeaponAttr : WeaponAttr
    {
        /// <summary>
        /// refractionCount is restored from this value on every Reset.
        /// </summary>
        public int initRefractionCount;


        [NonSerialized] public int refractionCount;

        public override void Reset()
        {
            base.Reset();
            refractionCount = initRefractionCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteResetSkillCdWeaponAttr : WeaponAttr
    {
        public int initResetSkillCdCount;

        [NonSerialized] public int resetSkillCdCount;

        public override void Reset()
        {
            base.Reset();
            resetSkillCdCount = initResetSkillCdCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteReviveWeaponAttr : WeaponAttr
    {
        public int initUnitCount;

        /// <summary>
        /// The attribute applies to unitCount below, so it is not serialized and only Reset sets
        /// it.
        /// </summary>
        [NonSerialized]
        //复活个数
        public int unitCount;

        public override void Reset()
        {
            base.Reset();
            unitCount = initUnitCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteScreamWeaponAttr : WeaponAttr
    {
        /// <summary>
        /// Declared int; rangeRate takes this value on every Reset.
        /// </summary>
        public int initRangeRate;

        [NonSerialized] public int rangeRate;

        public override void Reset()
        {
            base.Reset();
            rangeRate = initRangeRate;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteStunEnemyWeaponAttr : WeaponAttr
    {
        public override void Reset()
        {
            base.Reset();
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteSweepRayDamageWeaponAttr : WeaponAttr
    {
        public override void Reset()
        {
            base.Reset();
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SatelliteTranferWeaponAttr : WeaponAttr
    {
        /// <summary>
        /// Both the dizziness duration and the unit count are ints copied on every Reset.
        /// </summary>
        public int initDizzinessDuration;

        public int initUnitCount;

        [NonSerialized] public int dizzinessDuration;

        [NonSerialized] public int unitCount;

        public override void Reset()
        {
            base.Reset();
            dizzinessDuration = initDizzinessDuration;
            unitCount = initUnitCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// Reset restores health, summon count and health damage rate after the base weapon fields.
    /// </summary>
    public class SummonWeaponAttr : WeaponAttr
    {
        public float initHealth;
        public int initSummonCount;
        public float initHealthDamageRate;

        [NonSerialized] public float health;

        [NonSerialized] public int summonCount;

        [NonSerialized] public float healthDamageRate;

        public override void Reset()
        {
            base.Reset();
            fireRate = initFireRate;
            health = initHealth;
            summonCount = initSummonCount;
            healthDamageRate = initHealthDamageRate;

        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// beeCount is a float copied from initBeeNum on every Reset.
    /// </summary>
    public class SunmonerBeeWeaponAttr : WeaponAttr
    {
        [Tooltip("兵峰的數量")] public float initBeeNum;
        [NonSerialized] public float beeCount;

        public override void Reset()
        {
            base.Reset();
            beeCount = initBeeNum;
            damage = initDamage;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// rangeRadius is restored from initRadiusRange on every Reset.
    /// </summary>
    public class SwarmImpactWeaponAttr : WeaponAttr
    {
        [Tooltip("黃蜂群的規模半徑")] public float initRadiusRange;

        [NonSerialized] public float rangeRadius;

        public override void Reset()
        {
            base.Reset();
            rangeRadius = initRadiusRange;
        }

        private void Awake()
        {
            Reset();
        }
    }

    public class SwarmStormWeaponAttr : WeaponAttr
    {
        /// <summary>
        /// mg and stormDuration are restored from their init values on every Reset.
        /// </summary>
        [Tooltip("旋涡拉扯的质量")] public float initMg;

        [Tooltip("旋涡持續時間")] public float initStormDuration;

        [NonSerialized] public float mg;

        [NonSerialized] public float stormDuration;

        public override void Reset()
        {
            base.Reset();
            mg = initMg;
            stormDuration = initStormDuration;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// Base for all weapon attribute classes; each init value here has a runtime twin that Reset
    /// overwrites.
    /// </summary>
    public class WeaponAttr : ResetMono
    {
        public bool reseted;

        // 基础属性
        public float initDamage;

        /// <summary>
        /// Defaults to 1 so that damageRate starts neutral after Reset.
        /// </summary>
        public float initDamageRate = 1;

        public float initRange;
        public float initFireRate;
        public float initMaxAmmo;

        // s为单位
        public float initReloadTime;

        // 瞄准速率
        public float initAimRotateSpeed;

        // 子弹速率
        public float initBulletSpeed;

        // 散射值
        public float initSpread;

        public float initExploseRange;

        public float initStunDuration;

        public float initTriggerRate;

        public float initDuration;

        /// <summary>
        /// Runtime values are not serialized; they are valid only after Reset has run, which Awake
        /// ensures.
        /// </summary>
        [NonSerialized] public float damageRate;

        [NonSerialized] public float damage;

        [NonSerialized] public float range;
        [NonSerialized] public float fireRate;
        [NonSerialized] public float ammo;
        [NonSerialized] public float maxAmmo;

        // s为单位
        [NonSerialized] public float reloadTime;

        // 瞄准速率
        [NonSerialized] public float aimRotateSpeed;

        // 散射值
        [NonSerialized] public float spread;


        // 子弹速率
        [NonSerialized] public float bulletSpeed;
        [NonSerialized] public float exploseRange;

        [NonSerialized] public float stunDuration;

        /// <summary>
        /// Zeroed on every Reset and not set anywhere else in this class.
        /// </summary>
        [NonSerialized] public float beginBattleDamage;

        [NonSerialized] public float triggerRate;

        [NonSerialized] public float duration;

        /// <summary>
        /// When true, Reset leaves the weapon empty: with maxAmmo 30, ammo becomes 0 instead of 30.
        /// </summary>
        public bool clearAmmo;

        public override void Reset()
        {
            damageRate = initDamageRate;
            damage = initDamage;
            range = initRange;
            fireRate = initFireRate;
            maxAmmo = initMaxAmmo;
            reloadTime = initReloadTime;
            aimRotateSpeed = initAimRotateSpeed;
            spread = initSpread;
            bulletSpeed = initBulletSpeed;
            exploseRange = initExploseRange;
            stunDuration = initStunDuration;
            duration = initDuration;
            // Runs after maxAmmo is assigned, so ammo is filled to the restored maximum and not to
            // a stale one.
            ammo = maxAmmo;
            
            if (clearAmmo)
            {
                ammo = 0;
            }

            triggerRate = initTriggerRate;
            reseted = true;
            beginBattleDamage = 0;
        }

        /// <summary>
        /// Refills to the current maxAmmo whether or not clearAmmo is set.
        /// </summary>
        public void ResetAmmo()
        {
            ammo = maxAmmo;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// critRate and bounceCount here belong to this weapon and are separate from the fields with
    /// the same names on Attr.
    /// </summary>
    public class WuDiZhanWeaponAttr : WeaponAttr
    {
        public float initHideDuration;

        public float initCritRate;

        public int initBounceCount;

        [NonSerialized] public float hideDuration;

        [NonSerialized] public float critRate;

        [NonSerialized] public int bounceCount;

        public override void Reset()
        {
            base.Reset();
            hideDuration = initHideDuration;
            critRate = initCritRate;
            bounceCount = initBounceCount;
        }

        private void Awake()
        {
            Reset();
        }
    }

    /// <summary>
    /// rangeAddition and bombRate are restored from their init values after the base weapon fields.
    /// </summary>
    public class XinLingQiShiWeaponAttr : WeaponAttr
    {
        public float initRangeAddition;

        public float initBombRate;

        [NonSerialized] public float rangeAddition;

        [NonSerialized] public float bombRate;

        public override void Reset()
        {
            base.Reset();
            rangeAddition = initRangeAddition;
            bombRate = initBombRate;
        }

        private void Awake()
        {
            Reset();
        }
    }
}
