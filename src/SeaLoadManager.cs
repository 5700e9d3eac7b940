/*
 * Keeps a square of sea tiles around a position by cloning or reusing seaObj. The world is split
 * into square cells Config.size wide, counted from originPos on the x and z axes. UpdateSeaByPos
 * finds the cell of a position and makes sure each cell within ext cells of it, in both axes, has
 * a tile, recording it under the key "x|z" in loadFlag and dibiaoContainer. It then calls
 * checkClearDiBiao, which measures distance from the cell of CameraController.inst.originLookPos
 * and, for tiles beyond ext, hides them and moves them into Pool. loadDiBiao takes hidden tiles
 * from Pool before instantiating new ones, so tiles get recycled as the view moves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SeaLoadManager : MonoBehaviour
{
    /// <summary>
    /// Keys "x|z" of cells holding a tile; kept in step with dibiaoContainer.
    /// </summary>
    private Dictionary<string, bool> loadFlag = new Dictionary<string, bool>();
    /// <summary>
    /// Same keys as loadFlag, mapped to the tile placed in that cell.
    /// </summary>
    private Dictionary<string, GameObject> dibiaoContainer = new Dictionary<string, GameObject>();

    /// <summary>
    /// World point where cell (0,0) begins.
    /// </summary>
    [HideInInspector] public Vector3 originPos;

    [HideInInspector]
    public List<GameObject> Pool = new List<GameObject>();

    /// <summary>
    /// Radius in cells; ext 2 gives a 5 by 5 block of 25 cells, and ext 0 just the centre cell.
    /// </summary>
    [HideInInspector] public int ext;

    public GameObject seaObj;

    public static SeaLoadManager inst;

    private void Awake()
    {
        inst = this;
    }

    /// <summary>
    /// Clears the static reference only if it still points here, so a newer instance is not lost.
    /// </summary>
    void OnDestroy()
    {
        if (SeaLoadManager.inst == this)
        {
            inst = null;
        }
    }

    void Start()
    {
        if (seaObj == null)
        {
            Debug.LogError("SeaObj is not set yet. You should set SeaObj first");
            return;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Floor keeps negative offsets in the right cell: with size 10, relative x of -0.5 gives
    /// -0.05, floored to -1.
    /// </summary>
    public Vector2 getGridIndexByPos(Vector3 pos, Vector3 originPos)
    {
        Vector3 relative = pos - originPos;
        int x = (int)Mathf.Floor(relative.x / Config.size);
        int z = (int)Mathf.Floor(relative.z / Config.size);
        return new Vector2(x, z);
    }

    /// <summary>
    /// Sub-cell width is Config.size divided by Config.gridCellNum; returns the sub-cell centre in
    /// the x–y plane with z 0, unlike the x–z placement of getPosBySeaGrid. With width 2, x 1 and z
    /// 0 give (3, 1, 0) plus origin.
    /// </summary>
    public Vector3 getPosByCellIndex(Vector3 originPos, int x, int z)
    {
        float size = Config.size / Config.gridCellNum;
        return new Vector3(x * size + size / 2, 0 + z * size + size / 2, 0) + originPos;
    }

    /// <summary>
    /// Centre of a sea cell on the ground plane: with size 10, x 1 and z -1 give (15, 0, -5) plus
    /// origin.
    /// </summary>
    public Vector3 getPosBySeaGrid(Vector3 originPos, int x, int z)
    {
        return new Vector3(x * Config.size + Config.size / 2, 0,
            z * Config.size + Config.size / 2) + originPos;
    }

    public Vector2 getGridByPos(Vector3 pos, Vector3 originPos)
    {
        Vector3 relative = pos - originPos;
        int x = (int)Mathf.Floor(relative.x / Config.size);
        int z = (int)Mathf.Floor(relative.z / Config.size);
        return new Vector2(x, z);
    }

    public void UpdateSeaByPos(Vector3 pos)
    {
        // This local holds a cell index, not a world position.
        Vector2 originPos = getGridByPos(pos, this.originPos);
        UpdateSea((int)originPos.x, (int)originPos.y);
    }

    private void UpdateSea(int x, int z)
    {
        // Bounds are inclusive, giving 2*ext+1 cells per axis.
        int xMin = x - ext;
        int xMax = x + ext;
        int zMin = z - ext;
        int zMax = z + ext;
        for (int i = xMin; i <= xMax; i++)
        {
            int adjustXIndex = AdjustXZ(i);
            for (int j = zMin; j <= zMax; j++)
            {
                int adjustZIndex = AdjustXZ(j);
                if (!hasLoadedDiBiao(i, j))
                {
                    string key = i.ToString() + "|" + j.ToString();
                    // Marks the cell before filling it, so hasLoadedDiBiao treats it as taken from
                    // here on.
                    loadFlag[key] = true;
                    GameObject obj = loadDiBiao(adjustXIndex, adjustZIndex);
                    // Placement uses the raw indices i and j, so tiles keep extending across the
                    // world.
                    Vector3 pos = getPosBySeaGrid(originPos, i, j);
                    obj.name = i.ToString() + "-" + j.ToString();
                    dibiaoContainer[key] = obj;
                    obj.transform.position = pos;
                }
            }
        }

        // Cleanup measures from the camera's look position, not from the position passed in.
        checkClearDiBiao();
    }

    private void checkClearDiBiao()
    {
        Vector2 curGridIndex = getGridByPos(CameraController.inst.originLookPos, originPos);
        // Keys are collected first, because removing from a Dictionary while enumerating its Keys
        // throws InvalidOperationException.
        List<string> removeKeys = new List<string>();
        foreach (string key in loadFlag.Keys)
        {
            string[] posindex = key.Split('|');
            int xIndex = Int32.Parse(posindex[0]);
            int zIndex = Int32.Parse(posindex[1]);
            // Square test on each axis: with ext 2 and current cell (0,0), key "3|1" is dropped
            // because 3 exceeds 2.
            if (Mathf.Abs(xIndex - curGridIndex.x) > ext || Mathf.Abs(zIndex - curGridIndex.y) > ext)
            {
                GameObject obj = dibiaoContainer[key];
                obj.SetActive(false);
                Pool.Add(obj);
                dibiaoContainer.Remove(key);
                removeKeys.Add(key);
            }
        }

        for (int i = 0; i < removeKeys.Count; i++)
        {
            loadFlag.Remove(removeKeys[i]);
        }
    }


    private bool hasLoadedDiBiao(int x, int z)
    {
        string key = x.ToString() + "|" + z.ToString();
        return loadFlag.ContainsKey(key);
    }

    private GameObject loadDiBiao(int x, int z)
    {
        //从池子里取出元素

        if (Pool.Count > 0)
        {
            // Takes from the end of the list, so removal needs no shifting.
            GameObject obj = Pool[Pool.Count - 1];
            Pool.RemoveAt(Pool.Count - 1);
            obj.SetActive(true);
            return obj;
        }

        // New clone when the pool is empty.
        return Instantiate(seaObj);
    }


    private int AdjustXZ(int num)
    {
        // C# remainder keeps the sign of the dividend: with seaGridNum 4, 5 gives 1 and -3 gives
        // -3.
        return num % Config.seaGridNum;
    }
}
