/*
 * Filters messages by a global level before handing them to the engine's console. The level is
 * compared in enum order, so with Level = Warn, Warn and Error calls print and Info calls are
 * dropped.
 */
namespace DrareRia
{
    public enum LogLevel
    {
        Debug,
        Info,
        Notice,
        Warn,
        Error,
        Fatal,
    }

    /// <summary>
    /// The framework's levelled log over the engine's console; messages below Level are dropped.
    /// </summary>
    public static class Log
    {
        public static LogLevel Level = LogLevel.Debug;

        public static void Info(string message)
        {
            if (Level <= LogLevel.Info)
            {
                UnityEngine.Debug.Log(message);
            }
        }

        public static void Info(string message, object arg)
        {
            // The argument is added after a space, e.g. ("Loaded", 3) logs "Loaded 3".
            Info(message + " " + arg);
        }

        public static void Warn(string message)
        {
            if (Level <= LogLevel.Warn)
            {
                UnityEngine.Debug.LogWarning(message);
            }
        }

        public static void Error(string message)
        {
            if (Level <= LogLevel.Error)
            {
                UnityEngine.Debug.LogError(message);
            }
        }
    }
}
