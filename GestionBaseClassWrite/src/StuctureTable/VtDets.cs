using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- VtDets
    ///<summary>
    /// Objet Table VtDets Multiple
    ///</summary>
    public partial class VtDets
    {
    }
    // -- XML include end -- VtDets
}
