/*
 * The base RecordTClassWrite drives the form through its overrides. Opening a new address builds a
 * TAdresses owned by the member taken from the browse context and preselects the default country.
 * Opening an existing one loads it from its reference, and DataLoaded copies its fields into the
 * controls. On save, CheckData validates the country, and Implementation copies the controls back
 * field for field, mirroring DataLoaded. The controls are laid out in code by InitializeComponent
 * through the Champ and Label helpers.
 */
using System;
using GestionBase.ClassWrite;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateRecord;

namespace Clients
{
    /// <summary>
    /// Create and update form for one address of a member (017 TAdresses), opened by the address
    /// tab of the customer records (TabForms.BrowseAdresses, TypeFormSaisie
    /// "Clients.ModifAdresses,Clients"): its browse context is the member whose address it is.
    /// </summary>
    public class ModifAdresses : RecordTClassWrite
    {
        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VLabel vLType;
        private MelnoBex.AvComboBoxEnum avType;
        private MelnoBex.VLabel vLLibelle;
        private LienSGBDM.UIs.SchemaTextBox vLibelle;
        private MelnoBex.VLabel vLRaisonSociale;
        private LienSGBDM.UIs.SchemaTextBox vRaisonSociale;
        private MelnoBex.VLabel vLAdresse;
        private LienSGBDM.UIs.SchemaTextBox vAdresse1;
        private LienSGBDM.UIs.SchemaTextBox vAdresse2;
        private LienSGBDM.UIs.SchemaTextBox vAdresse3;
        private MelnoBex.VLabel vLVille;
        private LienSGBDM.UIs.SchemaTextBox vCodePostal;
        private LienSGBDM.UIs.SchemaTextBox vVille;
        private MelnoBex.VLabel vLPays;
        private RenraLix.AvRechFile avRechPays;
        private MelnoBex.VLabel vLTel;
        private LienSGBDM.UIs.SchemaTextBox vTel1;
        private LienSGBDM.UIs.SchemaTextBox vFax;
        private MelnoBex.VLabel vLMemo;
        private LienSGBDM.UIs.SchemaTextBox vMemo;

        /// <summary>
        /// Record being edited, assigned by CreationTClassWrite or ModificationTClassWrite;
        /// DataLoaded reads it, so one of them must run first.
        /// </summary>
        private TAdresses _Adresses;
        /// <summary>The member of a new address (the browse context).</summary>
        private string _No_Membre = "%nil%";

        /// <summary>
        /// Builds a text box bound to column Colonne of the inherited TableSchema, always 20 px
        /// high, and places it in the group box, so TableSchema must already be usable while the
        /// constructor runs.
        /// </summary>
        private LienSGBDM.UIs.SchemaTextBox Champ(string Nom, string Colonne, int X, int Y, int Largeur, int Tab)
        {
            LienSGBDM.UIs.SchemaTextBox Texte = new LienSGBDM.UIs.SchemaTextBox();
            Texte.Champs = Colonne;
            Texte.FileSchema = TableSchema;
            Texte.Location = new System.Drawing.Point(X, Y);
            Texte.Name = Nom;
            Texte.Size = new System.Drawing.Size(Largeur, 20);
            Texte.TabIndex = Tab;
            this.vGroupMain.Controls.Add(Texte);
            return Texte;
        }

        /// <summary>
        /// The label is placed 3 px below its row so its text lines up with the field beside it; a
        /// row at Y 46 puts the label at 49.
        /// </summary>
        private MelnoBex.VLabel Label(string Texte, int Y)
        {
            MelnoBex.VLabel Label = new MelnoBex.VLabel();
            Label.Location = new System.Drawing.Point(6, Y + 3);
            Label.Size = new System.Drawing.Size(90, 13);
            Label.Text = Texte;
            this.vGroupMain.Controls.Add(Label);
            return Label;
        }

        /// <summary>
        /// Rows step down by 26 px, and TabIndex runs 1 to 12 in reading order. Two rows hold two
        /// fields: postcode spans x 100–160 and town x 166–350 at Y 176, phone and fax split the
        /// 250 px width at Y 229.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            this.vLType = Label("Type", 19);
            this.avType = new MelnoBex.AvComboBoxEnum();
            this.avType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avType.Enumeration = "RepCommon.TypeAdresses, RepCommon";
            this.avType.Location = new System.Drawing.Point(100, 19);
            this.avType.Name = "avType";
            this.avType.Size = new System.Drawing.Size(150, 21);
            this.avType.TabIndex = 1;
            this.vGroupMain.Controls.Add(this.avType);
            this.vLLibelle = Label("Nom de l'adresse", 46);
            this.vLibelle = Champ("vLibelle", "libelle", 100, 46, 250, 2);
            this.vLRaisonSociale = Label("Raison sociale", 72);
            this.vRaisonSociale = Champ("vRaisonSociale", "raisonsociale", 100, 72, 250, 3);
            this.vLAdresse = Label("Adresse", 98);
            this.vAdresse1 = Champ("vAdresse1", "adresse1", 100, 98, 250, 4);
            this.vAdresse2 = Champ("vAdresse2", "adresse2", 100, 124, 250, 5);
            this.vAdresse3 = Champ("vAdresse3", "adresse3", 100, 150, 250, 6);
            this.vLVille = Label("CP / Ville", 176);
            this.vCodePostal = Champ("vCodePostal", "code_postal", 100, 176, 60, 7);
            this.vVille = Champ("vVille", "ville", 166, 176, 184, 8);
            this.vLPays = Label("Pays", 202);
            this.avRechPays = new RenraLix.AvRechFile();
            this.avRechPays.Location = new System.Drawing.Point(100, 202);
            this.avRechPays.Name = "avRechPays";
            this.avRechPays.Size = new System.Drawing.Size(250, 21);
            this.avRechPays.TabIndex = 9;
            this.avRechPays.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.vGroupMain.Controls.Add(this.avRechPays);
            this.vLTel = Label("Tél. / Fax", 229);
            this.vTel1 = Champ("vTel1", "tel1", 100, 229, 122, 10);
            this.vFax = Champ("vFax", "fax", 228, 229, 122, 11);
            this.vLMemo = Label("Mémo", 255);
            this.vMemo = Champ("vMemo", "memo", 100, 255, 250, 12);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Text = "Adresse";
            this.Controls.Add(this.vGroupMain);
            this.MinimumSize = new System.Drawing.Size(360, 290);
            this.Name = "ModifAdresses";
            this.Size = new System.Drawing.Size(360, 290);
            this.vGroupMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ModifAdresses()
        {
            InitializeComponent();
        }

        protected override string GetSQLTableName()
        {
            return "adresses";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'une adresse");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'une adresse");
        }

        /// <summary>
        /// Convert.ToString(null) gives "", so an empty or null context leaves the member at
        /// "%nil%".
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            // BrowseAdresses gives the member of the listed addresses.
            if (Convert.ToString(Data) != "")
                _No_Membre = Convert.ToString(Data);
        }

        protected override TClassWrite CreationTClassWrite()
        {
            // The member is fixed on the new record here, so SetBrowseContext has to have run
            // before creation.
            _Adresses = new TAdresses();
            _Adresses.No_Membre = _No_Membre;
            return _Adresses;
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // As the customer record (ClientsModif): a new address is in the default country.
            avRechPays.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
        }

        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // A non-string _Reference becomes null through the "as" cast before it reaches
            // CreateAdresses.
            _Adresses = TAdresses.CreateAdresses(_Reference as string, LoadingTraitment);
            return _Adresses;
        }

        protected override void DataLoaded(object LoadedData)
        {
            avType.SelectedItem = _Adresses.TypeAdresse;
            vLibelle.Text = _Adresses.Libelle;
            vRaisonSociale.Text = _Adresses.RaisonSociale;
            vAdresse1.Text = _Adresses.Adresse1;
            vAdresse2.Text = _Adresses.Adresse2;
            vAdresse3.Text = _Adresses.Adresse3;
            vCodePostal.Text = _Adresses.Code_Postal;
            vVille.Text = _Adresses.Ville;
            avRechPays.Choix = _Adresses.No_Pays;
            vTel1.Text = _Adresses.Tel1;
            vFax.Text = _Adresses.Fax;
            vMemo.Text = _Adresses.Memo;
        }

        /// <summary>
        /// Only the country is validated; every other field is saved as typed, including empty
        /// text.
        /// </summary>
        protected override bool CheckData()
        {
            // As the customer record (ClientsModif): the country must be one of the base.
            return avRechPays.CheckMustExist(true);
        }

        /// <summary>
        /// Writes to the record passed in as TModule rather than to _Adresses. A new column needs a
        /// line here and the matching one in DataLoaded.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            TAdresses Adresses = (TAdresses)TModule;
            // The unboxing cast throws if no type is selected in the combo box.
            Adresses.TypeAdresse = (TypeAdresses)avType.SelectedItem;
            Adresses.Libelle = vLibelle.Text;
            Adresses.RaisonSociale = vRaisonSociale.Text;
            Adresses.Adresse1 = vAdresse1.Text;
            Adresses.Adresse2 = vAdresse2.Text;
            Adresses.Adresse3 = vAdresse3.Text;
            Adresses.Code_Postal = vCodePostal.Text;
            Adresses.Ville = vVille.Text;
            Adresses.No_Pays = avRechPays.Choix;
            Adresses.Tel1 = vTel1.Text;
            Adresses.Fax = vFax.Text;
            Adresses.Memo = vMemo.Text;
        }

        /// <summary>
        /// The quarantine argument is passed through unchanged to the shared address delete.
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.Adresse(reference, Quarantaine);
        }
    }
}
