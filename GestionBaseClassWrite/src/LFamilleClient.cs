using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;

namespace GestionBase.ClassWrite
{
    // Class Wrapper
    public class LFamilleClient : AFamilleClient
    {
    }
}
