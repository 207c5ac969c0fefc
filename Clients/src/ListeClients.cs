/*
 * Shows customers and members in one Browse list over alias m and its joins, with a tab container
 * below that the list is linked to. The four tabs differ only in their sort column, and the list
 * and its button panel move into whichever tab is selected. Rows can be narrowed in four ways: by
 * the heads-of-family checkbox, whose state is saved in the user's comfort parameters; by the
 * free-search box; by a scanned card code that rebuilds the filter around one customer; or by a
 * filter handed in through a plug-in parameter. Selections go to OnSelect subscribers, and Filtre
 * switches them to values read from custom data column 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using Filters;
using Listes;
using JaldaNex;

using Templates;
using MelnoBex;
using MelnoBex.Templates;
using TemplateObjet;
using Browse;
using ObnoTor.FormFlottante;
using LoadResources;
using Clients.Etiquette;
using System.Linq;
using LienSGBDM;
using LienSGBDM.UIs;

namespace Clients
{
	public class ListeClients : Templates.ManagingParent
	{
		/// <summary>
		/// Set only by Filtre and never cleared, so once on it shapes every later selection in
		/// browse_EventSelection.
		/// </summary>
		private bool _RetFamille = false;
		/// <summary>
		/// Backing delegate of OnSelect; whether it is null decides if vButtonSelect is shown and
		/// linked to the list as BSelect.
		/// </summary>
		private SelectEventHandler _OnSelect;
		private VTabControl vTabControl;
		private VTabPage vTabPageMain;
		private VTabPage vTabPage1;
		private VTabPage vTabPage2;
		private VTabPage vTabPage3;
		private VButtonTemplate vButtonClose;
		private VButtonTemplate vButtonCreate;
		private VButtonTemplate vButtonModify;
		private VButtonTemplate vButtonDelete;
		private Browse.Browse browse1;
		private BrowseColumnHeader browseColumnHeader1;
		private BrowseColumnHeader browseColumnHeader2;
		private BrowseColumnHeader browseColumnHeader3;
		private BrowseColumnHeader browseColumnHeader4;
		private BrowseColumnHeader browseColumnHeader5;
		private BrowseColumnHeader browseColumnHeader6;
		private BrowseColumnHeader browseColumnHeader7;
		private BrowseColumnHeader browseColumnHeader8;
		private BrowseColumnHeader browseColumnHeader9;
		private BrowseColumnHeader browseColumnHeader10;
		private BrowseColumnHeader browseColumnHeader11;
		private BrowseColumnHeader browseColumnHeader12;
		private BrowseColumnHeader browseColumnHeader13;
		private BrowseColumnHeader browseColumnHeaderMail;
		private BrowseColumnHeader browseColumnHeader15;
		private BrowseColumnHeader browseColumnHeader16;
		private BrowseColumnHeader browseColumnHeader17;
		private BrowseColumnHeader browseColumnHeader18;
		private BrowseColumnHeader browseColumnHeader19;
		private BrowseColumnHeader browseColumnHeader20;
		private BrowseColumnHeader browseColumnHeader21;
		private BrowseColumnHeader browseColumnHeader22;
		private BrowseColumnHeader browseColumnHeader23;
		private BrowseColumnHeader browseColumnHeader24;
		private BrowseColumnHeader browseColumnHeader25;
		private BrowseColumnHeader browseColumnHeader26;
		private BrowseColumnHeader browseColumnHeader27;
		private BrowseColumnHeader browseColumnHeader28;
		private BrowseColumnHeader browseColumnHeader29;
		private BrowseColumnHeader browseColumnHeader30;
		private BrowseColumnHeader browseColumnHeader31;
		private BrowseColumnHeader browseColumnHeader32;
		private BrowseColumnHeader browseColumnHeader33;
		private VPanel vPanelButtons;
		private LectureCodeBarres.ControlCode rechCarte1;
		private System.ComponentModel.IContainer components;
		private VLabel vLabelCodeCarte;
		private VLabel vLabelCompteur;
		private ConteneurTabForm conteneurTabForm;
		private VSplitContainer vSplitContainer1;
        internal MelnoBex.VCheckBox vCheckBoxChefs;
		/// <summary>
		/// Schema on table code handed to rechCarte1, which searches its code field.
		/// </summary>
		private FileSchema fcode; 
        private VButtonTemplate vButtonSelect;
        private VButton vButtonEtq;
        private BrowseColumnHeader browseColumnHeader34;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTextBox vRecherche;

		public ListeClients()
		{ 
			// InitializeComponent must come first, since every line below uses browse1 or column
			// headers it creates.
			InitializeComponent();
			((ListeAvecBouton)browse1).EventSelection += new EventData(this.browse_EventSelection);

            // The magasin table is excluded from the filter's extraction choices.
            browse1.GetFilterComponent().AddImpossibleExtraction(new string[] { "magasin" });

			// The alias passed matches the prefix of each column's ChampSQL: headers 10 and 11
			// read ad.tel1 and ad.fax, while headers 12, 13 and 25 read m.tel1, m.tel2 and m.sexe.
			AutoFormat.ForceFormat(browseColumnHeader10, Browse.FormatHeaderType.Telephone1, "ad");
			AutoFormat.ForceFormat(browseColumnHeader11, Browse.FormatHeaderType.Fax, "ad");
			AutoFormat.ForceFormat(browseColumnHeader12, Browse.FormatHeaderType.Telephone1, "m");
			AutoFormat.ForceFormat(browseColumnHeader13, Browse.FormatHeaderType.Telephone2, "m");
            AutoFormat.ForceFormat(browseColumnHeader25, Browse.FormatHeaderType.Sexe, "m");

            // The card-code column is rendered from the first value of the row reader, converted
            // to a string.
            browseColumnHeader33.procStyle = new RepCommon.ProcedureFormatage.PTransform(PTransform);

			// FSMere_EvPlugIn runs whenever the base class raises EvPlugIn, and reads the plug-in
			// parameter from ParamPlug.
			base.EvPlugIn+=new EventHandler(this.FSMere_EvPlugIn);
            // LieurMail is given the mail column's index, so moving that column in the designer
            // changes which column it uses.
            TelleLio.Lieur.LieurMail lieurMail = new TelleLio.Lieur.LieurMail(browse1, browseColumnHeaderMail.Index);
            // The advanced-search setting decides whether free search is active when the window
            // opens.
            browse1.ActiveRecherche = Parametre.CurrentUser.Params.Comportement.RechercheClientAvancer;
		}

		private void FSMere_EvPlugIn(object sender, EventArgs e)
		{
            // Only a Liste-type plug-in parameter applies a filter. Other parameter types leave
            // the list as it is.
            if (ParamPlug != null && ParamPlug is object[])
			{
			    // args[0] must be a PluginSelectList.TypeParam and args[1] a FilterComponent;
			    // values of other types make the casts below throw.
			    object[] args = (object[]) ParamPlug;
                if ((PlugIns.PluginSelectList.TypeParam)args[0] != PlugIns.PluginSelectList.TypeParam.ListClient)
                    return;
                // The filter comes from the caller, so it is not saved as the user's own.
                browse1.SauveFiltre = false;

                // Only the filter's XML is applied; this window does not keep the caller's
                // component object.
                string xml = ((FilterComponent) args[1]).XMLFilter;
                browse1.SetFilters(xml); 
			}
		}

        /// <summary>
        /// Has the signature of the PTransform delegate; UserParams is not used.
        /// </summary>
        private string PTransform(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            // Convert.ToString gives "" for null or DBNull, so a row whose value is null shows an
            // empty cell.
            return Convert.ToString(Reader[0]);
        }

		/// <summary>
		/// Returning to vTabPageMain skips the reset below, so the sort icons and positions left by
		/// the previous tab stay as they were.
		/// </summary>
		private void vTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
            // A single browse list and button panel are shared by all tabs. Adding them to the
            // selected tab moves them there from the previous one.
            vTabControl.SelectedTab.Controls.Add(browse1);
            vTabControl.SelectedTab.Controls.Add(vPanelButtons);// replace les anciens boutons
			// On the sorted tabs, every column first loses its sort icon and goes back to its
			// designer position, so the previous tab's sort key does not carry over.
			if ( vTabControl.SelectedTab != this.vTabPageMain )
				for ( int i = 0 ; i < this.browse1.Columns.Count ; i++ )
				{
					this.browse1.Columns[i].ImageIndex = -1;
					this.browse1.Columns[i].PosIndex = this.browse1.Columns[i].Index;
				}
            // vTabPage1 sorts on Nom then Prénom (m.nom, m.prenom). Unlike the other two tabs, it
            // leaves them at their designer positions 1 and 2, after Identifiant.
            if (this.vTabControl.SelectedTab == vTabPage1)
            {
                browseColumnHeader2.ImageIndex = 0;
                browseColumnHeader3.ImageIndex = 0;
                // A hidden column has width 0. It is widened to 75 so the column the tab sorts on
                // can be seen.
                if (browseColumnHeader2.Width == 0)
                    browseColumnHeader2.Width = 75;
                if (browseColumnHeader3.Width == 0)
                    browseColumnHeader3.Width = 75;
            }
			else if ( this.vTabControl.SelectedTab == this.vTabPage2 )
			{
				// vTabPage2 sorts on ad.code_postal, which the designer makes 75 wide, so the
				// width check acts only if its width was later set to 0.
				browseColumnHeader7.ImageIndex = 0;
				if ( browseColumnHeader7.Width == 0 )
					browseColumnHeader7.Width = 75;
				// Moving the sort column to position 0 makes it the first displayed column on this
				// tab.
				browseColumnHeader7.PosIndex = 0;
			}
			else if ( this.vTabControl.SelectedTab == this.vTabPage3 )
			{
				// vTabPage3 sorts on the card code, MAX(cod.code), which is rendered through
				// PTransform.
				browseColumnHeader33.ImageIndex = 0 ;
				if ( browseColumnHeader33.Width == 0 )
					browseColumnHeader33.Width = 75;
				browseColumnHeader33.PosIndex = 0;
			}
			// OrderList(null) reorders the rows using the column state set above. The empty
			// BeginUpdate/EndUpdate pair then forces a redraw.
			browse1.OrderList(null);
			browse1.BeginUpdate();
			browse1.EndUpdate();
		}

		private void vCheckBoxChefs_CheckedChanged(object sender, EventArgs e)
		{
            // Every change, whether from the user or from the restore in
            // ListeClients_ApresLectureXml, goes through AfficherMembres.
            AfficherMembres();
		}

        /// <summary>
        /// Affiche les clients en mode normal ou membres selon la chochette
        /// </summary>
        private void AfficherMembres()
        {
            // When the box is checked every member is listed, so the extra WHERE is cleared;
            // unchecked restricts the list to heads of family. The checkbox name reads the other
            // way round.
            if (vCheckBoxChefs.Checked)
                browse1.SqlAddWhere = "";
            else
                browse1.SqlAddWhere = "m.chef = true";

            // Without the advanced-search setting the list loads at once. With it the list is left
            // empty until a free search is entered.
            if (!Parametre.CurrentUser.Params.Comportement.RechercheClientAvancer)
            {
                browse1.ActiveFocus = true;
                browse1.GeneListe();
            }
            else
            {
                browse1.ActiveFocus = false;
                // Items.Clear and Invalidate empty the visible list without running a query. The
                // new SqlAddWhere is used by the next GeneListe, such as the one
                // vRecherche_Validated runs.
                browse1.Items.Clear();
                browse1.Invalidate();
                vRecherche.Focus(); // On met le focus sur le champ de recherche libre pour forcer l'utilisateur à utiliser cette recherche.
            }
        }

		/// <summary>
		/// Setting Checked to a new value raises CheckedChanged and so calls AfficherMembres. The
		/// explicit call covers an unchecked box, whose value may not change.
		/// </summary>
		private void ListeClients_ApresLectureXml(object sender, System.EventArgs e)
		{
			// The saved state is read back under the same key written in
			// ListeClients_AvantSauvegardXml.
			vCheckBoxChefs.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParamStruct( NomDeSauveGarde, "AffichMembres", vCheckBoxChefs.Checked );
            // Si la case n'est pas cochée, il faut mettre à jour le filtre
            if (!vCheckBoxChefs.Checked)
                AfficherMembres();
		}

		private void ListeClients_AvantSauvegardXml(object sender, System.EventArgs e)
		{
			Parametre.CurrentUser.ConfortParams.SetParamStruct( NomDeSauveGarde, "AffichMembres", vCheckBoxChefs.Checked );
		}

		private void browse1_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
            // The free-search flag is cleared after every build, so a search applies only to the
            // one generation that followed it.
            this.browse1.ActiveRecherche = false;
			// The count is the number of rows this build loaded into browse1, labelled as members
			// when all members are shown and as customers otherwise.
			if ( vCheckBoxChefs.Checked )
                vLabelCompteur.Text = LoadPack.StringFormat("Nombre total de membres : {0}", this.browse1.Items.Count);
			else
                vLabelCompteur.Text = LoadPack.StringFormat("Nombre total de clients : {0}", this.browse1.Items.Count);
		}

		/// <summary>
		/// CancelRecherche runs before the null check on CurrentFilter, so a scan made without a
		/// filter still drops the free-search results.
		/// </summary>
		private void rechCarte1_EvRechercheTerminer(object sender, LectureCodeBarres.EventArgsSelect e)
		{
            // The cast assumes the card reader was set to TypeRecherche.Client, as the designer
            // does for rechCarte1.
            LectureCodeBarres.QueVeuxTu.RetourClient client = (LectureCodeBarres.QueVeuxTu.RetourClient)e.Parametre;
            // Filter table name shared by ExcludeAll and Include below; for a card of member 42,
            // the filter ends up matching member 42 alone.
            string table = "Client";
			// On annule l'affichage des résultats de la recherche libre s'il y en a
            this.browse1.CancelRecherche();
			// On récupère le filtre courant.
			Filters.FilterComponent currentFilter = this.browse1.CurrentFilter;
			// Without a current filter the scanned card is ignored and the list is left as it is.
			if ( currentFilter == null )
				return;
			// On vide ce filtre pour s'assurer que la séléction se fera sur ce client et lui seul
			currentFilter.ResetFilter();
			// On exclut tous les clients
			currentFilter.ExcludeAll(table);
			// On insère le no du client
            currentFilter.Include(table, client.No_Membre);
			// on met à jour le filtre
			browse1.SetFilters(currentFilter.XMLFilter);
			// Pour pouvoir sélectionner le client
			this.browse1.ActiveFocus = true;
			// On met à jour la liste en se mettant sur ce client
            this.browse1.GeneListe(client.No_Membre);
		}
		#region Validation ou annulation d'une sélection

		/// <summary>
		/// Evénement de sélection
		/// </summary>
		[Browsable(true), Description("Comportement de la fenêtre"), Category("Comportement")] 
		public override event Templates.ManagingParent.SelectEventHandler OnSelect
		{
			add
			{
				// Adding null leaves the delegate null, so the button stays hidden until a real
				// handler is added.
				this._OnSelect += value;
				// The Select button and the list's BSelect link are shown only while at least one
				// handler is subscribed. The remove accessor keeps the same rule.
				if ( this._OnSelect == null )
				{
					this.vButtonSelect.Hide();
					this.browse1.BSelect = null;
				}
				else
				{
					this.vButtonSelect.Show();
					this.browse1.BSelect = this.vButtonSelect;
				}

			}
			remove
			{
				this._OnSelect -= value;
				if ( this._OnSelect == null )
				{
					this.vButtonSelect.Hide();
					this.browse1.BSelect = null;
				}
				else
				{
					this.vButtonSelect.Show();
					this.browse1.BSelect = this.vButtonSelect;
				}
			}
		}

		/// <summary>
		/// Hooked in the constructor to EventSelection through the ListeAvecBouton view of browse1.
		/// With no OnSelect subscriber, a selection does nothing here.
		/// </summary>
		private void browse_EventSelection(object sender, BrowseEventDataArgs e)
		{
            if (_OnSelect != null )
            {
                // Family-return mode is switched on only by Filtre. In that mode the result is the
                // value in custom data column 0 rather than the member row.
                if (_RetFamille)
                {
                    // MultiSelect is on in the designer, so several rows can come back.
                    List<BListViewItem> items = this.browse1.GetMultiSelect();
                    // With zero or one row selected, the single ChampDeSelection is used, taken
                    // from the focused row.
                    if (items.Count <= 1)
                        e.ChampDeSelection = this.browse1.GetCustomData(this.browse1.Selected, 0).ToString();
                    else
                    {
                        // With several rows, repeated codes are dropped and first-seen order is
                        // kept. For example, three members whose codes are A, B, A give { A, B }
                        // in ChampsDeSelection.
                        List<object> lst = new List<object>();
                        System.Collections.Generic.Dictionary<object, bool> used = new System.Collections.Generic.Dictionary<object, bool>();
                        foreach (var item in items)
                        {
                            // Codes are compared as strings, after ToString.
                            var code = this.browse1.GetCustomData(item, 0).ToString();
                            if (!used.ContainsKey(code))
                            {
                                lst.Add(code);
                                used.Add(code, true);
                            }
                        }
                        e.ChampsDeSelection = lst.ToArray();
                    }
                }
                // Outside family-return mode, e reaches the subscribers as the list filled it.
                _OnSelect((object )this, e);
            }
		}
		#endregion

		/// <summary>
		/// vButtonClose also carries DialogResult.Cancel from the designer.
		/// </summary>
		private void vButtonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        
        private void vButtonEtq_Click(object sender, EventArgs e)
        {
            // Nothing is printed unless the browse list reports a valid selection.
            if (!this.browse1.SelectValide())
                return;
            List<string> SqlWhere = new List<string>();
            // The internal numbers of all selected rows are passed to the label window.
            SqlWhere.AddRange(this.browse1.GetSelectedNoInterne());
            EtiquetteClient etiq = new EtiquetteClient(SqlWhere);
            etiq.ShowOwned(this.FindForm());

        }

		/// <summary>
		/// Filtre les clients avec ou non les chefs de famille
		/// </summary>
		/// <param name="Filtre"></param>
		public override void Filtre( object Filtre )
		{
			// Only an object[] whose first element is the int 0 is handled; anything else leaves
			// the window unchanged. In that case the list is locked to heads of family, the
			// checkbox is disabled so the user cannot widen it, and family return is enabled.
			if ( Filtre is object[] )
                if ((int)((object[])Filtre)[0] == 0)
				{
					//specifique
					object valeur = ((object[])Filtre)[1];
					// Element 0 must be a boxed int, since another type in that slot makes the
					// (int) cast throw.
					this.vCheckBoxChefs.Enabled = false;
					// The list is not regenerated here; the restriction applies from the next
					// GeneListe.
					browse1.SqlAddWhere = "m.chef = true";
					this._RetFamille = true;
				}
		}

        /// <summary>
        /// Validated fires once focus leaves the box and validation succeeds. The text is trimmed
        /// both for the check and for the search, so "  abc " searches for "abc".
        /// </summary>
        private void vRecherche_Validated(object sender, EventArgs e)
        {
            // Blank or whitespace-only text starts no search, and the current list stays as it is.
            if (vRecherche.Text.Trim() != "")
            {
                ((Listes.BListView)browse1).ChampRecherche = vRecherche.Text.Trim();
                this.browse1.ActiveRecherche = true;
                browse1.ActiveFocus = true;
                browse1.GeneListe();
            }
        }

        private void ListeClients_Shown(object sender, EventArgs e)
        {
            // The free-search box gets focus when the window opens, matching the advanced-search
            // mode, which waits for a search before listing anything.
            vRecherche.Focus();
        }

		/// <summary>
		/// browse1 and vPanelButtons start on vTabPageMain, and SqlAddWhere starts as "m.chef =
		/// true", the same restriction AfficherMembres sets for an unchecked box. BSelect is null
		/// and vButtonSelect is hidden until OnSelect gets a handler. A width of 0 hides a column,
		/// as for Pays, E-Mail and the second and third day, month and year. Age is computed from
		/// aa1, mm1 and jj1, and is 0 when aa1 is not above 0. The FROM clause comes from the
		/// resource browse1.SqlAddTable.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeClients));
			this.vTabControl = new MelnoBex.VTabControl();
			this.vTabPageMain = new MelnoBex.VTabPage();
			this.vPanelButtons = new MelnoBex.VPanel();
			this.vButtonEtq = new MelnoBex.VButton();
			this.vButtonDelete = new MelnoBex.Templates.VButtonTemplate();
			this.vCheckBoxChefs = new MelnoBex.VCheckBox();
			this.vLabelCompteur = new MelnoBex.VLabel();
			this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModify = new MelnoBex.Templates.VButtonTemplate();
			this.browse1 = new Browse.Browse();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader13 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader11 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader12 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader10 = new Browse.BrowseColumnHeader();
			this.browseColumnHeaderMail = new Browse.BrowseColumnHeader();
			this.browseColumnHeader15 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader16 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader17 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader18 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader19 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader20 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader21 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader22 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader23 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader24 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader25 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader26 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader27 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader28 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader29 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader30 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader31 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader32 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader33 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader34 = new Browse.BrowseColumnHeader();
			this.conteneurTabForm = new ObnoTor.FormFlottante.ConteneurTabForm();
			this.vTabPage1 = new MelnoBex.VTabPage();
			this.vTabPage2 = new MelnoBex.VTabPage();
			this.vTabPage3 = new MelnoBex.VTabPage();
			this.vButtonSelect = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.vLabelCodeCarte = new MelnoBex.VLabel();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.fcode = new LienSGBDM.UIs.FileSchema(this.components);
			this.rechCarte1 = new LectureCodeBarres.ControlCode();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vRecherche = new MelnoBex.VTextBox();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.vPanelButtons.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vTabControl
			// 
			this.vTabControl.Controls.Add(this.vTabPageMain);
			this.vTabControl.Controls.Add(this.vTabPage1);
			this.vTabControl.Controls.Add(this.vTabPage2);
			this.vTabControl.Controls.Add(this.vTabPage3);
			this.vTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControl.Location = new System.Drawing.Point(0, 0);
			this.vTabControl.Name = "vTabControl";
			this.vTabControl.SelectedIndex = 0;
			this.vTabControl.Size = new System.Drawing.Size(568, 183);
			this.vTabControl.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControl, "");
			this.vTabControl.SelectedIndexChanged += new System.EventHandler(this.vTabControl_SelectedIndexChanged);
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Controls.Add(this.vPanelButtons);
			this.vTabPageMain.Controls.Add(this.browse1);
			this.vTabPageMain.Location = new System.Drawing.Point(4, 22);
			this.vTabPageMain.Name = "vTabPageMain";
			this.vTabPageMain.Size = new System.Drawing.Size(560, 157);
			this.vTabPageMain.TabIndex = 0;
			this.vTabPageMain.Text = "Par défaut";
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// vPanelButtons
			// 
			this.vPanelButtons.BackColor = System.Drawing.SystemColors.Control;
			this.vPanelButtons.Controls.Add(this.vButtonEtq);
			this.vPanelButtons.Controls.Add(this.vButtonDelete);
			this.vPanelButtons.Controls.Add(this.vCheckBoxChefs);
			this.vPanelButtons.Controls.Add(this.vLabelCompteur);
			this.vPanelButtons.Controls.Add(this.vButtonCreate);
			this.vPanelButtons.Controls.Add(this.vButtonModify);
			this.vPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.vPanelButtons.Location = new System.Drawing.Point(0, 131);
			this.vPanelButtons.Name = "vPanelButtons";
			this.vPanelButtons.Size = new System.Drawing.Size(560, 26);
			this.vPanelButtons.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vPanelButtons, "");
			// 
			// vButtonEtq
			// 
			this.vButtonEtq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonEtq.IconSize = 32;
			this.vButtonEtq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonEtq.ImageFromIconPack = "imprimer";
			this.vButtonEtq.Location = new System.Drawing.Point(320, 2);
			this.vButtonEtq.MultiLineLabel = true;
			this.vButtonEtq.Name = "vButtonEtq";
			this.vButtonEtq.Size = new System.Drawing.Size(75, 23);
			this.vButtonEtq.TabIndex = 9;
			this.vButtonEtq.Text = "Etiquette";
			this.vToolTip.SetToolTip(this.vButtonEtq, "Sort une étiquette pour le ou les membres sélectionné");
			this.vButtonEtq.UseVisualStyleBackColor = true;
			this.vButtonEtq.Click += new System.EventHandler(this.vButtonEtq_Click);
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDelete.IconSize = 32;
			this.vButtonDelete.Image = null;
			this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDelete.ImageFromIconPack = "Supprimer";
			this.vButtonDelete.Location = new System.Drawing.Point(162, 2);
			this.vButtonDelete.MultiLineLabel = true;
			this.vButtonDelete.Name = "vButtonDelete";
			this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
			this.vButtonDelete.TabIndex = 2;
			this.vButtonDelete.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
			// 
			// vCheckBoxChefs
			// 
			this.vCheckBoxChefs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vCheckBoxChefs.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxChefs.ImageFromIconPack = null;
			this.vCheckBoxChefs.Location = new System.Drawing.Point(401, 6);
			this.vCheckBoxChefs.Name = "vCheckBoxChefs";
			this.vCheckBoxChefs.Size = new System.Drawing.Size(156, 17);
			this.vCheckBoxChefs.TabIndex = 3;
			this.vCheckBoxChefs.Text = "Afficher tous les membres";
			this.vToolTip.SetToolTip(this.vCheckBoxChefs, "Pour n'afficher que les chefs de famille, il faut décocher cette case");
			this.vCheckBoxChefs.UseVisualStyleBackColor = true;
			this.vCheckBoxChefs.CheckedChanged += new System.EventHandler(this.vCheckBoxChefs_CheckedChanged);
			// 
			// vLabelCompteur
			// 
			this.vLabelCompteur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelCompteur.AutoEllipsis = true;
			this.vLabelCompteur.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCompteur.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCompteur.Location = new System.Drawing.Point(251, 5);
			this.vLabelCompteur.Name = "vLabelCompteur";
			this.vLabelCompteur.Size = new System.Drawing.Size(73, 17);
			this.vLabelCompteur.TabIndex = 3;
			this.vLabelCompteur.Text = ".";
			this.vToolTip.SetToolTip(this.vLabelCompteur, "");
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreate.IconSize = 32;
			this.vButtonCreate.Image = null;
			this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreate.ImageFromIconPack = "Creer";
			this.vButtonCreate.Location = new System.Drawing.Point(0, 2);
			this.vButtonCreate.MultiLineLabel = true;
			this.vButtonCreate.Name = "vButtonCreate";
			this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreate.TabIndex = 0;
			this.vButtonCreate.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vButtonModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModify.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModify.IconSize = 32;
			this.vButtonModify.Image = null;
			this.vButtonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModify.ImageFromIconPack = "Modifier";
			this.vButtonModify.Location = new System.Drawing.Point(81, 2);
			this.vButtonModify.MultiLineLabel = true;
			this.vButtonModify.Name = "vButtonModify";
			this.vButtonModify.Size = new System.Drawing.Size(75, 23);
			this.vButtonModify.TabIndex = 1;
			this.vButtonModify.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
			// 
			// browse1
			// 
			this.browse1.ActiveGroupeBy = true;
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
			this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6,
            this.browseColumnHeader7,
            this.browseColumnHeader8,
            this.browseColumnHeader9,
            this.browseColumnHeader13,
            this.browseColumnHeader11,
            this.browseColumnHeader12,
            this.browseColumnHeader10,
            this.browseColumnHeaderMail,
            this.browseColumnHeader15,
            this.browseColumnHeader16,
            this.browseColumnHeader17,
            this.browseColumnHeader18,
            this.browseColumnHeader19,
            this.browseColumnHeader20,
            this.browseColumnHeader21,
            this.browseColumnHeader22,
            this.browseColumnHeader23,
            this.browseColumnHeader24,
            this.browseColumnHeader25,
            this.browseColumnHeader26,
            this.browseColumnHeader27,
            this.browseColumnHeader28,
            this.browseColumnHeader29,
            this.browseColumnHeader30,
            this.browseColumnHeader31,
            this.browseColumnHeader32,
            this.browseColumnHeader33,
            this.browseColumnHeader34});
			this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse1.From_collapse_limit = 12;
			this.browse1.Join_collapse_limit = 12;
			this.browse1.LinkedTabForms = this.conteneurTabForm;
			this.browse1.Location = new System.Drawing.Point(0, 0);
			this.browse1.MultiSelect = true;
			this.browse1.Name = "browse1";
			this.browse1.Rights = JaldaNex.CSTRights.Client_ReadMembres | JaldaNex.CSTRights.Client_WriteMembres | JaldaNex.CSTRights.Client_WriteMembres | JaldaNex.CSTRights.Client_WriteMembres | JaldaNex.CSTRights.Client_ReadMembres;
			this.browse1.SelectNiveauTree = 0;
			this.browse1.Size = new System.Drawing.Size(560, 129);
			this.browse1.SqlAddColSelect = "m.no_familleclient, m.memo";
			this.browse1.SqlAddTable = resources.GetString("browse1.SqlAddTable");
			this.browse1.SqlAddWhere = "m.chef = true";
			this.browse1.SqlAddWhereAvancer = "";
			this.browse1.SqlChampDeReference = "m.no_membre";
			this.browse1.SqlHavingFiltre = "";
			this.browse1.SQLLien = "m.no_membre";
			this.browse1.SupportLocalization = false;
			this.browse1.TabIndex = 0;
			this.browse1.TailleHeader = 20;
			this.browse1.Tailleligne = 18;
			this.browse1.TailleSupHeader = 20;
			this.browse1.Text = "browse1";
			this.vToolTip.SetToolTip(this.browse1, "");
			this.browse1.TreeColumn = null;
			this.browse1.TypeFormSaisie = "Clients.ClientsModif,Clients";
			this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "m.ident";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ListView = this.browse1;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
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
			this.browseColumnHeader2.ListView = this.browse1;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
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
			this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Nom;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ImageIndex = 0;
			this.browseColumnHeader3.ListView = this.browse1;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.Text = "Prénom";
			this.browseColumnHeader3.Width = 100;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "ad.adresse1";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse1;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.Text = "Adresse (1)";
			this.browseColumnHeader4.Width = 100;
			// 
			// browseColumnHeader5
			// 
			this.browseColumnHeader5.ChampSQL = "ad.adresse2";
			this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader5.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.ListView = this.browse1;
			this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.Text = "Adresse (2)";
			this.browseColumnHeader5.Width = 100;
			// 
			// browseColumnHeader6
			// 
			this.browseColumnHeader6.ChampSQL = "ad.adresse3";
			this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader6.IconPackImg = null;
			this.browseColumnHeader6.ListView = this.browse1;
			this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader6.Text = "Adresse (3)";
			this.browseColumnHeader6.Width = 100;
			// 
			// browseColumnHeader7
			// 
			this.browseColumnHeader7.ChampSQL = "ad.code_postal";
			this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader7.IconPackImg = null;
			this.browseColumnHeader7.ListView = this.browse1;
			this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.Text = "Code postal";
			this.browseColumnHeader7.Width = 75;
			// 
			// browseColumnHeader8
			// 
			this.browseColumnHeader8.ChampSQL = "ad.ville";
			this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader8.FormatChamp = Listes.ColumnCasing.Nom;
			this.browseColumnHeader8.IconPackImg = null;
			this.browseColumnHeader8.ListView = this.browse1;
			this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader8.Text = "Ville";
			this.browseColumnHeader8.Width = 75;
			// 
			// browseColumnHeader9
			// 
			this.browseColumnHeader9.ChampSQL = "p.pays";
			this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader9.IconPackImg = null;
			this.browseColumnHeader9.ListView = this.browse1;
			this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader9.Text = "Pays";
			this.browseColumnHeader9.Width = 0;
			// 
			// browseColumnHeader13
			// 
			this.browseColumnHeader13.ChampSQL = "m.tel2";
			this.browseColumnHeader13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader13.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader13.IconPackImg = null;
			this.browseColumnHeader13.ListView = this.browse1;
			this.browseColumnHeader13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader13.Text = "Téléphone";
			this.browseColumnHeader13.Width = 70;
			// 
			// browseColumnHeader11
			// 
			this.browseColumnHeader11.ChampSQL = "ad.fax";
			this.browseColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader11.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader11.IconPackImg = null;
			this.browseColumnHeader11.ListView = this.browse1;
			this.browseColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader11.Text = "Fax";
			this.browseColumnHeader11.Width = 70;
			// 
			// browseColumnHeader12
			// 
			this.browseColumnHeader12.ChampSQL = "m.tel1";
			this.browseColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader12.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader12.IconPackImg = null;
			this.browseColumnHeader12.ListView = this.browse1;
			this.browseColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader12.Text = "Tél. portable";
			this.browseColumnHeader12.Width = 70;
			// 
			// browseColumnHeader10
			// 
			this.browseColumnHeader10.ChampSQL = "ad.tel1";
			this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader10.IconPackImg = null;
			this.browseColumnHeader10.ListView = this.browse1;
			this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader10.Text = "Téléphone (2)";
			this.browseColumnHeader10.Width = 70;
			// 
			// browseColumnHeaderMail
			// 
			this.browseColumnHeaderMail.ChampSQL = "m.mail";
			this.browseColumnHeaderMail.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMail.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeaderMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMail.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeaderMail.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeaderMail.IconPackImg = null;
			this.browseColumnHeaderMail.ListView = this.browse1;
			this.browseColumnHeaderMail.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderMail.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMail.Text = "E-Mail";
			this.browseColumnHeaderMail.Width = 0;
			// 
			// browseColumnHeader15
			// 
			this.browseColumnHeader15.ChampSQL = "m.jj1";
			this.browseColumnHeader15.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader15.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader15.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader15.IconPackImg = null;
			this.browseColumnHeader15.ListView = this.browse1;
			this.browseColumnHeader15.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader15.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader15.Text = "Jour 1";
			this.browseColumnHeader15.Width = 60;
			// 
			// browseColumnHeader16
			// 
			this.browseColumnHeader16.ChampSQL = "m.mm1";
			this.browseColumnHeader16.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader16.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader16.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader16.IconPackImg = null;
			this.browseColumnHeader16.ListView = this.browse1;
			this.browseColumnHeader16.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader16.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader16.Text = "Mois 1";
			this.browseColumnHeader16.Width = 60;
			// 
			// browseColumnHeader17
			// 
			this.browseColumnHeader17.ChampSQL = "m.aa1";
			this.browseColumnHeader17.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader17.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader17.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader17.IconPackImg = null;
			this.browseColumnHeader17.ListView = this.browse1;
			this.browseColumnHeader17.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader17.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader17.Text = "Année 1";
			this.browseColumnHeader17.Width = 60;
			// 
			// browseColumnHeader18
			// 
			this.browseColumnHeader18.ChampSQL = "CASE WHEN m.aa1 > 0 THEN date_part('year', age('now', to_date(m.aa1 || '-' || m.mm1 || '-' || m.jj1 , 'YYYY MM DD'))) ELSE 0 END";
			this.browseColumnHeader18.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader18.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader18.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader18.IconPackImg = null;
			this.browseColumnHeader18.ListView = this.browse1;
			this.browseColumnHeader18.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader18.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader18.Text = "Age";
			this.browseColumnHeader18.Width = 50;
			// 
			// browseColumnHeader19
			// 
			this.browseColumnHeader19.ChampSQL = "m.jj2";
			this.browseColumnHeader19.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader19.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader19.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader19.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader19.IconPackImg = null;
			this.browseColumnHeader19.ListView = this.browse1;
			this.browseColumnHeader19.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader19.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader19.Text = "Jour 2";
			this.browseColumnHeader19.Width = 0;
			// 
			// browseColumnHeader20
			// 
			this.browseColumnHeader20.ChampSQL = "m.mm2";
			this.browseColumnHeader20.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader20.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader20.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader20.IconPackImg = null;
			this.browseColumnHeader20.ListView = this.browse1;
			this.browseColumnHeader20.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader20.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader20.Text = "Mois 2";
			this.browseColumnHeader20.Width = 0;
			// 
			// browseColumnHeader21
			// 
			this.browseColumnHeader21.ChampSQL = "m.aa2";
			this.browseColumnHeader21.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader21.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader21.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader21.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader21.IconPackImg = null;
			this.browseColumnHeader21.ListView = this.browse1;
			this.browseColumnHeader21.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader21.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader21.Text = "Année 2";
			this.browseColumnHeader21.Width = 0;
			// 
			// browseColumnHeader22
			// 
			this.browseColumnHeader22.ChampSQL = "m.jj3";
			this.browseColumnHeader22.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader22.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader22.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader22.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader22.IconPackImg = null;
			this.browseColumnHeader22.ListView = this.browse1;
			this.browseColumnHeader22.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader22.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader22.Text = "Jour 3";
			this.browseColumnHeader22.Width = 0;
			// 
			// browseColumnHeader23
			// 
			this.browseColumnHeader23.ChampSQL = "m.mm3";
			this.browseColumnHeader23.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader23.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader23.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader23.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader23.IconPackImg = null;
			this.browseColumnHeader23.ListView = this.browse1;
			this.browseColumnHeader23.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader23.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader23.Text = "Mois 3";
			this.browseColumnHeader23.Width = 0;
			// 
			// browseColumnHeader24
			// 
			this.browseColumnHeader24.ChampSQL = "m.aa3";
			this.browseColumnHeader24.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader24.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader24.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader24.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader24.IconPackImg = null;
			this.browseColumnHeader24.ListView = this.browse1;
			this.browseColumnHeader24.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader24.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader24.Text = "Année 3";
			this.browseColumnHeader24.Width = 0;
			// 
			// browseColumnHeader25
			// 
			this.browseColumnHeader25.ChampSQL = "m.sexe";
			this.browseColumnHeader25.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader25.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader25.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader25.IconPackImg = null;
			this.browseColumnHeader25.ListView = this.browse1;
			this.browseColumnHeader25.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader25.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader25.Text = "Sexe";
			this.browseColumnHeader25.Width = 50;
			// 
			// browseColumnHeader26
			// 
			this.browseColumnHeader26.ChampSQL = "m.crit1";
			this.browseColumnHeader26.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader26.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader26.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader26.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader26.IconPackImg = null;
			this.browseColumnHeader26.ListView = this.browse1;
			this.browseColumnHeader26.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader26.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader26.Text = "Critère 1";
			this.browseColumnHeader26.Width = 60;
			// 
			// browseColumnHeader27
			// 
			this.browseColumnHeader27.ChampSQL = "m.crit2";
			this.browseColumnHeader27.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader27.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader27.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader27.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader27.IconPackImg = null;
			this.browseColumnHeader27.ListView = this.browse1;
			this.browseColumnHeader27.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader27.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader27.Text = "Critère 2";
			this.browseColumnHeader27.Width = 60;
			// 
			// browseColumnHeader28
			// 
			this.browseColumnHeader28.ChampSQL = "m.crit3";
			this.browseColumnHeader28.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader28.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader28.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader28.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader28.IconPackImg = null;
			this.browseColumnHeader28.ListView = this.browse1;
			this.browseColumnHeader28.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader28.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader28.Text = "Critère 3";
			this.browseColumnHeader28.Width = 60;
			// 
			// browseColumnHeader29
			// 
			this.browseColumnHeader29.ChampSQL = "ac.date_create";
			this.browseColumnHeader29.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader29.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader29.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader29.FormatChamp = Listes.ColumnCasing.Date;
			this.browseColumnHeader29.IconPackImg = null;
			this.browseColumnHeader29.ListView = this.browse1;
			this.browseColumnHeader29.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader29.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader29.Text = "Date de création";
			this.browseColumnHeader29.Width = 75;
			// 
			// browseColumnHeader30
			// 
			this.browseColumnHeader30.ChampSQL = "mag.nom";
			this.browseColumnHeader30.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader30.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader30.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader30.IconPackImg = null;
			this.browseColumnHeader30.ListView = this.browse1;
			this.browseColumnHeader30.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader30.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader30.Text = "Magasin";
			this.browseColumnHeader30.Width = 100;
			// 
			// browseColumnHeader31
			// 
			this.browseColumnHeader31.ChampSQL = "tar.libelle";
			this.browseColumnHeader31.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader31.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader31.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader31.IconPackImg = null;
			this.browseColumnHeader31.ListView = this.browse1;
			this.browseColumnHeader31.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader31.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader31.Text = "Tarification";
			this.browseColumnHeader31.Width = 75;
			// 
			// browseColumnHeader32
			// 
			this.browseColumnHeader32.ChampSQL = "COALESCE(MAX(cc.p_rem), 0)";
			this.browseColumnHeader32.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader32.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader32.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader32.IconPackImg = null;
			this.browseColumnHeader32.ListView = this.browse1;
			this.browseColumnHeader32.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader32.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader32.Text = "% de remise";
			this.browseColumnHeader32.Width = 75;
			// 
			// browseColumnHeader33
			// 
			this.browseColumnHeader33.ChampSQL = "MAX(cod.code)";
			this.browseColumnHeader33.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader33.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader33.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader33.FormatChamp = Listes.ColumnCasing.Code;
			this.browseColumnHeader33.IconPackImg = null;
			this.browseColumnHeader33.ListView = this.browse1;
			this.browseColumnHeader33.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader33.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader33.Text = "Code EAN Carte";
			this.browseColumnHeader33.Width = 100;
			// 
			// browseColumnHeader34
			// 
			this.browseColumnHeader34.ChampSQL = "(m.motdepasse <> '' AND m.motdepasse IS NOT NULL)";
			this.browseColumnHeader34.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader34.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader34.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader34.FormatChamp = Listes.ColumnCasing.Boolean;
			this.browseColumnHeader34.IconPackImg = null;
			this.browseColumnHeader34.ListView = this.browse1;
			this.browseColumnHeader34.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader34.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader34.Text = "Compte Internet?";
			// 
			// conteneurTabForm
			// 
			this.conteneurTabForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.conteneurTabForm.Location = new System.Drawing.Point(0, 0);
			this.conteneurTabForm.Name = "conteneurTabForm";
			this.conteneurTabForm.SelectedIndex = 0;
			this.conteneurTabForm.Size = new System.Drawing.Size(568, 205);
			this.conteneurTabForm.TabIndex = 0;
			this.vToolTip.SetToolTip(this.conteneurTabForm, "");
			// 
			// vTabPage1
			// 
			this.vTabPage1.Location = new System.Drawing.Point(4, 22);
			this.vTabPage1.Name = "vTabPage1";
			this.vTabPage1.Size = new System.Drawing.Size(560, 157);
			this.vTabPage1.TabIndex = 1;
			this.vTabPage1.Text = "Par nom";
			this.vToolTip.SetToolTip(this.vTabPage1, "");
			// 
			// vTabPage2
			// 
			this.vTabPage2.Location = new System.Drawing.Point(4, 22);
			this.vTabPage2.Name = "vTabPage2";
			this.vTabPage2.Size = new System.Drawing.Size(560, 157);
			this.vTabPage2.TabIndex = 2;
			this.vTabPage2.Text = "Par code postal";
			this.vToolTip.SetToolTip(this.vTabPage2, "");
			// 
			// vTabPage3
			// 
			this.vTabPage3.Location = new System.Drawing.Point(4, 22);
			this.vTabPage3.Name = "vTabPage3";
			this.vTabPage3.Size = new System.Drawing.Size(560, 157);
			this.vTabPage3.TabIndex = 3;
			this.vTabPage3.Text = "Par carte de fidélité";
			this.vToolTip.SetToolTip(this.vTabPage3, "");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
			this.vButtonSelect.IconSize = 32;
			this.vButtonSelect.Image = null;
			this.vButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonSelect.ImageFromIconPack = "Ok";
			this.vButtonSelect.Location = new System.Drawing.Point(408, 434);
			this.vButtonSelect.MultiLineLabel = true;
			this.vButtonSelect.Name = "vButtonSelect";
			this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
			this.vButtonSelect.TabIndex = 4;
			this.vButtonSelect.Text = "Sé&lectionner";
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l'élément");
			this.vButtonSelect.UseVisualStyleBackColor = true;
			this.vButtonSelect.Visible = false;
			// 
			// vButtonClose
			// 
			this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonClose.IconSize = 32;
			this.vButtonClose.Image = null;
			this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonClose.ImageFromIconPack = "Fermer";
			this.vButtonClose.Location = new System.Drawing.Point(505, 434);
			this.vButtonClose.MultiLineLabel = true;
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonClose.TabIndex = 5;
			this.vButtonClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// vLabelCodeCarte
			// 
			this.vLabelCodeCarte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vLabelCodeCarte.AutoSize = true;
			this.vLabelCodeCarte.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCodeCarte.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCodeCarte.Location = new System.Drawing.Point(9, 437);
			this.vLabelCodeCarte.Name = "vLabelCodeCarte";
			this.vLabelCodeCarte.Size = new System.Drawing.Size(59, 13);
			this.vLabelCodeCarte.TabIndex = 1;
			this.vLabelCodeCarte.Text = "C&ode carte";
			this.vToolTip.SetToolTip(this.vLabelCodeCarte, "");
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vSplitContainer1.Location = new System.Drawing.Point(12, 36);
			this.vSplitContainer1.Name = "vSplitContainer1";
			this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// vSplitContainer1.Panel1
			// 
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vTabControl);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
			// 
			// vSplitContainer1.Panel2
			// 
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.conteneurTabForm);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Size = new System.Drawing.Size(568, 392);
			this.vSplitContainer1.SplitterDistance = 183;
			this.vSplitContainer1.TabIndex = 0;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			// 
			// fcode
			// 
			this.fcode.Table = "code";
			// 
			// rechCarte1
			// 
			this.rechCarte1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rechCarte1.Champs = "code";
			this.rechCarte1.FileSchema = this.fcode;
			this.rechCarte1.ForceColor = false;
			this.rechCarte1.KeepDisplay = false;
			this.rechCarte1.Location = new System.Drawing.Point(74, 434);
			this.rechCarte1.Name = "rechCarte1";
			this.rechCarte1.Size = new System.Drawing.Size(179, 20);
			this.rechCarte1.TabIndex = 2;
			this.vToolTip.SetToolTip(this.rechCarte1, "Recherche d'un client à l'aide du code de sa carte");
			this.rechCarte1.TypeRecherche = LectureCodeBarres.TypeRecherche.Client;
			this.rechCarte1.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.rechCarte1_EvRechercheTerminer);
			// 
			// vLabel1
			// 
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(12, 9);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(88, 13);
			this.vLabel1.TabIndex = 6;
			this.vLabel1.Text = "R&echerche client";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vRecherche
			// 
			this.vRecherche.ForceColor = false;
			this.vRecherche.Location = new System.Drawing.Point(106, 6);
			this.vRecherche.Name = "vRecherche";
			this.vRecherche.Size = new System.Drawing.Size(179, 20);
			this.vRecherche.TabIndex = 7;
			this.vToolTip.SetToolTip(this.vRecherche, "Recherche d'un client");
			this.vRecherche.Validated += new System.EventHandler(this.vRecherche_Validated);
			// 
			// ListeClients
			// 
			this.ClientSize = new System.Drawing.Size(592, 466);
			this.Controls.Add(this.vRecherche);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.vButtonSelect);
			this.Controls.Add(this.vSplitContainer1);
			this.Controls.Add(this.vLabelCodeCarte);
			this.Controls.Add(this.rechCarte1);
			this.Controls.Add(this.vButtonClose);
			this.MinimumSize = new System.Drawing.Size(600, 500);
			this.Name = "ListeClients";
			this.Text = "Liste des clients";
			this.vToolTip.SetToolTip(this, "");
			this.Shown += new System.EventHandler(this.ListeClients_Shown);
			this.ApresLectureXml += new System.EventHandler(this.ListeClients_ApresLectureXml);
			this.AvantSauvegardXml += new System.EventHandler(this.ListeClients_AvantSauvegardXml);
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.vPanelButtons.ResumeLayout(false);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
