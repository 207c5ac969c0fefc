/*
 * Edits one categorie1 record through a label text box and four optional links (tax group, season,
 * label template, size grid), each a checkbox paired with a search box. ReceiptSQLData takes a row
 * shaped like the SqlSelect column list and copies it by position into the controls and into the
 * four link fields. CheckData later validates the input and rewrites those fields. The checkbox
 * handlers keep each search box's enabled state in step with its checkbox.
 * SetHandledCategorySpecifics runs after construction and after each UpdateIU so that subclasses
 * can adjust the form.
 */
#region Utilisation
using System;
using System.Windows.Forms;


using RepCommon.Constantes;

using Parametre;
using Parametrage;

using GestionBase;
using ObnoTor.FormFlottante;
using ObnoTor;
using RenraLix;
using Browse;
using TelleLio;
#endregion

namespace BaseSetup
{
	/// <summary>
	/// Saisie des paramètres de la catégorie1
	/// </summary>
	public class ParamCategorieModif : TemplateRecord.RecordSQLObject
	{
		#region Champs de saisie
		private MelnoBex.VLabel vLabelLibelle;
		protected LienSGBDM.UIs.SchemaTextBox vTextBoxLibelle;
		/// <summary>
		/// Each search box is bound by TableToUse to its lookup table, and the label-template box
		/// adds an extra SQL condition to its search.
		/// </summary>
		protected RenraLix.AvRechFile avRechercheGT;
		protected RenraLix.AvRechFile avRechercheTVA;
		protected RenraLix.AvRechFile avRechercheSaison;
		protected RenraLix.AvRechFile avRechercheEtiq;
		private MelnoBex.VCheckBox vCheckBoxGT;
		private MelnoBex.VCheckBox vCheckBoxTVA;
		private MelnoBex.VCheckBox vCheckBoxSaison;
		private MelnoBex.VCheckBox vCheckBoxEtiquette;
		#endregion
		#region Controles
		protected MelnoBex.VGroupBox vGroupMain;
		private System.Windows.Forms.TabPage tabPage1;
		private ConteneurTabForm vContainer;
		#endregion

		/// <summary>
		/// "%nil%" marks a link that is not set; CheckData writes it for every unchecked link.
		/// </summary>
		protected string no_saison = "%nil%";
		protected string no_grille_taille = "%nil%";
		protected string no_etiquette = "%nil%";
		protected string no_groupe_taxe = "%nil%";
		private System.ComponentModel.IContainer components;

		#region Initialisation
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vLabelLibelle = new MelnoBex.VLabel();
			this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
			this.avRechercheGT = new RenraLix.AvRechFile();
			this.avRechercheTVA = new RenraLix.AvRechFile();
			this.avRechercheSaison = new RenraLix.AvRechFile();
			this.avRechercheEtiq = new RenraLix.AvRechFile();
			this.vCheckBoxGT = new MelnoBex.VCheckBox();
			this.vCheckBoxTVA = new MelnoBex.VCheckBox();
			this.vCheckBoxSaison = new MelnoBex.VCheckBox();
			this.vCheckBoxEtiquette = new MelnoBex.VCheckBox();
			this.vGroupMain = new MelnoBex.VGroupBox();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
			this.vGroupMain.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.vContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// vLabelLibelle
			// 
			this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
			this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelLibelle.Location = new System.Drawing.Point(6, 20);
			this.vLabelLibelle.Name = "vLabelLibelle";
			this.vLabelLibelle.Size = new System.Drawing.Size(51, 16);
			this.vLabelLibelle.TabIndex = 0;
			this.vLabelLibelle.Text = "&Libellé";
			this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vTextBoxLibelle
			// 
			this.vTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxLibelle.Champs = "libelle";
			this.vTextBoxLibelle.FileSchema = this.TableSchema;
			this.vTextBoxLibelle.ForceColor = false;
			this.vTextBoxLibelle.Location = new System.Drawing.Point(107, 19);
			this.vTextBoxLibelle.Name = "vTextBoxLibelle";
			this.vTextBoxLibelle.Size = new System.Drawing.Size(205, 20);
			this.vTextBoxLibelle.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vTextBoxLibelle, "Désignation de la catégorie");
			// 
			// avRechercheGT
			// 
			this.avRechercheGT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avRechercheGT.BackColor = System.Drawing.SystemColors.Control;
			this.avRechercheGT.Enabled = false;
			this.avRechercheGT.FormSize = new System.Drawing.Size(0, 0);
			this.avRechercheGT.IgnoreRef = "";
			this.avRechercheGT.Location = new System.Drawing.Point(107, 132);
			this.avRechercheGT.Name = "avRechercheGT";
			this.avRechercheGT.PreActiveRechereche = false;
			this.avRechercheGT.Size = new System.Drawing.Size(205, 21);
			this.avRechercheGT.TabIndex = 9;
			this.avRechercheGT.TableToUse = RenraLix.AvRechFile.table.Grille_tailles;
			this.avRechercheGT.Titre = "";
			// 
			// avRechercheTVA
			// 
			this.avRechercheTVA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avRechercheTVA.BackColor = System.Drawing.SystemColors.Control;
			this.avRechercheTVA.Enabled = false;
			this.avRechercheTVA.FormSize = new System.Drawing.Size(0, 0);
			this.avRechercheTVA.IgnoreRef = "";
			this.avRechercheTVA.Location = new System.Drawing.Point(107, 45);
			this.avRechercheTVA.Name = "avRechercheTVA";
			this.avRechercheTVA.PreActiveRechereche = false;
			this.avRechercheTVA.Size = new System.Drawing.Size(205, 21);
			this.avRechercheTVA.TabIndex = 3;
			this.avRechercheTVA.TableToUse = RenraLix.AvRechFile.table.GroupeTaxe;
			this.avRechercheTVA.Titre = "";
			// 
			// avRechercheSaison
			// 
			this.avRechercheSaison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avRechercheSaison.BackColor = System.Drawing.SystemColors.Control;
			this.avRechercheSaison.Enabled = false;
			this.avRechercheSaison.FormSize = new System.Drawing.Size(0, 0);
			this.avRechercheSaison.IgnoreRef = "";
			this.avRechercheSaison.Location = new System.Drawing.Point(107, 75);
			this.avRechercheSaison.Name = "avRechercheSaison";
			this.avRechercheSaison.PreActiveRechereche = false;
			this.avRechercheSaison.Size = new System.Drawing.Size(205, 21);
			this.avRechercheSaison.TabIndex = 5;
			this.avRechercheSaison.TableToUse = RenraLix.AvRechFile.table.Saison;
			this.avRechercheSaison.Titre = "";
			// 
			// avRechercheEtiq
			// 
			this.avRechercheEtiq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avRechercheEtiq.BackColor = System.Drawing.SystemColors.Control;
			this.avRechercheEtiq.Enabled = false;
			this.avRechercheEtiq.FormSize = new System.Drawing.Size(0, 0);
			this.avRechercheEtiq.IgnoreRef = "";
			this.avRechercheEtiq.Location = new System.Drawing.Point(107, 105);
			this.avRechercheEtiq.Name = "avRechercheEtiq";
			this.avRechercheEtiq.PreActiveRechereche = false;
			this.avRechercheEtiq.Size = new System.Drawing.Size(205, 21);
			this.avRechercheEtiq.SQLAddCondition = "AND TypeEtiquette = \'0\'";
			this.avRechercheEtiq.TabIndex = 7;
			this.avRechercheEtiq.TableToUse = RenraLix.AvRechFile.table.QuadrilleStock;
			this.avRechercheEtiq.Titre = "";
			// 
			// vCheckBoxGT
			// 
			this.vCheckBoxGT.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxGT.ImageFromIconPack = null;
			this.vCheckBoxGT.Location = new System.Drawing.Point(9, 135);
			this.vCheckBoxGT.Name = "vCheckBoxGT";
			this.vCheckBoxGT.Size = new System.Drawing.Size(95, 17);
			this.vCheckBoxGT.TabIndex = 8;
			this.vCheckBoxGT.Text = "&Grille de tailles";
			this.vCheckBoxGT.UseVisualStyleBackColor = true;
			this.vCheckBoxGT.CheckedChanged += new System.EventHandler(this.vCheckBoxGT_CheckedChanged);
			// 
			// vCheckBoxTVA
			// 
			this.vCheckBoxTVA.AutoSize = true;
			this.vCheckBoxTVA.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxTVA.ImageFromIconPack = null;
			this.vCheckBoxTVA.Location = new System.Drawing.Point(9, 48);
			this.vCheckBoxTVA.Name = "vCheckBoxTVA";
			this.vCheckBoxTVA.Size = new System.Drawing.Size(50, 17);
			this.vCheckBoxTVA.TabIndex = 2;
			this.vCheckBoxTVA.Text = "&Taxe";
			this.vCheckBoxTVA.UseVisualStyleBackColor = true;
			this.vCheckBoxTVA.CheckedChanged += new System.EventHandler(this.vCheckBoxTVA_CheckedChanged);
			// 
			// vCheckBoxSaison
			// 
			this.vCheckBoxSaison.AutoSize = true;
			this.vCheckBoxSaison.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxSaison.ImageFromIconPack = null;
			this.vCheckBoxSaison.Location = new System.Drawing.Point(9, 78);
			this.vCheckBoxSaison.Name = "vCheckBoxSaison";
			this.vCheckBoxSaison.Size = new System.Drawing.Size(58, 17);
			this.vCheckBoxSaison.TabIndex = 4;
			this.vCheckBoxSaison.Text = "&Saison";
			this.vCheckBoxSaison.UseVisualStyleBackColor = true;
			this.vCheckBoxSaison.CheckedChanged += new System.EventHandler(this.vCheckBoxSaison_CheckedChanged);
			// 
			// vCheckBoxEtiquette
			// 
			this.vCheckBoxEtiquette.AutoSize = true;
			this.vCheckBoxEtiquette.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxEtiquette.ImageFromIconPack = null;
			this.vCheckBoxEtiquette.Location = new System.Drawing.Point(9, 108);
			this.vCheckBoxEtiquette.Name = "vCheckBoxEtiquette";
			this.vCheckBoxEtiquette.Size = new System.Drawing.Size(68, 17);
			this.vCheckBoxEtiquette.TabIndex = 6;
			this.vCheckBoxEtiquette.Text = "&Etiquette";
			this.vCheckBoxEtiquette.UseVisualStyleBackColor = true;
			this.vCheckBoxEtiquette.CheckedChanged += new System.EventHandler(this.vCheckBoxEtiquette_CheckedChanged);
			// 
			// vGroupMain
			// 
			this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.vCheckBoxEtiquette);
			this.vGroupMain.Controls.Add(this.vCheckBoxSaison);
			this.vGroupMain.Controls.Add(this.vCheckBoxTVA);
			this.vGroupMain.Controls.Add(this.vCheckBoxGT);
			this.vGroupMain.Controls.Add(this.avRechercheEtiq);
			this.vGroupMain.Controls.Add(this.avRechercheSaison);
			this.vGroupMain.Controls.Add(this.avRechercheTVA);
			this.vGroupMain.Controls.Add(this.avRechercheGT);
			this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
			this.vGroupMain.Controls.Add(this.vLabelLibelle);
			this.vGroupMain.Location = new System.Drawing.Point(6, 6);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(318, 164);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Catégorie 1";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.vGroupMain);
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(330, 176);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Informations générales";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// vContainer
			// 
			this.vContainer.Controls.Add(this.tabPage1);
			this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vContainer.Location = new System.Drawing.Point(0, 0);
			this.vContainer.Name = "vContainer";
			this.vContainer.SelectedIndex = 0;
			this.vContainer.Size = new System.Drawing.Size(338, 203);
			this.vContainer.TabIndex = 1;
			// 
			// ParamCategorieModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.vContainer);
			this.IdTable = "no_categorie1";
			this.MinimumSize = new System.Drawing.Size(338, 203);
			this.Name = "ParamCategorieModif";
			this.ParentResizable = true;
			this.Size = new System.Drawing.Size(338, 203);
			this.SqlSelect = "no_categorie1, libelle, no_groupe_taxe, no_saison, no_etiquette, no_grille_taill" +
				"e FROM categorie1";
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.vContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructeurs
		/// <summary>
		/// Constructeur
		/// </summary>
		public ParamCategorieModif()
		{
            InitializeComponent();
            // This runs after InitializeComponent, so an override of the hook can already reach
            // every control.
            SetHandledCategorySpecifics();
		}
		#endregion

		#region Accés BD
		#region Mise à jour Interface Utilisateur
		public override void UpdateIU()
		{
			// Pas de code pendant le designer
			if( Params.DesignMode )
				return;

			// Mise à jour Interface Utilisateur
			base.UpdateIU();
            // The hook runs after base.UpdateIU, so its changes are applied last and are not
            // undone by the base refresh.
            SetHandledCategorySpecifics();
		}
		#endregion
		#region Priorité dans les écritures d'opération
		protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			// Operations written for this record are given the Urgent priority.
			return RepCommon.Constantes.RepPriorities.Urgent;
		}
		#endregion
		#endregion

        /// <summary>
        /// Hook for subclasses, run after construction and after every UpdateIU; empty here.
        /// </summary>
        protected virtual void SetHandledCategorySpecifics()
        {
            
        }

		/// <summary>
		/// Each checkbox handler keeps its search box enabled only while the box is checked, since
		/// the designer creates the search boxes disabled.
		/// </summary>
		private void vCheckBoxEtiquette_CheckedChanged(object sender, System.EventArgs e)
		{
			if( vCheckBoxEtiquette.Checked )
				avRechercheEtiq.Enabled = true;
			else
				avRechercheEtiq.Enabled = false;
		}

		private void vCheckBoxGT_CheckedChanged(object sender, System.EventArgs e)
		{
			if( vCheckBoxGT.Checked )
				avRechercheGT.Enabled = true;
			else
				avRechercheGT.Enabled = false;		
		}

		private void vCheckBoxTVA_CheckedChanged(object sender, System.EventArgs e)
		{
			if( vCheckBoxTVA.Checked )
				avRechercheTVA.Enabled = true;
			else
				avRechercheTVA.Enabled = false;		
		}

		private void vCheckBoxSaison_CheckedChanged(object sender, System.EventArgs e)
		{
			if( vCheckBoxSaison.Checked )
				avRechercheSaison.Enabled = true;
			else
				avRechercheSaison.Enabled = false;			
		}
		
		#region Gestion de l'interface utilisateur
		protected override void ReceiptSQLData(string[] SqlData)
		{
			// The base class handles the row first; index 0, the record key, is not read in this
			// method.
			base.ReceiptSQLData(SqlData);

			// Mini File Data :
			// with no_categorie1, libelle, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille
			vGroupMain.Text += " " + SqlData[1];
			vTextBoxLibelle.Text					= SqlData[1];
			// Indexes 2 to 5 follow the SqlSelect column order: tax group, season, label template,
			// size grid.
			avRechercheTVA.Choix					= SqlData[2];
			avRechercheSaison.Choix					= SqlData[3];
			avRechercheEtiq.Choix					= SqlData[4];
			avRechercheGT.Choix						= SqlData[5];
			// Each empty stored link leaves its checkbox unchecked; a non-empty one checks it, and
			// the checkbox handler then enables the matching search box.
			if ( SqlData[2] != "" )
				vCheckBoxTVA.Checked = true;
			if ( SqlData[3] != "" )
				vCheckBoxSaison.Checked = true;
			if ( SqlData[4] != "" )
				vCheckBoxEtiquette.Checked = true;
			if ( SqlData[5] != "" )
				vCheckBoxGT.Checked = true;

			// The link numbers are kept as read, so a record saved without edits keeps its current
			// links.
			no_groupe_taxe = SqlData[2];
			no_saison = SqlData[3];
			no_etiquette = SqlData[4];
			no_grille_taille = SqlData[5];
		}

		protected override bool CheckData()
		{
			// The result starts true and can only be set to false below, never back to true.
			bool result = true;

			// An unchecked link is reset to "%nil%" whatever the search box holds; a checked link
			// is taken from the search box only when it exists.
			if( vCheckBoxGT.Checked )
			{
				// A failed check clears only the result; the other links and the label are still
				// checked, so every error is reported in one pass.
				if( !avRechercheGT.CheckMustExist( true ) )
					result = false;
				else
					no_grille_taille = avRechercheGT.Choix;
			}
			else
				no_grille_taille = "%nil%";

			// The label template, season and tax blocks repeat the size-grid pattern, each for its
			// own field.
			if( vCheckBoxEtiquette.Checked )
			{
				if( !avRechercheEtiq.CheckMustExist( true ) )
					result = false;
				else
					no_etiquette = avRechercheEtiq.Choix;
			}
			else
				no_etiquette = "%nil%";

			if( vCheckBoxSaison.Checked )
			{
				if( !avRechercheSaison.CheckMustExist( true ) )
					result = false;
				else
					no_saison = avRechercheSaison.Choix;
			}
			else
				no_saison = "%nil%";

			if( vCheckBoxTVA.Checked )
			{
				if( !avRechercheTVA.CheckMustExist( true ) )
					result = false;
				else
					no_groupe_taxe = avRechercheTVA.Choix;
			}
			else
				no_groupe_taxe = "%nil%";		

			// Only an empty label is refused; the links are all optional.
			if( vTextBoxLibelle.Text == "" )
			{
				// An empty label is flagged on the text box through VCtrlHotSpot, using the fixed
				// code shown.
				new VCtrlHotSpot( vTextBoxLibelle, 150994945 );
				result = false;
			}

			// For example, if Taxe is checked with a code that fails CheckMustExist and the label
			// is empty, the result is false, and no_groupe_taxe keeps the value read by
			// ReceiptSQLData.
			return result;
		}
		#endregion
	}
}
