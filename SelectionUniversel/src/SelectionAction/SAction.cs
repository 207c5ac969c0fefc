/*
 * When the window loads, it fills the action list and has the derived class build its list;
 * choosing a filter with filtreBouton1 or importing one rebuilds that list through SelectListe.
 * Executing, by the button or by a double-click on an action, passes the filter component and the
 * derived class's RetourBrowse to the chosen action's Launch, and does nothing when no action is
 * selected.
 */
using System;
using System.Windows.Forms;

using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;
using Listes;
using PlugIns;
using ExtractionWindow;
using LoadResources;

namespace SelectionUniversel.SelectionAction
{
	/// <summary>
	/// Base des fenêtres de sélection des actions (ModeleAction, ClientAction) : la liste des
	/// actions PluginSelectList enregistrées (listeAction1, restreinte par TypeParam), le filtre
	/// (frontEndFilterComponent1, choisi par filtreBouton1 ou importé en XML), la liste des modèles
	/// (bModeles) ou des clients (bClient) qu'il retient, et le lancement de l'action choisie sur le
	/// filtre et la liste. Les dérivées fixent la requête du filtre, l'onglet gardé, SelectListe et
	/// RetourBrowse.
	/// </summary>
	public abstract class SAction : VForm, PluginSelectList.ISAction
	{
		protected ListeAction listeAction1;
		protected FrontEndFilterComponent frontEndFilterComponent1;
		protected FiltreBouton filtreBouton1;
		protected VTabControl vTabControl;
		protected VTabPage vTabModele;
		protected VTabPage vTabClient;
		/// <summary>
		/// Both browses alias their main table as m (modele joined from critmod here, membre in
		/// bClient), so the column fields read m.* in each.
		/// </summary>
		protected Browse.Browse bModeles;
		protected Browse.Browse bClient;
		protected VButtonTemplate vButtonExecuter;
		protected VButtonTemplate vButtonClose;
		private Browse.BrowseColumnHeader bCodeModele;
		private Browse.BrowseColumnHeader bLibelleModele;
		private Browse.BrowseColumnHeader bIdentClient;
		private Browse.BrowseColumnHeader bNomClient;
		private Browse.BrowseColumnHeader bPrenomClient;

		public SAction()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listeAction1 = new ListeAction();
			this.frontEndFilterComponent1 = new FrontEndFilterComponent();
			this.filtreBouton1 = new FiltreBouton();
			this.vTabControl = new VTabControl();
			this.vTabModele = new VTabPage();
			this.vTabClient = new VTabPage();
			this.bModeles = new Browse.Browse();
			this.bClient = new Browse.Browse();
			this.vButtonExecuter = new VButtonTemplate();
			this.vButtonClose = new VButtonTemplate();
			this.bCodeModele = new Browse.BrowseColumnHeader();
			this.bLibelleModele = new Browse.BrowseColumnHeader();
			this.bIdentClient = new Browse.BrowseColumnHeader();
			this.bNomClient = new Browse.BrowseColumnHeader();
			this.bPrenomClient = new Browse.BrowseColumnHeader();
			this.vTabControl.SuspendLayout();
			this.vTabModele.SuspendLayout();
			this.vTabClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// listeAction1
			// 
			this.listeAction1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.listeAction1.Location = new System.Drawing.Point(8, 8);
			this.listeAction1.Name = "listeAction1";
			this.listeAction1.Size = new System.Drawing.Size(200, 360);
			this.listeAction1.TabIndex = 0;
			this.listeAction1.DoubleClick += new EventHandler(this.vButtonExecuter_Click);
			// 
			// filtreBouton1
			// 
			this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
			this.filtreBouton1.Location = new System.Drawing.Point(216, 8);
			this.filtreBouton1.Name = "filtreBouton1";
			this.filtreBouton1.Size = new System.Drawing.Size(100, 23);
			this.filtreBouton1.TabIndex = 1;
			this.filtreBouton1.SelectedFilter += new EventHandler(this.filtreBouton1_SelectedFilter);
			// 
			// bModeles
			// 
			this.bCodeModele.ChampSQL = "m.code_modele";
			this.bCodeModele.Text = "Modèle";
			this.bCodeModele.Width = 120;
			this.bLibelleModele.ChampSQL = "m.libelle";
			this.bLibelleModele.Text = "Libellé";
			this.bLibelleModele.Width = 250;
			this.bModeles.Columns.AddRange(new BColumnHeader[] { this.bCodeModele, this.bLibelleModele });
			this.bModeles.Dock = DockStyle.Fill;
			this.bModeles.Name = "bModeles";
			this.bModeles.ActiveGroupeBy = true;
			this.bModeles.SqlAddTable = "critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)";
			this.bModeles.SqlChampDeReference = "m.no_modele";
			this.bModeles.TypeFormSaisie = "";
			// 
			// bClient
			// 
			this.bIdentClient.ChampSQL = "m.ident";
			this.bIdentClient.Text = "Identifiant";
			this.bIdentClient.Width = 100;
			this.bNomClient.ChampSQL = "m.nom";
			this.bNomClient.Text = "Nom";
			this.bNomClient.Width = 150;
			this.bPrenomClient.ChampSQL = "m.prenom";
			this.bPrenomClient.Text = "Prénom";
			this.bPrenomClient.Width = 120;
			this.bClient.Columns.AddRange(new BColumnHeader[] { this.bIdentClient, this.bNomClient, this.bPrenomClient });
			this.bClient.Dock = DockStyle.Fill;
			this.bClient.Name = "bClient";
			this.bClient.SqlAddTable = "membre AS m LEFT JOIN familleclient AS ac ON (m.no_familleclient = ac.no_familleclient) LEFT JOIN adresses AS ad ON (ad.no_adresses = ac.no_adresses)";
			this.bClient.SqlChampDeReference = "m.no_membre";
			this.bClient.TypeFormSaisie = "";
			// 
			// vTabControl
			// 
			this.vTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vTabControl.Controls.Add(this.vTabModele);
			this.vTabControl.Controls.Add(this.vTabClient);
			this.vTabControl.Location = new System.Drawing.Point(216, 40);
			this.vTabControl.Name = "vTabControl";
			this.vTabControl.Size = new System.Drawing.Size(632, 328);
			this.vTabControl.TabIndex = 2;
			this.vTabModele.Controls.Add(this.bModeles);
			this.vTabModele.Name = "vTabModele";
			this.vTabModele.Text = LoadPack.Translate("Modèles");
			this.vTabClient.Controls.Add(this.bClient);
			this.vTabClient.Name = "vTabClient";
			this.vTabClient.Text = LoadPack.Translate("Clients");
			// 
			// vButtonExecuter
			// 
			this.vButtonExecuter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vButtonExecuter.ButtonTemplate = VButtonTemplateType.OK;
			this.vButtonExecuter.ImageFromIconPack = "Ok";
			this.vButtonExecuter.Location = new System.Drawing.Point(8, 384);
			this.vButtonExecuter.Name = "vButtonExecuter";
			this.vButtonExecuter.Size = new System.Drawing.Size(100, 23);
			this.vButtonExecuter.TabIndex = 3;
			this.vButtonExecuter.Text = LoadPack.Translate("&Exécuter");
			this.vToolTip.SetToolTip(this.vButtonExecuter, LoadPack.Translate("Lance l'action choisie sur le filtre et la liste"));
			this.vButtonExecuter.Click += new EventHandler(this.vButtonExecuter_Click);
			// 
			// vButtonClose
			// 
			this.vButtonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonClose.ButtonTemplate = VButtonTemplateType.Close;
			this.vButtonClose.DialogResult = DialogResult.Cancel;
			this.vButtonClose.ImageFromIconPack = "Fermer";
			this.vButtonClose.Location = new System.Drawing.Point(773, 384);
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonClose.TabIndex = 4;
			this.vButtonClose.Text = LoadPack.Translate("&Fermer");
			this.vButtonClose.Click += new EventHandler(this.vButtonClose_Click);
			// 
			// SAction
			// 
			this.CancelButton = this.vButtonClose;
			this.ClientSize = new System.Drawing.Size(856, 415);
			this.Controls.Add(this.listeAction1);
			this.Controls.Add(this.filtreBouton1);
			this.Controls.Add(this.vTabControl);
			this.Controls.Add(this.vButtonExecuter);
			this.Controls.Add(this.vButtonClose);
			this.Name = "SAction";
			this.vTabModele.ResumeLayout(false);
			this.vTabClient.ResumeLayout(false);
			this.vTabControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.Load += new EventHandler(this.SAction_Load);
		}

		/// <summary>
		/// Construit la liste des données retenues par le filtre courant.
		/// </summary>
		protected abstract void SelectListe();

		/// <summary>
		/// Liste remise à l'action lancée (elle la reconstruit après son traitement).
		/// </summary>
		protected abstract Browse.Browse RetourBrowse();

		/// <summary>
		/// Ne garde que l'onglet des données de la fenêtre.
		/// </summary>
		protected void SelecteurDeTabPage(TabPage Page)
		{
			// Loops over a copy because removing tabs from TabPages while enumerating it directly
			// would break the loop; a Page that is not in the control leaves no tab at all.
			foreach (TabPage vPage in new System.Collections.ArrayList(this.vTabControl.TabPages))
				if (vPage != Page)
					this.vTabControl.TabPages.Remove(vPage);
		}

		/// <summary>
		/// Reprend un filtre exporté (MReportDesigner, rapports) et construit sa liste.
		/// </summary>
		public void ImporteXMLFilter(string XMLFilter)
		{
			// The filter is set before SelectListe so that the list is built from the imported
			// filter.
			this.frontEndFilterComponent1.XMLFilter = XMLFilter;
			SelectListe();
		}

		/// <summary>
		/// Action choisie dans la liste, null sans sélection.
		/// </summary>
		public PluginSelectList ActionSelectionnee
		{
			get
			{
				// Covers both no selection (a negative index) and an index past the items; the as
				// cast also yields null when column 1 holds something other than a
				// PluginSelectList.
				if (this.listeAction1.Selected < 0 || this.listeAction1.Selected >= this.listeAction1.Items.Count)
					return null;
				return this.listeAction1.Items[this.listeAction1.Selected].data[1].donnee as PluginSelectList;
			}
		}

		private void SAction_Load(object sender, EventArgs e)
		{
			// In the designer neither list is filled.
			if (!Parametre.Params.DesignMode)
			{
				this.listeAction1.GeneListe();
				SelectListe();
			}
		}

		private void filtreBouton1_SelectedFilter(object sender, EventArgs e)
		{
			SelectListe();
		}

		private void vButtonExecuter_Click(object sender, EventArgs e)
		{
			PluginSelectList vAction = ActionSelectionnee;
			if (vAction != null)
				vAction.Launch(this.frontEndFilterComponent1, RetourBrowse());
		}

		private void vButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
