/*
 * Entry panel of the map editor. Start loads the saved data, wires the enemy, new-level and export
 * buttons, and draws one row per saved level from the template level_ui. RefreshLevels destroys
 * and rebuilds all rows, and the wave panel calls it after saving so the power sums update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapEditorMain : MonoBehaviour
{
    public Button bt_enemy;
    public Button bt_new;
    public Button bt_export;

    public MapEditorLevel level_ui;

    private Dictionary<int, MapEditorLevel> levels_ui = new Dictionary<int, MapEditorLevel>();

    public static MapEditorMain UI;

    void Start()
    {
        if(UI == null)
        {
            UI = this;
        }

        // Load runs before the first RefreshLevels and before any button can save, so rows show
        // the stored levels and saves keep them.
        MapEditor.Load();
        bt_enemy.onClick.AddListener(delegate()
        {
            MapEditorEnemys.UI.Init();
        });
        bt_new.onClick.AddListener(delegate()
        {
            MapEditorSavedLevel.Level new_level = new MapEditorSavedLevel.Level();
            // Ids come from the saved maxId counter, not from the list. With maxId 5 the new level
            // gets id 6 and maxId becomes 6.
            new_level.id = ++MapEditor.save_levels.maxId;
            MapEditor.save_levels.levels.Add(new_level);
            MapEditor.SavedLevel();
            RefreshLevels();
        });
        bt_export.onClick.AddListener(delegate()
        {
            MapEditor.ExportLevel();
        });
        RefreshLevels();
    }

    public void RefreshLevels()
    {
        foreach(MapEditorLevel level in levels_ui.Values)
        {
            Destroy(level.gameObject);
        }
        levels_ui.Clear();

        foreach(MapEditorSavedLevel.Level level in MapEditor.save_levels.levels)
        {
            MapEditorLevel lui = Instantiate(level_ui);
            lui.transform.SetParent(level_ui.transform.parent);
            lui.transform.localScale = Vector3.one;
            lui.Init(level);
            lui.gameObject.SetActive(true);
            // Add throws on a repeated level id.
            levels_ui.Add(level.id, lui);
        }
        level_ui.gameObject.SetActive(false);
    }
}
