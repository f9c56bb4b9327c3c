using System.Reflection;

namespace com.quavanex.dsxdev.codegen.EditorUIComponents.Tests
{
    /// <summary>
    /// Calls a method by name, as a replay harness does, or a protected handler, as a click does
    /// </summary>
    static class Replay
    {
        public static object Call(object iTarget, string iMethodName, params object[] iArgs)
        {
            // Public or non-public instance methods are found so protected handlers can be called.
            // A missing name makes method null, and an overloaded one throws
            // AmbiguousMatchException.
            MethodInfo method = iTarget.GetType().GetMethod(iMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // An exception thrown by the method comes out wrapped in TargetInvocationException,
            // which the tests unwrap.
            return method.Invoke(iTarget, iArgs);
        }
    }
}
