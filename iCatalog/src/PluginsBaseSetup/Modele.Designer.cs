namespace iCatalog.PluginsBaseSetup
{
    partial class Modele
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupBoxSI = new MelnoBex.VGroupBox();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avNotation1 = new LanveTo.AvNotation();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTextBoxDescription = new MelnoBex.VTextBox();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.avRechFileSite = new RenraLix.AvRechFile();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vGroupBoxUserRating = new MelnoBex.VGroupBox();
            this.vButtonDelete = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonModify = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
            this.browse1 = new Browse.Browse();
            this.bColumnDate = new Browse.BrowseColumnHeader();
            this.bColumnLibelle = new Browse.BrowseColumnHeader();
            this.bColumnNote = new Browse.BrowseColumnHeader();
            this.bColumnAvis = new Browse.BrowseColumnHeader();
            this.bColumnCodeModele = new Browse.BrowseColumnHeader();
            this.bColumnLibModele = new Browse.BrowseColumnHeader();
            this.bColumnNomMembre = new Browse.BrowseColumnHeader();
            this.bColumnPrenomMembre = new Browse.BrowseColumnHeader();
            this.vGroupBoxSI.SuspendLayout();
            this.vGroupBoxUserRating.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxSI
            // 
            this.vGroupBoxSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxSI.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSI.Controls.Add(this.vTextBox1);
            this.vGroupBoxSI.Controls.Add(this.vLabel4);
            this.vGroupBoxSI.Controls.Add(this.vLabel2);
            this.vGroupBoxSI.Controls.Add(this.avNotation1);
            this.vGroupBoxSI.Controls.Add(this.vLabel1);
            this.vGroupBoxSI.Controls.Add(this.vTextBoxDescription);
            this.vGroupBoxSI.Controls.Add(this.vLabel3);
            this.vGroupBoxSI.Controls.Add(this.vExplainations2);
            this.vGroupBoxSI.Controls.Add(this.schemaTextBoxLibelle);
            this.vGroupBoxSI.Location = new System.Drawing.Point(9, 53);
            this.vGroupBoxSI.Name = "vGroupBoxSI";
            this.vGroupBoxSI.Size = new System.Drawing.Size(417, 275);
            this.vGroupBoxSI.TabIndex = 2;
            this.vGroupBoxSI.TabStop = false;
            this.vGroupBoxSI.Text = "Informations catalogue";
            this.vToolTip.SetToolTip(this.vGroupBoxSI, "");
            // 
            // vTextBox1
            // 
            this.vTextBox1.AcceptsReturn = true;
            this.vTextBox1.AcceptsTab = true;
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(8, 139);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(403, 20);
            this.vTextBox1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 123);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(136, 13);
            this.vLabel4.TabIndex = 5;
            this.vLabel4.Text = "&Résumé (indexation/SEO) :";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 101);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(89, 13);
            this.vLabel2.TabIndex = 3;
            this.vLabel2.Text = "&Note du produit : ";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // avNotation1
            // 
            this.avNotation1.BackColor = System.Drawing.SystemColors.Control;
            this.avNotation1.Location = new System.Drawing.Point(101, 101);
            this.avNotation1.MaximumSize = new System.Drawing.Size(90, 13);
            this.avNotation1.MinimumSize = new System.Drawing.Size(90, 13);
            this.avNotation1.Name = "avNotation1";
            this.avNotation1.NoteSelected = 0;
            this.avNotation1.ReadOnly = false;
            this.avNotation1.Size = new System.Drawing.Size(90, 13);
            this.avNotation1.TabIndex = 4;
            this.vToolTip.SetToolTip(this.avNotation1, "");
            this.avNotation1.NoteHasChanged += new System.EventHandler(this.avNotation1_NoteHasChanged);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 16);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(43, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Libellé :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vTextBoxDescription
            // 
            this.vTextBoxDescription.AcceptsReturn = true;
            this.vTextBoxDescription.AcceptsTab = true;
            this.vTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxDescription.ForceColor = false;
            this.vTextBoxDescription.Location = new System.Drawing.Point(9, 178);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.Size = new System.Drawing.Size(402, 91);
            this.vTextBoxDescription.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vTextBoxDescription, "");
            this.vTextBoxDescription.TextChanged += new System.EventHandler(this.vTextBoxDescription_TextChanged);
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 162);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 7;
            this.vLabel3.Text = "&Description : ";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vExplainations2
            // 
            this.vExplainations2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(6, 29);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(405, 33);
            this.vExplainations2.TabIndex = 1;
            this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui du modele";
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations2, "");
            // 
            // schemaTextBoxLibelle
            // 
            this.schemaTextBoxLibelle.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.schemaTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBoxLibelle.Champs = "libelle";
            this.schemaTextBoxLibelle.FileSchema = this.fileSchema1;
            this.schemaTextBoxLibelle.ForceColor = false;
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(9, 65);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(402, 20);
            this.schemaTextBoxLibelle.TabIndex = 2;
            this.vToolTip.SetToolTip(this.schemaTextBoxLibelle, "");
            this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "si_modele";
            // 
            // avRechFileSite
            // 
            this.avRechFileSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileSite.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileSite.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileSite.IgnoreRef = "";
            this.avRechFileSite.Location = new System.Drawing.Point(6, 26);
            this.avRechFileSite.Name = "avRechFileSite";
            this.avRechFileSite.PreActiveRechereche = false;
            this.avRechFileSite.Size = new System.Drawing.Size(335, 21);
            this.avRechFileSite.SqlAddTable = "si_site";
            this.avRechFileSite.SqlChampDeReference = "no_si_site";
            this.avRechFileSite.TabIndex = 1;
            this.avRechFileSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avRechFileSite.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileSite, "");
            this.avRechFileSite.ApresSelectionParBouton += new Templates.ManagingParent.SelectEventHandler(this.avRechFileSite_ApresSelectionParBouton);
            this.avRechFileSite.AvValidated += new System.EventHandler(this.avRechFileSite_AvValidated);
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(3, 5);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(356, 18);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Vous souhaitez modifier les informations du site internet suivant :";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vGroupBoxUserRating
            // 
            this.vGroupBoxUserRating.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxUserRating.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxUserRating.Controls.Add(this.vButtonDelete);
            this.vGroupBoxUserRating.Controls.Add(this.vButtonModify);
            this.vGroupBoxUserRating.Controls.Add(this.vButtonCreate);
            this.vGroupBoxUserRating.Controls.Add(this.browse1);
            this.vGroupBoxUserRating.Location = new System.Drawing.Point(9, 334);
            this.vGroupBoxUserRating.Name = "vGroupBoxUserRating";
            this.vGroupBoxUserRating.Size = new System.Drawing.Size(417, 207);
            this.vGroupBoxUserRating.TabIndex = 3;
            this.vGroupBoxUserRating.TabStop = false;
            this.vGroupBoxUserRating.Text = "Commentaires clients";
            this.vToolTip.SetToolTip(this.vGroupBoxUserRating, "");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonDelete.IconSize = 32;
            this.vButtonDelete.Image = null;
            this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonDelete.ImageFromIconPack = "Supprimer";
            this.vButtonDelete.Location = new System.Drawing.Point(171, 178);
            this.vButtonDelete.MultiLineLabel = true;
            this.vButtonDelete.Name = "vButtonDelete";
            this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
            this.vButtonDelete.TabIndex = 3;
            this.vButtonDelete.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonDelete.UseVisualStyleBackColor = true;
            // 
            // vButtonModify
            // 
            this.vButtonModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonModify.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonModify.IconSize = 32;
            this.vButtonModify.Image = null;
            this.vButtonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonModify.ImageFromIconPack = "Modifier";
            this.vButtonModify.Location = new System.Drawing.Point(90, 178);
            this.vButtonModify.MultiLineLabel = true;
            this.vButtonModify.Name = "vButtonModify";
            this.vButtonModify.Size = new System.Drawing.Size(75, 23);
            this.vButtonModify.TabIndex = 2;
            this.vButtonModify.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonModify.UseVisualStyleBackColor = true;
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonCreate.Enabled = false;
            this.vButtonCreate.IconSize = 32;
            this.vButtonCreate.Image = null;
            this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreate.ImageFromIconPack = "Creer";
            this.vButtonCreate.Location = new System.Drawing.Point(9, 178);
            this.vButtonCreate.MultiLineLabel = true;
            this.vButtonCreate.Name = "vButtonCreate";
            this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
            this.vButtonCreate.TabIndex = 1;
            this.vButtonCreate.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            this.vButtonCreate.UseVisualStyleBackColor = true;
            // 
            // browse1
            // 
            this.browse1.ActiveLecture = false;
            this.browse1.AllowDrop = true;
            this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = this.vButtonCreate;
            this.browse1.BLien = null;
            this.browse1.BModifier = this.vButtonModify;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = this.vButtonDelete;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnDate,
            this.bColumnLibelle,
            this.bColumnNote,
            this.bColumnAvis,
            this.bColumnCodeModele,
            this.bColumnLibModele,
            this.bColumnNomMembre,
            this.bColumnPrenomMembre});
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(9, 19);
            this.browse1.Name = "browse1";
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(402, 153);
            this.browse1.SqlAddOrder = "u.date_rating";
            this.browse1.SqlAddTable = "si_userrating AS u LEFT JOIN modele AS m ON (m.no_modele = u.no_modele) LEFT JOIN" +
                " membre AS b ON (b.no_membre = u.no_membre)";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "u.no_si_userrating";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "iCatalog.UserComment, iCatalog";
            this.browse1.EventModification += new Listes.EventData(this.browse1_EventModification);
            this.browse1.EventCreation += new Listes.EventData(this.browse1_EventCreation);
            // 
            // bColumnDate
            // 
            this.bColumnDate.ChampSQL = "u.date_rating";
            this.bColumnDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ColForeColor = System.Drawing.Color.Black;
            this.bColumnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnDate.IconPackImg = null;
            this.bColumnDate.ListView = this.browse1;
            this.bColumnDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnDate.Text = "Date";
            this.bColumnDate.Width = 60;
            // 
            // bColumnLibelle
            // 
            this.bColumnLibelle.ChampSQL = "u.libelle";
            this.bColumnLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColumnLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnLibelle.IconPackImg = null;
            this.bColumnLibelle.ListView = this.browse1;
            this.bColumnLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLibelle.Text = "Libellé";
            this.bColumnLibelle.Width = 90;
            // 
            // bColumnNote
            // 
            this.bColumnNote.ChampSQL = "u.rate";
            this.bColumnNote.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNote.ColForeColor = System.Drawing.Color.Black;
            this.bColumnNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnNote.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColumnNote.IconPackImg = null;
            this.bColumnNote.ListView = this.browse1;
            this.bColumnNote.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnNote.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNote.Text = "Note";
            this.bColumnNote.Width = 40;
            // 
            // bColumnAvis
            // 
            this.bColumnAvis.ChampSQL = "u.avis";
            this.bColumnAvis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnAvis.ColForeColor = System.Drawing.Color.Black;
            this.bColumnAvis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnAvis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnAvis.IconPackImg = null;
            this.bColumnAvis.ListView = this.browse1;
            this.bColumnAvis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnAvis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnAvis.Text = "Avis";
            this.bColumnAvis.Width = 150;
            // 
            // bColumnCodeModele
            // 
            this.bColumnCodeModele.ChampSQL = "m.code_modele";
            this.bColumnCodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeModele.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCodeModele.IconPackImg = null;
            this.bColumnCodeModele.ListView = this.browse1;
            this.bColumnCodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCodeModele.Text = "Code modèle";
            this.bColumnCodeModele.Width = 90;
            // 
            // bColumnLibModele
            // 
            this.bColumnLibModele.ChampSQL = "m.libelle";
            this.bColumnLibModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLibModele.ColForeColor = System.Drawing.Color.Black;
            this.bColumnLibModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLibModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnLibModele.IconPackImg = null;
            this.bColumnLibModele.ListView = this.browse1;
            this.bColumnLibModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnLibModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnLibModele.Text = "Libellé modèle";
            this.bColumnLibModele.Width = 90;
            // 
            // bColumnNomMembre
            // 
            this.bColumnNomMembre.ChampSQL = "b.nom";
            this.bColumnNomMembre.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNomMembre.ColForeColor = System.Drawing.Color.Black;
            this.bColumnNomMembre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNomMembre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnNomMembre.IconPackImg = null;
            this.bColumnNomMembre.ListView = this.browse1;
            this.bColumnNomMembre.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnNomMembre.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNomMembre.Text = "Nom utilisateur";
            this.bColumnNomMembre.Width = 90;
            // 
            // bColumnPrenomMembre
            // 
            this.bColumnPrenomMembre.ChampSQL = "b.prenom";
            this.bColumnPrenomMembre.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnPrenomMembre.ColForeColor = System.Drawing.Color.Black;
            this.bColumnPrenomMembre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnPrenomMembre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnPrenomMembre.IconPackImg = null;
            this.bColumnPrenomMembre.ListView = this.browse1;
            this.bColumnPrenomMembre.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnPrenomMembre.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnPrenomMembre.Text = "Prenom utilisateur";
            this.bColumnPrenomMembre.Width = 90;
            // 
            // Modele
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vGroupBoxUserRating);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.avRechFileSite);
            this.Controls.Add(this.vGroupBoxSI);
            this.Name = "Modele";
            this.Size = new System.Drawing.Size(434, 544);
            this.Titre = "Informations Internet";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBoxSI.ResumeLayout(false);
            this.vGroupBoxSI.PerformLayout();
            this.vGroupBoxUserRating.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VGroupBox vGroupBoxSI;
        private RenraLix.AvRechFile avRechFileSite;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private LienSGBDM.UIs.FileSchema fileSchema1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTextBox vTextBoxDescription;
        private MelnoBex.VGroupBox vGroupBoxUserRating;
        private Browse.Browse browse1;
        private MelnoBex.Templates.VButtonTemplate vButtonDelete;
        private MelnoBex.Templates.VButtonTemplate vButtonModify;
        private MelnoBex.Templates.VButtonTemplate vButtonCreate;
        private Browse.BrowseColumnHeader bColumnCodeModele;
        private Browse.BrowseColumnHeader bColumnLibModele;
        private Browse.BrowseColumnHeader bColumnNomMembre;
        private Browse.BrowseColumnHeader bColumnPrenomMembre;
        private Browse.BrowseColumnHeader bColumnDate;
        private Browse.BrowseColumnHeader bColumnLibelle;
        private Browse.BrowseColumnHeader bColumnNote;
        private Browse.BrowseColumnHeader bColumnAvis;
        private MelnoBex.VLabel vLabel2;
        private LanveTo.AvNotation avNotation1;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel4;
    }
}
