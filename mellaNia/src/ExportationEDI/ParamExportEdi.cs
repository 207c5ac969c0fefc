/*
 * Plain field holder carrying a database connection, cron export arguments, environment,
 * replicator, progress tracker and a full file name; every field starts null or empty.
 */
using GestionBase;
using System.Data;
using TemplateObjet;
using RepGestionBase;

namespace mellaNia.ExportationEDI
{
    class ParamExportEdi
    {
        public ProgressTraitment CronTraitment = null;
        public IDbConnection SqlConnection = null;
        public mellaNia.TacheCron.CronArgsExportEDI CronArgsExportEDI = null;
        public RepGestionBase.RepEnvironment RepEnvironment = null;
        public mellaNia.Utilitaire.IEReplicateur IEReplicateur = null;
        public string NameFileComplet = "";
    }
}
