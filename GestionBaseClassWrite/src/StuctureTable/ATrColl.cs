using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- TrColl
    /// <summary>
    /// Transfert de Collection
    /// </summary>
    public partial class ATrColl
    {
    }
    // -- XML include end -- TrColl
}
