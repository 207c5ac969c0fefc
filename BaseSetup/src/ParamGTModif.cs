/*
 * A Windows Forms screen for creating or editing a size grid: its label, its group (chosen in
 * avRecherche1) and an ordered row of size labels typed into browse1's single row.
 * CreationTClassWrite or ModificationTClassWrite sets _Grille_Taille, and DataLoaded, CheckData
 * and Implementation then read it. So a factory call must come before those three. browseGTCompat
 * lists the other non-quarantined grids of the chosen group. CheckData compares which size
 * positions they fill with those of the entered row. On a mismatch the user cancels, records
 * forced compatibility entries, or first fills this grid's gaps with ".". Implementation then
 * turns the row's cells and column positions into ordered TLibTaille records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObnoTor;
using GestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite;
using Browse;
using Listes;
using Parametre;
using RepCommon.Constantes;
using LanveTo;
using ExtractionWindow;
using TelleLio;
using RepGestionSQL;
using TemplateRecord;
using TemplateObjet.ParamsControl;

namespace BaseSetup
{
	/// <summary>
	/// Écran de saisie d'une grille de tailles.
	/// </summary>
	public partial class ParamGTModif : RecordTClassWrite
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Makes the setup in browse1_ApresConstructionListe run only on the first list build:
		/// adding the entry row in creation and sizing the grid.
		/// </summary>
		private bool _1er;
		private RenraLix.AvRechFile avRecherche1;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxGT;
		private MelnoBex.VLabel vLabelGT;
		private Browse.Browse browse1;
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private MelnoBex.VLabel vLabelSelectGTCompat;
		private MelnoBex.VTabControl vTabControlGTCompat;
		private MelnoBex.VTabPage tabPage1;
		private Browse.Browse browseGTCompat;
		private MelnoBex.VLabel vLabelDescGT;
		private MelnoBex.VPanel vPanel2;
		private MelnoBex.VPanel vPanel1;
		private Listes.BStyle bStyle1;
		private Browse.BrowseColumnHeader browseColumnHeader2;
        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VTooltip vTooltip1;
		/// <summary>
		/// Record being edited. It is assigned only by the two factory overrides; CheckData also
		/// fills its CompatibiliteTaille list.
		/// </summary>
		private TGrille_Taille _Grille_Taille;


		public ParamGTModif()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		#region Code généré par le Concepteur Windows Form
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

        protected override RepPriorities GetOpPriority()
        {
            return RepPriorities.High;
        }

        protected override TClassWrite CreationTClassWrite()
        {
            _Grille_Taille = new TGrille_Taille();
            return _Grille_Taille;
        }

        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // _Reference is read as the grid key string, and LoadingTraitment is passed on to load
            // that record.
            _Grille_Taille = TGrille_Taille.CreateGrille_Taille(_Reference as string, LoadingTraitment);
            return _Grille_Taille;
        }

        protected override string GetSQLTableName()
        {
            return "gt_taille";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'une grille de tailles");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Mise à jour d'une grille de tailles");
        }

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupMain = new MelnoBex.VGroupBox();
			this.vPanel2 = new MelnoBex.VPanel();
			this.vTabControlGTCompat = new MelnoBex.VTabControl();
			this.tabPage1 = new MelnoBex.VTabPage();
			this.browseGTCompat = new Browse.Browse();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.bStyle1 = new Listes.BStyle();
			this.vPanel1 = new MelnoBex.VPanel();
			this.browse1 = new Browse.Browse();
			this.vLabelGT = new MelnoBex.VLabel();
			this.vLabelDescGT = new MelnoBex.VLabel();
			this.vTextBoxGT = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelSelectGTCompat = new MelnoBex.VLabel();
			this.avRecherche1 = new RenraLix.AvRechFile();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.vTooltip1 = new MelnoBex.VTooltip();
			this.vGroupMain.SuspendLayout();
			this.vPanel2.SuspendLayout();
			this.vTabControlGTCompat.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.vPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupMain
			// 
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.vPanel2);
			this.vGroupMain.Controls.Add(this.vPanel1);
			this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupMain.Location = new System.Drawing.Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(855, 422);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Grille de tailles";
			this.vTooltip1.SetToolTip(this.vGroupMain, "");
			// 
			// vPanel2
			// 
			this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel2.Controls.Add(this.vTabControlGTCompat);
			this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vPanel2.Location = new System.Drawing.Point(3, 106);
			this.vPanel2.Name = "vPanel2";
			this.vPanel2.Size = new System.Drawing.Size(849, 313);
			this.vPanel2.TabIndex = 10;
			this.vTooltip1.SetToolTip(this.vPanel2, "");
			// 
			// vTabControlGTCompat
			// 
			this.vTabControlGTCompat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.vTabControlGTCompat.Controls.Add(this.tabPage1);
			this.vTabControlGTCompat.Location = new System.Drawing.Point(3, 0);
			this.vTabControlGTCompat.Name = "vTabControlGTCompat";
			this.vTabControlGTCompat.SelectedIndex = 0;
			this.vTabControlGTCompat.Size = new System.Drawing.Size(843, 313);
			this.vTabControlGTCompat.TabIndex = 0;
			this.vTooltip1.SetToolTip(this.vTabControlGTCompat, "");
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.browseGTCompat);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(835, 287);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Grilles de tailles compatibles";
			this.vTooltip1.SetToolTip(this.tabPage1, "");
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// browseGTCompat
			// 
			this.browseGTCompat.ActiveLecture = false;
			this.browseGTCompat.AllowDrop = true;
			this.browseGTCompat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.browseGTCompat.AutoGT = true;
			this.browseGTCompat.AutoNum = true;
			this.browseGTCompat.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browseGTCompat.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseGTCompat.BCreer = null;
			this.browseGTCompat.BLien = null;
			this.browseGTCompat.BModifier = null;
			this.browseGTCompat.BSelect = null;
			this.browseGTCompat.BSupprimer = null;
			this.browseGTCompat.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseGTCompat.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseGTCompat.ColorGrille = System.Drawing.Color.LightGray;
			this.browseGTCompat.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browseGTCompat.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseGTCompat.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browseGTCompat.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseGTCompat.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader2});
			this.browseGTCompat.CreeGT = true;
			this.browseGTCompat.DesActiveFiltre = true;
			this.browseGTCompat.Enabled = false;
			this.browseGTCompat.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseGTCompat.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseGTCompat.FormatChamp = Listes.ColumnCasing.Style;
			this.browseGTCompat.LinkedTabForms = null;
			this.browseGTCompat.Location = new System.Drawing.Point(3, 3);
			this.browseGTCompat.Name = "browseGTCompat";
			this.browseGTCompat.SelectNiveauTree = 0;
			this.browseGTCompat.Size = new System.Drawing.Size(829, 281);
			this.browseGTCompat.SqlAddOrder = "lt.no_grille_taille, lt.ordre";
			this.browseGTCompat.SqlAddTable = "libtaille AS lt LEFT JOIN grille_taille AS gt ON (gt.no_grille_taille = lt.no_gril" +
    "le_taille)";
			this.browseGTCompat.SqlAddWhere = "gt.quarantiane = 0 AND lt.ordre IS NOT NULL";
			this.browseGTCompat.SqlAddWhereAvancer = "";
			this.browseGTCompat.SqlChampDeReference = "gt.no_grille_taille";
			this.browseGTCompat.SqlChampDonneeGT = "lt.libelle, lt.no_libtaille";
            this.browseGTCompat.SqlHavingFiltre = "";
            this.browseGTCompat.SQLLien = "";
			this.browseGTCompat.SqlPosGT = "lt.ordre";
			this.browseGTCompat.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1});
			this.browseGTCompat.SupportLocalization = false;
			this.browseGTCompat.TabIndex = 0;
			this.browseGTCompat.TailleHeader = 20;
			this.browseGTCompat.Tailleligne = 18;
			this.browseGTCompat.TailleSupHeader = 20;
			this.browseGTCompat.Text = "browseGTCompat";
			this.vTooltip1.SetToolTip(this.browseGTCompat, "");
			this.browseGTCompat.TreeColumn = null;
			this.browseGTCompat.TypeFormSaisie = "";
			this.browseGTCompat.EventAvantGesliste += new System.EventHandler(this.browseGTCompat_EventAvantGesliste);
			this.browseGTCompat.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browseGTCompat_AvantAddColonneTaille);
			this.browseGTCompat.ApresConstructionListe += new Listes.EventBrowse(this.browseGTCompat_ApresConstructionListe);
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "gt.libelle";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browseGTCompat;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.Text = "Libelle";
			this.browseColumnHeader2.Width = 80;
			// 
			// bStyle1
			// 
			this.bStyle1.BackColor = System.Drawing.Color.Red;
			this.bStyle1.CadreColor = System.Drawing.Color.Black;
			this.bStyle1.ColorStyleDefaut = false;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.SelectBackColor = System.Drawing.Color.Red;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vPanel1
			// 
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Controls.Add(this.browse1);
			this.vPanel1.Controls.Add(this.vLabelGT);
			this.vPanel1.Controls.Add(this.vLabelDescGT);
			this.vPanel1.Controls.Add(this.vTextBoxGT);
			this.vPanel1.Controls.Add(this.vLabelSelectGTCompat);
			this.vPanel1.Controls.Add(this.avRecherche1);
			this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.vPanel1.Location = new System.Drawing.Point(3, 16);
			this.vPanel1.MinimumSize = new System.Drawing.Size(817, 80);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(849, 90);
			this.vPanel1.TabIndex = 0;
			this.vTooltip1.SetToolTip(this.vPanel1, "");
			// 
			// browse1
			// 
			this.browse1.ActiveLecture = false;
			this.browse1.AllowDrop = true;
			this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browse1.AutoGT = true;
			this.browse1.AutoNum = true;
			this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse1.BCreer = null;
			this.browse1.BLien = null;
			this.browse1.BModifier = null;
			this.browse1.BSelect = null;
			this.browse1.BSupprimer = null;
			this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse1.ColorGrille = System.Drawing.Color.LightGray;
			this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse1.CreeGT = true;
			this.browse1.DesActiveFiltre = true;
			this.browse1.FenetrePop = false;
			this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse1.FormatChamp = Listes.ColumnCasing.Style;
			this.browse1.HeaderCliquable = false;
			this.browse1.LinkedTabForms = null;
			this.browse1.Location = new System.Drawing.Point(3, 40);
			this.browse1.MenuSauve = false;
			this.browse1.MonoLecture = true;
			this.browse1.Name = "browse1";
			this.browse1.Quarantaine = false;
			this.browse1.SaisieBox = true;
			this.browse1.SauveColList = false;
			this.browse1.SelectNiveauTree = 0;
			this.browse1.Size = new System.Drawing.Size(840, 48);
			this.browse1.SqlAddColSelect = "lt.No_LibTaille";
			this.browse1.SqlAddTable = "LibTaille AS lt LEFT JOIN grille_taille AS gt ON (gt.no_grille_taille = lt.no_gril" +
    "le_taille)";
			this.browse1.SqlAddWhereAvancer = "";
			this.browse1.SqlChampDeReference = "gt.no_grille_taille";
			this.browse1.SqlChampDonneeGT = "lt.libelle";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
			this.browse1.SqlPosGT = "lt.ordre";
			this.browse1.SupportLocalization = false;
			this.browse1.TabIndex = 5;
			this.browse1.TailleHeader = 6;
			this.browse1.Tailleligne = 18;
			this.browse1.TailleSupHeader = 6;
			this.browse1.Text = "browse1";
			this.vTooltip1.SetToolTip(this.browse1, "");
			this.browse1.TreeColumn = null;
			this.browse1.TypeFormSaisie = "";
			this.browse1.ApresRestaureColonnes += new System.EventHandler(this.browse1_ApresRestaureColonnes);
			this.browse1.ChangeVisibleHScrollbar += new System.EventHandler(this.browse1_ChangeVisibleHScrollbar);
			this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
			// 
			// vLabelGT
			// 
			this.vLabelGT.AutoSize = true;
			this.vLabelGT.BackColor = System.Drawing.Color.Transparent;
			this.vLabelGT.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelGT.Location = new System.Drawing.Point(4, 3);
			this.vLabelGT.Name = "vLabelGT";
			this.vLabelGT.Size = new System.Drawing.Size(37, 13);
			this.vLabelGT.TabIndex = 0;
			this.vLabelGT.Text = "&Libellé";
			this.vLabelGT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabelGT, "");
			this.vToolTip.SetToolTip(this.vLabelGT, "Désignation de la grille de tailles");
			// 
			// vLabelDescGT
			// 
			this.vLabelDescGT.AutoSize = true;
			this.vLabelDescGT.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDescGT.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDescGT.Location = new System.Drawing.Point(3, 24);
			this.vLabelDescGT.Name = "vLabelDescGT";
			this.vLabelDescGT.Size = new System.Drawing.Size(697, 13);
			this.vLabelDescGT.TabIndex = 4;
			this.vLabelDescGT.Text = "En déplaçant les colonnes ci dessous, vous modifiez l\'ordre des tailles. Cet ordre " +
    "sera alors sauvegardé par le programme si vous validez la fenêtre.";
			this.vTooltip1.SetToolTip(this.vLabelDescGT, "");
			// 
			// vTextBoxGT
			// 
			this.vTextBoxGT.Champs = "libelle";
			this.vTextBoxGT.FileSchema = TableSchema;
			this.vTextBoxGT.ForceColor = false;
			this.vTextBoxGT.Location = new System.Drawing.Point(64, 0);
			this.vTextBoxGT.Name = "vTextBoxGT";
			this.vTextBoxGT.Size = new System.Drawing.Size(285, 20);
			this.vTextBoxGT.TabIndex = 1;
			this.vTooltip1.SetToolTip(this.vTextBoxGT, "");
			// 
			// vLabelSelectGTCompat
			// 
			this.vLabelSelectGTCompat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelSelectGTCompat.AutoSize = true;
			this.vLabelSelectGTCompat.BackColor = System.Drawing.Color.Transparent;
			this.vLabelSelectGTCompat.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelSelectGTCompat.Location = new System.Drawing.Point(532, 3);
			this.vLabelSelectGTCompat.Name = "vLabelSelectGTCompat";
			this.vLabelSelectGTCompat.Size = new System.Drawing.Size(125, 13);
			this.vLabelSelectGTCompat.TabIndex = 2;
			this.vLabelSelectGTCompat.Text = "&Groupe de grille de tailles";
			this.vLabelSelectGTCompat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabelSelectGTCompat, "");
			// 
			// avRecherche1
			// 
			this.avRecherche1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.avRecherche1.BackColor = System.Drawing.SystemColors.Control;
			this.avRecherche1.FormSize = new System.Drawing.Size(0, 0);
			this.avRecherche1.IgnoreRef = "";
			this.avRecherche1.Location = new System.Drawing.Point(663, 0);
			this.avRecherche1.Name = "avRecherche1";
			this.avRecherche1.PreActiveRechereche = false;
			this.avRecherche1.Size = new System.Drawing.Size(179, 21);
			this.avRecherche1.TabIndex = 3;
			this.avRecherche1.TableToUse = RenraLix.AvRechFile.table.GroupeTaille;
			this.avRecherche1.Titre = "";
			this.vTooltip1.SetToolTip(this.avRecherche1, "");
			this.avRecherche1.DataValidated += new System.EventHandler(this.avRecherche1_DataValidated);
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "gt.libelle";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browseGTCompat;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.Width = 150;
			// 
			// ParamGTModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vGroupMain);
			this.MinimumSize = new System.Drawing.Size(855, 330);
			this.Name = "ParamGTModif";
			this.ParentResizable = true;
			this.Size = new System.Drawing.Size(855, 422);
			this.vTooltip1.SetToolTip(this, "");
			this.vGroupMain.ResumeLayout(false);
			this.vPanel2.ResumeLayout(false);
			this.vTabControlGTCompat.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.vPanel1.ResumeLayout(false);
			this.vPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation ();

			// In creation there is no grid key yet, so browse1 is filtered on a fixed 0. The entry
			// row itself is added later in browse1_ApresConstructionListe, when _Reference is
			// empty.
			browse1.SqlAddWhere = string.Format("gt.no_grille_taille = '{0}'", 0);
			this.browse1.GeneListe();
			// The compared grids stay filtered on group 0 until a group is validated in
			// avRecherche1_DataValidated. The list is not rebuilt here.
			browseGTCompat.SqlAddWhere = string.Format("gt.quarantaine = 0 AND gt.no_groupe_taille = '{0}'", 0);
		}

		public override void UpdateIU()
		{
			if (Parametre.Params.DesignMode)
			{
				return;
			}

			base.UpdateIU ();

			// Refits browse1's height after the base update, since the scroll bar may have
			// appeared or gone.
			ResizeBrowse1();
		}

		/// <summary>
		/// Init IU with table line
		/// </summary>
		/// <param name="LoadedData"></param>
		protected override void DataLoaded(object LoadedData)
		{
			base.DataLoaded(LoadedData);

			// Appends the grid label to the box title, e.g. "Grille de tailles" with Libelle
			// "38-46" gives "Grille de tailles 38-46".
			vGroupMain.Text += " " + _Grille_Taille.Libelle;
			this.vTextBoxGT.Text = _Grille_Taille.Libelle;
			this.avRecherche1.Choix = _Grille_Taille.No_Groupe_Taille;
			// SqlQuote doubles apostrophes, so the key stays inside the quotes of the filter.
			browse1.SqlAddWhere = string.Format("gt.no_grille_taille = '{0}'", SqlQuote(_Grille_Taille.No_Interne));
			this.browse1.GeneListe();
			// Excludes this grid itself, so only the other non-quarantined grids of the same group
			// are compared.
			browseGTCompat.SqlAddWhere = string.Format("gt.quarantaine = 0 AND gt.no_groupe_taille = '{0}' AND gt.no_grille_taille <> '{1}'", SqlQuote(_Grille_Taille.No_Groupe_Taille), SqlQuote(_Grille_Taille.No_Interne));
            browseGTCompat.GeneListe();		
        }

		protected override bool CheckData()
		{
			// bReturn decides whether saving may go on. bError only records a size-position
			// mismatch with another grid, which is settled by the question below.
			bool bReturn = true;
			bool bError = false;

			// Vérification libellé
			if (this.vTextBoxGT.Text == "")
			{
				new VCtrlHotSpot(this.vTextBoxGT, 150994945); //"Vous devez Saisir un champ !"
				bReturn = false;
			}
			if (avRecherche1.CheckMustExist(true) == false)
			{
				bReturn = false;
			}

			// vérification si il y a des tailles vides
			List<string> lstColTaille = new List<string>();
			int nbTaillesSaisies = 0;
			string sDefTaille;
			// Reads the single row Items[0] in column Index order, so lstColTaille[j] is the
			// trimmed size of column j. An empty entry marks an unused position.
			foreach (BColumnHeader col in this.browse1.Columns)
			{
				sDefTaille = browse1.Items[0].data[col.Index].Text.Trim();
				lstColTaille.Add(sDefTaille);
				if (sDefTaille != "")
				{
					nbTaillesSaisies++;
				}
			}
			// With no size at all, nothing is compared, and browse1 is flagged instead.
			if (nbTaillesSaisies > 0)
			{
				// Vérification de la compatibilité avec les autres grilles de tailles
				for (int i = 0; i < browseGTCompat.Items.Count; i++)
				{
					// Position j of this grid is matched against cell j + 1 of each compared grid,
					// because that list's first column shows the grid label. E.g. entered
					// "S","M","" against "36","38","40" mismatches at j = 2.
					for (int j = 0; j < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; j++)
					{
						// 6 grille de tailles du groupe de grille de tailles
						string sDefTailleGt = "";
						// A cell without an object[] value counts as an empty size.
						if (this.browseGTCompat.Items[i].data[j + 1].donnee is object[])
						{
							sDefTailleGt = Convert.ToString((this.browseGTCompat.Items[i].data[j + 1].donnee as object[])[(int)GTAccess.defTaille]);
						}
						if (lstColTaille[j] == "" && sDefTailleGt.Trim() != ""
							|| lstColTaille[j] != "" && sDefTailleGt.Trim() == "")
						{
							bError = true;
							// The bound includes NombreMaxTaille so that the label column and
							// every size column of the mismatching grid are marked.
							for (int k = 0; k < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille + 1; k++)
							{
								this.browseGTCompat.Items[i].data[k].Apparence = Listes.Apparence.PremierAjoute;
							}
						}
					}
				}
			}
			else
			{
				new VCtrlHotSpot(this.browse1, 150994945); //"Vous devez Saisir un champ !"
				bReturn = false;
			}

			// Il est impossible d'être á la fois compatible et non compatible !
			if (bError)
			{
				new VCtrlHotSpot(this.browseGTCompat, 150994977); //"Les grilles des tailles ne sont pas compatibles !"
				// Cancel is the default button, so a quick Enter keeps the screen open for more
				// input.
				switch (MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("La grille de tailles n'est pas compatible avec le groupe !\n[OUI] pour rendre toutes les grilles compatibles entre elles.\n[NON] pour forcer la compatibilité sur la grille saisie.\n[Annuler] pour compléter votre saisie."), LoadResources.LoadPack.Translate("Question?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
				{
					case DialogResult.Cancel:
						bReturn = false;
						break;
					case DialogResult.No:
						bReturn = true;
						// Rebuilt from scratch, so repeated checks don't pile up entries. Each
						// mismatched position of another grid becomes a TLibTaille at order j + 1
						// with that grid's key. Its Libelle is "" where only the other grid has a
						// size, and "." where only this grid has one.
						_Grille_Taille.CompatibiliteTaille.Clear();
						for (int i = 0; i < browseGTCompat.Items.Count; i++)
						{
							for (int j = 0; j < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; j++)
							{
								if (j + 1 >= this.browseGTCompat.Items[i].data.Length)
								{
									// condition qui ne peux pas se produire !
									break;
								}
								// 6 grille de tailles du groupe de grille de tailles
								string sDescriptive = "";
								string sDefTailleGt = "";
								if (this.browseGTCompat.Items[i].data[j + 1].donnee is object[])
								{
									sDescriptive = Convert.ToString((this.browseGTCompat.Items[i].data[j + 1].donnee as object[])[(int)GTAccess.descriptiveTaille]);
									sDefTailleGt = Convert.ToString((this.browseGTCompat.Items[i].data[j + 1].donnee as object[])[(int)GTAccess.defTaille]);
								}
								if (sDescriptive == null)
								{
									sDescriptive = "";
								}
								if (lstColTaille[j] == "" && sDefTailleGt.Trim() != "")
								{
									// 6 grille de tailles de la même série avec inconnu 
									TLibTaille tLibTaille = new TLibTaille(sDefTailleGt, j + 1, sDescriptive, this.browseGTCompat.GetChampDeReference(i) as string);
									tLibTaille.Libelle = "";
									_Grille_Taille.CompatibiliteTaille.Add(tLibTaille);
								}
								else if (lstColTaille[j] != "" && sDefTailleGt.Trim() == "")
								{
									TLibTaille tLibTaille = new TLibTaille(sDefTailleGt, j + 1, sDescriptive, this.browseGTCompat.GetChampDeReference(i) as string);
									tLibTaille.Libelle = ".";
									_Grille_Taille.CompatibiliteTaille.Add(tLibTaille);
								}
							}
						}
						break;
					case DialogResult.Yes:
						// Gives this grid a "." at each position where a compared grid has a size
						// and this one has none. E.g. "S","","L" against "36","38","" becomes
						// "S",".","L".
						for (int i = 0; i < browseGTCompat.Items.Count; i++)
						{
							for (int j = 0; j < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; j++)
							{
								string sDefTailleGt = "";
								if (this.browseGTCompat.Items[i].data[j + 1].donnee is object[])
								{
									sDefTailleGt = Convert.ToString((this.browseGTCompat.Items[i].data[j + 1].donnee as object[])[(int)GTAccess.defTaille]);
								}
								if (lstColTaille[j] == "" && sDefTailleGt.Trim() != "")
								{
									lstColTaille[j] = ".";
								}
							}
						}
						// maj des colonnes de la grille de tailles pour avoir un nom dans les colonnes (pour avoir cohérences avec StockExplorer.Browse
						int cnt = 0;
						// Writes lstColTaille back into the row's cells in the same column order
						// it was read from.
						foreach (BColumnHeader columnHeader in this.browse1.Columns)
						{
							this.browse1.Items[0].data[columnHeader.Index].donnee = lstColTaille[cnt];
							cnt++;
						}
						// Positions where only this grid has a size still mismatch after filling.
						// In the example above this is "L" against "", so the No branch records
						// those.
						goto case DialogResult.No;
				}
			}
			return bReturn;
		}

		private void browse1_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			// Runs on every build, so the size columns stay editable after each regeneration.
			foreach (BColumnHeader col in this.browse1.Columns)
			{
				col.ColonneEdit = true;
			}
			if (_1er == false)
			{
				_1er = true;
				if ((_Reference as string).Length == 0)
				{
					// autoinsertion d'une ligne de saisie de taille de la grille des tailles en mode création
					this.browse1.Items.Add(new BListViewItem(Parametre.CurrentUser.Params.Comportement.NombreMaxTaille));
				}
				// Fits exactly one header and one row. E.g. TailleHeader 6 + Tailleligne 18 +
				// border (Height − ClientSize.Height, say 4) + 2 = 30, plus the scroll bar height
				// when shown.
				this.browse1.Height = this.browse1.TailleHeader + this.browse1.Tailleligne + (this.browse1.Height - this.browse1.ClientSize.Height) + 2;
				if (this.browse1.IsHScrollVisible())
				{
					this.browse1.Height += this.browse1.HauteurScrollBarH;
				}
				// The top panel ends 5 pixels below browse1, and the docked-fill vPanel2 takes the
				// remaining height.
				this.vPanel1.Height = this.browse1.Top + this.browse1.Height + 5;
			}
			this.browse1.Selected = 0;
			vTextBoxGT.Focus();
			// de base, on n'effectue pas la sauvegarde des positions des colonnes dans la bdd (paramétrages)
			this.browse1.SauveColList = false;
		}

		/// <summary>
		/// redimensione la zone de la première grille
		/// </summary>
		private void ResizeBrowse1()
		{
			// Suspending layout batches the two height changes into one layout pass.
			this.SuspendLayout();
			// This runs each time the scrollbar visibility changes, so the height is rebuilt from
			// the header and row sizes, and the bar height is added only when the bar is shown.
			if (this.browse1.IsHScrollVisible())
			{
				// E.g. 6 + 18 + DistanceAvecleBord 2 × 2 + 2 = 30, plus HauteurScrollBarH.
				this.browse1.Height = this.browse1.TailleHeader + this.browse1.Tailleligne + this.browse1.DistanceAvecleBord * 2 + 2 + this.browse1.HauteurScrollBarH;
			}
			else
			{
				this.browse1.Height = this.browse1.TailleHeader + this.browse1.Tailleligne + this.browse1.DistanceAvecleBord * 2 + 2;
			}
			this.vPanel1.Height = this.browse1.Top + this.browse1.Height + 5;
			this.ResumeLayout();
		}

		private void browse1_ChangeVisibleHScrollbar(object sender, EventArgs e)
		{
			ResizeBrowse1();
		}

		private void browse1_ApresRestaureColonnes(object sender, EventArgs e)
		{
			ResizeBrowse1();
		}


		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Grille_Taille(reference, Quarantaine);
		}

		/// <summary>
		/// Sauvegarde des données
		/// </summary>
		protected override void Implementation(TClassWrite TModule)
		{
			// The stored sizes are read from _Grille_Taille, but the new values are written into
			// TModule.
			TGrille_Taille TGrille_Tailles = (TGrille_Taille)TModule;

			// création d'un tableau d'élément de type TLibTaille depuis l'ordre enregistré dans la bdd
			TLibTaille[] tabLibTaille = new TLibTaille[this.browse1.Columns.Count];
			foreach (TLibTaille tlibTaille in _Grille_Taille.LibTailles)
			{
				// Each stored size is placed at slot Ordre − 1, so Ordre must lie between 1 and
				// the column count. The clones leave the loaded record unchanged.
				tabLibTaille[tlibTaille.Ordre - 1] = (TLibTaille)tlibTaille.Clone();
			}

			// col.Index is the column's fixed slot, and PosIndex is its displayed position after
			// dragging. E.g. with S, M, L stored and L dragged first, L gets Ordre 1, S 2 and M 3.
			// A stored size whose text was cleared is kept with an empty Libelle.
			foreach (BColumnHeader col in this.browse1.Columns)
			{
				int index = col.Index;
				TLibTaille tLibTaille = tabLibTaille[index];
				if (tLibTaille != null)
				{
					tLibTaille.Libelle = this.browse1.Items[0].data[index].Text;
					tLibTaille.Ordre = col.PosIndex + 1;
				}
				else if (this.browse1.Items[0].data[index].Text.Length != 0)
				{
					// Only typed text creates a new size, attached to this grid's number.
					tabLibTaille[index] = new TLibTaille(this.browse1.Items[0].data[index].Text, col.PosIndex + 1);
					tabLibTaille[index].No_Grille_Taille = TGrille_Tailles.No_Grille_Taille;
				}
			}
			// mettre à jour le tabLibTaille
			TLibTailles TLibTailles = new TLibTailles();
			// Empty slots are dropped, so untyped columns are never saved.
			for (int i = 0; i < tabLibTaille.Length; i++)
			{
				if (tabLibTaille[i] != null)
				{
					TLibTailles.Add(tabLibTaille[i]);
				}
			}

			TGrille_Tailles.Libelle = this.vTextBoxGT.Text;
			TGrille_Tailles.No_Groupe_Taille = this.avRecherche1.Choix;
			TGrille_Tailles.LibTailles.Implementation(TLibTailles);
		}

		private void avRecherche1_DataValidated(object sender, System.EventArgs e)
		{
			if (avRecherche1.Choix != "")
			{
				if (IsInCreation)
				{
					// In creation the grid has no key of its own yet, so nothing is excluded.
					browseGTCompat.SqlAddWhere = string.Format("gt.quarantaine = 0 AND gt.no_groupe_taille = '{0}'", SqlQuote(avRecherche1.Choix));
				}
				else
				{
					browseGTCompat.SqlAddWhere = string.Format("gt.quarantaine = 0 AND gt.no_groupe_taille = '{0}' AND gt.no_grille_taille <> '{1}'", SqlQuote(avRecherche1.Choix), SqlQuote(_Grille_Taille.No_Interne));
				}
				browseGTCompat.GeneListe();
			}
		}

		/// <summary>
		/// Double les apostrophes d'une valeur insérée entre quotes dans une clause SQL.
		/// </summary>
		private static string SqlQuote(object value)
		{
			// E.g. "O'Neil" becomes "O''Neil".
			return Convert.ToString(value).Replace("'", "''");
		}

        /// <summary>
        /// Without a group of grids, no grid is compared (as OnOpeningCreation does).
        /// </summary>
        private void browseGTCompat_EventAvantGesliste(object sender, EventArgs e)
        {
            if (avRecherche1.Choix == "" && IsInCreation)
                browseGTCompat.SqlAddWhere = string.Format("gt.quarantaine = 0 AND gt.no_groupe_taille = '{0}'", 0);
        }

        /// <summary>
        /// The other grids of the group are shown for comparison, not edited.
        /// </summary>
        private void browseGTCompat_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            foreach (BColumnHeader col in this.browseGTCompat.Columns)
                col.ColonneEdit = false;
        }

        private void browseGTCompat_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            // Size cells in the comparison list are rendered through _Transform.
            e.ColonneTaille.FormatChamp = Listes.ColumnCasing.ProcString;
            e.ColonneTaille.procStyle = _Transform;
        }

        private string _Transform(ParamsValues UserParams, object[] Reader)
        {
            // Expects the first reader value to be a string and shows it uppercased.
            return ((string)Reader[0]).ToUpper();
        }
    }
}
