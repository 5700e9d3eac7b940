// Stand-in for the ResourceManagement package's operation handles (AsyncOperationHandle,
// AsyncOperationHandle<T>, AsyncOperationStatus, DownloadStatus) and its SceneInstance. A handle is
// a view of one operation; the operation completes at the start of a later frame (through the
// frame loop), or at once on WaitForCompletion. Released operations make their handles invalid.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    public struct DownloadStatus
    {
        public long TotalBytes, DownloadedBytes;
        public bool IsDone;
        public float Percent => TotalBytes > 0 ? (float)DownloadedBytes / TotalBytes : IsDone ? 1 : 0;
    }

    /// <summary>One load, instantiate or scene operation; handles point at it.</summary>
    internal abstract class Operation
    {
        internal string name;
        internal AsyncOperationStatus status;
        internal Exception error;
        internal bool done, released;
        internal Action onRelease;
        internal Action<AsyncOperationHandle> completedTypeless, destroyed;

        internal abstract object ResultObject { get; }
        internal abstract void Complete();

        internal void Release()
        {
            if (released) return;
            released = true;
            Addressables.Forget(this);
            destroyed?.Invoke(new AsyncOperationHandle(this));
            onRelease?.Invoke();
        }

        /// <summary>A callback's exception is logged, as the package does; the others still run.</summary>
        internal static void Call<T>(Action<T> callbacks, T arg)
        {
            if (callbacks == null) return;
            foreach (Action<T> cb in callbacks.GetInvocationList())
            {
                try { cb(arg); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    internal sealed class Operation<T> : Operation
    {
        readonly Func<T> work;
        internal T result;
        internal Action<AsyncOperationHandle<T>> completed;
        TaskCompletionSource<T> task;

        /// <summary>The work runs when the operation completes: on the next frame, or at WaitForCompletion.</summary>
        internal Operation(string name, Func<T> work)
        {
            this.name = name;
            this.work = work;
            Engine.NextFrame(Complete);
        }

        internal override object ResultObject => result;

        internal override void Complete()
        {
            if (done || released) return;
            try { result = work(); status = AsyncOperationStatus.Succeeded; }
            catch (Exception e) { error = e; status = AsyncOperationStatus.Failed; result = default; }
            done = true;
            Call(completed, new AsyncOperationHandle<T>(this));
            Call(completedTypeless, new AsyncOperationHandle(this));
            task?.TrySetResult(result);
        }

        internal Task<T> Task
        {
            get
            {
                if (task == null)
                {
                    task = new TaskCompletionSource<T>();
                    if (done) task.SetResult(result);
                }
                return task.Task;
            }
        }
    }

    public struct AsyncOperationHandle<TObject> : IEquatable<AsyncOperationHandle<TObject>>
    {
        internal readonly Operation<TObject> op;
        internal AsyncOperationHandle(Operation<TObject> op) { this.op = op; }

        Operation<TObject> Op => IsValid() ? op : throw new InvalidOperationException("Attempting to use an invalid operation handle");

        public bool IsValid() => op != null && !op.released;
        public bool IsDone => !IsValid() || op.done;
        public AsyncOperationStatus Status => Op.status;
        public TObject Result => Op.result;
        public Exception OperationException => Op.error;
        /// <summary>
        /// Only 0 or 1 in this stub; the package reports partial progress while the operation runs.
        /// </summary>
        public float PercentComplete => Op.done ? 1 : 0;
        public string DebugName => IsValid() ? op.name : "InvalidHandle";
        public Task<TObject> Task => Op.Task;

        /// <summary>Added after completion, the callback runs at once.</summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { var o = Op; if (o.done) Operation.Call(value, this); else o.completed += value; }
            remove { Op.completed -= value; }
        }

        public event Action<AsyncOperationHandle> CompletedTypeless
        {
            add { var o = Op; if (o.done) Operation.Call<AsyncOperationHandle>(value, this); else o.completedTypeless += value; }
            remove { Op.completedTypeless -= value; }
        }

        public event Action<AsyncOperationHandle> Destroyed
        {
            add => Op.destroyed += value;
            remove => Op.destroyed -= value;
        }

        /// <summary>Completes the operation now and gives its result (default on failure).</summary>
        public TObject WaitForCompletion()
        {
            Op.Complete();
            return op.result;
        }

        /// <summary>
        /// Byte counts are always 0 in this stub, where the package reports the real download size
        /// and progress.
        /// </summary>
        public DownloadStatus GetDownloadStatus() => new DownloadStatus { IsDone = IsDone };
        /// <summary>
        /// This stub always yields no dependencies, where the package fills in the handles of the
        /// operation's dependencies.
        /// </summary>
        public void GetDependencies(List<AsyncOperationHandle> deps) => deps.Clear();

        public bool Equals(AsyncOperationHandle<TObject> other) => op == other.op;
        public override bool Equals(object obj) => obj is AsyncOperationHandle<TObject> h && Equals(h);
        public override int GetHashCode() => op?.GetHashCode() ?? 0;

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> h) => new AsyncOperationHandle(h.op);
    }

    public struct AsyncOperationHandle : IEquatable<AsyncOperationHandle>
    {
        internal readonly Operation op;
        internal AsyncOperationHandle(Operation op) { this.op = op; }

        Operation Op => IsValid() ? op : throw new InvalidOperationException("Attempting to use an invalid operation handle");

        public bool IsValid() => op != null && !op.released;
        public bool IsDone => !IsValid() || op.done;
        public AsyncOperationStatus Status => Op.status;
        public object Result => Op.ResultObject;
        public Exception OperationException => Op.error;
        public string DebugName => IsValid() ? op.name : "InvalidHandle";

        /// <summary>The typed handle of the same operation; the type must be the one it was started with.</summary>
        public AsyncOperationHandle<T> Convert<T>()
        {
            if (op == null) return default;
            if (op is Operation<T> typed) return new AsyncOperationHandle<T>(typed);
            throw new InvalidCastException($"Incorrect type {typeof(T)} for operation {op.name}");
        }

        public bool Equals(AsyncOperationHandle other) => op == other.op;
        public override bool Equals(object obj) => obj is AsyncOperationHandle h && Equals(h);
        public override int GetHashCode() => op?.GetHashCode() ?? 0;
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    /// <summary>A scene loaded through Addressables.</summary>
    public struct SceneInstance
    {
        public SceneManagement.Scene Scene { get; internal set; }
    }
}
