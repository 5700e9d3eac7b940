/*
 * One row of the level list. Init binds the row to a saved Level, shows its three id parts, and
 * shows the sum of its waves' stored p values as power. Each id field writes its parsed value into
 * the level and saves the level file immediately. The edit button opens the wave panel for this
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapEditorLevel : MonoBehaviour
{
    public InputField id_1;
    public InputField id_2;
    public InputField id_3;
    public Text power;
    public Button bt_edite;
    public Button bt_copy;

    private MapEditorSavedLevel.Level level_obj;

    void Start()
    {
        id_1.onEndEdit.AddListener(delegate(string text)
        {
            level_obj.id_1 = int.Parse(text.Trim());
            MapEditor.SavedLevel();
        });
        id_2.onEndEdit.AddListener(delegate(string text)
        {
            level_obj.id_2 = int.Parse(text.Trim());
            MapEditor.SavedLevel();
        });
        id_3.onEndEdit.AddListener(delegate(string text)
        {
            level_obj.id_3 = int.Parse(text.Trim());
            MapEditor.SavedLevel();
        });
        bt_edite.onClick.AddListener(delegate()
        {
            MapEditorWaves.UI.gameObject.SetActive(true);
            MapEditorWaves.UI.Init(level_obj);
        });
        bt_copy.onClick.AddListener(delegate()
        {
            // The Level reference itself is stored, not a copy, so edits made to this level before
            // pasting show up in what gets pasted.
            MapEditor.copy_level = level_obj;
        });
    }

    public void Init(MapEditorSavedLevel.Level save_level)
    {
        level_obj = save_level;

        id_1.text = level_obj.id_1.ToString();
        id_2.text = level_obj.id_2.ToString();
        id_3.text = level_obj.id_3.ToString();

        float new_power = 0;
        foreach(MapEditorSavedLevel.Wave wave in save_level.waves)
        {
            new_power += wave.p;
        }
        power.text = " " + new_power.ToString();
    }
}
