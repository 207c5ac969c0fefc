using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- TrArt
    /// <summary>
    /// Demande Transfert
    /// </summary>
    public partial class ATrArt
    {
    }
    // -- XML include end -- TrArt
}
