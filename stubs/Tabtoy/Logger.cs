// Stand-in for tabtoy's C# runtime (not served by any registry), written from its callers in src/table.
// The table loader's logger: lines go to every added target. The project names the levels
// DEBUG, INFO, WARNING, ERROR.
using System.Collections.Generic;

namespace tabtoy
{
    public enum LogLevel { DEBUG, INFO, WARNING, ERROR }

    public class LogTarget
    {
        public virtual void WriteLog(LogLevel level, string msg) { }

        public static string LevelToString(LogLevel level) => "[" + level + "] ";
    }

    /// <summary>Writes to the .NET debugger output (System.Diagnostics.Debug), not the engine's console.</summary>
    public class DebuggerTarget : LogTarget
    {
        public override void WriteLog(LogLevel level, string msg) => System.Diagnostics.Debug.WriteLine(LevelToString(level) + msg);
    }

    public class Logger
    {
        readonly List<LogTarget> targets = new List<LogTarget>();

        public void AddTarget(LogTarget target) => targets.Add(target);

        public void ErrorLine(string fmt, params object[] args) => Write(LogLevel.ERROR, string.Format(fmt, args));

        void Write(LogLevel level, string msg)
        {
            foreach (var target in targets) target.WriteLog(level, msg);
        }
    }
}
