using System.Windows;

using RepCommon;
using GestionBase.ClassWrite.StuctureTable;


namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Collection of transfer lines.
    /// </summary>
    public partial class TLigTras : TClassWrites<TLigTra>
    {
    }
}
