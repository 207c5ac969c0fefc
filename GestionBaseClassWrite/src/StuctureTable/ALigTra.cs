using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- LigTra
    /// <summary>	
    /// Table Ligne de Transfert
    /// </summary>
    public partial class ALigTra
    {
    }
    // -- XML include end -- LigTra
}
