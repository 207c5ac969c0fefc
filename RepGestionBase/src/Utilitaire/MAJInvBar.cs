/*
 * Refreshes an inventory barcode file for one store. It reads the file header and its linked
 * inventory, collects the barcode entry ids to update, and replays them as InstMajInvCode
 * instructions grouped into high-priority operations for that store. Progress and errors go to a
 * LogWriter, whose entries are then written through one more operation whose return carries the
 * log's error level. SetParams must run before Run, since it supplies the file number and the
 * force flag. A cancellation seen while updating is rethrown only after the log has been written.
 */
using LoadResources;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using TemplateObjet;
using Constantes = RepCommon.Constantes;

namespace RepGestionBase.Utilitaire
{
    public class MAJInvBar : MAJGeneric
    {
        /// <summary>
        /// Block size threshold; with the post-increment test in Run, each flushed block holds 51
        /// instructions.
        /// </summary>
        const int _CodeBarreMaxParBlocInstructions = 50;

        string _NoEntInvBar = "";
        LogWriter _LogWriter;
        /// <summary>
        /// When true, every barcode entry of the file is updated again; otherwise entries already
        /// marked as fully updated are skipped.
        /// </summary>
        bool _ForceMaj = false;

        #region MAJGeneric
        protected override void SetParams(string Args)
        {
            var split = Args.Split(' ');

            if (split[1].ToLower() == "on")
            {
                _ForceMaj = true;
            }
            else
            {
                _ForceMaj = false;
            }
            // The round trip through Int64 rejects non-numeric input with an exception and strips
            // leading zeros before the value is put into SQL text.
            _NoEntInvBar = Convert.ToString(Convert.ToInt64(split[0]));
        }
        public override JaldaNex.CSTRights[] NeedRights()
        {
            return new[] { JaldaNex.CSTRights.SaisieParCodeBarre_MiseAJourInv };
        }
        public override string GetTraitmentName()
        {
            return LoadPack.Translate("Mise à jour de fichier d'inventaire");
        }
        protected override NoReturns Run()
        {
            bool cancel = false;
            RepGestionSQL.SQLDirectReader cmdReadLibs = new SQLDirectReader(_SqlConnection, string.Format(
                "SELECT e.libelle, m.no_magasin, m.code_magasin, i.libelle, i.priv "
                + "FROM entinvbar AS e "
                + "LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) "
                + "LEFT JOIN invent AS i ON (i.no_invent = e.no_invent) "
                + "WHERE e.no_entinvbar = '{0}'", _NoEntInvBar));

            string LibelleFichier = "";
            string NoMag = "";
            string CodeMag = "";
            string LibelleInvent = "";
            Constantes.JobTypes jobType = Constantes.JobTypes.Inventaire;

            cmdReadLibs.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                if (SqlDataResult.DataReader.Read())
                {
                    LibelleFichier = SqlDataResult.DataReader.GetString(0);
                    NoMag = SqlDataResult.DataReader.GetString(1);
                    CodeMag = SqlDataResult.DataReader.GetString(2);
                    LibelleInvent = SqlDataResult.DataReader.GetString(3);

                    // A non-zero priv flag on the inventory switches every operation sent by this
                    // run to the Private job type.
                    if (Convert.ToBoolean(SqlDataResult.DataReader.GetInt32(4)))
                    {
                        jobType = Constantes.JobTypes.Private;
                    }
                }
                else
                {
                    // A missing file stops the run here, before the log writer exists, so nothing
                    // is logged.
                    throw new Exception(LoadResources.LoadPack.Translate(_SlotCulture, "Le fichier d'inventaire spécifié est introuvable !"));
                }
            };

            cmdReadLibs.Execute(_MAJTraitment);

            _LogWriter = new LogWriter(LoadPack.Translate("Mise à jour du fichier inventaire"), TypeLogApplicatif.InvBar);
            _LogWriter.DateTime = DateTime.Now;

            if (LibelleInvent == null)
            {
                _LogWriter.Add(LoadPack.StringFormat("Aucun inventaire n'a été sélectionné. La mise à jour du fichier «{0}» pour le magasin «[(MAG {1})]» n'est donc pas possible !", LibelleFichier, CodeMag), Typeligne.Warning);
            }
            else
            {
                try
                {
                    _LogWriter.Add(LoadPack.StringFormat("Fichier «{0}», concernant le magasin «[(MAG {1})]» et l'inventaire «{2}»...", LibelleFichier, CodeMag, LibelleInvent), Typeligne.Information);
                    RepGestionSQL.SQLDirectReader read;

                    if (_ForceMaj)
                    {
                        read = new SQLDirectReader(_SqlConnection, string.Format("SELECT no_invcode FROM invcode WHERE no_entinvbar = '{0}'", _NoEntInvBar));
                    }
                    else
                    {
                        // Without forcing, entries whose maj column already equals OpMaj.Totale
                        // are left out.
                        read = new SQLDirectReader(_SqlConnection, string.Format("SELECT no_invcode FROM invcode WHERE no_entinvbar = '{0}' AND maj <> '{1}'", _NoEntInvBar, Convert.ToInt32(OpMaj.Totale)));
                    }
                    read.DatasTraitment += readNoInvCode_DatasTraitment;
                    read.Execute(_MAJTraitment);

                    List<string> lstNocodeBar = (List<string>)read.ContextReturnData;

                    int start = 0;
                    Instructions majInvCodes = new Instructions();

                    foreach (string noCodBar in lstNocodeBar)
                    {
                        // Trace: items 1 to 51 are added while start goes from 0 to 51; the 52nd
                        // sees 51 > 50, flushes those 51, resets start to 1 and opens the next
                        // block with itself.
                        if (start++ > _CodeBarreMaxParBlocInstructions)
                        {
                            Operation opMajInvCodes = new Operation();
                            opMajInvCodes.No_Magasins = new[] { NoMag };
                            opMajInvCodes.JobType = jobType;
                            opMajInvCodes.Priority = Constantes.RepPriorities.High;
                            opMajInvCodes.Instructions.Add(majInvCodes);
                            opMajInvCodes.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                            start = 1;
                            majInvCodes = new Instructions();
                        }

                        RepGestionBase.Replication.InstMajInvCode instMajInvCode = new InstMajInvCode(noCodBar, _ForceMaj);
                        instMajInvCode.LogWriter = _LogWriter;
                        majInvCodes.Add(instMajInvCode);
                    }

                    // Sends the last partial block; an empty barcode list sends no update
                    // operation at all.
                    if (majInvCodes.Count > 0)
                    {
                        Operation opMajInvCodes = new Operation();
                        opMajInvCodes.No_Magasins = new[] { NoMag };
                        opMajInvCodes.JobType = jobType;
                        opMajInvCodes.Priority = Constantes.RepPriorities.High;
                        opMajInvCodes.Instructions.Add(majInvCodes);
                        opMajInvCodes.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                    }
                    _LogWriter.Add(LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);

                }
                catch (Exception ex)
                {
                    // Logs the whole inner-exception chain as HTML lines and notes a cancellation
                    // at any depth, so it can be rethrown after the log is saved.
                    while (ex != null)
                    {
                        if (ex is CancelException)
                        {
                            cancel = true;
                        }
                        _LogWriter.Add(ex.Message.Replace("\n", "<br/>") + "<br/><br/><i>" + (ex.Source ?? "").Replace("\n", "<br/>") + (ex.StackTrace ?? "").Replace("\n", "<br/>") + "</i>", Typeligne.Erreur);
                        ex = ex.InnerException;
                    }
                }
            }

            Operation op = new Operation();
            op.No_Magasins = new[] { NoMag };
            op.JobType = jobType;
            op.Priority = Constantes.RepPriorities.High;

            // The log is written even after an error or a cancellation inside the update loop.
            op.Instructions.Add(_LogWriter.InstructionsWrite(NoMag));
            NoReturns returns = null;
            if (op != null)
            {
                returns = op.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                NoReturn noReturn = returns.ReturnNoReturn("logapplicatif");
                // Tags the logapplicatif return with the log's error level.
                noReturn.Tag = _LogWriter.NiveauErreur;
            }
            if (cancel)
            {
                throw new CancelException(false);
            }

            return returns;
        }

        void readNoInvCode_DatasTraitment(SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            List<string> lstNoCode = new List<string>();

            while (SqlDataResult.DataReader.Read())
            {
                // Checks for cancellation on every row, so reading a long list can be interrupted.
                Reader.CancelCheck();
                lstNoCode.Add(SqlDataResult.DataReader.GetString(0));
            }
            // Run reads this list back from ContextReturnData after Execute returns.
            Reader.ContextReturnData = lstNoCode;
        }
        #endregion
    }
}
