using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>The timer wheel (Timer over Core), advanced by Timer.Update as EzPool drives it.</summary>
    public class TimerTests
    {
        [Fact]
        public void TimeoutFiresAtItsTickAndRepeatsWhileTheCallbackSaysSo()
        {
            var owner = new object();
            var args = new List<object>();
            int calls = 0;
            Timer.Timeout(owner, a => { args.Add(a[0]); return ++calls < 3; }, 0.5f, "x");

            Timer.Update(0.49f);
            Assert.Equal(0, calls);
            Timer.Update(0.02f);
            Assert.Equal(1, calls);
            Timer.Update(0.5f);
            Assert.Equal(2, calls);
            Timer.Update(0.5f);
            Timer.Update(2f);
            Assert.Equal(3, calls);
            Assert.Equal(new object[] { "x", "x", "x" }, args);

            // An interval shorter than a tick falls behind its ideal time and still repeats every tick.
            int fast = 0;
            Timer.Timeout(owner, a => ++fast < 5, 0.005f);
            Timer.Update(0.1f);
            Assert.Equal(5, fast);
        }

        [Fact]
        public void LongDelaysComeDownTheWheelLevelsAndFireOnTime()
        {
            var owner = new object();
            var fired = new List<float>();
            // Elapsed time is counted in whole steps: a float sum of 0.01 drifts below 2.98 by step 298.
            int steps = 0;
            foreach (var seconds in new[] { 3f, 200f })
                Timer.Timeout(owner, a => { fired.Add(steps / 100f); return false; }, seconds);
            for (; steps < 21000; steps++) Timer.Update(0.01f);
            Assert.Equal(2, fired.Count);
            Assert.InRange(fired[0], 2.98f, 3.02f);
            Assert.InRange(fired[1], 199.9f, 200.1f);
        }

        [Fact]
        public void StoppedOwnersAndCancelledIdsNoLongerFire()
        {
            var stopped = new object();
            var other = new object();
            int stoppedCalls = 0, cancelledCalls = 0, laterCalls = 0;
            Timer.Timeout(stopped, a => { stoppedCalls++; return true; }, 0.1f);
            uint id = Timer.Timeout(other, a => { cancelledCalls++; return false; }, 0.5f);
            Timer.Update(0.15f);
            Assert.Equal(1, stoppedCalls);
            Timer.Stop(stopped);
            Timer.CancelId(other, id);
            // A timer made after the cancel runs on its own time, not on the cancelled one's.
            Timer.Timeout(other, a => { laterCalls++; return false; }, 2f);
            Timer.Update(1f);
            Assert.Equal(1, stoppedCalls);
            Assert.Equal(0, cancelledCalls);
            Assert.Equal(0, laterCalls);
            Timer.Update(1.5f);
            Assert.Equal(1, laterCalls);
        }
    }
}
