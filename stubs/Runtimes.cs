// Stand-in for the script runtime that the converted scripts call: UnityScript's parseInt, with the
// overload that the files use.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>Drops the fraction.</summary>
        public static int parseInt(float value) { return (int)value; }
    }
}
