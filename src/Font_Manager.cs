/*
 * Colors UI text vertices with a vertical three-stop gradient. The lowest and highest vertex Y
 * give each vertex a 0–1 height. CenterColor maps that height so bottomColor blends to the
 * midpoint color at center, then on to topColor at the top.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/TextGradient")]
[RequireComponent(typeof(Text))]
public class Font_Manager : BaseMeshEffect {

    public Color32 topColor = (Color32)Color.white;        // color at the top
    public Color32 bottomColor = (Color32)Color.black;
    [Range(0, 1)]
    public float center = 0.5f;
    //顶点处理函数
    public override void ModifyMesh(VertexHelper vh) {
        if (!IsActive()) {
            return;
        }

        int count = vh.currentVertCount;
        if (count == 0) {
            return;
        }

        // Vertices are copied out first because the height range must be known before any color is
        // written.
        List<UIVertex> vertexlist = new List<UIVertex>();
        for (int i = 0; i < count; i++) {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexlist.Add(vertex);
        }
        
        float bottomY = vertexlist[0].position.y;   //遍历获取顶点中最小的Y值
        float topY = vertexlist[0].position.y;      //遍历获取顶点中最大的Y值
        for (int i = 1; i < count; i++) {
            float y = vertexlist[i].position.y;
            if (y > topY) {
                topY = y;
            }
            else if (y < bottomY) {
                bottomY = y;
            }
        }
        float uiElementHeight = topY - bottomY;

        for (int i = 0; i < count; i++) {
            UIVertex vertex = vertexlist[i];
            //根据每个顶点y轴的高度与绘制高度的比值进行Lerp，赋值每个顶点的颜色
            Color32 color = CenterColor(bottomColor, topColor, ((vertex.position.y - bottomY) / uiElementHeight));
            vertex.color = color;
            vh.SetUIVertex(vertex, i);
        }
    }

    //颜色线性变化的算法
    private Color32 CenterColor(Color32 bc, Color32 tc, float time) {
        // At these extremes a single color is returned, which also keeps the divisions below from
        // dividing by zero.
        if(center == 0f) {
            return bc;
        }
        else if(center == 1f) {
            return tc;
        }
        var acs = Color32.Lerp(bottomColor, topColor, 0.5f);        //两端点之间的中心颜色
        var acolor = tc;
        // e.g. center 0.5 and time 0.25 give Lerp(bottomColor, midpoint, 0.5); time 0.75 gives
        // Lerp(midpoint, topColor, 0.5).
        if (time < center) {
            acolor = Color32.Lerp(bottomColor, acs, time/center);
        }
        else {
            acolor = Color32.Lerp(acs, topColor, (time-center)/(1-center));
        }
        return acolor;
    }
}
