/*
 * Checks SeaLoadManager and the camera helper components by their visible effects in the test
 * engine. The first test has the manager update around a point. It then reads back which tiles are
 * active by name, "column-row", so negative indices give names like "-1--1". Moving the point east
 * one tile at a time shows the far column going into the manager's pool and the pool supplying the
 * next column. The second test builds a main camera, a depth camera and a checker over a "Sea"
 * material. It checks the depth texture, that the depth camera is switched off, and that "_Pure"
 * follows the main camera's orthographic size until the checker is destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Sea tile streaming (SeaLoadManager with the camera it measures from) and its camera helpers.</summary>
    public class SeaTests : EngineTest
    {
        /// <summary>
        /// FindObjectsOfType skips inactive objects, so pooled tiles drop out. The dash filter
        /// keeps only tile names, and sorting makes the result independent of creation order.
        /// </summary>
        static string[] ActiveTiles() => Object.FindObjectsOfType<Transform>()
            .Select(t => t.name).Where(n => n.Contains("-") && n != "sea").OrderBy(n => n).ToArray();

        [Fact]
        public void KeepsTheSquareOfTilesAroundTheMovingPoint()
        {
            var camera = new GameObject("camera").AddComponent<CameraController>();
            var manager = new GameObject("sea manager").AddComponent<SeaLoadManager>();
            manager.seaObj = new GameObject("sea");
            // An extent of one tile on each side of the centre tile gives the 3 by 3 square of
            // nine tiles asserted below.
            manager.ext = 1;
            // Lets the new components start before SeaLoadManager.inst is used below.
            Engine.Step();

            SeaLoadManager.inst.UpdateSeaByPos(new Vector3(5, 0, 5));
            Assert.Equal(new[] { "-1--1", "-1-0", "-1-1", "0--1", "0-0", "0-1", "1--1", "1-0", "1-1" }, ActiveTiles());
            // Tile centres sit at index * 110 + 55: the point (5, 5) falls in tile 0-0 centred at
            // (55, 55), and tile -1-1 lies at (-110 + 55, 110 + 55).
            Assert.Equal(new Vector3(55, 0, 55), GameObject.Find("0-0").transform.position);
            Assert.Equal(new Vector3(-55, 0, 165), GameObject.Find("-1-1").transform.position);

            // One tile east: the new column is loaded and the far one pooled.
            camera.originLookPos = new Vector3(115, 0, 5);
            // x = 115 lies in column 1, so columns 0 to 2 stay loaded, and the three tiles of
            // column -1 are deactivated into the pool.
            manager.UpdateSeaByPos(camera.originLookPos);
            Assert.Equal(new[] { "0--1", "0-0", "0-1", "1--1", "1-0", "1-1", "2--1", "2-0", "2-1" }, ActiveTiles());
            Assert.Equal(3, manager.Pool.Count);
            Assert.All(manager.Pool, tile => Assert.False(tile.activeSelf));

            // The next move takes its tiles from the pool.
            camera.originLookPos = new Vector3(225, 0, 5);
            // x = 225 lies in column 2. Column 0's three tiles enter the pool while column 3's
            // three are taken from it, so the count stays 3. Column 3 is centred at 3 * 110 + 55 =
            // 385.
            manager.UpdateSeaByPos(camera.originLookPos);
            Assert.Equal(3, manager.Pool.Count);
            Assert.Equal(new[] { "1--1", "1-0", "1-1", "2--1", "2-0", "2-1", "3--1", "3-0", "3-1" }, ActiveTiles());
            Assert.Equal(new Vector3(385, 0, 55), GameObject.Find("3-0").transform.position);
        }

        [Fact]
        public void CameraHelpersSetTheDepthPassAndTheSeaTilt()
        {
            // Tagged as the main camera; the later change to its orthographic size is what moves
            // the material value.
            var main = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            main.GetComponent<Camera>().orthographicSize = 7.5f;
            main.AddComponent<EnableCameraDepthMode>();
            Assert.Equal(DepthTextureMode.Depth, main.GetComponent<Camera>().depthTextureMode);

            var sea = new GameObject("sea", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            var depthGo = new GameObject("depth camera");
            // Components added to an inactive object do not run Awake or OnEnable until it is
            // activated, so "sea" is assigned before the depth camera code runs.
            depthGo.SetActive(false);
            depthGo.AddComponent<Camera>();
            var depth = depthGo.AddComponent<CameraDepth>();
            depth.sea = sea;
            depthGo.SetActive(true);

            var mat = new Material(Shader.Find("Sea"));
            mat.SetFloat("_Pure", 0.1f);
            mat.SetFloat("_Tile", 4);
            var checkerGo = new GameObject("checker");
            // Kept inactive for the same reason, so the checker starts with its material already
            // set.
            checkerGo.SetActive(false);
            var checker = checkerGo.AddComponent<CameraSeaChecker>();
            checker.mat = mat;
            checkerGo.SetActive(true);
            Engine.Step();

            var tex = (RenderTexture)sea.sharedMaterial.GetTexture("_DepTex");
            Assert.Equal(new[] { 1024, 576 }, new[] { tex.width, tex.height });
            Assert.False(depthGo.GetComponent<Camera>().enabled);
            // At orthographic size 7.5 the checker has replaced the material's own 0.1 with 0.3.
            Assert.Equal(0.3f, mat.GetFloat("_Pure"), 4);

            main.GetComponent<Camera>().orthographicSize = 20;
            Engine.Step();
            Assert.Equal(0.6f, mat.GetFloat("_Pure"), 4);

            // Destroying the checker puts the material's own values back.
            Object.Destroy(checkerGo);
            Engine.Step();
            Assert.Equal(0.1f, mat.GetFloat("_Pure"), 4);
            // "_Tile" ends at its original 4 as well, not only "_Pure".
            Assert.Equal(4f, mat.GetFloat("_Tile"));
        }
    }
}
