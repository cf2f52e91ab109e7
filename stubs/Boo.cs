// Working replacement for the Boo runtime's Boo.Lang.Runtime.RuntimeServices: the two helpers
// that compiled UnityScript code calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Concatenates, as UnityScript's + does with a string.</summary>
        public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

        public static int UnboxInt32(object value) { return (int) value; }
    }
}
