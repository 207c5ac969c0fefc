/*
 * Provides a dialog for choosing an article: the user picks a model, sees its sizes with barcodes,
 * prices and stock, and the chosen barcode is returned in Ret. Selecting a model in vModele
 * rebuilds the SQL of the size list vTaille and, when the store list is enabled, reloads one of
 * two stock/order browses, picked once in the constructor from the replicator's store filtering.
 * Row callbacks (IconTypeModele, AddToTree, FormatStockMagasin) run for each row the browses read
 * and keep state between calls in fields, so they rely on rows arriving in the query's order. A
 * barcode scan runs a background query and narrows the model filter to the matching models. The
 * pricing list, sale date, currency and store only get values through the second constructor; with
 * the parameterless one they stay empty and the date stays DateTime.MinValue.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Listes;
using RepCommon;
using MelnoBex;
using MelnoBex.Templates;
using LienSGBDM.UIs;
using ObnoTor;
using Parametre;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using TelleLio;
using TelleLio.Lieur;
using Filters;
using LectureCodeBarres;
using DesignProgress;
using Browse;
using LoadResources;
using RepGestionSQL;
using System.Collections.Generic;

namespace GestionVteBis
{
	/// <summary>
	/// Description d'un aide à la recherche et sélection d'un article
	/// </summary>
	public class AideArticle : VForm
	{
		/// <summary>
		/// When true, the lower stock/order panel is shown on display and reloaded on every model
		/// selection.
		/// </summary>
		private bool _ListeDesMagasin;
		/// <summary>
		/// Shows the pending-order row of each store; it is also passed to bCdeVteStock through
		/// SetOptions.
		/// </summary>
		private bool _LigneCommande;
		/// <summary>
		/// Shows the first-delivery-date row of each store; it is also passed to bCdeVteStock
		/// through SetOptions.
		/// </summary>
		private bool _LigneDateCommande;
		/// <summary>
		/// Running stock total of the store group being built by FormatStockMagasin; reset when a
		/// store starts and on each model selection.
		/// </summary>
		private int _TotalStock;
		private int _TotalCde;
		/// <summary>
		/// Rows of the store group being built; they persist between FormatStockMagasin calls so
		/// later sizes of the same store fill cells of the same rows.
		/// </summary>
		private BListViewItem _iStock;
		private BListViewItem _iCde;
		private BListViewItem _iDate;
		/// <summary>
		/// Row of the current size that later barcode rows of that size are attached under in
		/// AddToTree.
		/// </summary>
		private BListViewItem branche;
		private GenericLieurFiche _GenericLieurFiche;
		/// <summary>
		/// Set once in the constructor; chooses between bCdeVteStock and bStockCde for the
		/// stock/order display.
		/// </summary>
		private bool _RepFiltreMagasin;
		private System.ComponentModel.IContainer components;
		private MelnoBex.VSplitContainer vSplitContainer1;
		private MelnoBex.VSplitContainer vSplitContainer2;
		private MelnoBex.VTabControl vTabControlModele;
		private MelnoBex.VTabPage vTabPage1;
		private MelnoBex.VTabPage vTabPage2;
		private MelnoBex.VTabPage vTabPage3;
		private Browse.Browse vModele;
		private MelnoBex.VLabel vLabel1;
		private Browse.BrowseColumnHeader bModele;
		private Browse.BrowseColumnHeader bNiveau1;
		private Browse.BrowseColumnHeader bNiveau2;
		private Browse.BrowseColumnHeader bNiveau3;
		private Browse.BrowseColumnHeader bNiveau4;
		private Browse.BrowseColumnHeader bMarque;
		private Browse.BrowseColumnHeader bRfs;
		private Browse.BrowseColumnHeader bCategorie1;
		private Browse.BrowseColumnHeader bCategorie2;
		private Browse.BrowseColumnHeader bCategorie3;
		private Browse.BrowseColumnHeader bCategorie4;
		private Browse.BrowseColumnHeader bSaison;
		private Browse.BrowseColumnHeader bCollection;
		private Browse.BrowseColumnHeader bLibModele;
		private Browse.BrowseColumnHeader bLibCritere;
		private MelnoBex.VPanel vPanelModele;
		private Browse.Browse vTaille;
		private Browse.BrowseColumnHeader bLibTaille;
		private Browse.BrowseColumnHeader bCode;
		private Browse.BrowseColumnHeader bPv;
		private Browse.BrowseColumnHeader bPvs;
		private Browse.BrowseColumnHeader bStock;
		private Browse.Browse bStockCde;
		private BrowseCdeVteStock bCdeVteStock;
		private Browse.BrowseColumnHeader bMagasin;
		private Browse.BrowseColumnHeader bTotal;
		private Browse.BrowseColumnHeader btype;
		private Browse.BrowseColumnHeader bMagasinBis;
		private Browse.BrowseColumnHeader bTotalBis;
		private Browse.BrowseColumnHeader btypeBis;
		private Listes.BStyle SMagasin1;
		private Listes.BStyle bStyle1;
		private Listes.BStyle bStyle2;
		private MelnoBex.Templates.VButtonTemplate vAnnule;
		private MelnoBex.Templates.VButtonTemplate vSelect;
		private LectureCodeBarres.ControlCode rechercode;
		private LienSGBDM.UIs.FileSchema filecode;
		private MelnoBex.VRetractGroup2 vRetractGroup21;
		private MelnoBex.VSeparator vSeparator2;
		private System.Windows.Forms.ImageList imageList1;
		private Listes.BStyle bSNormal;
		private Listes.BStyle bSLot;
		private Listes.BStyle bSService;
		private Listes.BStyle bSRouge;
		private Listes.BStyle bSVert;
		private Listes.BStyle bSJaune;
		private Listes.BStyle bSBleu;
		private Listes.BStyle bSVide;
		private Browse.BrowseColumnHeader bTagStock;
		private bool Cde { get { return true; } }
		/// <summary>
		/// Inserted into the size query as the pricing list for both the normal price and the
		/// markdown subquery.
		/// </summary>
		private string _No_Tarification = "";
		/// <summary>
		/// Sale date used to pick active markdowns and, after each model list generation, the model
		/// date range.
		/// </summary>
		private DateTime _Date_Vte = DateTime.MinValue;
		private string _No_Monnaies = "";
		/// <summary>
		/// Store of the sale: limits the size query's articles, the markdown store and the
		/// header-click filter, and marks its rows in the stock display.
		/// </summary>
		private string _No_Magasin = "";
		/// <summary>
		/// Store of the previous stock row; an empty string means no store group has been started
		/// yet.
		/// </summary>
		private string _OldMagasin = "";
		/// <summary>
		/// Size number of the current tree branch in vTaille; -1 means no branch yet.
		/// </summary>
		private int _notaille = -1;
		/// <summary>
		/// Barcode chosen by the user; stays empty when the dialog is cancelled or closed without a
		/// valid size row.
		/// </summary>
		public string Ret = "";
		/// <summary>
		/// Ordinals of the flag and artstock columns; -1 means not yet looked up. They are never
		/// reset, so every generation of vModele must return these columns at the same positions.
		/// </summary>
		private int _Pos1 = -1;
		private int _Pos2 = -1;

		/// <summary>
		/// Constructeur
		/// </summary>
		public AideArticle()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
			// When the replicator filters by store, the dedicated stock/order browse is used and
			// the generic one is hidden; the store, type and total headers are moved to whichever
			// browse is visible.
			if (LienSGBDM.SGBDM.Replicateur.CurrentService.RepFiltreMagasin)
			{
				_RepFiltreMagasin = true;
				bStockCde.Visible = false;
                // These three headers are pointed at bCdeVteStock, while the Bis copies below are
                // the ones added to its column list.
                bMagasin.ListView = bCdeVteStock;
                btype.ListView = bCdeVteStock;
                bTotal.ListView = bCdeVteStock;
				
                // The Bis headers become the first three columns; the size columns added next
                // follow them.
                bCdeVteStock.Columns.AddRange(new BColumnHeader[] { bMagasinBis, btypeBis, bTotalBis });
				AutoFormat.ForceFormat(bMagasinBis, FormatHeaderType.Magasin, new string[] { "m", "s" });
                // The type column shows the description of the row's Typeligne.
                btypeBis.procStyle = btypeTransforme;
				// BeginUpdate is paired with EndUpdate in finally, so the browse leaves update
				// mode even if adding a column throws.
				bCdeVteStock.BeginUpdate();
				try
				{
					// One column is reserved per possible size, up to the user's maximum size
					// count, because this browse does not build size columns from the query.
					for (int ti = 0; ti < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; ti++)
					{
						BColumnHeader Column = new BColumnHeader();
						Column.AutoTrie = false;
                        bCdeVteStock.Columns.Add(Column);
					}
				}
				finally
				{
					bCdeVteStock.EndUpdate();
				}
			}
			else
			{
				_RepFiltreMagasin = false;
				bCdeVteStock.Visible = false;
				bMagasin.ListView = bStockCde;
				btype.ListView = bStockCde;
				bTotal.ListView = bStockCde;
				// Store, type and total come first; the size columns are added by the browse
				// itself, each passing through bStockCde_AvantAddColonneTaille.
				bStockCde.Columns.AddRange(new BColumnHeader[] { bMagasin, btype, bTotal });

				AutoFormat.ForceFormat(bMagasin, FormatHeaderType.Magasin, new string[] { "m", "s" });
				// FormatStockMagasin is then called for each row read, replacing the browse's own
				// row layout with stock, order and date rows.
				bStockCde.procGT = FormatStockMagasin;
				btype.procStyle = btypeTransforme;
			}
            // Each header gets a forced format with the query aliases it reads; the alias strings
            // must match those used in the browses' SQL.
            AutoFormat.ForceFormat(bCategorie1, FormatHeaderType.Categorie1, new String[] { "c1" });
			AutoFormat.ForceFormat(bCategorie2, FormatHeaderType.Categorie2, new String[] { "c2" });
			AutoFormat.ForceFormat(bCategorie3, FormatHeaderType.Categorie3, new String[] { "c3" });
			AutoFormat.ForceFormat(bCategorie4, FormatHeaderType.Categorie4, new String[] { "c4" });
			AutoFormat.ForceFormat(bNiveau1, FormatHeaderType.Niveau1, new String[] { "n1" });
			AutoFormat.ForceFormat(bNiveau2, FormatHeaderType.Niveau2, new String[] { "n2" });
			AutoFormat.ForceFormat(bNiveau3, FormatHeaderType.Niveau3, new String[] { "n3" });
			AutoFormat.ForceFormat(bNiveau4, FormatHeaderType.Niveau4, new String[] { "n4" });
			AutoFormat.ForceFormat(bRfs, FormatHeaderType.Sous_famille, new String[] { "rfs" });
			AutoFormat.ForceFormat(bSaison, FormatHeaderType.Saison, new String[] { "s" });
			AutoFormat.ForceFormat(bLibTaille, FormatHeaderType.Taille, new String[] { "l" });
			AutoFormat.ForceFormat(bLibModele, FormatHeaderType.Modele, new String[] { "m" });
			AutoFormat.ForceFormat(bLibCritere, FormatHeaderType.Critere, new String[] { "c" });
            AutoFormat.ForceFormat(bCollection, FormatHeaderType.Collection, new String[] { "col" });
            AutoFormat.ForceFormat(bMarque, FormatHeaderType.Marque, new String[] { "mf" });
            AutoFormat.ForceFormat(bModele, FormatHeaderType.Code_Modele, new String[] { "m" });
            AutoFormat.ForceFormat(bPv, FormatHeaderType.Prix, new String[] { "mon" });
            AutoFormat.ForceFormat(bPvs, FormatHeaderType.Prix, new String[] { "mon" });
			vModele.ActiveFocus = true;
			// AddToTree runs for each size row read, building the barcode tree.
			vTaille.procGT = AddToTree;
			bTagStock.procStyle = _TransformTag;
			// Created once and bound to the model browse.
			_GenericLieurFiche = new GenericLieurFiche(vModele);
            // The load order gives image indexes 0 to 7, matching the ImageIndex 0 to 7 of the
            // eight styles set in InitializeComponent, so the order of these calls must not
            // change.
            imageList1.Images.Add(LoadPack.Images("ModNormal"));
            imageList1.Images.Add(LoadPack.Images("ModLot"));
            imageList1.Images.Add(LoadPack.Images("ModService"));
            imageList1.Images.Add(LoadPack.Images("StockIdealModT1"));
            imageList1.Images.Add(LoadPack.Images("StockIdealModT2"));
            imageList1.Images.Add(LoadPack.Images("StockIdealModT3"));
            imageList1.Images.Add(LoadPack.Images("StockIdealModT4"));
            imageList1.Images.Add(LoadPack.Images("vide"));

            bTagStock.InfoToolTip = LoadPack.Translate("Marque les modèles en stock\n" +
                                                    "?IMG<vide> Modèle sans stock\n" +
                                                    "?IMG<StockIdealModT2> Modèle avec du stock\n" +
                                                    "?IMG<StockIdealModT1> Modèle en stock négatif");
            // IconTypeModele runs for each model row, after the browse has added it.
            vModele.procGT = IconTypeModele;
            bModele.InfoToolTip = LoadPack.Translate("Modèles\n?IMG<ModNormal> Modèles normaux\n" +
                                                    "?IMG<ModLot> Lots\n" +
                                                    "?IMG<ModService> Services");
 		}

        /// <summary>
        /// Returns no text so the stock tag column shows only its icon.
        /// </summary>
        private String _TransformTag(ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            return "";
        }

		/// <summary>
		/// Constructeur pour la sélection d'un article
		/// </summary>
        public AideArticle(bool ListeDesMagasin, bool LigneCommande, bool LigneDateCommande,
                         String No_Tarification, DateTime Date_Vte, String No_Monnaies, String No_Magasin)
            : this()
		{
            // The base constructor has already built the controls; these values are read later,
            // when a model is selected.
            _ListeDesMagasin = ListeDesMagasin;
            _LigneCommande = LigneCommande;
            _LigneDateCommande = LigneDateCommande;
            _No_Tarification = No_Tarification;
            _Date_Vte = Date_Vte;
            _No_Monnaies = No_Monnaies;
            _No_Magasin = No_Magasin;
            // Called after this(), so bCdeVteStock already exists and has its columns.
            bCdeVteStock.SetOptions(_LigneCommande, _LigneDateCommande);
		}
        /// <summary>
        /// Styles the model row just added: column 1 (code) by model type and column 0 (stock tag)
        /// by the sign of artstock. Counting 2 for the first entry of StyleCase, as the store rows
        /// do with SMagasin1, 2, 3 and 4 pick bSNormal, bSLot and bSService, and 5, 6 and 9 pick
        /// bSRouge, bSVert and bSVide.
        /// </summary>
        private void IconTypeModele(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            // The browse has already appended the row for this reader position, so the last item
            // is the current row.
            BListViewItem li = items[items.Count - 1];
            // Column positions are looked up once and reused for every row of the reader.
            if (_Pos1 == -1)
            {
                _Pos1 = Reader.GetOrdinal("flag");
                _Pos2 = Reader.GetOrdinal("artstock");
            }
            // Example: a flag of 0x12 gives type 0x02 after the mask.
            int i = Reader.GetInt32(_Pos1);
            // Only the low four bits of the flag hold the model type; the upper bits are ignored
            // here.
            switch ((TypeModeles)(i & 0x0F))
            {
                // Any other type leaves the code cell's appearance unchanged.
                case TypeModeles.Normal:
                    li.data[1].Apparence = 2; break;
                case TypeModeles.Lot:
                    li.data[1].Apparence = 3; break;
                case TypeModeles.Service:
                    li.data[1].Apparence = 4; break;
            }
            // The stock column shows one of three icons: positive, negative or zero stock.
            if (Reader.GetInt32(_Pos2) > 0)
            {
                // artstock is computed in SQL as 1, -1 or 0 from n_artenstock, so only its sign
                // matters here.
                li.data[0].Apparence = 6;
            }
            else if (Reader.GetInt32(_Pos2) < 0)
            {
                li.data[0].Apparence = 5;
            }
            else
            {
                li.data[0].Apparence = 9;
            }
        }
		/// <summary>
		/// Mise à jour de l'aspect
		/// </summary>
		public override void UpdateIU()
		{
			// In design mode nothing is applied, not even the base update.
			if (Parametre.Params.DesignMode) return;

			base.UpdateIU();
			// SMagasin1 is the style of the sale store's rows, so its colour follows the user's
			// theme.
			SMagasin1.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant1;
		}

		/// <summary>
		/// Modification de l'onglet actif
		/// </summary>
		private void vTabControlModele_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The same model panel is shared by all three tabs, so it is moved onto the tab that
			// becomes active.
			vTabControlModele.SelectedTab.Controls.Add(vPanelModele);
			if (vTabControlModele.SelectedTab != vTabPage1)
			{
				// Leaving the default tab clears column icons and resets each display position to
				// its index before the tab's own key columns are marked.
				for (int i = 0; i < vModele.Columns.Count; i++)
				{
					// An ImageIndex of -1 removes the column icon.
					vModele.Columns[i].ImageIndex = -1;
					vModele.Columns[i].PosIndex = vModele.Columns[i].Index;
				}
			}
			if (vTabControlModele.SelectedTab == vTabPage2)
			{
				bModele.ImageIndex = 0;

				bNiveau1.ImageIndex = 0;
				bNiveau2.ImageIndex = 0;
				bNiveau3.ImageIndex = 0;
				bNiveau4.ImageIndex = 0;
				// The key column is shown again if the user had hidden it, since the tab sorts on
				// it.
				if (bModele.IsCacher())
				{
					bModele.Montrer();
				}
			}
			else if (vTabControlModele.SelectedTab == vTabPage3)
			{
				bLibModele.ImageIndex = 0;

				bNiveau1.ImageIndex = 0;
				bNiveau2.ImageIndex = 0;
				bNiveau3.ImageIndex = 0;
				bNiveau4.ImageIndex = 0;
				if (bLibModele.IsCacher())
				{
					bLibModele.Montrer();
				}
				// On the label tab the model label is moved to the first position.
				bLibModele.PosIndex = 0;
			}
			// Reordering with no column and then an empty update forces a redraw in the new order.
			vModele.OrderList(null);
			vModele.BeginUpdate();
			vModele.EndUpdate();
		}

		/// <summary>
		/// Double les apostrophes d'une valeur insérée dans une requête
		/// </summary>
		private static string EchapperSQL(object valeur)
		{
			// Convert.ToString gives an empty string for null; a value such as O'Neil becomes
			// O''Neil.
			return Convert.ToString(valeur).Replace("'", "''");
		}

		/// <summary>
		/// Modification du modele sélectionné
		/// </summary>
		private void vModele_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectValide is false when no model row is selected, which sends control to the else
			// branch below.
			if (vModele.SelectValide())
			{
				if (_ListeDesMagasin)
				{
					// Clearing the previous store makes the first row read start a new store
					// group.
					_OldMagasin = "";
					_TotalStock = 0;
					_TotalCde = 0;
					if (_RepFiltreMagasin)
					{
						// Every selection change resets the per-store totals, because
						// FormatStockMagasin keeps them across rows.
						bCdeVteStock.Reload("" + vModele.ChampDeReference);
					}
					else
					{
						// Values from the selection and the caller are inserted into the SQL text,
						// so each one goes through EchapperSQL to double its apostrophes.
						bStockCde.SqlWhereGT = string.Format("c.no_critmod = '{0}'", EchapperSQL(vModele.ChampDeReference));
						bStockCde.SqlAddWhere = string.Format("(d.qt_cde-d.qt_liv-d.qt_ann > 0 OR a.stock <>0) AND a.no_critmod ='{0}'", EchapperSQL(vModele.ChampDeReference));
						// Regenerating triggers bStockCde_AvantAddColonneTaille for the size
						// columns and FormatStockMagasin for each row.
						bStockCde.GeneListe();
					}
				}
				// The article join keeps only the sale's store, and the sale-price subquery keeps
				// only markdowns that are active on the sale date, not in quarantine, for the same
				// pricing list and store.
				vTaille.SqlAddTable = string.Format("critcode AS cc " +
                                                    "LEFT JOIN code AS c ON(cc.no_code = c.no_code) " +
												    "LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND cc.no_libtaille = a.no_libtaille AND a.no_magasin = '{2}') " +
												    "LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') " +
												    string.Format("LEFT JOIN (SELECT ps.pvs AS pvs, em.no_magasin, ps.no_article, 0 As quarantaine FROM entsolmagasin AS em LEFT JOIN entsol AS es ON(em.no_entsol = es.no_entsol) LEFT JOIN prix_solde AS ps ON (ps.no_entsol = es.no_entsol) WHERE es.date_debut <= '{1}' AND es.date_fin >= '{1}' AND es.quarantaine = 0 AND es.magasin AND ps.no_tarification = '{0}') AS es ON(es.no_magasin = '{2}' AND es.no_article = a.no_article) ", EchapperSQL(_No_Tarification), StringSQL.FormatSQLDate(_Date_Vte), EchapperSQL(_No_Magasin)) +
												    "LEFT JOIN libtaille AS l ON(cc.no_libtaille = l.no_libtaille) " +
												    "LEFT JOIN magasin AS mag ON(mag.no_magasin = a.no_magasin) " +
												    "LEFT JOIN monnaies AS mon ON(mon.no_monnaies = mag.no_monnaies)", EchapperSQL(_No_Tarification), EchapperSQL(_No_Monnaies), EchapperSQL(_No_Magasin), StringSQL.FormatSQLDate(_Date_Vte));
				// Only sizes of the selected model are listed; vTaille then groups them by
				// l.no_libtaille.
				vTaille.SqlAddWhere = string.Format("cc.no_critmod ='{0}'", EchapperSQL(vModele.ChampDeReference));
				// Each row passes through AddToTree, which turns the list into one branch per
				// size.
				vTaille.GeneListe();
			}
			else
			{
				if (_ListeDesMagasin)
				{
					_OldMagasin = "";
					_TotalStock = 0;
					_TotalCde = 0;
					if (_RepFiltreMagasin)
					{
						// An empty selection's reference is passed to the reload as it is.
						bCdeVteStock.Reload("" + vModele.ChampDeReference);
					}
					else
					{
						// With no valid model, a model number of 0 is used so that the lists
						// reload empty instead of keeping the previous model's rows.
						bStockCde.SqlWhereGT = string.Format("c.no_critmod = '{0}'", 0);
						bStockCde.SqlAddWhere = string.Format("(d.qt_cde-d.qt_liv-d.qt_ann > 0 OR a.stock <>0) AND a.no_critmod ='{0}'", 0);
						bStockCde.GeneListe();
					}
				}
				// The same tables are set as in the valid case so the column set is unchanged;
				// only the model number below differs.
				vTaille.SqlAddTable = string.Format("critcode AS cc " +
												    "LEFT JOIN code AS c ON(cc.no_code = c.no_code) " +
												    "LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND cc.no_libtaille = a.no_libtaille AND a.no_magasin ='{2}') " +
												    "LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') " +
												    string.Format("LEFT JOIN (SELECT ps.pvs AS pvs, em.no_magasin, ps.no_article, 0 As quarantaine FROM entsolmagasin AS em LEFT JOIN entsol AS es ON(em.no_entsol = es.no_entsol) LEFT JOIN prix_solde AS ps ON (ps.no_entsol = es.no_entsol) WHERE es.date_debut <= '{1}' AND es.date_fin >= '{1}' AND es.quarantaine = 0 AND es.magasin AND ps.no_tarification = '{0}') AS es ON(es.no_magasin = '{2}' AND es.no_article = a.no_article) ", EchapperSQL(_No_Tarification), StringSQL.FormatSQLDate(_Date_Vte), EchapperSQL(_No_Magasin)) +
												    "LEFT JOIN libtaille AS l ON(cc.no_libtaille = l.no_libtaille) " +
												    "LEFT JOIN magasin AS mag ON(mag.no_magasin = a.no_magasin) " +
												    "LEFT JOIN monnaies AS mon ON(mon.no_monnaies = mag.no_monnaies)", EchapperSQL(_No_Tarification), EchapperSQL(_No_Monnaies), EchapperSQL(_No_Magasin), StringSQL.FormatSQLDate(_Date_Vte));
				vTaille.SqlAddWhere = string.Format("cc.no_critmod ='{0}'", 0);
				vTaille.GeneListe();
			}
		}

		/// <summary>
		/// Formatage des informations à afficher lors des stocks par magasin
		/// </summary>
		private void FormatStockMagasin(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
		{
			// The store number is read first because it decides whether this row opens a new
			// group.
			string no_magasin = Reader.GetString(Reader.GetOrdinal("no_magasin"));
			if (no_magasin != _OldMagasin)
			{
				// A new store starts a new group of rows: the row the browse just added is dropped
				// and replaced by a stock row, then a pending-order row and a first-delivery-date
				// row, each only shown when its option is set. Rows arrive ordered by store
				// (SqlAddOrder is a.no_magasin), so a store never reappears after its group
				// closes.
				items.RemoveAt(items.Count - 1);
				// One cell more than there are columns: the extra last cell carries the store
				// number.
				_iStock = new BListViewItem(bStockCde.Columns.Count + 1);
				items.Add(_iStock);
				// The first four reader columns go to the store column, formatted through the
				// header forced with the m and s aliases.
				_iStock.data[0].donnee = new object[] { Reader.GetValue(0), Reader.GetValue(1), Reader.GetValue(2), Reader.GetValue(3) };
				_iStock.data[1].donnee = new object[] { Typeligne.Stock };
				_iStock.data[_iStock.data.Length - 1].donnee = no_magasin;

				// The order row is always built and filled even when it is not added, so the code
				// below can write to it without checks.
				_iCde = new BListViewItem(bStockCde.Columns.Count + 1);
				if (_LigneCommande)
				{
					items.Add(_iCde);
				}
				_iCde.data[0].donnee = new object[] { Reader.GetValue(0), Reader.GetValue(1), Reader.GetValue(2), Reader.GetValue(3) };
				_iCde.data[1].donnee = new object[] { Typeligne.Cde };
				_iCde.data[_iCde.data.Length - 1].donnee = no_magasin;

				_iDate = new BListViewItem(bStockCde.Columns.Count + 1);
				if (_LigneDateCommande)
				{
					items.Add(_iDate);
				}
				_iDate.data[0].donnee = new object[] { Reader.GetValue(0), Reader.GetValue(1), Reader.GetValue(2), Reader.GetValue(3) };
				_iDate.data[1].donnee = new object[] { Typeligne.Date };
				// The date row is indexed with the length of the order row; both rows are built
				// with the same column count, so the last cell is the same.
				_iDate.data[_iCde.data.Length - 1].donnee = no_magasin;

				_TotalStock = 0;
				_TotalCde = 0;
			}
			// Example: for one store, sizes read as (stock 1, order 0) then (stock 3, order 2)
			// leave totals of 4 and 2 after the second row.
			int qt_st = (int)Reader.GetInt32(Reader.GetOrdinal("stock"));
			int qt_cde = (int)Reader.GetInt32(Reader.GetOrdinal("cde"));
			// Totals accumulate across the sizes of the current store only; they are reset
			// whenever a new store starts. Example: sizes with stock 2, 0 and 5 give a total of 7.
			_TotalStock += qt_st;
			_TotalCde += qt_cde;
			// The totals are rewritten after every row, so they hold the full sum once the store's
			// last size is read.
			_iStock.data[2].donnee = _TotalStock;
			_iCde.data[2].donnee = _TotalCde;
			// Size columns start after the store, type and total columns, hence the offset of 2: a
			// size with ordre 0 lands in column 2 and ordre 3 in column 5. Column 2 is then
			// overwritten by the running total, so an ordre of 0 would collide with the total.
			int pos = Reader.GetInt32(Reader.GetOrdinal("ordre")) + 2;
			_iStock.data[pos].donnee = new object[]
				{
					Typeligne.Stock,
					qt_st
				};
			_iCde.data[pos].donnee = new object[]
				{
					Typeligne.Cde,
					qt_cde
				};
			_iDate.data[pos].donnee = new object[]
				{
					Typeligne.Date,
					Reader.GetDateTime(Reader.GetOrdinal("date1er"))
				};
			// The rows of the store the sale is made in get style 2, which shows them in the
			// highlight colour set in UpdateIU.
			if (_No_Magasin == no_magasin)
			{
				// Every cell of the three rows is restyled, including the hidden store cell at the
				// end.
				for (int i = 0; i < _iStock.data.Length; i++)
				{
					_iStock.data[i].Apparence = 2;
					_iCde.data[i].Apparence = 2;
					_iDate.data[i].Apparence = 2;
				}
			}
			// Remembering the store makes the next row of the same store add to these rows instead
			// of opening a new group.
			_OldMagasin = no_magasin;
		}

        /// <summary>
        /// The first cell value is the Typeligne stored by FormatStockMagasin; the text is that
        /// value's enum description.
        /// </summary>
        private string btypeTransforme(ParamsControl.ParamsValues UserParam, object[] Reader)
        {
            Typeligne type = (Typeligne)Reader[0];

            return EnumDescription.ReturnDescription(type);
        }

        /// <summary>
        /// Formatage des colonnes de tailles lors des stocks par magasin
        /// </summary>
		private void bStockCde_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
		{
            // Size columns get tailleTransforme and the size casing before the browse adds them.
            e.ColonneTaille.procStyle = tailleTransforme;
            e.ColonneTaille.FormatChamp = ColumnCasing.Taille;
		}

        /// <summary>
        /// A size cell holds {Typeligne, value}: stock and order values are shown as integers, date
        /// values as dates, and any other type as empty text.
        /// </summary>
        private string tailleTransforme(ParamsControl.ParamsValues UserParam, object[] Reader)
        {
            Typeligne type = (Typeligne)Reader[0];

            switch (type)
            {
                case Typeligne.Stock:
                case Typeligne.Cde:
                    return BListView.ReturnEntier(Reader[1]);
                case Typeligne.Date:
                    return BListView.ReturnDate(Reader[1]);
                default:
                    return "";
            }

        }

        /// <summary>
        /// Affichage de la liste arborescente des tailles
        /// </summary>
		private void AddToTree(IDataReader Reader, int Pos, BrowseColumnHeader[] Columns, BListViewItemCollection ItemsColl)
		{
			// The two styles are refreshed from the theme on every row, so a theme change shows up
			// on the next generation.
			bStyle1.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
			bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;
			int type;
            // The type value comes from c.type, added to the selection through SqlAddColSelect.
            type = Reader.GetInt32(Reader.GetOrdinal("type"));
			// Types 1 and 2 take styles 2 and 3, whose colours are reloaded from the theme on each
			// row.
			if (type == 1)
			{
                for (int j = 0; j < this.vTaille.Columns.Count; j++)
				{
					ItemsColl[ItemsColl.Count - 1].data[j].Apparence = 2;
				}
			}
			else
			{
				if (type == 2)
				{
                    for (int w = 0; w < this.vTaille.Columns.Count; w++)
					{
						ItemsColl[ItemsColl.Count - 1].data[w].Apparence = 3;
					}
				}
			}
			// With at most one item the list has just been regenerated, so the remembered size is
			// cleared; otherwise the first size of a new model could be attached to the last
			// branch of the previous one.
			if (ItemsColl.Count <= 1)
			{
				_notaille = -1;
			}
			// Size number of the row; vTaille is ordered by size order, then type, then code, so a
			// size's rows are contiguous.
			int no_l = Reader.GetInt32(Reader.GetOrdinal("no_libtaille"));
			// Rows come ordered by size, then type, then barcode. The first row of a size becomes
			// the branch; each further barcode of that size is emptied except for the barcode
			// column and moved under that branch.
			if (_notaille != no_l)
			{
				_notaille = no_l;
				// The first row of a size is the branch; CloseTree is called on it so the branch
				// starts closed.
				branche = ItemsColl[ItemsColl.Count - 1];
				branche.CloseTree();
			}
			else
			{
				BListViewItem li = ItemsColl[ItemsColl.Count - 1];
                for (int j = 0; j < this.vTaille.Columns.Count; j++)
				{
					// Column 1 is the barcode column (bCode), the only value kept in child rows.
					if (j != 1)
					{
						ItemsColl[ItemsColl.Count - 1].data[j].donnee = null;
					}
				}
                // Example: size M with barcodes A and B: A's row becomes the branch and B's row,
                // emptied except for B, is moved under it.
                ItemsColl.RemoveTree(li);
                ItemsColl.AddTree(li, branche);
			}
		}

		/// <summary>
		/// The lower stock/order panel is shown only when the store list was asked for.
		/// </summary>
		private void AideArticle_Shown(object sender, System.EventArgs e)
		{
			if (_ListeDesMagasin)
			{
                this.vSplitContainer1.Panel2Collapsed = false;
			}
			else
			{
                this.vSplitContainer1.Panel2Collapsed = true;
			}
		}

		private void vAnnule_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Valider la sélection d'un article
		/// </summary>
		private void vSelect_Click(object sender, System.EventArgs e)
		{
			// SelectValide is false when no size row is selected.
			if (vTaille.SelectValide())
			{
				// DialogResult is set before Close so the caller of ShowDialog sees OK.
				this.DialogResult = DialogResult.OK;
				// The barcode is returned only when a size row is selected; otherwise the dialog
				// closes with its result unchanged.
				Ret = (string)vTaille.Items[vTaille.Selected].data[bCode.Index].donnee;
			}
			this.Close();
		}
		private void vTaille_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on a size row acts like the Select button.
			vSelect_Click(sender, e);
		}

		/// <summary>
		/// Chercher un article via son code barre
		/// </summary>
		private void rechercode_EvRechercheTerminer(object sender, EventArgsSelect e)
		{
			// Runs when a barcode search ends; its parameter carries the scanned model,
			// model-criterion and level labels.
			QueVeuxTu.RetourArticle ra = (QueVeuxTu.RetourArticle)e.Parametre;
			string CatID = "Modele";

			// Any search in progress in the model list is stopped before its filter is changed.
			vModele.CancelRecherche();
			Filters.FilterComponent Filter = vModele.CurrentFilter;
			if (Filter == null) return;

			// The filter is reset before the new criteria are built.
			Filter.ResetFilter();
			StringBuilder query = new StringBuilder();
			query.Append("SELECT c.no_critmod ");
			query.Append("FROM critmod AS c ");
			query.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
			query.Append("LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) ");
			query.Append("LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) ");
			query.Append("LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) ");
			query.Append("LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) ");
			// The scanned model is always included; a model of the same sub-family also matches
			// when one of its level labels equals the scanned article's and it has stock in hand.
			// Empty levels add no condition.
			query.AppendFormat("WHERE m.no_sous_famille = (SELECT no_sous_famille FROM modele WHERE no_modele = {0}) AND (m.no_modele = {0}",ra.No_Modele);
			if (ra.Niveau1 != "")
			{
				query.AppendFormat(" OR (n1.libelle = '{0}' AND N_ArtEnStock > 0)", ra.Niveau1.Replace("'", "''"));
			}
			if (ra.Niveau2 != "")
			{
				query.AppendFormat(" OR (n2.libelle = '{0}' AND N_ArtEnStock > 0)", ra.Niveau2.Replace("'", "''"));
			}
			if (ra.Niveau3 != "")
			{
				query.AppendFormat(" OR (n3.libelle = '{0}' AND N_ArtEnStock > 0)", ra.Niveau3.Replace("'", "''"));
			}
			if (ra.Niveau4 != "")
			{
				query.AppendFormat(" OR (n4.libelle = '{0}' AND N_ArtEnStock > 0)", ra.Niveau4.Replace("'", "''"));
			}
			query.Append(")");
			// Filled by the background task and read in the completion handler, which runs after
			// the task ends.
			List<string> listecritmod = new List<string>();
			Traitment t = new Traitment();
			t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				// The query runs in the background task; the filter is changed only in the
				// completion handler, and only when no error occurred.
				SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query.ToString());
				reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						// CancelCheck is called on each row so a cancelled task stops reading.
						Reader.CancelCheck();
						listecritmod.Add(SqlDataResult.DataReader.GetString(0));
					}
				};
				reader.Execute(Source);
			};
			t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					// The filter is narrowed to exactly the matching models, then the list is
					// rebuilt positioned on the scanned model.
					Filter.ExcludeAll(CatID);
					foreach (string critmod in listecritmod)
					{
						Filter.Include(CatID, critmod);
					}
					vModele.SetFilters(Filter.XMLFilter);
					vModele.ActiveFocus = true;
					// The list is regenerated positioned on the scanned model-criterion.
					vModele.GeneListe(ra.No_CritMod);
				}
			};
			// The task runs with this form as its owner.
			t.BeginExecute(this.FindForm());
		}


		private void vRetractGroup21_Collapsed(object sender, EventArgs e)
		{
			// When collapsed, the lower panel is pinned to the group's collapsed height and the
			// splitter is locked; expanding unlocks it before restoring the height.
			vSplitContainer1.SplitterDistance = vSplitContainer1.Height - vSplitContainer1.SplitterWidth - vRetractGroup21.CollapseSize.Height;
			vSplitContainer1.FixedPanel = FixedPanel.Panel2;
			vSplitContainer1.IsSplitterFixed = true;
		}

		private void vRetractGroup21_Expanded(object sender, EventArgs e)
		{
			// The splitter is unlocked first, since a fixed splitter would keep the collapsed
			// position.
			vSplitContainer1.FixedPanel = FixedPanel.None;
			vSplitContainer1.IsSplitterFixed = false;
			vSplitContainer1.SplitterDistance = vSplitContainer1.Height - vSplitContainer1.SplitterWidth - vRetractGroup21.ExpandSize.Height;
		}

        private void vModele_ApresGenerationList(object sender, EventArgs e)
        {
            // After each generation the next one is limited to rows whose date range covers the
            // sale date; an empty start or end counts as open.
            vModele.SqlAddWhere = string.Format("(lp.datedebut IS NULL OR lp.datedebut <= '{0}') AND (lp.datefin IS NULL OR lp.datefin >= '{0}')",StringSQL.FormatSQLDate(_Date_Vte));
        }

		/// <summary>
		/// A size header carries its size number in its tag; clicking it filters the models to that
		/// size in the sale's store and switches the stock filter to equal mode.
		/// </summary>
		private void bStockCde_HeaderClickColumn(object sender, int Index)
		{
			if (bStockCde.Columns[Index].Tag != null)
			{
				// For bStockCde the tag is an object array whose first item is the size number.
				string no_l = Convert.ToString(((object[])bStockCde.Columns[Index].Tag)[0]);
				vModele.CurrentFilter.ExcludeAll("Modele", "Article", "Taille");

				vModele.CurrentFilter.Include("Modele", "Article", "Taille", no_l);

				// The store criterion is reset to the sale store only.
				vModele.CurrentFilter.ExcludeAll("Modele", "Article", "Magasin");
				vModele.CurrentFilter.Include("Modele", "Article", "Magasin",_No_Magasin);
				Filters.Extractor.DecimalFilter f = (Filters.Extractor.DecimalFilter)vModele.CurrentFilter.GetRawDecimalFilter("Modele", "Article", "Decimal.Stock", true);
				// The stock filter's mode is set to Superieur0 before the filter is applied.
				f._NumMode = Filters.Extractor.FilterNumData.Superieur0;
				// UpdateForFilter runs before GeneListe so the regeneration uses the changed
				// filter.
				vModele.UpdateForFilter();
				vModele.GeneListe();
			}
		}

		private void bCdeVteStock_HeaderClickColumn(object sender, int Index)
		{
			if (bCdeVteStock.Columns[Index].Tag != null)
			{
				// Unlike bStockCde, this browse's tag is used directly as the size number.
				string no_l = (bCdeVteStock.Columns[Index].Tag).ToString();
				vModele.CurrentFilter.ExcludeAll("Modele", "Article", "Taille");

				vModele.CurrentFilter.Include("Modele", "Article", "Taille", no_l);

				vModele.CurrentFilter.ExcludeAll("Modele", "Article", "Magasin");
				vModele.CurrentFilter.Include("Modele", "Article", "Magasin", _No_Magasin);
				Filters.Extractor.DecimalFilter f = (Filters.Extractor.DecimalFilter)vModele.CurrentFilter.GetRawDecimalFilter("Modele", "Article", "Decimal.Stock", true);
				f._NumMode = Filters.Extractor.FilterNumData.Superieur0;
				vModele.UpdateForFilter();
				vModele.GeneListe();
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base class handles the rest.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Builds the controls; the model and stock query tables come from the form's resources,
		/// and the store/type/total headers are created here but only attached to a browse in the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Listes.ORecherche oRecherche1 = new Listes.ORecherche();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AideArticle));
			this.bCode = new Browse.BrowseColumnHeader();
			this.vTaille = new Browse.Browse();
			this.bLibTaille = new Browse.BrowseColumnHeader();
			this.bPv = new Browse.BrowseColumnHeader();
			this.bPvs = new Browse.BrowseColumnHeader();
			this.bStock = new Browse.BrowseColumnHeader();
			this.bStyle1 = new Listes.BStyle();
			this.bStyle2 = new Listes.BStyle();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vSplitContainer2 = new MelnoBex.VSplitContainer();
			this.vTabControlModele = new MelnoBex.VTabControl();
			this.vTabPage1 = new MelnoBex.VTabPage();
			this.vPanelModele = new MelnoBex.VPanel();
			this.rechercode = new LectureCodeBarres.ControlCode();
			this.filecode = new LienSGBDM.UIs.FileSchema(this.components);
			this.vModele = new Browse.Browse();
			this.bTagStock = new Browse.BrowseColumnHeader();
			this.bModele = new Browse.BrowseColumnHeader();
			this.bNiveau1 = new Browse.BrowseColumnHeader();
			this.bNiveau2 = new Browse.BrowseColumnHeader();
			this.bNiveau3 = new Browse.BrowseColumnHeader();
			this.bNiveau4 = new Browse.BrowseColumnHeader();
			this.bMarque = new Browse.BrowseColumnHeader();
			this.bRfs = new Browse.BrowseColumnHeader();
			this.bCategorie1 = new Browse.BrowseColumnHeader();
			this.bCategorie2 = new Browse.BrowseColumnHeader();
			this.bCategorie3 = new Browse.BrowseColumnHeader();
			this.bCategorie4 = new Browse.BrowseColumnHeader();
			this.bSaison = new Browse.BrowseColumnHeader();
			this.bCollection = new Browse.BrowseColumnHeader();
			this.bLibModele = new Browse.BrowseColumnHeader();
			this.bLibCritere = new Browse.BrowseColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.bSNormal = new Listes.BStyle();
			this.bSLot = new Listes.BStyle();
			this.bSService = new Listes.BStyle();
			this.bSRouge = new Listes.BStyle();
			this.bSVert = new Listes.BStyle();
			this.bSJaune = new Listes.BStyle();
			this.bSBleu = new Listes.BStyle();
			this.bSVide = new Listes.BStyle();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vTabPage2 = new MelnoBex.VTabPage();
			this.vTabPage3 = new MelnoBex.VTabPage();
			this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
			this.bStockCde = new Browse.Browse();
			this.SMagasin1 = new Listes.BStyle();
			this.bCdeVteStock = new BrowseCdeVteStock();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.bMagasin = new Browse.BrowseColumnHeader();
			this.btype = new Browse.BrowseColumnHeader();
			this.bTotal = new Browse.BrowseColumnHeader();
			this.vAnnule = new MelnoBex.Templates.VButtonTemplate();
			this.vSelect = new MelnoBex.Templates.VButtonTemplate();
			this.bMagasinBis = new Browse.BrowseColumnHeader();
			this.btypeBis = new Browse.BrowseColumnHeader();
			this.bTotalBis = new Browse.BrowseColumnHeader();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vSplitContainer2.Panel1.SuspendLayout();
			this.vSplitContainer2.Panel2.SuspendLayout();
			this.vSplitContainer2.SuspendLayout();
			this.vTabControlModele.SuspendLayout();
			this.vTabPage1.SuspendLayout();
			this.vPanelModele.SuspendLayout();
			this.vRetractGroup21.vPanelContainer.SuspendLayout();
			this.vRetractGroup21.SuspendLayout();
			this.SuspendLayout();
			//
			// bCode
			//
			this.bCode.ChampSQL = "c.code";
			this.bCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ColForeColor = System.Drawing.Color.Black;
			this.bCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCode.IconPackImg = null;
			this.bCode.ListView = this.vTaille;
			this.bCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.Text = "Codes barres";
			this.bCode.Width = 90;
			//
			// vTaille
			//
			this.vTaille.ActiveLecture = false;
			this.vTaille.AllowDrop = true;
			this.vTaille.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.vTaille.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.vTaille.BCreer = null;
			this.vTaille.BLien = null;
			this.vTaille.BModifier = null;
			this.vTaille.BSelect = null;
			this.vTaille.BSupprimer = null;
			oRecherche1.ColonneRecherche = this.bCode;
			oRecherche1.OrdreCroissant = true;
			this.vTaille.ColonnesRecherche.Add(oRecherche1);
			this.vTaille.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.vTaille.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.vTaille.ColorGrille = System.Drawing.Color.LightGray;
			this.vTaille.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.vTaille.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.vTaille.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.vTaille.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.vTaille.Columns.AddRange(new Listes.BColumnHeader[] {
				this.bLibTaille,
				this.bCode,
				this.bPv,
				this.bPvs,
				this.bStock});
			this.vTaille.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTaille.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.vTaille.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.vTaille.LinkedTabForms = null;
			this.vTaille.Location = new System.Drawing.Point(0, 0);
			this.vTaille.Name = "vTaille";
			this.vTaille.SelectNiveauTree = 0;
			this.vTaille.Size = new System.Drawing.Size(326, 192);
			this.vTaille.SqlAddColSelect = "c.type";
			this.vTaille.SqlAddOrder = "l.ordre,c.type,c.code";
			this.vTaille.SqlAddWhereAvancer = "";
			this.vTaille.SqlChampDeReference = "l.no_libtaille";
			this.vTaille.SqlHavingFiltre = "";
			this.vTaille.SQLLien = "";
			this.vTaille.StyleCase.AddRange(new Listes.BStyle[] {
				this.bStyle1,
				this.bStyle2});
			this.vTaille.SupportLocalization = false;
			this.vTaille.TabIndex = 0;
			this.vTaille.TailleHeader = 20;
			this.vTaille.Tailleligne = 18;
			this.vTaille.TailleSupHeader = 20;
			this.vTaille.Text = "browse1";
			this.vToolTip.SetToolTip(this.vTaille, "");
			this.vTaille.TreeColumn = this.bCode;
			this.vTaille.TypeFormSaisie = "";
			this.vTaille.DoubleClick += new System.EventHandler(this.vTaille_DoubleClick);
			//
			// bLibTaille
			//
			this.bLibTaille.ChampSQL = "l.libelle";
			this.bLibTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibTaille.ColForeColor = System.Drawing.Color.Black;
			this.bLibTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibTaille.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLibTaille.FormatChamp = Listes.ColumnCasing.Upper;
			this.bLibTaille.IconPackImg = null;
			this.bLibTaille.ListView = this.vTaille;
			this.bLibTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bLibTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibTaille.Text = "Tailles";
			this.bLibTaille.Width = 40;
			//
			// bPv
			//
			this.bPv.ChampSQL = "pt.pv";
			this.bPv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPv.ColForeColor = System.Drawing.Color.Black;
			this.bPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPv.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPv.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bPv.IconPackImg = null;
			this.bPv.InfoToolTip = "Prix de vente";
			this.bPv.ListView = this.vTaille;
			this.bPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPv.Text = "Prix. Vte";
			this.bPv.Width = 70;
			//
			// bPvs
			//
			this.bPvs.ChampSQL = "es.pvs";
			this.bPvs.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPvs.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPvs.ColForeColor = System.Drawing.Color.Black;
			this.bPvs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPvs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPvs.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bPvs.IconPackImg = null;
			this.bPvs.InfoToolTip = "Prix de vente soldé";
			this.bPvs.ListView = this.vTaille;
			this.bPvs.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPvs.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPvs.Text = "Prix. Vts";
			this.bPvs.Width = 70;
			//
			// bStock
			//
			this.bStock.ChampSQL = "(a.std+a.qlv+a.qrc-a.qrd-a.qvt) AS stock";
			this.bStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStock.ColForeColor = System.Drawing.Color.Black;
			this.bStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStock.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStock.FormatChamp = Listes.ColumnCasing.Entier;
			this.bStock.IconPackImg = null;
			this.bStock.InfoToolTip = "Stock dans le magasin";
			this.bStock.ListView = this.vTaille;
			this.bStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStock.Text = "Stock";
			this.bStock.Width = 50;
			//
			// bStyle1
			//
			this.bStyle1.BackColor = System.Drawing.Color.White;
			this.bStyle1.CadreColor = System.Drawing.Color.Black;
			this.bStyle1.EcritureStyleDefaut = false;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bStyle2
			//
			this.bStyle2.BackColor = System.Drawing.Color.White;
			this.bStyle2.CadreColor = System.Drawing.Color.Black;
			this.bStyle2.EcritureStyleDefaut = false;
			this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle2.IconPackImg = null;
			this.bStyle2.IconSize = 32;
			this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// vSplitContainer1
			//
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
			this.vSplitContainer1.Name = "vSplitContainer1";
			this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vSplitContainer2);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
			this.vSplitContainer1.Panel1MinSize = 100;
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.vRetractGroup21);
			this.vSplitContainer1.Panel2.Controls.Add(this.vSeparator2);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Panel2MinSize = 28;
			this.vSplitContainer1.Size = new System.Drawing.Size(682, 370);
			this.vSplitContainer1.SplitterDistance = 192;
			this.vSplitContainer1.TabIndex = 0;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			//
			// vSplitContainer2
			//
			this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
			this.vSplitContainer2.Name = "vSplitContainer2";
			this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Panel1.Controls.Add(this.vTabControlModele);
			this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
			this.vSplitContainer2.Panel1MinSize = 200;
			this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Panel2.Controls.Add(this.vTaille);
			this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
			this.vSplitContainer2.Panel2MinSize = 50;
			this.vSplitContainer2.Size = new System.Drawing.Size(682, 192);
			this.vSplitContainer2.SplitterDistance = 352;
			this.vSplitContainer2.TabIndex = 0;
			this.vSplitContainer2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer2, "");
			//
			// vTabControlModele
			//
			this.vTabControlModele.Controls.Add(this.vTabPage1);
			this.vTabControlModele.Controls.Add(this.vTabPage2);
			this.vTabControlModele.Controls.Add(this.vTabPage3);
			this.vTabControlModele.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControlModele.Location = new System.Drawing.Point(0, 0);
			this.vTabControlModele.Name = "vTabControlModele";
			this.vTabControlModele.SelectedIndex = 0;
			this.vTabControlModele.Size = new System.Drawing.Size(352, 192);
			this.vTabControlModele.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControlModele, "");
			this.vTabControlModele.SelectedIndexChanged += new System.EventHandler(this.vTabControlModele_SelectedIndexChanged);
			//
			// vTabPage1
			//
			this.vTabPage1.Controls.Add(this.vPanelModele);
			this.vTabPage1.Location = new System.Drawing.Point(4, 22);
			this.vTabPage1.Name = "vTabPage1";
			this.vTabPage1.Size = new System.Drawing.Size(344, 166);
			this.vTabPage1.TabIndex = 2;
			this.vTabPage1.Text = "Par défaut";
			this.vToolTip.SetToolTip(this.vTabPage1, "");
			//
			// vPanelModele
			//
			this.vPanelModele.BackColor = System.Drawing.SystemColors.Control;
			this.vPanelModele.Controls.Add(this.rechercode);
			this.vPanelModele.Controls.Add(this.vModele);
			this.vPanelModele.Controls.Add(this.vLabel1);
			this.vPanelModele.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vPanelModele.Location = new System.Drawing.Point(0, 0);
			this.vPanelModele.Name = "vPanelModele";
			this.vPanelModele.Size = new System.Drawing.Size(344, 166);
			this.vPanelModele.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vPanelModele, "");
			//
			// rechercode
			//
			this.rechercode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rechercode.Champs = "code";
			this.rechercode.FileSchema = this.filecode;
			this.rechercode.ForceColor = false;
			this.rechercode.KeepDisplay = false;
			this.rechercode.Location = new System.Drawing.Point(198, 146);
			this.rechercode.Name = "rechercode";
			this.rechercode.Size = new System.Drawing.Size(146, 20);
			this.rechercode.TabIndex = 2;
			this.vToolTip.SetToolTip(this.rechercode, "");
			this.rechercode.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
			this.rechercode.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.rechercode_EvRechercheTerminer);
			//
			// filecode
			//
			this.filecode.Table = "code";
			//
			// vModele
			//
			this.vModele.AllowDrop = true;
			this.vModele.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vModele.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.vModele.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.vModele.BCreer = null;
			this.vModele.BLien = null;
			this.vModele.BModifier = null;
			this.vModele.BSelect = null;
			this.vModele.BSupprimer = null;
			this.vModele.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.vModele.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.vModele.ColorGrille = System.Drawing.Color.LightGray;
			this.vModele.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.vModele.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.vModele.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.vModele.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.vModele.Columns.AddRange(new Listes.BColumnHeader[] {
				this.bTagStock,
				this.bModele,
				this.bNiveau1,
				this.bNiveau2,
				this.bNiveau3,
				this.bNiveau4,
				this.bMarque,
				this.bRfs,
				this.bCategorie1,
				this.bCategorie2,
				this.bCategorie3,
				this.bCategorie4,
				this.bSaison,
				this.bCollection,
				this.bLibModele,
				this.bLibCritere});
			this.vModele.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.vModele.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.vModele.Join_collapse_limit = 18;
			this.vModele.LinkedTabForms = null;
			this.vModele.Location = new System.Drawing.Point(0, 0);
			this.vModele.Name = "vModele";
			this.vModele.SauveFiltre = false;
			this.vModele.SelectNiveauTree = 0;
			this.vModele.Size = new System.Drawing.Size(344, 140);
			this.vModele.SmallImageList = this.imageList1;
			this.vModele.SqlAddColSelect = "m.flag";
			this.vModele.SqlAddTable = resources.GetString("vModele.SqlAddTable");
			this.vModele.SqlAddWhereAvancer = "";
			this.vModele.SqlChampDeReference = "c.no_critmod";
			this.vModele.SqlHavingFiltre = "";
			this.vModele.SQLLien = "";
			this.vModele.StyleCase.AddRange(new Listes.BStyle[] {
				this.bSNormal,
				this.bSLot,
				this.bSService,
				this.bSRouge,
				this.bSVert,
				this.bSJaune,
				this.bSBleu,
				this.bSVide});
			this.vModele.SupportLocalization = false;
			this.vModele.TabIndex = 0;
			this.vModele.TailleHeader = 20;
			this.vModele.Tailleligne = 18;
			this.vModele.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.vModele, "");
			this.vModele.TreeColumn = null;
			this.vModele.TypeFormSaisie = "";
			this.vModele.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.vModele_SelectedIndexChanged);
			this.vModele.ApresGenerationList += new System.EventHandler(this.vModele_ApresGenerationList);
			//
			// bTagStock
			//
			this.bTagStock.ChampSQL = "'', (case when c.n_artenstock > 0 then 1 when c.n_artenstock < 0 then -1 ELSE 0 END) AS artstock";
			this.bTagStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTagStock.ColForeColor = System.Drawing.Color.Black;
			this.bTagStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTagStock.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bTagStock.FormatChamp = Listes.ColumnCasing.Icone;
			this.bTagStock.IconPackImg = null;
			this.bTagStock.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bTagStock.InfoToolTip = "Marque les modèles en stock";
			this.bTagStock.ListView = this.vModele;
			this.bTagStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bTagStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTagStock.Text = "Stock";
			this.bTagStock.Width = 20;
			//
			// bModele
			//
			this.bModele.ChampSQL = "code_modele";
			this.bModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bModele.ColForeColor = System.Drawing.Color.Black;
			this.bModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bModele.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bModele.IconPackImg = null;
			this.bModele.ImageIndex = 0;
			this.bModele.ListView = this.vModele;
			this.bModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bModele.Text = "Code modèle";
			this.bModele.Width = 80;
			//
			// bNiveau1
			//
			this.bNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau1.ColForeColor = System.Drawing.Color.Black;
			this.bNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNiveau1.IconPackImg = null;
			this.bNiveau1.ImageIndex = 0;
			this.bNiveau1.ListView = this.vModele;
			this.bNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau1.Text = "n1";
			this.bNiveau1.Width = 70;
			//
			// bNiveau2
			//
			this.bNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau2.ColForeColor = System.Drawing.Color.Black;
			this.bNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNiveau2.IconPackImg = null;
			this.bNiveau2.ImageIndex = 0;
			this.bNiveau2.ListView = this.vModele;
			this.bNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau2.Text = "n2";
			this.bNiveau2.Width = 70;
			//
			// bNiveau3
			//
			this.bNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau3.ColForeColor = System.Drawing.Color.Black;
			this.bNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNiveau3.IconPackImg = null;
			this.bNiveau3.ImageIndex = 0;
			this.bNiveau3.ListView = this.vModele;
			this.bNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau3.Text = "n3";
			this.bNiveau3.Width = 70;
			//
			// bNiveau4
			//
			this.bNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau4.ColForeColor = System.Drawing.Color.Black;
			this.bNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNiveau4.IconPackImg = null;
			this.bNiveau4.ImageIndex = 0;
			this.bNiveau4.ListView = this.vModele;
			this.bNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNiveau4.Text = "n4";
			this.bNiveau4.Width = 70;
			//
			// bMarque
			//
			this.bMarque.ChampSQL = "marque_nom";
			this.bMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMarque.ColForeColor = System.Drawing.Color.Black;
			this.bMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMarque.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMarque.IconPackImg = null;
			this.bMarque.ListView = this.vModele;
			this.bMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMarque.Text = "Marque";
			this.bMarque.Width = 70;
			//
			// bRfs
			//
			this.bRfs.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRfs.ColForeColor = System.Drawing.Color.Black;
			this.bRfs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRfs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRfs.IconPackImg = null;
			this.bRfs.ListView = this.vModele;
			this.bRfs.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRfs.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRfs.Text = "rfs";
			this.bRfs.Width = 70;
			//
			// bCategorie1
			//
			this.bCategorie1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie1.ColForeColor = System.Drawing.Color.Black;
			this.bCategorie1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCategorie1.IconPackImg = null;
			this.bCategorie1.ListView = this.vModele;
			this.bCategorie1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCategorie1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie1.Text = "c1";
			this.bCategorie1.Width = 70;
			//
			// bCategorie2
			//
			this.bCategorie2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie2.ColForeColor = System.Drawing.Color.Black;
			this.bCategorie2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCategorie2.IconPackImg = null;
			this.bCategorie2.ListView = this.vModele;
			this.bCategorie2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCategorie2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie2.Text = "c2";
			this.bCategorie2.Width = 70;
			//
			// bCategorie3
			//
			this.bCategorie3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie3.ColForeColor = System.Drawing.Color.Black;
			this.bCategorie3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCategorie3.IconPackImg = null;
			this.bCategorie3.ListView = this.vModele;
			this.bCategorie3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCategorie3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie3.Text = "c3";
			this.bCategorie3.Width = 70;
			//
			// bCategorie4
			//
			this.bCategorie4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie4.ColForeColor = System.Drawing.Color.Black;
			this.bCategorie4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCategorie4.IconPackImg = null;
			this.bCategorie4.ListView = this.vModele;
			this.bCategorie4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCategorie4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCategorie4.Text = "c4";
			this.bCategorie4.Width = 70;
			//
			// bSaison
			//
			this.bSaison.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSaison.ColForeColor = System.Drawing.Color.Black;
			this.bSaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSaison.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSaison.IconPackImg = null;
			this.bSaison.ListView = this.vModele;
			this.bSaison.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bSaison.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSaison.Text = "Saison";
			this.bSaison.Width = 70;
			//
			// bCollection
			//
			this.bCollection.ChampSQL = "col_libelle";
			this.bCollection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCollection.ColForeColor = System.Drawing.Color.Black;
			this.bCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCollection.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCollection.IconPackImg = null;
			this.bCollection.ListView = this.vModele;
			this.bCollection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCollection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCollection.Text = "Collection";
			this.bCollection.Width = 70;
			//
			// bLibModele
			//
			this.bLibModele.ChampSQL = "mod_libelle";
			this.bLibModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibModele.ColForeColor = System.Drawing.Color.Black;
			this.bLibModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibModele.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLibModele.IconPackImg = null;
			this.bLibModele.ListView = this.vModele;
			this.bLibModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bLibModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibModele.Text = "Libellé modèle";
			this.bLibModele.Width = 80;
			//
			// bLibCritere
			//
			this.bLibCritere.ChampSQL = "crit_libelle";
			this.bLibCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibCritere.ColForeColor = System.Drawing.Color.Black;
			this.bLibCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibCritere.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLibCritere.IconPackImg = null;
			this.bLibCritere.ListView = this.vModele;
			this.bLibCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bLibCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibCritere.Text = "Libellé critère";
			this.bLibCritere.Width = 70;
			//
			// imageList1
			//
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			//
			// bSNormal
			//
			this.bSNormal.BackColor = System.Drawing.Color.White;
			this.bSNormal.CadreColor = System.Drawing.Color.Black;
			this.bSNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSNormal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSNormal.IconPackImg = null;
			this.bSNormal.IconSize = 32;
			this.bSNormal.ImageIndex = 0;
			this.bSNormal.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSNormal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSNormal.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSLot
			//
			this.bSLot.BackColor = System.Drawing.Color.White;
			this.bSLot.CadreColor = System.Drawing.Color.Black;
			this.bSLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSLot.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSLot.IconPackImg = null;
			this.bSLot.IconSize = 32;
			this.bSLot.ImageIndex = 1;
			this.bSLot.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSLot.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSLot.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSService
			//
			this.bSService.BackColor = System.Drawing.Color.White;
			this.bSService.CadreColor = System.Drawing.Color.Black;
			this.bSService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSService.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSService.IconPackImg = null;
			this.bSService.IconSize = 32;
			this.bSService.ImageIndex = 2;
			this.bSService.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSService.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSService.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSRouge
			//
			this.bSRouge.BackColor = System.Drawing.Color.White;
			this.bSRouge.CadreColor = System.Drawing.Color.Black;
			this.bSRouge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSRouge.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSRouge.IconPackImg = null;
			this.bSRouge.IconSize = 32;
			this.bSRouge.ImageIndex = 3;
			this.bSRouge.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSRouge.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSRouge.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSVert
			//
			this.bSVert.BackColor = System.Drawing.Color.White;
			this.bSVert.CadreColor = System.Drawing.Color.Black;
			this.bSVert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSVert.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSVert.IconPackImg = null;
			this.bSVert.IconSize = 32;
			this.bSVert.ImageIndex = 4;
			this.bSVert.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSVert.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSVert.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSJaune
			//
			this.bSJaune.BackColor = System.Drawing.Color.White;
			this.bSJaune.CadreColor = System.Drawing.Color.Black;
			this.bSJaune.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSJaune.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSJaune.IconPackImg = null;
			this.bSJaune.IconSize = 32;
			this.bSJaune.ImageIndex = 5;
			this.bSJaune.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSJaune.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSJaune.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSBleu
			//
			this.bSBleu.BackColor = System.Drawing.Color.White;
			this.bSBleu.CadreColor = System.Drawing.Color.Black;
			this.bSBleu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSBleu.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSBleu.IconPackImg = null;
			this.bSBleu.IconSize = 32;
			this.bSBleu.ImageIndex = 6;
			this.bSBleu.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSBleu.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSBleu.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bSVide
			//
			this.bSVide.BackColor = System.Drawing.Color.White;
			this.bSVide.CadreColor = System.Drawing.Color.Black;
			this.bSVide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSVide.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSVide.IconPackImg = null;
			this.bSVide.IconSize = 32;
			this.bSVide.ImageIndex = 7;
			this.bSVide.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bSVide.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSVide.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// vLabel1
			//
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.AutoEllipsis = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(3, 149);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(189, 13);
			this.vLabel1.TabIndex = 1;
			this.vLabel1.Text = "Taper ici le &code barres à rechercher ->";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			//
			// vTabPage2
			//
			this.vTabPage2.Location = new System.Drawing.Point(4, 22);
			this.vTabPage2.Name = "vTabPage2";
			this.vTabPage2.Size = new System.Drawing.Size(344, 166);
			this.vTabPage2.TabIndex = 3;
			this.vTabPage2.Text = "Par codes modèles";
			this.vToolTip.SetToolTip(this.vTabPage2, "");
			//
			// vTabPage3
			//
			this.vTabPage3.Location = new System.Drawing.Point(4, 22);
			this.vTabPage3.Name = "vTabPage3";
			this.vTabPage3.Size = new System.Drawing.Size(344, 166);
			this.vTabPage3.TabIndex = 4;
			this.vTabPage3.Text = "Par libellés modèles";
			this.vToolTip.SetToolTip(this.vTabPage3, "");
			//
			// vRetractGroup21
			//
			this.vRetractGroup21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
			this.vRetractGroup21.Location = new System.Drawing.Point(0, 6);
			this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
			this.vRetractGroup21.Name = "vRetractGroup21";
			this.vRetractGroup21.Size = new System.Drawing.Size(683, 168);
			this.vRetractGroup21.TabIndex = 1;
			this.vRetractGroup21.Title = "Stocks et commandes  (Cliquer sur la taille afin de filtrer tous les modèles avec cette même taille)";
			this.vToolTip.SetToolTip(this.vRetractGroup21, "");
			//
			// vRetractGroup21.vPanelContainer
			//
			this.vRetractGroup21.vPanelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
			this.vRetractGroup21.vPanelContainer.Controls.Add(this.bStockCde);
			this.vRetractGroup21.vPanelContainer.Controls.Add(this.bCdeVteStock);
			this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
			this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
			this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(661, 147);
			this.vRetractGroup21.vPanelContainer.TabIndex = 2;
			this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
			this.vRetractGroup21.Expanded += new System.EventHandler(this.vRetractGroup21_Expanded);
			this.vRetractGroup21.Collapsed += new System.EventHandler(this.vRetractGroup21_Collapsed);
			//
			// bStockCde
			//
			this.bStockCde.ActiveGroupeBy = true;
			this.bStockCde.ActiveLecture = false;
			this.bStockCde.AllowDrop = true;
			this.bStockCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.bStockCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.bStockCde.BCreer = null;
			this.bStockCde.BLien = null;
			this.bStockCde.BModifier = null;
			this.bStockCde.BSelect = null;
			this.bStockCde.BSupprimer = null;
			this.bStockCde.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.bStockCde.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.bStockCde.ColorGrille = System.Drawing.Color.LightGray;
			this.bStockCde.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.bStockCde.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.bStockCde.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.bStockCde.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.bStockCde.CreeGT = true;
			this.bStockCde.DesActiveFiltre = true;
			this.bStockCde.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bStockCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.bStockCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.bStockCde.FormatChamp = Listes.ColumnCasing.Entier;
			this.bStockCde.LinkedTabForms = null;
			this.bStockCde.Location = new System.Drawing.Point(0, 0);
			this.bStockCde.Name = "bStockCde";
			this.bStockCde.Quarantaine = false;
			this.bStockCde.SelectNiveauTree = 0;
			this.bStockCde.Size = new System.Drawing.Size(661, 147);
			this.bStockCde.SqlAddColSelect = "a.stock, a.cde, lt.ordre, MIN(l.date_liv) AS date1er, a.no_libtaille";
			this.bStockCde.SqlAddOrder = "a.no_magasin";
			this.bStockCde.SqlAddTable = resources.GetString("bStockCde.SqlAddTable");
			this.bStockCde.SqlAddWhere = "d.qt_cde-d.qt_liv-d.qt_ann > 0 ";
			this.bStockCde.SqlAddWhereAvancer = "";
			this.bStockCde.SqlChampDeReference = "a.no_magasin";
			this.bStockCde.SqlChampGT = "lt.libelle, lt.no_libtaille";
			this.bStockCde.SqlHavingFiltre = "";
			this.bStockCde.SQLLien = "";
			this.bStockCde.SqlNoGT = "lt.no_grille_taille";
			this.bStockCde.SqlOrderGT = "lt.ordre";
			this.bStockCde.SqlPosGT = "lt.ordre";
			this.bStockCde.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
			this.bStockCde.StyleCase.AddRange(new Listes.BStyle[] {
				this.SMagasin1});
			this.bStockCde.SupportLocalization = false;
			this.bStockCde.TabIndex = 0;
			this.bStockCde.TailleHeader = 20;
			this.bStockCde.Tailleligne = 18;
			this.bStockCde.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.bStockCde, "");
			this.bStockCde.TreeColumn = null;
			this.bStockCde.TypeFormSaisie = "";
			this.bStockCde.HeaderClickColumn += new Listes.BListView.PHeaderClickColumn(this.bStockCde_HeaderClickColumn);
			this.bStockCde.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.bStockCde_AvantAddColonneTaille);
			//
			// SMagasin1
			//
			this.SMagasin1.BackColor = System.Drawing.Color.White;
			this.SMagasin1.CadreColor = System.Drawing.Color.Black;
			this.SMagasin1.EcritureStyleDefaut = false;
			this.SMagasin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SMagasin1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.SMagasin1.IconPackImg = null;
			this.SMagasin1.IconSize = 32;
			this.SMagasin1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.SMagasin1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SMagasin1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			//
			// bCdeVteStock
			//
			this.bCdeVteStock.ActiveLecture = false;
			this.bCdeVteStock.AllowDrop = true;
			this.bCdeVteStock.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.bCdeVteStock.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.bCdeVteStock.BCreer = null;
			this.bCdeVteStock.BModifier = null;
			this.bCdeVteStock.BSelect = null;
			this.bCdeVteStock.BSupprimer = null;
			this.bCdeVteStock.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.bCdeVteStock.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.bCdeVteStock.ColorGrille = System.Drawing.Color.LightGray;
			this.bCdeVteStock.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.bCdeVteStock.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.bCdeVteStock.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.bCdeVteStock.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.bCdeVteStock.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bCdeVteStock.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.bCdeVteStock.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.bCdeVteStock.Location = new System.Drawing.Point(0, 0);
			this.bCdeVteStock.Name = "bCdeVteStock";
			this.bCdeVteStock.Quarantaine = false;
			this.bCdeVteStock.SelectNiveauTree = 0;
			this.bCdeVteStock.Size = new System.Drawing.Size(661, 147);
			this.bCdeVteStock.StyleCase.AddRange(new Listes.BStyle[] {
				this.SMagasin1});
			this.bCdeVteStock.TabIndex = 0;
			this.bCdeVteStock.TailleHeader = 20;
			this.bCdeVteStock.Tailleligne = 18;
			this.bCdeVteStock.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.bCdeVteStock, "");
			this.bCdeVteStock.TreeColumn = null;
			this.bCdeVteStock.TypeFormSaisie = "";
			this.bCdeVteStock.UneLigneSur_2 = true;
			this.bCdeVteStock.HeaderClickColumn += new Listes.BListView.PHeaderClickColumn(this.bCdeVteStock_HeaderClickColumn);
			//
			// vSeparator2
			//
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
			this.vSeparator2.Location = new System.Drawing.Point(0, 0);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(682, 6);
			this.vSeparator2.TabIndex = 0;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			//
			// bMagasin
			//
			this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ColForeColor = System.Drawing.Color.Black;
			this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMagasin.IconPackImg = null;
			this.bMagasin.ImageIndex = 0;
			this.bMagasin.ListView = this.bStockCde;
			this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.Text = "Magasin";
			this.bMagasin.VideSiDouble = true;
			this.bMagasin.Width = 70;
			//
			// btype
			//
			this.btype.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btype.ColForeColor = System.Drawing.Color.Black;
			this.btype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btype.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btype.FormatChamp = Listes.ColumnCasing.Taille;
			this.btype.IconPackImg = null;
			this.btype.ImageIndex = 1;
			this.btype.ListView = this.bStockCde;
			this.btype.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.btype.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btype.Text = "Type";
			this.btype.Width = 43;
			//
			// bTotal
			//
			this.bTotal.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotal.ColForeColor = System.Drawing.Color.Black;
			this.bTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bTotal.FormatChamp = Listes.ColumnCasing.Entier;
			this.bTotal.IconPackImg = null;
			this.bTotal.ListView = this.bStockCde;
			this.bTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotal.Text = "Total";
			this.bTotal.Width = 50;
			//
			// vAnnule
			//
			this.vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vAnnule.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vAnnule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vAnnule.IconSize = 32;
			this.vAnnule.Image = null;
			this.vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vAnnule.ImageFromIconPack = "Annuler";
			this.vAnnule.Location = new System.Drawing.Point(619, 388);
			this.vAnnule.MultiLineLabel = true;
			this.vAnnule.Name = "vAnnule";
			this.vAnnule.Size = new System.Drawing.Size(75, 23);
			this.vAnnule.TabIndex = 1;
			this.vAnnule.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vAnnule, "Annule la modification des données et revient aux valeurs précédentes");
			this.vAnnule.UseVisualStyleBackColor = true;
			this.vAnnule.Click += new System.EventHandler(this.vAnnule_Click);
			//
			// vSelect
			//
			this.vSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
			this.vSelect.IconSize = 32;
			this.vSelect.Image = null;
			this.vSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vSelect.ImageFromIconPack = "Ok";
			this.vSelect.Location = new System.Drawing.Point(522, 388);
			this.vSelect.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.vSelect.MultiLineLabel = true;
			this.vSelect.Name = "vSelect";
			this.vSelect.Size = new System.Drawing.Size(91, 23);
			this.vSelect.TabIndex = 2;
			this.vSelect.Text = "Sé&lectionner";
			this.vToolTip.SetToolTip(this.vSelect, "Sélectionne l'élément");
			this.vSelect.UseVisualStyleBackColor = true;
			this.vSelect.Click += new System.EventHandler(this.vSelect_Click);
			//
			// bMagasinBis
			//
			this.bMagasinBis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasinBis.ColForeColor = System.Drawing.Color.Black;
			this.bMagasinBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasinBis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMagasinBis.IconPackImg = null;
			this.bMagasinBis.ImageIndex = 0;
			this.bMagasinBis.ListView = this.bCdeVteStock;
			this.bMagasinBis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMagasinBis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasinBis.Text = "Magasin";
			this.bMagasinBis.VideSiDouble = true;
			this.bMagasinBis.Width = 70;
			//
			// btypeBis
			//
			this.btypeBis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btypeBis.ColForeColor = System.Drawing.Color.Black;
			this.btypeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btypeBis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btypeBis.FormatChamp = Listes.ColumnCasing.Taille;
			this.btypeBis.IconPackImg = null;
			this.btypeBis.ImageIndex = 1;
			this.btypeBis.ListView = this.bCdeVteStock;
			this.btypeBis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.btypeBis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btypeBis.Text = "Type";
			this.btypeBis.Width = 43;
			//
			// bTotalBis
			//
			this.bTotalBis.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bTotalBis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotalBis.ColForeColor = System.Drawing.Color.Black;
			this.bTotalBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotalBis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bTotalBis.FormatChamp = Listes.ColumnCasing.Entier;
			this.bTotalBis.IconPackImg = null;
			this.bTotalBis.ListView = this.bCdeVteStock;
			this.bTotalBis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bTotalBis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotalBis.Text = "Total";
			this.bTotalBis.Width = 50;
			//
			// AideArticle
			//
			this.AcceptButton = this.vSelect;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.vAnnule;
			this.ClientSize = new System.Drawing.Size(706, 423);
			this.Controls.Add(this.vSelect);
			this.Controls.Add(this.vAnnule);
			this.Controls.Add(this.vSplitContainer1);
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "AideArticle";
			this.Text = "Recherche d'un article";
			this.vToolTip.SetToolTip(this, "");
			this.Shown += new System.EventHandler(this.AideArticle_Shown);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vSplitContainer2.Panel1.ResumeLayout(false);
			this.vSplitContainer2.Panel2.ResumeLayout(false);
			this.vSplitContainer2.ResumeLayout(false);
			this.vTabControlModele.ResumeLayout(false);
			this.vTabPage1.ResumeLayout(false);
			this.vPanelModele.ResumeLayout(false);
			this.vPanelModele.PerformLayout();
			this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
			this.vRetractGroup21.ResumeLayout(false);
			this.vRetractGroup21.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}

}
