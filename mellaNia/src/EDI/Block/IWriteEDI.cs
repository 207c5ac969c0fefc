/*
 * Declares writers: SetUNA takes a UNA, and WriteEDI returns text.
 */
namespace mellaNia.EDI.Block
{
    interface IWriteEDI
    {
        string WriteEDI();
        void SetUNA(UNA UNA);
    }
}
