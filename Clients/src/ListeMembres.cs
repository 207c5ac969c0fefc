/*
 * A panel lists the members of one customer household and lets the user change that household.
 * ContextControlChanged builds an SQL filter from the host control, which is either the customer
 * list or a customer edit form. It also stores the family number, which the create and modify
 * handlers pass to the member form. While the list is built, CheckForChef marks the head row, and
 * SelectedIndexChanged reads that mark to enable or disable the action buttons. Changing the head
 * and turning a member into a customer run as background jobs that send a message to the
 * replicator. On success, ToClient_TraitmentComplete reloads this list and the host list.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using TelleLio.Lieur;
using TelleLio;
using LanveTo;
using MelnoBex;
using MelnoBex.Templates;
using Listes;
using JaldaNex;
using GestionBase;
using Parametre;
using Clients.Carte;
using Clients.Etiquette;
using GestionBase.ClassWrite.StuctureTable;
using GestionBase.ClassWrite;
using TemplateRecord;
using LienSGBDM;
using DesignProgress;
using TemplateObjet;
using RepClient;
using RepGestionBase;
using RepGestionSQL;

namespace Clients
{
	/// <summary>
	/// Panel listing the members of one customer household; its filter depends on whether the host
	/// is the customer list or a customer edit form.
	/// </summary>
	public class ListeMembres : ObnoTor.FormFlottante.TabForm
	{
		/// <summary>
		/// Added to the row count shown in the label: -1 under the customer list, 0 under a
		/// customer edit form.
		/// </summary>
		int _Correction;
		/// <summary>
		/// Set only when the context is a customer Browse. The reload handlers test it for null, so
		/// they refresh only this list until a customer list has been seen.
		/// </summary>
		Browse.Browse _Parent;

		public Browse.Browse browseMembres;
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private Browse.BrowseColumnHeader browseColumnHeader2;
		private Browse.BrowseColumnHeader browseColumnHeader3;
		private Browse.BrowseColumnHeader browseColumnHeader4;
		private Browse.BrowseColumnHeader browseColumnHeaderMail;
		private Browse.BrowseColumnHeader browseColumnHeader6;
		private Browse.BrowseColumnHeader browseColumnHeader7;
		private Browse.BrowseColumnHeader browseColumnHeader8;
		private Browse.BrowseColumnHeader browseColumnHeader9;
		private Browse.BrowseColumnHeader browseColumnHeader10;
		private Browse.BrowseColumnHeader browseColumnHeader11;
		private Browse.BrowseColumnHeader browseColumnHeader12;
		private Browse.BrowseColumnHeader browseColumnHeader13;
		private Browse.BrowseColumnHeader browseColumnHeader14;
		private Browse.BrowseColumnHeader browseColumnHeader15;
		private Browse.BrowseColumnHeader browseColumnHeader16;
		private Browse.BrowseColumnHeader browseColumnHeader17;
		private Browse.BrowseColumnHeader browseColumnHeader18;
		private Browse.BrowseColumnHeader browseColumnHeader19;
		private Browse.BrowseColumnHeader browseColumnHeader20;
		private Browse.BrowseColumnHeader browseColumnHeader21;
		private MelnoBex.Templates.VButtonTemplate vButtonDeleteMembre;
		private MelnoBex.Templates.VButtonTemplate vButtonCreateMembre;
		private MelnoBex.Templates.VButtonTemplate vButtonModifyMembre;
		/// <summary>
		/// Starts disabled in InitializeComponent, and only browseMembres_SelectedIndexChanged
		/// enables it.
		/// </summary>
		private MelnoBex.VButton vButtonToChef;
		private MelnoBex.VLabel vLabelNbMembres;
		private Listes.BStyle bStyle1;
		private MelnoBex.VButton vDefClient;
		private MelnoBex.VButton vDefMembre;
		private MelnoBex.VButton vButtonEtq;

		private string _cacheRef = "";
		/// <summary>
		/// The family number of the last household shown, handed to the member form on create or
		/// modify. It stays "" until a context with a household arrives, and it keeps its old value
		/// when the customer list has no valid selection.
		/// </summary>
		private string _No_FamilleClient = "";
		
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// InitializeComponent must run first, because it creates browseMembres and the column
		/// headers that the following lines use.
		/// </summary>
		public ListeMembres()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();

			// Called once per row read, so the household head can be highlighted as rows are
			// built.
			browseMembres.procGT = new Browse.PTransformeGT( this.CheckForChef );
			// The telephone and sex columns get forced formats here, after the designer has set up
			// their headers.
			Browse.AutoFormat.ForceFormat( this.browseColumnHeader4, Browse.FormatHeaderType.Telephone1, "m" );
			Browse.AutoFormat.ForceFormat( this.browseColumnHeader16, Browse.FormatHeaderType.Sexe, "m" );

			// Bound by column index, so it follows the mail column if columns are reordered.
			new LieurMail( this.browseMembres, this.browseColumnHeaderMail.Index );
		}

		/// <summary>
		/// Links the list to its create, modify and delete buttons and to Clients.MembreModif as
		/// its edit form. SqlAddColSelect adds the chef and no_familleclient columns; CheckForChef
		/// and the head change read them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeMembres));
			this.browseMembres = new Browse.Browse();
			this.vButtonCreateMembre = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModifyMembre = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDeleteMembre = new MelnoBex.Templates.VButtonTemplate();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeaderMail = new Browse.BrowseColumnHeader();
			this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader10 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader11 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader12 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader13 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader14 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader15 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader16 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader17 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader18 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader19 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader20 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader21 = new Browse.BrowseColumnHeader();
			this.bStyle1 = new Listes.BStyle();
			this.vButtonToChef = new MelnoBex.VButton();
			this.vLabelNbMembres = new MelnoBex.VLabel();
			this.vDefClient = new MelnoBex.VButton();
			this.vDefMembre = new MelnoBex.VButton();
			this.vButtonEtq = new MelnoBex.VButton();
			this.SuspendLayout();
			// 
			// browseMembres
			// 
			this.browseMembres.ActiveGroupeBy = true;
			this.browseMembres.ActiveLecture = false;
			this.browseMembres.AllowDrop = true;
			this.browseMembres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.browseMembres.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browseMembres.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseMembres.BCreer = this.vButtonCreateMembre;
			this.browseMembres.BLien = null;
			this.browseMembres.BModifier = this.vButtonModifyMembre;
			this.browseMembres.BSelect = null;
			this.browseMembres.BSupprimer = this.vButtonDeleteMembre;
			this.browseMembres.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseMembres.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseMembres.ColorGrille = System.Drawing.Color.LightGray;
			this.browseMembres.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
			this.browseMembres.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseMembres.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
			this.browseMembres.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseMembres.Columns.AddRange(new Listes.BColumnHeader[] {
				this.browseColumnHeader1,
				this.browseColumnHeader2,
				this.browseColumnHeader3,
				this.browseColumnHeader4,
				this.browseColumnHeaderMail,
				this.browseColumnHeader6,
				this.browseColumnHeader7,
				this.browseColumnHeader8,
				this.browseColumnHeader9,
				this.browseColumnHeader10,
				this.browseColumnHeader11,
				this.browseColumnHeader12,
				this.browseColumnHeader13,
				this.browseColumnHeader14,
				this.browseColumnHeader15,
				this.browseColumnHeader16,
				this.browseColumnHeader17,
				this.browseColumnHeader18,
				this.browseColumnHeader19,
				this.browseColumnHeader20,
				this.browseColumnHeader21});
			this.browseMembres.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseMembres.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseMembres.LinkedTabForms = null;
			this.browseMembres.Location = new System.Drawing.Point(0, 0);
			this.browseMembres.Name = "browseMembres";
			this.browseMembres.Rights = JaldaNex.CSTRights.Client_ReadMembres;
			this.browseMembres.SauveIcone = true;
			this.browseMembres.SelectNiveauTree = 0;
			this.browseMembres.Size = new System.Drawing.Size(652, 275);
			this.browseMembres.SqlAddColSelect = "m.chef, m.no_familleclient";
			this.browseMembres.SqlAddTable = resources.GetString("browseMembres.SqlAddTable");
			this.browseMembres.SqlAddWhereAvancer = "";
			this.browseMembres.SqlChampDeReference = "m.no_membre";
			this.browseMembres.SqlHavingFiltre = "";
			this.browseMembres.SQLLien = "";
			this.browseMembres.StyleCase.AddRange(new Listes.BStyle[] {
				this.bStyle1});
			this.browseMembres.SupportLocalization = false;
			this.browseMembres.TabIndex = 0;
			this.browseMembres.TailleHeader = 20;
			this.browseMembres.Tailleligne = 18;
			this.browseMembres.TailleSupHeader = 20;
			this.browseMembres.Text = "browseMembres";
			this.vToolTip.SetToolTip(this.browseMembres, "");
			this.browseMembres.TreeColumn = null;
			this.browseMembres.TypeFormSaisie = "Clients.MembreModif,Clients";
			this.browseMembres.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseMembres_SelectedIndexChanged);
			this.browseMembres.EventModification += new Listes.EventData(this.browseMembres_EventCreationModification);
			this.browseMembres.EventCreation += new Listes.EventData(this.browseMembres_EventCreationModification);
			this.browseMembres.ApresConstructionListe += new Listes.EventBrowse(this.browseMembres_ApresConstructionListe);
			// 
			// vButtonCreateMembre
			// 
			this.vButtonCreateMembre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreateMembre.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreateMembre.IconSize = 32;
			this.vButtonCreateMembre.Image = null;
			this.vButtonCreateMembre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreateMembre.ImageFromIconPack = "Creer";
			this.vButtonCreateMembre.Location = new System.Drawing.Point(0, 281);
			this.vButtonCreateMembre.MultiLineLabel = true;
			this.vButtonCreateMembre.Name = "vButtonCreateMembre";
			this.vButtonCreateMembre.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreateMembre.TabIndex = 1;
			this.vButtonCreateMembre.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreateMembre, "Crée un nouvel enregistrement");
			// 
			// vButtonModifyMembre
			// 
			this.vButtonModifyMembre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModifyMembre.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModifyMembre.IconSize = 32;
			this.vButtonModifyMembre.Image = null;
			this.vButtonModifyMembre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModifyMembre.ImageFromIconPack = "Modifier";
			this.vButtonModifyMembre.Location = new System.Drawing.Point(81, 281);
			this.vButtonModifyMembre.MultiLineLabel = true;
			this.vButtonModifyMembre.Name = "vButtonModifyMembre";
			this.vButtonModifyMembre.Size = new System.Drawing.Size(75, 23);
			this.vButtonModifyMembre.TabIndex = 2;
			this.vButtonModifyMembre.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifyMembre, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDeleteMembre
			// 
			this.vButtonDeleteMembre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDeleteMembre.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDeleteMembre.IconSize = 32;
			this.vButtonDeleteMembre.Image = null;
			this.vButtonDeleteMembre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDeleteMembre.ImageFromIconPack = "Supprimer";
			this.vButtonDeleteMembre.Location = new System.Drawing.Point(162, 281);
			this.vButtonDeleteMembre.MultiLineLabel = true;
			this.vButtonDeleteMembre.Name = "vButtonDeleteMembre";
			this.vButtonDeleteMembre.Size = new System.Drawing.Size(83, 23);
			this.vButtonDeleteMembre.TabIndex = 3;
			this.vButtonDeleteMembre.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDeleteMembre, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "m.ident";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ListView = this.browseMembres;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.Text = "Identifiant";
			this.browseColumnHeader1.Width = 61;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "m.nom";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Upper;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ImageIndex = 0;
			this.browseColumnHeader2.ListView = this.browseMembres;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.PosIndex = 1;
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.Text = "Nom";
			this.browseColumnHeader2.Width = 100;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "m.prenom";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ImageIndex = 0;
			this.browseColumnHeader3.ListView = this.browseMembres;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.PosIndex = 2;
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.Text = "Prénom";
			this.browseColumnHeader3.Width = 100;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "m.tel1";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browseMembres;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.PosIndex = 3;
			this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.Text = "Téléphone";
			this.browseColumnHeader4.Width = 75;
			// 
			// browseColumnHeaderMail
			// 
			this.browseColumnHeaderMail.ChampSQL = "m.mail";
			this.browseColumnHeaderMail.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMail.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeaderMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMail.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeaderMail.IconPackImg = null;
			this.browseColumnHeaderMail.ListView = this.browseMembres;
			this.browseColumnHeaderMail.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderMail.PosIndex = 4;
			this.browseColumnHeaderMail.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMail.Text = "E-Mail";
			this.browseColumnHeaderMail.Width = 75;
			// 
			// browseColumnHeader6
			// 
			this.browseColumnHeader6.ChampSQL = "m.jj1";
			this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader6.IconPackImg = null;
			this.browseColumnHeader6.ListView = this.browseMembres;
			this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader6.PosIndex = 5;
			this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader6.Text = "Jour 1";
			this.browseColumnHeader6.Width = 60;
			// 
			// browseColumnHeader7
			// 
			this.browseColumnHeader7.ChampSQL = "m.mm1";
			this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader7.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader7.IconPackImg = null;
			this.browseColumnHeader7.ListView = this.browseMembres;
			this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader7.PosIndex = 6;
			this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.Text = "Mois 1";
			this.browseColumnHeader7.Width = 60;
			// 
			// browseColumnHeader8
			// 
			this.browseColumnHeader8.ChampSQL = "m.aa1";
			this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader8.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader8.IconPackImg = null;
			this.browseColumnHeader8.ListView = this.browseMembres;
			this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader8.PosIndex = 7;
			this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader8.Text = "Année 1";
			this.browseColumnHeader8.Width = 60;
			// 
			// browseColumnHeader9
			// 
			this.browseColumnHeader9.ChampSQL = "CASE WHEN m.aa1 > 0 THEN date_part('year', age('now', to_date(m.aa1 || '-' || m.mm1 || '-' || m.jj1 , 'YYYY MM DD'))) ELSE 0 END";
			this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader9.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader9.IconPackImg = null;
			this.browseColumnHeader9.ListView = this.browseMembres;
			this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader9.PosIndex = 8;
			this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader9.Text = "Age";
			this.browseColumnHeader9.Width = 50;
			// 
			// browseColumnHeader10
			// 
			this.browseColumnHeader10.ChampSQL = "m.jj2";
			this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader10.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader10.IconPackImg = null;
			this.browseColumnHeader10.ListView = this.browseMembres;
			this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader10.PosIndex = 9;
			this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader10.Text = "Jour 2";
			this.browseColumnHeader10.Width = 60;
			// 
			// browseColumnHeader11
			// 
			this.browseColumnHeader11.ChampSQL = "m.mm2";
			this.browseColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader11.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader11.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader11.IconPackImg = null;
			this.browseColumnHeader11.ListView = this.browseMembres;
			this.browseColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader11.PosIndex = 10;
			this.browseColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader11.Text = "Mois 2";
			this.browseColumnHeader11.Width = 60;
			// 
			// browseColumnHeader12
			// 
			this.browseColumnHeader12.ChampSQL = "m.aa2";
			this.browseColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader12.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader12.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader12.IconPackImg = null;
			this.browseColumnHeader12.ListView = this.browseMembres;
			this.browseColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader12.PosIndex = 11;
			this.browseColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader12.Text = "Année 2";
			this.browseColumnHeader12.Width = 60;
			// 
			// browseColumnHeader13
			// 
			this.browseColumnHeader13.ChampSQL = "m.jj3";
			this.browseColumnHeader13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader13.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader13.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader13.IconPackImg = null;
			this.browseColumnHeader13.ListView = this.browseMembres;
			this.browseColumnHeader13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader13.PosIndex = 12;
			this.browseColumnHeader13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader13.Text = "Jour 3";
			this.browseColumnHeader13.Width = 60;
			// 
			// browseColumnHeader14
			// 
			this.browseColumnHeader14.ChampSQL = "m.mm3";
			this.browseColumnHeader14.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader14.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader14.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader14.IconPackImg = null;
			this.browseColumnHeader14.ListView = this.browseMembres;
			this.browseColumnHeader14.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader14.PosIndex = 13;
			this.browseColumnHeader14.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader14.Text = "Mois 3";
			this.browseColumnHeader14.Width = 60;
			// 
			// browseColumnHeader15
			// 
			this.browseColumnHeader15.ChampSQL = "m.aa3";
			this.browseColumnHeader15.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader15.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader15.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader15.IconPackImg = null;
			this.browseColumnHeader15.ListView = this.browseMembres;
			this.browseColumnHeader15.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader15.PosIndex = 14;
			this.browseColumnHeader15.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader15.Text = "Année 3";
			this.browseColumnHeader15.Width = 60;
			// 
			// browseColumnHeader16
			// 
			this.browseColumnHeader16.ChampSQL = "m.sexe";
			this.browseColumnHeader16.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader16.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader16.IconPackImg = null;
			this.browseColumnHeader16.ListView = this.browseMembres;
			this.browseColumnHeader16.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader16.PosIndex = 15;
			this.browseColumnHeader16.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader16.Text = "Sexe";
			this.browseColumnHeader16.Width = 50;
			// 
			// browseColumnHeader17
			// 
			this.browseColumnHeader17.ChampSQL = "m.crit1";
			this.browseColumnHeader17.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader17.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader17.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader17.IconPackImg = null;
			this.browseColumnHeader17.ListView = this.browseMembres;
			this.browseColumnHeader17.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader17.PosIndex = 16;
			this.browseColumnHeader17.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader17.Text = "Critère 1";
			this.browseColumnHeader17.Width = 60;
			// 
			// browseColumnHeader18
			// 
			this.browseColumnHeader18.ChampSQL = "m.crit2";
			this.browseColumnHeader18.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader18.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader18.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader18.IconPackImg = null;
			this.browseColumnHeader18.ListView = this.browseMembres;
			this.browseColumnHeader18.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader18.PosIndex = 17;
			this.browseColumnHeader18.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader18.Text = "Critère 2";
			this.browseColumnHeader18.Width = 60;
			// 
			// browseColumnHeader19
			// 
			this.browseColumnHeader19.ChampSQL = "m.crit3";
			this.browseColumnHeader19.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader19.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader19.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader19.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader19.IconPackImg = null;
			this.browseColumnHeader19.ListView = this.browseMembres;
			this.browseColumnHeader19.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader19.PosIndex = 18;
			this.browseColumnHeader19.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader19.Text = "Critère 3";
			this.browseColumnHeader19.Width = 60;
			// 
			// browseColumnHeader20
			// 
			this.browseColumnHeader20.ChampSQL = "tar.libelle";
			this.browseColumnHeader20.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader20.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader20.IconPackImg = null;
			this.browseColumnHeader20.ListView = this.browseMembres;
			this.browseColumnHeader20.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader20.PosIndex = 19;
			this.browseColumnHeader20.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader20.Text = "Tarification";
			this.browseColumnHeader20.Width = 60;
			// 
			// browseColumnHeader21
			// 
			this.browseColumnHeader21.ChampSQL = "MAX(cod.code)";
			this.browseColumnHeader21.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader21.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader21.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader21.IconPackImg = null;
			this.browseColumnHeader21.ListView = this.browseMembres;
			this.browseColumnHeader21.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader21.PosIndex = 20;
			this.browseColumnHeader21.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader21.Text = "Code EAN Carte";
			this.browseColumnHeader21.Width = 100;
			// 
			// bStyle1
			// 
			this.bStyle1.BackColor = System.Drawing.Color.White;
			this.bStyle1.CadreColor = System.Drawing.Color.Black;
			this.bStyle1.EcritureStyleDefaut = false;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.Color.Red;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vButtonToChef
			// 
			this.vButtonToChef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonToChef.Enabled = false;
			this.vButtonToChef.IconSize = 32;
			this.vButtonToChef.ImageFromIconPack = null;
			this.vButtonToChef.Location = new System.Drawing.Point(568, 281);
			this.vButtonToChef.MultiLineLabel = true;
			this.vButtonToChef.Name = "vButtonToChef";
			this.vButtonToChef.Size = new System.Drawing.Size(84, 23);
			this.vButtonToChef.TabIndex = 7;
			this.vButtonToChef.Text = "&Nommer chef";
			this.vToolTip.SetToolTip(this.vButtonToChef, "Définit le membre sélectionner comme étant le chef de famille");
			this.vButtonToChef.UseVisualStyleBackColor = true;
			this.vButtonToChef.Click += new System.EventHandler(this.vButtonToChef_Click);
			// 
			// vLabelNbMembres
			// 
			this.vLabelNbMembres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelNbMembres.AutoEllipsis = true;
			this.vLabelNbMembres.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNbMembres.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNbMembres.Location = new System.Drawing.Point(251, 286);
			this.vLabelNbMembres.Name = "vLabelNbMembres";
			this.vLabelNbMembres.Size = new System.Drawing.Size(80, 13);
			this.vLabelNbMembres.TabIndex = 4;
			this.vLabelNbMembres.Text = ".";
			this.vToolTip.SetToolTip(this.vLabelNbMembres, "");
			// 
			// vDefClient
			// 
			this.vDefClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vDefClient.IconSize = 32;
			this.vDefClient.ImageFromIconPack = null;
			this.vDefClient.Location = new System.Drawing.Point(499, 281);
			this.vDefClient.MultiLineLabel = true;
			this.vDefClient.Name = "vDefClient";
			this.vDefClient.Size = new System.Drawing.Size(63, 23);
			this.vDefClient.TabIndex = 6;
			this.vDefClient.Text = "En c&lient";
			this.vToolTip.SetToolTip(this.vDefClient, "Définit le membre comme nouveau client");
			this.vDefClient.UseVisualStyleBackColor = true;
			this.vDefClient.Click += new System.EventHandler(this.vDefClient_Click);
			// 
			// vDefMembre
			// 
			this.vDefMembre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vDefMembre.IconSize = 32;
			this.vDefMembre.ImageFromIconPack = null;
			this.vDefMembre.Location = new System.Drawing.Point(418, 281);
			this.vDefMembre.MultiLineLabel = true;
			this.vDefMembre.Name = "vDefMembre";
			this.vDefMembre.Size = new System.Drawing.Size(75, 23);
			this.vDefMembre.TabIndex = 5;
			this.vDefMembre.Text = "Mem&bre de";
			this.vToolTip.SetToolTip(this.vDefMembre, "Change le client en membre d\'un autre client");
			this.vDefMembre.UseVisualStyleBackColor = true;
			this.vDefMembre.Click += new System.EventHandler(this.vDefMembre_Click);
			// 
			// vButtonEtq
			// 
			this.vButtonEtq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonEtq.IconSize = 32;
			this.vButtonEtq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonEtq.ImageFromIconPack = "imprimer";
			this.vButtonEtq.Location = new System.Drawing.Point(337, 281);
			this.vButtonEtq.MultiLineLabel = true;
			this.vButtonEtq.Name = "vButtonEtq";
			this.vButtonEtq.Size = new System.Drawing.Size(75, 23);
			this.vButtonEtq.TabIndex = 8;
			this.vButtonEtq.Text = "Etiquette";
			this.vToolTip.SetToolTip(this.vButtonEtq, "Sort une étiquette pour le membre sélectionné");
			this.vButtonEtq.UseVisualStyleBackColor = true;
			this.vButtonEtq.Click += new System.EventHandler(this.vButtonEtq_Click);
			// 
			// ListeMembres
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vButtonEtq);
			this.Controls.Add(this.vDefMembre);
			this.Controls.Add(this.vDefClient);
			this.Controls.Add(this.browseMembres);
			this.Controls.Add(this.vButtonDeleteMembre);
			this.Controls.Add(this.vButtonToChef);
			this.Controls.Add(this.vLabelNbMembres);
			this.Controls.Add(this.vButtonCreateMembre);
			this.Controls.Add(this.vButtonModifyMembre);
			this.FormHeight = 150;
			this.FormMinimumSize = new System.Drawing.Size(470, 150);
			this.FormSize = new System.Drawing.Size(470, 150);
			this.FormWidth = 470;
			this.Name = "ListeMembres";
			this.Size = new System.Drawing.Size(652, 304);
			this.Titre = "Membres";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds the filter from the kind of context control, then regenerates the list. A control
		/// that is neither a Browse nor a ClientsModif leaves SqlWhere empty, so the list is built
		/// with no household filter.
		/// </summary>
		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			string nRef = "";
			// An edit form with an empty reference has no saved customer yet, so the panel is
			// docked back and its tab removed. This runs even when the panel is hidden, before the
			// visibility check.
			if( ContextControl is ClientsModif )
			{
				nRef = (ContextControl as ClientsModif).Reference;
				if( nRef == "" )
				{
					if( this.ModeFenetre )
						this.Encrage();

					if( this.TabPageInsert != null && this.TabPageInsert.Parent != null )
						(this.TabPageInsert.Parent as TabControl).TabPages.Remove(this.TabPageInsert);

					return;
				}
			}

			if( !IsVisible )
				return;

			string SqlWhere = "";

			if( ContextControl is Browse.Browse )
			{
				_Parent = ContextControl as Browse.Browse;

				// The family number is concatenated unquoted. For example, custom data 0 equal to
				// 42 gives "m.no_familleclient = 42".
				if( _Parent.SelectValide() )
				{
					// With no valid selection in the customer list, the filter becomes "false" and
					// the list comes back empty.
					SqlWhere = "m.no_familleclient = " + _Parent.GetCustomData(0);
                    _No_FamilleClient = Convert.ToString(_Parent.GetCustomData(0));
					// Set only in this branch. With an invalid selection, _Correction keeps the
					// value from the previous context, which starts at 0.
					_Correction = -1;
				}
				else
					SqlWhere = "false";

				vDefClient.Visible = true;
				vDefMembre.Visible = true;
			}
			else if( ContextControl is ClientsModif )
			{
				// For example, family 42 and reference 17 give "m.no_familleclient = 42 AND
				// m.no_membre != 17".
				ClientsModif FormParent = (ContextControl as ClientsModif);

				// The customer being edited is left out of the list, so its own row never appears
				// among the other members.
				SqlWhere = "m.no_familleclient = " +  FormParent._FamilleClient.No_FamilleClient + " AND m.no_membre != " + FormParent.Reference;
				_No_FamilleClient = FormParent._FamilleClient.No_FamilleClient;

				vButtonToChef.Visible = false;
				// 0 here, because the filter already leaves out the edited customer's own row. The
				// customer-list filter keeps every row of the household, which is why that branch
				// subtracts one.
				_Correction = 0;

				vDefClient.Visible = false;
				vDefMembre.Visible = false;
			}

			// The filter is kept alongside the one handed to the list.
			_cacheRef = SqlWhere;

			browseMembres.SqlAddWhere = SqlWhere;
			// SqlAddWhere must be assigned before GeneListe, or the list is built with the
			// previous filter.
			browseMembres.GeneListe();
		}

		/// <summary>
		/// The "chef" column comes from SqlAddColSelect. The row just read is always the last item
		/// of ItemsColl.
		/// </summary>
		void CheckForChef(IDataReader Reader, int Pos, Browse.BrowseColumnHeader[] Columns, BListViewItemCollection ItemsColl)
		{
			// The highlight colour is reread from the current user's theme on every row, so a
			// theme change shows at the next list build.
			bStyle1.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
			
			// Apparence 2 on every cell marks the head; SelectedIndexChanged tests it on cell 0 to
			// recognise the head.
			if( Reader.GetBoolean( Reader.GetOrdinal("chef") ) )
				for( int i = 0; i < this.browseMembres.Columns.Count; i++ )
					ItemsColl[ItemsColl.Count -1].data[i].Apparence = 2;
		}

		private void vButtonToChef_Click(object sender, System.EventArgs e)
		{
			// No is the default button, so pressing Enter cancels the head change.
			if( MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Voulez-vous réellement changer le chef de famille?\nAttention les valeurs sur les cartes de fidélité ne seront pas modifiées !")
				, LoadResources.LoadPack.Translate("Modification?")
				, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)== DialogResult.Yes)
			{
				Traitment ToChef = new Traitment();
				ToChef.Title = LoadResources.LoadPack.Translate("Modification en cours...");
				ToChef.Stats.AddStep( new ProgressStep(LoadResources.LoadPack.Translate("Changement du chef de famille"), LoadResources.LoadPack.Translate("Le programme est en train de changer les données pour définir votre nouveau chef de famille..."), false) );

				ToChef.TraitmentProc+=new Traitment.TraitmentEventHandler(DefAsChefDeFamille);
				ToChef.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(ToClient_TraitmentComplete);

				// The order is the new head's member reference, then the family number;
				// DefAsChefDeFamille reads them in that order.
				string No_FamilleClientNouveau = this.browseMembres.GetChampDeReference(this.browseMembres.Selected) as string;

				// Custom data 1 is the second extra column from SqlAddColSelect,
				// m.no_familleclient.
				string No_FamilleClient = this.browseMembres.GetCustomData(1).ToString();

				ToChef.ContextData = new string[]{No_FamilleClientNouveau, No_FamilleClient};
				ToChef.BeginExecute(this.ParentForm);
			}
		}

		/// <summary>
		/// Runs as the TraitmentProc of the job started in vButtonToChef_Click. ContextData[0] is
		/// the new head's member reference, and ContextData[1] is the family number.
		/// </summary>
		private void DefAsChefDeFamille(Traitment source, ProgressStats ProgressView)
		{
			string No_FamilleClientNouveau = (source.ContextData as string[])[0];
			string No_FamilleClient = (source.ContextData as string[])[1];

			// TFamilleClient.ToChef builds the message from both numbers, and the replicator's
			// answer comes back in SendCode.
			RepMessage SendCode = SGBDM.SendToReplicateur(source,TFamilleClient.ToChef(No_FamilleClientNouveau, No_FamilleClient));

			// Any answer code other than 250 becomes a RepException. The completion handler then
			// skips the refresh.
			if( (int)SendCode.AnswerCode != 250 )
				throw new RepException(SendCode);
		}

		/// <summary>
		/// With 4 rows under the customer list, the label shows 3.
		/// </summary>
		private void browseMembres_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			this.vLabelNbMembres.Text = LoadResources.LoadPack.StringFormat("Nombre de membres : {0}",this.browseMembres.Items.Count+_Correction);
		}

		private void browseMembres_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When nothing is selected (Selected below 0), the buttons keep whatever state the
			// previous selection gave them.
			if( this.browseMembres.Selected >= 0 )
			{
				// The head cannot be named head again or turned into a customer. It can be
				// attached to another household only when it is the sole member.
				if( this.browseMembres.Items[this.browseMembres.Selected].data[0].Apparence == 2 )
				{
					this.vButtonToChef.Enabled = false;
					this.vDefClient.Enabled = false;				
                    // For example, a household whose only row is the head gives a count of 1 and
                    // enables the button. With 3 rows it stays disabled.
                    this.vDefMembre.Enabled = (this.browseMembres.Items.Count == 1);
				}
				else
				{
					this.vButtonToChef.Enabled = true;
					this.vDefClient.Enabled = true;
					this.vDefMembre.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Hands the family number to the member form opened for create or modify, so the new or
		/// edited member stays in this household.
		/// </summary>
		private void browseMembres_EventCreationModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = _No_FamilleClient;
		}

		private void vDefClient_Click(object sender, System.EventArgs e)
		{
			// No is the default button here as well.
			if( MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Voulez-vous réellement faire de ce membre un client à part entière ?")
				, LoadResources.LoadPack.Translate("Modification?")
				, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)== DialogResult.Yes)
			{
				Traitment ToChef = new Traitment();
				// Unlike the head change, ContextData here is one string, the member reference,
				// which ToClient_TraitmentProc casts back to string.
				ToChef.ContextData = this.browseMembres.GetChampDeReference(this.browseMembres.Selected) as string;

				ToChef.TraitmentProc+=new Traitment.TraitmentEventHandler(ToClient_TraitmentProc);
				ToChef.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(ToClient_TraitmentComplete);
				ToChef.BeginExecute(this.FindForm());
			}
		}

		/// <summary>
		/// Both lists are reloaded only on success, so a failed step leaves the display unchanged.
		/// </summary>
		private void ToClient_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if( Error == null )
			{
				this.browseMembres.GeneListe();
				if( this._Parent != null ) this._Parent.GeneListe();
			}
		}
		
		/// <summary>
		/// Reads the member's current data first, then sends the conversion built from it to the
		/// replicator. Code 250 is the only accepted answer.
		/// </summary>
		void ToClient_TraitmentProc(Traitment Source, ProgressStats Stats)
		{		
			SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
			Reader.ContextData = Source.ContextData;
			Reader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readall_RawTraitement);
			
			// Execute runs readall_RawTraitement, which stores the member data in
			// ContextReturnData before the next line reads it.
			Reader.Execute(Source);
            
			TFamilleClient Info = (Reader.ContextReturnData as TFamilleClient);
            
			// ToClient builds the conversion message from the stored member data and the member
			// reference.
			RepMessage SendCode = SGBDM.SendToReplicateur(Source,  Info.ToClient( (Source.ContextData as string) ) );

			if( (int)SendCode.AnswerCode != 250 )
				throw new RepException(SendCode);

		}

		void readall_RawTraitement(SQLDirectReader Reader)
		{
			// Runs inside Reader.Execute; ContextReturnData is read right after Execute returns.
			Reader.ContextReturnData = TFamilleClient.CreateFamilleClientToMembre( (string)Reader.ContextData, Reader);
		}

        /// <summary>
        /// Opens a choice dialog for the selected member. The lists are refreshed later, through
        /// ApresParentReactive, once the dialog gives control back.
        /// </summary>
        private void vDefMembre_Click(object sender, EventArgs e)
        {
            QuelClient frmchoix = new QuelClient();
            // The reference field is m.no_membre, so the dialog receives the member number of the
            // selected row.
            frmchoix.No_Membre = this.browseMembres.GetChampDeReference(this.browseMembres.Selected) as string;

            frmchoix.ApresParentReactive += new EventHandler(QuelClient_ApresParentReactive);
            frmchoix.ShowOwned(this.FindForm());
        }

        /// <summary>
        /// Reloads only when the choice dialog closed with OK; a cancelled choice changes nothing.
        /// </summary>
        private void QuelClient_ApresParentReactive(object sender, EventArgs e)
        {
            // Only an OK result reloads the host list first and then this list.
            if( (sender as Form).DialogResult == System.Windows.Forms.DialogResult.OK )
            {
                if( this._Parent != null )
                    this._Parent.GeneListe();

                this.browseMembres.GeneListe();
            }
        }

        private void vButtonEtq_Click(object sender, EventArgs e)
        {
            // A label is printed only for a valid selection; otherwise the click does nothing.
            if (this.browseMembres.SelectValide())
            {
				// The selected row's reference value, m.no_membre, is converted to a string for
				// the label form.
				EtiquetteClient frmedit = new EtiquetteClient(this.browseMembres.GetChampDeReference(this.browseMembres.Selected).ToString());
                frmedit.ShowOwned(this.FindForm());
            }
        }
	}
}
