using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
}
