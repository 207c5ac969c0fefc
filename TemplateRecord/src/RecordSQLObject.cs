using System;
using System.ComponentModel;

using System.Data;
using System.Windows.Forms;

using logger;

using RepGestionBase;
using Replication = RepGestionBase.Replication;
using RepGestionSQL;
using LienSGBDM;
using DesignProgress;
using TemplateObjet;

namespace TemplateRecord{
	/// <summary>
	/// Cette classe permet de créer un template d'objet enregistré dans des tables
	/// </summary>
    public partial class RecordSQLObject : RecordObjectControl
    {
        string _IdTable = "";
        /// <summary>
        /// Champ SQL de référence
        /// </summary>
        [Description("Champ SQL de référence")]
        [Category("SQL"), Browsable(true)]
        public string IdTable
        {
            set { _IdTable = value; }
            get { return _IdTable; }
        }
        string _SqlSelect = "";
        /// <summary>
        /// Requête de sélection SQL
        /// </summary>
        [Description("Requête de sélection SQL")]
        [Category("SQL"), Browsable(true)]
        public string SqlSelect
        {
            set { _SqlSelect = value; }
            get { return _SqlSelect; }
        }

        /// <summary>
        /// Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification
        /// </summary>
		[Description("Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification")]
		[Category("Comportement"), Browsable(true)]
		public event EventHandler AfterEnregistrement;

        /// <summary>
        /// Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur
        /// </summary>
		[Description("Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur")]
		[Category("Comportement"), Browsable(true)]
		public event EventHandler<EventArgsNoReturns> AfterCreation;

		/// <summary>
		/// Evènement généré lorsque les donnée ont été chargées correctement depuis la base
		/// </summary>
		[Description("Evènement généré lorsque les donnée ont été chargées correctement depuis la base")]
		[Category("Comportement"), Browsable(true)]
		public event EventHandler AfterDataLoad;


        /// <summary>
        /// Crée une nouvelle instance de la classe RecordSQLObject
        /// </summary>
        public RecordSQLObject()
            : base()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Permet de libéré les ressources utilisées par le formulaire
        /// </summary>
        /// <param name="disposing">true : Permet de spécifier que les resources doivent être libérés; false sinon</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecordSQLObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RecordSQLObject";
            this.Size = new System.Drawing.Size(157, 56);
            this.ResumeLayout(false);

        }


        #region Gestion des données dans la base

        /// <summary>
        /// Instantané des instructions servant à détecter les changements de valeurs
        /// </summary>
        protected RepGestionBase.Replication.Instructions _SameDataDetector;

        /// <summary>
        /// Permet de savoir si le formulaire contient des données modifiées et non en cours de sauvegarde ou enregistrées
        /// </summary>
        /// <returns>true si les données ont changées, sinon false si les données sont restées identiques ou ont été enregistrées</returns>
        public override bool ContainHasBeenModified()
        {
            // Before a snapshot exists (loading not finished), the check falls back to the base
            // class and never builds instructions.
            if (_SameDataDetector != null)
            {
                try
                {
                    // PrepareData runs before the comparison so that the instructions reflect the
                    // current control values, as they did when SnapData took the snapshot.
                    PrepareData();
                    Replication.Instructions ins = GetInstructions();
                    if (!_SameDataDetector.IsSame(ins))
                    {
                        return true;
                    }
                }
                catch (Exception ex) { GetWindow().Kill(); throw new UEG_Exception(ex, ErreursServices.ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE); }
            }
            return base.ContainHasBeenModified();
        }

        /// <summary>
        /// Permet de recevoir les données de la requête SQL sur le contenu de l'élement de bddtemplate
        /// </summary>
        /// <param name="SqlDatas">Données reçues.</param>
        protected virtual void ReceiptSQLData(string[] SqlDatas)
        {
            
        }

        /// <summary>
        /// Se déclenche lorsque l'on est rentré en mode création.
        /// </summary>
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // In creation mode, the snapshot of the empty form becomes the reference, so closing
            // an untouched form is not treated as a change.
            SnapData();
        }
        /// <summary>
        /// Permet de prendre un instantané des maintenant, par rapport auquel seront vérifié les changements de valeurs.
        /// </summary>
        protected void SnapData()
        {
            PrepareData();
            _SameDataDetector = GetInstructions();
        }

        /// <summary>
        /// Permet de charger les données en mode modification
        /// </summary>
        /// <param name="ReadingTraitment">Traitement à tenir après le chargement</param>
        /// <returns>Données à envoyer à DataLoaded</returns>

        protected override object LoadingData(Traitment ReadingTraitment)
        {
            base.LoadingData(ReadingTraitment);

            // The key value is inserted as a quoted literal with single quotes doubled, so a
            // reference containing a quote stays inside the literal. _SqlSelect must hold the
            // column list and FROM clause, since only the WHERE clause is appended here.
            SQLReader reader = new SQLReader(string.Format("SELECT {0} WHERE {1} = '{2}'", _SqlSelect, _IdTable, Convert.ToString(_Reference).Replace("'", "''")));

            // Errors are raised to the caller, so a failed read ends the loading step instead of
            // returning an empty result.
            reader.ThrowErrors = true;


            reader.DatasReady += new SQLReader.DataReadyEventHandler(LoadingData_DatasReady);
            reader.Execute(ReadingTraitment);

            // Plug-ins are notified after Execute returns, so they receive the array filled by
            // LoadingData_DatasReady, or null if no row was read.
            foreach (object addon in GetWindow().LoadedAddons)
            {
                IRecordInstructionsPlugin rip = addon as IRecordInstructionsPlugin;
                if (rip != null)
                {
                    rip.OnInstructionsDataLoading(this, ReadingTraitment, _Reference, reader.ContextData as object[]);
                }
            }

            // This array becomes the argument of DataLoaded, which passes it to ReceiptSQLData as
            // string[].
            return reader.ContextData;
        }


        /// <summary>
        /// Only the first row is read; any further rows are ignored. Each column becomes a trimmed
        /// string, so a database NULL (DBNull) becomes an empty string.
        /// </summary>
        void LoadingData_DatasReady(SQLReader Reader, SQLReaderResult ReaderResult)
        {
            if (ReaderResult.DataReader.Read())
            {
                string[] strings = new string[ReaderResult.DataReader.FieldCount];
                // ContextData is set before the values are filled, so it refers to the same array
                // that the loop fills.
                Reader.ContextData = strings;

                if (strings.Length > 0)
                {
                    for (int i = 0; i < strings.Length; i++)
                    {
                        strings[i] = ReaderResult.DataReader.GetValue(i).ToString().Trim();
                    }
                    return;
                }
                else
                {
                    throw new UEG_Exception(ErreursServices.ERREUR_WINDOWS_FORM_DONNEE_NETROUVE);
                }
            }
            else
            {
                // An empty result set means the reference no longer exists, which is reported with
                // the same error as a row with no columns.
                throw new UEG_Exception(ErreursServices.ERREUR_WINDOWS_FORM_DONNEE_NETROUVE);
            }
        }

        /// <summary>
        /// Permet de faire les traitements après le chargement des données en mode modification
        /// </summary>
        /// <param name="LoadedData">Données retournées par LoadingData</param>
        protected override void DataLoaded(object LoadedData)
        {
            base.DataLoaded(LoadedData);
            ReceiptSQLData(LoadedData as string[]);
            if (AfterDataLoad != null)
                AfterDataLoad(this, EventArgs.Empty);

            // The snapshot is taken last, after subclasses and AfterDataLoad handlers have applied
            // the loaded values; otherwise those values would be seen as user edits.
            SnapData();
        }

        /// <summary>
        /// Permet d'envoyer au replicateur les références à supprimer
        /// </summary>
        /// <param name="DeleteTraitment">Traitement à tenir</param>
        /// <param name="reference">Références à supprimer de la base</param>
        /// <param name="Quarantaine">Quarantaines des références</param>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Replication.Instructions ins = new Replication.Instructions();

            // Quarantaine is indexed in parallel with reference and must be at least as long as
            // it.
            for (int i = 0; i < reference.Length; i++)
            {
                ins.Add(InstructionsDelete(Convert.ToString(reference[i]), Convert.ToString(Quarantaine[i])));
            }

            // Plug-ins can add their own delete instructions to ins before it is sent as a single
            // batch.
            foreach (object addon in GetWindow().LoadedAddons)
            {
                IRecordInstructionsPlugin rip = addon as IRecordInstructionsPlugin;
                if (rip != null)
                {
                    rip.OnInstructionsDelete(this, DeleteTraitment, reference, ins);
                }
            }

            RepClient.RepMessage rm = SGBDM.SendToReplicateur(DeleteTraitment, GetOpPriority(), ins, No_Magasins);
            
            // Nothing after this is run on failure; the exception carries the replication server's
            // message.
            if (rm.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)//Une erreur s'est produite, on envoie un exception qui sera catché proporement en fin de traitment en cour
            {
                throw new RepException(rm);
            }
        }

        /// <summary>
        /// Retourne les instructions de l'objet
        /// </summary>
        /// <returns>Les instructions</returns>
        public Replication.Instructions GetInstructions()
        {
            Replication.Instructions ins = new RepGestionBase.Replication.Instructions();

            // Creation or update is decided by IsInCreation, which FinTraitement clears after the
            // first successful save.
            if (IsInCreation)
            {
                ins.Add(InstructionsAdd());
            }
            else
            {
                ins.Add(InstructionsUpdate(_Reference as string));
            }

            foreach (object addon in GetWindow().LoadedAddons)
            {

                IRecordInstructionsPlugin rip = addon as IRecordInstructionsPlugin;
                if (rip != null)
                {
                    // Plug-ins append to the same list, so their instructions are also part of the
                    // comparison with the snapshot.
                    if (IsInCreation)
                    {
                        rip.OnInstructionsCreate(this, ins);
                    }
                    else
                    {
                        rip.OnInstructionsUpdate(this, _Reference, ins);
                    }
                }
            }
            return ins;
        }


        /// <summary>
        /// Retourne les instructions concernant l'ajout
        /// </summary>
        /// <returns>Intructions</returns>
        protected virtual Replication.Instructions InstructionsAdd()
        {
            Replication.Instructions ins = new Replication.Instructions();
            ins.Add(InstructionAdd());
            return ins;
        }

        /// <summary>
        /// Retourne les instructions concernant la modification
        /// </summary>
        /// <returns>Intructions</returns>
        protected virtual Replication.Instructions InstructionsUpdate(string reference)
        {
            Replication.Instructions ins = new Replication.Instructions();
            ins.Add(InstructionUpdate(reference));
            return ins;
        }

        /// <summary>
        /// Retourne les instructions concernant la suppression
        /// </summary>
        /// <returns>Intructions</returns>
        protected virtual Replication.Instructions InstructionsDelete(string reference, string Quarantaine)
        {
            Replication.Instructions ins = new RepGestionBase.Replication.Instructions();
            ins.Add(InstructionDelete(reference, Quarantaine));
            return ins;
        }
        
        /// <summary>
        /// Retourne l'instruction concernant le l'ajout ou la modification
        /// </summary>
        /// <returns>L'instruction</returns>
        protected virtual Replication.Instruction InstructionAdd()
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "InstructionAdd");
        }

        /// <summary>
        /// Retourne l'instruction concernant le l'ajout ou la modification
        /// </summary>
        /// <returns>L'instruction</returns>
        protected virtual Replication.Instruction InstructionUpdate(string reference)
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "InstructionUpdate");
        }

        /// <summary>
        /// Retourne l'instruction concernant la suppression
        /// </summary>
        /// <returns>L'instruction</returns>
        protected virtual Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "InstructionDelete");
        }

        /// <summary>
        /// Permet de préparer l'envoi des données
        /// </summary>
        /// <param name="Cancel">Mettre la prop Cancel à false pour empêcher le traitement</param>
        /// <returns>Les informations nécessaires à l'enregistrement des données dans la base de données</returns>
        protected override object PrepareSaving(ref bool Cancel)
        {
            try
            {
                
                //On vérifie que les instructions ont été modifiés
                Replication.Instructions ins = GetInstructions();

                // When nothing has changed since the snapshot, the save is cancelled without
                // contacting the replication server, but the window still closes if requested.
                if (ins != null && ins.IsSame(_SameDataDetector))
                {
                    Cancel = true;
                    if (CloseWindowAfterSave)
                        GetWindow().Close();
                }

                return ins;
            }
            catch (Exception ex) { Cancel = true; GetWindow().Kill(); throw new UEG_Exception(ex, ErreursServices.ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE); }
        }

        /// <summary>
        /// Permet d'envoyer au replicateur les données à modifier/ajouter
        /// </summary>
        /// <param name="WritingTraitment">Traitement à tenir</param>
        /// <param name="Data">Données provenants de PrepareSaving.</param>
        protected override void WritingData(Traitment WritingTraitment, object Data)
        {
            if (!Parametre.Params.DesignMode)
            {
                Replication.Instructions ins = Data as Replication.Instructions;
                RepClient.RepMessage rm = SGBDM.SendToReplicateur(WritingTraitment, GetOpPriority(), ins, No_Magasins);

                if (rm.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)//Une erreur s'est produite, on envoie un exception qui sera catché proporement en fin de traitment en cour
                {
                    throw new RepException(rm);
                }

                // On success, StrErr carries the returned numbers as XML rather than an error
                // text.
                RepGestionBase.Replication.NoReturns nr = SerializableXml<RepGestionBase.Replication.NoReturns>.LoadFromXML(rm.StrErr);


                if (IsInCreation)
                {
                    // An empty internal number leaves _Reference unchanged, so a creation that
                    // returns no number for this table keeps the previous reference.
                    string nointerne = nr.ReturnNo_Interne(GetSQLTableName());
                    if (nointerne.Length > 0)
                    {
                        _Reference = nointerne;
                    }
                }

                OnDataWrited(WritingTraitment);

                foreach (object addon in GetWindow().LoadedAddons)
                {

                    IRecordInstructionsPlugin rip = addon as IRecordInstructionsPlugin;
                    if (rip != null)
                    {
                        rip.OnInstructionsPosted(this, WritingTraitment, _Reference, nr);
                    }
                }

                


                // After a successful send, the instructions just sent become the new snapshot, so
                // the form is no longer seen as modified.
                _SameDataDetector = Data as Replication.Instructions;

                // The events are posted to the main window's thread, because WritingData can run
                // inside a background traitment; they fire after this method returns.
                ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new TNoReturns(FinTraitement), new object[] { nr });                
            }
        }

        /// <summary>
        /// Permet de faire un traitement après que les données soient enregistrées sur le replicateur
        /// </summary>
        /// <param name="WritingTraitment">Traitement à tenir</param>
        protected virtual void OnDataWrited(Traitment WritingTraitment)
        {

        }

		private delegate void TNoReturns(Replication.NoReturns noReturns);

        private void FinTraitement(Replication.NoReturns noReturns)
        {
            if (AfterEnregistrement != null)
            {
                AfterEnregistrement(this, new EventArgsNoReturns(noReturns));
            }

            // Creation mode is left only here, after AfterEnregistrement has run; handlers of that
            // event still see IsInCreation as true.
            if (IsInCreation)
            {
                _CreationMode = false;

                // The reference is now the update instructions of the saved record.
                SnapData();

                if (AfterCreation != null)
                {
                    AfterCreation(this, new EventArgsNoReturns(noReturns));
                }
            }
        }



        #endregion
        
    }
}
