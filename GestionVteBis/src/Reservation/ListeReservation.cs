/*
 * Shows client reservations, quotes and orders read from si_entcdecli joined to the store, member
 * and company tables, with an icon per order type, and offers cancel, confirm, print and select
 * actions on them. The constructors set up column formatting and a per-row callback that picks
 * icons; the three-argument one adds a sale context (store, member, date) that narrows the rows
 * and is handed to the entry form on creation and modification. Each selection change enables or
 * disables buttons from the row state and the flags column. Cancel and confirm collect reference
 * numbers, run a progress treatment that loads, updates and saves each order, then reload the list
 * after a run with no error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TelleLio;
using GestionBase;
using Browse;
using Listes;
using MelnoBex;

namespace GestionVteBis.Reservation
{
	/// <summary>
	/// Description résumée de ListeReservation.
	/// </summary>
	public class ListeReservation : Templates.ManagingWindow
	{
		#region Composants
		/// <summary>
		/// Owns imageList1, which is created with this container, so Dispose releases both.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Column headers added to browse in InitializeComponent; the ChampSQL of each one builds
		/// the query and fixes the order of values the cell receives.
		/// </summary>
		private Browse.BrowseColumnHeader bCode;
		private Browse.BrowseColumnHeader bDate;
		private Browse.BrowseColumnHeader bEtat;
		private Browse.BrowseColumnHeader bNom;
		private Browse.BrowseColumnHeader bPrenom;
		private Browse.BrowseColumnHeader bMagasin;
		private Browse.BrowseColumnHeader bDateAnnul;
		private MelnoBex.VButton vAnnule;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// The four styles point at image indexes 0 to 3 of imageList1 and are registered on
		/// browse.StyleCase in InitializeComponent.
		/// </summary>
		private Listes.BStyle bStyle1;
		private Listes.BStyle bStyle2;
		private Listes.BStyle bStyle3;
		private Listes.BStyle bStyle4;
		private MelnoBex.VButton vEdition;
		private MelnoBex.VButton vButtonConfirm;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the columns and the three extra buttons and sets the browse query parts: extra
		/// select columns, joined tables, base filter and reference field. It also wires the browse
		/// and button events to the handlers below. Each later control is moved to child index 0 in
		/// turn, so the last one moved ends up in front.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bDate = new Browse.BrowseColumnHeader();
			this.bCode = new Browse.BrowseColumnHeader();
			this.bEtat = new Browse.BrowseColumnHeader();
			this.bNom = new Browse.BrowseColumnHeader();
			this.bPrenom = new Browse.BrowseColumnHeader();
			this.bMagasin = new Browse.BrowseColumnHeader();
			this.bDateAnnul = new Browse.BrowseColumnHeader();
			this.vAnnule = new MelnoBex.VButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.bStyle1 = new Listes.BStyle();
			this.bStyle2 = new Listes.BStyle();
			this.bStyle3 = new Listes.BStyle();
			this.bStyle4 = new Listes.BStyle();
			this.vEdition = new MelnoBex.VButton();
			this.vButtonConfirm = new MelnoBex.VButton();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(677, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Size = new System.Drawing.Size(733, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(669, 40);
			this.vLabelTxt.Text = "Réservations, Devis ou Commandes Clients d'articles";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(666, 249);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(569, 249);
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l'élément");
			// 
			// vButtonCreate
			// 
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			// 
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
			// 
			// vPictureBox
			// 
			this.vPictureBox.ImageFromIconPack = "calendrier";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(733, 177);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(725, 151);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
			this.bCode,
			this.bDate,
			this.bEtat,
			this.bNom,
			this.bPrenom,
			this.bMagasin,
			this.bDateAnnul});
			this.browse.Size = new System.Drawing.Size(725, 151);
			this.browse.SmallImageList = this.imageList1;
			this.browse.SqlAddColSelect = "r.no_magasin, r.typecommande, r.flags";
			this.browse.SqlAddTable = "si_entcdecli AS r LEFT JOIN magasin AS m ON(m.no_magasin = r.no_magasin) LEFT JOIN membre AS c ON(c.no_membre = r.no_membre) LEFT JOIN societe AS s ON(s.no_societe = m.no_societe)";
			this.browse.SqlAddWhere = "r.typecommande >= 1";
			this.browse.SqlChampDeReference = "r.no_si_entcdecli";
			this.browse.StyleCase.AddRange(new Listes.BStyle[] {
			this.bStyle1,
			this.bStyle2,
			this.bStyle3,
			this.bStyle4});
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "GestionVteBis.Reservation.ModifReservation, GestionVteBis";
			this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
			this.browse.EventModification += new Listes.EventData(this.browse_EventModification);
			this.browse.EventCreation += new Listes.EventData(this.browse_EventCreation);
			this.browse.EventSuppression += new Listes.EventData(this.browse_EventSuppression);
			// 
			// bDate
			// 
			this.bDate.ChampSQL = "r.date_cde";
			this.bDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDate.ColForeColor = System.Drawing.Color.Black;
			this.bDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bDate.FormatChamp = Listes.ColumnCasing.Date;
			this.bDate.IconPackImg = null;
			this.bDate.ListView = this.browse;
			this.bDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDate.Text = "Dates ";
			this.bDate.Width = 120;
			// 
			// bCode
			// 
			this.bCode.ChampSQL = "r.no_si_entcdecli, r.code_ent, r.date_cde, r.typecommande, r.no_external";
			this.bCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ColForeColor = System.Drawing.Color.Black;
			this.bCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCode.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bCode.IconPackImg = null;
			this.bCode.ListView = this.browse;
			this.bCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.Text = "Codes ";
			this.bCode.Width = 120;
			// 
			// bEtat
			// 
			this.bEtat.ChampSQL = "r.etat";
			this.bEtat.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bEtat.ColForeColor = System.Drawing.Color.Black;
			this.bEtat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bEtat.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bEtat.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bEtat.IconPackImg = null;
			this.bEtat.ListView = this.browse;
			this.bEtat.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bEtat.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bEtat.Text = "Etats";
			this.bEtat.Width = 60;
			// 
			// bNom
			// 
			this.bNom.ChampSQL = "c.nom";
			this.bNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ColForeColor = System.Drawing.Color.Black;
			this.bNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNom.IconPackImg = null;
			this.bNom.ListView = this.browse;
			this.bNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.Text = "Noms";
			this.bNom.Width = 90;
			// 
			// bPrenom
			// 
			this.bPrenom.ChampSQL = "c.prenom";
			this.bPrenom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.ColForeColor = System.Drawing.Color.Black;
			this.bPrenom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPrenom.FormatChamp = Listes.ColumnCasing.StylePrenom;
			this.bPrenom.IconPackImg = null;
			this.bPrenom.ListView = this.browse;
			this.bPrenom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPrenom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.Text = "Prénoms";
			this.bPrenom.Width = 90;
			// 
			// bMagasin
			// 
			this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ColForeColor = System.Drawing.Color.Black;
			this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMagasin.IconPackImg = null;
			this.bMagasin.ListView = this.browse;
			this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.Text = "Magasin";
			this.bMagasin.Width = 60;
			// 
			// bDateAnnul
			// 
			this.bDateAnnul.ChampSQL = "r.date_annulation";
			this.bDateAnnul.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDateAnnul.ColForeColor = System.Drawing.Color.Black;
			this.bDateAnnul.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDateAnnul.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bDateAnnul.FormatChamp = Listes.ColumnCasing.Date;
			this.bDateAnnul.IconPackImg = null;
			this.bDateAnnul.ListView = this.browse;
			this.bDateAnnul.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bDateAnnul.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bDateAnnul.Text = "Date de validité";
			this.bDateAnnul.Width = 60;
			// 
			// vAnnule
			// 
			this.vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vAnnule.IconSize = 32;
			this.vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vAnnule.ImageFromIconPack = "Annuler";
			this.vAnnule.Location = new System.Drawing.Point(257, 249);
			this.vAnnule.MultiLineLabel = true;
			this.vAnnule.Name = "vAnnule";
			this.vAnnule.Size = new System.Drawing.Size(90, 23);
			this.vAnnule.TabIndex = 6010;
			this.vAnnule.Text = "&Annulations";
			this.vToolTip.SetToolTip(this.vAnnule, "Annulation des réservations, devis et commande clients");
			this.vAnnule.UseVisualStyleBackColor = true;
			this.vAnnule.Click += new System.EventHandler(this.vAnnule_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// bStyle1
			// 
			this.bStyle1.BackColor = System.Drawing.Color.White;
			this.bStyle1.CadreColor = System.Drawing.Color.Black;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.ImageIndex = 0;
			this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bStyle2
			// 
			this.bStyle2.BackColor = System.Drawing.Color.White;
			this.bStyle2.CadreColor = System.Drawing.Color.Black;
			this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle2.IconPackImg = null;
			this.bStyle2.IconSize = 32;
			this.bStyle2.ImageIndex = 1;
			this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bStyle3
			// 
			this.bStyle3.BackColor = System.Drawing.Color.White;
			this.bStyle3.CadreColor = System.Drawing.Color.Black;
			this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle3.IconPackImg = null;
			this.bStyle3.IconSize = 32;
			this.bStyle3.ImageIndex = 2;
			this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bStyle4
			// 
			this.bStyle4.BackColor = System.Drawing.Color.White;
			this.bStyle4.CadreColor = System.Drawing.Color.Black;
			this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle4.IconPackImg = null;
			this.bStyle4.IconSize = 32;
			this.bStyle4.ImageIndex = 3;
			this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vEdition
			// 
			this.vEdition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vEdition.IconSize = 32;
			this.vEdition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vEdition.ImageFromIconPack = "imprimer";
			this.vEdition.Location = new System.Drawing.Point(449, 249);
			this.vEdition.MultiLineLabel = true;
			this.vEdition.Name = "vEdition";
			this.vEdition.Size = new System.Drawing.Size(66, 23);
			this.vEdition.TabIndex = 6012;
			this.vEdition.Text = "&Edition";
			this.vToolTip.SetToolTip(this.vEdition, "Valide les modifications et prépare l'impression des informations");
			this.vEdition.UseVisualStyleBackColor = true;
			this.vEdition.Click += new System.EventHandler(this.vEdition_Click);
			// 
			// vButtonConfirm
			// 
			this.vButtonConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonConfirm.IconSize = 32;
			this.vButtonConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonConfirm.ImageFromIconPack = "IconDebug";
			this.vButtonConfirm.Location = new System.Drawing.Point(353, 249);
			this.vButtonConfirm.MultiLineLabel = true;
			this.vButtonConfirm.Name = "vButtonConfirm";
			this.vButtonConfirm.Size = new System.Drawing.Size(90, 23);
			this.vButtonConfirm.TabIndex = 6013;
			this.vButtonConfirm.Text = "&Confirmer";
			this.vToolTip.SetToolTip(this.vButtonConfirm, "Confirmer les réservations");
			this.vButtonConfirm.UseVisualStyleBackColor = true;
			this.vButtonConfirm.Click += new System.EventHandler(this.vButtonConfirm_Click);
			// 
			// ListeReservation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(749, 286);
			this.Controls.Add(this.vButtonConfirm);
			this.Controls.Add(this.vEdition);
			this.Controls.Add(this.vAnnule);
			this.Intro = "Réservations, Devis ou Commandes Clients d'articles";
			this.MinimumSize = new System.Drawing.Size(634, 324);
			this.Name = "ListeReservation";
			this.Picture = "calendrier";
			this.Rights = JaldaNex.CSTRights.Params_ReadReservation | JaldaNex.CSTRights.Params_WriteReservation | JaldaNex.CSTRights.Params_ReadReservation;
			this.Text = "Réservations, Devis ou Commandes Clients";
			this.vToolTip.SetToolTip(this, "");
			this.Controls.SetChildIndex(this.vAnnule, 0);
			this.Controls.SetChildIndex(this.vSeparator2, 0);
			this.Controls.SetChildIndex(this.vButtonClose, 0);
			this.Controls.SetChildIndex(this.vButtonSelect, 0);
			this.Controls.SetChildIndex(this.vButtonCreate, 0);
			this.Controls.SetChildIndex(this.vButtonModify, 0);
			this.Controls.SetChildIndex(this.vButtonDelete, 0);
			this.Controls.SetChildIndex(this.vLabelTxt, 0);
			this.Controls.SetChildIndex(this.vPictureBox, 0);
			this.Controls.SetChildIndex(this.vSeparator1, 0);
			this.Controls.SetChildIndex(this.vTabControl, 0);
			this.Controls.SetChildIndex(this.vEdition, 0);
			this.Controls.SetChildIndex(this.vButtonConfirm, 0);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Composants

		#region Constructeur
		/// <summary>
		/// Must run before the sale-context constructor, which chains to it and then overwrites the
		/// filter.
		/// </summary>
		public ListeReservation()
		{
            // Starts null, so the ?? below creates the row delegate once per window and assigns it
            // to browse.procGT.
            PTransformeGT procValCustomData = null;
            
            // Runs first because every following line uses controls and columns created there.
            InitializeComponent();

            // The store column is formatted from the "m" and "s" aliases declared in
            // browse.SqlAddTable. Renaming those aliases breaks this column.
            AutoFormat.ForceFormat(bMagasin, FormatHeaderType.Magasin, new string[] { "m", "s" });
            // The state cell holds the raw enum value in Donnees[0], which the selection,
            // modification and deletion handlers cast back to CdeClientState.
            bEtat.procStyle = RepCommon.ProcedureFormatage.CEnum<RepCommon.CdeClientState>.PEnum;
            
            // The result stays Cancel unless a selection goes through the base selection handling.
            DialogResult = DialogResult.Cancel;
            // FormatNum receives the five values listed in bCode.ChampSQL and returns the text
            // shown in the code column.
            bCode.procStyle = FormatNum;

            // The images are added in the same order as the icons named in the bCode tooltip
            // below. bStyle1 to bStyle4 point at image indexes 0 to 3, so reordering these lines
            // changes which icon each style shows.
            imageList1.Images.Add(LoadResources.LoadPack.Images("CdeCliInternet"));
            imageList1.Images.Add(LoadResources.LoadPack.Images("CdeCliReservation"));
            imageList1.Images.Add(LoadResources.LoadPack.Images("CdeCliNegoce"));
            imageList1.Images.Add(LoadResources.LoadPack.Images("CdeCliDevis"));
            

            //---> Défini le procédure d'input pour le traitement supplémentaire requêtes sélectionnées pour reaffecter les icônes des lignes
            browse.procGT = procValCustomData ?? (procValCustomData = delegate(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
            {
                // The browse calls this once per row read, after adding that row, so the last item
                // is the row matching the current Reader position.
                BListViewItem ligne = items[items.Count - 1];
                // The column ordinal is looked up on the first row only and reused for every later
                // row and every reload. It relies on "r.typecommande" staying in SqlAddColSelect.
                if (_Pos1 == -1)
                    _Pos1 = Reader.GetOrdinal("typecommande");

                // Only these four order types get an icon value. Any other type keeps the default
                // appearance of the first cell.
                switch ((RepCommon.TypeCdeClient)Reader.GetInt32(_Pos1))
                {
                    case RepCommon.TypeCdeClient.Internet:
                        ligne.data[0].Apparence = 2;
                        break;
                    case RepCommon.TypeCdeClient.Reservation:
                        ligne.data[0].Apparence = 3;
                        break;
                    case RepCommon.TypeCdeClient.Negoce:
                        ligne.data[0].Apparence = 4;
                        break;
                    case RepCommon.TypeCdeClient.Devis:
                        ligne.data[0].Apparence = 5;
                        break;
                }
            });

            // The ?IMG markers name the same four icons loaded into imageList1 above, so the
            // tooltip works as a legend for the row icons.
            bCode.InfoToolTip = LoadResources.LoadPack.Translate("Numéro\n?IMG<CdeCliInternet> Commandes clients internet\n?IMG<CdeCliReservation> Réservation clients magasins\n?IMG<CdeCliNegoce> Commandes clients\n?IMG<CdeCliDevis> Devis");
		}

        /// <summary>
        /// Chains to the parameterless constructor so all column and icon setup is done before the
        /// context is stored.
        /// </summary>
        public ListeReservation(string No_Magasin, string No_Membre, DateTime DateReservation) : this()
		{
			// A non-empty store number switches on the store check in EventSelection, and all
			// three values go into BrowseContext on creation and modification.
			_No_Magasin = No_Magasin;
			_No_Membre = No_Membre;
			_DateReservation = DateReservation;
            // When the screen is opened for a sale, cancelled and lost entries are left out. The
            // base filter on typecommande is repeated because this string replaces the one set by
            // the designer.
            browse.SqlAddWhere = string.Format("r.typecommande >= 1 AND r.etat != {0} AND r.etat != {1}", (int)RepCommon.CdeClientState.Annulee, (int)RepCommon.CdeClientState.Annulee);
		}
		#endregion Constructeur

        /// <summary>
        /// The (Int64) cast on args[1] is an unboxing cast, so it holds only when the code comes
        /// back as a boxed long. For example, args[4] DBNull and args[1] 12L give FormatNoCde(no,
        /// "0", 12, date, type).
        /// </summary>
        private string FormatNum(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] args)
        {
            // The args follow the order of bCode.ChampSQL: 0 no_si_entcdecli, 1 code_ent, 2
            // date_cde, 3 typecommande, 4 no_external. A null or DBNull external number becomes
            // "0", and a missing code becomes 0. The date and the type are cast without a null
            // check.
            return sydaZo.GestionCdes.CommandeClient.FormatNoCde(
                args[0].ToString(),
                ((args[4] == null) || (args[4] == DBNull.Value)) ? "0" : args[4].ToString(),
                ((args[1] == null) || (args[1] == DBNull.Value)) ? 0 : (Int64)args[1],
                (DateTime)args[2],
                (RepCommon.TypeCdeClient)args[3]);
        }
        /// <summary>
        /// -1 means the ordinal of typecommande has not been looked up yet; procGT sets it on the
        /// first row.
        /// </summary>
        int _Pos1 = -1;

		/// <summary>
		/// On force la création d'une nouvelle commande client
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void browse_EventCreation(object sender, BrowseEventDataArgs e)
		{
			//On passe les arguments de création des réservations client
			e.BrowseContext = new object[] {_No_Magasin, _No_Membre, _DateReservation};
		}

		/// <summary>
		/// Avant d'entamer la modification on passe des arguemnt à la forme de réservation
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void browse_EventModification(object sender, BrowseEventDataArgs e)
		{
			// The context is set before the state check, so it is filled in even when the
			// modification is then cancelled.
			e.BrowseContext = new object[] {_No_Magasin, _No_Membre, _DateReservation};

			//On précise que l'on met à jour une commande client si elle est en "réserver"
			RepCommon.CdeClientState Etat = (RepCommon.CdeClientState)((object[])browse.Items[browse.Selected].data[bEtat.Index].Donnees)[0];
			// Only entries in the Nouvelle state may be modified; for any other state e.Cancel is
			// set. The state comes from the row at browse.Selected.
			if (Etat != RepCommon.CdeClientState.Nouvelle)
				e.Cancel = true;
		}
		#region Intérrations graphiques
		void browse_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no valid selection, all four state-dependent buttons are switched off; Create
			// and Select are left as they are.
			if (browse.SelectValide())
			{
                RepCommon.CdeClientState Etat = (RepCommon.CdeClientState)((object[])browse.Items[browse.Selected].data[bEtat.Index].Donnees)[0];
                // GetCustomData indexes follow SqlAddColSelect: 0 is no_magasin, 1 is
                // typecommande, 2 is flags. Confirmation needs bit 1 of flags set, for example
                // flags 3 gives 3 & 1 = 1, and a state below Perdu.
                vButtonConfirm.Enabled = Etat < RepCommon.CdeClientState.Annulee && ((int)browse.GetCustomData(browse.Selected, 2) & 1) > 0;
                // The Modify, Cancel and Delete buttons also follow vButtonCreate, so they stay
                // off whenever creation is not allowed.
                vButtonModify.Enabled = Etat == RepCommon.CdeClientState.Nouvelle && vButtonCreate.Enabled;
				// Cancelling is offered while the entry is not already cancelled and creation is
				// allowed.
				vAnnule.Enabled= Etat != RepCommon.CdeClientState.Annulee && Etat != RepCommon.CdeClientState.Annulee && vButtonCreate.Enabled;
				// Deletion is offered only for cancelled or lost entries, the same rule checked
				// again in browse_EventSuppression.
				vButtonDelete.Enabled = (Etat == RepCommon.CdeClientState.Annulee || Etat == RepCommon.CdeClientState.Annulee) && vButtonCreate.Enabled;
			}
			else 
			{
				vAnnule.Enabled=false;
                vButtonModify.Enabled = false;
				vButtonDelete.Enabled = false;
                vButtonConfirm.Enabled = false;
			}
		}
		#endregion Intérrations graphiques
		#region Exécution des boutons basiques
		/// <summary>
		/// On restreint la suppression aux réservations qui soient annulée ou perdues.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void browse_EventSuppression(object sender, BrowseEventDataArgs e)
		{
			// Only the row at browse.Selected is checked, even when several rows are selected.
			RepCommon.CdeClientState Etat = (RepCommon.CdeClientState)((object[])browse.Items[browse.Selected].data[bEtat.Index].Donnees)[0];
			if (Etat != RepCommon.CdeClientState.Annulee && Etat != RepCommon.CdeClientState.Annulee) 
				e.Cancel=true;
		}
		void vAnnule_Click(object sender, EventArgs e)
		{
            if (browse.SelectValide())
            {
                // Button2 (No) is the default, so pressing Enter does not start the cancellation.
                if (MessageBox.Show(this, LoadResources.LoadPack.Translate("Souhaitez-vous réellement annuler les réservations, les devis et les commandes clients sélectionnés ?"), LoadResources.LoadPack.Translate("Demande de confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // The reference numbers are read from the list before the work starts, so the
                // processing delegate uses only this list and never the browse.
                List<string> nos = new List<string>();
                // GetChampDeReference returns the value of r.no_si_entcdecli, the field set in
                // SqlChampDeReference.
                foreach (BListViewItem ligne in this.browse.GetMultiSelect())
                {
                    nos.Add(Convert.ToString(browse.GetChampDeReference(ligne)));
                }

                // The work runs inside a Traitment started by BeginExecute(this).
                // TraitmentComplete then receives the exception, or null when every entry was
                // processed.
                var t = new DesignProgress.Traitment();
                t.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    // The business context is built from the running treatment, so the load and
                    // save calls below run within this run.
                    RepGestionBase.ContexteMetier cm = new LienSGBDM.ContexteFrontEnd(Source);
                    // Each selected entry is loaded, then cancelled and saved one at a time. If it
                    // fails partway, the entries already handled stay cancelled.
                    foreach (var no_cdecli in sydaZo.GestionCdes.CommandeClient.CreateFromNoCdesClient(cm, nos.ToArray()))
                    {
                        no_cdecli.AnnulationEtSauvegarde(cm);
                    }
                };
                t.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // The list is reloaded only when the whole run succeeded. After an error, the
                    // rows on screen may show stale states.
                    if (Error == null)
                        this.browse.GeneListe();
                };
                t.BeginExecute(this);
            }
		}
		#endregion Exécution des boutons basiques
		#region Proriétés
		/// <summary>
		/// Read-only views over the internal fields below, which code in the same assembly can
		/// assign.
		/// </summary>
		public string No_MembreRet { get { return _No_MembreRet; } }
		public decimal MontantTotal { get { return _MontantTotal; } }
        public string No_Si_EntCdeCli { get { return _No_Si_EntCdeCli; } }
        public RepCommon.TypeCdeClient TypeCommande { get { return _TypeCommande; } }
		#endregion
		#region Variables internes
		/// <summary>
		/// The defaults are empty strings, zero and the Reservation type, and they stay so unless
		/// other code sets them.
		/// </summary>
		internal string _No_Si_EntCdeCli = "";
		internal string _No_MembreRet = "";
		internal decimal _MontantTotal = 0;
		string _No_Magasin = "";
        /// <summary>
        /// Stays DateTime.MinValue when the window is opened with the parameterless constructor.
        /// </summary>
        DateTime _DateReservation = DateTime.MinValue;
		string _No_Membre = "";
        internal RepCommon.TypeCdeClient _TypeCommande = RepCommon.TypeCdeClient.Reservation;
        #endregion Variables internes

		#region Validation de la sélection du membre

		/// <summary>
		///Toutes les commandes sélectionnées doivent rélever du même magasin que la vente. 
        ///Sinon la confirmation est demandée 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void  EventSelection(object sender, BrowseEventDataArgs e)
		{
			// With no sale store, which is the case for the parameterless constructor, this method
			// does nothing. The base selection is not called in that case.
			if (_No_Magasin != "")
			{
				// Becomes true as soon as one selected row's store, read from custom column 0
				// (r.no_magasin), differs from the sale store.
				bool bPosDiff = false;
				// The scan stops at the first entry whose store differs. A single mismatch is
				// enough to ask the user.
				foreach (BListViewItem ligne in this.browse.GetMultiSelect())
					if (_No_Magasin != Convert.ToString(browse.GetCustomData(ligne, 0)))
					{
						bPosDiff = true;
						break;
					}

				if (bPosDiff)
				{
                    // No (the default button) cancels the selection. Yes, or all rows being in the
                    // sale store, hands off to the base selection.
                    if (MessageBox.Show(FindForm(), LoadResources.LoadPack.Translate("Toutes les réservations, devis ou commandes clients ne sont pas dans le magasin de la vente. Voulez-vous continuer ?"), LoadResources.LoadPack.Translate("Attention !"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						// Answering No cancels the selection and keeps the screen open with its
						// current selection.
						e.Cancel = true;
						return;
					}
					else
						base.EventSelection(sender, e);
				}
				else 
					base.EventSelection(sender, e);
			}
		}
        #endregion

        /// <summary>
        /// Stops any running browse search before closing, so it does not continue on a closed
        /// window.
        /// </summary>
        public void CloseForce()
        {
            // Any running search of the browse is stopped before the form is closed.
            browse.CancelRecherche();
            Close();
        }
        /// <summary>
        /// Edition des commandes sélectionnées ou en cours
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vEdition_Click(object sender, EventArgs e)
        {
            // The report receives the current user's parameters and the distinct order numbers of
            // the selected rows, which may be an empty array.
            sydaZo.Bons.SiFacturesLike report = new sydaZo.Bons.SiFacturesLike(Parametre.CurrentUser.Params, GetNosCommandes());
            
            // Builds the report and opens its preview in the current culture of the resource pack.
            LienSGBDM.Impressions.VReporter.BuildAndPreview(this, report, LoadResources.LoadPack.CurrentCulture);
        }
        /// <summary>
        /// This returns the first value of the first column's data, which is no_si_entcdecli per
        /// bCode.ChampSQL, for every selected row. Duplicates are dropped and the first-seen order
        /// is kept. With nothing selected, the array is empty.
        /// </summary>
        private string[] GetNosCommandes()
        {
            List<string> Els = new System.Collections.Generic.List<string>();
            object[] row;
            string el;
            foreach (BListViewItem ligne in this.browse.GetMultiSelect())
            {
                row = (object[])ligne.data[0].donnee;
                el = Convert.ToString(row[0]);
                // List.Contains scans the list, so the cost grows with the square of the selection
                // size; rows with numbers 7, 7, 9 give [7, 9].
                if (!(Els.Contains(el)))
                {
                    Els.Add(el);
                }
            }
            return Els.ToArray();
        }
        /// <summary>
        /// Traitement du bouton de confirmation des commandes sélectionnées
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonConfirm_Click(object sender, EventArgs e)
        {
            // Same flow as vAnnule_Click: confirm with No as default, collect reference numbers,
            // then process each order in a treatment.
            if (browse.SelectValide())
            {
                if (MessageBox.Show(this, LoadResources.LoadPack.Translate("Souhaitez-vous réellement confirmer les réservations sélectionnées (i.e. les articles ont été mis de côté) ?"), LoadResources.LoadPack.Translate("Demande de confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // The numbers are copied out of the browse before the treatment starts, so the
                // delegate reads only this list.
                List<string> nos = new List<string>();
                foreach (BListViewItem ligne in this.browse.GetMultiSelect())
                {
                    nos.Add(Convert.ToString(browse.GetChampDeReference(ligne)));
                }
                var t = new DesignProgress.Traitment();
                t.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    RepGestionBase.ContexteMetier cm = new LienSGBDM.ContexteFrontEnd(Source);
                    // This follows the same steps as the cancellation, but each entry is confirmed
                    // and saved instead.
                    foreach (var no_cdecli in sydaZo.GestionCdes.CommandeClient.CreateFromNoCdesClient(cm, nos.ToArray()))
                    {
                        no_cdecli.ConfirmationEtSauvegarde(cm);
                    }
                   
                };
                // The list is reloaded only when no error was reported; after a failure the rows
                // on screen may be out of date.
                t.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    if (Error == null)
                        this.browse.GeneListe();
                };
                t.BeginExecute(this);
            }
        }


	}

}
