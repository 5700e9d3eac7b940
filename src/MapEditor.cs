/*
 * Keeps the editor's shared data in static fields and moves it between memory and JSON files in
 * Application.persistentDataPath. Load fills save_levels and save_enemys, SavedLevel and
 * SavedEnemy each overwrite their file with the whole current object, and ExportLevel writes one
 * tab-separated line per level. The UI classes change these objects in place and then call the
 * save methods, and copy_level holds the level picked for pasting. A missing or empty file keeps
 * the default empty object, so Load has to run before the first save or the stored data is
 * overwritten.
 */
using UnityEngine;

using System.IO;
using System.Text;

using Newtonsoft.Json;

public class MapEditor
{
    public static MapEditorSavedLevel save_levels = new MapEditorSavedLevel();
    public static MapEditorSavedEnemy save_enemys = new MapEditorSavedEnemy();
    public static MapEditorSavedLevel.Level copy_level;

    public static void Load()
    {
        string levels_text = ReadTextFile("mapeditor.bin");
        if(levels_text.Length > 0)
        {
            save_levels = JsonConvert.DeserializeObject<MapEditorSavedLevel>(levels_text);
        }
        string enemys_text = ReadTextFile("enemy.bin");
        if(enemys_text.Length > 0)
        {
            save_enemys = JsonConvert.DeserializeObject<MapEditorSavedEnemy>(enemys_text);
        }
    }

    public static void SavedLevel()
    {
        WriteTextFile("mapeditor.bin", JsonConvert.SerializeObject(save_levels));
    }

    public static void SavedEnemy()
    {
        WriteTextFile("enemy.bin", JsonConvert.SerializeObject(save_enemys));
    }

    public static void ExportLevel()
    {
        string tr = "";
        foreach(MapEditorSavedLevel.Level level in save_levels.levels)
        {
            tr += (CombinLevelId(level).ToString() + "\t" + CombinEnemyGroup(level) + "\n");
        }
        WriteTextFile("excel.txt", tr);
    }

    private static int CombinLevelId(MapEditorSavedLevel.Level level)
    {
        // For example, id_1 2, id_2 3 and id_3 1 give (2 - 1) * 10 + 3 + 100 = 113. Results stay
        // distinct only while id_2 is 0 to 9 and id_1 is 1 to 10.
        return (level.id_1 - 1) * 10 + level.id_2 + level.id_3 * 100;
    }

    private static string CombinEnemyGroup(MapEditorSavedLevel.Level level)
    {
        // Each wave adds five fields, and every field and every wave is separated by ';'. eId 3,
        // eNum 4, timeS 2, timeT 10 and pos 1 give "3;4;2;2.00;1", where 2.00 is (10 - 2) / 4. The
        // division is done in float, so an eNum of 0 does not throw.
        string tr = "";
        foreach(MapEditorSavedLevel.Wave wave in level.waves)
        {
            tr += wave.eId.ToString() + ";" + wave.eNum.ToString() + ";" + wave.timeS.ToString() + ";" + ((wave.timeT - wave.timeS) / wave.eNum).ToString("f2") + ";" + wave.pos.ToString() + ";";
        }
        if(tr.Length > 0)
        {
            tr = tr.Substring(0, tr.Length - 1);
        }
        return tr;
    }

    private static string ReadTextFile(string filePath)
    {
        filePath = Application.persistentDataPath + "/" + filePath;
        if(!File.Exists(filePath))
        {
            return "";
        }
        StreamReader sr = File.OpenText(filePath);
        string test = sr.ReadToEnd();
        sr.Close();
        return test;
    }

    private static void WriteTextFile(string filePath, string data)
    {
        filePath = Application.persistentDataPath + "/" + filePath;
        StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8);
        sw.Write(data);
        sw.Close();
    }
}
