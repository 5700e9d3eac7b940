/*
 * Applies a bottom-to-top color gradient to UI text by coloring each vertex by its height between
 * the lowest and highest vertex of the mesh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Effect/VerticalGradient")]
[RequireComponent(typeof(Text))]

//顶点渐变的效果类
public class VerticalGradient : BaseMeshEffect {

    //首末两段颜色的色值
    //在编辑器中显式的输出
    public Color32 topColor = new Color32(255,255,255,255);
    public Color32 bottomColor = new Color32(0,0,0,255);


    //顶点处理函数
    public override void ModifyMesh(VertexHelper vh) {
        //判断组件是否激活和顶点数不少于4个顶点
        if(!IsActive() || vh.currentVertCount < 4) {
            return;
        }

        //新建一个UIVertex列表
        List<UIVertex> vertexList = new List<UIVertex>();
        //将VertexHelper中的内部顶点信息提取到新建的UIVertex列表中
        vh.GetUIVertexStream(vertexList);

        //定义首末顶点的Y轴数值
        float topY = vertexList[0].position.y;
        float bottomY = vertexList[0].position.y;//首末两顶点的Y值作为基准数值

        //提取出首末两个顶点
        for(int i = 0;i < vertexList.Count;i++) {
            if(vertexList[i].position.y < bottomY) {
                bottomY = vertexList[i].position.y;
            }
            else if(vertexList[i].position.y > topY) {
                topY = vertexList[i].position.y;
            }
        }

        //计算出绘制高度
        float uiElementHeight = topY - bottomY;

        //遍历每一个文字
        int countIndex = vh.currentVertCount / 4;   //顶点数量除以4，就获取了要绘制的文字个数
        UIVertex tempVertex = new UIVertex();
        for(int i = 0; i < countIndex; i++) {
            for(int j = 0; j < 4; j++) {                //遍历一个文字绘制的4个顶点，一个文字由两个三角形绘制而成，一个四边形有四个顶点
                int index = i * 4 + j;                  //索引值，把前面的文字都绘制完了才绘制当前文字
                vh.PopulateUIVertex(ref tempVertex, index);
                // A vertex at bottomY gets bottomColor, and one at topY gets topColor.
                tempVertex.color = Color32.Lerp(bottomColor, topColor, (tempVertex.position.y - bottomY) / uiElementHeight);
                vh.SetUIVertex(tempVertex, index);
            }
        }

    }
}
