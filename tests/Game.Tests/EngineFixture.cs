using System;
using UnityEngine;
using Xunit;

// The engine's state is global, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from an empty scene at time zero.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest() => Engine.Reset();
        public virtual void Dispose() => Engine.Reset();
    }
}
