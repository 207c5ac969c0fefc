/*
 * Requires every block to provide both a short and a long key string.
 */
namespace mellaNia.NextGenEDI.Structure
{
    public interface IBloque
    {        
        string GetKeyShort();
        string GetKeyLong();
    }
}
