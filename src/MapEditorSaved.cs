/*
 * Plain data classes that MapEditor serializes to JSON: a level list with an id counter, levels
 * that hold waves, and an enemy list.
 */
using System.Collections.Generic;

public class MapEditorSavedLevel
{
    public class Level
    {
        public int id;
        public int id_1;
        public int id_2;
        public int id_3;
        public List<Wave> waves = new List<Wave>();
    }

    public class Wave
    {
        public int wave;
        public int eId;
        public int eNum;
        public float timeS;
        public float timeT;
        public int pos;
        /// <summary>
        /// eNum times the matching enemy's power; it is recomputed only when a wave row for this
        /// wave is shown.
        /// </summary>
        public float p;
    }

    public int maxId;
    public List<Level> levels = new List<Level>();
}

public class MapEditorSavedEnemy
{
    public class Enemy
    {
        public int id;
        public string name;
        public float power;
    }

    public List<Enemy> enemys = new List<Enemy>();
}
