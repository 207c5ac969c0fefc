/*
 * Edits one supplier contact in a form with two group boxes, and runs in one of two modes chosen
 * by CallingFrom. In Liste mode the record is loaded by its reference and written through the base
 * class. In Entite mode the caller supplies the record, the list and the supplier, and saving only
 * changes those objects. In both modes _ContactFournisseur is the shared state: it is created or
 * loaded first, DataLoaded copies it into the controls, CheckData validates the controls, and
 * Implementation copies them back. The caller must set CallingFrom before the screen opens, and in
 * Entite mode also the list, the record and the supplier name and code.
 */
using ObnoTor;
using RenraLix;
using DesignProgress;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using LienSGBDM;
using LoadResources;
using Parametre;
using RepCommon.Constantes;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Drawing;
using System.Windows.Forms;
using TemplateRecord;
using MelnoBex;

namespace BaseSetup
{
    /// <summary>
    /// Edits one supplier contact. From Liste it reads and writes the contactfournisseur table
    /// through the base class. From Entite it only changes ContactFournisseur and the
    /// ContactFournisseurs list held by the caller.
    /// </summary>
    public class ParamContactFournModif : RecordTClassWrite
    {
        #region Attributs

        /// <summary>
        /// Every override that branches reads this field. WritingData throws on any value besides
        /// Liste and Entite, so it must be set before saving.
        /// </summary>
        private CallingWindow _CallingFrom;

        #endregion

        #region Propriétés

        public CallingWindow CallingFrom
        {
            get => this._CallingFrom;
            set => this._CallingFrom = value;
        }

        /// <summary>
        /// Read only by OnOpeningCreation, and only in Entite mode, where it becomes the supplier
        /// search box's visible text.
        /// </summary>
        public String NomFournisseur
        {
            get => this._NomFournisseur;
            set => this._NomFournisseur = value;

        }

        /// <summary>
        /// Put into the search box's Choix when creating from Entite. Implementation later copies
        /// that Choix into No_Fournisseur, so this code becomes the new contact's supplier.
        /// </summary>
        public String NoFournisseur
        {
            get => this._NoFournisseur;
            set => this._NoFournisseur = value;

        }



        /// <summary>
        /// CreationTClassWrite replaces this with a new object, and ModificationTClassWrite reloads
        /// it in Liste mode. A value set by the caller is therefore kept only when editing from
        /// Entite.
        /// </summary>
        public TContactFournisseur ContactFournisseur
        {
            get => this._ContactFournisseur;
            set => this._ContactFournisseur = value;
        }

        /// <summary>
        /// Only Entite mode uses this list. WritingData adds a newly created contact to it, and
        /// DeletingData removes a contact whose No_Interne is empty, so it must be set before
        /// either runs.
        /// </summary>
        public TContactFournisseurs ContactFournisseurs
        {
            get => this._ContactFournisseurs;
            set => this._ContactFournisseurs = value;
        }

        #endregion

        #region Variables membres privées

        private TContactFournisseur _ContactFournisseur;
        private TContactFournisseurs _ContactFournisseurs;

        /// <summary>
        /// Start empty so the search box receives "" rather than null when the caller sets nothing.
        /// </summary>
        private string _NomFournisseur = "";
        private string _NoFournisseur = "";
        #endregion

        #region Constructeurs/Destructeurs

        /// <summary>
        /// Only builds the controls. The mode and the record arrive afterwards through the
        /// properties.
        /// </summary>
        public ParamContactFournModif()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Implémentation des méthodes abstraites
        protected override String GetSQLTableName()
        {
            return "contactfournisseur";
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Low;
        }

        /// <summary>
        /// The French text goes through LoadPack.Translate before it is shown as the title.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un contact fournisseur");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise à jour d'un contact fournisseur");
        }

        /// <summary>
        /// Each creation starts from a fresh record, and DataLoaded and Implementation then work on
        /// this new object.
        /// </summary>
        protected override TClassWrite CreationTClassWrite()
        {
            this._ContactFournisseur = new TContactFournisseur();
            return this._ContactFournisseur;
        }


        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            switch (this._CallingFrom)
            {
                case CallingWindow.Liste:
                    // From the list, the contact is loaded by its reference. From Entite nothing
                    // is loaded, so ContactFournisseur must be set before the screen opens, and it
                    // is returned as is.
                    this._ContactFournisseur = TContactFournisseur.CreateContactFournisseur(this._Reference as String, LoadingTraitment);
                    break;
                case CallingWindow.Entite:
                    break;
            }
            return this._ContactFournisseur;
        }


        protected override void SetControlWithFocus()
        {
            base.SetControlWithFocus();
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // Pays par défaut
            this.avPays1.Choix = (Parametre.CurrentUser.Params.Comportement.PaysDefaut);
            // From Entite, the supplier is fixed to the one being edited and cannot be changed.
            // NomFournisseur and NoFournisseur must be set beforehand.
            if (this._CallingFrom == CallingWindow.Entite)
            {
                this.avRechercheFourn.Text = this._NomFournisseur;
                this.avRechercheFourn.Choix = this._NoFournisseur;
                // Disabling stops the user from choosing another supplier. Implementation still
                // reads the Choix set just above.
                this.avRechercheFourn.Enabled = false;
            }
        }


        /// <summary>
        /// Copies each field of _ContactFournisseur into its control, and Implementation copies the
        /// same pairs back. A field added to one method must be added to the other, or it will be
        /// lost or blanked on save.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            if (this._CallingFrom == CallingWindow.Entite)
            {
                // Loading an existing contact from Entite locks the supplier here as well, because
                // OnOpeningCreation runs only on creation.
                this.avRechercheFourn.Enabled = false;
            }
            // The contact's name is appended to the group title, for example "Coordonnées du
            // contact DUPONT".
            this.vGroupMain.Text = this.vGroupMain.Text + " " + this._ContactFournisseur.Nom;
            this.vTextBoxNom.Text = this._ContactFournisseur.Nom;
            this.vTextBoxPrenom.Text = this._ContactFournisseur.Prenom;
            this.vTextBoxAdr1.Text = this._ContactFournisseur.Adresse1;
            this.vTextBoxAdr2.Text = this._ContactFournisseur.Adresse2;
            this.vTextBoxAdr3.Text = this._ContactFournisseur.Adresse3;
            this.vTextBoxCP.Text = this._ContactFournisseur.Code_Postal;
            this.vTextBoxVille.Text = this._ContactFournisseur.Ville;


            // Tel1, Tel2 and Tel3 go to the office, mobile and other boxes in that order, and
            // Implementation reads them back in the same order.
            this.avPhoneTelBureau.Number = this._ContactFournisseur.Tel1;
            this.avPhoneTelPortable.Number = this._ContactFournisseur.Tel2;
            this.avPhoneTelAutre.Number = this._ContactFournisseur.Tel3;
            this.avPhoneFax.Number = this._ContactFournisseur.Fax;

            this.vTextBoxEmail1.Text = this._ContactFournisseur.Mail1;
            this.vTextBoxEmail2.Text = this._ContactFournisseur.Mail2;

            // Both search boxes are set by code through Choix, which is also what Implementation
            // reads back.
            this.avPays1.Choix = _ContactFournisseur.No_Pays;
            this.avRechercheFourn.Choix = this._ContactFournisseur.No_Fournisseur;
        }

        protected override bool CheckData()
        {
            // Every check runs even after one fails, so all invalid fields are marked at once.
            bool Retour = true;

            // The country must exist in the country table. The control shows its own message.
            if (!this.avPays1.CheckMustExist(true))
            {
                Retour = false;
            }

            // A contact needs at least a name or a first name. Only the name box gets the hotspot.
            if (this.vTextBoxNom.Text == "" && this.vTextBoxPrenom.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxNom, 150994945);//tous les contacts doivent avoir au minimum 1 nom ou 1 prenom
                Retour = false;
            }
            // From Entite the supplier is only checked for non-empty text, not for existence. No
            // hotspot is shown.
            if (this._CallingFrom == CallingWindow.Entite && this.avRechercheFourn.Text == "")
            {
                Retour = false;
            }
            // Only when CallingFrom holds its zero value must the supplier exist in its table.
            if ((this._CallingFrom == 0) && !this.avRechercheFourn.CheckMustExist(true))
            {
                Retour = false;
            }
            return Retour;
        }

        protected override void Implementation(TClassWrite TModule)
        {
            // When called through Implementer this is _ContactFournisseur itself, so in Entite
            // mode the caller's object is changed directly.
            TContactFournisseur ContactFourn = TModule as TContactFournisseur;
            // From Entite this is the NoFournisseur set in OnOpeningCreation, or the contact's own
            // supplier when editing.
            ContactFourn.No_Fournisseur = this.avRechercheFourn.Choix;
            // Nom arrives in upper case because vTextBoxNom forces upper casing, and the two
            // e-mail boxes force lower case the same way.
            ContactFourn.Nom = this.vTextBoxNom.Text;
            ContactFourn.Prenom = this.vTextBoxPrenom.Text;
            ContactFourn.Adresse1 = this.vTextBoxAdr1.Text;
            ContactFourn.Adresse2 = this.vTextBoxAdr2.Text;
            ContactFourn.Adresse3 = this.vTextBoxAdr3.Text;
            ContactFourn.Code_Postal = this.vTextBoxCP.Text;
            ContactFourn.Ville = this.vTextBoxVille.Text;
            // No_Pays takes the country code from Choix, while the Pays split below uses the
            // displayed Text of the same box.
            ContactFourn.No_Pays = this.avPays1.Choix;

            ContactFourn.Tel1 = this.avPhoneTelBureau.Number;
            ContactFourn.Tel2 = this.avPhoneTelPortable.Number;
            ContactFourn.Tel3 = this.avPhoneTelAutre.Number;
            ContactFourn.Fax = this.avPhoneFax.Number;


            ContactFourn.Mail1 = this.vTextBoxEmail1.Text;
            ContactFourn.Mail2 = this.vTextBoxEmail2.Text;
            // Pays and Province are split on the first comma of the country text, so "France,
            // Alsace" gives Pays "France" and Province "Alsace". Text after a second comma is
            // dropped. With no comma, Province is reset to "".
            String[] paysetprovince = this.avPays1.Text.Split(new char[] { ',' });
            // Split always returns at least one element, so empty text gives Pays "" and Province
            // "" without an index error.
            ContactFourn.Pays.Pays = paysetprovince[0].Trim();
            if (paysetprovince.Length > 1)
            {
                ContactFourn.Pays.Province = paysetprovince[1].Trim();
            }
            else
            {
                ContactFourn.Pays.Province = "";
            }
        }

        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            if (this._CallingFrom == CallingWindow.Entite)
            {
                // A contact with a No_Interne already exists in the database, so deleting it only
                // toggles Quarantaine between 0 and 1. A contact without one exists only in the
                // list and is removed from it.
                if (this._ContactFournisseur.No_Interne != "")
                {
                    if (this._ContactFournisseur.Quarantaine == 0)
                    {
                        // For example, 0 becomes 1, and a second delete turns 1 back into 0,
                        // restoring the contact. Any value other than 0 is reset to 0.
                        this._ContactFournisseur.Quarantaine = 1;
                    }
                    else
                    {
                        this._ContactFournisseur.Quarantaine = 0;
                    }
                }
                else
                {
                    // In both Entite cases nothing is sent to the database. The change lives only
                    // in the caller's objects.
                    this._ContactFournisseurs.Remove(this._ContactFournisseur);
                }
            }
            else
            {
                // From the list screen, deletion goes through the base class, which uses
                // InstructionDelete.
                base.DeletingData(DeleteTraitment, reference, Quarantaine);
            }
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.ContactFournisseur(reference, Quarantaine);
        }



        protected override void WritingData(Traitment WritingTraitment, object Data)
        {
            switch (this._CallingFrom)
            {
                case CallingWindow.Entite:
                    // Implementer reads the form's controls, so it is run through Invoke on the
                    // thread that owns the form. In this mode nothing is written to the database.
                    this.Invoke(new HandlerImplementation(this.Implementer));
                    // Only a new contact is added to the list. An edited contact is already in it
                    // and was updated in place by Implementation.
                    if(this.IsInCreation)
                        this._ContactFournisseurs.Add(this._ContactFournisseur);


                    // The flag and the after-save and after-creation events are raised here by
                    // hand, because base.WritingData is not called in this branch.
                    _EnregistrementFait = true;
                    base.OnAfterEnregistrement(null);
                    // OnAfterCreation is raised here even when an existing contact was edited.
                    base.OnAfterCreation(null);
                    break;

                case CallingWindow.Liste:
                    // In Liste mode, writing is left entirely to the base class.
                    base.WritingData(WritingTraitment, Data);
                    break;
                default:
                    // Any mode other than Entite or Liste is rejected.
                    throw new ArgumentException();
            }
        }


        /// <summary>
        /// Invoke needs a delegate instance, and this parameterless type wraps Implementer for it.
        /// </summary>
        private delegate void HandlerImplementation();

        /// <summary>
        /// Takes no arguments so it fits HandlerImplementation. It always applies the controls to
        /// the form's own record.
        /// </summary>
        private void Implementer()
        {
            this.Implementation(this._ContactFournisseur);
        }
        #endregion

        #region Code généré par le Concepteur de composants

        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VLabel vLabelPays;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxVille;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCP;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr3;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr2;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr1;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxNom;
        private MelnoBex.VLabel vLabelVille;
        private MelnoBex.VLabel vLabelCP;
        private MelnoBex.VLabel vLabelAdresse;
        private MelnoBex.VLabel vLabelNom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxPrenom;
        private MelnoBex.VLabel vLabelPrenom;
        private MelnoBex.VGroupBox vGroupBoxTels;
        private MelnoBex.VLabel vLabelTelAutre;
        private MelnoBex.VLabel vLabelTelPortable;
        private MelnoBex.VLabel vLabelEmail2;
        private MelnoBex.VLabel vLabelEmail1;
        private MelnoBex.VLabel vLabelFax;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxEmail2;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxEmail1;
        private MelnoBex.VLabel vLabelTelBureau;
        private MelnoBex.VLabel vLabelFournisseur;
        /// <summary>
        /// For both search boxes, Choix holds the selected code and Text holds the displayed text.
        /// This form reads both.
        /// </summary>
        private RenraLix.AvRechFile avRechercheFourn;
        private RenraLix.AvRechFile avPays1;
        private RenraLix.AvPhone avPhoneTelBureau;
        private RenraLix.AvPhone avPhoneFax;
        private RenraLix.AvPhone avPhoneTelAutre;
        private RenraLix.AvPhone avPhoneTelPortable;

        /// <summary>
        /// Lays out contact identity and address on the left and phones and e-mails on the right.
        /// Each SchemaTextBox names a column through Champs, with TableSchema as its schema.
        /// avRechercheFourn searches the Fournisseur table and avPays1 searches the Pays table.
        /// </summary>
        private void InitializeComponent()
        {
            vGroupMain = new MelnoBex.VGroupBox();
            avPays1 = new RenraLix.AvRechFile();
            avRechercheFourn = new RenraLix.AvRechFile();
            vLabelFournisseur = new MelnoBex.VLabel();
            vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
            vLabelPrenom = new MelnoBex.VLabel();
            vLabelPays = new MelnoBex.VLabel();
            vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
            vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
            vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
            vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
            vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
            vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            vLabelVille = new MelnoBex.VLabel();
            vLabelCP = new MelnoBex.VLabel();
            vLabelAdresse = new MelnoBex.VLabel();
            vLabelNom = new MelnoBex.VLabel();
            vGroupBoxTels = new MelnoBex.VGroupBox();
            avPhoneFax = new RenraLix.AvPhone();
            avPhoneTelAutre = new RenraLix.AvPhone();
            avPhoneTelPortable = new RenraLix.AvPhone();
            avPhoneTelBureau = new RenraLix.AvPhone();
            vLabelTelAutre = new MelnoBex.VLabel();
            vLabelTelPortable = new MelnoBex.VLabel();
            vLabelEmail2 = new MelnoBex.VLabel();
            vLabelEmail1 = new MelnoBex.VLabel();
            vLabelFax = new MelnoBex.VLabel();
            vTextBoxEmail2 = new LienSGBDM.UIs.SchemaTextBox();
            vTextBoxEmail1 = new LienSGBDM.UIs.SchemaTextBox();
            vLabelTelBureau = new MelnoBex.VLabel();
            vGroupMain.SuspendLayout();
            vGroupBoxTels.SuspendLayout();
            SuspendLayout();
            // 
            // vGroupMain
            // 
            vGroupMain.BackColor = Color.Transparent;
            vGroupMain.Controls.Add(avPays1);
            vGroupMain.Controls.Add(avRechercheFourn);
            vGroupMain.Controls.Add(vLabelFournisseur);
            vGroupMain.Controls.Add(vTextBoxPrenom);
            vGroupMain.Controls.Add(vLabelPrenom);
            vGroupMain.Controls.Add(vLabelPays);
            vGroupMain.Controls.Add(vTextBoxVille);
            vGroupMain.Controls.Add(vTextBoxCP);
            vGroupMain.Controls.Add(vTextBoxAdr3);
            vGroupMain.Controls.Add(vTextBoxAdr2);
            vGroupMain.Controls.Add(vTextBoxAdr1);
            vGroupMain.Controls.Add(vTextBoxNom);
            vGroupMain.Controls.Add(vLabelVille);
            vGroupMain.Controls.Add(vLabelCP);
            vGroupMain.Controls.Add(vLabelAdresse);
            vGroupMain.Controls.Add(vLabelNom);
            vGroupMain.Location = new Point(0, 0);
            vGroupMain.Name = "vGroupMain";
            vGroupMain.Size = new Size(320, 252);
            vGroupMain.TabIndex = 0;
            vGroupMain.TabStop = false;
            vGroupMain.Text = "Coordonnées du contact";
            // 
            // avPays1
            // 
            avPays1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            avPays1.BackColor = SystemColors.Control;
            avPays1.FormSize = new Size(0, 0);
            avPays1.IgnoreRef = "";
            avPays1.Location = new Point(78, 220);
            avPays1.Name = "avPays1";
            avPays1.PreActiveRechereche = false;
            avPays1.Size = new Size(234, 21);
            avPays1.TabIndex = 15;
            avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
            avPays1.Titre = "";
            // 
            // avRechercheFourn
            // 
            avRechercheFourn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            avRechercheFourn.BackColor = SystemColors.Control;
            avRechercheFourn.FormSize = new Size(0, 0);
            avRechercheFourn.IgnoreRef = "";
            avRechercheFourn.Location = new Point(88, 19);
            avRechercheFourn.Name = "avRechercheFourn";
            avRechercheFourn.PreActiveRechereche = false;
            avRechercheFourn.Size = new Size(224, 21);
            avRechercheFourn.TabIndex = 1;
            avRechercheFourn.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
            avRechercheFourn.Titre = "Fournisseurs";
            // 
            // vLabelFournisseur
            // 
            vLabelFournisseur.AutoSize = true;
            vLabelFournisseur.BackColor = Color.Transparent;
            vLabelFournisseur.ForeColor = SystemColors.WindowText;
            vLabelFournisseur.Location = new Point(6, 26);
            vLabelFournisseur.Name = "vLabelFournisseur";
            vLabelFournisseur.Size = new Size(61, 13);
            vLabelFournisseur.TabIndex = 0;
            vLabelFournisseur.Text = "&Fournisseur";
            // 
            // vTextBoxPrenom
            // 
            vTextBoxPrenom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            vTextBoxPrenom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxPrenom.Champs = "prenom";
            vTextBoxPrenom.FileSchema = TableSchema;
            vTextBoxPrenom.ForceColor = false;
            vTextBoxPrenom.Location = new Point(88, 75);
            vTextBoxPrenom.Name = "vTextBoxPrenom";
            vTextBoxPrenom.Size = new Size(224, 20);
            vTextBoxPrenom.TabIndex = 5;
            // 
            // vLabelPrenom
            // 
            vLabelPrenom.AutoSize = true;
            vLabelPrenom.BackColor = Color.Transparent;
            vLabelPrenom.ForeColor = SystemColors.WindowText;
            vLabelPrenom.Location = new Point(6, 78);
            vLabelPrenom.Name = "vLabelPrenom";
            vLabelPrenom.Size = new Size(43, 13);
            vLabelPrenom.TabIndex = 4;
            vLabelPrenom.Text = "Préno&m";
            vLabelPrenom.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vLabelPays
            // 
            vLabelPays.AutoSize = true;
            vLabelPays.BackColor = Color.Transparent;
            vLabelPays.ForeColor = SystemColors.WindowText;
            vLabelPays.Location = new Point(6, 224);
            vLabelPays.Name = "vLabelPays";
            vLabelPays.Size = new Size(30, 13);
            vLabelPays.TabIndex = 14;
            vLabelPays.Text = "Pa&ys";
            vLabelPays.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vTextBoxVille
            // 
            vTextBoxVille.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            vTextBoxVille.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxVille.Champs = "ville";
            vTextBoxVille.FileSchema = TableSchema;
            vTextBoxVille.ForceColor = false;
            vTextBoxVille.Location = new Point(188, 194);
            vTextBoxVille.Name = "vTextBoxVille";
            vTextBoxVille.Size = new Size(124, 20);
            vTextBoxVille.TabIndex = 13;
            // 
            // vTextBoxCP
            // 
            vTextBoxCP.Champs = "code_postal";
            vTextBoxCP.FileSchema = TableSchema;
            vTextBoxCP.ForceColor = false;
            vTextBoxCP.Location = new Point(78, 194);
            vTextBoxCP.Name = "vTextBoxCP";
            vTextBoxCP.Size = new Size(72, 20);
            vTextBoxCP.TabIndex = 11;
            // 
            // vTextBoxAdr3
            // 
            vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            vTextBoxAdr3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxAdr3.Champs = "adresse3";
            vTextBoxAdr3.FileSchema = TableSchema;
            vTextBoxAdr3.ForceColor = false;
            vTextBoxAdr3.Location = new Point(9, 168);
            vTextBoxAdr3.Name = "vTextBoxAdr3";
            vTextBoxAdr3.Size = new Size(303, 20);
            vTextBoxAdr3.TabIndex = 9;
            // 
            // vTextBoxAdr2
            // 
            vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            vTextBoxAdr2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxAdr2.Champs = "adresse2";
            vTextBoxAdr2.FileSchema = TableSchema;
            vTextBoxAdr2.ForceColor = false;
            vTextBoxAdr2.Location = new Point(9, 144);
            vTextBoxAdr2.Name = "vTextBoxAdr2";
            vTextBoxAdr2.Size = new Size(303, 20);
            vTextBoxAdr2.TabIndex = 8;
            // 
            // vTextBoxAdr1
            // 
            vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            vTextBoxAdr1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxAdr1.Champs = "adresse1";
            vTextBoxAdr1.FileSchema = TableSchema;
            vTextBoxAdr1.ForceColor = false;
            vTextBoxAdr1.Location = new Point(9, 120);
            vTextBoxAdr1.Name = "vTextBoxAdr1";
            vTextBoxAdr1.Size = new Size(303, 20);
            vTextBoxAdr1.TabIndex = 7;
            // 
            // vTextBoxNom
            // 
            vTextBoxNom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxNom.Champs = "nom";
            vTextBoxNom.CharacterCasing = CharacterCasing.Upper;
            vTextBoxNom.FileSchema = TableSchema;
            vTextBoxNom.ForceColor = false;
            vTextBoxNom.Location = new Point(88, 49);
            vTextBoxNom.Name = "vTextBoxNom";
            vTextBoxNom.Size = new Size(224, 20);
            vTextBoxNom.TabIndex = 3;
            // 
            // vLabelVille
            // 
            vLabelVille.AutoSize = true;
            vLabelVille.BackColor = Color.Transparent;
            vLabelVille.ForeColor = SystemColors.WindowText;
            vLabelVille.Location = new Point(156, 197);
            vLabelVille.Name = "vLabelVille";
            vLabelVille.Size = new Size(26, 13);
            vLabelVille.TabIndex = 12;
            vLabelVille.Text = "Vi&lle";
            vLabelVille.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vLabelCP
            // 
            vLabelCP.AutoSize = true;
            vLabelCP.BackColor = Color.Transparent;
            vLabelCP.ForeColor = SystemColors.WindowText;
            vLabelCP.Location = new Point(6, 197);
            vLabelCP.Name = "vLabelCP";
            vLabelCP.Size = new Size(63, 13);
            vLabelCP.TabIndex = 10;
            vLabelCP.Text = "&Code postal";
            vLabelCP.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vLabelAdresse
            // 
            vLabelAdresse.AutoSize = true;
            vLabelAdresse.BackColor = Color.Transparent;
            vLabelAdresse.ForeColor = SystemColors.WindowText;
            vLabelAdresse.Location = new Point(6, 101);
            vLabelAdresse.Name = "vLabelAdresse";
            vLabelAdresse.Size = new Size(45, 13);
            vLabelAdresse.TabIndex = 6;
            vLabelAdresse.Text = "A&dresse";
            vLabelAdresse.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vLabelNom
            // 
            vLabelNom.AutoSize = true;
            vLabelNom.BackColor = Color.Transparent;
            vLabelNom.ForeColor = SystemColors.WindowText;
            vLabelNom.Location = new Point(6, 50);
            vLabelNom.Name = "vLabelNom";
            vLabelNom.Size = new Size(29, 13);
            vLabelNom.TabIndex = 2;
            vLabelNom.Text = "&Nom";
            vLabelNom.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vGroupBoxTels
            // 
            vGroupBoxTels.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vGroupBoxTels.BackColor = Color.Transparent;
            vGroupBoxTels.Controls.Add(avPhoneFax);
            vGroupBoxTels.Controls.Add(avPhoneTelAutre);
            vGroupBoxTels.Controls.Add(avPhoneTelPortable);
            vGroupBoxTels.Controls.Add(avPhoneTelBureau);
            vGroupBoxTels.Controls.Add(vLabelTelAutre);
            vGroupBoxTels.Controls.Add(vLabelTelPortable);
            vGroupBoxTels.Controls.Add(vLabelEmail2);
            vGroupBoxTels.Controls.Add(vLabelEmail1);
            vGroupBoxTels.Controls.Add(vLabelFax);
            vGroupBoxTels.Controls.Add(vTextBoxEmail2);
            vGroupBoxTels.Controls.Add(vTextBoxEmail1);
            vGroupBoxTels.Controls.Add(vLabelTelBureau);
            vGroupBoxTels.Location = new Point(326, 0);
            vGroupBoxTels.Name = "vGroupBoxTels";
            vGroupBoxTels.Size = new Size(245, 252);
            vGroupBoxTels.TabIndex = 1;
            vGroupBoxTels.TabStop = false;
            vGroupBoxTels.Text = "Coordonnées téléphoniques";
            // 
            // avPhoneFax
            // 
            avPhoneFax.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            avPhoneFax.ForceColor = false;
            avPhoneFax.Location = new Point(84, 120);
            avPhoneFax.Name = "avPhoneFax";
            avPhoneFax.Number = "";
            avPhoneFax.Size = new Size(153, 20);
            avPhoneFax.TabIndex = 7;
            // 
            // avPhoneTelAutre
            // 
            avPhoneTelAutre.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            avPhoneTelAutre.ForceColor = false;
            avPhoneTelAutre.Location = new Point(84, 87);
            avPhoneTelAutre.Name = "avPhoneTelAutre";
            avPhoneTelAutre.Number = "";
            avPhoneTelAutre.Size = new Size(153, 20);
            avPhoneTelAutre.TabIndex = 5;
            // 
            // avPhoneTelPortable
            // 
            avPhoneTelPortable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            avPhoneTelPortable.ForceColor = false;
            avPhoneTelPortable.Location = new Point(84, 55);
            avPhoneTelPortable.Name = "avPhoneTelPortable";
            avPhoneTelPortable.Number = "";
            avPhoneTelPortable.Size = new Size(153, 20);
            avPhoneTelPortable.TabIndex = 3;
            // 
            // avPhoneTelBureau
            // 
            avPhoneTelBureau.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            avPhoneTelBureau.ForceColor = false;
            avPhoneTelBureau.Location = new Point(84, 20);
            avPhoneTelBureau.Name = "avPhoneTelBureau";
            avPhoneTelBureau.Number = "";
            avPhoneTelBureau.Size = new Size(153, 20);
            avPhoneTelBureau.TabIndex = 1;
            // 
            // vLabelTelAutre
            // 
            vLabelTelAutre.AutoSize = true;
            vLabelTelAutre.BackColor = Color.Transparent;
            vLabelTelAutre.ForeColor = SystemColors.WindowText;
            vLabelTelAutre.Location = new Point(6, 90);
            vLabelTelAutre.Name = "vLabelTelAutre";
            vLabelTelAutre.Size = new Size(53, 13);
            vLabelTelAutre.TabIndex = 4;
            vLabelTelAutre.Text = "A&utre Tél.";
            vLabelTelAutre.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vLabelTelPortable
            // 
            vLabelTelPortable.AutoSize = true;
            vLabelTelPortable.BackColor = Color.Transparent;
            vLabelTelPortable.ForeColor = SystemColors.WindowText;
            vLabelTelPortable.Location = new Point(6, 58);
            vLabelTelPortable.Name = "vLabelTelPortable";
            vLabelTelPortable.Size = new Size(66, 13);
            vLabelTelPortable.TabIndex = 2;
            vLabelTelPortable.Text = "&Tél. portable";
            vLabelTelPortable.TextAlign = ContentAlignment.BottomLeft;
            // 
            // vLabelEmail2
            // 
            vLabelEmail2.AutoSize = true;
            vLabelEmail2.BackColor = Color.Transparent;
            vLabelEmail2.ForeColor = SystemColors.WindowText;
            vLabelEmail2.Location = new Point(6, 205);
            vLabelEmail2.Name = "vLabelEmail2";
            vLabelEmail2.Size = new Size(42, 13);
            vLabelEmail2.TabIndex = 10;
            vLabelEmail2.Text = "EMa&il 2";
            // 
            // vLabelEmail1
            // 
            vLabelEmail1.AutoSize = true;
            vLabelEmail1.BackColor = Color.Transparent;
            vLabelEmail1.ForeColor = SystemColors.WindowText;
            vLabelEmail1.Location = new Point(6, 151);
            vLabelEmail1.Name = "vLabelEmail1";
            vLabelEmail1.Size = new Size(42, 13);
            vLabelEmail1.TabIndex = 8;
            vLabelEmail1.Text = "&EMail 1";
            // 
            // vLabelFax
            // 
            vLabelFax.AutoSize = true;
            vLabelFax.BackColor = Color.Transparent;
            vLabelFax.ForeColor = SystemColors.WindowText;
            vLabelFax.Location = new Point(6, 123);
            vLabelFax.Name = "vLabelFax";
            vLabelFax.Size = new Size(24, 13);
            vLabelFax.TabIndex = 6;
            vLabelFax.Text = "Fa&x";
            // 
            // vTextBoxEmail2
            // 
            vTextBoxEmail2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
            vTextBoxEmail2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxEmail2.Champs = "mail2";
            vTextBoxEmail2.CharacterCasing = CharacterCasing.Lower;
            vTextBoxEmail2.FileSchema = TableSchema;
            vTextBoxEmail2.ForceColor = false;
            vTextBoxEmail2.Location = new Point(9, 221);
            vTextBoxEmail2.Name = "vTextBoxEmail2";
            vTextBoxEmail2.Size = new Size(228, 20);
            vTextBoxEmail2.TabIndex = 11;
            // 
            // vTextBoxEmail1
            // 
            vTextBoxEmail1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
            vTextBoxEmail1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            vTextBoxEmail1.Champs = "mail1";
            vTextBoxEmail1.CharacterCasing = CharacterCasing.Lower;
            vTextBoxEmail1.FileSchema = TableSchema;
            vTextBoxEmail1.ForceColor = false;
            vTextBoxEmail1.Location = new Point(9, 168);
            vTextBoxEmail1.Name = "vTextBoxEmail1";
            vTextBoxEmail1.Size = new Size(228, 20);
            vTextBoxEmail1.TabIndex = 9;
            // 
            // vLabelTelBureau
            // 
            vLabelTelBureau.AutoSize = true;
            vLabelTelBureau.BackColor = Color.Transparent;
            vLabelTelBureau.ForeColor = SystemColors.WindowText;
            vLabelTelBureau.Location = new Point(6, 23);
            vLabelTelBureau.Name = "vLabelTelBureau";
            vLabelTelBureau.Size = new Size(61, 13);
            vLabelTelBureau.TabIndex = 0;
            vLabelTelBureau.Text = "Tél. &bureau";
            vLabelTelBureau.TextAlign = ContentAlignment.BottomLeft;
            // 
            // ParamContactFournModif
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            BackColor = Color.Transparent;
            Controls.Add(vGroupBoxTels);
            Controls.Add(vGroupMain);
            Name = "ParamContactFournModif";
            Size = new Size(571, 252);
            vGroupMain.ResumeLayout(false);
            vGroupMain.PerformLayout();
            vGroupBoxTels.ResumeLayout(false);
            vGroupBoxTels.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
