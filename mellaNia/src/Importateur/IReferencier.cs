/*
 * Imports a referencier file that is a single XML document. Importer loads it into _OptionImp,
 * counts a failed load as an error, then either saves it or reports the errors. Saving writes the
 * option object's XML into the param_referencier record keyed by _No_Param_Referencier, through
 * the extractor's replicator. Importer, Fin and Enregistrement share _OptionImp, _ToBeContinue and
 * the error count. In graphical mode Fin performs the save, otherwise Importer does it after Fin,
 * so the save happens at most once per import.
 */
using System;
using System.Data;

using LoadResources;
using RepGestionBase.Utilitaire;

using TemplateObjet;
using TemplateObjet.ParamsControl;

using mellaNia.Utilitaire;
using mellaNia.Common;

namespace mellaNia.Importateur
{
    public class IReferencier : Extracteur
    {
        private string _TitreTraitement = LoadPack.Translate("Importation du référencier");
        private string _ActionTraitement = LoadPack.Translate("Traitement du référencier");

        public IReferencier(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, "", false, "")
        {
        }

        public override void Importer(string FileName, ProgressTraitment Source)
        {
            // The lock serializes imports on the same instance, because all state lives in shared
            // fields that are reset just below.
            lock (this)
            {
                _CptError = 0;
                _ToBeContinue = true;
                _FileName = FileName;

                // A graphical session always gets a fresh log; otherwise an existing log writer is
                // reused.
                if (_IExtracteur.Graphique || IExtracteur.LogWriter == null)
                    IExtracteur.LogWriter = new RepGestionBase.Utilitaire.LogWriter(LoadPack.StringFormat("Importation : {0}", EnumDescription.ReturnDescription(TypeImport)), TypeLogApplicatif.Importation);

                Init(Source);


                if (!_IExtracteur.Graphique)
                {
                    // An already processed file is skipped. This return comes before the try, so
                    // the finally's WriteLog does not run for that file.
                    if (ControleDuFichier(Source, FileName))
                    {
                        MessageErr(LoadPack.StringFormat("Le fichier \"{0}\" a déjà été traité. Il est donc ignoré", new System.IO.FileInfo(FileName).Name.ToUpper()));
                        return;
                    }

                    _IExtracteur.Message(LoadPack.StringFormat("Traitement du fichier \"{0}\"", new System.IO.FileInfo(FileName).Name.ToUpper()));
                }


                try
                {
                    #region Gestion exception
                    try
                    {

                        // The whole file is deserialized at once. A null result is reported as a
                        // wrong XML format and counted as an error, which makes Fin block the
                        // save.
                        _OptionImp = SerializableXml<OptionImp>.LoadFromXmlFileWithError(FileName);

                        if (_OptionImp == null)
                        {
                            IExtracteur.Message(LoadPack.Translate("Le fichier n'est pas au bon format Xml"));
                            _CptError++;
                        }


                        Fin(Source);
                        if (!_IExtracteur.Graphique)
                        {

                            // _ToBeContinue was cleared by Fin when errors were counted, so
                            // nothing is saved in that case.
                            if (_ToBeContinue)
                            {
                                Enregistrement(Source);
                            }
                            else
                            {
                                IExtracteur.Message(LoadPack.Translate("Il y a eu des erreurs rien ne sera importer"));
                            }
                        }

                        IExtracteur.Message(LoadPack.Translate("Traitement terminé"));
                    }
                    catch (Exception err)
                    {
                        // Exceptions are logged and handed back through ContextReturnData instead
                        // of propagating; the finally still writes the log.
                        WriteException(err);
                        Source.ContextReturnData = err;
                    }
                    #endregion
                }
                finally
                {
                    IExtracteur.WriteLog(Source);
                }
            }
        }

        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(_TitreTraitement, LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();

            IExtracteur.Message(_ActionTraitement);
        }

        protected override void Fin(ProgressTraitment Source)
        {
            // Any error stops here, so neither mode saves.
            if (CptError != 0)
            {
                _ToBeContinue = false;
                return;
            }

            if (_IExtracteur.Graphique)
            {
                Enregistrement(Source);
            }
        }

        public override void Enregistrement(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(_TitreTraitement, LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, 1);
            Source.Stats.Invalidate();

            // The update writes one field, donneexml, with the option object reserialized to XML;
            // when no options were loaded, nothing is sent.
            if (_OptionImp != null)
            {
                RepGestionBase.Replication.Instruction Instruction = new RepGestionBase.Replication.InstructionUpdate
                    (
                        "param_referencier",
                        new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("donneexml", _OptionImp.ToXml()) },
                        _No_Param_Referencier
                    );


                _IExtracteur.SendToReplicateur(Source, Instruction);
            }
        }

        public override TImp TypeImport
        {
            get { return TImp.Referencier; }
        }

        /// <summary>
        /// Left empty because the file is not read line by line; Importer deserializes it whole.
        /// </summary>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
        }
    }
}
