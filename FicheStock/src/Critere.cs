/*
 * Shows, in a panel that can be docked or floating, the stock and sales per size for the models
 * linked in critmod to the reference value of the parent form's browse list, grouped in a tree by
 * up to four levels. When that browse list becomes visible, ContextControlChanged builds a base
 * SQL filter, and UpdateData adds the store filter and rebuilds browse2 only when the filter text
 * has changed. During a build, browse2_PTransformeGT adds a Stocks row and a Ventes row under each
 * group and sums the values per column into _Stocks and _Ventes. browse2_ApresConstructionListe
 * then turns those sums into a total block at the top, while FillEmptyBranche supplies the tree
 * path of each row. The store picker follows the parent's current store and the static store-list
 * event, and that subscription is dropped when the parent form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using LoadResources;
using InfosReaders;
using LanveTo;
using RenraLix;
using Browse;
using Listes;
using MelnoBex;
using TelleLio;
using GestionBase;
using TemplateRecord;
using ObnoTor;
using MelnoBex.Templates;

namespace FicheStock
{
    internal class Critere : ObnoTor.FormFlottante.TabForm
    {
        /// <summary>
        /// Last WHERE text sent to browse2. UpdateData compares against it to skip identical
        /// rebuilds, and because it starts empty the first non-empty filter always differs.
        /// </summary>
        private string _cacheRef = "";
        /// <summary>
        /// Stays empty until ContextControlChanged sees a Browse inside an FSMere, and while it is
        /// empty UpdateData does nothing.
        /// </summary>
        private string _baseQuery = "";

        private System.ComponentModel.IContainer components;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        public IModele infoModele1;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        internal RenraLix.AvMagasin avMagasin1;
        private LanveTo.AvTreeSorter avTreeSorter1;
        private LanveTo.SorterItem sorterItem1;
        private LanveTo.SorterItem sorterItem2;
        private LanveTo.SorterItem sorterItem3;
        private LanveTo.SorterItem sorterItem4;
        private Browse.Browse browse2;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;

        public Critere()
        {
            InitializeComponent();

            // These labels replace the designer values N1 to N4 and are also used in the "Absence
            // de" text built by FillEmptyBranche.
            sorterItem1.Libelle = Parametre.CurrentUser.Params.Comportement.Niveau1;
            sorterItem2.Libelle = Parametre.CurrentUser.Params.Comportement.Niveau2;
            sorterItem3.Libelle = Parametre.CurrentUser.Params.Comportement.Niveau3;
            sorterItem4.Libelle = Parametre.CurrentUser.Params.Comportement.Niveau4;

            // browse2 calls these two delegates while it builds the list: FillEmptyBranche for
            // each row's tree path, and browse2_PTransformeGT for size-grid rows.
            browse2.TreeFormat = FillEmptyBranche;
            browse2.procGT = browse2_PTransformeGT;

            // Created here, not in InitializeComponent, so vPanel1's height is set from its height
            // plus 4 px.
            infoModele1 = new IModele();
            // The model info panel and the close button are shown only while floating, as set in
            // EventFlotant and EventEncrage.
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = System.Windows.Forms.DockStyle.Top;
            browseColumnHeader1.AddControl(avTreeSorter1);
            // The negative right margin leaves space in the header for the sorter button.
            browseColumnHeader1.MargeColumn = new Rectangle(0, 0, -avTreeSorter1.Width, 0);
            // Places the button once now, because SizeChanged fires only on later resizes.
            Control_SizeChanged(browseColumnHeader1, EventArgs.Empty);
            browseColumnHeader1.Control.SizeChanged += new EventHandler(Control_SizeChanged);
            // Nothing subscribes in design mode, which matches the design-mode guard on the
            // unsubscribe in Form_FormClosed.
            if (!Parametre.Params.DesignMode)
            {
                FSMere.EvModificationDesMagasins += new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
                // Applies FSMere.ListMagasin right away, so the picker does not wait for the first
                // list change.
                FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }

            // The key is built from the runtime type, so a derived panel gets a different key than
            // this class.
            browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();
        }

        /// <summary>
        /// Runs once from the constructor and again whenever the static store-list event is raised.
        /// </summary>
        void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            // All stores are enabled first, then those missing from the event's list are turned
            // off.
            avMagasin1.SetAllMagasinActive();
            foreach (InfosReaders.InfosMagasin magasinInfo in avMagasin1.MagasinsDispo)
            {
                // A store is active only if its NoMagasin is in the event's list, so an empty list
                // leaves every store inactive.
                avMagasin1.SetActivity(magasinInfo, e.ListMagasin.Contains(magasinInfo.NoMagasin));
            }
        }

        /// <summary>
        /// Hooked to the header control's SizeChanged, so the sorter button stays at the right edge
        /// of the header as the column resizes.
        /// </summary>
        private void Control_SizeChanged(object sender, EventArgs e)
        {
            // With TailleHeader 20, the button is 15 px square and sits 4 px from the right edge.
            avTreeSorter1.Size = new Size(browse2.TailleHeader - 5, browse2.TailleHeader - 5);
            avTreeSorter1.Location = new Point(browseColumnHeader1.Width - avTreeSorter1.Width - 4, 1);
        }

        /// <summary>
        /// Both maps are keyed by grid column index (NumCol) and hold sums over every row of one
        /// list build. They are cleared before each build and when the callback sees at most one
        /// item.
        /// </summary>
        private Dictionary<long, long> _Stocks = new Dictionary<long, long>();
        private Dictionary<long, long> _Ventes = new Dictionary<long, long>();

        /// <summary>
        /// Called for each reader row of a size-grid cell. It writes stock and sales into the
        /// group's two child rows and adds them per column into _Stocks and _Ventes for the grand
        /// total.
        /// </summary>
        private void browse2_PTransformeGT(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            // The colours are read from the current theme on each call, so a theme change shows on
            // the next build.
            bStyle1.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
            bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;

            if (items.Count <= 1) // x<=1 est l'item de titre que l'on ne souhaite pas calculer pendant les opérations de fin de grille 
            {
                lock (this)
                {
                    _Stocks.Clear();
                    _Ventes.Clear();
                }
            }

            // With no items there is no group to attach to, so the reader row is ignored.
            if (items.Count > 0)
            {
                BListViewItem itemVentes = null;
                BListViewItem itemStocks = null;
                // The last item is either the current group row or, after the first reader row of
                // that group, its Ventes child.
                BListViewItem groupeItem = items[items.Count - 1];

                // A null Tag marks the last item as a group row, because the Ventes and Stocks
                // rows created here get Tag "". The first reader row of a group therefore adds
                // both children, and later rows reuse them.
                if (groupeItem.data[0].Tag == null)
                {
                    itemVentes = new BListViewItem(groupeItem.data.Length);
                    itemStocks = new BListViewItem(groupeItem.data.Length);
                    itemVentes.Height = groupeItem.Height;
                    itemStocks.Height = groupeItem.Height;
                    // Stocks is added before Ventes, so Ventes ends up last. The else branch
                    // depends on that order by reading Ventes at Count-1 and Stocks at Count-2.
                    items.AddTree(itemStocks, groupeItem);
                    items.AddTree(itemVentes, groupeItem);
                    // The empty Tag makes the next reader row of this group find a non-null Tag on
                    // the Ventes row and take the else branch.
                    itemVentes.data[0].Tag = "";
                    itemStocks.data[0].Tag = "";
                    itemVentes.data[0].Text = LoadPack.Translate("Ventes");
                    itemStocks.data[0].Text = LoadPack.Translate("Stocks");

                    // Apparence 2 marks sales and 3 marks stock. The total rows in
                    // browse2_ApresConstructionListe use the same codes, so both places must stay
                    // in step.
                    itemVentes.data[0].Apparence = 2;
                    itemStocks.data[0].Apparence = 3;
                    // The Total column starts at zero so the running sums below have a base.
                    itemVentes.data[1].Int64 = 0;
                    itemStocks.data[1].Int64 = 0;
                }
                else
                {
                    itemVentes = items[items.Count - 1];
                    itemStocks = items[items.Count - 2];
                }

                // "ordre" is lt.ordre from SqlAddColSelect, the size's position in its grid.
                int NoColCur = Reader.GetOrdinal("ordre");
                // Example: ordre 3 maps to TmpTableColAdd[2].
                long Position = BListView.ConvertEntier(Reader.GetValue(NoColCur)) - 1; // La première colonne est la colonne des libellés

                // A size with no matching column is skipped entirely and is not counted in either
                // total.
                if (TmpTableColAdd[Position] != null)
                {
                    // NumCol is the column's index in the grid, which can differ from Position.
                    // The same index is the key in _Stocks and _Ventes.
                    int NumCol = TmpTableColAdd[Position].Index;

                    // In the query, stock is sum(std+qlv+qrc-qrd-qvt), so it can be negative. For
                    // example, 10+2+0-1-3 gives 8.
                    Int64 stock = Reader.GetInt64(Reader.GetOrdinal("stock"));
                    Int64 vt = Reader.GetInt64(Reader.GetOrdinal("vt"));

                    itemStocks.data[NumCol].Donnee = stock;
                    itemVentes.data[NumCol].Donnee = vt;

                    itemVentes.data[NumCol].Apparence = 2;
                    itemStocks.data[NumCol].Apparence = 3;
                    // Column 1 is the Total column, which keeps a running sum across the row. For
                    // example, sales of 2 and then 5 give 7.
                    itemVentes.data[1].donnee = itemVentes.data[1].Int64 + vt;
                    itemStocks.data[1].donnee = itemStocks.data[1].Int64 + stock;

                    // The same lock is taken wherever these dictionaries are cleared.
                    lock (this)
                    {
                        // Example: two groups with stock 4 and 6 in the same column leave
                        // _Stocks[NumCol] at 10.
                        if (_Stocks.ContainsKey(NumCol))
                            _Stocks[NumCol] += stock;
                        else
                            _Stocks.Add(NumCol, stock);

                        if (_Ventes.ContainsKey(NumCol))
                            _Ventes[NumCol] += vt;
                        else
                            _Ventes.Add(NumCol, vt);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the level values into a tree path that ends at the last non-empty level. Earlier
        /// empty levels get an "Absence de" label. For example, {"A", "", "C", ""} gives {"A",
        /// "Absence de : N2", "C"}. If every level is empty, the result is one branch labelled
        /// ToutesDonnees.
        /// </summary>
        private object[] FillEmptyBranche(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
        {
            // Index of the last non-empty string level, or -1 when none is found. Levels after it
            // are dropped from the path.
            int cn = -1;
            for (int l = 0; l < Champ.Length; l++)
            {
                if (Champ[l] is string)
                {
                    if ((string)Champ[l] != "")
                    {
                        cn = l;
                    }
                }
                else
                {
                    // Non-string values such as DBNull become "" so the ToString calls below can
                    // treat them as absent levels.
                    Champ[l] = "";
                }
            }
            string[] libelles = null;
            string[] references = null;

            // Quarantaine always gets one "0" per returned level, so its length matches libelles
            // in both branches.
            if (cn == -1)
            {
                libelles = new string[1];
                references = new string[1];
                libelles[0] = avTreeSorter1.ToutesDonnees;
                references[0] = "";
                Quarantaine = new string[1];
                Quarantaine[0] = "0";
            }
            else
            {
                libelles = new string[cn + 1];
                references = new string[cn + 1];
                Quarantaine = new string[cn + 1];

                for (int i = 0; i <= cn; i++)
                {
                    Quarantaine[i] = "0";
                    if (i <= cn)
                    {
                        if (Champ[i].ToString() == "")
                        {
                            // Champ[i] is matched to SorterItems[i] by position, so the field
                            // order and the sorter order must stay the same.
                            libelles[i] = "Absence de : " + avTreeSorter1.SorterItems[i].Libelle;
                        }
                        else
                        {
                            libelles[i] = Champ[i].ToString();
                        }
                    }
                    else
                    {
                        libelles[i] = "";
                    }

                    // Each reference is the displayed label, including the "Absence de" text, so
                    // levels with the same text share a reference.
                    references[i] = libelles[i];
                }
            }
            Reftree = references;
            return libelles;
        }

        private void Transfert_Load(object sender, EventArgs e)
        {
            // Keeps the store choice in sync with the parent form's current store, starting now.
            // The static store event is released when that form closes.
            Form theForm = Parent.FindForm();

            if (theForm is FSMere)
            {
                RenraLix.AvMagasin theMag = (theForm as FSMere).CurrentMagasin;
                theMag.DataChanged += new EventHandler(CurrentMagasin_DataChanged);
                // Called once by hand with null args so the picker copies the parent's current
                // store before any change event.
                CurrentMagasin_DataChanged(theMag, null);
                // The closing handler, and with it the unsubscribe from the static event, is
                // attached only when the parent form is an FSMere.
                theForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                // The event is static, so it must be unsubscribed or it keeps this panel
                // reachable. A new delegate with the same target and method removes the handler
                // added in the constructor.
                FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
            }
        }

        void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            // The sender is treated as an AvMagasin, and both its chosen store and its "all
            // stores" flag are copied.
            avMagasin1.SelectedMagasin = (sender as AvMagasin).SelectedMagasin;
            avMagasin1.Checked = (sender as AvMagasin).Checked;
        }

        //Cette méthode est virtuelle et doit figurer dans toutes les class que
        // doivent etre gerer gerer par la classe générique
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Only a Browse that becomes visible inside an FSMere reloads the data. The base class
            // is called in every case.
            if (IsVisible)
            {
                if (ContextControl is Browse.Browse)
                {
                    Form TheParentForm = ContextControl.FindForm();

                    if (TheParentForm is FSMere)
                    {
                        FSMere Mere = TheParentForm as FSMere;
                        Browse.Browse bChoix = ContextControl as Browse.Browse;
                        infoModele1.BrowseRef = ContextControl as Browse.Browse;
                        // Loads the parent's current model into the info panel, and its model name
                        // becomes browse2's caption.
                        infoModele1.ModifInfo(Mere.InfoCurrentModele);
                        browse2.Text = infoModele1.NomDuModele();

                        string noModele = bChoix.ChampDeReference.ToString();
                        // An empty reference becomes "0" so the IN subquery stays valid. Quotes
                        // are doubled because the value is placed inside a SQL literal.
                        if (noModele == "")
                            noModele = "0";

                        // Example: reference 12 gives "... WHERE cm.no_critmod = '12')", and a
                        // value O'X becomes 'O''X'.
                        _baseQuery = string.Format("c.no_modele IN (SELECT cm.no_modele FROM critmod AS cm WHERE cm.no_critmod = '{0}')", noModele.Replace("'", "''"));
                        // The base filter goes to SqlWhereGT unchanged. UpdateData sets
                        // SqlAddWhere, which also carries the store filter.
                        browse2.SqlWhereGT = _baseQuery;
                        // Sorter changes are applied before UpdateData rebuilds the list.
                        avTreeSorter1.ApplyModifications();

                        UpdateData();

                    }
                }
            }
            base.ContextControlChanged(ContextControl, IsVisible);
        }

        /// <summary>
        /// The list is rebuilt only after a model has set _baseQuery and when the filter differs
        /// from the last one applied.
        /// </summary>
        private void UpdateData()
        {
            // Example: base filter X with "all stores" unchecked and Choix 5 gives "X AND
            // a.no_magasin = '5'". With it checked, the result is just X.
            string theNewWhere = _baseQuery;
            if (!avMagasin1.Checked)
            {
                // When "all stores" is unchecked, the list is limited to the chosen store.
                theNewWhere += string.Format(" AND a.no_magasin = '{0}'", ("" + avMagasin1.Choix).Replace("'", "''"));
            }
            // Choosing the same model and store again leaves _cacheRef equal to the new filter, so
            // the list is not rebuilt.
            if (_baseQuery != "" && _cacheRef != theNewWhere)
            {
                browse2.SqlAddWhere = theNewWhere;
                _cacheRef = theNewWhere;
                browse2.GeneListe();
            }
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            // The close button is visible only while the panel floats, as set in
            // Transfert_EventFlotant.
            CloseFlotante();
        }


        private void Transfert_EventEncrage(object sender, EventArgs e)
        {
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        private void Transfert_EventFlotant(object sender, EventArgs e)
        {
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }

        private void avMagasin1_DataChanged(object sender, EventArgs e)
        {
            // Changes made while hidden are picked up by the next ContextControlChanged call.
            if (IsVisible)
            {
                UpdateData();
            }
        }

        /// <summary>
        /// Size columns hold numbers, so their content is right-aligned.
        /// </summary>
        private void browse2_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Clears the totals before each build so a new list starts from zero.
        /// </summary>
        private void browse2_EventAvantGesliste(object sender, EventArgs e)
        {
            lock (this)
            {
                _Stocks.Clear();
                _Ventes.Clear();
            }
        }

        private void browse2_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Example: two groups with their children give 6 items, so the total is added. One
            // group gives 3 items, and Items[0] and Items[1] sit on different levels, so no total
            // is added.
            bool stotal = false;

            // The grand total is added when there are more than three items, or when the first two
            // items are on the same level. A single group with its two children has no total,
            // since it would only repeat the group.
            if (browse2.Items.Count > 3)
            {
                stotal = true;

            }
            else if (browse2.Items.Count >= 2)
            {
                if (browse2.Items[0].NiveauAbs == browse2.Items[1].NiveauAbs)
                {
                    stotal = true;
                }
            }

            if (stotal)
            {
                // New rows take their width from Items[0], which exists here because stotal is set
                // only when Count is 2 or more.
                BListViewItem NewItemVentes = new BListViewItem(browse2.Items[0].data.Length);
                BListViewItem NewItemStocks = new BListViewItem(browse2.Items[0].data.Length);
                BListViewItem NewItemTotal = new BListViewItem(browse2.Items[0].data.Length);

                Int64 tstock = 0;
                foreach (KeyValuePair<long, long> t in _Stocks)
                {
                    tstock += t.Value;
                    // Keys are column indexes taken from NumCol. They must be lower than the row
                    // width, which comes from Items[0].
                    NewItemStocks.data[t.Key].donnee = t.Value;
                    NewItemStocks.data[t.Key].Apparence = 3;
                }
                // The Total column of the stock row holds the sum across columns, so 4 and 6 give
                // 10.
                NewItemStocks.data[1].donnee = tstock;

                Int64 tventes = 0;
                foreach (KeyValuePair<long, long> t in _Ventes)
                {
                    tventes += t.Value;
                    NewItemVentes.data[t.Key].donnee = t.Value;
                    NewItemVentes.data[t.Key].Apparence = 2;
                }

                NewItemVentes.data[1].donnee = tventes;

                // The total row is the root, with Stocks added before Ventes, the same order as
                // the per-group rows.
                BListViewItemCollection al = new BListViewItemCollection();
                al.AddTree(NewItemTotal, null, true);
                al.AddTree(NewItemStocks, NewItemTotal);
                al.AddTree(NewItemVentes, NewItemTotal);
                // The total block is inserted at index 0, so it shows above all groups. Its labels
                // are set after insertion, as in the per-group rows.
                browse2.Items.InsertRangeTree(al, null, 0, true);

                NewItemVentes.data[0].Text = LoadPack.Translate("Ventes");
                NewItemStocks.data[0].Text = LoadPack.Translate("Stocks");
                // The title row's label goes into column 0 through donnee, not Text.
                NewItemTotal.data[0].donnee = LoadPack.Translate("Totalisation des critères");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Critere));
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browse2 = new Browse.Browse();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.vPanel1 = new MelnoBex.VPanel();
            this.avTreeSorter1 = new LanveTo.AvTreeSorter();
            this.sorterItem1 = new LanveTo.SorterItem();
            this.sorterItem2 = new LanveTo.SorterItem();
            this.sorterItem3 = new LanveTo.SorterItem();
            this.sorterItem4 = new LanveTo.SorterItem();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.avMagasin1 = new RenraLix.AvMagasin();
            this.vPanel1.SuspendLayout();
            this.vPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "n1.libelle, n2.libelle, n3.libelle, n4.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse2;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Critères";
            this.browseColumnHeader1.Width = 150;
            // 
            // browse2
            // 
            this.browse2.ActiveGroupeBy = true;
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.browseColumnHeader1;
            oRecherche1.OrdreCroissant = true;
            this.browse2.ColonnesRecherche.Add(oRecherche1);
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse2.CreeGT = true;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.Quarantaine = false;
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(545, 66);
            this.browse2.SqlAddColSelect = "sum(a.std+a.qlv+a.qrc-a.qrd-a.qvt) AS stock,sum(a.qvt) AS vt,lt.ordre";
            this.browse2.SqlAddTable = resources.GetString("browse2.SqlAddTable");
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampGT = "lt.libelle";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SqlNoGT = "lt.no_grille_taille";
            this.browse2.SqlOrderGT = "lt.ordre";
            this.browse2.SqlPosGT = "lt.ordre";
            this.browse2.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 4;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.browse2.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = this.browseColumnHeader1;
            this.browse2.TypeFormSaisie = "";
            this.browse2.EventAvantGesliste += new System.EventHandler(this.browse2_EventAvantGesliste);
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browse2_AvantAddColonneTaille);
            this.browse2.ApresConstructionListe += new Listes.EventBrowse(this.browse2_ApresConstructionListe);
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "\'0\'";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Decimal3;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse2;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Total";
            this.browseColumnHeader2.Width = 60;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.EcritureStyleDefaut = false;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.Color.Tomato;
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
            this.bStyle2.ForeColor = System.Drawing.Color.Red;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.avTreeSorter1);
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(545, 37);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // avTreeSorter1
            // 
            this.avTreeSorter1.BackColor = System.Drawing.SystemColors.Control;
            this.avTreeSorter1.Browse = this.browse2;
            this.avTreeSorter1.Column = this.browseColumnHeader1;
            this.avTreeSorter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avTreeSorter1.Location = new System.Drawing.Point(3, 3);
            this.avTreeSorter1.Name = "avTreeSorter1";
            this.avTreeSorter1.Size = new System.Drawing.Size(21, 21);
            this.avTreeSorter1.SorterItems.Add(this.sorterItem1);
            this.avTreeSorter1.SorterItems.Add(this.sorterItem2);
            this.avTreeSorter1.SorterItems.Add(this.sorterItem3);
            this.avTreeSorter1.SorterItems.Add(this.sorterItem4);
            this.avTreeSorter1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avTreeSorter1, "");
            this.avTreeSorter1.ToutesDonnees = "Total des critères";
            // 
            // sorterItem1
            // 
            this.sorterItem1.Field = "n1.libelle";
            this.sorterItem1.Libelle = "N1";
            this.sorterItem1.NoRef = "n1.no_niveau1";
            // 
            // sorterItem2
            // 
            this.sorterItem2.Field = "n2.libelle";
            this.sorterItem2.Libelle = "N2";
            this.sorterItem2.NoRef = "n2.no_niveau2";
            // 
            // sorterItem3
            // 
            this.sorterItem3.Field = "n3.libelle";
            this.sorterItem3.Libelle = "N3";
            this.sorterItem3.NoRef = "n3.no_niveau3";
            // 
            // sorterItem4
            // 
            this.sorterItem4.Field = "n4.libelle";
            this.sorterItem4.Libelle = "N4";
            this.sorterItem4.NoRef = "n4.no_niveau4";
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.browse2);
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Controls.Add(this.avMagasin1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 37);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(545, 96);
            this.vPanel2.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(470, 72);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.UseVisualStyleBackColor = false;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // avMagasin1
            // 
            this.avMagasin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin1.Checked = true;
            this.avMagasin1.Intitule = "T&ous les magasins";
            this.avMagasin1.Location = new System.Drawing.Point(0, 75);
            this.avMagasin1.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasin1.Name = "avMagasin1";
            this.avMagasin1.Size = new System.Drawing.Size(347, 24);
            this.avMagasin1.TabIndex = 1;
            this.avMagasin1.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasin1, "");
            this.avMagasin1.DataChanged += new System.EventHandler(this.avMagasin1_DataChanged);
            // 
            // Critere
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(624, 300);
            this.FormSize = new System.Drawing.Size(624, 300);
            this.FormWidth = 624;
            this.Name = "Critere";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(545, 133);
            this.Titre = "Critères";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Transfert_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventEncrage);
            this.vPanel1.ResumeLayout(false);
            this.vPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
