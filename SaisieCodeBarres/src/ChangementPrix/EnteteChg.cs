/*
 * Shows an editable header for a barcode price-change entry, stored in the entprixbar table, and
 * hands the result on to the SaisieChgPrix entry screen. The constructor fills the controls from a
 * fresh DatasChg. LoadData then starts a Traitment whose work step reads one row into the shared
 * _DatasChg field, and whose completion step copies that field into the controls. SaveData
 * validates the input and builds a second DatasChg from the controls. It sends an update only when
 * an existing header has changed, then hides this window and opens the entry screen, whose
 * reactivation closes this window. DeletingData gathers delete instructions, plus any that add-ons
 * add, into one replication request.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DesignProgress;
using Browse;
using RepCommon;
using RepGestionSQL;
using TemplateRecord;
using GestionBase;
using RenraLix;
using ObnoTor;
using RepGestionBase;
using TemplateObjet;
using logger;
using Listes;
using LoadResources;
using RepGestionBase.Replication;
using LienSGBDM;

#endregion

namespace SaisieCodeBarres.ChangementPrix
{
    /// <summary>
    /// Derives from RecordObjectControl and overrides its hooks for titles, loading, checking,
    /// saving and deleting.
    /// </summary>
    public class EnteteChg : RecordObjectControl
    {
        /// <summary>
        /// Holds the header as last loaded. The reader handler writes it, the completion handler
        /// reads it, and SaveData compares it with the new input and replaces it only when an
        /// existing header changed.
        /// </summary>
        private DatasChg _DatasChg;
        /// <summary>
        /// Set only by SetBrowseContext and passed on through the new DatasChg to the entry screen.
        /// It stays null if SetBrowseContext was never called.
        /// </summary>
        private ListeSaisie _ToRefresh;
        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Declarations diverses
        private MelnoBex.VLabel vLabelMag;
        private MelnoBex.VLabel vLabelColl;
        private MelnoBex.VLabel vLabelLib;
        private MelnoBex.VLabel vLabelDate;
        /// <summary>
        /// Store picker on the Magasin table; it is enabled only while the all-stores box is clear.
        /// </summary>
        private AvRechFile AvRechFileMagasin;
        private AvRechFile AvRechFileCollection;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLib;
        private AvDate avDate;
        private MelnoBex.VGroupBox vGroupBoxEntete;
        /// <summary>
        /// The five column headers describe list columns through SQL expressions on the aliases e,
        /// m and c. None of them is added to Controls here.
        /// </summary>
        private Browse.BrowseColumnHeader bColumnCodeEnt;
        private Browse.BrowseColumnHeader bColumnDate;
        private Browse.BrowseColumnHeader bColumnLib;
        private Browse.BrowseColumnHeader bColumnMag;
        private Browse.BrowseColumnHeader bColumnColl;
        private MelnoBex.VLabel vLabelPlanSolde;
        /// <summary>
        /// The designer creates this picker disabled, which matches the markdown box starting
        /// unticked.
        /// </summary>
        private AvRechFile avRechFilePlanSolde;
        private AvRechFile avRechFileTarification;
        private MelnoBex.VLabel vLabelTarification;
        private MelnoBex.VCheckBox vCheckBoxSolde;
        private MelnoBex.VCheckBox vCheckBoxTousMag;
        #endregion
        #region Initialisation
        /// <summary>
        /// The fields below are all null until InitializeComponent runs, so it must come before any
        /// control is touched.
        /// </summary>
        public EnteteChg()
        {
            // Cet appel est requis par le concepteur.
            InitializeComponent();

            // This object stays the one that SaisieChg_ApresParentReactive reads for a new header,
            // because SaveData replaces it only for a changed existing header.
            _DatasChg = new DatasChg();

            // The controls start from a fresh DatasChg; when an existing header loads,
            // loadEntete_TraitmentComplete fills them again.
            avDate.Date = _DatasChg.Date;
            schemaTextBoxLib.Text = _DatasChg.Libelle;
            AvRechFileCollection.Choix = _DatasChg.No_Collection;
            avRechFileTarification.Choix = _DatasChg.No_Tarification;
            // Setting Checked to the value it already has raises no CheckedChanged. So only the
            // branch that ticks the box runs the handler that disables the store picker.
            if (_DatasChg.No_Magasin != "")
            {
                vCheckBoxTousMag.Checked = false;
                AvRechFileMagasin.Choix = _DatasChg.No_Magasin;
            }
            else
            {
                vCheckBoxTousMag.Checked = true;
            }

            // The unticked branch raises no event when the box is already clear, and it still
            // matches the designer, which disables the plan picker.
            if (_DatasChg.No_PlanSolde == "")
            {
                vCheckBoxSolde.Checked = false;
            }
            else
            {
                vCheckBoxSolde.Checked = true;
                avRechFilePlanSolde.Choix = _DatasChg.No_PlanSolde;
            }

            // Forces the store column to be formatted as an object reference built from the
            // aliases m and so.
            AutoFormat.ForceFormat(this.bColumnMag, FormatHeaderType.Magasin, new string[] { "m", "so" });
        }
        #endregion
        #region Evenements uncontrolables

        /// <summary>
        /// All stores and a single store exclude each other, so ticking the box disables the store
        /// picker and clears any store chosen.
        /// </summary>
        private void vCheckBoxTousMag_CheckedChanged(object sender, EventArgs e)
        {
            // The label follows the picker's enabled state, so the two always look alike.
            AvRechFileMagasin.Enabled = !vCheckBoxTousMag.Checked;
            vLabelMag.Enabled = !vCheckBoxTousMag.Checked;
            if (vCheckBoxTousMag.Checked)
            {
                AvRechFileMagasin.ResetObject();
            }
        }

        /// <summary>
        /// The markdown plan is taken only while the box is ticked, and unticking clears it so no
        /// stale plan is saved.
        /// </summary>
        private void vCheckBoxSolde_CheckedChanged(object sender, EventArgs e)
        {
            // This is the reverse of the store box: here ticking enables the picker rather than
            // disabling it.
            avRechFilePlanSolde.Enabled = vCheckBoxSolde.Checked;
            vLabelPlanSolde.Enabled = vCheckBoxSolde.Checked;
            if (!vCheckBoxSolde.Checked)
            {
                avRechFilePlanSolde.ResetObject();
            }
        }

        #endregion
        #region parent events

        protected override string GetTitleOnCreate()
        {
            return "Création d'une saisie de codes barres";
        }
        protected override string GetTitleOnUpdate()
        {
            return "Modification d'une saisie de codes barres";
        }
        /// <summary>
        /// Data must be a ListeSaisie or null; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            _ToRefresh = (ListeSaisie)Data;
        }
        /// <summary>
        /// Ref must not be null, because Ref.ToString() is called on it without a check.
        /// </summary>
        public override void LoadData(object Ref)
        {
            base.LoadData(Ref);

            // An empty reference means a new header, so there is nothing to load.
            if (Ref.ToString() != "")
            {
                // The load runs as a background Traitment owned by the form, and the controls are
                // filled only in the completion handler.
                DesignProgress.Traitment tr = new DesignProgress.Traitment();
                tr.ContextData = Ref.ToString();
                tr.TraitmentProc += new Traitment.TraitmentEventHandler(loadEntete_TraitmentProc);
                tr.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadEntete_TraitmentComplete);
                // Both handlers are attached before BeginExecute, so the completion step cannot be
                // missed.
                tr.BeginExecute(this.FindForm());
            }
        }

        /// <summary>
        /// Takes the reference from ContextData, which LoadData set, rather than from a field.
        /// </summary>
        private void loadEntete_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            string reference = Convert.ToString(Source.ContextData);
            StringBuilder SqlQuery = new StringBuilder();
            SqlQuery.Append("SELECT no_entprixbar, no_magasin, no_collection, no_entsol, no_tarification, date, libelle FROM entprixbar ");
            // The reference is embedded in the SQL text, so every single quote is doubled to keep
            // it inside the string literal; O'Neil becomes O''Neil.
            SqlQuery.AppendFormat("WHERE no_entprixbar = '{0}'", reference.Replace("'", "''"));

            // The connection is tied to this Traitment; it must be handed back through Delock
            // whatever happens afterwards.
            IDbConnection conn = LienSGBDM.SGBDM.ListeConnexions.GetConnection(Source);
            try
            {
                // Setting maj to -1 marks the header as in use; it is sent through replication
                // before the read so the flag is recorded even if the read fails.
                InstUpdateNoInterne insInt = new InstUpdateNoInterne("entprixbar", new Field[] { new Field("maj", -1) }, reference);

                // ApresUpdateCB is the callback, and it turns any answer that is not OK into a
                // UEG_Exception.
                LienSGBDM.SGBDM.SendToReplicateur(this.FindForm(), LoadPack.Translate("Utilisation de l'entête"), ApresUpdateCB, insInt);

                SQLDirectReader reader = new SQLDirectReader(conn, SqlQuery.ToString());

                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
                // Execute hands its results to reader_DatasTraitment, which is attached on the
                // line above.
                reader.Execute(Source);
            }
            finally
            {
                // The connection is released in finally so a failed send or read never leaves it
                // locked.
                LienSGBDM.SGBDM.ListeConnexions.Delock(conn);
            }
        }

        /// <summary>
        /// Writes into the shared _DatasChg field, which loadEntete_TraitmentComplete reads once
        /// the work step has finished.
        /// </summary>
        void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // The filter is on the key, so at most one row is expected; if several came back, the
            // last one would win.
            while (SqlDataResult.DataReader.Read())
            {
                // Lets a user cancel through the progress dialog between rows.
                Reader.CancelCheck();

                // The column indexes follow the SELECT list: 0 no_entprixbar, 1 no_magasin, 2
                // no_collection, 3 no_entsol, 4 no_tarification, 5 date, 6 libelle. Reordering
                // that list means renumbering every read here.
                _DatasChg.Reference = SqlDataResult.DataReader.GetString(0);
                // Nullable columns are read only when present, so a NULL keeps the value the
                // constructor set instead of throwing from GetString.
                if (!SqlDataResult.DataReader.IsDBNull(1))
                    _DatasChg.No_Magasin = SqlDataResult.DataReader.GetString(1);
                
                if (!SqlDataResult.DataReader.IsDBNull(2))
                    _DatasChg.No_Collection = SqlDataResult.DataReader.GetString(2);

                if (!SqlDataResult.DataReader.IsDBNull(3))
                    _DatasChg.No_PlanSolde = SqlDataResult.DataReader.GetString(3);

                if (!SqlDataResult.DataReader.IsDBNull(4))
                    _DatasChg.No_Tarification = SqlDataResult.DataReader.GetString(4);

                // Date and libelle are read without a null check, so a NULL in either column makes
                // GetDateTime or GetString throw.
                _DatasChg.Date = SqlDataResult.DataReader.GetDateTime(5);
                _DatasChg.Libelle = SqlDataResult.DataReader.GetString(6);
            }
        }

        /// <summary>
        /// ExceptionHandled is left untouched, so the error goes on to whatever handling Traitment
        /// applies.
        /// </summary>
        private void loadEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error the controls are left as the constructor set them rather than filled from a
            // partial load.
            if (Error != null)
                return;

            // A collection value of null means nothing was ever stored; it is normalised to the
            // empty string so later comparisons and saves never see null.
            if (_DatasChg.No_Collection == null)
            {
                _DatasChg.No_Collection = "";
                AvRechFileCollection.ResetObject();
            }
            else
            {
                // Unlike the store and plan values, an empty collection string is passed straight
                // to Choix.
                AvRechFileCollection.Choix = _DatasChg.No_Collection;
            }

            // An empty or null store means all stores; ticking the box runs its handler, which
            // disables and clears the store picker.
            if (_DatasChg.No_Magasin == null || _DatasChg.No_Magasin == "")
            {
                // If the box is already ticked, no event fires, but the constructor's path has
                // already disabled the picker.
                vCheckBoxTousMag.Checked = true;
            }
            else
            {
                vCheckBoxTousMag.Checked = false;
                AvRechFileMagasin.Choix = _DatasChg.No_Magasin;
            }

            // An empty or null plan means no markdown; unticking the box disables and clears the
            // plan picker.
            if (_DatasChg.No_PlanSolde == null || _DatasChg.No_PlanSolde == "")
            {
                vCheckBoxSolde.Checked = false;
            }
            else
            {
                vCheckBoxSolde.Checked = true;
                avRechFilePlanSolde.Choix = _DatasChg.No_PlanSolde;
            }

            // Tarification gets no null normalisation, so a NULL column leaves whatever value
            // DatasChg held before.
            avRechFileTarification.Choix = _DatasChg.No_Tarification;

            avDate.Date = _DatasChg.Date;
            schemaTextBoxLib.Text = _DatasChg.Libelle;
        }

        /// <summary>
        /// The same table name is given to TableSchema.Table in InitializeComponent.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "entprixbar";
        }

        /// <summary>
        /// Every check runs even after one fails, so each faulty field is marked in a single pass.
        /// </summary>
        protected override bool CheckData()
        {
            // OK only ever goes from true to false, so a single failed check is enough to refuse
            // the save.
            bool OK = true;
            if (schemaTextBoxLib.Text == "")
            {
                new VCtrlHotSpot(schemaTextBoxLib, 150994945);
                OK = false;
            }
            // A year below 1800 counts as no date entered.
            if (avDate.Date.Year < 1800)
            {
                // For example, a default DateTime has year 1, which is below 1800, so an empty
                // date picker is rejected.
                new VCtrlHotSpot(avDate, 150994945);
                OK = false;
            }
            // Only the tarification picker is checked for existence. The collection, store and
            // plan pickers are not validated here.
            if (!avRechFileTarification.CheckMustExist(true))
                OK = false;

            return OK;
        }
        public override void SaveData()
        {
            // Invalid input leaves the form open with the faulty fields marked.
            if (!CheckData())
                return;

            // A separate object is built so that IsSame can compare the loaded header with the
            // edited one.
            DatasChg _datasNew = new DatasChg();

            // _Reference comes from the base class and is empty for a new header, so the entry
            // screen then gets an empty Reference.
            _datasNew.Reference = _Reference.ToString();

            _datasNew.Date = avDate.Date;
            _datasNew.Libelle = schemaTextBoxLib.Text;
            // The collection is stored as the picker gives it, with no conversion of empty values.
            _datasNew.No_Collection = AvRechFileCollection.Choix;
            _datasNew.No_Tarification = avRechFileTarification.Choix;
            // All stores is stored as an empty store number, and no markdown as an empty plan
            // number, the same forms that LoadData reads back.
            if (!vCheckBoxTousMag.Checked)
            {
                _datasNew.No_Magasin = AvRechFileMagasin.Choix;
            }
            else
            {
                _datasNew.No_Magasin = "";
            }

            if (vCheckBoxSolde.Checked)
            {
                _datasNew.No_PlanSolde = avRechFilePlanSolde.Choix;
            }
            else
            {
                _datasNew.No_PlanSolde = "";
            }
            // Passes the browse list on, so the entry screen can refresh it.
            _datasNew.ToRefresh = _ToRefresh;

            Instruction instr;
            // A new header sends nothing here, and an unchanged existing header sends no update;
            // both go straight to the entry screen.
            if (_Reference.ToString() != "")
            {
                // Editing a field and then restoring its value counts as unchanged here, and no
                // update is sent.
                if (!_DatasChg.IsSame(_datasNew))
                {
                    // The flag is set on the old object just before it is replaced by the new
                    // data.
                    _DatasChg.bHasBeenModified = true;
                    _DatasChg = _datasNew;
                    instr = _DatasChg.GetInstructionUpdate();
                    // The same callback as in the load step raises on a non-OK answer.
                    SGBDM.SendToReplicateur(this.FindForm(), LoadPack.Translate("Modification de l'entête"), ApresUpdateCB, instr);
                }
            }

            // The entry screen is shown owned by this window's owner while this window is hidden,
            // so closing it can bring the flow back.
            Form frmOwner = this.GetWindow().Owner;
            // The entry screen always receives _datasNew, whether the header is new, unchanged or
            // updated.
            VForm frmToShow = new SaisieChgPrix(_datasNew);
            this.GetWindow().Visible = false;
            // The handler is subscribed before ShowOwned, so it is in place before the new screen
            // can reactivate its parent.
            frmToShow.ApresParentReactive += new EventHandler(SaisieChg_ApresParentReactive);
            frmToShow.ShowOwned(frmOwner);

        }
        /// <summary>
        /// When the entry screen returns, a header that has a reference counts as validated, and
        /// the hidden header window is closed.
        /// </summary>
        private void SaisieChg_ApresParentReactive(object sender, EventArgs e)
        {
            // Only a non-empty Reference marks the record as validated and copies it into
            // _Reference for the base class.
            if (_DatasChg.Reference != "")
            {
                _ValidatedRecord = true;
                _Reference = _DatasChg.Reference;
            }
            // GetWindow can return null, for instance once the window is already gone, so Close is
            // guarded.
            if (this.GetWindow() != null)
            {
                this.GetWindow().Close();
            }
        }
        
        /// <summary>
        /// Any answer other than RequestSucceeded becomes an exception carrying the replicator's
        /// error text.
        /// </summary>
        private void ApresUpdateCB(RepClient.RepMessage Message)
        {
            // Both enum values are compared as integers, since they come from different types.
            if ((int)Message.AnswerCode != (int)RepClient.RepMessaging.RepProtocol.OK)
                throw new UEG_Exception(16777246, new object[] { Message.StrErr });
        }

        /// <summary>
        /// Reference and Quarantaine are matched by index, so Quarantaine must be at least as long
        /// as reference.
        /// </summary>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Instructions Instr = new Instructions();
            // Each index pairs reference[i] with Quarantaine[i]. An empty reference array adds
            // nothing, but the add-ons still run and the batch is still sent.
            for (int i = 0; i < reference.Length; i++)
                Instr.Add(InstructionsDelete(Convert.ToString(reference[i]), Convert.ToString(Quarantaine[i])));

            IRecordInstructionsPlugin RecordPlug;
            // Loaded add-ons may add their own instructions to the batch before it is sent, so
            // related deletions go out in the same request.
            foreach (object o in (object[])this.GetWindow().LoadedAddons)
            {
                // The cast with as skips add-ons that do not implement IRecordInstructionsPlugin,
                // without throwing.
                RecordPlug = o as IRecordInstructionsPlugin;
                if (RecordPlug != null)
                {

                    // Add-ons receive the same batch and can append to it, so their instructions
                    // follow this header's deletions.
                    RecordPlug.OnInstructionsDelete(this, DeleteTraitment, reference, Instr);
                }
            }

            // The whole batch goes out in one request to the stores in No_Magasins, and any
            // failure is raised as RepException.
            RepClient.RepMessage Answer = SGBDM.SendToReplicateur(DeleteTraitment, Instr, this.No_Magasins);
            if ((int)Answer.AnswerCode != (int)RepClient.RepMessaging.RepProtocol.OK)
                throw new RepException(Answer);
        }
        /// <summary>
        /// Public, so code outside this class can build the same delete instruction for one header
        /// and its quarantine value.
        /// </summary>
        public Instruction InstructionsDelete(string reference, string Quarantaine)
        {
            return Delete.EntPrixBar(reference, Quarantaine);
        }
        #endregion
        #region Code généré par le Concepteur Windows Form
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only during an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed last, after this control's own resources.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLabelMag = new MelnoBex.VLabel();
            this.vLabelColl = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vLabelDate = new MelnoBex.VLabel();
            this.AvRechFileMagasin = new RenraLix.AvRechFile();
            this.AvRechFileCollection = new RenraLix.AvRechFile();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.avDate = new ObnoTor.AvDate();
            this.vGroupBoxEntete = new MelnoBex.VGroupBox();
            this.vCheckBoxTousMag = new MelnoBex.VCheckBox();
            this.vCheckBoxSolde = new MelnoBex.VCheckBox();
            this.vLabelPlanSolde = new MelnoBex.VLabel();
            this.avRechFilePlanSolde = new RenraLix.AvRechFile();
            this.avRechFileTarification = new RenraLix.AvRechFile();
            this.vLabelTarification = new MelnoBex.VLabel();
            this.bColumnCodeEnt = new Browse.BrowseColumnHeader();
            this.bColumnDate = new Browse.BrowseColumnHeader();
            this.bColumnLib = new Browse.BrowseColumnHeader();
            this.bColumnMag = new Browse.BrowseColumnHeader();
            this.bColumnColl = new Browse.BrowseColumnHeader();
            this.vGroupBoxEntete.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            TableSchema.Table = "entprixbar";
            // 
            // vLabelMag
            // 
            this.vLabelMag.AutoSize = true;
            this.vLabelMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMag.Location = new System.Drawing.Point(184, 114);
            this.vLabelMag.Name = "vLabelMag";
            this.vLabelMag.Size = new System.Drawing.Size(47, 13);
            this.vLabelMag.TabIndex = 9;
            this.vLabelMag.Text = "&Magasin";
            // 
            // vLabelColl
            // 
            this.vLabelColl.AutoSize = true;
            this.vLabelColl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelColl.Location = new System.Drawing.Point(184, 22);
            this.vLabelColl.Name = "vLabelColl";
            this.vLabelColl.Size = new System.Drawing.Size(53, 13);
            this.vLabelColl.TabIndex = 2;
            this.vLabelColl.Text = "&Collection";
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(6, 68);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 4;
            this.vLabelLib.Text = "&Libellé";
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(3, 22);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 0;
            this.vLabelDate.Text = "&Date";
            // 
            // AvRechFileMagasin
            // 
            this.AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileMagasin.IgnoreRef = "";
            this.AvRechFileMagasin.Location = new System.Drawing.Point(187, 130);
            this.AvRechFileMagasin.Name = "AvRechFileMagasin";
            this.AvRechFileMagasin.PreActiveRechereche = false;
            this.AvRechFileMagasin.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileMagasin.TabIndex = 10;
            this.AvRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.AvRechFileMagasin.Titre = "";
            // 
            // AvRechFileCollection
            // 
            this.AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileCollection.IgnoreRef = "";
            this.AvRechFileCollection.Location = new System.Drawing.Point(187, 38);
            this.AvRechFileCollection.Name = "AvRechFileCollection";
            this.AvRechFileCollection.PreActiveRechereche = false;
            this.AvRechFileCollection.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileCollection.TabIndex = 3;
            this.AvRechFileCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.AvRechFileCollection.Titre = "";
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.Champs = "libelle";
            this.schemaTextBoxLib.FileSchema = TableSchema;
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(6, 84);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 5;
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(6, 38);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 1;
            // 
            // vGroupBoxEntete
            // 
            this.vGroupBoxEntete.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxEntete.Controls.Add(this.vCheckBoxTousMag);
            this.vGroupBoxEntete.Controls.Add(this.vCheckBoxSolde);
            this.vGroupBoxEntete.Controls.Add(this.vLabelPlanSolde);
            this.vGroupBoxEntete.Controls.Add(this.avRechFilePlanSolde);
            this.vGroupBoxEntete.Controls.Add(this.avRechFileTarification);
            this.vGroupBoxEntete.Controls.Add(this.vLabelTarification);
            this.vGroupBoxEntete.Controls.Add(this.avDate);
            this.vGroupBoxEntete.Controls.Add(this.schemaTextBoxLib);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileCollection);
            this.vGroupBoxEntete.Controls.Add(this.AvRechFileMagasin);
            this.vGroupBoxEntete.Controls.Add(this.vLabelMag);
            this.vGroupBoxEntete.Controls.Add(this.vLabelColl);
            this.vGroupBoxEntete.Controls.Add(this.vLabelLib);
            this.vGroupBoxEntete.Controls.Add(this.vLabelDate);
            this.vGroupBoxEntete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxEntete.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxEntete.Name = "vGroupBoxEntete";
            this.vGroupBoxEntete.Size = new System.Drawing.Size(355, 210);
            this.vGroupBoxEntete.TabIndex = 0;
            this.vGroupBoxEntete.TabStop = false;
            this.vGroupBoxEntete.Text = "Saisie de l\'entête";
            // 
            // vCheckBoxTousMag
            // 
            this.vCheckBoxTousMag.AutoSize = true;
            this.vCheckBoxTousMag.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTousMag.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vCheckBoxTousMag.ImageFromIconPack = null;
            this.vCheckBoxTousMag.Location = new System.Drawing.Point(53, 132);
            this.vCheckBoxTousMag.Name = "vCheckBoxTousMag";
            this.vCheckBoxTousMag.Size = new System.Drawing.Size(113, 17);
            this.vCheckBoxTousMag.TabIndex = 8;
            this.vCheckBoxTousMag.Text = "T&ous les magasins";
            this.vToolTip.SetToolTip(this.vCheckBoxTousMag, "Coche si tous les magasins sont concernés par le changement de prix");
            this.vCheckBoxTousMag.UseVisualStyleBackColor = true;
            this.vCheckBoxTousMag.CheckedChanged += new System.EventHandler(this.vCheckBoxTousMag_CheckedChanged);
            // 
            // vCheckBoxSolde
            // 
            this.vCheckBoxSolde.AutoSize = true;
            this.vCheckBoxSolde.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSolde.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vCheckBoxSolde.ImageFromIconPack = null;
            this.vCheckBoxSolde.Location = new System.Drawing.Point(53, 181);
            this.vCheckBoxSolde.Name = "vCheckBoxSolde";
            this.vCheckBoxSolde.Size = new System.Drawing.Size(116, 17);
            this.vCheckBoxSolde.TabIndex = 11;
            this.vCheckBoxSolde.Text = "Prix de vente &soldé";
            this.vToolTip.SetToolTip(this.vCheckBoxSolde, "Coche pour changer le prix de vente en solde");
            this.vCheckBoxSolde.UseVisualStyleBackColor = true;
            this.vCheckBoxSolde.CheckedChanged += new System.EventHandler(this.vCheckBoxSolde_CheckedChanged);
            // 
            // vLabelPlanSolde
            // 
            this.vLabelPlanSolde.AutoSize = true;
            this.vLabelPlanSolde.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPlanSolde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPlanSolde.Location = new System.Drawing.Point(184, 162);
            this.vLabelPlanSolde.Name = "vLabelPlanSolde";
            this.vLabelPlanSolde.Size = new System.Drawing.Size(71, 13);
            this.vLabelPlanSolde.TabIndex = 12;
            this.vLabelPlanSolde.Text = "&Plan de solde";
            // 
            // avRechFilePlanSolde
            // 
            this.avRechFilePlanSolde.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFilePlanSolde.Enabled = false;
            this.avRechFilePlanSolde.FormSize = new System.Drawing.Size(500, 300);
            this.avRechFilePlanSolde.IgnoreRef = "";
            this.avRechFilePlanSolde.Location = new System.Drawing.Point(187, 179);
            this.avRechFilePlanSolde.Name = "avRechFilePlanSolde";
            this.avRechFilePlanSolde.PreActiveRechereche = false;
            this.avRechFilePlanSolde.Size = new System.Drawing.Size(160, 21);
            this.avRechFilePlanSolde.SqlAddTable = "entsol";
            this.avRechFilePlanSolde.SqlChampDeReference = "no_entsol";
            this.avRechFilePlanSolde.TabIndex = 13;
            this.avRechFilePlanSolde.TableToUse = RenraLix.AvRechFile.table.Entsol;
            this.avRechFilePlanSolde.Titre = "";
            // 
            // avRechFileTarification
            // 
            this.avRechFileTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTarification.IgnoreRef = "";
            this.avRechFileTarification.Location = new System.Drawing.Point(187, 83);
            this.avRechFileTarification.Name = "avRechFileTarification";
            this.avRechFileTarification.PreActiveRechereche = false;
            this.avRechFileTarification.Size = new System.Drawing.Size(160, 21);
            this.avRechFileTarification.TabIndex = 7;
            this.avRechFileTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
            this.avRechFileTarification.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileTarification, "Choisit la tarification concernée par la saisie des changement de prix");
            // 
            // vLabelTarification
            // 
            this.vLabelTarification.AutoSize = true;
            this.vLabelTarification.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTarification.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTarification.Location = new System.Drawing.Point(184, 68);
            this.vLabelTarification.Name = "vLabelTarification";
            this.vLabelTarification.Size = new System.Drawing.Size(59, 13);
            this.vLabelTarification.TabIndex = 6;
            this.vLabelTarification.Text = "&Tarification";
            // 
            // bColumnCodeEnt
            // 
            this.bColumnCodeEnt.ChampSQL = "e.code_ent";
            this.bColumnCodeEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCodeEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCodeEnt.FormatChamp = Listes.ColumnCasing.Upper;
            this.bColumnCodeEnt.IconPackImg = null;
            this.bColumnCodeEnt.ImageIndex = 0;
            this.bColumnCodeEnt.InfoToolTip = "Code entête";
            this.bColumnCodeEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCodeEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeEnt.Width = 75;
            // 
            // bColumnDate
            // 
            this.bColumnDate.ChampSQL = "e.date_ent";
            this.bColumnDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ColForeColor = System.Drawing.Color.Black;
            this.bColumnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnDate.IconPackImg = null;
            this.bColumnDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.Width = 90;
            // 
            // bColumnLib
            // 
            this.bColumnLib.ChampSQL = "e.libelle";
            this.bColumnLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.ColForeColor = System.Drawing.Color.Black;
            this.bColumnLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnLib.IconPackImg = null;
            this.bColumnLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLib.Width = 90;
            // 
            // bColumnMag
            // 
            this.bColumnMag.ChampSQL = "m.nom";
            this.bColumnMag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnMag.ColForeColor = System.Drawing.Color.Black;
            this.bColumnMag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnMag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnMag.IconPackImg = null;
            this.bColumnMag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnMag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnMag.Width = 75;
            // 
            // bColumnColl
            // 
            this.bColumnColl.ChampSQL = "c.libelle";
            this.bColumnColl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColl.IconPackImg = null;
            this.bColumnColl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColl.Width = 75;
            // 
            // EnteteChg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBoxEntete);
            this.MinimumSize = new System.Drawing.Size(355, 210);
            this.Name = "EnteteChg";
            this.Size = new System.Drawing.Size(355, 210);
            this.vGroupBoxEntete.ResumeLayout(false);
            this.vGroupBoxEntete.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
