/*
 * Builds a rectangular map of hexagonal cells and answers lookups, distances and neighbour
 * searches on it. Each cell stores its position in three forms: offset (column, row) coordinates
 * that form the dictionary key, cube coordinates summing to zero that are used for direction steps
 * and distance, and a world-plane position scaled by size. Every lookup funnels through the offset
 * key, and a miss returns null, which is how stepping off the map edge is detected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridHexagon
{
    public float size = 1;
    public Dictionary<int, Grid> grids = new Dictionary<int, Grid>();
    public GridHexagon(int width, int height, float size){
        this.size = size;
        // Ranges run from -width/2 to width-1-width/2, so width 10 gives columns -5..4, and cell
        // (0,0) exists whenever width and height are at least 1.
        int minWidth = (-width / 2);
        int minheight = (-height / 2);
        for (int x = minWidth;x< width+ minWidth; x++)
        {
            for (int y = minheight; y < height + minheight; y++)
            {
                int key = Grid.getKeyByPos2(x, y);               
                grids.Add(key,new Grid(x,y,size));
            }
        }
    }
    Grid GetGridByKey(int key)
    {
        if (grids.ContainsKey(key))
        {
            return grids[key];
        }
        return null;
    }
    Grid GetGridByPos2(int x,int y)
    {
        int key = Grid.getKeyByPos2(x, y);
        return GetGridByKey(key);
    }
    Grid GetGridByPos3(int x, int y, int z)
    {
        int key = Grid.getKeyByPos3(x, y, z);
        return GetGridByKey(key);
    }
    int getDistance(Grid a,Grid b)
    {
        // Cube distance is half the summed axis differences, e.g. (0,0,0) to (2,-1,-1) gives
        // (2+1+1)/2 = 2.
        return (Math.Abs(a.pos_grid_3.x - b.pos_grid_3.x) + Math.Abs(a.pos_grid_3.y- b.pos_grid_3.y) + Math.Abs(a.pos_grid_3.z- b.pos_grid_3.z)) / 2;
    }
    public Grid CenterGrid()
    {
        // Uses the indexer, so this throws rather than returning null when (0,0) is absent, as
        // with a zero width or height.
        return grids[Grid.getKeyByPos2(0,0)];
    }
    public void CreateGrid(string name)
    {
        foreach (Grid grid in grids.Values)
        {
            // Each cell gets its own object under the same name; world y becomes Unity's z so
            // cells lie on the ground plane.
            grid.obj = new GameObject(name);
            grid.obj.transform.position = new Vector3(grid.pos_world.x, 0, grid.pos_world.y);
        }
    }
    public Grid GetGridByDirection(Grid grid, int dir)
    {
        Vector3Int Pos_dir;
        // Directions 1 to 6 are cube offsets that keep the coordinate sum at zero; any other value
        // returns null.
        if (dir == 1)
        {
            Pos_dir = new Vector3Int(1, 0, -1);
        }
        else if (dir == 2)
        {
            Pos_dir = new Vector3Int(1, -1, 0);
        }
        else if (dir == 3)
        {
            Pos_dir = new Vector3Int(0, -1, 1);
        }
        else if (dir == 4)
        {
            Pos_dir = new Vector3Int(-1, 0, 1);
        }
        else if (dir == 5)
        {
            Pos_dir = new Vector3Int(-1, 1, 0);
        }
        else if (dir == 6)
        {
            Pos_dir = new Vector3Int(0, 1, -1);
        }
        else
        {
            return null;
        }
        int x = grid.pos_grid_3.x + Pos_dir.x;
        int y = grid.pos_grid_3.y + Pos_dir.y;
        int z = grid.pos_grid_3.z + Pos_dir.z;
        // Null here means the stepped cell lies outside the map.
        return GetGridByPos3(x, y, z);
    }
    public List<int> GetNeighbor(Grid grid)
    {
        List<int> list = new List<int>();
        // Keys follow direction order 1..6; edge cells yield fewer than six.
        for (int i = 1; i <= 6; i++)
        {
            Grid g = GetGridByDirection(grid, i);
            if (g != null)
            {
                list.Add(g.getKey());
            }
        }
        return list;
    }
    public List<int> GetNeighbor(Grid grid,int lap)
    {
        // The start key comes first, then each successive ring, so a cell's list index grows with
        // its distance; lap 0 returns only the start.
        List<int> list = new List<int>();
        list.Add(grid.getKey());
        for(int i = 0; i < lap; i++)
        {
            List<int> temp = new List<int>();
            // Each pass expands from every cell found so far, not just the newest ring, and
            // appends unseen cells in the order first reached.
            foreach (int key in list)
            {
                foreach (int key2 in GetNeighbor(grids[key]))
                {
                    if (temp.Contains(key2) == false)
                    {
                        temp.Add(key2);
                    }
                }
            }
            foreach (int key in temp)
            {
                if (list.Contains(key) == false)
                {
                    list.Add(key);
                    // Logs each new cell's list index and key.
                    Debug.Log((list.Count - 1) + "," + key);
                }
            }
        }
        return list;
    }
    public class Grid
    {
        /// <summary>
        /// Horizontal cell spacing is R3 times size.
        /// </summary>
        public static float R3 = (float)Math.Sqrt(3);
        public Vector3Int pos_grid_3;
        public Vector2Int pos_grid_2;
        public Vector2 pos_world;
        public bool block = false;
        public GameObject obj;
        public Grid()
        {

        }
        public Grid(int x, int y, int z,float size)
        {
            pos_grid_3 = new Vector3Int(x, y, z);
            pos_grid_2 = gridPos3To2(pos_grid_3.x, pos_grid_3.y, pos_grid_3.z);
            pos_world = gridPos2ToWorldPos(pos_grid_2, size);
        }
        public Grid(int x, int y, float size)
        {
            pos_grid_2 = new Vector2Int(x, y);
            pos_grid_3 = gridPos2To3(pos_grid_2.x, pos_grid_2.y);
            pos_world = gridPos2ToWorldPos(pos_grid_2, size);
        }
        public int getKey()
        {
            return getKeyByPos2(pos_grid_2.x, pos_grid_2.y);
        }
        public int getLap()
        {
            // Ring number around the origin, the largest absolute cube coordinate; (2,-3,1) gives
            // 3.
            int s1 = Math.Abs(pos_grid_3.x);
            int s2 = Math.Abs(pos_grid_3.y);
            int s3 = Math.Abs(pos_grid_3.z);
            return Math.Max(s1, Math.Max(s2, s3));
        }
        public static Vector3Int gridPos2To3(int x_2,int y_2)
        {
            // Example (3,5): floor(2.5)=2 gives x=1, z=5, y=-6. Floor rather than integer division
            // keeps negative rows consistent: row -1 subtracts -1.
            int x = x_2 - (int)Math.Floor(y_2 / 2f);
            int z = y_2;
            int y = -x - z;
            return new Vector3Int(x, y, z);
        }
        public static Vector2Int gridPos3To2(int x_3, int y_3, int z_3)
        {
            // Inverse of gridPos2To3: (1,-6,5) gives (1+2, 5) = (3,5).
            int x = x_3 + (int)Math.Floor(z_3 / 2f);
            int y = z_3;
            return new Vector2Int(x, y);
        }
        public static  Vector2 gridPos2ToWorldPos(Vector2Int pos,float size)
        {
            float s2 = 2 * size;
            float s1 = R3 * size;
            
            // Both branches space rows by 1.5 times size; odd rows, including negative ones where
            // % yields -1, shift half a cell right. With size 0.5, (1,1) gives about (1.30, 0.75).
            if (pos.y % 2 == 0)
            {
                return new Vector2(s1 * pos.x , 1.5f * s2 * pos.y / 2);
            }
            else
            {
                return new Vector2(s1 * (pos.x+0.5f), s2 * pos.y * 0.75f);
            }
        }
        public static int getKeyByPos2(int x,int y)
        {
            // Packs column and row into one int, e.g. (3,4) gives 3004 and (-2,1) gives -1999.
            return x * 1000 + y;
        }
        public static int getKeyByPos3(int x, int y, int z)
        {
            // Converting to offset first lets cube and offset lookups share keys.
            Vector2Int pos = gridPos3To2(x, y, z);
            return getKeyByPos2(pos.x, pos.y);
        }

    }
}
