/*
 * Collection of TPrix_Tarification rows with no behaviour of its own.
 */
namespace GestionBase.ClassWrite
{
    public class TPrix_Tarifications : TClassWrites<TPrix_Tarification>
    {
    }
}
