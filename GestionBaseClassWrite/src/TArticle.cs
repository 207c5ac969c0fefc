using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using System.Data.SqlClient;

namespace GestionBase.ClassWrite
{
}
