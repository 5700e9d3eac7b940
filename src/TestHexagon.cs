/*
 * Unity test behaviour that, on start, lays out a 10 by 10 hex map with cell size 0.5 and spawns a
 * labelled copy of the template at every cell within four rings of the centre. It then spawns two
 * circles of six markers, at radii 7 and 5, around the origin. All copies go under one new parent,
 * and cell positions are logged as a tab-separated table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestHexagon : MonoBehaviour
{
       /// <summary>
       /// Template cloned for every marker; it needs a TextMesh on itself or a child, or the label
       /// assignment fails.
       /// </summary>
       public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
        GenGridHexagon();
        GendGriByPosition();
    }
    void Update()
    {
    }
    void GenGridHexagon()
    {
        GridHexagon grid = new GridHexagon(10, 10, 0.5f);
        List<int> list = grid.GetNeighbor(grid.CenterGrid(), 4);
        int index = 0;
        string text = "";
        GameObject parent = new GameObject("grids");
        foreach (int key in list)
        {
            GridHexagon.Grid g = grid.grids[key];
            GameObject obj = GameObject.Instantiate(this.obj);
            obj.transform.position = new Vector3(g.pos_world.x, 0, g.pos_world.y);
            // Name and label are the cell's ring-order index from GetNeighbor, so 0 is the centre.
            obj.name = index.ToString();
            obj.GetComponentInChildren<TextMesh>().text = index.ToString();
            obj.transform.SetParent(parent.transform);
            obj.SetActive(true);
            text += index.ToString() + "\t" + g.pos_world.x.ToString() + "\t" + g.pos_world.y.ToString() + "\r\n";
            index++;
        }
        foreach (Vector3 pos in GetSoilderPos(6, 7))
        {
            GameObject obj = GameObject.Instantiate(this.obj);
            obj.transform.position = pos;
            obj.name = "close";
            obj.GetComponentInChildren<TextMesh>().text = "近";
            obj.transform.SetParent(parent.transform);
            obj.SetActive(true);
        }
        foreach (Vector3 pos in GetSoilderPos(6, 5))
        {
            GameObject obj = GameObject.Instantiate(this.obj);
            obj.transform.position = pos;
            obj.name = "range";
            obj.GetComponentInChildren<TextMesh>().text = "远";
            obj.transform.SetParent(parent.transform);
            obj.SetActive(true);
        }
        Debug.Log(text);
    }
    List<Vector3> GetSoilderPos(int count, float radius)
    {
        // Places count points evenly on a circle in the XZ plane, starting on +X and turning
        // toward +Z; count 6, radius 5 gives (5,0,0), then about (2.5,0,4.33).
        List<Vector3> list = new List<Vector3>();
        float angle = Mathf.PI * 2 / count;
        float currentAngle = 0;
        for (int i = 0; i < count; i++)
        {
            Vector3 pos = new Vector3(radius * Mathf.Cos(currentAngle), 0, radius * Mathf.Sin(currentAngle));
            list.Add(pos);
            currentAngle += angle;
        }
        return list;
    }
    void GendGriByPosition()
    {
    }
}
