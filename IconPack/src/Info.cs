/*
 * Exposes a fixed name string through a static method.
 */
using System.Resources;

namespace IconPack
{
    public class Info
    {
        /// <summary>
        /// Returns the same literal on every call.
        /// </summary>
        public static string Name()
        {
            return "IconPack";
        }
    }
}
