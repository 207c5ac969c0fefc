/*
 * Extends IWriteEDI with a ListUNA of IWriteEDIs, allowing recursive nesting.
 */
namespace mellaNia.EDI.Block
{
    interface IWriteEDIs : IWriteEDI
    {
        ListUNA<IWriteEDIs> WriteEDIs { get; }
    }
}
