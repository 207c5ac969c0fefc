using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.ClassRead;
using RepGestionBase.Replication;
using RepGestionBase.Mvt;

namespace GestionBase.ClassWrite
{
}
