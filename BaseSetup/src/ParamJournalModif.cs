/*
 * Edits one cpt_journal row through a TCpt_Journal record. CreationTClassWrite builds an empty
 * record and ModificationTClassWrite loads one by reference. Either way the record is kept in
 * _Cpt_Journal, which DataLoaded reads to fill the controls. CheckData validates the entries and
 * Implementation copies the control values back into the record. Changing the level combo switches
 * which table the number search uses.
 */
using System;
using GestionBase.ClassWrite;
using LoadResources;
using ObnoTor;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateRecord;

namespace BaseSetup
{
    /// <summary>
    /// Create and update form for one row of cpt_compte's sibling cpt_journal (017 TCpt_Journal):
    /// the journal code of a company or of a store (as ParamComptaModif places an account), its
    /// type (JournauxCompta) and its till (-1 for every till). Opened by the journal list
    /// (ParamJournal, TypeFormSaisie "BaseSetup.ParamJournalModif, BaseSetup").
    /// </summary>
    public class ParamJournalModif : RecordTClassWrite
    {
        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VLabel vLCode;
        private LienSGBDM.UIs.SchemaTextBox vCodeJournal;
        private MelnoBex.VLabel vLCatgorie;
        /// <summary>
        /// The level chosen here decides whether avRechNiveaux searches companies or stores.
        /// </summary>
        private MelnoBex.AvComboBoxEnum avNiveaux;
        private MelnoBex.VLabel vLNiveau;
        private RenraLix.AvRechFile avRechNiveaux;
        private MelnoBex.VLabel vLType;
        private MelnoBex.AvComboBoxEnum avType;
        private MelnoBex.VLabel vLCaisse;
        /// <summary>
        /// The range is -1 to 999, starting at -1.
        /// </summary>
        private MelnoBex.VNumericUpDown vCaisse;

        /// <summary>
        /// This stays null until CreationTClassWrite or ModificationTClassWrite has run, and
        /// DataLoaded dereferences it.
        /// </summary>
        internal TCpt_Journal _Cpt_Journal;

        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vLCode = new MelnoBex.VLabel();
            this.vCodeJournal = new LienSGBDM.UIs.SchemaTextBox();
            this.vLCatgorie = new MelnoBex.VLabel();
            this.avNiveaux = new MelnoBex.AvComboBoxEnum();
            this.vLNiveau = new MelnoBex.VLabel();
            this.avRechNiveaux = new RenraLix.AvRechFile();
            this.vLType = new MelnoBex.VLabel();
            this.avType = new MelnoBex.AvComboBoxEnum();
            this.vLCaisse = new MelnoBex.VLabel();
            this.vCaisse = new MelnoBex.VNumericUpDown();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            this.vLCode.Location = new System.Drawing.Point(6, 22);
            this.vLCode.Size = new System.Drawing.Size(75, 13);
            this.vLCode.Text = "Code";
            this.vCodeJournal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vCodeJournal.Champs = "codejournal";
            this.vCodeJournal.FileSchema = TableSchema;
            this.vCodeJournal.Location = new System.Drawing.Point(84, 19);
            this.vCodeJournal.Name = "vCodeJournal";
            this.vCodeJournal.Size = new System.Drawing.Size(241, 20);
            this.vCodeJournal.TabIndex = 1;
            this.vLCatgorie.Location = new System.Drawing.Point(6, 48);
            this.vLCatgorie.Size = new System.Drawing.Size(75, 13);
            this.vLCatgorie.Text = "Niveau";
            this.avNiveaux.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avNiveaux.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avNiveaux.Enumeration = "RepCommon.LienCompte, RepCommon";
            this.avNiveaux.Location = new System.Drawing.Point(84, 45);
            this.avNiveaux.Name = "avNiveaux";
            this.avNiveaux.Size = new System.Drawing.Size(241, 21);
            this.avNiveaux.TabIndex = 3;
            this.avNiveaux.SelectedIndexChanged += new EventHandler(this.avNiveaux_SelectedIndexChanged);
            this.vLNiveau.Location = new System.Drawing.Point(6, 75);
            this.vLNiveau.Size = new System.Drawing.Size(75, 13);
            this.vLNiveau.Text = "Société";
            this.avRechNiveaux.Location = new System.Drawing.Point(84, 72);
            this.avRechNiveaux.Name = "avRechNiveaux";
            this.avRechNiveaux.Size = new System.Drawing.Size(241, 21);
            this.avRechNiveaux.TabIndex = 5;
            this.avRechNiveaux.TableToUse = RenraLix.AvRechFile.table.Societe;
            this.vLType.Location = new System.Drawing.Point(6, 102);
            this.vLType.Size = new System.Drawing.Size(75, 13);
            this.vLType.Text = "Type";
            this.avType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avType.Enumeration = "RepCommon.JournauxCompta, RepCommon";
            this.avType.Location = new System.Drawing.Point(84, 99);
            this.avType.Name = "avType";
            this.avType.Size = new System.Drawing.Size(241, 21);
            this.avType.TabIndex = 7;
            this.vLCaisse.Location = new System.Drawing.Point(6, 128);
            this.vLCaisse.Size = new System.Drawing.Size(75, 13);
            this.vLCaisse.Text = "Caisse";
            this.vCaisse.Location = new System.Drawing.Point(84, 126);
            this.vCaisse.Minimum = -1;
            this.vCaisse.Maximum = 999;
            this.vCaisse.Name = "vCaisse";
            this.vCaisse.Size = new System.Drawing.Size(80, 20);
            this.vCaisse.TabIndex = 9;
            this.vCaisse.Value = -1;
            this.vGroupMain.Controls.Add(this.vLCode);
            this.vGroupMain.Controls.Add(this.vCodeJournal);
            this.vGroupMain.Controls.Add(this.vLCatgorie);
            this.vGroupMain.Controls.Add(this.avNiveaux);
            this.vGroupMain.Controls.Add(this.vLNiveau);
            this.vGroupMain.Controls.Add(this.avRechNiveaux);
            this.vGroupMain.Controls.Add(this.vLType);
            this.vGroupMain.Controls.Add(this.avType);
            this.vGroupMain.Controls.Add(this.vLCaisse);
            this.vGroupMain.Controls.Add(this.vCaisse);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Text = "Journal";
            this.Controls.Add(this.vGroupMain);
            this.MinimumSize = new System.Drawing.Size(332, 160);
            this.Name = "ParamJournalModif";
            this.Size = new System.Drawing.Size(332, 160);
            this.vGroupMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ParamJournalModif()
        {
            InitializeComponent();
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.High;
        }

        protected override string GetSQLTableName()
        {
            return "cpt_journal";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un journal de comptabilité");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un journal de comptabilité");
        }

        protected override TClassWrite CreationTClassWrite()
        {
            _Cpt_Journal = new TCpt_Journal();
            return _Cpt_Journal;
        }

        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // The "as" cast passes null if _Reference is not a string.
            _Cpt_Journal = TCpt_Journal.CreateCpt_Journal(_Reference as string, LoadingTraitment);
            return _Cpt_Journal;
        }

        protected override void DataLoaded(object LoadedData)
        {
            // The code is appended to the title, so each further call appends it again.
            vGroupMain.Text += " " + _Cpt_Journal.CodeJournal;
            vCodeJournal.Text = _Cpt_Journal.CodeJournal;
            avType.SelectedItem = _Cpt_Journal.Type;
            vCaisse.Value = _Cpt_Journal.Caisse;
            // As ParamComptaModif: the company is tested first.
            if (_Cpt_Journal.No_Societe != "%nil%")
            {
                // Selecting a level can raise avNiveaux_SelectedIndexChanged, which resets the
                // search, so Choix is set only after this line.
                avNiveaux.SelectedItem = LienCompte.Societe;
                avRechNiveaux.Choix = _Cpt_Journal.No_Societe;
            }
            else if (_Cpt_Journal.No_Magasin != "%nil%")
            {
                avNiveaux.SelectedItem = LienCompte.Magasin;
                avRechNiveaux.Choix = _Cpt_Journal.No_Magasin;
            }
        }

        protected override bool CheckData()
        {
            bool Check = true;
            // Both checks always run, so every failing control is flagged rather than only the
            // first one.
            if (!avRechNiveaux.CheckMustExist(true))
                Check = false;
            if (vCodeJournal.Text == "")
            {
                // An empty code is refused and the field is marked.
                new VCtrlHotSpot(vCodeJournal, 150994945);
                Check = false;
            }
            return Check;
        }

        /// <summary>
        /// Only the key of the chosen level is written, the other one is cleared.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            TCpt_Journal Journal = (TCpt_Journal)TModule;
            Journal.CodeJournal = vCodeJournal.Text;
            Journal.Type = (JournauxCompta)avType.SelectedItem;
            // Value is a decimal, and within -1..999 it converts without loss.
            Journal.Caisse = Convert.ToInt32(vCaisse.Value);
            // Any level other than Societe takes the store branch. For example, choosing Magasin
            // with number 12 gives No_Magasin "12" and No_Societe "%nil%".
            if ((LienCompte)avNiveaux.SelectedItem == LienCompte.Societe)
            {
                Journal.No_Societe = avRechNiveaux.Choix;
                Journal.No_Magasin = "%nil%";
            }
            else
            {
                Journal.No_Magasin = avRechNiveaux.Choix;
                Journal.No_Societe = "%nil%";
            }
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion is handed to GestionBase.Delete with the row reference and the quarantine
            // string.
            return GestionBase.Delete.Cpt_Journal(reference, Quarantaine);
        }

        private void avNiveaux_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous number is cleared because it points into the other table.
            avRechNiveaux.ResetObject();
            // There is no default case, so any other value leaves the table and the label
            // unchanged.
            switch ((LienCompte)avNiveaux.SelectedItem)
            {
                case LienCompte.Societe:
                    avRechNiveaux.TableToUse = RenraLix.AvRechFile.table.Societe;
                    vLNiveau.Text = LoadPack.Translate("Société");
                    break;
                case LienCompte.Magasin:
                    avRechNiveaux.TableToUse = RenraLix.AvRechFile.table.Magasin;
                    vLNiveau.Text = LoadPack.Translate("Magasin");
                    break;
            }
        }
    }
}
