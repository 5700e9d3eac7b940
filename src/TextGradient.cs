/*
 * Recolours a UI graphic's mesh after it is built: one pass finds the box around every vertex, and
 * a second maps each vertex into that box as x and y from 0 to 1 and blends StartColor into
 * EndColor by a value t that Direction picks. All four directions run from their start corner at t
 * 0 to the opposite one at t 1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a text's vertices from StartColor to EndColor along Direction, over the box of all its
/// vertices.
/// </summary>
[AddComponentMenu("UI/Effects/TextGradient")]
public class TextGradient : BaseMeshEffect
{
    public enum GradientDirection
    {
        Horizontal,
        Vertical,
        LeftUpToRightDown,
        LeftDownToRightUp,
    }

    public GradientDirection Direction = GradientDirection.Vertical;
    public Color32 StartColor = Color.white;
    public Color32 EndColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        var vertex = new UIVertex();
        vh.PopulateUIVertex(ref vertex, 0);
        // Seeding min and max from vertex 0 is why an empty mesh has to return early above.
        Vector3 min = vertex.position, max = vertex.position;
        for (int i = 1; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            min = Vector3.Min(min, vertex.position);
            max = Vector3.Max(max, vertex.position);
        }
        // A single row or column of vertices gives a zero size on one axis; the division guards
        // below then turn that axis into 0.
        var size = max - min;

        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            // Start is the left, the top, the top-left or the bottom-left corner.
            float x = size.x > 0 ? (vertex.position.x - min.x) / size.x : 0;
            float y = size.y > 0 ? (vertex.position.y - min.y) / size.y : 0;
            float t;
            switch (Direction)
            {
                case GradientDirection.Horizontal: t = x; break;
                // Vertex y grows upward, so 1 - y puts t 0 on the top edge and t 1 on the bottom
                // one.
                case GradientDirection.Vertical: t = 1 - y; break;
                // For example, the top-left corner (x 0, y 1) gives t 0, the bottom-right (1, 0)
                // gives 1, and the other two corners give 0.5.
                case GradientDirection.LeftUpToRightDown: t = (x + 1 - y) * 0.5f; break;
                // LeftDownToRightUp lands here: the bottom-left corner (0, 0) gives 0 and the
                // top-right (1, 1) gives 1.
                default: t = (x + y) * 0.5f; break;
            }
            // The colour is replaced outright, so any colour the text already had is lost rather
            // than tinted.
            vertex.color = Color32.Lerp(StartColor, EndColor, t);
            vh.SetUIVertex(vertex, i);
        }
    }
}
