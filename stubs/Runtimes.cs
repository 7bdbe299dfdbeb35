// Stand-ins for the two script runtimes that the converted scripts call: Boo's RuntimeServices.ToBool
// and UnityScript's parseInt, with the overloads that the files use.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool ToBool(object value) { return value is bool b ? b : value != null; }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(int value) { return value; }

        /// <summary>Drops the fraction.</summary>
        public static int parseInt(float value) { return (int)value; }
    }
}
