/*
 * Holds plain row classes for configuration tables, each a set of public fields with no behaviour,
 * plus one log target that forwards formatted messages to the Unity console. Every string field in
 * the row classes starts as an empty string and every list field starts as a new empty list, so a
 * freshly constructed row has no null strings or lists until code assigns null. DebuggerTarget
 * overrides WriteLog from LogTarget. It puts the text LevelToString gives for the level in front
 * of the message, then chooses the console call.
 */
using System;
using System.Collections.Generic;

using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using tabtoy;

using table;

namespace table
{
    /// <summary>
    /// Row with a level number, two float values, an int and two int lists. Each instance gets its
    /// own lists, so adding to one row's Reward leaves every other row's Reward unchanged.
    /// </summary>
    public class RGFBLevelDefine
    {
        public int Level;
        public float EnemyAtk;
        public float EnemyHP;
        public int OpportunityNum;
        public List<int> Reward = new List<int>();
        public List<int> DailyReward = new List<int>();
    }

    /// <summary>
    /// Row keyed by its Id field. Besides its numeric values it carries two int lists and three
    /// strings, all initialised so none starts null.
    /// </summary>
    public class SatelliteDefine
    {
        public int Id;
        public int Qua;
        public int ValueType;
        public int ActiveSkillId;
        public int Weight;
        public int UnlockWeight;
        public int ItemId;
        public int CardItemId;
        public float PvpAtkFix;
        public string Name = "";
        public List<int> AttShowTypes = new List<int>();
        public List<int> PassiveSkillId = new List<int>();
        public string Icon = "";
        public string Model = "";
    }

    /// <summary>
    /// Row holding a level number, an int and eighteen float columns, ATK_1 through ATK_18. Each
    /// float is 0 unless assigned.
    /// </summary>
    public class SatelliteLevelDefine
    {
        public int Level;
        public int CombatDPS;
        public float ATK_1;
        public float ATK_2;
        public float ATK_3;
        public float ATK_4;
        public float ATK_5;
        public float ATK_6;
        public float ATK_7;
        public float ATK_8;
        public float ATK_9;
        public float ATK_10;
        public float ATK_11;
        public float ATK_12;
        public float ATK_13;
        public float ATK_14;
        public float ATK_15;
        public float ATK_16;
        public float ATK_17;
        public float ATK_18;
    }

    /// <summary>
    /// Smallest row here: a level and one int value, both 0 unless assigned.
    /// </summary>
    public class SkillMainLevelDefine
    {
        public int Level;
        public int CombatDPS;
    }

    /// <summary>
    /// Row with seven string fields and one int list, all starting empty, followed by numeric
    /// values that default to 0.
    /// </summary>
    public class SoldierDefine
    {
        public int Id;
        public string Icon = "";
        public string Name = "";
        public string Desc = "";
        public string Model = "";
        public string SpecCommanderModel = "";
        public string Die = "";
        public List<int> AttShowTypes = new List<int>();
        public float ModelSize;
        public int TauntWeight;
        public float FireRate;
        public float Range;
        public int MaxAmmo;
        public float ReloadTime;
        public float AimRotateSpeed;
        public float Spread;
        public float BulletSpeed;
    }

    /// <summary>
    /// TowerType uses an enum declared elsewhere, so an unset row holds that enum's zero value, and
    /// BoomShake is false. This class has twelve list fields, more than any other here, and each
    /// gets its own empty list.
    /// </summary>
    public class TowerInDefine
    {
        public int Id;
        public int Sort;
        public TowerType TowerType;
        public int Quality;
        public string Name = "";
        public string Desc = "";
        public string Icon = "";
        public int CardItemId;
        public List<float> ParamsFloat = new List<float>();
        public int SummonId;
        public int SummonCount;
        public float SummonRebirthSpeed;
        public int DropWeight;
        public int TauntWeight;
        public List<int> Talents = new List<int>();
        public string Model = "";
        public bool BoomShake;
        public string SpecCommanderModel = "";
        public List<int> AttShowTypes = new List<int>();
        public int UnlockPveId;
        public string UnlockTips = "";
        public List<int> CommanderUnlockLevel = new List<int>();
        public List<int> CommanderOnly = new List<int>();
        public float PvpAtkFix;
        public List<int> ExAttShowTypes = new List<int>();
        /// <summary>
        /// The six ExAttShowParams lists are separate lists, and nothing in this class ties their
        /// lengths to ExAttShowTypes or to each other.
        /// </summary>
        public List<float> ExAttShowParams1 = new List<float>();
        public List<float> ExAttShowParams2 = new List<float>();
        public List<float> ExAttShowParams3 = new List<float>();
        public List<float> ExAttShowParams4 = new List<float>();
        public List<float> ExAttShowParams5 = new List<float>();
        public List<float> ExAttShowParams6 = new List<float>();
        public int SelectTowerId;
    }

    /// <summary>
    /// Row with a level, two int values and many float columns paired as ATK_ and HP_ with the same
    /// numeric suffix. The Soldier_ATK_7 columns come in three suffixed forms but share a single
    /// Soldier_HP_7.
    /// </summary>
    public class TowerInLevelDefine
    {
        public int Level;
        public int CombatDPS;
        public int CombatHP;
        public float ATK_1101;
        public float HP_1101;
        public float ATK_1202;
        public float HP_1202;
        public float ATK_1303;
        public float HP_1303;
        public float ATK_1304;
        public float HP_1304;
        public float ATK_1205;
        public float HP_1205;
        public float ATK_1406;
        public float HP_1406;
        public float ATK_2101;
        public float HP_2101;
        public float ATK_2202;
        public float HP_2202;
        public float ATK_2303;
        public float HP_2303;
        public float ATK_2204;
        public float HP_2204;
        public float ATK_2305;
        public float HP_2305;
        public float ATK_2406;
        public float HP_2406;
        public float ATK_3101;
        public float HP_3101;
        public float ATK_3202;
        public float HP_3202;
        public float ATK_3303;
        public float HP_3303;
        public float ATK_3404;
        public float HP_3404;
        public float ATK_3205;
        public float HP_3205;
        public float ATK_3306;
        public float HP_3306;
        public float Soldier_ATK_1;
        public float Soldier_HP_1;
        public float Soldier_ATK_2;
        public float Soldier_HP_2;
        public float Soldier_ATK_3;
        public float Soldier_HP_3;
        public float Soldier_ATK_4;
        public float Soldier_HP_4;
        public float ATK_1507;
        public float HP_1507;
        public float ATK_2507;
        public float HP_2507;
        public float ATK_3507;
        public float HP_3507;
        public float Soldier_ATK_7_119;
        public float Soldier_ATK_7_120;
        public float Soldier_ATK_7_121;
        public float Soldier_HP_7;
    }

    /// <summary>
    /// Row with a level, two ints and four ATK/HP float pairs numbered 1 to 4.
    /// </summary>
    public class TowerMainLevelDefine
    {
        public int Level;
        public int CombatDPS;
        public int CombatHP;
        public float ATK_1;
        public float HP_1;
        public float ATK_2;
        public float HP_2;
        public float ATK_3;
        public float HP_3;
        public float ATK_4;
        public float HP_4;
    }

    /// <summary>
    /// Row with an Id, four text strings besides Name, and two int lists, PauseTime and Award, that
    /// start empty.
    /// </summary>
    public class VideoPlayerDefine
    {
        public int Id;
        public string Name = "";
        public List<int> PauseTime = new List<int>();
        public string ButTxt = "";
        public string EndTxt = "";
        public string EndTitle = "";
        public string EndDesc = "";
        public List<int> Award = new List<int>();
    }
    
    /// <summary>
    /// Log target that writes through UnityEngine.Debug instead of any file or stream.
    /// </summary>
    public class DebuggerTarget : LogTarget
    {
        /// <summary>
        /// Builds the text once, then picks the console call from the level. DEBUG, INFO and
        /// WARNING go to Debug.Log, and ERROR goes to Debug.LogError. The switch has no default, so
        /// a LogLevel value outside these four writes nothing. Example: an ERROR with message x
        /// reaches LogError as the LevelToString result followed by x.
        /// </summary>
        public override void WriteLog(LogLevel level, string msg)
       	{
            // Reassigns the parameter so that both console branches below print the prefixed text.
            msg = LevelToString(level) + msg;
            switch(level)
            {
                case LogLevel.DEBUG:
                case LogLevel.INFO:
                // WARNING is grouped with the non-error levels, so it shows as an ordinary log
                // entry rather than through Debug.LogWarning.
                case LogLevel.WARNING:
                    UnityEngine.Debug.Log(msg);
                    break;
                case LogLevel.ERROR:
                    UnityEngine.Debug.LogError(msg);
                    break;
            }
        }
    }
}
