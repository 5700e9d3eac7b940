/*
 * One editable row of the wave panel, bound by Init to a level, one of its waves and the panel.
 * The listeners in Start parse text into the Wave object in place, and none of them saves; saving
 * is left to the panel's save button. Changing the enemy id resets both times to per-enemy
 * defaults. Both an id change and a count change recompute the wave's p from the enemy list and
 * then update the panel total through the static MapEditorWaves.UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapEditorWave : MonoBehaviour
{
    public InputField input_wave;
    public InputField input_enemyId;
    public InputField input_enemyNumber;
    public InputField input_startTime;
    public InputField input_totalTime;
    public InputField input_bornPos;

    public Text text_power;
    public Button bt_delete;

    private MapEditorSavedLevel.Level level_obj;
    private MapEditorSavedLevel.Wave wave_obj;
    private MapEditorWaves waves_ui;

    void Start()
    {
        input_wave.onEndEdit.AddListener(delegate(string text)
        {
            // The number is refused if any wave of the level already has it, including this wave,
            // and the field shows the old number again.
            bool flag = true;
            foreach(MapEditorSavedLevel.Wave wave in level_obj.waves)
            {
                if(text.Equals(wave.wave.ToString()))
                {
                    input_wave.text = wave_obj.wave.ToString();
                    flag = false;
                    break;
                }
            }
            if(flag)
            {
                wave_obj.wave = int.Parse(text.Trim());
                // The rows are keyed by wave number: rebuilt so that Delete finds this row under its new number.
                waves_ui.Init(level_obj);
            }
        });
        input_enemyId.onEndEdit.AddListener(delegate(string text)
        {
            wave_obj.eId = int.Parse(text.Trim());
            // Picking an enemy id overwrites any times entered earlier, so times have to be set
            // after the id.
            wave_obj.timeS = GetDefaultStartTime(wave_obj.eId);
            wave_obj.timeT = GetDefaultTotalTime(wave_obj.eId);
            input_startTime.text = wave_obj.timeS.ToString();
            input_totalTime.text = wave_obj.timeT.ToString();
            RefreshPower();
        });
        input_enemyNumber.onEndEdit.AddListener(delegate(string text)
        {
            wave_obj.eNum = int.Parse(text.Trim());
            RefreshPower();
        });
        input_startTime.onEndEdit.AddListener(delegate(string text)
        {
            // Times may be fractional, as the fields are floats.
            wave_obj.timeS = float.Parse(text.Trim());
        });
        input_totalTime.onEndEdit.AddListener(delegate(string text)
        {
            wave_obj.timeT = float.Parse(text.Trim());
        });
        input_bornPos.onEndEdit.AddListener(delegate(string text)
        {
            wave_obj.pos = int.Parse(text.Trim());
        });
        bt_delete.onClick.AddListener(delegate()
        {
            waves_ui.Delete(wave_obj.wave);
        });
    }

    public void Init(MapEditorSavedLevel.Level level, MapEditorSavedLevel.Wave wave, MapEditorWaves base_ui)
    {
        level_obj = level;
        wave_obj = wave;
        waves_ui = base_ui;

        // Setting text from code does not raise onEndEdit, so binding a row changes no saved
        // values.
        input_wave.text = wave_obj.wave.ToString();
        input_enemyId.text = wave_obj.eId.ToString();
        input_enemyNumber.text = wave_obj.eNum.ToString();

        input_startTime.text = wave_obj.timeS.ToString();
        input_totalTime.text = wave_obj.timeT.ToString();
        input_bornPos.text = wave_obj.pos.ToString();
        RefreshPower();
    }

    private void RefreshPower()
    {
        // The label falls back to 0, but p keeps its old value when no enemy has this id. For
        // example, power 1.5 and eNum 4 give p = 6. The loop does not stop at the first match, so
        // with repeated enemy ids the last match wins.
        text_power.text = "0";
        foreach(MapEditorSavedEnemy.Enemy enemy in MapEditor.save_enemys.enemys)
        {
            if(wave_obj.eId == enemy.id)
            {
                wave_obj.p = enemy.power * wave_obj.eNum;
                text_power.text = wave_obj.p.ToString();
            }
        }
        MapEditorWaves.UI.RefreshPowerTotal();
    }

    /// <summary>
    /// Looks up the default start time for an enemy id and returns 1 when the id has no entry. The
    /// table is rebuilt on every call.
    /// </summary>
    private int GetDefaultStartTime(int enemyId)
    {
        Dictionary<int, int> keep_time = new Dictionary<int, int>();
        keep_time.Add(1, 1);
        keep_time.Add(2, 1);
        keep_time.Add(3, 3);
        keep_time.Add(4, 2);
        keep_time.Add(5, 4);
        keep_time.Add(6, 8);
        keep_time.Add(7, 7);
        keep_time.Add(8, 2);
        keep_time.Add(9, 7);
        keep_time.Add(10, 2);
        keep_time.Add(11, 3);

        if(!keep_time.ContainsKey(enemyId))
        {
            return 1;
        }
        return keep_time[enemyId];
    }

    /// <summary>
    /// Same lookup for the total time, returning 40 when the id has no entry. The export later
    /// divides timeT minus timeS by eNum.
    /// </summary>
    private int GetDefaultTotalTime(int enemyId)
    {
        Dictionary<int, int> fly_time = new Dictionary<int, int>();
        fly_time.Add(1, 50);
        fly_time.Add(2, 50);
        fly_time.Add(3, 40);
        fly_time.Add(4, 30);
        fly_time.Add(5, 50);
        fly_time.Add(6, 40);
        fly_time.Add(7, 40);
        fly_time.Add(8, 30);
        fly_time.Add(9, 40);
        fly_time.Add(10, 30);
        fly_time.Add(11, 40);

        if(!fly_time.ContainsKey(enemyId))
        {
            return 40;
        }
        return fly_time[enemyId];
    }
}
