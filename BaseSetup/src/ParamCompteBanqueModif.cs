/*
 * Binds one comptebanque record to the form through the RecordTClassWrite overrides.
 * CreationTClassWrite makes an empty TCompteBanque and ModificationTClassWrite loads one from its
 * reference; both keep it in _CompteBanque, and DataLoaded fills the controls from it. CheckData
 * blocks saving when the bank check fails or the name is empty. Implementation writes the controls
 * back into the record it receives, and InstructionDelete builds the deletion instruction.
 */
using GestionBase.ClassWrite;
using LoadResources;
using ObnoTor;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateRecord;

namespace BaseSetup
{
    /// <summary>
    /// Create and update form for one bank account (table comptebanque, 017 TCompteBanque): its
    /// name, its bank, its domiciliation and its bank details (bank and branch codes, account
    /// number, RIB key). Opened by the account list (ParamCompteBanque, TypeFormSaisie
    /// "BaseSetup.ParamCompteBanqueModif, BaseSetup").
    /// </summary>
    public class ParamCompteBanqueModif : RecordTClassWrite
    {
        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VLabel vLabelNom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxNom;
        private MelnoBex.VLabel vLabelBanque;
        private RenraLix.AvRechFile avBanque;
        private MelnoBex.VLabel vLabelDomiciliation;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxDomiciliation;
        private MelnoBex.VLabel vLabelCodes;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeBanque;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeGuichet;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxNumeroCompte;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCleRib;

        /// <summary>
        /// DataLoaded reads this field rather than its argument, so one of the two factory
        /// overrides must have run first.
        /// </summary>
        internal TCompteBanque _CompteBanque;

        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vLabelNom = new MelnoBex.VLabel();
            this.vLabelBanque = new MelnoBex.VLabel();
            this.avBanque = new RenraLix.AvRechFile();
            this.vLabelDomiciliation = new MelnoBex.VLabel();
            this.vLabelCodes = new MelnoBex.VLabel();
            this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxDomiciliation = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxCodeBanque = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxCodeGuichet = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxNumeroCompte = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxCleRib = new LienSGBDM.UIs.SchemaTextBox();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            this.vLabelNom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNom.Location = new System.Drawing.Point(6, 22);
            this.vLabelNom.Size = new System.Drawing.Size(75, 16);
            this.vLabelNom.Text = "&Nom";
            this.vLabelNom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelBanque.BackColor = System.Drawing.Color.Transparent;
            this.vLabelBanque.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelBanque.Location = new System.Drawing.Point(6, 48);
            this.vLabelBanque.Size = new System.Drawing.Size(75, 16);
            this.vLabelBanque.Text = "&Banque";
            this.vLabelBanque.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.avBanque.Location = new System.Drawing.Point(84, 45);
            this.avBanque.Name = "avBanque";
            this.avBanque.Size = new System.Drawing.Size(241, 21);
            this.avBanque.TabIndex = 3;
            this.avBanque.TableToUse = RenraLix.AvRechFile.table.Banque;
            this.vLabelDomiciliation.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDomiciliation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDomiciliation.Location = new System.Drawing.Point(6, 75);
            this.vLabelDomiciliation.Size = new System.Drawing.Size(75, 16);
            this.vLabelDomiciliation.Text = "&Domiciliation";
            this.vLabelDomiciliation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelCodes.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodes.Location = new System.Drawing.Point(6, 101);
            this.vLabelCodes.Size = new System.Drawing.Size(75, 16);
            this.vLabelCodes.Text = "&RIB";
            this.vLabelCodes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vTextBoxNom.Champs = "nom";
            this.vTextBoxNom.FileSchema = TableSchema;
            this.vTextBoxNom.Location = new System.Drawing.Point(84, 19);
            this.vTextBoxNom.Name = "vTextBoxNom";
            this.vTextBoxNom.Size = new System.Drawing.Size(241, 20);
            this.vTextBoxNom.TabIndex = 1;
            this.vTextBoxDomiciliation.Champs = "domiciliation";
            this.vTextBoxDomiciliation.FileSchema = TableSchema;
            this.vTextBoxDomiciliation.Location = new System.Drawing.Point(84, 72);
            this.vTextBoxDomiciliation.Name = "vTextBoxDomiciliation";
            this.vTextBoxDomiciliation.Size = new System.Drawing.Size(241, 20);
            this.vTextBoxDomiciliation.TabIndex = 5;
            this.vTextBoxCodeBanque.Champs = "codebanque";
            this.vTextBoxCodeBanque.FileSchema = TableSchema;
            this.vTextBoxCodeBanque.Location = new System.Drawing.Point(84, 98);
            this.vTextBoxCodeBanque.Name = "vTextBoxCodeBanque";
            this.vTextBoxCodeBanque.Size = new System.Drawing.Size(50, 20);
            this.vTextBoxCodeBanque.TabIndex = 7;
            this.vTextBoxCodeGuichet.Champs = "codeguichet";
            this.vTextBoxCodeGuichet.FileSchema = TableSchema;
            this.vTextBoxCodeGuichet.Location = new System.Drawing.Point(138, 98);
            this.vTextBoxCodeGuichet.Name = "vTextBoxCodeGuichet";
            this.vTextBoxCodeGuichet.Size = new System.Drawing.Size(50, 20);
            this.vTextBoxCodeGuichet.TabIndex = 8;
            this.vTextBoxNumeroCompte.Champs = "numerocompte";
            this.vTextBoxNumeroCompte.FileSchema = TableSchema;
            this.vTextBoxNumeroCompte.Location = new System.Drawing.Point(192, 98);
            this.vTextBoxNumeroCompte.Name = "vTextBoxNumeroCompte";
            this.vTextBoxNumeroCompte.Size = new System.Drawing.Size(95, 20);
            this.vTextBoxNumeroCompte.TabIndex = 9;
            this.vTextBoxCleRib.Champs = "clerib";
            this.vTextBoxCleRib.FileSchema = TableSchema;
            this.vTextBoxCleRib.Location = new System.Drawing.Point(291, 98);
            this.vTextBoxCleRib.Name = "vTextBoxCleRib";
            this.vTextBoxCleRib.Size = new System.Drawing.Size(34, 20);
            this.vTextBoxCleRib.TabIndex = 10;
            this.vGroupMain.Controls.Add(this.vLabelNom);
            this.vGroupMain.Controls.Add(this.vTextBoxNom);
            this.vGroupMain.Controls.Add(this.vLabelBanque);
            this.vGroupMain.Controls.Add(this.avBanque);
            this.vGroupMain.Controls.Add(this.vLabelDomiciliation);
            this.vGroupMain.Controls.Add(this.vTextBoxDomiciliation);
            this.vGroupMain.Controls.Add(this.vLabelCodes);
            this.vGroupMain.Controls.Add(this.vTextBoxCodeBanque);
            this.vGroupMain.Controls.Add(this.vTextBoxCodeGuichet);
            this.vGroupMain.Controls.Add(this.vTextBoxNumeroCompte);
            this.vGroupMain.Controls.Add(this.vTextBoxCleRib);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Text = "Compte bancaire";
            this.Controls.Add(this.vGroupMain);
            this.MinimumSize = new System.Drawing.Size(332, 132);
            this.Name = "ParamCompteBanqueModif";
            this.Size = new System.Drawing.Size(332, 132);
            this.vGroupMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ParamCompteBanqueModif()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Operations from this form carry the Medium replication priority.
        /// </summary>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }

        protected override string GetSQLTableName()
        {
            return "comptebanque";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un compte bancaire");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un compte bancaire");
        }

        protected override TClassWrite CreationTClassWrite()
        {
            _CompteBanque = new TCompteBanque();
            return _CompteBanque;
        }

        /// <summary>
        /// The reference is cast with as, so a reference that is not a string reaches
        /// CreateCompteBanque as null.
        /// </summary>
        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            _CompteBanque = TCompteBanque.CreateCompteBanque(_Reference as string, LoadingTraitment);
            return _CompteBanque;
        }

        /// <summary>
        /// The name is appended to the group title, so an account named Courant shows "Compte
        /// bancaire Courant"; each further call appends the name again.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            vGroupMain.Text += " " + _CompteBanque.Nom;
            vTextBoxNom.Text = _CompteBanque.Nom;
            avBanque.Choix = _CompteBanque.No_Banque;
            vTextBoxDomiciliation.Text = _CompteBanque.Domiciliation;
            vTextBoxCodeBanque.Text = _CompteBanque.CodeBanque;
            vTextBoxCodeGuichet.Text = _CompteBanque.CodeGuichet;
            vTextBoxNumeroCompte.Text = _CompteBanque.NumeroCompte;
            vTextBoxCleRib.Text = _CompteBanque.CleRib;
        }

        /// <summary>
        /// Both checks always run, so a bad bank and an empty name are flagged together; no other
        /// field is validated here.
        /// </summary>
        protected override bool CheckData()
        {
            bool Check = true;
            if (!avBanque.CheckMustExist(true))
                Check = false;
            if (vTextBoxNom.Text == "")
            {
                new VCtrlHotSpot(vTextBoxNom, 150994945);
                Check = false;
            }
            return Check;
        }

        /// <summary>
        /// Writes into the object passed in, not into _CompteBanque; the cast throws if that object
        /// is not a TCompteBanque.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            TCompteBanque Compte = (TCompteBanque)TModule;
            Compte.Nom = vTextBoxNom.Text;
            Compte.No_Banque = avBanque.Choix;
            Compte.Domiciliation = vTextBoxDomiciliation.Text;
            Compte.CodeBanque = vTextBoxCodeBanque.Text;
            Compte.CodeGuichet = vTextBoxCodeGuichet.Text;
            Compte.NumeroCompte = vTextBoxNumeroCompte.Text;
            Compte.CleRib = vTextBoxCleRib.Text;
        }

        /// <summary>
        /// Deletion depends only on the reference and the quarantine value, not on the form's
        /// fields.
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.CompteBanque(reference, Quarantaine);
        }
    }
}
