/*
 * Shows guelte plans from the planguelte table in one Browse grid, under four tabs that filter the
 * plans by their start and end dates against the current date. Changing tab moves that single grid
 * onto the chosen page, sets an extra WHERE clause and rebuilds the list. Create and modify pass
 * the grid's reference value to the grid through BrowseContext. Delete and the results calculation
 * run as background Traitment jobs: a delete rebuilds the list only when it ends without error,
 * and results open in a preview window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Browse;
using RepClient;
using LienSGBDM;
using RepCommon;
using cyvaVia;
using VReport;
using VReport.ReportDatas;
using VReport.Formaters;
using DesignProgress;
using TemplateObjet;
using RepGestionBase;
using Parametre;
using ObnoTor;
using ObnoTor.FormFlottante;
using Listes;
using Object=System.Object;
using RepGestionSQL;
using ExtractionWindow;

namespace Gueltes {
	public class ListePlansGueltes : ObnoTor.VForm
	{ 
		private System.ComponentModel.IContainer components;
		
		private Browse.Browse listePlans;
		private MelnoBex.Templates.VButtonTemplate vButtonCreate;
		private MelnoBex.Templates.VButtonTemplate vButtonModify;
		private MelnoBex.Templates.VButtonTemplate vButtonDelete;
		private MelnoBex.Templates.VButtonTemplate vButtonClose;
		/// <summary>
		/// Reconduire and Résultats start disabled and are turned on or off together by the grid's
		/// selection handler.
		/// </summary>
		private MelnoBex.VButton vButtonDuplicate;
		private MelnoBex.VButton vButtonResultat;
		private MelnoBex.VTabControl vTabControlPlansGueltes;
		private MelnoBex.VTabPage vTabPagePlans;
		private MelnoBex.VTabPage vTabPageEnCours;
		private MelnoBex.VTabPage vTabPageEnPrepa;
		private MelnoBex.VTabPage vTabPageArchived;
		private Browse.BrowseColumnHeader bColLibelle;
		private Browse.BrowseColumnHeader bColDateDebut;
		private Browse.BrowseColumnHeader bColDateFin;
		private Browse.BrowseColumnHeader bColTypeGuelte;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// la méthode avec l'éditeur de code. Utilisez plutôt l'éditeur de formulaires Windows.
		/// </summary>
		private void InitializeComponent()
		{
			this.listePlans = new Browse.Browse();
			this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModify = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDelete = new MelnoBex.Templates.VButtonTemplate();
			this.bColLibelle = new Browse.BrowseColumnHeader();
			this.bColDateDebut = new Browse.BrowseColumnHeader();
			this.bColDateFin = new Browse.BrowseColumnHeader();
			this.bColTypeGuelte = new Browse.BrowseColumnHeader();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDuplicate = new MelnoBex.VButton();
			this.vTabControlPlansGueltes = new MelnoBex.VTabControl();
			this.vTabPagePlans = new MelnoBex.VTabPage();
			this.vTabPageEnCours = new MelnoBex.VTabPage();
			this.vTabPageEnPrepa = new MelnoBex.VTabPage();
			this.vTabPageArchived = new MelnoBex.VTabPage();
			this.vButtonResultat = new MelnoBex.VButton();
			this.vTabControlPlansGueltes.SuspendLayout();
			this.vTabPagePlans.SuspendLayout();
			this.SuspendLayout();
			// 
			// listePlans
			// 
			this.listePlans.AllowDrop = true;
			this.listePlans.BackColor_ligne1 = System.Drawing.Color.FromArgb(((byte)(220)), ((byte)(232)), ((byte)(255)));
			this.listePlans.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.listePlans.BCreer = this.vButtonCreate;
			this.listePlans.BLien = null;
			this.listePlans.BModifier = this.vButtonModify;
			this.listePlans.BSelect = null;
			this.listePlans.BSupprimer = this.vButtonDelete;
			this.listePlans.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.listePlans.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.listePlans.ColorGrille = System.Drawing.Color.LightGray;
			this.listePlans.ColorPreSelectFond = System.Drawing.Color.FromArgb(((byte)(231)), ((byte)(237)), ((byte)(245)));
			this.listePlans.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.listePlans.ColorSelectFond = System.Drawing.Color.FromArgb(((byte)(185)), ((byte)(203)), ((byte)(231)));
			this.listePlans.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.listePlans.Columns.AddRange(new Listes.BColumnHeader[] {
																			this.bColLibelle,
																			this.bColDateDebut,
																			this.bColDateFin,
																			this.bColTypeGuelte});
			this.listePlans.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listePlans.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.listePlans.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.listePlans.LinkedTabForms = null;
			this.listePlans.Location = new System.Drawing.Point(3, 3);
			this.listePlans.Name = "listePlans";
			this.listePlans.SelectNiveauTree = 0;
			this.listePlans.Size = new System.Drawing.Size(476, 199);
			this.listePlans.SqlAddTable = "planguelte AS p";
			this.listePlans.SqlAddWhereAvancer = "";
			this.listePlans.SqlChampDeReference = "p.no_planguelte";
			this.listePlans.SqlHavingFiltre = "";
			this.listePlans.SQLLien = "";
			this.listePlans.SupportLocalization = false;
			this.listePlans.TabIndex = 0;
			this.listePlans.TailleHeader = 20;
			this.listePlans.Tailleligne = 18;
			this.listePlans.TailleSupHeader = 20;
			this.listePlans.Text = "listeAvecBouton1";
			this.vToolTip.SetToolTip(this.listePlans, "");
			this.listePlans.TreeColumn = null;
			this.listePlans.TypeFormSaisie = "Gueltes.DefinePlan, Gueltes";
			this.listePlans.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listePlansGueltes_SelectedIndexChanged);
			this.listePlans.EventModification += new Listes.EventData(this.listePlans_EventModification);
			this.listePlans.EventCreation += new Listes.EventData(this.listePlans_EventCreation);
			this.listePlans.EventSuppression += new Listes.EventData(this.listePlans_EventSuppression);
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreate.IconSize = 32;
			this.vButtonCreate.Image = null;
			this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreate.ImageFromIconPack = "Creer";
			this.vButtonCreate.Location = new System.Drawing.Point(12, 249);
			this.vButtonCreate.MultiLineLabel = true;
			this.vButtonCreate.Name = "vButtonCreate";
			this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreate.TabIndex = 1;
			this.vButtonCreate.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			this.vButtonCreate.UseVisualStyleBackColor = true;
			// 
			// vButtonModify
			// 
			this.vButtonModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModify.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModify.IconSize = 32;
			this.vButtonModify.Image = null;
			this.vButtonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModify.ImageFromIconPack = "Modifier";
			this.vButtonModify.Location = new System.Drawing.Point(93, 249);
			this.vButtonModify.MultiLineLabel = true;
			this.vButtonModify.Name = "vButtonModify";
			this.vButtonModify.Size = new System.Drawing.Size(75, 23);
			this.vButtonModify.TabIndex = 2;
			this.vButtonModify.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			this.vButtonModify.UseVisualStyleBackColor = true;
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDelete.IconSize = 32;
			this.vButtonDelete.Image = null;
			this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDelete.ImageFromIconPack = "Supprimer";
			this.vButtonDelete.Location = new System.Drawing.Point(174, 249);
			this.vButtonDelete.MultiLineLabel = true;
			this.vButtonDelete.Name = "vButtonDelete";
			this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
			this.vButtonDelete.TabIndex = 3;
			this.vButtonDelete.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			this.vButtonDelete.UseVisualStyleBackColor = true;
			// 
			// bColLibelle
			// 
			this.bColLibelle.ChampSQL = "p.libelle";
			this.bColLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColLibelle.ColForeColor = System.Drawing.Color.Black;
			this.bColLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColLibelle.IconPackImg = null;
			this.bColLibelle.ListView = this.listePlans;
			this.bColLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColLibelle.Text = "Libellé";
			this.bColLibelle.Width = 150;
			// 
			// bColDateDebut
			// 
			this.bColDateDebut.ChampSQL = "p.datedebut";
			this.bColDateDebut.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColDateDebut.ColForeColor = System.Drawing.Color.Black;
			this.bColDateDebut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColDateDebut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColDateDebut.FormatChamp = Listes.ColumnCasing.Date;
			this.bColDateDebut.IconPackImg = null;
			this.bColDateDebut.ListView = this.listePlans;
			this.bColDateDebut.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColDateDebut.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColDateDebut.Text = "Date début";
			this.bColDateDebut.Width = 75;
			// 
			// bColDateFin
			// 
			this.bColDateFin.ChampSQL = "p.datefin";
			this.bColDateFin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColDateFin.ColForeColor = System.Drawing.Color.Black;
			this.bColDateFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColDateFin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColDateFin.FormatChamp = Listes.ColumnCasing.Date;
			this.bColDateFin.IconPackImg = null;
			this.bColDateFin.ListView = this.listePlans;
			this.bColDateFin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColDateFin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColDateFin.Text = "Date fin";
			this.bColDateFin.Width = 75;
			// 
			// bColTypeGuelte
			// 
			this.bColTypeGuelte.ChampSQL = "p.typedeclencheur";
			this.bColTypeGuelte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColTypeGuelte.ColForeColor = System.Drawing.Color.Black;
			this.bColTypeGuelte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColTypeGuelte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColTypeGuelte.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bColTypeGuelte.IconPackImg = null;
			this.bColTypeGuelte.ListView = this.listePlans;
			this.bColTypeGuelte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColTypeGuelte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColTypeGuelte.Text = "Type de guelte";
			this.bColTypeGuelte.Width = 110;
			// 
			// vButtonClose
			// 
			this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonClose.IconSize = 32;
			this.vButtonClose.Image = null;
			this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonClose.ImageFromIconPack = "Fermer";
			this.vButtonClose.Location = new System.Drawing.Point(427, 249);
			this.vButtonClose.MultiLineLabel = true;
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonClose.TabIndex = 4;
			this.vButtonClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			this.vButtonClose.UseVisualStyleBackColor = true;
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// vButtonDuplicate
			// 
			this.vButtonDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDuplicate.Enabled = false;
			this.vButtonDuplicate.IconSize = 32;
			this.vButtonDuplicate.ImageFromIconPack = null;
			this.vButtonDuplicate.Location = new System.Drawing.Point(263, 249);
			this.vButtonDuplicate.MultiLineLabel = true;
			this.vButtonDuplicate.Name = "vButtonDuplicate";
			this.vButtonDuplicate.Size = new System.Drawing.Size(75, 23);
			this.vButtonDuplicate.TabIndex = 5;
			this.vButtonDuplicate.Text = "R&econduire";
			this.vToolTip.SetToolTip(this.vButtonDuplicate, "");
			this.vButtonDuplicate.UseVisualStyleBackColor = true;
			this.vButtonDuplicate.Click += new System.EventHandler(this.vButtonDuplicate_Click);
			// 
			// vTabControlPlansGueltes
			// 
			this.vTabControlPlansGueltes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTabControlPlansGueltes.Controls.Add(this.vTabPagePlans);
			this.vTabControlPlansGueltes.Controls.Add(this.vTabPageEnCours);
			this.vTabControlPlansGueltes.Controls.Add(this.vTabPageEnPrepa);
			this.vTabControlPlansGueltes.Controls.Add(this.vTabPageArchived);
			this.vTabControlPlansGueltes.Location = new System.Drawing.Point(12, 12);
			this.vTabControlPlansGueltes.Name = "vTabControlPlansGueltes";
			this.vTabControlPlansGueltes.SelectedIndex = 0;
			this.vTabControlPlansGueltes.Size = new System.Drawing.Size(490, 231);
			this.vTabControlPlansGueltes.TabIndex = 6;
			this.vToolTip.SetToolTip(this.vTabControlPlansGueltes, "");
			this.vTabControlPlansGueltes.SelectedIndexChanged += new System.EventHandler(this.vTabControlPlansGueltes_SelectedIndexChanged);
			// 
			// vTabPagePlans
			// 
			this.vTabPagePlans.Controls.Add(this.listePlans);
			this.vTabPagePlans.Location = new System.Drawing.Point(4, 22);
			this.vTabPagePlans.Name = "vTabPagePlans";
			this.vTabPagePlans.Padding = new System.Windows.Forms.Padding(3);
			this.vTabPagePlans.Size = new System.Drawing.Size(482, 205);
			this.vTabPagePlans.TabIndex = 0;
			this.vTabPagePlans.Text = "Tous les plans";
			this.vToolTip.SetToolTip(this.vTabPagePlans, "");
			this.vTabPagePlans.UseVisualStyleBackColor = true;
			// 
			// vTabPageEnCours
			// 
			this.vTabPageEnCours.Location = new System.Drawing.Point(4, 22);
			this.vTabPageEnCours.Name = "vTabPageEnCours";
			this.vTabPageEnCours.Padding = new System.Windows.Forms.Padding(3);
			this.vTabPageEnCours.Size = new System.Drawing.Size(482, 205);
			this.vTabPageEnCours.TabIndex = 1;
			this.vTabPageEnCours.Text = "En cours";
			this.vToolTip.SetToolTip(this.vTabPageEnCours, "");
			this.vTabPageEnCours.UseVisualStyleBackColor = true;
			// 
			// vTabPageEnPrepa
			// 
			this.vTabPageEnPrepa.Location = new System.Drawing.Point(4, 22);
			this.vTabPageEnPrepa.Name = "vTabPageEnPrepa";
			this.vTabPageEnPrepa.Size = new System.Drawing.Size(482, 205);
			this.vTabPageEnPrepa.TabIndex = 3;
			this.vTabPageEnPrepa.Text = "En préparation";
			this.vToolTip.SetToolTip(this.vTabPageEnPrepa, "");
			// 
			// vTabPageArchived
			// 
			this.vTabPageArchived.Location = new System.Drawing.Point(4, 22);
			this.vTabPageArchived.Name = "vTabPageArchived";
			this.vTabPageArchived.Size = new System.Drawing.Size(482, 205);
			this.vTabPageArchived.TabIndex = 2;
			this.vTabPageArchived.Text = "Archivés";
			this.vToolTip.SetToolTip(this.vTabPageArchived, "");
			// 
			// vButtonResultat
			// 
			this.vButtonResultat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonResultat.Enabled = false;
			this.vButtonResultat.IconSize = 32;
			this.vButtonResultat.ImageFromIconPack = null;
			this.vButtonResultat.Location = new System.Drawing.Point(344, 249);
			this.vButtonResultat.MultiLineLabel = true;
			this.vButtonResultat.Name = "vButtonResultat";
			this.vButtonResultat.Size = new System.Drawing.Size(75, 23);
			this.vButtonResultat.TabIndex = 7;
			this.vButtonResultat.Text = "&Résultats";
			this.vToolTip.SetToolTip(this.vButtonResultat, "");
			this.vButtonResultat.UseVisualStyleBackColor = true;
			this.vButtonResultat.Click += new System.EventHandler(this.vButtonResultat_Click);
			// 
			// ListePlansGueltes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(514, 284);
			this.Controls.Add(this.vButtonResultat);
			this.Controls.Add(this.vTabControlPlansGueltes);
			this.Controls.Add(this.vButtonModify);
			this.Controls.Add(this.vButtonCreate);
			this.Controls.Add(this.vButtonDuplicate);
			this.Controls.Add(this.vButtonClose);
			this.Controls.Add(this.vButtonDelete);
			this.MinimumSize = new System.Drawing.Size(522, 214);
			this.Name = "ListePlansGueltes";
			this.Text = "Plans de gueltes";
			this.vToolTip.SetToolTip(this, "");
			this.vTabControlPlansGueltes.ResumeLayout(false);
			this.vTabPagePlans.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public ListePlansGueltes()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// The type column is formatted as ProcString, so it needs this transform delegate; it
			// is set after InitializeComponent because the column object is created there.
			bColTypeGuelte.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatageGueltes.PTypeDeclencheurGuelte);
		}


		private void vTabControlPlansGueltes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// All four tabs share this one grid, and only the first page holds it at design time.
			// Adding it to the selected page moves it there, because a WinForms control has a
			// single parent; without this the other tabs would show nothing.
			this.vTabControlPlansGueltes.SelectedTab.Controls.Add(listePlans);
			switch (this.vTabControlPlansGueltes.SelectedIndex)
			{
				case 0: //tous les plans
					listePlans.SqlAddWhere = "";
					break;
				case 1: // les plans en cours
					// A plan with no end date counts as in progress. A plan starting or ending
					// today counts as in progress, and not as in preparation or archived.
					listePlans.SqlAddWhere = string.Format("p.datedebut <= '{0}' AND (p.datefin >= '{0}' OR p.datefin IS NULL) ", StringSQL.FormatSQLDate(DateTime.Now));
					break;
				case 2: // les plans en cours de préparation
					listePlans.SqlAddWhere = string.Format("p.datedebut > '{0}' ", StringSQL.FormatSQLDate(DateTime.Now));
					break;
				case 3: // les plans archivés
					// A plan with a NULL end date never matches this test, so it never appears as
					// archived.
					listePlans.SqlAddWhere = string.Format("p.datefin < '{0}' ", StringSQL.FormatSQLDate(DateTime.Now));
					break;
				default:
					listePlans.SqlAddWhere = "";
					break;
			}
			listePlans.GeneListe();
		}

		private void listePlans_EventCreation(object sender, BrowseEventDataArgs e)
		{
			// For creation the reference slot is an empty string; for modification it holds the
			// selected plan's reference value. The grid itself is always the second element.
			e.BrowseContext = new Object[]{"",listePlans};
		}

		private void listePlans_EventModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = new Object[]{listePlans.ChampDeReference,listePlans};
		}

		private void listePlansGueltes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool selectValide = listePlans.SelectValide();
			vButtonDuplicate.Enabled = selectValide;
			vButtonResultat.Enabled = selectValide;
		}

		private void vButtonDuplicate_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt when the duplicate window reactivates this form, whatever the
			// user did in it.
			Duplicate duplicWindow = new Gueltes.Duplicate(Convert.ToString(listePlans.ChampDeReference));
			duplicWindow.ApresParentReactive += new EventHandler(duplicWindow_ApresParentReactive);
			duplicWindow.ShowOwned(this);		
		}

		private void duplicWindow_ApresParentReactive(object sender, EventArgs e)
		{
			listePlans.GeneListe();
		}

		private void listePlans_EventSuppression(object sender, BrowseEventDataArgs e)
		{
			// recupere du plan de guelte pour avoir l'occurence de suppression
			BListViewItem item = listePlans.Items[listePlans.Selected];
			// Reads a hidden value past the visible columns: with the four columns declared here,
			// this is index 5 of the item's data.
			string occurSuppression = Convert.ToString(item.data[listePlans.Columns.Count + 1].donnee);
			Traitment t = new DesignProgress.Traitment();
			t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delGuelte_TraitmentProc);
			t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delGuelte_TraitmentComplete);
			// delGuelte_TraitmentProc reads this array by position: [0] is the plan reference and
			// [1] is the occurrence value.
			t.ContextData = new string[2]{Convert.ToString(listePlans.ChampDeReference),occurSuppression};
			t.BeginExecute(FindForm());
		}

		private void delGuelte_TraitmentProc (Traitment Source, ProgressStats Stats)
		{
			string[] arg = (string[])Source.ContextData; 
			RepMessage mess = SGBDM.SendToReplicateur((ProgressTraitment)Source, ManageGuelte.DeletePlanGuelte(arg[0],arg[1]));
			// Any answer code other than 250 becomes a RepException. It reaches
			// delGuelte_TraitmentComplete as Error, so the list is not rebuilt.
			if ((int)mess.AnswerCode != 250)
				throw new RepException(mess);
		}

		private void delGuelte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
				listePlans.GeneListe();
		}


		private void vButtonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void vButtonResultat_Click(object sender, System.EventArgs e)
		{
			ChoixResultat choixRes = new Gueltes.ChoixResultat();
			choixRes.ApresParentReactive += new EventHandler(choixRes_ApresParentReactive);
			choixRes.ShowOwned(this);		
		}

		private void choixRes_ApresParentReactive(object sender,EventArgs e)
		{
			ChoixResultat choix =(ChoixResultat)sender;
			if (choix.DialogResult == DialogResult.OK)
			{
				Traitment t = new DesignProgress.Traitment();
				t.Title = LoadResources.LoadPack.Translate("Calcul du résultat de l'intéressement...");
				t.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Calcul du résultat de l'intéressement"),LoadResources.LoadPack.Translate("Le programme scrute les données afin de calculer le résultat de l'intéressement, cette opération peut être longue, merci de bien vouloir patienter..."),false));
				t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(calcResult_TraitmentProc);
				t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(calcResult_TraitmentComplete);
				// choix.Options travels as the job's context and is read back as element 0 of
				// ContextDatas in calcResult_TraitmentProc.
				t.BeginExecute(FindForm(),choix.Options);	
			}
		}

		private void calcResult_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			ManageGuelte gueltes = new ManageGuelte(CurrentUser.Params);
			// The plan number comes from the grid's selection at the moment the background job
			// runs, not from when the button was clicked.
			gueltes.LoadFromNoPlanGuelte((ProgressTraitment)Source, (ISqlConnectionsPool)SGBDM.ListeConnexions, listePlans.GetChampDeReference(listePlans.Selected).ToString());
			ResultsGueltesOptions options = (ResultsGueltesOptions)((object[])Source.ContextDatas)[0];
			// The report data is restricted by the current session's front-end filter, passed as
			// XML.
			DataSet second = gueltes.GetReportDataSet((ProgressTraitment)Source,(ISqlConnectionsPool)SGBDM.ListeConnexions,FrontEndFilterComponent.CurrentSessionFF.ToXML(),options);
			PrintableFormater First = new PrintableFormater();
			First.Render(second);
			// The rendered formater is handed to calcResult_TraitmentComplete through
			// ContextReturnData.
			Source.ContextReturnData = First;
		}

		private void calcResult_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// The preview opens only when the job ended without error and produced a formater.
			if (Error == null && Source.ContextReturnData != null)
			{
				PrintableFormater f = (PrintableFormater)Source.ContextReturnData;
				LienSGBDM.Impressions.VPreviewWindow.CreatePreviewBox(f);			
			}
		}
	}
}
