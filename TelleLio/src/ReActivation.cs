/*
 * Designer component that lets a user restore a row flagged as deleted instead of editing it. When
 * the attached browse asks whether a row may be modified, a Delete flag read from the row's custom
 * data blocks the edit. For a single selection it also requests the configured right, with
 * ValideReactive as the callback. That callback sends an update writing ValeurDuFlag into Champ of
 * Table for the row through the replicator as a background task. On success the flag is written
 * back to the list and the modify button is clicked again, which reaches the check with the
 * updated flag. _Reference and _Ligne carry the row from the check to the completion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Listes;
using Browse;
using RepCommon;
using JaldaNex;
using TemplateObjet;
using RepGestionBase.Utilitaire.MessageLog;
using LienSGBDM;
using RepClient;
using RepGestionBase;
using LanveTo;
using RepGestionBase.Replication;
using DesignProgress;

namespace TelleLio
{
	public class ReActivation : System.ComponentModel.Component
	{
        private Browse.Browse _Liste;
        private int _PosFlag;
        private int _Ligne;

        [Category("ReActivation"), Description("Ce produit apres la demande question de modification")]
        public event Listes.ListeAvecBouton.EventCanModifEventHandler EvCanModif;

        [Category("ReActivation"), DefaultValue(0), Description("Position du flag dans la liste")]
        public int PosFlag
        {
            get
            {
                return _PosFlag;
            }
            set
            {
                _PosFlag = value;
            }
        }

        [Category("ReActivation"), Description("liste à traiter")]
        public Browse.Browse Liste
        {
            get
            {
                return _Liste;
            }
            set
            {
                _Liste = value;
                // Subscribing here is what activates the component; without a list assignment
                // EventCanModif is never called.
                _Liste.EventCanModif += new Listes.ListeAvecBouton.EventCanModifEventHandler(EventCanModif);
            }
        }

        [Category("ReActivation"), DefaultValue(OpMaj.MiseAJour), Description("Valeur du flag du mise à jour")]
        public RepCommon.OpMaj ValeurDuFlag
        {
            get
            {
                return _ValeurDuFlag;
            }
            set
            {
                _ValeurDuFlag = value;
            }
        }

        [Category("ReActivation"), DefaultValue(""), Description("Champ dans la table")]
        public string Champ
        {
            get
            {
                return _Champ;
            }
            set
            {
                // Stored lower-cased, so the names sent in the update are always lower case.
                _Champ = value.ToLower();
            }
        }

        [Category("ReActivation"), DefaultValue(""), Description("Table à modifier")]
        public string Table
        {
            get
            {
                return _Table;
            }
            set
            {
                _Table = value.ToLower();
            }
        }

        [Category("ReActivation"), DefaultValue(CSTRights.Ref_Read), Description("Droit à contrôler")]
        public JaldaNex.CSTRights Droit
        {
            get
            {
                return _Droit;
            }
            set
            {
                _Droit = value;
            }
        }

        protected virtual void EventCanModif(ListeAvecBouton Source, ListeAvecBouton.EventCanModifEventArgs Args)
        {
            Browse.Browse LeBrowse = (Browse.Browse)Source;
            _Reference = (string)Source.GetChampDeReference(Args.Ligne);
            _Ligne = Args.Ligne;

            MsgLogin TonLogin;
            // The flag is an integer stored in custom data column PosFlag, cast to OpMaj.
            OpMaj EstActive = (OpMaj)Convert.ToInt32(LeBrowse.GetCustomData(Args.Ligne, _PosFlag));

            if (EstActive == OpMaj.Delete)
            {
                // With several rows selected no authorization is requested, but the edit is still
                // refused.
                if (Liste.GetMultiSelect().Count <= 1)
                {
                    TonLogin = new MsgLogin();
                    VBVerrou.Autorisation(_Droit, Liste.FindForm(), TonLogin, new TemplateDelegateP<object>(ValideReactive));
                }
                // Deleted rows are never edited directly; the modify happens later, from the
                // completion handler.
                Args.CanModify = false;
                return;
            }

            // Rows not flagged as deleted are passed on to external subscribers, which may still
            // refuse the change.
            if (EvCanModif != null)
                EvCanModif(Source, Args);
        }

        protected virtual void ValideReactive(params object[] Paramatre)
        {
            // Updates a single field: Champ receives the integer value of ValeurDuFlag on the row
            // identified by _Reference.
            InstructionUpdate ITableau = new InstructionUpdate(Table, new Field[1] { new Field(_Champ, (int)_ValeurDuFlag) }, _Reference);

            Traitment ActionTraitment = new Traitment();
            ActionTraitment.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_TraitmentProc);
            ActionTraitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
            // The instruction passed here comes back as element 0 of ContextDatas in
            // traitment_TraitmentProc.
            ActionTraitment.BeginExecute(_Liste.FindForm(), ITableau);
        }

        private void traitment_TraitmentComplete(Traitment Source, System.Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Runs only when the processing threw nothing; a failed update leaves the list and
                // its flag unchanged.
                Liste.SetCustomData(_PosFlag, _Ligne, _ValeurDuFlag);
                Liste.BModifier.Enabled = true;
                Liste.BModifier.PerformClick();
            }
        }

        private void traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            InstructionUpdate ITableau = (InstructionUpdate)((object[])Source.ContextDatas)[0];
            RepMessage Resultat = SGBDM.SendToReplicateur(Source, ITableau);  
            // A non-OK answer is raised as RepException so it reaches the completion handler as
            // Error.
            if (Resultat.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepException(Resultat);
        }

        private string _Reference = "";
        private CSTRights _Droit = CSTRights.Ref_Read;
        private string _Table = "";
        private string _Champ = "";
        private OpMaj _ValeurDuFlag = OpMaj.MiseAJour;
	}
}
