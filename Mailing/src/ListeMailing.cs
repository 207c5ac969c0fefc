/*
 * Shows mailings from the entmail table in a browse list and runs actions on the selected mailing:
 * exporting its clients, generating vouchers, closing it or viewing its history, and printing
 * labels or yield reports. As the list is built, IconMaj sets each row's icon from its flag
 * column. The selection handler turns the action buttons on or off. The context menu items made in
 * the constructor forward their clicks to those buttons and copy the buttons' enabled state each
 * time the menu opens. The list is rebuilt after the closing dialog ends with Retry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Clients;
using Clients.Etiquette;

using ObnoTor;
using Browse;
using Filters;
using Listes;
using Mailing;
using MReportDesigner.UI.Manager;
using RepCommon;
using RepGestionSQL;
using MelnoBex;

using TelleLio;
using LoadResources;
using JaldaNex;

namespace Mailing
{
	/// <summary>
	/// Description résumée de ListeMailing.
	/// </summary>
	public class ListeMailing : Templates.ManagingWindow
	{
		/// <summary>
		/// These three items are built in the constructor, not the designer, and are appended to
		/// the browse's own context menu.
		/// </summary>
		private MelnoBex.VMenuItem _Exportation;
		private MelnoBex.VMenuItem _Cloture;
		private MelnoBex.VMenuItem _Edition;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private Browse.BrowseColumnHeader bLibelle;
		private Browse.BrowseColumnHeader bDate_Exp;
		private Browse.BrowseColumnHeader bDate_Clo;
		private Browse.BrowseColumnHeader bMembreLu;
		private Browse.BrowseColumnHeader bMembreSel;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Cached ordinal of the "flag" column; -1 means it has not been looked up yet.
		/// </summary>
		int _Pos =-1;
		private Browse.BrowseColumnHeader bFamSel;
		private Browse.BrowseColumnHeader bFamRet;
		private Browse.BrowseColumnHeader bMembreRet;
		private Browse.BrowseColumnHeader bArticle;
		private Browse.BrowseColumnHeader bCa;
		private Listes.BStyle bStyle1;
		private Listes.BStyle bStyle2;
		private Listes.BStyle bStyle3;
		private TelleLio.ReActivation reActivation1;
		private MelnoBex.VButton vExportation;
		private MelnoBex.VButton vCloture;
        private VButton vGeneBon;
        private VButton vButtonEtq;
        private VContextMenu vContextMenuEdts;
        private VMenuItem vMenuItemEtiquette;
        private VMenuItem vMenuItemSep1;
        private VMenuItem vMenuItemRendement;
        private VMenuItem vMenuItemRendementCP;

        public ListeMailing()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			
			// The order of these Add calls sets the image indexes 0, 1 and 2 that bStyle1, bStyle2
			// and bStyle3 point to, so reordering them changes which icon each style shows.
			imageList1.Images.Add(LoadPack.Images("EnAttente"));
			imageList1.Images.Add(LoadPack.Images("MiseJourErr"));
			imageList1.Images.Add(LoadPack.Images("MiseJourOK"));

            bLibelle.InfoToolTip = LoadPack.Translate("?IMG<MiseJourOK> Mailings terminés\n?IMG<EnAttente> Brouillons\n?IMG<MiseJourErr> Mailings indisponibles pour le moment");

            // Hooks IconMaj into list construction so each row read from the query gets its icon
            // style.
            browse.procGT=new PTransformeGT(IconMaj);

			_Exportation = new VMenuItem(LoadPack.Translate("Exportation des clients du mailing"));
			_Exportation.Click+=new EventHandler(_Exporation_Click);


			_Cloture = new VMenuItem(LoadPack.Translate("Clôture du mailing"));
			_Cloture.Click +=new EventHandler(_Cloture_Click);

			_Edition = new VMenuItem(LoadPack.Translate("Edition du mailing"));
			_Edition.Click +=new EventHandler(_Edition_Click);
            
			// The items go into the browse's existing menu, after any entries it already has.
			browse.MBrowse.MenuItems.AddRange(new VMenuItem[] { _Exportation, _Edition, _Cloture});

			//Event
			browse.MBrowse.Popup += new EventHandler(MBrowse_Popup);

		}
		private void MBrowse_Popup(object sender, EventArgs e)
		{
			// The context menu mirrors the buttons' enabled state each time it opens, so it cannot
			// run an action the selection has disabled.
			_Edition.Enabled = vGeneBon.Enabled;
            _Cloture.Enabled = vCloture.Enabled;
            _Exportation.Enabled = vExportation.Enabled;
		}


		private void _Edition_Click(object sender, EventArgs e)
		{
			// PerformClick raises the button's Click event, so the menu item and the button share
			// one handler.
			vGeneBon.PerformClick();
		}

		private void _Cloture_Click(object sender, EventArgs e)
		{
			vCloture.PerformClick();
		}

		private void _Exporation_Click(object sender, EventArgs e)
		{
			vExportation.PerformClick();
		}

		/// <summary>
		/// Sets the appearance of the first cell of the newest row from the row's flag value.
		/// </summary>
		private void IconMaj(System.Data.IDataReader Reader,int l,BrowseColumnHeader[] TmpTableColAdd,BListViewItemCollection items)
		{
			// Runs once per row, after the row has been appended, so the last item is the row just
			// read.
			BListViewItem lvi = items[items.Count-1];

			// The "flag" ordinal is looked up on the first row and kept for the life of the form;
			// it relies on the query's column layout staying the same between rebuilds.
			if (_Pos==-1)
			{
				_Pos = Reader.GetOrdinal("flag");
			}
	
			// The flag value comes from ma.flag, which the designer adds to the query through
			// SqlAddColSelect.
			int flag = Reader.GetInt32(_Pos);

			// A flag of -1 gives appearance 3, a flag of 2 gives appearance 4, and any other value
			// gives appearance 2.
			switch (flag)
			{
				case -1:
					lvi.data[0].Apparence = 3;
					break;
				case 2:
					lvi.data[0].Apparence = 4;
					break;
				default:
					lvi.data[0].Apparence = 2;
					break;
			}
		}

		// évènement lors de la construction de la liste.
		//  - impossible de passer les boutons en invisilble dans le designer
		private void browse_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
			// This only disables buttons when the list is empty; they are enabled again only by
			// the selection handler.
			if(browse.Items.Count == 0)
			{
				this.vGeneBon.Enabled = false;
				this.vExportation.Enabled = false;
				this.vCloture.Enabled = false;
			}
		}



		/// <summary>
		/// Runs on every change of selection and is the only place that enables the action buttons.
		/// </summary>
		private void browse_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Actions are allowed only when a row is selected and its custom data is
            // OpMaj.Enregistre; otherwise every action button is turned off, labels included.
            if (browse.Selected == -1 || (OpMaj)browse.GetCustomData(0) != OpMaj.Totale)
            {
                // A chained assignment that turns all four buttons off at once.
                this.vGeneBon.Enabled = this.vExportation.Enabled = this.vCloture.Enabled = this.vButtonEtq.Enabled = false;
                return;
            }

            // The labels button is left out here because its state depends on the closing date,
            // set below.
            this.vGeneBon.Enabled = this.vExportation.Enabled = this.vCloture.Enabled = true;

            // data[2] is the closing-date column. An empty value means the mailing is still open,
            // so labels can be printed and the button closes it. Once a date is set, the same
            // button opens the history instead.
            if(browse.Items[browse.Selected].data[2].Text== "")
			{
                this.vButtonEtq.Enabled = true;
				this.vCloture.Text = LoadPack.Translate("&Clôture");
			}
			else
			{
                this.vButtonEtq.Enabled = false;
				this.vCloture.Text = LoadPack.Translate("&Historique");
			}
		}

		/// <summary>
		/// Libère les ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void vExportation_Click(object sender, System.EventArgs e)
		{
			// Each action checks SelectValide first, so a click without a usable selection does
			// nothing.
			if(browse.SelectValide())
			{
				// ChampDeReference is the selected row's key, taken from ma.no_entmail as set in
				// the designer.
				SelectDonnee pSelect=new SelectDonnee(this.browse.ChampDeReference);
				pSelect.ShowOwned(this);
			}
		}

		private void vGeneBon_Click(object sender, System.EventArgs e)
		{
			if(browse.SelectValide())
			{
				// Passes the selected row's dispatch date and label, read through the column
				// indexes so that reordering the columns does not break it.
				GenerationBon gene = new GenerationBon((string)browse.ChampDeReference,browse.Items[browse.Selected].data[bDate_Exp.Index].DateTime,browse.Items[browse.Selected].data[bLibelle.Index].Text);
				gene.ShowOwned(this);
			}
		}


		/// <summary>
		/// Opens the closing window for the selected mailing and watches for its return to this
		/// form.
		/// </summary>
		private void vCloture_Click(object sender, System.EventArgs e)
		{
			if(browse.SelectValide())
			{
				MailingCloture pClot =new MailingCloture(this.browse.ChampDeReference);
				// The handler is attached before ShowOwned so that it is in place before the
				// window can return.
				pClot.ApresParentReactive += new EventHandler(MailingCloture_ApresParentReactive);
				pClot.ShowOwned(this);
			}
		}


		private void MailingCloture_ApresParentReactive(object sender, EventArgs e)
		{
			// Gestion de la MAJ directe de la fenetre liste.
			if( ((Form)sender).DialogResult == DialogResult.Retry)
			{
				// Rebuilding the list runs IconMaj and the after-build handler again; the cached
				// _Pos is reused.
				this.browse.GeneListe();
			}
		}


        private void vButtonEtq_Click(object sender, EventArgs e)
        {
            // The editions menu opens at the button's top-left corner.
            vContextMenuEdts.Show(this.vButtonEtq, new Point(0, 0));
        }


        private void vMenuItemEtiquette_Click(object sender, EventArgs e)
        {
            if (browse.SelectValide())
            {
                EtiquetteClient pEtiq = new EtiquetteClient();
                // The label window receives the mailing key as a string.
                pEtiq.No_EntMail = this.browse.GetChampDeReference(this.browse.Selected).ToString();
                pEtiq.ShowOwned(this);
            }
        }

        /// <summary>
        /// Both report items go through LaunchEdt and differ only in the report identifier they
        /// pass.
        /// </summary>
        private void vMenuItemRendement_Click(object sender, EventArgs e)
        {
            // The GUID selects the report definition that ReportBuilder opens.
            LaunchEdt("{d009e719-1990-4250-ad96-16b577beb69e}");
        }

        private void vMenuItemRendementCP_Click(object sender, EventArgs e)
        {
            LaunchEdt("{e4c690ac-94b0-441d-87ff-9759b026f8e2}");
        }

        /// <summary>
        /// Builds a filter from the multi-selection rather than from the single selected row.
        /// Unlike the other actions, it does not call SelectValide first.
        /// </summary>
        private void LaunchEdt(string RapportId)
        {
            var FF = new ExtractionWindow.FrontEndFilterComponent();
            // The filter is based on the _view_d_entmail_achat view, not on the entmail table the
            // list reads.
            FF.FilterQuery("FROM _view_d_entmail_achat");

            // Reuses the filter named "Mailing" if it already exists, or creates it.
            var M = FF.RAWFilter.GetOrCreateFilter("Mailing");
            // ExcludeAll must run before the loop so that only the keys set below differ from the
            // default.
            M.ExcludeAll();
            foreach (var item in browse.GetMultiSelect())
            {
                // Each selected mailing key is marked Include; if nothing is selected, the filter
                // stays fully excluded.
                M.Datas[this.browse.GetChampDeReference(item).ToString()] = Filters.Extractor.Filter.FilterMode.Include; // Exclusion... car ça n'est pas lu dans ce sens là :)
            }
            // Invalidate is called after every key has been set, so that XMLFilter reflects them
            // when it is read on the next line.
            FF.Invalidate();

            // The report receives its identifier and the filter serialized as XML.
            ReportBuilder RB = new ReportBuilder(RapportId, FF.XMLFilter);
            RB.ShowOwned();
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Builds the query from entmail AS ma and maps one column to each ma field. PosIndex sets
        /// the order: bMembreRet sits at 5, before the family columns. reActivation1 is bound to
        /// the flag column of entmail on this list.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bLibelle = new Browse.BrowseColumnHeader();
            this.bDate_Exp = new Browse.BrowseColumnHeader();
            this.bDate_Clo = new Browse.BrowseColumnHeader();
            this.bMembreLu = new Browse.BrowseColumnHeader();
            this.bMembreSel = new Browse.BrowseColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bFamSel = new Browse.BrowseColumnHeader();
            this.bFamRet = new Browse.BrowseColumnHeader();
            this.bMembreRet = new Browse.BrowseColumnHeader();
            this.bArticle = new Browse.BrowseColumnHeader();
            this.bCa = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.reActivation1 = new TelleLio.ReActivation();
            this.vExportation = new MelnoBex.VButton();
            this.vCloture = new MelnoBex.VButton();
            this.vGeneBon = new MelnoBex.VButton();
            this.vButtonEtq = new MelnoBex.VButton();
            this.vContextMenuEdts = new MelnoBex.VContextMenu();
            this.vMenuItemEtiquette = new MelnoBex.VMenuItem();
            this.vMenuItemSep1 = new MelnoBex.VMenuItem();
            this.vMenuItemRendement = new MelnoBex.VMenuItem();
            this.vMenuItemRendementCP = new MelnoBex.VMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(720, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 341);
            this.vSeparator2.Size = new System.Drawing.Size(776, 10);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(712, 40);
            this.vLabelTxt.Text = "Panneau de gestion des plans de mailings client";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(709, 354);
            this.vButtonClose.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(612, 354);
            this.vButtonSelect.TabIndex = 10;
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(6, 354);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(87, 354);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(168, 354);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "clients";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(776, 279);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(768, 253);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bLibelle,
            this.bDate_Exp,
            this.bDate_Clo,
            this.bMembreLu,
            this.bMembreSel,
            this.bMembreRet,
            this.bFamSel,
            this.bFamRet,
            this.bArticle,
            this.bCa});
            this.browse.Size = new System.Drawing.Size(768, 253);
            this.browse.SmallImageList = this.imageList1;
            this.browse.SqlAddColSelect = "ma.flag";
            this.browse.SqlAddTable = "entmail AS ma";
            this.browse.SqlChampDeReference = "ma.no_entmail";
            this.browse.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3});
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "Mailing.RechercheMailing, Mailing";
            this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
            this.browse.ApresConstructionListe += new Listes.EventBrowse(this.browse_ApresConstructionListe);
            // 
            // bLibelle
            // 
            this.bLibelle.ChampSQL = "ma.libelle";
            this.bLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLibelle.IconPackImg = null;
            this.bLibelle.ListView = this.browse;
            this.bLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bLibelle.PosIndex = 0;
            this.bLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLibelle.Text = "Libellé";
            this.bLibelle.Width = 90;
            // 
            // bDate_Exp
            // 
            this.bDate_Exp.ChampSQL = "ma.date_exp";
            this.bDate_Exp.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate_Exp.ColForeColor = System.Drawing.Color.Black;
            this.bDate_Exp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate_Exp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDate_Exp.FormatChamp = Listes.ColumnCasing.Date;
            this.bDate_Exp.IconPackImg = null;
            this.bDate_Exp.ImageIndex = 0;
            this.bDate_Exp.ListView = this.browse;
            this.bDate_Exp.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDate_Exp.PosIndex = 1;
            this.bDate_Exp.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate_Exp.Text = "Date d\'expédition";
            this.bDate_Exp.Width = 80;
            // 
            // bDate_Clo
            // 
            this.bDate_Clo.ChampSQL = "ma.date_clo";
            this.bDate_Clo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate_Clo.ColForeColor = System.Drawing.Color.Black;
            this.bDate_Clo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate_Clo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDate_Clo.IconPackImg = null;
            this.bDate_Clo.ListView = this.browse;
            this.bDate_Clo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDate_Clo.PosIndex = 2;
            this.bDate_Clo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDate_Clo.Text = "Date de clôture";
            this.bDate_Clo.Width = 80;
            // 
            // bMembreLu
            // 
            this.bMembreLu.ChampSQL = "ma.n_cl_Lus ";
            this.bMembreLu.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMembreLu.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreLu.ColForeColor = System.Drawing.Color.Black;
            this.bMembreLu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreLu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMembreLu.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bMembreLu.IconPackImg = null;
            this.bMembreLu.InfoToolTip = "Nombre de membres lus";
            this.bMembreLu.ListView = this.browse;
            this.bMembreLu.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMembreLu.PosIndex = 3;
            this.bMembreLu.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreLu.Text = "Membres lus";
            this.bMembreLu.Width = 60;
            // 
            // bMembreSel
            // 
            this.bMembreSel.ChampSQL = "ma.n_cl_sel";
            this.bMembreSel.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMembreSel.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreSel.ColForeColor = System.Drawing.Color.Black;
            this.bMembreSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreSel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMembreSel.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bMembreSel.IconPackImg = null;
            this.bMembreSel.InfoToolTip = "Nombre de membres sélectionnés";
            this.bMembreSel.ListView = this.browse;
            this.bMembreSel.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMembreSel.PosIndex = 4;
            this.bMembreSel.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreSel.Text = "Membres sélectionnés";
            this.bMembreSel.Width = 60;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bFamSel
            // 
            this.bFamSel.ChampSQL = "ma.n_fam_sel";
            this.bFamSel.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFamSel.ColForeColor = System.Drawing.Color.Black;
            this.bFamSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFamSel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bFamSel.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bFamSel.IconPackImg = null;
            this.bFamSel.InfoToolTip = "Nombre de familles sélectionnées ";
            this.bFamSel.ListView = this.browse;
            this.bFamSel.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bFamSel.PosIndex = 6;
            this.bFamSel.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFamSel.Text = "Familles sélectionnées";
            this.bFamSel.Width = 60;
            // 
            // bFamRet
            // 
            this.bFamRet.ChampSQL = "ma.n_fam_ret";
            this.bFamRet.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFamRet.ColForeColor = System.Drawing.Color.Black;
            this.bFamRet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFamRet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bFamRet.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bFamRet.IconPackImg = null;
            this.bFamRet.InfoToolTip = "Nombre de familles en retour";
            this.bFamRet.ListView = this.browse;
            this.bFamRet.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bFamRet.PosIndex = 7;
            this.bFamRet.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFamRet.Text = "Familles en retour";
            this.bFamRet.Width = 60;
            // 
            // bMembreRet
            // 
            this.bMembreRet.ChampSQL = "ma.n_cl_ret";
            this.bMembreRet.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreRet.ColForeColor = System.Drawing.Color.Black;
            this.bMembreRet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreRet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMembreRet.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bMembreRet.IconPackImg = null;
            this.bMembreRet.InfoToolTip = "Nombre de membres en retour sur le mailing";
            this.bMembreRet.ListView = this.browse;
            this.bMembreRet.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMembreRet.PosIndex = 5;
            this.bMembreRet.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMembreRet.Text = "Membres en retour";
            this.bMembreRet.Width = 60;
            // 
            // bArticle
            // 
            this.bArticle.ChampSQL = "ma.n_article";
            this.bArticle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bArticle.ColForeColor = System.Drawing.Color.Black;
            this.bArticle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bArticle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bArticle.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bArticle.IconPackImg = null;
            this.bArticle.ListView = this.browse;
            this.bArticle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bArticle.PosIndex = 8;
            this.bArticle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bArticle.Text = "Articles vendus";
            this.bArticle.Width = 60;
            // 
            // bCa
            // 
            this.bCa.ChampSQL = "ma.ca";
            this.bCa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCa.ColForeColor = System.Drawing.Color.Black;
            this.bCa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCa.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bCa.IconPackImg = null;
            this.bCa.ListView = this.browse;
            this.bCa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCa.PosIndex = 9;
            this.bCa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCa.Text = "C.A.";
            this.bCa.Width = 60;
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
            // reActivation1
            // 
            this.reActivation1.Champ = "flag";
            this.reActivation1.Liste = this.browse;
            this.reActivation1.Table = "entmail";
            // 
            // vExportation
            // 
            this.vExportation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vExportation.IconSize = 32;
            this.vExportation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vExportation.ImageFromIconPack = "Traitement";
            this.vExportation.Location = new System.Drawing.Point(326, 354);
            this.vExportation.MultiLineLabel = true;
            this.vExportation.Name = "vExportation";
            this.vExportation.Size = new System.Drawing.Size(96, 23);
            this.vExportation.TabIndex = 8;
            this.vExportation.Text = "E&xportation";
            this.vToolTip.SetToolTip(this.vExportation, "Exportation des clients du mailing");
            this.vExportation.UseVisualStyleBackColor = true;
            this.vExportation.Click += new System.EventHandler(this.vExportation_Click);
            // 
            // vCloture
            // 
            this.vCloture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCloture.IconSize = 32;
            this.vCloture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCloture.ImageFromIconPack = "Appliquer";
            this.vCloture.Location = new System.Drawing.Point(517, 354);
            this.vCloture.MultiLineLabel = true;
            this.vCloture.Name = "vCloture";
            this.vCloture.Size = new System.Drawing.Size(89, 23);
            this.vCloture.TabIndex = 7;
            this.vCloture.Text = "Cl&ôture";
            this.vToolTip.SetToolTip(this.vCloture, "Clôture du mailing");
            this.vCloture.UseVisualStyleBackColor = true;
            this.vCloture.Click += new System.EventHandler(this.vCloture_Click);
            // 
            // vGeneBon
            // 
            this.vGeneBon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vGeneBon.IconSize = 32;
            this.vGeneBon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vGeneBon.ImageFromIconPack = "Traitement";
            this.vGeneBon.Location = new System.Drawing.Point(257, 354);
            this.vGeneBon.MultiLineLabel = true;
            this.vGeneBon.Name = "vGeneBon";
            this.vGeneBon.Size = new System.Drawing.Size(63, 23);
            this.vGeneBon.TabIndex = 6010;
            this.vGeneBon.Text = "&Bons";
            this.vToolTip.SetToolTip(this.vGeneBon, "Génération des bons pour le membre du mailing");
            this.vGeneBon.UseVisualStyleBackColor = true;
            this.vGeneBon.Click += new System.EventHandler(this.vGeneBon_Click);
            // 
            // vButtonEtq
            // 
            this.vButtonEtq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEtq.Enabled = false;
            this.vButtonEtq.IconSize = 32;
            this.vButtonEtq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEtq.ImageFromIconPack = "imprimer";
            this.vButtonEtq.Location = new System.Drawing.Point(428, 354);
            this.vButtonEtq.MultiLineLabel = true;
            this.vButtonEtq.Name = "vButtonEtq";
            this.vButtonEtq.Size = new System.Drawing.Size(83, 23);
            this.vButtonEtq.TabIndex = 6011;
            this.vButtonEtq.Text = "E&ditions";
            this.vToolTip.SetToolTip(this.vButtonEtq, "");
            this.vButtonEtq.UseVisualStyleBackColor = true;
            this.vButtonEtq.Click += new System.EventHandler(this.vButtonEtq_Click);
            // 
            // vContextMenuEdts
            // 
            this.vContextMenuEdts.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuEdts.IconMenu = null;
            this.vContextMenuEdts.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemEtiquette,
            this.vMenuItemSep1,
            this.vMenuItemRendement,
            this.vMenuItemRendementCP});
            // 
            // vMenuItemEtiquette
            // 
            this.vMenuItemEtiquette.Image = null;
            this.vMenuItemEtiquette.ImageFromIconPack = null;
            this.vMenuItemEtiquette.Index = 0;
            this.vMenuItemEtiquette.Text = "&Impression des étiquettes";
            this.vMenuItemEtiquette.Click += new System.EventHandler(this.vMenuItemEtiquette_Click);
            // 
            // vMenuItemSep1
            // 
            this.vMenuItemSep1.Image = null;
            this.vMenuItemSep1.ImageFromIconPack = null;
            this.vMenuItemSep1.Index = 1;
            this.vMenuItemSep1.Text = "-";
            // 
            // vMenuItemRendement
            // 
            this.vMenuItemRendement.Image = null;
            this.vMenuItemRendement.ImageFromIconPack = null;
            this.vMenuItemRendement.Index = 2;
            this.vMenuItemRendement.Text = "Edition du &rendement";
            this.vMenuItemRendement.Click += new System.EventHandler(this.vMenuItemRendement_Click);
            // 
            // vMenuItemRendementCP
            // 
            this.vMenuItemRendementCP.Image = null;
            this.vMenuItemRendementCP.ImageFromIconPack = null;
            this.vMenuItemRendementCP.Index = 3;
            this.vMenuItemRendementCP.Text = "Edition du rendement par &codes postaux";
            this.vMenuItemRendementCP.Click += new System.EventHandler(this.vMenuItemRendementCP_Click);
            // 
            // ListeMailing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 391);
            this.Controls.Add(this.vCloture);
            this.Controls.Add(this.vButtonEtq);
            this.Controls.Add(this.vExportation);
            this.Controls.Add(this.vGeneBon);
            this.Intro = "Panneau de gestion des plans de mailings client";
            this.MinimumSize = new System.Drawing.Size(800, 320);
            this.Name = "ListeMailing";
            this.Picture = "clients";
            this.Rights = JaldaNex.CSTRights.Mailing_write;
            this.Text = "Mailings";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonCreate, 0);
            this.Controls.SetChildIndex(this.vButtonModify, 0);
            this.Controls.SetChildIndex(this.vButtonDelete, 0);
            this.Controls.SetChildIndex(this.vGeneBon, 0);
            this.Controls.SetChildIndex(this.vExportation, 0);
            this.Controls.SetChildIndex(this.vButtonEtq, 0);
            this.Controls.SetChildIndex(this.vCloture, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            this.Controls.SetChildIndex(this.vTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
