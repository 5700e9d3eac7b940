/*
 * Checks GridHexagon's coordinate helpers and neighbour queries, and TestHexagon's layout built
 * from a template on its first frame. The layout test counts the children under a "grids" object:
 * 61 cells named by index plus six "close" cells and six "range" cells at fixed distances. The
 * conversion tests pair offset (column, row) coordinates with cube coordinates in both directions
 * and map offsets to world positions at cell size 1. The neighbour tests show that ring lists
 * start at the centre, go outward lap by lap and are cut at the grid edge.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The hex grid (GridHexagon) and its test scene (TestHexagon).</summary>
    public class HexagonTests : EngineTest
    {
        [Fact]
        public void TestHexagonLaysOutItsCellsAndRings()
        {
            var template = new GameObject("cell");
            new GameObject("label", typeof(TextMesh)).transform.SetParent(template.transform);
            var scene = new GameObject("test").AddComponent<TestHexagon>();
            scene.obj = template;

            Engine.Step();

            var grids = GameObject.Find("grids").transform;
            var cells = grids.Cast<Transform>().ToList();
            // 73 children: cells 0 to 60 plus six "close" and six "range" cells.
            Assert.Equal(61 + 6 + 6, cells.Count);
            Assert.Equal(Vector3.zero, cells[0].position);
            Assert.Equal("60", cells[60].name);
            Assert.Equal("60", cells[60].GetComponentInChildren<TextMesh>().text);
            var close = cells.Where(c => c.name == "close").ToList();
            // Every "close" cell lies 7 units from the origin and carries the same label text.
            Assert.All(close, c => Assert.Equal(7f, c.position.magnitude, 3));
            Assert.All(close, c => Assert.Equal("近", c.GetComponentInChildren<TextMesh>().text));
            Assert.Equal(6, cells.Count(c => c.name == "range" && Mathf.Abs(c.position.magnitude - 5) < 1e-3f));
            // The template keeps its name, so the cells come from copies of it.
            Assert.Equal("cell", template.name);
        }

        [Fact]
        public void OffsetCubeAndWorldCoordinatesConvert()
        {
            // Cube components always sum to zero here: 2 - 5 + 3 = 0 and 1 + 0 - 1 = 0, and
            // gridPos3To2 maps each triple back to its offset pair.
            Assert.Equal(new Vector3Int(2, -5, 3), GridHexagon.Grid.gridPos2To3(3, 3));
            Assert.Equal(new Vector3Int(1, 0, -1), GridHexagon.Grid.gridPos2To3(0, -1));
            Assert.Equal(new Vector2Int(3, 3), GridHexagon.Grid.gridPos3To2(2, -5, 3));
            Assert.Equal(new Vector2Int(0, -1), GridHexagon.Grid.gridPos3To2(1, 0, -1));

            float r3 = Mathf.Sqrt(3);
            // At size 1, columns are √3 apart and rows 1.5 apart: (2, 2) gives (2√3, 3), and the
            // odd row 1 adds half a column, giving 1.5√3.
            Assert.Equal(new Vector2(2 * r3, 3f), GridHexagon.Grid.gridPos2ToWorldPos(new Vector2Int(2, 2), 1));
            // Odd rows, negative ones too, shift half a column.
            Assert.Equal(new Vector2(1.5f * r3, 1.5f), GridHexagon.Grid.gridPos2ToWorldPos(new Vector2Int(1, 1), 1));
            Assert.Equal(new Vector2(0.5f * r3, -1.5f), GridHexagon.Grid.gridPos2ToWorldPos(new Vector2Int(0, -1), 1));
            Assert.Equal(995, GridHexagon.Grid.getKeyByPos2(1, -5));
        }

        [Fact]
        public void NeighboursAndRingsStopAtTheEdge()
        {
            // A 10 by 10 grid; its centre has all six neighbours, each on lap 1, and direction 7
            // yields null.
            var grid = new GridHexagon(10, 10, 1);
            var center = grid.CenterGrid();
            var ring = grid.GetNeighbor(center);
            Assert.Equal(6, ring.Count);
            Assert.All(ring, key => Assert.Equal(1, grid.grids[key].getLap()));
            Assert.Null(grid.GetGridByDirection(center, 7));

            // Radius 2 gives 19 = 1 + 6 + 12 keys: the centre first, then the six lap-1 keys, then
            // the twelve lap-2 keys.
            var two = grid.GetNeighbor(center, 2);
            Assert.Equal(19, two.Count);
            Assert.Equal(center.getKey(), two[0]);
            Assert.True(two.Skip(1).Take(6).All(k => grid.grids[k].getLap() == 1));
            Assert.True(two.Skip(7).All(k => grid.grids[k].getLap() == 2));

            // A corner cell has fewer neighbours, and its rings are cut by the edge.
            var corner = grid.grids[GridHexagon.Grid.getKeyByPos2(-5, -5)];
            // The corner at offset (-5, -5) keeps only three of its six neighbours.
            Assert.Equal(3, grid.GetNeighbor(corner).Count);
            Assert.True(grid.GetNeighbor(corner, 2).Count < 19);
        }
    }
}
