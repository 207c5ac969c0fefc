/*
 * Supplies a constant name string through one static method, without needing an instance.
 */
namespace IconPackYellow
{
    public class Info
    {
        public static string Name()
        {
            return "IconPack";
        }
    }
}
