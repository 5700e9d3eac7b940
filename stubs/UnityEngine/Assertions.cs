// Stand-in for the engine's assertions (UnityEngine.Assertions): a failed check throws.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message) { }
    }

    public static class Assert
    {
        /// <summary>
        /// Throws on failure, unlike Unity, which logs a failed assertion and carries on.
        /// </summary>
        public static void IsTrue(bool condition, string message = null) { if (!condition) throw new AssertionException(message ?? "Assertion failed: value was false"); }
        public static void IsFalse(bool condition, string message = null) => IsTrue(!condition, message ?? "Assertion failed: value was true");
        public static void IsNotNull(object value, string message = null) => IsTrue(value != null && !(value is Object o && o == null), message ?? "Assertion failed: value was null");
    }
}
