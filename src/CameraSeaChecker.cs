/*
 * Maps the main camera's orthographic size between minSize and maxSize to a clamped 0–1 fraction,
 * writes 0.6 times it to the material's _Pure, and restores _Pure and _Tile to their starting
 * values when destroyed.
 */
using UnityEngine;

//此类的作用是测试相机的视场角和海的倾斜渲染的关系
public class CameraSeaChecker : MonoBehaviour
{
    Camera tr;
    public Material mat;
    public float maxSize = 10;
    public float minSize = 5;
    private float oldPer = -1;
    private float originPure;
    private float originTile;
    public void Awake()
    {
        tr = Camera.main;
        if (mat != null)
        {
            originPure = mat.GetFloat("_Pure");
            originTile = mat.GetFloat("_Tile");
        }
    }
    void OnDestroy()
    {
        if (mat == null) return;
        mat.SetFloat("_Pure", originPure);
        mat.SetFloat("_Tile", originTile);
    }
    void Update()
    {
        if (mat == null) return;
        // e.g. size 7.5 with the defaults gives 0.5, so _Pure becomes 0.3.
        float per = (tr.orthographicSize - minSize) / (maxSize - minSize);
        if (oldPer != per)
        {
            if (per > 1) per = 1;
            if (per < 0) per = 0;
            this.oldPer = per;
            per *= 0.6f;
            mat.SetFloat("_Pure", per);
        }
    }
}
