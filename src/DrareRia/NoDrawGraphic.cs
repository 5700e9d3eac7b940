/*
 * A Graphic that draws nothing: it builds an empty mesh and ignores dirty marks, so it can take UI
 * raycasts without rendering.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(CanvasRenderer))]
    public class NoDrawGraphic : Graphic
    {
        public override void SetLayoutDirty() { }
        public override void SetMaterialDirty() { }
        public override void SetVerticesDirty() { }
        protected override void OnPopulateMesh(VertexHelper vertexHelper)
        {
            vertexHelper.Clear();
        }
    }
}
