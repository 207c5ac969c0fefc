/*
 * Supplies a constant name string through one static method, needing no instance or state.
 */
namespace IconPackBlue
{
    public class Info
    {
        public static string Name()
        {
            return "IconPack";
        }
    }
}
