using System.Windows.Forms;

using logger;

using RepGestionBase;
using RepGestionSQL;
using LienSGBDM;
using DesignProgress;
using TemplateObjet;

namespace TemplateRecord{
    public partial class RecordSQLObject : RecordObjectControl
    {
    }
}
