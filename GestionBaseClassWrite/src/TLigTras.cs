using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;


namespace GestionBase.ClassWrite
{
    ///<summary>
    /// Objet Table Ligne de Transfert Multiple
    ///</summary>
    public partial class TLigTras : TClassWrites<TLigTra> 
    {
    }
}
