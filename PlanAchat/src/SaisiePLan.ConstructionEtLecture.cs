/*
 * Shows one purchase plan, found by its number, and lets the user filter its detail rows through a
 * set of browse lists. On load, a background Traitment reads the plan header (detail level, entry
 * level, filter XML) into _Gestionliste. It then calls _CalculTotal, which relies on that entry
 * level to build its grouped totals, before the completion handler fills the grids and lays out
 * the panels. Each selection change in the lists builds SQL filters and starts another Traitment
 * with several queries. Its completion handler reads a fixed array by position: data list, two
 * info lists, a per-size graph dictionary, a quantity, a price and a value that sets _Create.
 */
using System;
using System.Windows.Forms;
using ObnoTor;
using LienSGBDM;
using Listes;
using RepCommon;
using RepGestionSQL;
using Parametre;
using Browse;
using logger;
using VReport.Graphs;
using VReport.Graphs.TypeDonnees;
using System.Collections.Generic;
using JaldaNex;
using GraphStat;
using DesignProgress;
using TemplateObjet;

namespace PlanAchat
{
    public partial class SaisiePLan : VForm
    {
        #region Variable
        /// <summary>
        /// Plan number used in every WHERE dp.no_entplan / e.no_entplan clause, always passed
        /// through _ProtegeSql; it must be set by the constructor or the property before Load runs,
        /// because Load reads it only once.
        /// </summary>
        string _No_EntPlan = "";
        /// <summary>
        /// Groups the browse lists, holds the detail and entry levels and the filter XML read from
        /// the header, and raises the selection events handled below.
        /// </summary>
        GestionDesListe _Gestionliste = new GestionDesListe();
        #endregion

        #region Constructeur
        /// <summary>
        /// Registers thirteen lists, hooks their events, binds each column to a header format and
        /// SQL alias, and adds a numeric input control to both data lists. It disables vBAuto when
        /// the user has neither the read nor the write right.
        /// </summary>
        public SaisiePLan()
        {
            InitializeComponent();
            _Gestionliste.Add(bRayon);
            _Gestionliste.Add(bFamille);
            _Gestionliste.Add(bRfs);
            _Gestionliste.Add(bMagasin);
            _Gestionliste.Add(bMarque);
            _Gestionliste.Add(bCat1);
            _Gestionliste.Add(bCat2);
            _Gestionliste.Add(bCat3);
            _Gestionliste.Add(bCat4);
            _Gestionliste.Add(bN1);
            _Gestionliste.Add(bN2);
            _Gestionliste.Add(bN3);
            _Gestionliste.Add(bN4);
            _Gestionliste.EvChangeSelection += _Gestionliste_EvChangeSelection;
            _Gestionliste.EvAvantChangeSelection += _Gestionliste_EvAvantChangeSelection;
            _Gestionliste.Enter += _Gestionliste_Enter;
            _Gestionliste.Leave += _Gestionliste_Leave;
            AutoFormat.ForceFormat(cRfs, Browse.FormatHeaderType.Sous_famille, new string[] { "sf" });
            AutoFormat.ForceFormat(cFamille, Browse.FormatHeaderType.Famille, new string[] { "f" });
            AutoFormat.ForceFormat(cRayon, Browse.FormatHeaderType.Rayon, new string[] { "r" });
            AutoFormat.ForceFormat(cMarque, Browse.FormatHeaderType.Fournisseur, new string[] { "ma" });
            // The store column takes two aliases, "mag" and "soc"; every other column takes
            // exactly one.
            AutoFormat.ForceFormat(cMagasin, Browse.FormatHeaderType.Magasin, new string[] { "mag", "soc" });
            AutoFormat.ForceFormat(cCat1, Browse.FormatHeaderType.Categorie1, new string[] { "c1" });
            AutoFormat.ForceFormat(cCat2, Browse.FormatHeaderType.Categorie2, new string[] { "c2" });
            AutoFormat.ForceFormat(cCat3, Browse.FormatHeaderType.Categorie3, new string[] { "c3" });
            AutoFormat.ForceFormat(cCat4, Browse.FormatHeaderType.Categorie4, new string[] { "c4" });
            AutoFormat.ForceFormat(cN1, Browse.FormatHeaderType.Niveau1, new string[] { "n1" });
            AutoFormat.ForceFormat(cN2, Browse.FormatHeaderType.Niveau2, new string[] { "n2" });
            AutoFormat.ForceFormat(cN3, Browse.FormatHeaderType.Niveau3, new string[] { "n3" });
            AutoFormat.ForceFormat(cN4, Browse.FormatHeaderType.Niveau4, new string[] { "n4" });
            AvRControlNumeriqueString RB = new AvRControlNumeriqueString();
            bListDonnee.ControlSaisies.Add(RB);
            AvRControlNumeriqueString RBT = new AvRControlNumeriqueString();
            bListDonneeT.ControlSaisies.Add(RBT);
            // Either right is enough; the same test is repeated on each selection change to decide
            // whether entry is allowed.
            bool droit = SGBDM.Replicateur.CurrentRights[CSTRights.PLanAchat_read] || SGBDM.Replicateur.CurrentRights[CSTRights.PLanAchat_write];
            if (!droit) vBAuto.Enabled = false;
        }

        /// <summary>
        /// Chained to this() so all list setup is done before the plan number is stored.
        /// </summary>
        public SaisiePLan(string No_EntPlan) : this()
        {
            this._No_EntPlan = No_EntPlan;
        }

        #endregion

        #region Mapping
        public string No_EntPlan
        {
            get { return _No_EntPlan; }
            set { _No_EntPlan = value; }
        }
        #endregion

        #region Methode
        /// <summary>
        /// Does nothing in design mode; otherwise it resizes the info lists and colours the three
        /// style labels with the theme alert colours (3, 3 and 1).
        /// </summary>
        public override void UpdateIU()
        {
            if (Params.DesignMode)
                return;
            base.UpdateIU();
            _CalCulTailleBrowse();
            bStyle3.ForeColor = CurrentUser.Params.Theme.ParamsCouleurAlert3Html;
            bStyle4.ForeColor = CurrentUser.Params.Theme.ParamsCouleurAlert3Html;
            bStyle5.ForeColor = CurrentUser.Params.Theme.ParamsCouleurAlert1Html;

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. l'été becomes
        /// l''été.
        /// </summary>
        private static string _ProtegeSql(object Valeur)
        {
            return Convert.ToString(Valeur).Replace("'", "''");
        }
        #endregion

        #region Event
        /// <summary>
        /// Sizes the info lists first, then reads the data on a background Traitment; the procedure
        /// runs the queries and the completion handler applies the results to the form.
        /// </summary>
        private void SaisiePLan_Load(object sender, EventArgs e)
        {
            _CalCulTailleBrowse();
            Traitment t = new Traitment();
            t.TraitmentProc += lecteurInfo_TraitmentProc;
            t.TraitmentComplete += readerent_TraitmentComplete;
            t.BeginExecute(this);
        }

        /// <summary>
        /// The header read must come first: readerent_DatasReady sets NiveauSaisie, and
        /// _CalculTotal needs it to build its GROUP BY. With ThrowErrors set, a failure reaches the
        /// completion handler as Error, which closes the form.
        /// </summary>
        private void lecteurInfo_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLReader t = new SQLReader(string.Format("SELECT e.niveaudetail, e.niveausaisie, e.filtrexml FROM entplan AS e WHERE e.no_entplan = '{0}'", _ProtegeSql(this._No_EntPlan)));
            t.ThrowErrors = true;
            t.DatasReady += readerent_DatasReady;
            t.Execute(Source);
            _CalculTotal(Source);
        }

        /// <summary>
        /// Runs the entry-total query, then the plan-row query, and returns three collections. With
        /// an entry level, the inner query keeps MAX(qtesai) and MAX(pasai) per combination of
        /// entry columns, and the outer query sums them. Two detail rows of one combination, each
        /// with qtesai 5, therefore add 5, not 10.
        /// </summary>
        private void _CalculTotal(Traitment Source)
        {
            string Jointure = "";
            string Lecture2 = "";
            if (_Gestionliste.NiveauSaisie != 0)
            {
                List<string> Sel = new List<string>();
                // Each non-zero flag present in NiveauSaisie adds one dp column through
                // TagNInterne; two flags give two columns.
                foreach (ElementDeSaisie s in Enum.GetValues(typeof(ElementDeSaisie)))
                {
                    if (s != 0 && (_Gestionliste.NiveauSaisie & s) != 0)
                        Sel.Add(string.Format("dp.{0}", TagNInterne.Return(_Gestionliste.NiveauSaisie & s)));
                }
                // The same column list is used as extra select columns and as the GROUP BY key, so
                // the grouping and the MAX values match.
                Jointure = ", " + StringSQL.GenerationIN(Sel);
                Lecture2 = " GROUP BY " + StringSQL.GenerationIN(Sel);
            }
            SQLReader t = new SQLReader(string.Format("SELECT SUM(dp.qtesai), SUM(dp.pasai) FROM (SELECT MAX(dp.qtesai) AS qtesai, MAX(dp.pasai) AS pasai {1} FROM detplan AS dp WHERE dp.no_entplan = '{0}'{2}) AS dp",
                _ProtegeSql(this._No_EntPlan), Jointure, Lecture2));
            Listes.BListViewItemCollection GrilleLibtaille; Listes.BListViewItemCollection EnteteLibtitre; Listes.BListViewItemCollection EnteteFourni;
            // Builds the empty grid, title and supplier collections that the plan-row reader
            // fills.
            _FormeListe(out GrilleLibtaille, out EnteteLibtitre, out EnteteFourni);
            string Sql = string.Format("{0} FROM detplan AS dp WHERE dp.no_entplan = '{1}'", _Lecture, _ProtegeSql(this._No_EntPlan));
            t.DatasTraitment += readsaisie_DatasTraitment;
            t.ThrowErrors = true;
            // The totals are read before the plan rows so SQty and SPrv can be handed to
            // readPlan_DatasTraitment as context.
            t.Execute(Source);
            // These stay 0 when the totals reader returned nothing.
            int SQty = 0;
            decimal SPrv = 0;
            if (t.ContextReturnData != null)
            {
                // The first sum is read as int and the second as decimal.
                SQty = (int)((object[])t.ContextReturnDatas)[0];
                SPrv = (decimal)((object[])t.ContextReturnDatas)[1];
            }
            SQLReader t2 = new SQLReader(Sql);
            t2.ThrowErrors = true;
            t2.DatasTraitment += readPlan_DatasTraitment;
            // The context array carries the three collections plus both totals, in this order.
            t2.Execute(Source, new object[] { GrilleLibtaille, EnteteLibtitre, EnteteFourni, SQty, SPrv });
            // The order grid, title, supplier matches indices 0, 1 and 2 read in
            // readerent_TraitmentComplete.
            Source.ContextReturnData = new object[] { GrilleLibtaille, EnteteLibtitre, EnteteFourni };
        }

        /// <summary>
        /// On success it installs the three collections and shows, sizes, filters and generates the
        /// browse lists. On error it closes the form; ForceVisible runs in both cases.
        /// </summary>
        private void readerent_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Recupération des données.
            if (Error == null)
            {
                bListDonneeT.Items.Clear();
                bListDonneeT.Items = (Listes.BListViewItemCollection)((object[])Source.ContextReturnDatas)[0];
                bListInfo1.Items = (Listes.BListViewItemCollection)((object[])Source.ContextReturnDatas)[1];
                bListInfo2.Items = (Listes.BListViewItemCollection)((object[])Source.ContextReturnDatas)[2];
                // ApplicationFiltre uses the FiltreXml stored by readerent_DatasReady, so it must
                // follow the header read.
                _Gestionliste.Visible();
                _Gestionliste.DefTaille(vSplitContainer1.Panel1.Height);
                _Gestionliste.ApplicationFiltre();
                _Gestionliste.GeneListe();
                // The size panel is shown only when the detail level includes the Taille flag.
                if ((_Gestionliste.NiveauDetail & ElementDeSaisie.Taille) == ElementDeSaisie.Taille)
                    vSplitContainer3.Panel2Collapsed = false;
                else
                    vSplitContainer3.Panel2Collapsed = true;
                // A detail level of 0 hides both list panels, leaving only the totals list.
                if (_Gestionliste.NiveauDetail == 0)
                {
                    vSplitContainer1.Panel1Collapsed = true;
                    vSplitContainer4.Panel1Collapsed = true;
                }
                else
                {
                    vSplitContainer1.Panel1Collapsed = false;
                    vSplitContainer4.Panel1Collapsed = false;
                }
            }
            else
                Close();

            base.ForceVisible();
        }

        /// <summary>
        /// A missing header row throws, which fails the Traitment and makes the completion handler
        /// close the form.
        /// </summary>
        private void readerent_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
            {
                throw new UEG_Exception(16777310);
            }
            _Gestionliste.NiveauDetail = (ElementDeSaisie)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("niveaudetail"));
            _Gestionliste.NiveauSaisie = (ElementDeSaisie)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("niveausaisie"));
            _Gestionliste.FiltreXml = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("filtrexml"));
        }

        /// <summary>
        /// Each info list gets header height plus one row plus 6, plus the scrollbar height when
        /// one is shown. The splitter sits 1 below their sum: header 20 and row 18 give 44 per
        /// list, so the splitter is at 89.
        /// </summary>
        private void _CalCulTailleBrowse()
        {
            // Suspending layout applies the height and splitter changes together.
            SuspendLayout();
            int iHeightB1 = bListInfo1.TailleHeader + bListInfo1.Tailleligne + 6;
            if (bListInfo1.IsHScrollVisible())
                iHeightB1 += bListInfo1.HauteurScrollBarH;
            bListInfo1.Height = iHeightB1;
            int iHeightB2 = bListInfo2.TailleHeader + bListInfo2.Tailleligne + 6;
            if (bListInfo2.IsHScrollVisible())
                iHeightB2 += bListInfo1.HauteurScrollBarH;
            bListInfo2.Height = iHeightB2;
            vSplitContainer2.SplitterDistance = (int)(iHeightB1 + iHeightB2 + 1);
            ResumeLayout();
        }

        /// <summary>
        /// Showing or hiding a horizontal scrollbar changes the needed height, so the sizes are
        /// recomputed.
        /// </summary>
        private void bListInfo1_ChangeVisibleHScrollbar(object sender, EventArgs e)
        {
            _CalCulTailleBrowse();
        }

        private void bListInfo2_ChangeVisibleHScrollbar(object sender, EventArgs e)
        {
            _CalCulTailleBrowse();
        }

        /// <summary>
        /// Keeps the browse lists fitted to the panel height.
        /// </summary>
        private void vSplitContainer1_Panel1_Resize(object sender, EventArgs e)
        {
            _Gestionliste.DefTaille(vSplitContainer1.Panel1.Height);
        }
        #region Sauvegarde et lecture des xml
        /// <summary>
        /// Restores the browse list state saved under NomDeSauveGarde; the handler below saves it
        /// before the XML is written.
        /// </summary>
        private void SaisiePLan_ApresLectureXml(object sender, EventArgs e)
        {
            _Gestionliste.Lecture(NomDeSauveGarde);
        }
        private void SaisiePLan_AvantSauvegardXml(object sender, EventArgs e)
        {
            _Gestionliste.Sauvegarde(NomDeSauveGarde);
        }
        #endregion
        /// <summary>
        /// Builds filters from each visible list with a valid selection that is not on its total. A
        /// multi-selection adds an IN clause; a single selection adds an equality. Filters on
        /// entry-level lists are also copied into sSqlS. A multi-selection on an entry-level list
        /// sets bIgnore, and a single sub-family selection prepares the size-label query.
        /// </summary>
        private void _Gestionliste_EvChangeSelection(object sender, EventArgs e)
        {
            ElementDeSaisie iRess = 0;
            string sSqlTaille = "";
            string sSql = "";
            string sSqlS = "";
            bool bIgnore = false;
            foreach (BrowseRetract BR in _Gestionliste.Liste)
            {
                if (BR.Visible && (BR.SelectValide()) && (!BR.TotalList))
                {
                    iRess |= BR.ElementDeSaisie;
                    // The column name is taken after the dot of SqlChampDeReference: "a.col" gives
                    // "col" in sT[1].
                    string[] sT = BR.SqlChampDeReference.Split('.');
                    if (BR.GetMultiSelect().Count > 1)
                    {
                        string sNointerSel = StringSQL.GenerationIN(BR.GetSelectedNoInterne());
                        sSql += string.Format(" AND dp.{0} IN({1})", sT[1], sNointerSel);
                        if ((_Gestionliste.NiveauSaisie & BR.ElementDeSaisie) == BR.ElementDeSaisie)
                        {
                            bIgnore = true;
                            sSqlS += string.Format(" AND dp.{0} IN({1})", sT[1], sNointerSel);
                        }
                    }
                    else
                    {
                        sSql += string.Format(" AND dp.{0} = '{1}'", sT[1], _ProtegeSql(BR.ChampDeReference));
                        if ((_Gestionliste.NiveauSaisie & BR.ElementDeSaisie) == BR.ElementDeSaisie)
                        {
                            sSqlS += string.Format(" AND dp.{0} = '{1}'", sT[1], _ProtegeSql(BR.ChampDeReference));
                        }
                        if (BR.ElementDeSaisie == ElementDeSaisie.Sous_famille)
                        {
                            // Lists the size labels of the selected sub-family's size grid in
                            // display order.
                            sSqlTaille = string.Format("SELECT lt.libelle, lt.ordre FROM libtaille AS lt LEFT JOIN sous_famille AS sf ON(lt.no_grille_taille = sf.no_grille_taille) WHERE sf.no_sous_famille = '{0}' ORDER BY lt.ordre", _ProtegeSql(BR.ChampDeReference));
                        }
                    }
                }

            }
            bool droit = SGBDM.Replicateur.CurrentRights[CSTRights.PLanAchat_read] || SGBDM.Replicateur.CurrentRights[CSTRights.PLanAchat_write];

            // Entry is allowed only when the selected flags equal the entry level exactly, no
            // entry-level list has several items selected and the user has a right. With entry
            // level Rayon|Famille, selecting only Rayon turns entry off.
            _ActiveSaisie = (iRess == _Gestionliste.NiveauSaisie) && (!bIgnore) && droit;
            // Both saved and current values restart at 0 until the new results arrive.
            _SavPA = _PA = 0;
            _SavQte = _Qte = 0;
            // With no detail level, input goes to the totals list and the previous/next buttons
            // stay off.
            if (_Gestionliste.NiveauDetail == 0)
            {
                bListDonneeT.SaisieBox = _ActiveSaisie;
                vSuivant.Enabled = false;
                vPrecedent.Enabled = false;
            }
            else
            {
                bListDonnee.SaisieBox = _ActiveSaisie;
                vSuivant.Enabled = _ActiveSaisie;
                vPrecedent.Enabled = _ActiveSaisie;
            }
            // True when a selected flag lies outside the entry level. With entry level Rayon,
            // selecting Rayon and Famille gives Rayon|Famille ≠ Rayon, so the completion handler
            // removes two rows from the data list.
            _SousSaisie = !((iRess | _Gestionliste.NiveauSaisie) == _Gestionliste.NiveauSaisie);
            // Totals over the filtered rows; the two constant 0 columns keep later columns in
            // fixed positions, and Count(*) comes last.
            string Sql1 = "SELECT SUM(dp.qtestodeb), SUM(dp.pastodeb), SUM(dp.qtestofin), SUM(dp.pastofin), SUM(dp.qtecde), SUM(dp.pacde), SUM(dp.qtevte), SUM(dp.pavte), SUM(dp.qtevts), SUM(dp.pavts), 0, 0, SUM(dp.qteencours), SUM(dp.paencours), SUM(dp.qterestcde), SUM(dp.parestcde), SUM(dp.ca), SUM(dp.remise), SUM(dp.solde), Count(*) "
                + "FROM detplan AS dp "
                       + string.Format("WHERE dp.no_entplan = '{0}'{1}", _ProtegeSql(_No_EntPlan), sSql);
            // Same sums split by size order through libtaille, grouped and sorted by lt.ordre, for
            // the per-size graph.
            string Sql = "SELECT SUM(dp.qtestodeb), SUM(dp.pastodeb), SUM(dp.qtestofin), SUM(dp.pastofin), SUM(dp.qtecde), SUM(dp.pacde), SUM(dp.qtevte), SUM(dp.pavte), SUM(dp.qtevts), SUM(dp.pavts), 0, 0, SUM(dp.qteencours), SUM(dp.paencours), SUM(dp.qterestcde), SUM(dp.parestcde), SUM(dp.ca), SUM(dp.remise), SUM(dp.solde), Count(*) , lt.ordre "
                + "FROM detplan AS dp "
                       + "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = dp.no_libtaille)"
                       + string.Format("WHERE dp.no_entplan = '{0}'{1} GROUP BY lt.ordre ORDER BY lt.ordre", _ProtegeSql(_No_EntPlan), sSql);
            // Same entry-column grouping as in _CalculTotal, rebuilt for the current selection.
            string Jointure = "";
            string Lecture2 = "";
            if (_Gestionliste.NiveauSaisie != 0)
            {
                List<string> Sel = new List<string>();
                foreach (ElementDeSaisie s in Enum.GetValues(typeof(ElementDeSaisie)))
                {
                    if (s != 0 && (_Gestionliste.NiveauSaisie & s) != 0)
                        Sel.Add(string.Format("dp.{0}", TagNInterne.Return(_Gestionliste.NiveauSaisie & s)));
                }
                Jointure = ", " + StringSQL.GenerationIN(Sel);
                Lecture2 = " GROUP BY " + StringSQL.GenerationIN(Sel);
            }

            // Each piece starts with " AND " (5 characters), so Substring(5) turns the first one
            // into the WHERE condition of the outer query.
            if (sSqlS.Length > 0)
                sSqlS = "WHERE " + sSqlS.Substring(5);

            // {0} is the plan number, {1} the outer WHERE on the grouped entry columns, {2} the
            // extra columns and {3} the GROUP BY.
            string sql = string.Format("SELECT SUM(dp.qtesai), SUM(dp.pasai) FROM (SELECT MAX(dp.qtesai) AS qtesai, MAX(dp.pasai) AS pasai {2} FROM detplan AS dp WHERE dp.no_entplan = '{0}'{3}) AS dp {1}",
                _ProtegeSql(this._No_EntPlan), sSqlS, Jointure, Lecture2);
            Traitment t = new Traitment();
            t.TraitmentProc += RechercheDonnee_TraitmentProc;
            t.TraitmentComplete += RechercheDonnee_TraitmentComplete;
            // The fourth argument asks for the per-size graph only when the detail level includes
            // Taille and a single sub-family is selected.
            t.BeginExecute(this, Sql1, sSqlTaille, Sql, ((int)_Gestionliste.NiveauDetail & (int)ElementDeSaisie.Taille) == (int)ElementDeSaisie.Taille && sSqlTaille != "", sql);
        }

        /// <summary>
        /// Reads the result array by position: 0 is the data list, 1 and 2 the info lists, 3 the
        /// graph dictionary or null, 4 the quantity, 5 the price, and 6 sets _Create. Nothing is
        /// done when Error is set.
        /// </summary>
        private void RechercheDonnee_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Recupération des données.
            if (Error == null)
            {
                bListDonnee.Items.Clear();
                bListDonnee.Items = (Listes.BListViewItemCollection)((object[])Source.ContextReturnDatas)[0];
                if (_SousSaisie)
                {
                    // Removing index 7 twice drops the rows at positions 7 and 8, because the
                    // second call sees the shifted list.
                    bListDonnee.Items.RemoveAt(7);
                    bListDonnee.Items.RemoveAt(7);
                }
                bListInfo1.Items = (Listes.BListViewItemCollection)((object[])Source.ContextReturnDatas)[1];
                bListInfo2.Items = (Listes.BListViewItemCollection)((object[])Source.ContextReturnDatas)[2];
                Dictionary<int, DonneesPlan> Graph = (Dictionary<int, DonneesPlan>)((object[])Source.ContextReturnDatas)[3];
                if (Graph != null)
                {
                    // EndGraph is in finally so the graph leaves its update mode even if filling
                    // the series throws.
                    statGraph1.BeginGraph();
                    try
                    {
                        statGraph1.Stat.Clear();
                        Serie SStDeb = new Serie(LoadResources.LoadPack.Translate("Stock début"), "n", TypeGraphSerie.Histogramme);
                        Serie SCde = new Serie(LoadResources.LoadPack.Translate("Commandes"), "n", TypeGraphSerie.Histogramme);
                        Serie SVte = new Serie(LoadResources.LoadPack.Translate("Ventes totales"), "n", TypeGraphSerie.Histogramme);
                        Serie SVts = new Serie(LoadResources.LoadPack.Translate("Ventes soldées"), "n", TypeGraphSerie.Histogramme);
                        Serie SMvt = new Serie(LoadResources.LoadPack.Translate("Reçus + Transférés"), "n", TypeGraphSerie.Histogramme);
                        Serie SStFin = new Serie(LoadResources.LoadPack.Translate("Stock fin"), "n", TypeGraphSerie.Histogramme);
                        Serie SReliquat = new Serie(LoadResources.LoadPack.Translate("Reliquat de commandes"), "n", TypeGraphSerie.Histogramme);
                        Serie SReaMvt = new Serie(LoadResources.LoadPack.Translate("Reçus + Transférés réalisés"), "n", TypeGraphSerie.Histogramme);
                        int iSer = 0;
                        // Entries with an empty size label are skipped, and every label is
                        // upper-cased so the series share the same categories.
                        foreach (int i in Graph.Keys)
                        {
                            DonneesPlan ent = Graph[i];
                            if (ent.Taille.Length > 0)
                            {
                                SVte.Add(ent.Taille.ToUpper(), ent.Vte);
                                SStFin.Add(ent.Taille.ToUpper(), ent.StockFin);
                                SStDeb.Add(ent.Taille.ToUpper(), ent.StockDeb);
                                SCde.Add(ent.Taille.ToUpper(), ent.Cde);
                                // Received plus transferred is derived as stock at end + sales −
                                // stock at start. For example, 10 + 15 − 20 gives 5.
                                SMvt.Add(ent.Taille.ToUpper(), ent.StockFin + ent.Vte - ent.StockDeb);
                                SVts.Add(ent.Taille.ToUpper(), ent.Vts);
                                SReliquat.Add(ent.Taille.ToUpper(), ent.QteRestCde);
                                SReaMvt.Add(ent.Taille.ToUpper(), ent.StockEncours);
                                iSer++;
                            }
                        }
                        // All eight series go under the same "Quantité" group, in the order added
                        // here.
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SStDeb);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SCde);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SMvt);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SVte);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SVts);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SStFin);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SReliquat);
                        statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), SReaMvt);
                    }
                    finally
                    {
                        statGraph1.EndGraph();
                    }
                }
                // The saved and current quantity and price start equal.
                _SavQte = (int)((object[])Source.ContextReturnDatas)[4];
                _Qte = _SavQte;
                _SavPA = (decimal)((object[])Source.ContextReturnDatas)[5];
                _PA = _SavPA;
                // _Create is true when the value at index 6 is 0.
                _Create = (int)((object[])Source.ContextReturnDatas)[6] == 0;
                _ReActive();
            }
        }

        /// <summary>
        /// Acts only when this form is the active one. It picks the totals list when the entry
        /// level is 0 and the detail list otherwise, cancels any edit, selects row 7, gives it
        /// focus and starts editing the first cell.
        /// </summary>
        private void _ReActive()
        {
            if (this == Form.ActiveForm)
            {
                if (this._Gestionliste.NiveauSaisie == 0)
                {
                    bListDonneeT.AnnuleSaisie();
                    bListDonneeT.Selected = 7;
                    bListDonneeT.Focus();
                    bListDonneeT.EditPremiereCase();
                    bListDonneeT.Update();
                }
                else
                {
                    bListDonnee.AnnuleSaisie();
                    bListDonnee.Selected = 7;
                    bListDonnee.Focus();
                    bListDonnee.EditPremiereCase();
                    bListDonneeT.Update();
                }
            }
        }
        #endregion
    }
}
