using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The orbit camera show: CameraFollower orbits its point and runs its timed states.</summary>
    public class CameraFollowerTests : EngineTest
    {
        [Fact]
        public void OrbitsItsPointAndRunsTheTimedLightAndWaterChanges()
        {
            var look = new GameObject("look");
            look.transform.position = new Vector3(10, 0, 0);
            var water = new GameObject("water", typeof(MeshRenderer));
            var light = new GameObject("light", typeof(Light)).GetComponent<Light>();
            var follower = new GameObject("camera").AddComponent<CameraFollower>();
            follower.lookPos = look;
            follower.water = water.transform;
            follower.light = light;

            Engine.Step(0.001f);
            var start = follower.transform.position - look.transform.position;
            Assert.InRange(Vector3.Distance(new Vector3(50 / Mathf.Sqrt(2), 30, 50 / Mathf.Sqrt(2)), start), 0f, 0.01f);
            Assert.Equal((look.transform.position - follower.transform.position).normalized, follower.transform.forward);
            var material = water.GetComponent<Renderer>().material;
            Assert.Equal(new Color(225f / 255, 0, 0), material.GetColor("_Bright"));

            // State 0 lasts 3 s, then state 1 raises the light by 0.2 a second for 4 s.
            Engine.RunFor(7.5f, 0.01f);
            Assert.InRange(light.intensity, 1.75f, 1.85f);

            // All states are over after 45 s; the water has gone up and back down, and only the orbit goes on.
            Engine.RunFor(52.5f, 0.01f);
            Assert.InRange(water.transform.position.y, -0.05f, 0.05f);
            Assert.InRange(material.GetColor("_Bright").g, 0.3f, 1f);
            var bright = material.GetColor("_Bright");
            var half = follower.transform.position - look.transform.position;
            Assert.InRange(Vector3.Angle(new Vector3(start.x, 0, start.z), new Vector3(half.x, 0, half.z)), 179f, 180f);

            Engine.RunFor(5f, 0.01f);
            Assert.Equal(bright, material.GetColor("_Bright"));
            Assert.Equal(50f, new Vector3(follower.transform.position.x - 10, 0, follower.transform.position.z).magnitude, 3);
        }
    }
}
