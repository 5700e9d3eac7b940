/*
 * Panel for the enemy list. It holds one row per saved enemy, each cloned from the template
 * enemy_ui and keyed by enemy id. RefreshEnemys destroys every row and rebuilds them from
 * MapEditor.save_enemys, so adding, deleting and changing an id all end there. The save button
 * writes the enemy file and hides the panel. The first instance becomes the static UI, and the
 * main panel opens the list through Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapEditorEnemys : MonoBehaviour
{
    public Button tb_new;
    public Button tb_save;

    public MapEditorEnemy enemy_ui;

    private Dictionary<int, MapEditorEnemy> enemys_ui = new Dictionary<int, MapEditorEnemy>();

    public static MapEditorEnemys UI;

    void Start()
    {
        // Only the first instance registers and hides itself.
        if(UI == null)
        {
            UI = this;
            gameObject.SetActive(false);
        }
        
        tb_new.onClick.AddListener(delegate()
        {
            MapEditorSavedEnemy.Enemy new_enemy = new MapEditorSavedEnemy.Enemy();
            // The new id is one past both the count and the largest id. With ids 1, 2 and 7 it
            // starts at 4 and ends at 8.
            int next_id = MapEditor.save_enemys.enemys.Count + 1;
            foreach(MapEditorSavedEnemy.Enemy enemy in MapEditor.save_enemys.enemys)
            {
                if(enemy.id >= next_id)
                {
                    next_id = enemy.id + 1;
                }
            }
            new_enemy.id = next_id;
            new_enemy.name = "";
            new_enemy.power = 0;
            MapEditor.save_enemys.enemys.Add(new_enemy);
            RefreshEnemys();
        });
        tb_save.onClick.AddListener(delegate()
        {
            MapEditor.SavedEnemy();
            gameObject.SetActive(false);
        });
    }

    public void Init()
    {
        gameObject.SetActive(true);
        RefreshEnemys();
    }

    public void Delete(int id)
    {
        // The id has to have a row, because the dictionary indexer throws otherwise. Only the
        // first enemy with that id is removed.
        Destroy(enemys_ui[id].gameObject);
        enemys_ui.Remove(id);
        foreach(MapEditorSavedEnemy.Enemy enemy in MapEditor.save_enemys.enemys)
        {
            if(enemy.id == id)
            {
                MapEditor.save_enemys.enemys.Remove(enemy);
                break;
            }
        }
        RefreshEnemys();
    }

    public void RefreshEnemys()
    {
        foreach(MapEditorEnemy enemy in enemys_ui.Values)
        {
            Destroy(enemy.gameObject);
        }
        enemys_ui.Clear();

        foreach(MapEditorSavedEnemy.Enemy enemy in MapEditor.save_enemys.enemys)
        {
            MapEditorEnemy eui = Instantiate(enemy_ui);
            eui.transform.SetParent(enemy_ui.transform.parent);
            eui.transform.localScale = Vector3.one;
            eui.Init(enemy, this);
            eui.gameObject.SetActive(true);
            // Add throws when two enemies share an id, which is why each row refuses an id that is
            // already in use.
            enemys_ui.Add(enemy.id, eui);
        }
        // The template stays hidden and is used only as the source for clones.
        enemy_ui.gameObject.SetActive(false);
    }
}
