/*
 * Supplies a fixed name string through a static method, with no state.
 */
namespace IconPackGreen
{
    public class Info
    {

        public static string Name()
        {
            return "IconPack";
        }
    }
}
