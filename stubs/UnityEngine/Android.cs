// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy).
// There is no Java side here: every call is recorded in AndroidJavaObject.Calls and answers the
// default of the asked type, except that a Java object is answered with a blank AndroidJavaObject
// (itself backed by nothing). A proxy handed to Java can be called back by a test with Invoke.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>One call that reached the Java side: the class or object, the member, the arguments.</summary>
        public sealed class JavaCall
        {
            public string Target;
            public string Member;
            public object[] Args;
            public override string ToString() => Target + "." + Member + "(" + string.Join(", ", Args) + ")";
        }

        /// <summary>Every call made on any Java class or object, in order (a test reads and clears it).</summary>
        public static readonly List<JavaCall> Calls = new List<JavaCall>();

        static AndroidJavaObject() => Engine.Resetting += () => Calls.Clear();

        /// <summary>The Java class name, or the member that answered this object.</summary>
        public string JavaName { get; }

        public AndroidJavaObject(string className, params object[] args)
        {
            JavaName = className;
            Record("<init>", args);
        }

        protected void Record(string member, object[] args)
        {
            Calls.Add(new JavaCall { Target = JavaName, Member = member, Args = args ?? new object[0] });
        }

        protected T Answer<T>(string member)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(JavaName + "." + member, true);
            return default(T);
        }

        /// <summary>A reference to a Java class or an answered object: nothing is created on the Java side.</summary>
        protected AndroidJavaObject(string name, bool reference) { JavaName = name; }

        public void Call(string methodName, params object[] args) => Record(methodName, args);
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) => Record(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName); }
        public T Get<T>(string fieldName) { Record(fieldName, null); return Answer<T>(fieldName); }
        public T GetStatic<T>(string fieldName) { Record(fieldName, null); return Answer<T>(fieldName); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }

    /// <summary>A C# object implementing a Java interface; Java calls its public methods by name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        /// <summary>What the Java side does on a call: the public method of that name and arity runs.</summary>
        public virtual object Invoke(string methodName, object[] args)
        {
            args = args ?? new object[0];
            foreach (var m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    return m.Invoke(this, args);
                }
            }
            throw new Exception("No such proxy method: " + GetType().Name + "." + methodName);
        }
    }
}
