/*
 * Windows Forms dialog for entering barcodes into an inventory count. It shows a header (date,
 * store, label, inventory) taken from a DatasInv object, a list of the codes already entered, and
 * a scanner field with a quantity. Each accepted scan becomes an add or update instruction sent to
 * the replication service. The reply handler ApresSauvegardeCB adopts the header number returned
 * on the first save, rebuilds the list filter and reloads the list. _DatasInv, _RefCodeBarres and
 * _Valide are the state shared between the handlers. Closing the form, when a header exists,
 * starts a job that updates the header and refreshes the parent list.
 */
using ObnoTor;
using DesignProgress;
using Listes;
using LectureCodeBarres;
using static LectureCodeBarres.QueVeuxTu;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using RepClient;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TemplateObjet;
using MelnoBex;
using RenraLix;
using MelnoBex.Templates;
using GestionBase;

namespace SaisieCodeBarres.Inventaire{
	/// <summary>
	/// One barcode entry session for one inventory header. Every save and delete goes through
	/// SGBDM.SendToReplicateur, and ApresSauvegardeCB is the single place where the list and the
	/// entry fields are refreshed afterwards.
	/// </summary>
	public class SaisieInventaire : VForm{

		#region Variables locales

		private VSeparator vSeparator1;
		private VGroupBox vGroupBoxNewCB;
		private VGroupBox vGroupBoxListCB;
		private Browse.BrowseColumnHeader bColCode;
		private Browse.BrowseColumnHeader bColQteD;
		private VRetractGroup2 vRetractGroup21;
		private AvDate avDate;
		private SchemaTextBox schemaTextBoxLib;
        private AvRechFile AvRechFileMagasin;
        private VLabel vLabelMag;
		private VLabel vLabelLib;
		private VLabel vLabelDate;
		private SchemaNumericUpDown schemaNumSaisieQte;
		private VButtonTemplate vButtonBrowseModif;
		private VButtonTemplate vButtonBrowseDel;
		private Browse.Browse browseCb;
		private VLabel vLabelCB;
		private VCheckBox vCheckBoxQteAuto;
		private VLabel vLabelQte;
		private VPanel vPanelSaisieCB;
        private VButton vButtonEntSave;
        private ControlCode controlCodeBarres;
        private VButton vButtonEntModif;
        private VPanel vPanelEnteteFields;
        private VButtonTemplate vButtonFermer;
        private FileSchema fileSchemaCode;
        private VLabel vLabelInv;
        private AvRechFile AvRechFileInv;
        private Browse.BrowseColumnHeader bColumnInvDate;
        private Browse.BrowseColumnHeader bColumnInvLibelle;
        private VPanel vPanelMain;
        private Browse.BrowseColumnHeader bColCodeModele;
        private Browse.BrowseColumnHeader bColLibModele;
        private Browse.BrowseColumnHeader bColLibCritere;
        private Browse.BrowseColumnHeader bColNiv1;
        private Browse.BrowseColumnHeader bColNiv2;
        private Browse.BrowseColumnHeader bColNiv3;
        private Browse.BrowseColumnHeader bColNiv4;
        private Browse.BrowseColumnHeader bColTaille;
        private Browse.BrowseColumnHeader bColMarque;
        private Browse.BrowseColumnHeader bColRFS;
        private Browse.BrowseColumnHeader bColCat1;
        private Browse.BrowseColumnHeader bColCat2;
        private Browse.BrowseColumnHeader bColCat3;
        private Browse.BrowseColumnHeader bColCat4;


        private System.ComponentModel.IContainer components = null;

		#endregion

		// Variable membre
		private DatasInv _DatasInv = new DatasInv();
		/// <summary>
		/// Reference of the list row being edited through Modifier. Empty means the next recorded
		/// code is an add. It is set in browseCb_EventModification and cleared on any selection
		/// change and after each successful save.
		/// </summary>
		private string _RefCodeBarres = "";

		#region Constructeur-Dispose

		public SaisieInventaire(DatasInv datas) {
			// Must run first, because RefreshEntete and the filter below write to controls that it
			// creates.
			InitializeComponent();

			_DatasInv = datas;
			RefreshEntete();

			// A new count has no reference yet, so the list is filtered on '0' and stays empty
			// until the first code is saved.
			if (_DatasInv.Reference == "") { 
				browseCb.SqlAddWhere = "no_entinvbar = '0'";
			} else {
				// Quotes in the reference are doubled before it is put into the filter.
				browseCb.SqlAddWhere = string.Format("no_entinvbar = '{0}' AND ({1} OR c.type IS NULL) AND i.quarantaine = 0",
                    EscapeSql(datas.Reference), ConditionCode.RetourWhereArticle("c"));
            }
			// The list is loaded only once the form is shown, after the filter above has been set,
			// so the first query already uses the right reference.
			Shown += new EventHandler(SaisieInventaire_Shown);

			// Mise en forme des colonnes pour reporter les informations
			Browse.AutoFormat.ForceFormat(bColCodeModele, Browse.FormatHeaderType.Code_Modele, new string[] { "mod" });
			Browse.AutoFormat.ForceFormat(bColLibModele, Browse.FormatHeaderType.Modele, new string[] { "mod" });
			Browse.AutoFormat.ForceFormat(bColLibCritere, Browse.FormatHeaderType.Critere, new string[] { "crit" });
			Browse.AutoFormat.ForceFormat(bColRFS, Browse.FormatHeaderType.Sous_famille, new string[] { "rfs" });
			Browse.AutoFormat.ForceFormat(bColMarque, Browse.FormatHeaderType.Marque, new string[] { "marq" });
			Browse.AutoFormat.ForceFormat(bColNiv1, Browse.FormatHeaderType.Niveau1, new string[] { "n1" });
			Browse.AutoFormat.ForceFormat(bColNiv2, Browse.FormatHeaderType.Niveau2, new string[] { "n2" });
			Browse.AutoFormat.ForceFormat(bColNiv3, Browse.FormatHeaderType.Niveau3, new string[] { "n3" });
			Browse.AutoFormat.ForceFormat(bColNiv4, Browse.FormatHeaderType.Niveau4, new string[] { "n4" });
			Browse.AutoFormat.ForceFormat(bColCat1, Browse.FormatHeaderType.Categorie1, new string[] { "c1" });
			Browse.AutoFormat.ForceFormat(bColCat2, Browse.FormatHeaderType.Categorie2, new string[] { "c2" });
			Browse.AutoFormat.ForceFormat(bColCat3, Browse.FormatHeaderType.Categorie3, new string[] { "c3" });
			Browse.AutoFormat.ForceFormat(bColCat4, Browse.FormatHeaderType.Categorie4, new string[] { "c4" });
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieInventaire));
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vGroupBoxNewCB = new MelnoBex.VGroupBox();
            this.controlCodeBarres = new LectureCodeBarres.ControlCode();
            this.fileSchemaCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vCheckBoxQteAuto = new MelnoBex.VCheckBox();
            this.schemaNumSaisieQte = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelQte = new MelnoBex.VLabel();
            this.vLabelCB = new MelnoBex.VLabel();
            this.vButtonBrowseModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonBrowseDel = new MelnoBex.Templates.VButtonTemplate();
            this.browseCb = new Browse.Browse();
            this.bColCode = new Browse.BrowseColumnHeader();
            this.bColQteD = new Browse.BrowseColumnHeader();
            this.bColCodeModele = new Browse.BrowseColumnHeader();
            this.bColLibModele = new Browse.BrowseColumnHeader();
            this.bColLibCritere = new Browse.BrowseColumnHeader();
            this.bColNiv1 = new Browse.BrowseColumnHeader();
            this.bColNiv2 = new Browse.BrowseColumnHeader();
            this.bColNiv3 = new Browse.BrowseColumnHeader();
            this.bColNiv4 = new Browse.BrowseColumnHeader();
            this.bColTaille = new Browse.BrowseColumnHeader();
            this.bColMarque = new Browse.BrowseColumnHeader();
            this.bColRFS = new Browse.BrowseColumnHeader();
            this.bColCat1 = new Browse.BrowseColumnHeader();
            this.bColCat2 = new Browse.BrowseColumnHeader();
            this.bColCat3 = new Browse.BrowseColumnHeader();
            this.bColCat4 = new Browse.BrowseColumnHeader();
            this.vGroupBoxListCB = new MelnoBex.VGroupBox();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vPanelEnteteFields = new MelnoBex.VPanel();
            this.vLabelInv = new MelnoBex.VLabel();
            this.AvRechFileInv = new RenraLix.AvRechFile();
            this.bColumnInvDate = new Browse.BrowseColumnHeader();
            this.bColumnInvLibelle = new Browse.BrowseColumnHeader();
            this.vLabelDate = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.avDate = new ObnoTor.AvDate();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelMag = new MelnoBex.VLabel();
            this.AvRechFileMagasin = new RenraLix.AvRechFile();
            this.vButtonEntModif = new MelnoBex.VButton();
            this.vButtonEntSave = new MelnoBex.VButton();
            this.vPanelSaisieCB = new MelnoBex.VPanel();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vPanelMain = new MelnoBex.VPanel();
            this.vGroupBoxNewCB.SuspendLayout();
            this.vGroupBoxListCB.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vPanelEnteteFields.SuspendLayout();
            this.vPanelSaisieCB.SuspendLayout();
            this.vPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vSeparator1.Location = new System.Drawing.Point(0, 134);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(552, 10);
            this.vSeparator1.TabIndex = 1;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vGroupBoxNewCB
            // 
            this.vGroupBoxNewCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxNewCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxNewCB.Controls.Add(this.controlCodeBarres);
            this.vGroupBoxNewCB.Controls.Add(this.vCheckBoxQteAuto);
            this.vGroupBoxNewCB.Controls.Add(this.schemaNumSaisieQte);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelQte);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelCB);
            this.vGroupBoxNewCB.Location = new System.Drawing.Point(0, 222);
            this.vGroupBoxNewCB.Name = "vGroupBoxNewCB";
            this.vGroupBoxNewCB.Size = new System.Drawing.Size(552, 52);
            this.vGroupBoxNewCB.TabIndex = 0;
            this.vGroupBoxNewCB.TabStop = false;
            this.vGroupBoxNewCB.Text = "Nouveau code barres";
            this.vToolTip.SetToolTip(this.vGroupBoxNewCB, "");
            // 
            // controlCodeBarres
            // 
            this.controlCodeBarres.Champs = "code";
            this.controlCodeBarres.FileSchema = this.fileSchemaCode;
            this.controlCodeBarres.ForceColor = false;
            this.controlCodeBarres.KeepDisplay = true;
            this.controlCodeBarres.Location = new System.Drawing.Point(76, 25);
            this.controlCodeBarres.Name = "controlCodeBarres";
            this.controlCodeBarres.Size = new System.Drawing.Size(151, 20);
            this.controlCodeBarres.TabIndex = 1;
            this.vToolTip.SetToolTip(this.controlCodeBarres, "");
            this.controlCodeBarres.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCodeBarres.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCodeBarres_EvRechercheTerminee);
            // 
            // fileSchemaCode
            // 
            this.fileSchemaCode.Table = "code";
            // 
            // vCheckBoxQteAuto
            // 
            this.vCheckBoxQteAuto.AutoSize = true;
            this.vCheckBoxQteAuto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxQteAuto.Checked = true;
            this.vCheckBoxQteAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxQteAuto.ImageFromIconPack = null;
            this.vCheckBoxQteAuto.Location = new System.Drawing.Point(378, 27);
            this.vCheckBoxQteAuto.Name = "vCheckBoxQteAuto";
            this.vCheckBoxQteAuto.Size = new System.Drawing.Size(73, 17);
            this.vCheckBoxQteAuto.TabIndex = 4;
            this.vCheckBoxQteAuto.Text = "Qté. &auto.";
            this.vToolTip.SetToolTip(this.vCheckBoxQteAuto, "Cocher pour appliquer automatiquement une quantité au code barres");
            this.vCheckBoxQteAuto.UseVisualStyleBackColor = true;
            this.vCheckBoxQteAuto.CheckedChanged += new System.EventHandler(this.vChkBxAuto_CheckedChanged);
            // 
            // schemaNumSaisieQte
            // 
            this.schemaNumSaisieQte.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumSaisieQte.Enabled = false;
            this.schemaNumSaisieQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumSaisieQte.Location = new System.Drawing.Point(314, 24);
            this.schemaNumSaisieQte.Name = "schemaNumSaisieQte";
            this.schemaNumSaisieQte.Size = new System.Drawing.Size(58, 20);
            this.schemaNumSaisieQte.TabIndex = 3;
            this.vToolTip.SetToolTip(this.schemaNumSaisieQte, "");
            this.schemaNumSaisieQte.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.schemaNumSaisieQte.Validated += new System.EventHandler(this.schemaNumSaisieQte_Validated);
            // 
            // vLabelQte
            // 
            this.vLabelQte.AutoSize = true;
            this.vLabelQte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelQte.Enabled = false;
            this.vLabelQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelQte.Location = new System.Drawing.Point(261, 28);
            this.vLabelQte.Name = "vLabelQte";
            this.vLabelQte.Size = new System.Drawing.Size(47, 13);
            this.vLabelQte.TabIndex = 2;
            this.vLabelQte.Text = "&Quantité";
            this.vToolTip.SetToolTip(this.vLabelQte, "");
            // 
            // vLabelCB
            // 
            this.vLabelCB.AutoSize = true;
            this.vLabelCB.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCB.Location = new System.Drawing.Point(6, 28);
            this.vLabelCB.Name = "vLabelCB";
            this.vLabelCB.Size = new System.Drawing.Size(64, 13);
            this.vLabelCB.TabIndex = 0;
            this.vLabelCB.Text = "Code &barres";
            this.vToolTip.SetToolTip(this.vLabelCB, "");
            // 
            // vButtonBrowseModif
            // 
            this.vButtonBrowseModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonBrowseModif.IconSize = 32;
            this.vButtonBrowseModif.Image = null;
            this.vButtonBrowseModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseModif.ImageFromIconPack = "Modifier";
            this.vButtonBrowseModif.Location = new System.Drawing.Point(6, 187);
            this.vButtonBrowseModif.MultiLineLabel = true;
            this.vButtonBrowseModif.Name = "vButtonBrowseModif";
            this.vButtonBrowseModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonBrowseModif.TabIndex = 1;
            this.vButtonBrowseModif.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonBrowseModif, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonBrowseModif.UseVisualStyleBackColor = true;
            // 
            // vButtonBrowseDel
            // 
            this.vButtonBrowseDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseDel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonBrowseDel.IconSize = 32;
            this.vButtonBrowseDel.Image = null;
            this.vButtonBrowseDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseDel.ImageFromIconPack = "Supprimer";
            this.vButtonBrowseDel.Location = new System.Drawing.Point(87, 187);
            this.vButtonBrowseDel.MultiLineLabel = true;
            this.vButtonBrowseDel.Name = "vButtonBrowseDel";
            this.vButtonBrowseDel.Size = new System.Drawing.Size(83, 23);
            this.vButtonBrowseDel.TabIndex = 2;
            this.vButtonBrowseDel.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonBrowseDel, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonBrowseDel.UseVisualStyleBackColor = true;
            // 
            // browseCb
            // 
            this.browseCb.ActiveLecture = false;
            this.browseCb.AllowDrop = true;
            this.browseCb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCb.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCb.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCb.BCreer = null;
            this.browseCb.BLien = null;
            this.browseCb.BModifier = this.vButtonBrowseModif;
            this.browseCb.BSelect = null;
            this.browseCb.BSupprimer = this.vButtonBrowseDel;
            this.browseCb.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCb.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCb.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCb.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCb.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCb.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCb.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCb.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCode,
            this.bColQteD,
            this.bColCodeModele,
            this.bColLibModele,
            this.bColLibCritere,
            this.bColNiv1,
            this.bColNiv2,
            this.bColNiv3,
            this.bColNiv4,
            this.bColTaille,
            this.bColMarque,
            this.bColRFS,
            this.bColCat1,
            this.bColCat2,
            this.bColCat3,
            this.bColCat4});
            this.browseCb.DesActiveFiltre = true;
            this.browseCb.FenetrePop = false;
            this.browseCb.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCb.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCb.LigneTotal = true;
            this.browseCb.LinkedTabForms = null;
            this.browseCb.Location = new System.Drawing.Point(9, 19);
            this.browseCb.Name = "browseCb";
            this.browseCb.SelectNiveauTree = 0;
            this.browseCb.SelectParClickDroit = true;
            this.browseCb.Size = new System.Drawing.Size(537, 162);
            this.browseCb.SqlAddOrder = "i.no_invcode";
            this.browseCb.SqlAddTable = resources.GetString("browseCb.SqlAddTable");
            this.browseCb.SqlAddWhereAvancer = "";
            this.browseCb.SqlChampDeReference = "i.no_invcode";
            this.browseCb.SqlHavingFiltre = "";
            this.browseCb.SQLLien = "";
            this.browseCb.SupportLocalization = false;
            this.browseCb.TabIndex = 0;
            this.browseCb.TailleHeader = 20;
            this.browseCb.Tailleligne = 18;
            this.browseCb.TailleSupHeader = 20;
            this.browseCb.Text = "browseCb";
            this.vToolTip.SetToolTip(this.browseCb, "");
            this.browseCb.TreeColumn = null;
            this.browseCb.TypeFormSaisie = "";
            this.browseCb.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCb_SelectedIndexChanged);
            this.browseCb.EventModification += new Listes.EventData(this.browseCb_EventModification);
            this.browseCb.EventSuppression += new Listes.EventData(this.browseCb_EventSuppression);
            // 
            // bColCode
            // 
            this.bColCode.ChampSQL = "i.code";
            this.bColCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ColForeColor = System.Drawing.Color.Black;
            this.bColCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCode.FormatChamp = Listes.ColumnCasing.Code;
            this.bColCode.IconPackImg = null;
            this.bColCode.ListView = this.browseCb;
            this.bColCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.Text = "Codes barres";
            this.bColCode.Width = 150;
            // 
            // bColQteD
            // 
            this.bColQteD.AutoTotal = true;
            this.bColQteD.ChampSQL = "i.qte_d";
            this.bColQteD.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColQteD.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.ColForeColor = System.Drawing.Color.Black;
            this.bColQteD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColQteD.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColQteD.IconPackImg = null;
            this.bColQteD.ListView = this.browseCb;
            this.bColQteD.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColQteD.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.Text = "Quantité";
            this.bColQteD.Width = 60;
            // 
            // bColCodeModele
            // 
            this.bColCodeModele.ChampSQL = "mod.code_modele";
            this.bColCodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ColForeColor = System.Drawing.Color.Black;
            this.bColCodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCodeModele.IconPackImg = null;
            this.bColCodeModele.ListView = this.browseCb;
            this.bColCodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.Text = "Code modèle";
            this.bColCodeModele.Width = 70;
            // 
            // bColLibModele
            // 
            this.bColLibModele.ChampSQL = "mod.libelle";
            this.bColLibModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ColForeColor = System.Drawing.Color.Black;
            this.bColLibModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibModele.IconPackImg = null;
            this.bColLibModele.ListView = this.browseCb;
            this.bColLibModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.Text = "Libellé modèle";
            this.bColLibModele.Width = 70;
            // 
            // bColLibCritere
            // 
            this.bColLibCritere.ChampSQL = "crit.libelle";
            this.bColLibCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ColForeColor = System.Drawing.Color.Black;
            this.bColLibCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibCritere.IconPackImg = null;
            this.bColLibCritere.ListView = this.browseCb;
            this.bColLibCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.Text = "Libellé critère";
            this.bColLibCritere.Width = 70;
            // 
            // bColNiv1
            // 
            this.bColNiv1.ChampSQL = "n1.libelle";
            this.bColNiv1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv1.IconPackImg = null;
            this.bColNiv1.ListView = this.browseCb;
            this.bColNiv1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.Text = "Niveau 1";
            this.bColNiv1.Width = 60;
            // 
            // bColNiv2
            // 
            this.bColNiv2.ChampSQL = "n2.libelle";
            this.bColNiv2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv2.IconPackImg = null;
            this.bColNiv2.ListView = this.browseCb;
            this.bColNiv2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.Text = "Niveau 2";
            this.bColNiv2.Width = 60;
            // 
            // bColNiv3
            // 
            this.bColNiv3.ChampSQL = "n3.libelle";
            this.bColNiv3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv3.IconPackImg = null;
            this.bColNiv3.ListView = this.browseCb;
            this.bColNiv3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.Text = "Niveau 3";
            this.bColNiv3.Width = 60;
            // 
            // bColNiv4
            // 
            this.bColNiv4.ChampSQL = "n4.libelle";
            this.bColNiv4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv4.IconPackImg = null;
            this.bColNiv4.ListView = this.browseCb;
            this.bColNiv4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.Text = "Niveau 4";
            this.bColNiv4.Width = 60;
            // 
            // bColTaille
            // 
            this.bColTaille.ChampSQL = "lt.libelle";
            this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTaille.IconPackImg = null;
            this.bColTaille.ListView = this.browseCb;
            this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.Text = "Taille";
            this.bColTaille.Width = 50;
            // 
            // bColMarque
            // 
            this.bColMarque.ChampSQL = "marq.nom";
            this.bColMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ColForeColor = System.Drawing.Color.Black;
            this.bColMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMarque.IconPackImg = null;
            this.bColMarque.ListView = this.browseCb;
            this.bColMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.Text = "Marque";
            this.bColMarque.Width = 60;
            // 
            // bColRFS
            // 
            this.bColRFS.ChampSQL = "rfs.libelle";
            this.bColRFS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ColForeColor = System.Drawing.Color.Black;
            this.bColRFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColRFS.IconPackImg = null;
            this.bColRFS.ListView = this.browseCb;
            this.bColRFS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColRFS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.Text = "Sous famille";
            this.bColRFS.Width = 60;
            // 
            // bColCat1
            // 
            this.bColCat1.ChampSQL = "c1.libelle";
            this.bColCat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ColForeColor = System.Drawing.Color.Black;
            this.bColCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat1.IconPackImg = null;
            this.bColCat1.ListView = this.browseCb;
            this.bColCat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.Text = "Catégorie 1";
            this.bColCat1.Width = 60;
            // 
            // bColCat2
            // 
            this.bColCat2.ChampSQL = "c2.libelle";
            this.bColCat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ColForeColor = System.Drawing.Color.Black;
            this.bColCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat2.IconPackImg = null;
            this.bColCat2.ListView = this.browseCb;
            this.bColCat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.Text = "Catégorie 2";
            this.bColCat2.Width = 60;
            // 
            // bColCat3
            // 
            this.bColCat3.ChampSQL = "c3.libelle";
            this.bColCat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ColForeColor = System.Drawing.Color.Black;
            this.bColCat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat3.IconPackImg = null;
            this.bColCat3.ListView = this.browseCb;
            this.bColCat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.Text = "Catégorie 3";
            this.bColCat3.Width = 60;
            // 
            // bColCat4
            // 
            this.bColCat4.ChampSQL = "c4.libelle";
            this.bColCat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ColForeColor = System.Drawing.Color.Black;
            this.bColCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat4.IconPackImg = null;
            this.bColCat4.ListView = this.browseCb;
            this.bColCat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.Text = "Catégorie 4";
            this.bColCat4.Width = 60;
            // 
            // vGroupBoxListCB
            // 
            this.vGroupBoxListCB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxListCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxListCB.Controls.Add(this.browseCb);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseDel);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseModif);
            this.vGroupBoxListCB.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxListCB.Name = "vGroupBoxListCB";
            this.vGroupBoxListCB.Size = new System.Drawing.Size(552, 216);
            this.vGroupBoxListCB.TabIndex = 1;
            this.vGroupBoxListCB.TabStop = false;
            this.vGroupBoxListCB.Text = "Codes barres déjà saisis";
            this.vToolTip.SetToolTip(this.vGroupBoxListCB, "");
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(552, 134);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Entête de la saisie";
            this.vToolTip.SetToolTip(this.vRetractGroup21, "");
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vPanelEnteteFields);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntModif);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntSave);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(534, 113);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            // 
            // vPanelEnteteFields
            // 
            this.vPanelEnteteFields.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelEnteteFields.Controls.Add(this.vLabelInv);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileInv);
            this.vPanelEnteteFields.Controls.Add(this.vLabelDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelLib);
            this.vPanelEnteteFields.Controls.Add(this.avDate);
            this.vPanelEnteteFields.Controls.Add(this.schemaTextBoxLib);
            this.vPanelEnteteFields.Controls.Add(this.vLabelMag);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileMagasin);
            this.vPanelEnteteFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelEnteteFields.Enabled = false;
            this.vPanelEnteteFields.Location = new System.Drawing.Point(0, 0);
            this.vPanelEnteteFields.Name = "vPanelEnteteFields";
            this.vPanelEnteteFields.Size = new System.Drawing.Size(534, 86);
            this.vPanelEnteteFields.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelEnteteFields, "");
            // 
            // vLabelInv
            // 
            this.vLabelInv.AutoSize = true;
            this.vLabelInv.BackColor = System.Drawing.Color.Transparent;
            this.vLabelInv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelInv.Location = new System.Drawing.Point(-3, 43);
            this.vLabelInv.Name = "vLabelInv";
            this.vLabelInv.Size = new System.Drawing.Size(54, 13);
            this.vLabelInv.TabIndex = 6;
            this.vLabelInv.Text = "&Inventaire";
            this.vToolTip.SetToolTip(this.vLabelInv, "");
            // 
            // AvRechFileInv
            // 
            this.AvRechFileInv.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileInv.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnInvDate,
            this.bColumnInvLibelle});
            this.AvRechFileInv.FormSize = new System.Drawing.Size(500, 300);
            this.AvRechFileInv.IgnoreRef = "";
            this.AvRechFileInv.Location = new System.Drawing.Point(0, 60);
            this.AvRechFileInv.Name = "AvRechFileInv";
            this.AvRechFileInv.PreActiveRechereche = false;
            this.AvRechFileInv.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileInv.SqlAddTable = "invent";
            this.AvRechFileInv.SqlChampDeReference = "no_invent";
            this.AvRechFileInv.TabIndex = 7;
            this.AvRechFileInv.TableToUse = RenraLix.AvRechFile.table.Invent;
            this.AvRechFileInv.Titre = "Liste des inventaires";
            this.vToolTip.SetToolTip(this.AvRechFileInv, "");
            // 
            // bColumnInvDate
            // 
            this.bColumnInvDate.ChampSQL = "date";
            this.bColumnInvDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnInvDate.ColForeColor = System.Drawing.Color.Black;
            this.bColumnInvDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnInvDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnInvDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnInvDate.IconPackImg = null;
            this.bColumnInvDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnInvDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnInvDate.Text = "Date";
            this.bColumnInvDate.Width = 100;
            // 
            // bColumnInvLibelle
            // 
            this.bColumnInvLibelle.ChampSQL = "libelle";
            this.bColumnInvLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnInvLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColumnInvLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnInvLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnInvLibelle.IconPackImg = null;
            this.bColumnInvLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnInvLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnInvLibelle.Text = "Libellé";
            this.bColumnInvLibelle.Width = 140;
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(-3, 0);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 0;
            this.vLabelDate.Text = "&Date";
            this.vToolTip.SetToolTip(this.vLabelDate, "");
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(369, 0);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 4;
            this.vLabelLib.Text = "&Libellé";
            this.vToolTip.SetToolTip(this.vLabelLib, "");
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(0, 17);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avDate, "");
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(372, 17);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 5;
            this.vToolTip.SetToolTip(this.schemaTextBoxLib, "");
            // 
            // vLabelMag
            // 
            this.vLabelMag.AutoSize = true;
            this.vLabelMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMag.Location = new System.Drawing.Point(181, 0);
            this.vLabelMag.Name = "vLabelMag";
            this.vLabelMag.Size = new System.Drawing.Size(47, 13);
            this.vLabelMag.TabIndex = 2;
            this.vLabelMag.Text = "Ma&gasin";
            this.vToolTip.SetToolTip(this.vLabelMag, "");
            // 
            // AvRechFileMagasin
            // 
            this.AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileMagasin.IgnoreRef = "";
            this.AvRechFileMagasin.Location = new System.Drawing.Point(184, 17);
            this.AvRechFileMagasin.Name = "AvRechFileMagasin";
            this.AvRechFileMagasin.PreActiveRechereche = false;
            this.AvRechFileMagasin.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileMagasin.TabIndex = 3;
            this.AvRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.AvRechFileMagasin.Titre = "";
            this.vToolTip.SetToolTip(this.AvRechFileMagasin, "");
            // 
            // vButtonEntModif
            // 
            this.vButtonEntModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntModif.Enabled = false;
            this.vButtonEntModif.IconSize = 32;
            this.vButtonEntModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntModif.ImageFromIconPack = "Modifier";
            this.vButtonEntModif.Location = new System.Drawing.Point(331, 87);
            this.vButtonEntModif.MultiLineLabel = true;
            this.vButtonEntModif.Name = "vButtonEntModif";
            this.vButtonEntModif.Size = new System.Drawing.Size(108, 23);
            this.vButtonEntModif.TabIndex = 1;
            this.vButtonEntModif.Text = "M&odifier l\'entête";
            this.vToolTip.SetToolTip(this.vButtonEntModif, "");
            this.vButtonEntModif.UseVisualStyleBackColor = true;
            this.vButtonEntModif.Click += new System.EventHandler(this.vButtonEntModif_Click);
            // 
            // vButtonEntSave
            // 
            this.vButtonEntSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntSave.Enabled = false;
            this.vButtonEntSave.IconSize = 32;
            this.vButtonEntSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntSave.ImageFromIconPack = "Ok";
            this.vButtonEntSave.Location = new System.Drawing.Point(445, 87);
            this.vButtonEntSave.MultiLineLabel = true;
            this.vButtonEntSave.Name = "vButtonEntSave";
            this.vButtonEntSave.Size = new System.Drawing.Size(87, 23);
            this.vButtonEntSave.TabIndex = 2;
            this.vButtonEntSave.Text = "&Enregistrer";
            this.vToolTip.SetToolTip(this.vButtonEntSave, "");
            this.vButtonEntSave.UseVisualStyleBackColor = true;
            this.vButtonEntSave.Click += new System.EventHandler(this.vButtonEntSave_Click);
            // 
            // vPanelSaisieCB
            // 
            this.vPanelSaisieCB.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxListCB);
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxNewCB);
            this.vPanelSaisieCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelSaisieCB.Location = new System.Drawing.Point(0, 144);
            this.vPanelSaisieCB.Name = "vPanelSaisieCB";
            this.vPanelSaisieCB.Size = new System.Drawing.Size(552, 274);
            this.vPanelSaisieCB.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelSaisieCB, "");
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(489, 436);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 3;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vPanelMain
            // 
            this.vPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelMain.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMain.Controls.Add(this.vPanelSaisieCB);
            this.vPanelMain.Controls.Add(this.vSeparator1);
            this.vPanelMain.Controls.Add(this.vRetractGroup21);
            this.vPanelMain.Location = new System.Drawing.Point(12, 12);
            this.vPanelMain.Name = "vPanelMain";
            this.vPanelMain.Size = new System.Drawing.Size(552, 418);
            this.vPanelMain.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelMain, "");
            // 
            // SaisieInventaire
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(584, 475);
            this.Controls.Add(this.vPanelMain);
            this.Controls.Add(this.vButtonFermer);
            this.MinimumSize = new System.Drawing.Size(592, 511);
            this.Name = "SaisieInventaire";
            this.Text = "Saisie des codes barres d\'inventaire";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaisieInventaire_FormClosing);
            this.vGroupBoxNewCB.ResumeLayout(false);
            this.vGroupBoxNewCB.PerformLayout();
            this.vGroupBoxListCB.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.vPanelEnteteFields.ResumeLayout(false);
            this.vPanelEnteteFields.PerformLayout();
            this.vPanelSaisieCB.ResumeLayout(false);
            this.vPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		#region Propriétés

		/// <summary>
		/// Empty until the first code of a new count has been saved. After that it holds the header
		/// number taken from the reply in ApresSauvegardeCB.
		/// </summary>
		public string NoEntInvBar {
			get { return _DatasInv.Reference; }
		}

		/// <summary>
		/// Lets a caller allow header editing from the start. ApresSauvegardeCB also turns it on
		/// after any successful save.
		/// </summary>
		public bool EnableModifEntete {
			get { return vButtonEntModif.Enabled; }
			set { vButtonEntModif.Enabled = value; }
		}

		#endregion

		#region Evènements Divers

		/// <summary>
		/// Loads the list, then puts the cursor in the scanner field so a scan can follow at once.
		/// </summary>
		private void SaisieInventaire_Shown(object sender, EventArgs e) {
			browseCb.GeneListe();
			controlCodeBarres.Focus();
		}

		/// <summary>
		/// Vérifie et renvoi une erreur s'il y a lieu
		/// </summary>
		/// <param name="Message"></param>
		private void WritingResult(RepMessage Message) {
			// 250 is the only answer code treated as success; any other code is raised as a
			// RepException.
			if ((int)Message.AnswerCode != 250){				// Traite l'erreur en créant une exception
				throw new RepException(Message);
            }
        }

		#endregion

		/// <summary>
		/// Double les apostrophes d'une valeur insérée dans un filtre SQL
		/// </summary>
		private static string EscapeSql(string value) {
			// A null value is returned as null. For example, "l'entrepôt" becomes "l''entrepôt",
			// which SQL reads back as a single quote inside the literal.
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Raffraichissement des champs
		/// </summary>
		private void RefreshEntete() {
			// Copies the header values from _DatasInv into the controls, which are disabled until
			// Modifier l'entête is clicked.
			avDate.Date = _DatasInv.Date;
			schemaTextBoxLib.Text = _DatasInv.Libelle;
			AvRechFileMagasin.Choix = _DatasInv.No_Magasin;
            // An empty inventory number resets the picker instead of assigning an empty choice.
            if (_DatasInv.No_Inventaire == "")
            {
                AvRechFileInv.ResetObject();
            }
            else
            {
                AvRechFileInv.Choix = _DatasInv.No_Inventaire;
            }
			controlCodeBarres.Focus();
		}

		#region Evènements : actif, suppr, modif

		private void vChkBxAuto_CheckedChanged(object sender, EventArgs e) {
			if (vCheckBoxQteAuto.Checked) {
				vLabelQte.Enabled = false;
				schemaNumSaisieQte.Enabled = false;
				// Automatic mode always records a quantity of one.
				schemaNumSaisieQte.Value = 1;
			} else {
				// Unchecking keeps the current value and lets the user type a quantity. CheckDatas
				// then refuses values below one.
				vLabelQte.Enabled = true;
				schemaNumSaisieQte.Enabled = true;
			}
			controlCodeBarres.Focus();
        }

		/// <summary>
		/// Any selection change abandons a pending edit. The next scan is then an add again, and
		/// the entry fields are reset.
		/// </summary>
		private void browseCb_SelectedIndexChanged(object sender, EventArgs e) {
			_RefCodeBarres = "";
			ReInitCBFields();
		}

		/// <summary>
		/// Fills the entry fields from the selected row: data[0] is the code and data[1] the
		/// quantity, in the order of bColCode and bColQteD. Nothing is saved here. The edit is
		/// recorded by the next accepted scan or quantity validation, which becomes an update
		/// because _RefCodeBarres is now set.
		/// </summary>
		private void browseCb_EventModification(object sender, BrowseEventDataArgs e){
			BListViewItem item = browseCb.Items[browseCb.Selected];
			// Leading zeros are stripped here as in RecordCB, so the edited code is compared and
			// saved in the same form as a scanned one.
			controlCodeBarres.Text = item.data[0].donnee.ToString().TrimStart('0');
			schemaNumSaisieQte.Value = Convert.ToInt32(item.data[1].donnee);

			// Kept as the row identifier that RecordCB passes to GestionBase.Update.InvCode.
			_RefCodeBarres = Convert.ToString(browseCb.ChampDeReference);
		}

		private void browseCb_EventSuppression(object sender, BrowseEventDataArgs e){
			// A single batch collects one delete instruction per selected code.
			Instructions Inst = new Instructions();
			foreach (string NoCode in browseCb.GetSelectedNoInterne()){
				// Stays empty when no loaded row matches the selected code, and the delete
				// instruction is then built with an empty internal number.
				string No_Interne = "";

				for (int j = 0; j < browseCb.Items.Count; j++) {
					// Each row carries hidden values after the visible columns: index
					// Columns.Count holds the row number compared with the selected codes, and
					// Columns.Count + 1 holds the internal number sent with the delete. Adding or
					// removing a column in the designer keeps these indexes in step, since they
					// are computed from the column count.
					if (browseCb.Items[j].data[browseCb.Columns.Count].donnee.ToString() == NoCode) {
						No_Interne = Convert.ToString(browseCb.Items[j].data[browseCb.Columns.Count + 1].donnee);
						break;
					}
				}

				RepGestionBase.Replication.Instruction aInstruction = Delete.InvCode(NoCode, No_Interne);
				Inst.Add(aInstruction);
			}

			// All selected codes go in one batch, so a single reply refreshes the list once
			// through ApresSauvegardeCB.
			SGBDM.SendToReplicateur(this, LoadPack.Translate("Suppression de codes barres"),
                ApresSauvegardeCB, Inst);
        }		

		/// <summary>
		/// For an article result, the text is replaced by the article code without leading zeros,
		/// for example "000123" becomes "123". Other result types leave the typed text as it is.
		/// </summary>
		private void controlCodeBarres_EvRechercheTerminee(object sender, EventArgsSelect e) {
			if (e.Parametre.TypeInformation == TypeInformation.Article) {
				RetourArticle Retour = (RetourArticle)e.Parametre;
				controlCodeBarres.Text = Retour.Code.TrimStart('0').Trim();
			}

			if (controlCodeBarres.Text != ""){
				// With automatic quantity the scan is recorded at once; otherwise it is recorded
				// only when the quantity field has just been validated, which sets _Valide before
				// re-running the search.
				if (vCheckBoxQteAuto.Checked || _Valide) {
					if (CheckDatas()) {
						RecordCB();
					}
				}
			}
			// Reset after every search so a later scan without a fresh quantity validation is not
			// recorded by accident.
			_Valide = false;
        }

		private void schemaNumSaisieQte_Validated(object sender, EventArgs e) {
			// Validated fires when focus leaves the quantity field. If the code is empty or the
			// quantity is invalid, CheckDatas flags the control and no search is run.
			if (CheckDatas()) {
				_Valide = true;
				// Re-runs the search on the current text so recording goes through the same path
				// as a scan, carrying the quantity just validated.
				controlCodeBarres.RechercheParCode(controlCodeBarres.Text);
			}
		}

		/// <summary>
		/// Set only by schemaNumSaisieQte_Validated and consumed by the next search result. It is
		/// what lets a manually entered quantity trigger a save.
		/// </summary>
		private bool _Valide = false;

		/// <summary>
		/// Vérifie les champs saisis avant enregistrement
		/// </summary>
		/// <returns></returns>
		private bool CheckDatas() {
			// Returns false and marks the offending control with a hotspot for an empty or blank
			// code, or, in manual mode, for a quantity below one. For example, code "123" with
			// quantity 0 and automatic mode off fails on the quantity.
			bool Valid = true;
			if (controlCodeBarres.Text.Trim().Length > 0) {
				// A quantity below one is refused only when typed by hand; automatic mode forces
				// one.
				if (!vCheckBoxQteAuto.Checked && schemaNumSaisieQte.Value < 1) {
                    new VCtrlHotSpot(schemaNumSaisieQte, 150994946);
                    Valid = false;
                }
			} else {
                new VCtrlHotSpot(controlCodeBarres, 150994945);
                Valid = false;
            }
			// CheckDatas clears the flag itself, so the handler that called it must set _Valide
			// back to true after a successful check, as schemaNumSaisieQte_Validated does.
			_Valide = false;
			return Valid;
		}

		/// <summary>
		/// Enregistrement du CB saisi
		/// </summary>
		private void RecordCB() {
			// Leading zeros are stripped in all three branches, so "00123" is stored as "123",
			// matching what is shown after a scan. The quantity decimal is converted to int.
			RepGestionBase.Replication.Instruction InstDebut;
			// An empty reference means no code is being edited, so this is an add; otherwise it
			// updates the row chosen through Modifier.
			if (_RefCodeBarres == "") {
				// The header does not exist yet: the instruction from DatasInv carries the header
				// together with the first code, and the new header number comes back in the reply.
				if (_DatasInv.Reference == "") {
					InstDebut = _DatasInv.GetInstructionAdd(controlCodeBarres.Text.TrimStart('0'), Convert.ToInt32(schemaNumSaisieQte.Value));
				} else {
					InstDebut = Add.InvCode(controlCodeBarres.Text.TrimStart('0'), Convert.ToInt32(schemaNumSaisieQte.Value), _DatasInv.Reference);
				}
			} else {
				InstDebut = GestionBase.Update.InvCode(controlCodeBarres.Text.TrimStart('0'), Convert.ToInt32(schemaNumSaisieQte.Value), _DatasInv.Reference, _RefCodeBarres);
			}
			// The reply is handled by ApresSauvegardeCB, whatever kind of instruction was built
			// above.
			SGBDM.SendToReplicateur(this, LoadPack.Translate("Ajout du code barres pour inventaire"),
                ApresSauvegardeCB, InstDebut);
        }

		/// <summary>
		/// Post traitement après sauvegarde de code barres
		/// </summary>
		/// <param name="Message"></param>
		private void ApresSauvegardeCB(RepMessage Message) {
			if ((int)Message.AnswerCode == 250){
				// On a success code, the StrErr text of the message is parsed as the XML list of
				// returned numbers.
				NoReturns No = SerializableXml<NoReturns>.LoadFromXML(Message.StrErr);

				// Only the first save of a new count sets the reference, taken from the
				// "entinvbar" number returned by the replication service.
				if (_DatasInv.Reference == "" && No.ListReturn.Count > 0) {
					_DatasInv.Reference = No.ReturnNo_Interne("entinvbar");
                }

				// Rebuilt after each save because a first save turns the filter from the
				// placeholder '0' into the new reference.
				browseCb.SqlAddWhere = string.Format("no_entinvbar = '{0}' AND ({1} OR c.type IS NULL) AND i.quarantaine = 0",
					EscapeSql(_DatasInv.Reference), ConditionCode.RetourWhereArticle("c"));

				browseCb.GeneListe();
				// Cleared so the next scan is an add and not another update of the row just saved.
				_RefCodeBarres = "";

				// The header can be edited only once it exists on the server, that is after at
				// least one code has been saved.
				vButtonEntModif.Enabled = true;
				ReInitCBFields();
			} else {
                // Any other code is raised as a RepException, and the fields are left as typed so
                // the entry can be retried.
                WritingResult(Message);
            }				
		}

		/// <summary>
		/// The quantity goes back to one in both modes, so each manual entry starts from one.
		/// </summary>
		private void ReInitCBFields() {
			controlCodeBarres.Text = "";
			controlCodeBarres.Focus();

			schemaNumSaisieQte.Value = 1;
		}

		private void vButtonEntModif_Click(object sender, EventArgs e){
			// Unlocks the header fields and the save button. vButtonEntSave_Click locks them again
			// once the header is valid.
			vPanelEnteteFields.Enabled = true;
			vButtonEntSave.Enabled = true;
			// Scanning is disabled while the header is open for editing, so no code is recorded
			// against header values that have not been saved yet.
			vPanelSaisieCB.Enabled = false;
		}

		private void vButtonEntSave_Click(object sender, EventArgs e){
			// All three checks run even after one fails, so every invalid field is flagged at
			// once.
			bool Ok = true;

			if (schemaTextBoxLib.Text == "") {
                new VCtrlHotSpot(schemaTextBoxLib, 150994945);
                Ok = false;
            }
			// Dates before the year 1800 are rejected as not entered.
			if (avDate.Date.Year < 1800) {
                new VCtrlHotSpot(avDate, 150994945);
                Ok = false;
            }
			if (!AvRechFileMagasin.CheckMustExist(true)) {
                Ok = false;
            }
					
			// On failure, the fields stay editable and scanning stays disabled until the header is
			// valid.
			if (Ok){
				vPanelEnteteFields.Enabled = false;
				vButtonEntSave.Enabled = false;
				ModifEntete();
			}
		}

		/// <summary>
		/// Modif de l'entête
		/// </summary>
		private void ModifEntete() {
			// Local header values are overwritten before the send; a failed send raises through
			// WritingResult but the values set here are not rolled back.
			_DatasInv.Date = avDate.Date;
			_DatasInv.No_Magasin = AvRechFileMagasin.Choix;
			_DatasInv.Libelle = schemaTextBoxLib.Text;
            _DatasInv.No_Inventaire = AvRechFileInv.Choix;
   
			// Scanning is turned back on here, before the send, rather than in a reply handler.
			vPanelSaisieCB.Enabled = true;
			controlCodeBarres.Focus();

			// Built from the values just copied into _DatasInv. WritingResult is the reply
			// handler, so any answer code other than 250 raises a RepException.
			RepGestionBase.Replication.Instruction NewInst = _DatasInv.GetInstructionUpdate();

			SGBDM.SendToReplicateur(this, LoadPack.Translate("Mise à jour de l'entête"), WritingResult, NewInst);
		}

		/// <summary>
		/// remet à jour l'inventaire
		/// </summary>
		private void AskMaJInventaire() {
			// Runs only when a header was created, so closing an empty new count sends nothing.
			if (_DatasInv.Reference != "") {
				// Runs as a processing job started with BeginExecute: TraitmentProc sends the
				// header update, and TraitmentComplete refreshes the parent list.
				Traitment aTraitment = new Traitment();
				aTraitment.TraitmentProc += new Traitment.TraitmentEventHandler(updateEntete_TraitmentProc);
				aTraitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(updateEntete_TraitmentComplete);
				// On the window that stays open (the list): this one closes, which would cancel it.
				aTraitment.BeginExecute(Owner ?? this);
            }
		}

		/// <summary>
		/// Mise à jour de l'entête
		/// </summary>
		/// <param name="Source"></param>
		/// <param name="Stats"></param>
		private void updateEntete_TraitmentProc(Traitment Source, ProgressStats Stats) {
			// Sets "maj" to 0 on the header once the count is closed.
			SGBDM.SendToReplicateur(Source, new InstUpdateNoInterne("entinvbar", new Field[] { new Field("maj", 0) },
                _DatasInv.Reference));
        }

		/// <summary>
		/// ExceptionHandled is left unchanged, so an error is not marked as handled here.
		/// </summary>
		private void updateEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled) {
			// The parent list is refreshed only on success and only when a parent was supplied.
			if (Error == null && _DatasInv.ToRefresh != null) {
				_DatasInv.ToRefresh.browseInv.GeneListe();
				_DatasInv.ToRefresh.AskForMAJ(ListeSaisie.ListeSaisieType.Inventaire, _DatasInv.Reference);
            }
        }

		/// <summary>
		/// Goes through FormClosing like every other close, so the header update request is issued
		/// from there.
		/// </summary>
		private void vButtonFermer_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Runs on every close path, including Escape through CancelButton.
		/// </summary>
		private void SaisieInventaire_FormClosing(object sender, FormClosingEventArgs e) {
			// e.Cancel is not set, so the form closes regardless of how the header update ends.
			AskMaJInventaire();
		}
        #endregion
    }
}
