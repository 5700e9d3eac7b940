/*
 * Wave panel for one level at a time. Init binds a Level, shows its title and power total, and
 * rebuilds one row per wave from the template wave_ui, keyed by wave number. Rows edit the Wave
 * objects directly, so nothing reaches the file until the save button writes the whole level file,
 * hides the panel and rebuilds the main level list. New and paste take wave numbers from
 * NextWaveNumber. The first instance becomes the static UI used by level rows and wave rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapEditorWaves : MonoBehaviour
{
    public Text text_name;
    public Text text_power;
    public Button bt_new;
    public Button bt_save;
    public Button bt_pase;

    public MapEditorWave wave_ui;

    private MapEditorSavedLevel.Level level_obj;
    private Dictionary<int, MapEditorWave> waves_ui = new Dictionary<int, MapEditorWave>();

    public static MapEditorWaves UI;

    void Start()
    {
        // Hidden right after registering, so the panel only shows once a level row opens it.
        if(UI == null)
        {
            UI = this;
            gameObject.SetActive(false);
        }
        bt_new.onClick.AddListener(delegate()
        {
            MapEditorSavedLevel.Wave new_wave = new MapEditorSavedLevel.Wave();
            new_wave.wave = NextWaveNumber();
            level_obj.waves.Add(new_wave);
            RefreshWaves();
            RefreshPowerTotal();
        });
        bt_save.onClick.AddListener(delegate()
        {
            // Writes every level, including changes made outside this panel since the last save,
            // then redraws the main list so its power sums update.
            MapEditor.SavedLevel();
            gameObject.SetActive(false);
            MapEditorMain.UI.RefreshLevels();
        });
        bt_pase.onClick.AddListener(delegate()
        {
            // Copies wave values into new objects, keeping the original wave numbers unless the
            // level already has one of them, in which case the next free number is used. The
            // copied list is read first, so a level can be pasted into itself.
            // It throws with nothing copied.
            foreach(MapEditorSavedLevel.Wave wave in MapEditor.copy_level.waves.ToArray())
            {
                MapEditorSavedLevel.Wave new_wave = new MapEditorSavedLevel.Wave();
                new_wave.wave = wave.wave;
                foreach(MapEditorSavedLevel.Wave level_wave in level_obj.waves)
                {
                    if(level_wave.wave == new_wave.wave)
                    {
                        new_wave.wave = NextWaveNumber();
                        break;
                    }
                }
                new_wave.eId = wave.eId;
                new_wave.eNum = wave.eNum;
                new_wave.timeS = wave.timeS;
                new_wave.timeT = wave.timeT;
                new_wave.pos = wave.pos;
                new_wave.p = wave.p;
                level_obj.waves.Add(new_wave);
            }
            RefreshPowerTotal();
            RefreshWaves();
        });
    }

    public void Init(MapEditorSavedLevel.Level level)
    {
        level_obj = level;
        // The last part depends only on id_3: any value above 0 picks one label, and 0 or below
        // picks the other.
        text_name.text = "策略" + level_obj.id_1.ToString() + "难度"
            + level_obj.id_2.ToString() + (level_obj.id_3 > 0 ? "首领" : "普通");
        RefreshPowerTotal();
        RefreshWaves();
    }

    public void Delete(int wave)
    {
        // The number has to have a row, because the dictionary indexer throws otherwise. Only the
        // first wave with that number is removed before the rows are rebuilt.
        Destroy(waves_ui[wave].gameObject);
        waves_ui.Remove(wave);
        foreach(MapEditorSavedLevel.Wave level_wave in level_obj.waves)
        {
            if(level_wave.wave == wave)
            {
                level_obj.waves.Remove(level_wave);
                break;
            }
        }
        RefreshWaves();
    }

    private int NextWaveNumber()
    {
        // Starts at count + 1 and moves past every number found, so the result is always above the
        // largest number. For example, waves 1, 2 and 5 start at 4 and give 6.
        int next_wave = level_obj.waves.Count + 1;
        foreach(MapEditorSavedLevel.Wave wave in level_obj.waves)
        {
            if(wave.wave >= next_wave)
            {
                next_wave = wave.wave + 1;
            }
        }
        return next_wave;
    }

    private void RefreshWaves()
    {
        foreach(MapEditorWave wave in waves_ui.Values)
        {
            Destroy(wave.gameObject);
        }
        waves_ui.Clear();

        foreach(MapEditorSavedLevel.Wave level_wave in level_obj.waves)
        {
            MapEditorWave wui = Instantiate(wave_ui);
            wui.transform.SetParent(wave_ui.transform.parent);
            wui.transform.localScale = Vector3.one;
            wui.Init(level_obj, level_wave, this);
            wui.gameObject.SetActive(true);
            // Add throws on a repeated wave number, which is why the row's check and the paste
            // renumbering avoid duplicates.
            waves_ui.Add(level_wave.wave, wui);
        }
        // The template stays hidden and is used only as the source for clones.
        wave_ui.gameObject.SetActive(false);
    }

    public void RefreshPowerTotal()
    {
        float total = 0;
        foreach(MapEditorSavedLevel.Wave wave in level_obj.waves)
        {
            // Sums the stored p values, so waves whose enemy id has no match still count their
            // last computed power.
            total += wave.p;
        }
        text_power.text = "总战力" + total.ToString();
    }
}
