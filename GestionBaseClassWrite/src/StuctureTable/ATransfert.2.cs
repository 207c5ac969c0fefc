using RepCommon;
using RepGestionSQL;
using TemplateObjet;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- Transfert
    public partial class ATransfert
    {
    }
    // -- XML include end -- Transfert
}
