/*
 * One editable row of the enemy list. Init fills the three fields from a saved Enemy and keeps
 * that object and the owning list, and the listeners added in Start then change the object in
 * place whenever a field finishes editing. Deleting the row or changing its id goes back to the
 * list, which rebuilds every row.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapEditorEnemy : MonoBehaviour
{
    public InputField input_id;
    public InputField input_name;
    public InputField input_power;
    public Button bt_delete;

    private MapEditorSavedEnemy.Enemy s_enemy;
    private MapEditorEnemys enemys_ui;

    void Start()
    {
        input_id.onEndEdit.AddListener(delegate(string text)
        {
            // The id is refused if any enemy already has it, including this row's own enemy, and
            // the field is reset to the current id.
            bool flag = true;
            foreach(MapEditorSavedEnemy.Enemy enemy in MapEditor.save_enemys.enemys)
            {
                if(text.Equals(enemy.id.ToString()))
                {
                    input_id.text = s_enemy.id.ToString();
                    flag = false;
                    break;
                }
            }
            if(flag)
            {
                // int.Parse throws on text that is not a whole number, and the id then stays
                // unchanged.
                s_enemy.id = int.Parse(text.Trim());
                // The rows are keyed by id: rebuilt so that Delete finds this row under its new id.
                enemys_ui.RefreshEnemys();
            }
        });
        input_name.onEndEdit.AddListener(delegate(string text)
        {
            s_enemy.name = text.Trim();
        });
        input_power.onEndEdit.AddListener(delegate(string text)
        {
            s_enemy.power = float.Parse(text.Trim());
        });
        bt_delete.onClick.AddListener(delegate()
        {
            enemys_ui.Delete(s_enemy.id);
        });
    }

    public void Init(MapEditorSavedEnemy.Enemy enemy, MapEditorEnemys base_ui)
    {
        input_id.text = enemy.id.ToString();
        input_name.text = enemy.name;
        input_power.text = enemy.power.ToString();

        s_enemy = enemy;
        enemys_ui = base_ui;
    }
}
