using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
}
