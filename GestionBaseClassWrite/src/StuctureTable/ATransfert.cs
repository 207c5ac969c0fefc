using System.Data.SqlClient;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- Transfert
    public partial class ATransfert
    {
    }
    // -- XML include end -- Transfert
}
