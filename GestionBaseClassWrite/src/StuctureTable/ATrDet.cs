using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- TrDet
    /// <summary>
    /// Detail Demande de Transfert
    /// </summary>
    public partial class ATrDet
    {
    }
    // -- XML include end -- TrDet
}
