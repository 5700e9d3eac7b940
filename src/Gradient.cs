using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect {

    public Color32 topColor = (Color32) Color.white;        // color at the top
    public Color32 bottomColor = (Color32)Color.black;      // color at the bottom
    public override void ModifyMesh(VertexHelper vh) {      // This function is called when the mesh of the graphic needs to be (re)generated. Use the supplied VertexHelper to add, remove or configure vertex information in the mesh.
        if (!IsActive()) {                                  // return if opacity is zero
            return;
        }

        int count = vh.currentVertCount;
        if (count == 0) {
            return;
        }

        // All vertices are copied first, since each colour depends on the full y range.
        List<UIVertex> vertexlist = new List<UIVertex>();
        for (int i = 0; i < count; i++) {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexlist.Add(vertex);
        }

        float bottomY = vertexlist[0].position.y;           // get bottom y pos
        float topY = vertexlist[0].position.y;              // get top y pos

        for (var i = 1; i < count; i++) {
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
            // The ratio is 0 at the lowest vertex and 1 at the highest; y = 5 in a 0..20 range
            // gives 0.25 toward topColor.
            Color32 color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
            vertex.color = color;
            vh.SetUIVertex(vertex, i);
        }
    }
}
