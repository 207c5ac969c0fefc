/*
 * Runs one scheduled import: finds the configured counter type by name, instantiates its reader
 * through reflection and reports the outcome in OutArgs.
 */
using System;
using TemplateObjet;
using System.Data;
using RepGestionBase.Utilitaire.TacheCron;
using logger;
using RepGestionBase;
using RepGestionSQL;
using ICSharpCode.SharpZipLib.Zip;
using LoadResources;
using System.Xml.Serialization;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
using melnoZo.GestionCompter;
using mellaNia.EDI;



namespace melnoZo
{
    #region Tache

    public class TacheCompter : CronTacheWithArgs<CronArgsCompter>
    {
        public TacheCompter()
            : base()
        {
        }

        override protected void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
        {
            OutArgs.IsError = false;

            try
            {

                // An unknown counter name throws here; the catch below turns it into an error
                // result carrying the exception text.
                if (!TypeCompters.Compters.DicDonnee.ContainsKey(_Configuration.OptionCompter.Nom)) throw new UEG_Exception(16777356, new Object[] {_Configuration.OptionCompter.Nom});

                InfoCompter Info = TypeCompters.Compters.DicDonnee[_Configuration.OptionCompter.Nom];

                // Type.GetType throws when the class name can't be resolved (case ignored); the
                // type needs a constructor taking the option, progress, environment and connection
                // in that order.
                ACompter Compter = Activator.CreateInstance(Type.GetType(Info.Class, true, true), new Object[] { _Configuration.OptionCompter, CronTraitment, Environment, SqlConnection}) as ACompter;

                // Importation's return value is used directly as the error flag, so true means the
                // import failed.
                OutArgs.IsError = Compter.Importation();


            }
            catch (Exception e)
            {
                OutArgs.IsError = true;
                OutArgs.Message = e.ToString();
            }
        }
    }

    public class CronArgsCompter : SerializableXml<CronArgsCompter>
    {
        public OptionCompter OptionCompter = new OptionCompter();
    }
    #endregion


}
