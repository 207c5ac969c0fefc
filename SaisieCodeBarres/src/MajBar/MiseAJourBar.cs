/*
 * Runs a server-side update of a barcode file, with subclasses supplying the file's type label and
 * the command text. The OpMaj overload turns the file's update state, and the user's answer when
 * one is needed, into a decision to run and a Force flag. The Form overload starts a background
 * Traitment carrying {No_Ent, Force}: TraitmentProc builds and sends the command on that task, and
 * run_TraitmentComplete shows the reply's log and then raises TraitmentCompleteEventHandler. The
 * Traitment overload does the same send synchronously and returns the reply.
 */
using System;

using GestionBase;

using LectureCodeBarres;
using RepCommon;
using RepClient;
using RepGestionBase.Replication;
using RepGestionBase;
using DesignProgress;

using NetworkLayer.Comm;
using TemplateObjet;
using System.Windows.Forms;
using LogApplicatif;
using LoadResources;
using LienSGBDM;
using logger;

namespace SaisieCodeBarres.MajBar
{
	//##ModelId=40CAC88A00B7
	/// <summary>
	/// Class de base pour la mise à jour d'un fichier Code Barres
	/// </summary>
	public abstract class MiseAJourBar
	{
		#region Méthodes Abstraites et Virtuelles
        /// <summary>
        /// Label inserted as {0} into the user messages of the OpMaj overload.
        /// </summary>
        protected abstract string TypeFichier { get; }

		//##ModelId=40CAC88A00B9
        protected abstract string ReturnCommande(Traitment Source, string No_Ent, bool Force);
		#endregion
		#region Méthodes Publiques
        public void Run(System.Windows.Forms.Form Form, string No_Ent, RepCommon.OpMaj Maj, string Libelle)
        {
            // Both flags start false, so Encours, a cancelled dialog or any OpMaj value without a
            // case ends without running.
            bool bConfirm = false;
            bool bForce = false;
            switch (Maj)
            {
                case OpMaj.Encours:
                    RensarenLogs.logs.AddError(new Exception(LoadPack.StringFormat("Vous ne pouvez pas mettre à jour ce fichier {0} [{1}] car il est en cours de Rapatriement et il n'est pas complet !", TypeFichier, TemplateObjet.API.FormatString.Style(Libelle))));
                    break;
                case OpMaj.Aucune:
                    bConfirm = true;
                    bForce = true;
                    break;
                case OpMaj.Totale:    // La replication n'était pas terminée pour tous les postes
                case OpMaj.Partielle:   // tous les postes n'ont pas pu rapatrier
                    // Yes forces a complete redo, No runs without Force (the message calls this
                    // redoing only the records in error), and Cancel leaves both flags false.
                    DialogResult res = MessageBox.Show(LoadPack.StringFormat("Ce fichier {0} [{1}] a déjà été mis à jour, partiellement ou totalement.\nEst-ce que le logiciel doit refaire la mise à jour en entier? [OUI]\nOu seulement les enregistrements en erreurs? [NON]", TypeFichier, TemplateObjet.API.FormatString.Style(Libelle)),
                        LoadPack.StringFormat("Le fichier {0} a déjà été mis à jour !", TypeFichier),
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (res)
                    {
                        case DialogResult.Yes:
                            bConfirm = true;
                            bForce = true;
                            break;
                        case DialogResult.No:
                            bConfirm = true;
                            break;
                    }
                    break;
            }
            if (bConfirm)
                Run(Form, No_Ent, bForce);
        }
		#endregion
		#region Méthodes Public
        //##ModelId=40CAC88A00CE
        public event Traitment.TraitmentCompleteEventHandler TraitmentCompleteEventHandler;
        /// <summary>
        /// Each call builds a fresh Traitment and wires its handlers; nothing waits here, and the
        /// result arrives through run_TraitmentComplete.
        /// </summary>
        public void Run(System.Windows.Forms.Form Form, string No_Ent, bool Force)
        {
            Traitment progress = new Traitment(LoadPack.Translate("Traitement du fichier code barres"));
            progress.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(TraitmentProc);
            progress.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(run_TraitmentComplete);

            // The array order is a contract: TraitmentProc reads index 0 as No_Ent and index 1 as
            // Force.
            progress.BeginExecute(Form, new object[] {No_Ent, Force});
        }

        /// <summary>
        /// The log is shown only when there was no error and TraitmentProc stored a reply, and the
        /// casts expect GraphicsInvokeControl to be a Form. Subscribers are notified in every case
        /// and may set ExceptionHandled.
        /// </summary>
        private void run_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null && Source.ContextReturnData != null)
            {
                RepMessage repMessage = (RepMessage)Source.ContextReturnData;
                SerializableXml<RepGestionBase.Replication.NoReturns>.LoadFromXML(repMessage.StrErr);

                ListeLog log = new ListeLog();
                log.Owner = (Form)Source.GraphicsInvokeControl;
                log.ControlErreur(repMessage, (Form)Source.GraphicsInvokeControl, false);
            }
            if (TraitmentCompleteEventHandler!=null)
                TraitmentCompleteEventHandler(Source, Error, ref ExceptionHandled);
        }

        protected virtual void TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            string cmd = ReturnCommande(Source, (string)((object[])Source.ContextDatas)[0], (bool)((object[])Source.ContextDatas)[1]);
            // With an empty command the reply is set to null, which makes run_TraitmentComplete
            // skip the log.
            if (cmd != "")
            {
                RepMessage repReturn = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("TRAITMENT", cmd));

                // Any answer code other than 250 throws RepException carrying the reply, so
                // ContextReturnData is not assigned on that call.
                if ((int)repReturn.AnswerCode != 250) // Le traitment s'est mal terminé
                    throw new RepException(repReturn);


                Source.ContextReturnData = repReturn;
            }
            else
                Source.ContextReturnData = null;
        }

		/// <summary>
		/// Excecute l'opération de mise à jour
		/// </summary>
		/// <param name="Source">Traitement en cours</param>
		/// <param name="No_Ent"></param>
		/// <param name="Force">True si on force la mise à jour, quelquesoit le statut du fichier</param>
		/// <returns>Le retour du serveur, ou null si aucune mise à jour n'est à effectuer</returns>
		public RepMessage Run(Traitment Source, string No_Ent, bool Force)
		{
			// Same sequence as TraitmentProc, but it runs inside the caller's Traitment and
			// returns the reply, or null for an empty command, instead of storing it.
			string commande = ReturnCommande(Source, No_Ent, Force);
			if (commande!="")
			{
				RepMessage repReturn = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("TRAITMENT", commande));

				if ((int)repReturn.AnswerCode != 250) // Le traitment s'est mal terminé
					throw new RepException(repReturn);

				return repReturn;
			}
			else
				return null;
		}
		#endregion
	}
}
