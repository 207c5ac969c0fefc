namespace Echeancier
{
	partial class SaisieEcheancier
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieEcheancier));
			this.avRechFileFournisseur = new RenraLix.AvRechFile();
			this.avRechFileSociete = new RenraLix.AvRechFile();
			this.avRechFileMagasin = new RenraLix.AvRechFile();
			this.vLabelFournisseur = new MelnoBex.VLabel();
			this.vRadioButtonSociete = new MelnoBex.VRadioButton();
			this.vRadioButtonMagasin = new MelnoBex.VRadioButton();
			this.vLabelNumFacture = new MelnoBex.VLabel();
			this.vTextBoxNumFacture = new MelnoBex.VTextBox();
			this.vLabelDateFacture = new MelnoBex.VLabel();
			this.avDateFacture = new ObnoTor.AvDate();
			this.vLabelMontantHT = new MelnoBex.VLabel();
			this.vLabelFrais = new MelnoBex.VLabel();
			this.vNumericUpDownMontantHT = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vNumericUpDownFrais = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vGroupBoxInfosEcheance = new MelnoBex.VGroupBox();
			this.browseBonsReception = new Browse.Browse();
			this.bColCollection = new Browse.BrowseColumnHeader();
			this.bColCodeEntete = new Browse.BrowseColumnHeader();
			this.bColQuantite = new Browse.BrowseColumnHeader();
			this.bColPAHT = new Browse.BrowseColumnHeader();
			this.bColFrais = new Browse.BrowseColumnHeader();
			this.bColLibelle = new Browse.BrowseColumnHeader();
			this.bColCollectionCde = new Browse.BrowseColumnHeader();
			this.browseBonsCde = new Browse.Browse();
			this.bColCodeEnteteCde = new Browse.BrowseColumnHeader();
			this.bColQuantiteCde = new Browse.BrowseColumnHeader();
			this.bColPAHTCde = new Browse.BrowseColumnHeader();
			this.bColLibelleCde = new Browse.BrowseColumnHeader();
			this.vGroupBoxBonsReception = new MelnoBex.VGroupBox();
			this.vButtonAjouterBonRec = new MelnoBex.VButton();
			this.vButtonSupprimerBonRec = new MelnoBex.Templates.VButtonTemplate();
			this.vTabControlEcheancier = new MelnoBex.VTabControl();
			this.vTabPageInfos = new MelnoBex.VTabPage();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vGroupBoxBonsCde = new MelnoBex.VGroupBox();
			this.vButtonAddBonCde = new MelnoBex.VButton();
			this.vButtonDelCde = new MelnoBex.Templates.VButtonTemplate();
			this.vGroupBoxPaiements = new MelnoBex.VGroupBox();
			this.schemaNumericUpDownMontantTTC = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabel1 = new MelnoBex.VLabel();
			this.schemaNumericUpDownAvoir = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabelAvoir = new MelnoBex.VLabel();
			this.vCheckBoxTTC = new MelnoBex.VCheckBox();
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vRadioButtonEnQuatreFois = new MelnoBex.VRadioButton();
			this.vRadioButtonEnTroisFois = new MelnoBex.VRadioButton();
			this.vRadioButtonEnDeuxFois = new MelnoBex.VRadioButton();
			this.vRadioButtonEnUneFois = new MelnoBex.VRadioButton();
			this.vTabPageEcheances = new MelnoBex.VTabPage();
			this.avRechFileTypeReglEcheancier = new RenraLix.AvRechFile();
			this.avComboBoxEnumTypeMontant = new MelnoBex.AvComboBoxEnum();
			this.vNumericUpDownMontant = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.fileLigEch = new LienSGBDM.UIs.FileSchema(this.components);
			this.vLabelMontant = new MelnoBex.VLabel();
			this.avComboBoxEnumStatutRegl = new MelnoBex.AvComboBoxEnum();
			this.vLabelStatutReglement = new MelnoBex.VLabel();
			this.vLabelModeReglement = new MelnoBex.VLabel();
			this.avDatePaiement = new ObnoTor.AvDate();
			this.avComboBoxEnumDelaiEcheance = new MelnoBex.AvComboBoxEnum();
			this.vLabelPaiement = new MelnoBex.VLabel();
			this.avComboBoxEnumDatePaiement = new MelnoBex.AvComboBoxEnum();
			this.listeEcheances = new Listes.ListeAvecBouton();
			this.bColEcheanceDate = new Listes.BColumnHeader();
			this.bColEcheanceMontant = new Listes.BColumnHeader();
			this.bColEcheanceModeRegl = new Listes.BColumnHeader();
			this.bColEcheanceStatut = new Listes.BColumnHeader();
			this.schemaNumericUpDownMontantTotal = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabelMontantTotal = new MelnoBex.VLabel();
			this.vGroupBoxInfosEcheance.SuspendLayout();
			this.vGroupBoxBonsReception.SuspendLayout();
			this.vTabControlEcheancier.SuspendLayout();
			this.vTabPageInfos.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vGroupBoxBonsCde.SuspendLayout();
			this.vGroupBoxPaiements.SuspendLayout();
			this.vTabPageEcheances.SuspendLayout();
			this.SuspendLayout();
			// 
			// avRechFileFournisseur
			// 
			this.avRechFileFournisseur.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileFournisseur.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileFournisseur.IgnoreRef = "";
			this.avRechFileFournisseur.Location = new System.Drawing.Point(77, 23);
			this.avRechFileFournisseur.Name = "avRechFileFournisseur";
			this.avRechFileFournisseur.PreActiveRechereche = false;
			this.avRechFileFournisseur.Size = new System.Drawing.Size(183, 21);
			this.avRechFileFournisseur.TabIndex = 1;
			this.avRechFileFournisseur.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
			this.avRechFileFournisseur.Titre = "";
			this.avRechFileFournisseur.DataValidated += new System.EventHandler(this.avRechFileFournisseur_DataValidated);
			// 
			// avRechFileSociete
			// 
			this.avRechFileSociete.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileSociete.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileSociete.IgnoreRef = "";
			this.avRechFileSociete.Location = new System.Drawing.Point(77, 50);
			this.avRechFileSociete.Name = "avRechFileSociete";
			this.avRechFileSociete.PreActiveRechereche = false;
			this.avRechFileSociete.Size = new System.Drawing.Size(183, 21);
			this.avRechFileSociete.TabIndex = 3;
			this.avRechFileSociete.TableToUse = RenraLix.AvRechFile.table.Societe;
			this.avRechFileSociete.Titre = "";
			this.avRechFileSociete.DataValidated += new System.EventHandler(this.avRechFileSociete_DataValidated);
			// 
			// avRechFileMagasin
			// 
			this.avRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileMagasin.Enabled = false;
			this.avRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileMagasin.IgnoreRef = "";
			this.avRechFileMagasin.Location = new System.Drawing.Point(77, 77);
			this.avRechFileMagasin.Name = "avRechFileMagasin";
			this.avRechFileMagasin.PreActiveRechereche = false;
			this.avRechFileMagasin.Size = new System.Drawing.Size(183, 21);
			this.avRechFileMagasin.TabIndex = 5;
			this.avRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avRechFileMagasin.Titre = "";
			this.avRechFileMagasin.DataValidated += new System.EventHandler(this.avRechFileMagasin_DataValidated);
			// 
			// vLabelFournisseur
			// 
			this.vLabelFournisseur.AutoSize = true;
			this.vLabelFournisseur.BackColor = System.Drawing.Color.Transparent;
			this.vLabelFournisseur.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelFournisseur.Location = new System.Drawing.Point(6, 27);
			this.vLabelFournisseur.Name = "vLabelFournisseur";
			this.vLabelFournisseur.Size = new System.Drawing.Size(61, 13);
			this.vLabelFournisseur.TabIndex = 0;
			this.vLabelFournisseur.Text = "&Fournisseur";
			// 
			// vRadioButtonSociete
			// 
			this.vRadioButtonSociete.AutoSize = true;
			this.vRadioButtonSociete.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButtonSociete.Checked = true;
			this.vRadioButtonSociete.Location = new System.Drawing.Point(6, 52);
			this.vRadioButtonSociete.Name = "vRadioButtonSociete";
			this.vRadioButtonSociete.Size = new System.Drawing.Size(61, 17);
			this.vRadioButtonSociete.TabIndex = 2;
			this.vRadioButtonSociete.TabStop = true;
			this.vRadioButtonSociete.Text = "&Société";
			this.vRadioButtonSociete.UseVisualStyleBackColor = true;
			this.vRadioButtonSociete.CheckedChanged += new System.EventHandler(this.vRadioButtonSociete_CheckedChanged);
			// 
			// vRadioButtonMagasin
			// 
			this.vRadioButtonMagasin.AutoSize = true;
			this.vRadioButtonMagasin.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButtonMagasin.Location = new System.Drawing.Point(6, 79);
			this.vRadioButtonMagasin.Name = "vRadioButtonMagasin";
			this.vRadioButtonMagasin.Size = new System.Drawing.Size(65, 17);
			this.vRadioButtonMagasin.TabIndex = 4;
			this.vRadioButtonMagasin.Text = "&Magasin";
			this.vRadioButtonMagasin.UseVisualStyleBackColor = true;
			this.vRadioButtonMagasin.CheckedChanged += new System.EventHandler(this.vRadioButtonMagasin_CheckedChanged);
			// 
			// vLabelNumFacture
			// 
			this.vLabelNumFacture.AutoSize = true;
			this.vLabelNumFacture.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNumFacture.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNumFacture.Location = new System.Drawing.Point(3, 119);
			this.vLabelNumFacture.Name = "vLabelNumFacture";
			this.vLabelNumFacture.Size = new System.Drawing.Size(95, 13);
			this.vLabelNumFacture.TabIndex = 6;
			this.vLabelNumFacture.Text = "Numéro de facture";
			// 
			// vTextBoxNumFacture
			// 
			this.vTextBoxNumFacture.ForceColor = false;
			this.vTextBoxNumFacture.Location = new System.Drawing.Point(6, 136);
			this.vTextBoxNumFacture.Name = "vTextBoxNumFacture";
			this.vTextBoxNumFacture.Size = new System.Drawing.Size(133, 20);
			this.vTextBoxNumFacture.TabIndex = 7;
			// 
			// vLabelDateFacture
			// 
			this.vLabelDateFacture.AutoSize = true;
			this.vLabelDateFacture.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDateFacture.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDateFacture.Location = new System.Drawing.Point(149, 119);
			this.vLabelDateFacture.Name = "vLabelDateFacture";
			this.vLabelDateFacture.Size = new System.Drawing.Size(81, 13);
			this.vLabelDateFacture.TabIndex = 8;
			this.vLabelDateFacture.Text = "Date de facture";
			// 
			// avDateFacture
			// 
			this.avDateFacture.BackColor = System.Drawing.SystemColors.Control;
			this.avDateFacture.DateMin = null;
			this.avDateFacture.Location = new System.Drawing.Point(152, 136);
			this.avDateFacture.Name = "avDateFacture";
			this.avDateFacture.Size = new System.Drawing.Size(108, 21);
			this.avDateFacture.TabIndex = 9;
			this.avDateFacture.DataChanged += new System.EventHandler(this.avDateFacture_DataChanged);
			// 
			// vLabelMontantHT
			// 
			this.vLabelMontantHT.AutoSize = true;
			this.vLabelMontantHT.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMontantHT.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMontantHT.Location = new System.Drawing.Point(226, 21);
			this.vLabelMontantHT.Name = "vLabelMontantHT";
			this.vLabelMontantHT.Size = new System.Drawing.Size(92, 13);
			this.vLabelMontantHT.TabIndex = 10;
			this.vLabelMontantHT.Text = "Montant hors taxe";
			// 
			// vLabelFrais
			// 
			this.vLabelFrais.AutoSize = true;
			this.vLabelFrais.BackColor = System.Drawing.Color.Transparent;
			this.vLabelFrais.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelFrais.Location = new System.Drawing.Point(328, 97);
			this.vLabelFrais.Name = "vLabelFrais";
			this.vLabelFrais.Size = new System.Drawing.Size(29, 13);
			this.vLabelFrais.TabIndex = 12;
			this.vLabelFrais.Text = "Frais";
			// 
			// vNumericUpDownMontantHT
			// 
			this.vNumericUpDownMontantHT.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDownMontantHT.Champs = "montant";
			this.vNumericUpDownMontantHT.Enabled = false;
			this.vNumericUpDownMontantHT.FileSchema = this.TableSchema;
			this.vNumericUpDownMontantHT.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDownMontantHT.Location = new System.Drawing.Point(322, 18);
			this.vNumericUpDownMontantHT.Name = "vNumericUpDownMontantHT";
			this.vNumericUpDownMontantHT.Size = new System.Drawing.Size(104, 21);
			this.vNumericUpDownMontantHT.TabIndex = 11;
			this.vNumericUpDownMontantHT.DataChanged += new System.EventHandler(this.vNumericUpDownMontantHT_DataChanged);
			// 
			// vNumericUpDownFrais
			// 
			this.vNumericUpDownFrais.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDownFrais.Champs = "frais";
			this.vNumericUpDownFrais.FileSchema = this.TableSchema;
			this.vNumericUpDownFrais.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDownFrais.Location = new System.Drawing.Point(330, 113);
			this.vNumericUpDownFrais.Name = "vNumericUpDownFrais";
			this.vNumericUpDownFrais.Size = new System.Drawing.Size(96, 21);
			this.vNumericUpDownFrais.TabIndex = 13;
			this.vNumericUpDownFrais.Validated += new System.EventHandler(this.vNumericUpDownFrais_Validated);
			this.vNumericUpDownFrais.DataChanged += new System.EventHandler(this.vNumericUpDownFrais_DataChanged);
			// 
			// vGroupBoxInfosEcheance
			// 
			this.vGroupBoxInfosEcheance.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxInfosEcheance.Controls.Add(this.vLabelFournisseur);
			this.vGroupBoxInfosEcheance.Controls.Add(this.avRechFileFournisseur);
			this.vGroupBoxInfosEcheance.Controls.Add(this.avRechFileSociete);
			this.vGroupBoxInfosEcheance.Controls.Add(this.avRechFileMagasin);
			this.vGroupBoxInfosEcheance.Controls.Add(this.vRadioButtonSociete);
			this.vGroupBoxInfosEcheance.Controls.Add(this.avDateFacture);
			this.vGroupBoxInfosEcheance.Controls.Add(this.vRadioButtonMagasin);
			this.vGroupBoxInfosEcheance.Controls.Add(this.vLabelDateFacture);
			this.vGroupBoxInfosEcheance.Controls.Add(this.vLabelNumFacture);
			this.vGroupBoxInfosEcheance.Controls.Add(this.vTextBoxNumFacture);
			this.vGroupBoxInfosEcheance.Location = new System.Drawing.Point(3, 3);
			this.vGroupBoxInfosEcheance.Name = "vGroupBoxInfosEcheance";
			this.vGroupBoxInfosEcheance.Size = new System.Drawing.Size(266, 169);
			this.vGroupBoxInfosEcheance.TabIndex = 0;
			this.vGroupBoxInfosEcheance.TabStop = false;
			this.vGroupBoxInfosEcheance.Text = "Informations";
			// 
			// browseBonsReception
			// 
			this.browseBonsReception.ActiveLecture = false;
			this.browseBonsReception.AllowDrop = true;
			this.browseBonsReception.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browseBonsReception.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browseBonsReception.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseBonsReception.BCreer = null;
			this.browseBonsReception.BLien = null;
			this.browseBonsReception.BModifier = null;
			this.browseBonsReception.BSelect = null;
			this.browseBonsReception.BSupprimer = null;
			this.browseBonsReception.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseBonsReception.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseBonsReception.ColorGrille = System.Drawing.Color.LightGray;
			this.browseBonsReception.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
			this.browseBonsReception.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseBonsReception.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
			this.browseBonsReception.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseBonsReception.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCollection,
            this.bColCodeEntete,
            this.bColQuantite,
            this.bColPAHT,
            this.bColFrais,
            this.bColLibelle});
			this.browseBonsReception.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseBonsReception.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseBonsReception.LinkedTabForms = null;
			this.browseBonsReception.Location = new System.Drawing.Point(6, 19);
			this.browseBonsReception.Name = "browseBonsReception";
			this.browseBonsReception.SelectNiveauTree = 0;
			this.browseBonsReception.Size = new System.Drawing.Size(693, 82);
			this.browseBonsReception.SqlAddColSelect = "e.no_magasin, mag.no_societe";
			this.browseBonsReception.SqlAddTable = resources.GetString("browseBonsReception.SqlAddTable");
			this.browseBonsReception.SqlAddWhereAvancer = "";
			this.browseBonsReception.SqlChampDeReference = "e.no_entmvt";
			this.browseBonsReception.SqlHavingFiltre = "";
			this.browseBonsReception.SQLLien = "";
			this.browseBonsReception.SupportLocalization = false;
			this.browseBonsReception.TabIndex = 0;
			this.browseBonsReception.TailleHeader = 20;
			this.browseBonsReception.Tailleligne = 18;
			this.browseBonsReception.TailleSupHeader = 20;
			this.browseBonsReception.Text = "browse1";
			this.browseBonsReception.TreeColumn = null;
			this.browseBonsReception.TypeFormSaisie = "";
			this.browseBonsReception.EventAvantGesliste += new System.EventHandler(this.browseBonsReception_EventAvantGesliste);
			this.browseBonsReception.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseBonsReception_SelectedIndexChanged);
			// 
			// bColCollection
			// 
			this.bColCollection.ChampSQL = "c.libelle";
			this.bColCollection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollection.ColForeColor = System.Drawing.Color.Black;
			this.bColCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollection.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCollection.IconPackImg = null;
			this.bColCollection.ImageIndex = 0;
			this.bColCollection.ListView = this.browseBonsReception;
			this.bColCollection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCollection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollection.Text = "Collection";
			this.bColCollection.Width = 75;
			// 
			// bColCodeEntete
			// 
			this.bColCodeEntete.ChampSQL = "e.code_entete";
			this.bColCodeEntete.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCodeEntete.ColForeColor = System.Drawing.Color.Black;
			this.bColCodeEntete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCodeEntete.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCodeEntete.IconPackImg = null;
			this.bColCodeEntete.ImageIndex = 0;
			this.bColCodeEntete.ListView = this.browseBonsReception;
			this.bColCodeEntete.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCodeEntete.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCodeEntete.Text = "N° de livraison";
			this.bColCodeEntete.Width = 75;
			// 
			// bColQuantite
			// 
			this.bColQuantite.ChampSQL = "e.qt_liv";
			this.bColQuantite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColQuantite.ColForeColor = System.Drawing.Color.Black;
			this.bColQuantite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColQuantite.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColQuantite.FormatChamp = Listes.ColumnCasing.Numeric;
			this.bColQuantite.IconPackImg = null;
			this.bColQuantite.ListView = this.browseBonsReception;
			this.bColQuantite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColQuantite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColQuantite.Text = "Quantité";
			this.bColQuantite.Width = 60;
			// 
			// bColPAHT
			// 
			this.bColPAHT.ChampSQL = "e.pa";
			this.bColPAHT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPAHT.ColForeColor = System.Drawing.Color.Black;
			this.bColPAHT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPAHT.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColPAHT.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bColPAHT.IconPackImg = null;
			this.bColPAHT.ListView = this.browseBonsReception;
			this.bColPAHT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColPAHT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPAHT.Text = "Prix d\'achat HT";
			this.bColPAHT.Width = 75;
			// 
			// bColFrais
			// 
			this.bColFrais.ChampSQL = "e.frais";
			this.bColFrais.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColFrais.ColForeColor = System.Drawing.Color.Black;
			this.bColFrais.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColFrais.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColFrais.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bColFrais.IconPackImg = null;
			this.bColFrais.ListView = this.browseBonsReception;
			this.bColFrais.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColFrais.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColFrais.Text = "Frais";
			this.bColFrais.Width = 55;
			// 
			// bColLibelle
			// 
			this.bColLibelle.ChampSQL = "e.libelle";
			this.bColLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelle.ColForeColor = System.Drawing.Color.Black;
			this.bColLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColLibelle.IconPackImg = null;
			this.bColLibelle.ListView = this.browseBonsReception;
			this.bColLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelle.Text = "Libellé";
			this.bColLibelle.Width = 120;
			// 
			// bColCollectionCde
			// 
			this.bColCollectionCde.ChampSQL = "c.libelle";
			this.bColCollectionCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollectionCde.ColForeColor = System.Drawing.Color.Black;
			this.bColCollectionCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollectionCde.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCollectionCde.IconPackImg = null;
			this.bColCollectionCde.ImageIndex = 0;
			this.bColCollectionCde.ListView = this.browseBonsCde;
			this.bColCollectionCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCollectionCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollectionCde.Text = "Collection";
			this.bColCollectionCde.Width = 75;
			// 
			// browseBonsCde
			// 
			this.browseBonsCde.ActiveLecture = false;
			this.browseBonsCde.AllowDrop = true;
			this.browseBonsCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browseBonsCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browseBonsCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseBonsCde.BCreer = null;
			this.browseBonsCde.BLien = null;
			this.browseBonsCde.BModifier = null;
			this.browseBonsCde.BSelect = null;
			this.browseBonsCde.BSupprimer = null;
			this.browseBonsCde.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseBonsCde.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseBonsCde.ColorGrille = System.Drawing.Color.LightGray;
			this.browseBonsCde.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
			this.browseBonsCde.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseBonsCde.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
			this.browseBonsCde.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseBonsCde.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCollectionCde,
            this.bColCodeEnteteCde,
            this.bColQuantiteCde,
            this.bColPAHTCde,
            this.bColLibelleCde});
			this.browseBonsCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseBonsCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseBonsCde.LinkedTabForms = null;
			this.browseBonsCde.Location = new System.Drawing.Point(6, 19);
			this.browseBonsCde.Name = "browseBonsCde";
			this.browseBonsCde.SelectNiveauTree = 0;
			this.browseBonsCde.Size = new System.Drawing.Size(693, 78);
			this.browseBonsCde.SqlAddColSelect = "e.no_magasin, mag.no_societe";
			this.browseBonsCde.SqlAddTable = resources.GetString("browseBonsCde.SqlAddTable");
			this.browseBonsCde.SqlAddWhereAvancer = "";
			this.browseBonsCde.SqlChampDeReference = "e.no_entcde";
			this.browseBonsCde.SqlHavingFiltre = "";
			this.browseBonsCde.SQLLien = "";
			this.browseBonsCde.SupportLocalization = false;
			this.browseBonsCde.TabIndex = 0;
			this.browseBonsCde.TailleHeader = 20;
			this.browseBonsCde.Tailleligne = 18;
			this.browseBonsCde.TailleSupHeader = 20;
			this.browseBonsCde.Text = "browse1";
			this.browseBonsCde.TreeColumn = null;
			this.browseBonsCde.TypeFormSaisie = "";
			this.browseBonsCde.EventAvantGesliste += new System.EventHandler(this.browseBonsCde_EventAvantGesliste);
			this.browseBonsCde.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseBonsCde_SelectedIndexChanged);
			// 
			// bColCodeEnteteCde
			// 
			this.bColCodeEnteteCde.ChampSQL = "e.code_ent";
			this.bColCodeEnteteCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCodeEnteteCde.ColForeColor = System.Drawing.Color.Black;
			this.bColCodeEnteteCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCodeEnteteCde.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCodeEnteteCde.IconPackImg = null;
			this.bColCodeEnteteCde.ImageIndex = 0;
			this.bColCodeEnteteCde.ListView = this.browseBonsCde;
			this.bColCodeEnteteCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCodeEnteteCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCodeEnteteCde.Text = "N° de commande";
			this.bColCodeEnteteCde.Width = 75;
			// 
			// bColQuantiteCde
			// 
			this.bColQuantiteCde.ChampSQL = "e.qt_liv";
			this.bColQuantiteCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColQuantiteCde.ColForeColor = System.Drawing.Color.Black;
			this.bColQuantiteCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColQuantiteCde.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColQuantiteCde.FormatChamp = Listes.ColumnCasing.Numeric;
			this.bColQuantiteCde.IconPackImg = null;
			this.bColQuantiteCde.ListView = this.browseBonsCde;
			this.bColQuantiteCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColQuantiteCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColQuantiteCde.Text = "Quantité";
			this.bColQuantiteCde.Width = 60;
			// 
			// bColPAHTCde
			// 
			this.bColPAHTCde.ChampSQL = "e.pa - e.patheo_ann";
			this.bColPAHTCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPAHTCde.ColForeColor = System.Drawing.Color.Black;
			this.bColPAHTCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPAHTCde.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColPAHTCde.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bColPAHTCde.IconPackImg = null;
			this.bColPAHTCde.ListView = this.browseBonsCde;
			this.bColPAHTCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColPAHTCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPAHTCde.Text = "Prix d\'achat HT";
			this.bColPAHTCde.Width = 75;
			// 
			// bColLibelleCde
			// 
			this.bColLibelleCde.ChampSQL = "e.libelle";
			this.bColLibelleCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelleCde.ColForeColor = System.Drawing.Color.Black;
			this.bColLibelleCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelleCde.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColLibelleCde.IconPackImg = null;
			this.bColLibelleCde.ListView = this.browseBonsCde;
			this.bColLibelleCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColLibelleCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelleCde.Text = "Libellé";
			this.bColLibelleCde.Width = 120;
			// 
			// vGroupBoxBonsReception
			// 
			this.vGroupBoxBonsReception.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxBonsReception.Controls.Add(this.vButtonAjouterBonRec);
			this.vGroupBoxBonsReception.Controls.Add(this.vButtonSupprimerBonRec);
			this.vGroupBoxBonsReception.Controls.Add(this.browseBonsReception);
			this.vGroupBoxBonsReception.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupBoxBonsReception.Location = new System.Drawing.Point(0, 0);
			this.vGroupBoxBonsReception.Name = "vGroupBoxBonsReception";
			this.vGroupBoxBonsReception.Size = new System.Drawing.Size(705, 136);
			this.vGroupBoxBonsReception.TabIndex = 2;
			this.vGroupBoxBonsReception.TabStop = false;
			this.vGroupBoxBonsReception.Text = "Bons de réception";
			// 
			// vButtonAjouterBonRec
			// 
			this.vButtonAjouterBonRec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonAjouterBonRec.Enabled = false;
			this.vButtonAjouterBonRec.IconSize = 32;
			this.vButtonAjouterBonRec.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonAjouterBonRec.ImageFromIconPack = "Modifier";
			this.vButtonAjouterBonRec.Location = new System.Drawing.Point(6, 107);
			this.vButtonAjouterBonRec.MultiLineLabel = true;
			this.vButtonAjouterBonRec.Name = "vButtonAjouterBonRec";
			this.vButtonAjouterBonRec.Size = new System.Drawing.Size(75, 23);
			this.vButtonAjouterBonRec.TabIndex = 3;
			this.vButtonAjouterBonRec.Text = "A&jouter";
			this.vToolTip.SetToolTip(this.vButtonAjouterBonRec, "Ajoute un enregistrement à la liste");
			this.vButtonAjouterBonRec.UseVisualStyleBackColor = true;
			this.vButtonAjouterBonRec.Click += new System.EventHandler(this.vButtonAjouterBon_Click);
			// 
			// vButtonSupprimerBonRec
			// 
			this.vButtonSupprimerBonRec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonSupprimerBonRec.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonSupprimerBonRec.Enabled = false;
			this.vButtonSupprimerBonRec.IconSize = 32;
			this.vButtonSupprimerBonRec.Image = null;
			this.vButtonSupprimerBonRec.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonSupprimerBonRec.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimerBonRec.Location = new System.Drawing.Point(87, 107);
			this.vButtonSupprimerBonRec.MultiLineLabel = true;
			this.vButtonSupprimerBonRec.Name = "vButtonSupprimerBonRec";
			this.vButtonSupprimerBonRec.Size = new System.Drawing.Size(83, 23);
			this.vButtonSupprimerBonRec.TabIndex = 2;
			this.vButtonSupprimerBonRec.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonSupprimerBonRec, "Supprime l\'enregistrement actuellement sélectionné");
			this.vButtonSupprimerBonRec.UseVisualStyleBackColor = true;
			this.vButtonSupprimerBonRec.Click += new System.EventHandler(this.vButtonSupprimerBon_Click);
			// 
			// vTabControlEcheancier
			// 
			this.vTabControlEcheancier.Controls.Add(this.vTabPageInfos);
			this.vTabControlEcheancier.Controls.Add(this.vTabPageEcheances);
			this.vTabControlEcheancier.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControlEcheancier.Location = new System.Drawing.Point(0, 0);
			this.vTabControlEcheancier.Name = "vTabControlEcheancier";
			this.vTabControlEcheancier.SelectedIndex = 0;
			this.vTabControlEcheancier.Size = new System.Drawing.Size(719, 476);
			this.vTabControlEcheancier.TabIndex = 3;
			// 
			// vTabPageInfos
			// 
			this.vTabPageInfos.Controls.Add(this.vSplitContainer1);
			this.vTabPageInfos.Controls.Add(this.vGroupBoxPaiements);
			this.vTabPageInfos.Controls.Add(this.vGroupBoxInfosEcheance);
			this.vTabPageInfos.Location = new System.Drawing.Point(4, 22);
			this.vTabPageInfos.Name = "vTabPageInfos";
			this.vTabPageInfos.Padding = new System.Windows.Forms.Padding(3);
			this.vTabPageInfos.Size = new System.Drawing.Size(711, 450);
			this.vTabPageInfos.TabIndex = 0;
			this.vTabPageInfos.Text = "Informations générales";
			this.vTabPageInfos.UseVisualStyleBackColor = true;
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSplitContainer1.IsSplitterFixed = true;
			this.vSplitContainer1.Location = new System.Drawing.Point(3, 178);
			this.vSplitContainer1.Name = "vSplitContainer1";
			this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// vSplitContainer1.Panel1
			// 
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vGroupBoxBonsReception);
			this.vSplitContainer1.Panel1MinSize = 50;
			// 
			// vSplitContainer1.Panel2
			// 
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBoxBonsCde);
			this.vSplitContainer1.Panel2MinSize = 50;
			this.vSplitContainer1.Size = new System.Drawing.Size(705, 272);
			this.vSplitContainer1.SplitterDistance = 136;
			this.vSplitContainer1.TabIndex = 5;
			this.vSplitContainer1.TabStop = false;
			// 
			// vGroupBoxBonsCde
			// 
			this.vGroupBoxBonsCde.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxBonsCde.Controls.Add(this.vButtonAddBonCde);
			this.vGroupBoxBonsCde.Controls.Add(this.vButtonDelCde);
			this.vGroupBoxBonsCde.Controls.Add(this.browseBonsCde);
			this.vGroupBoxBonsCde.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupBoxBonsCde.Location = new System.Drawing.Point(0, 0);
			this.vGroupBoxBonsCde.Name = "vGroupBoxBonsCde";
			this.vGroupBoxBonsCde.Size = new System.Drawing.Size(705, 132);
			this.vGroupBoxBonsCde.TabIndex = 4;
			this.vGroupBoxBonsCde.TabStop = false;
			this.vGroupBoxBonsCde.Text = "Bons de commande";
			// 
			// vButtonAddBonCde
			// 
			this.vButtonAddBonCde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonAddBonCde.Enabled = false;
			this.vButtonAddBonCde.IconSize = 32;
			this.vButtonAddBonCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonAddBonCde.ImageFromIconPack = "Modifier";
			this.vButtonAddBonCde.Location = new System.Drawing.Point(6, 103);
			this.vButtonAddBonCde.MultiLineLabel = true;
			this.vButtonAddBonCde.Name = "vButtonAddBonCde";
			this.vButtonAddBonCde.Size = new System.Drawing.Size(75, 23);
			this.vButtonAddBonCde.TabIndex = 3;
			this.vButtonAddBonCde.Text = "A&jouter";
			this.vToolTip.SetToolTip(this.vButtonAddBonCde, "Ajoute un enregistrement à la liste");
			this.vButtonAddBonCde.UseVisualStyleBackColor = true;
			this.vButtonAddBonCde.Click += new System.EventHandler(this.vButtonAddCde_Click);
			// 
			// vButtonDelCde
			// 
			this.vButtonDelCde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDelCde.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDelCde.Enabled = false;
			this.vButtonDelCde.IconSize = 32;
			this.vButtonDelCde.Image = null;
			this.vButtonDelCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDelCde.ImageFromIconPack = "Supprimer";
			this.vButtonDelCde.Location = new System.Drawing.Point(87, 103);
			this.vButtonDelCde.MultiLineLabel = true;
			this.vButtonDelCde.Name = "vButtonDelCde";
			this.vButtonDelCde.Size = new System.Drawing.Size(83, 23);
			this.vButtonDelCde.TabIndex = 2;
			this.vButtonDelCde.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDelCde, "Supprime l\'enregistrement actuellement sélectionné");
			this.vButtonDelCde.UseVisualStyleBackColor = true;
			this.vButtonDelCde.Click += new System.EventHandler(this.vButtonDelCde_Click);
			// 
			// vGroupBoxPaiements
			// 
			this.vGroupBoxPaiements.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxPaiements.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxPaiements.Controls.Add(this.schemaNumericUpDownMontantTotal);
			this.vGroupBoxPaiements.Controls.Add(this.vLabelMontantTotal);
			this.vGroupBoxPaiements.Controls.Add(this.schemaNumericUpDownMontantTTC);
			this.vGroupBoxPaiements.Controls.Add(this.vLabel1);
			this.vGroupBoxPaiements.Controls.Add(this.schemaNumericUpDownAvoir);
			this.vGroupBoxPaiements.Controls.Add(this.vLabelAvoir);
			this.vGroupBoxPaiements.Controls.Add(this.vCheckBoxTTC);
			this.vGroupBoxPaiements.Controls.Add(this.vSeparator1);
			this.vGroupBoxPaiements.Controls.Add(this.vRadioButtonEnQuatreFois);
			this.vGroupBoxPaiements.Controls.Add(this.vNumericUpDownFrais);
			this.vGroupBoxPaiements.Controls.Add(this.vRadioButtonEnTroisFois);
			this.vGroupBoxPaiements.Controls.Add(this.vRadioButtonEnDeuxFois);
			this.vGroupBoxPaiements.Controls.Add(this.vNumericUpDownMontantHT);
			this.vGroupBoxPaiements.Controls.Add(this.vRadioButtonEnUneFois);
			this.vGroupBoxPaiements.Controls.Add(this.vLabelFrais);
			this.vGroupBoxPaiements.Controls.Add(this.vLabelMontantHT);
			this.vGroupBoxPaiements.Location = new System.Drawing.Point(275, 3);
			this.vGroupBoxPaiements.Name = "vGroupBoxPaiements";
			this.vGroupBoxPaiements.Size = new System.Drawing.Size(430, 169);
			this.vGroupBoxPaiements.TabIndex = 3;
			this.vGroupBoxPaiements.TabStop = false;
			this.vGroupBoxPaiements.Text = "Paiement";
			// 
			// schemaNumericUpDownMontantTTC
			// 
			this.schemaNumericUpDownMontantTTC.BackColor = System.Drawing.SystemColors.Window;
			this.schemaNumericUpDownMontantTTC.Champs = "montant";
			this.schemaNumericUpDownMontantTTC.Enabled = false;
			this.schemaNumericUpDownMontantTTC.FileSchema = this.TableSchema;
			this.schemaNumericUpDownMontantTTC.ForeColor = System.Drawing.SystemColors.WindowText;
			this.schemaNumericUpDownMontantTTC.Location = new System.Drawing.Point(322, 45);
			this.schemaNumericUpDownMontantTTC.Name = "schemaNumericUpDownMontantTTC";
			this.schemaNumericUpDownMontantTTC.Size = new System.Drawing.Size(104, 21);
			this.schemaNumericUpDownMontantTTC.TabIndex = 19;
			// 
			// vLabel1
			// 
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(226, 48);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(70, 13);
			this.vLabel1.TabIndex = 18;
			this.vLabel1.Text = "Montant TTC";
			// 
			// schemaNumericUpDownAvoir
			// 
			this.schemaNumericUpDownAvoir.BackColor = System.Drawing.SystemColors.Window;
			this.schemaNumericUpDownAvoir.Champs = "avoir";
			this.schemaNumericUpDownAvoir.FileSchema = this.TableSchema;
			this.schemaNumericUpDownAvoir.ForeColor = System.Drawing.SystemColors.WindowText;
			this.schemaNumericUpDownAvoir.Location = new System.Drawing.Point(226, 113);
			this.schemaNumericUpDownAvoir.Name = "schemaNumericUpDownAvoir";
			this.schemaNumericUpDownAvoir.Size = new System.Drawing.Size(96, 21);
			this.schemaNumericUpDownAvoir.TabIndex = 17;
			this.schemaNumericUpDownAvoir.Validated += new System.EventHandler(this.schemaNumericUpDownAvoir_Validated);
			this.schemaNumericUpDownAvoir.DataChanged += new System.EventHandler(this.schemaNumericUpDownAvoir_DataChanged);
			// 
			// vLabelAvoir
			// 
			this.vLabelAvoir.AutoSize = true;
			this.vLabelAvoir.BackColor = System.Drawing.Color.Transparent;
			this.vLabelAvoir.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelAvoir.Location = new System.Drawing.Point(223, 97);
			this.vLabelAvoir.Name = "vLabelAvoir";
			this.vLabelAvoir.Size = new System.Drawing.Size(31, 13);
			this.vLabelAvoir.TabIndex = 16;
			this.vLabelAvoir.Text = "Avoir";
			// 
			// vCheckBoxTTC
			// 
			this.vCheckBoxTTC.AutoSize = true;
			this.vCheckBoxTTC.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxTTC.ImageFromIconPack = null;
			this.vCheckBoxTTC.Location = new System.Drawing.Point(229, 73);
			this.vCheckBoxTTC.Name = "vCheckBoxTTC";
			this.vCheckBoxTTC.Size = new System.Drawing.Size(125, 17);
			this.vCheckBoxTTC.TabIndex = 15;
			this.vCheckBoxTTC.Text = "Paiement avec taxes";
			this.vCheckBoxTTC.UseVisualStyleBackColor = true;
			this.vCheckBoxTTC.CheckedChanged += new System.EventHandler(this.vCheckBoxTTC_CheckedChanged);
			// 
			// vSeparator1
			// 
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.InverseColor = true;
			this.vSeparator1.Location = new System.Drawing.Point(210, 13);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(10, 150);
			this.vSeparator1.TabIndex = 14;
			this.vSeparator1.TabStop = false;
			this.vSeparator1.VerticalSeparator = true;
			// 
			// vRadioButtonEnQuatreFois
			// 
			this.vRadioButtonEnQuatreFois.AutoSize = true;
			this.vRadioButtonEnQuatreFois.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButtonEnQuatreFois.Location = new System.Drawing.Point(6, 88);
			this.vRadioButtonEnQuatreFois.Name = "vRadioButtonEnQuatreFois";
			this.vRadioButtonEnQuatreFois.Size = new System.Drawing.Size(203, 17);
			this.vRadioButtonEnQuatreFois.TabIndex = 3;
			this.vRadioButtonEnQuatreFois.Text = "En quatre fois (réception, 30j, 60j, 90j)";
			this.vRadioButtonEnQuatreFois.UseVisualStyleBackColor = true;
			this.vRadioButtonEnQuatreFois.CheckedChanged += new System.EventHandler(this.vRadioButtonEnQuatreFois_CheckedChanged);
			// 
			// vRadioButtonEnTroisFois
			// 
			this.vRadioButtonEnTroisFois.AutoSize = true;
			this.vRadioButtonEnTroisFois.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButtonEnTroisFois.Location = new System.Drawing.Point(6, 65);
			this.vRadioButtonEnTroisFois.Name = "vRadioButtonEnTroisFois";
			this.vRadioButtonEnTroisFois.Size = new System.Drawing.Size(172, 17);
			this.vRadioButtonEnTroisFois.TabIndex = 2;
			this.vRadioButtonEnTroisFois.Text = "En trois fois (réception, 30j, 60j)";
			this.vRadioButtonEnTroisFois.UseVisualStyleBackColor = true;
			this.vRadioButtonEnTroisFois.CheckedChanged += new System.EventHandler(this.vRadioButtonEnTroisFois_CheckedChanged);
			// 
			// vRadioButtonEnDeuxFois
			// 
			this.vRadioButtonEnDeuxFois.AutoSize = true;
			this.vRadioButtonEnDeuxFois.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButtonEnDeuxFois.Location = new System.Drawing.Point(6, 42);
			this.vRadioButtonEnDeuxFois.Name = "vRadioButtonEnDeuxFois";
			this.vRadioButtonEnDeuxFois.Size = new System.Drawing.Size(156, 17);
			this.vRadioButtonEnDeuxFois.TabIndex = 1;
			this.vRadioButtonEnDeuxFois.Text = "En deux fois (réception, 30j)";
			this.vRadioButtonEnDeuxFois.UseVisualStyleBackColor = true;
			this.vRadioButtonEnDeuxFois.CheckedChanged += new System.EventHandler(this.vRadioButtonEnDeuxFois_CheckedChanged);
			// 
			// vRadioButtonEnUneFois
			// 
			this.vRadioButtonEnUneFois.AutoSize = true;
			this.vRadioButtonEnUneFois.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButtonEnUneFois.Checked = true;
			this.vRadioButtonEnUneFois.Location = new System.Drawing.Point(6, 19);
			this.vRadioButtonEnUneFois.Name = "vRadioButtonEnUneFois";
			this.vRadioButtonEnUneFois.Size = new System.Drawing.Size(120, 17);
			this.vRadioButtonEnUneFois.TabIndex = 0;
			this.vRadioButtonEnUneFois.TabStop = true;
			this.vRadioButtonEnUneFois.Text = "En une fois ou autre";
			this.vRadioButtonEnUneFois.UseVisualStyleBackColor = true;
			this.vRadioButtonEnUneFois.CheckedChanged += new System.EventHandler(this.vRadioButtonEnUneFois_CheckedChanged);
			// 
			// vTabPageEcheances
			// 
			this.vTabPageEcheances.Controls.Add(this.avRechFileTypeReglEcheancier);
			this.vTabPageEcheances.Controls.Add(this.avComboBoxEnumTypeMontant);
			this.vTabPageEcheances.Controls.Add(this.vNumericUpDownMontant);
			this.vTabPageEcheances.Controls.Add(this.vLabelMontant);
			this.vTabPageEcheances.Controls.Add(this.avComboBoxEnumStatutRegl);
			this.vTabPageEcheances.Controls.Add(this.vLabelStatutReglement);
			this.vTabPageEcheances.Controls.Add(this.vLabelModeReglement);
			this.vTabPageEcheances.Controls.Add(this.avDatePaiement);
			this.vTabPageEcheances.Controls.Add(this.avComboBoxEnumDelaiEcheance);
			this.vTabPageEcheances.Controls.Add(this.vLabelPaiement);
			this.vTabPageEcheances.Controls.Add(this.avComboBoxEnumDatePaiement);
			this.vTabPageEcheances.Controls.Add(this.listeEcheances);
			this.vTabPageEcheances.Location = new System.Drawing.Point(4, 22);
			this.vTabPageEcheances.Name = "vTabPageEcheances";
			this.vTabPageEcheances.Padding = new System.Windows.Forms.Padding(3);
			this.vTabPageEcheances.Size = new System.Drawing.Size(711, 450);
			this.vTabPageEcheances.TabIndex = 1;
			this.vTabPageEcheances.Text = "Echéances";
			this.vTabPageEcheances.UseVisualStyleBackColor = true;
			// 
			// avRechFileTypeReglEcheancier
			// 
			this.avRechFileTypeReglEcheancier.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileTypeReglEcheancier.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileTypeReglEcheancier.IgnoreRef = "";
			this.avRechFileTypeReglEcheancier.Location = new System.Drawing.Point(113, 60);
			this.avRechFileTypeReglEcheancier.Name = "avRechFileTypeReglEcheancier";
			this.avRechFileTypeReglEcheancier.PreActiveRechereche = false;
			this.avRechFileTypeReglEcheancier.Size = new System.Drawing.Size(235, 21);
			this.avRechFileTypeReglEcheancier.TabIndex = 16;
			this.avRechFileTypeReglEcheancier.TableToUse = RenraLix.AvRechFile.table.TypeReglEcheancier;
			this.avRechFileTypeReglEcheancier.Titre = "";
			this.avRechFileTypeReglEcheancier.DataValidated += new System.EventHandler(this.avRechFileTypeReglEcheancier_DataValidated);
			// 
			// avComboBoxEnumTypeMontant
			// 
			this.avComboBoxEnumTypeMontant.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avComboBoxEnumTypeMontant.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumTypeMontant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumTypeMontant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumTypeMontant.DropDownWidth = 133;
			this.avComboBoxEnumTypeMontant.Enumeration = "Echeancier.TypeMontant";
			this.avComboBoxEnumTypeMontant.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumTypeMontant.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumTypeMontant.FormattingEnabled = true;
			this.avComboBoxEnumTypeMontant.Location = new System.Drawing.Point(113, 87);
			this.avComboBoxEnumTypeMontant.Name = "avComboBoxEnumTypeMontant";
			this.avComboBoxEnumTypeMontant.Size = new System.Drawing.Size(133, 21);
			this.avComboBoxEnumTypeMontant.TabIndex = 18;
			this.avComboBoxEnumTypeMontant.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumTypeMontant_SelectedIndexChanged);
			// 
			// vNumericUpDownMontant
			// 
			this.vNumericUpDownMontant.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDownMontant.Champs = "somme";
			this.vNumericUpDownMontant.Enabled = false;
			this.vNumericUpDownMontant.FileSchema = this.fileLigEch;
			this.vNumericUpDownMontant.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDownMontant.Location = new System.Drawing.Point(252, 87);
			this.vNumericUpDownMontant.Name = "vNumericUpDownMontant";
			this.vNumericUpDownMontant.Size = new System.Drawing.Size(96, 21);
			this.vNumericUpDownMontant.TabIndex = 19;
			this.vNumericUpDownMontant.Validated += new System.EventHandler(this.vNumericUpDownMontant_Validated);
			// 
			// fileLigEch
			// 
			this.fileLigEch.Table = "ligech";
			// 
			// vLabelMontant
			// 
			this.vLabelMontant.AutoSize = true;
			this.vLabelMontant.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMontant.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMontant.Location = new System.Drawing.Point(8, 90);
			this.vLabelMontant.Name = "vLabelMontant";
			this.vLabelMontant.Size = new System.Drawing.Size(46, 13);
			this.vLabelMontant.TabIndex = 17;
			this.vLabelMontant.Text = "&Montant";
			// 
			// avComboBoxEnumStatutRegl
			// 
			this.avComboBoxEnumStatutRegl.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avComboBoxEnumStatutRegl.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumStatutRegl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumStatutRegl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumStatutRegl.DropDownWidth = 163;
			this.avComboBoxEnumStatutRegl.Enumeration = "RepCommon.StatutEcheance";
			this.avComboBoxEnumStatutRegl.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumStatutRegl.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumStatutRegl.FormattingEnabled = true;
			this.avComboBoxEnumStatutRegl.Location = new System.Drawing.Point(111, 115);
			this.avComboBoxEnumStatutRegl.Name = "avComboBoxEnumStatutRegl";
			this.avComboBoxEnumStatutRegl.Size = new System.Drawing.Size(235, 21);
			this.avComboBoxEnumStatutRegl.TabIndex = 21;
			this.avComboBoxEnumStatutRegl.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumStatutRegl_SelectedIndexChanged);
			// 
			// vLabelStatutReglement
			// 
			this.vLabelStatutReglement.AutoSize = true;
			this.vLabelStatutReglement.BackColor = System.Drawing.Color.Transparent;
			this.vLabelStatutReglement.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelStatutReglement.Location = new System.Drawing.Point(6, 118);
			this.vLabelStatutReglement.Name = "vLabelStatutReglement";
			this.vLabelStatutReglement.Size = new System.Drawing.Size(99, 13);
			this.vLabelStatutReglement.TabIndex = 20;
			this.vLabelStatutReglement.Text = "&Statut du réglement";
			// 
			// vLabelModeReglement
			// 
			this.vLabelModeReglement.AutoSize = true;
			this.vLabelModeReglement.BackColor = System.Drawing.Color.Transparent;
			this.vLabelModeReglement.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelModeReglement.Location = new System.Drawing.Point(8, 63);
			this.vLabelModeReglement.Name = "vLabelModeReglement";
			this.vLabelModeReglement.Size = new System.Drawing.Size(98, 13);
			this.vLabelModeReglement.TabIndex = 15;
			this.vLabelModeReglement.Text = "Mode de &réglement";
			// 
			// avDatePaiement
			// 
			this.avDatePaiement.BackColor = System.Drawing.SystemColors.Control;
			this.avDatePaiement.DateMin = null;
			this.avDatePaiement.Enabled = false;
			this.avDatePaiement.Location = new System.Drawing.Point(250, 33);
			this.avDatePaiement.Name = "avDatePaiement";
			this.avDatePaiement.Size = new System.Drawing.Size(98, 21);
			this.avDatePaiement.TabIndex = 14;
			this.avDatePaiement.DataChanged += new System.EventHandler(this.avDatePaiement_DataChanged);
			// 
			// avComboBoxEnumDelaiEcheance
			// 
			this.avComboBoxEnumDelaiEcheance.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avComboBoxEnumDelaiEcheance.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumDelaiEcheance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumDelaiEcheance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumDelaiEcheance.DropDownWidth = 107;
			this.avComboBoxEnumDelaiEcheance.Enumeration = "Echeancier.DelaiPaiement";
			this.avComboBoxEnumDelaiEcheance.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumDelaiEcheance.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumDelaiEcheance.FormattingEnabled = true;
			this.avComboBoxEnumDelaiEcheance.Location = new System.Drawing.Point(113, 33);
			this.avComboBoxEnumDelaiEcheance.Name = "avComboBoxEnumDelaiEcheance";
			this.avComboBoxEnumDelaiEcheance.Size = new System.Drawing.Size(131, 21);
			this.avComboBoxEnumDelaiEcheance.TabIndex = 13;
			this.avComboBoxEnumDelaiEcheance.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumDelaiEcheance_SelectedIndexChanged);
			// 
			// vLabelPaiement
			// 
			this.vLabelPaiement.AutoSize = true;
			this.vLabelPaiement.BackColor = System.Drawing.Color.Transparent;
			this.vLabelPaiement.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelPaiement.Location = new System.Drawing.Point(8, 9);
			this.vLabelPaiement.Name = "vLabelPaiement";
			this.vLabelPaiement.Size = new System.Drawing.Size(51, 13);
			this.vLabelPaiement.TabIndex = 11;
			this.vLabelPaiement.Text = "&Paiement";
			// 
			// avComboBoxEnumDatePaiement
			// 
			this.avComboBoxEnumDatePaiement.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avComboBoxEnumDatePaiement.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumDatePaiement.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumDatePaiement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumDatePaiement.DropDownWidth = 136;
			this.avComboBoxEnumDatePaiement.Enumeration = "Echeancier.JourPaiement";
			this.avComboBoxEnumDatePaiement.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumDatePaiement.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumDatePaiement.FormattingEnabled = true;
			this.avComboBoxEnumDatePaiement.Location = new System.Drawing.Point(111, 6);
			this.avComboBoxEnumDatePaiement.Name = "avComboBoxEnumDatePaiement";
			this.avComboBoxEnumDatePaiement.Size = new System.Drawing.Size(133, 21);
			this.avComboBoxEnumDatePaiement.TabIndex = 12;
			this.avComboBoxEnumDatePaiement.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumDatePaiement_SelectedIndexChanged);
			// 
			// listeEcheances
			// 
			this.listeEcheances.ActiveLecture = false;
			this.listeEcheances.AllowDrop = true;
			this.listeEcheances.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listeEcheances.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.listeEcheances.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.listeEcheances.BCreer = null;
			this.listeEcheances.BModifier = null;
			this.listeEcheances.BSelect = null;
			this.listeEcheances.BSupprimer = null;
			this.listeEcheances.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.listeEcheances.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.listeEcheances.ColorGrille = System.Drawing.Color.LightGray;
			this.listeEcheances.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
			this.listeEcheances.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.listeEcheances.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
			this.listeEcheances.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.listeEcheances.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColEcheanceDate,
            this.bColEcheanceMontant,
            this.bColEcheanceModeRegl,
            this.bColEcheanceStatut});
			this.listeEcheances.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.listeEcheances.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.listeEcheances.Location = new System.Drawing.Point(6, 142);
			this.listeEcheances.Name = "listeEcheances";
			this.listeEcheances.SelectNiveauTree = 0;
			this.listeEcheances.Size = new System.Drawing.Size(699, 302);
			this.listeEcheances.TabIndex = 5;
			this.listeEcheances.TailleHeader = 20;
			this.listeEcheances.Tailleligne = 18;
			this.listeEcheances.TailleSupHeader = 20;
			this.listeEcheances.Text = "listeEcheances";
			this.listeEcheances.TreeColumn = null;
			this.listeEcheances.TypeFormSaisie = "";
			// 
			// bColEcheanceDate
			// 
			this.bColEcheanceDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceDate.ColForeColor = System.Drawing.Color.Black;
			this.bColEcheanceDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColEcheanceDate.FormatChamp = Listes.ColumnCasing.Date;
			this.bColEcheanceDate.IconPackImg = null;
			this.bColEcheanceDate.ImageIndex = 0;
			this.bColEcheanceDate.ListView = this.listeEcheances;
			this.bColEcheanceDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColEcheanceDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceDate.Text = "Date";
			this.bColEcheanceDate.Width = 80;
			// 
			// bColEcheanceMontant
			// 
			this.bColEcheanceMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceMontant.ColForeColor = System.Drawing.Color.Black;
			this.bColEcheanceMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceMontant.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColEcheanceMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bColEcheanceMontant.IconPackImg = null;
			this.bColEcheanceMontant.ListView = this.listeEcheances;
			this.bColEcheanceMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColEcheanceMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceMontant.Text = "Montant";
			this.bColEcheanceMontant.Width = 75;
			// 
			// bColEcheanceModeRegl
			// 
			this.bColEcheanceModeRegl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceModeRegl.ColForeColor = System.Drawing.Color.Black;
			this.bColEcheanceModeRegl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceModeRegl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColEcheanceModeRegl.IconPackImg = null;
			this.bColEcheanceModeRegl.ListView = this.listeEcheances;
			this.bColEcheanceModeRegl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColEcheanceModeRegl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceModeRegl.Text = "Mode de réglement";
			this.bColEcheanceModeRegl.Width = 80;
			// 
			// bColEcheanceStatut
			// 
			this.bColEcheanceStatut.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceStatut.ColForeColor = System.Drawing.Color.Black;
			this.bColEcheanceStatut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceStatut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColEcheanceStatut.IconPackImg = null;
			this.bColEcheanceStatut.ListView = this.listeEcheances;
			this.bColEcheanceStatut.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColEcheanceStatut.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColEcheanceStatut.Text = "Statut";
			this.bColEcheanceStatut.Width = 75;
			// 
			// schemaNumericUpDownMontantTotal
			// 
			this.schemaNumericUpDownMontantTotal.BackColor = System.Drawing.SystemColors.Window;
			this.schemaNumericUpDownMontantTotal.Champs = "montant";
			this.schemaNumericUpDownMontantTotal.Enabled = false;
			this.schemaNumericUpDownMontantTotal.FileSchema = this.TableSchema;
			this.schemaNumericUpDownMontantTotal.ForeColor = System.Drawing.SystemColors.WindowText;
			this.schemaNumericUpDownMontantTotal.Location = new System.Drawing.Point(331, 140);
			this.schemaNumericUpDownMontantTotal.Name = "schemaNumericUpDownMontantTotal";
			this.schemaNumericUpDownMontantTotal.Size = new System.Drawing.Size(95, 21);
			this.schemaNumericUpDownMontantTotal.TabIndex = 21;
			// 
			// vLabelMontantTotal
			// 
			this.vLabelMontantTotal.AutoSize = true;
			this.vLabelMontantTotal.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMontantTotal.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMontantTotal.Location = new System.Drawing.Point(226, 143);
			this.vLabelMontantTotal.Name = "vLabelMontantTotal";
			this.vLabelMontantTotal.Size = new System.Drawing.Size(84, 13);
			this.vLabelMontantTotal.TabIndex = 20;
			this.vLabelMontantTotal.Text = "Montant à payer";
			// 
			// SaisieEcheancier
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.vTabControlEcheancier);
			this.MinimumSize = new System.Drawing.Size(719, 476);
			this.Name = "SaisieEcheancier";
			this.ParentResizable = true;
			this.Size = new System.Drawing.Size(719, 476);
			this.vGroupBoxInfosEcheance.ResumeLayout(false);
			this.vGroupBoxInfosEcheance.PerformLayout();
			this.vGroupBoxBonsReception.ResumeLayout(false);
			this.vTabControlEcheancier.ResumeLayout(false);
			this.vTabPageInfos.ResumeLayout(false);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vGroupBoxBonsCde.ResumeLayout(false);
			this.vGroupBoxPaiements.ResumeLayout(false);
			this.vGroupBoxPaiements.PerformLayout();
			this.vTabPageEcheances.ResumeLayout(false);
			this.vTabPageEcheances.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private RenraLix.AvRechFile avRechFileFournisseur;
		private RenraLix.AvRechFile avRechFileSociete;
		private RenraLix.AvRechFile avRechFileMagasin;
		private MelnoBex.VLabel vLabelFournisseur;
		private MelnoBex.VRadioButton vRadioButtonSociete;
		private MelnoBex.VRadioButton vRadioButtonMagasin;
		private MelnoBex.VLabel vLabelNumFacture;
		private MelnoBex.VTextBox vTextBoxNumFacture;
		private MelnoBex.VLabel vLabelDateFacture;
		private ObnoTor.AvDate avDateFacture;
		private MelnoBex.VLabel vLabelMontantHT;
		private MelnoBex.VLabel vLabelFrais;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownMontantHT;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownFrais;
		private MelnoBex.VGroupBox vGroupBoxInfosEcheance;
		private Browse.Browse browseBonsReception;
		private Browse.BrowseColumnHeader bColCollection;
		private Browse.BrowseColumnHeader bColCodeEntete;
		private Browse.BrowseColumnHeader bColQuantite;
		private Browse.BrowseColumnHeader bColPAHT;
		private Browse.BrowseColumnHeader bColLibelle;
		private Browse.BrowseColumnHeader bColFrais;
		private Browse.Browse browseBonsCde;
		private Browse.BrowseColumnHeader bColCollectionCde;
		private Browse.BrowseColumnHeader bColCodeEnteteCde;
		private Browse.BrowseColumnHeader bColQuantiteCde;
		private Browse.BrowseColumnHeader bColPAHTCde;
		private Browse.BrowseColumnHeader bColLibelleCde;
		private MelnoBex.VGroupBox vGroupBoxBonsReception;
		private MelnoBex.Templates.VButtonTemplate vButtonSupprimerBonRec;
		private MelnoBex.VTabControl vTabControlEcheancier;
		private MelnoBex.VTabPage vTabPageInfos;
		private MelnoBex.VTabPage vTabPageEcheances;
		private MelnoBex.VGroupBox vGroupBoxPaiements;
		private MelnoBex.VRadioButton vRadioButtonEnQuatreFois;
		private MelnoBex.VRadioButton vRadioButtonEnTroisFois;
		private MelnoBex.VRadioButton vRadioButtonEnDeuxFois;
		private MelnoBex.VRadioButton vRadioButtonEnUneFois;
		private Listes.ListeAvecBouton listeEcheances;
		private Listes.BColumnHeader bColEcheanceDate;
		private Listes.BColumnHeader bColEcheanceMontant;
		private Listes.BColumnHeader bColEcheanceModeRegl;
		private Listes.BColumnHeader bColEcheanceStatut;
		private MelnoBex.VButton vButtonAjouterBonRec;
		private RenraLix.AvRechFile avRechFileTypeReglEcheancier;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumTypeMontant;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownMontant;
		private MelnoBex.VLabel vLabelMontant;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumStatutRegl;
		private MelnoBex.VLabel vLabelStatutReglement;
		private MelnoBex.VLabel vLabelModeReglement;
		private ObnoTor.AvDate avDatePaiement;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumDelaiEcheance;
		private MelnoBex.VLabel vLabelPaiement;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumDatePaiement;
		private LienSGBDM.UIs.FileSchema fileLigEch;
		private MelnoBex.VGroupBox vGroupBoxBonsCde;
		private MelnoBex.VButton vButtonAddBonCde;
		private MelnoBex.Templates.VButtonTemplate vButtonDelCde;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VCheckBox vCheckBoxTTC;
		private LienSGBDM.UIs.SchemaNumericUpDown schemaNumericUpDownAvoir;
		private MelnoBex.VLabel vLabelAvoir;
		private LienSGBDM.UIs.SchemaNumericUpDown schemaNumericUpDownMontantTTC;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VSplitContainer vSplitContainer1;
		private LienSGBDM.UIs.SchemaNumericUpDown schemaNumericUpDownMontantTotal;
		private MelnoBex.VLabel vLabelMontantTotal;

	}
}
