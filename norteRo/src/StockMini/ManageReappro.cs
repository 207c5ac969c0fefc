/*
 * Restocks articles that fell under their alert level, first by moving stock between shops and
 * then by ordering what is still missing from suppliers. ComputeReappro drives one run: it
 * collects depot codes, loads rows below their threshold as needs, ranks receiving shops, loads
 * every row of the same models as possible suppliers and ranks them, then subtracts transfers
 * already open. GenerateTransferts allocates single units, regroups them into per-shop totals and
 * writes one transfer header with lines and details; GenerateCommandes writes one order per shop
 * and supplier. The ranking maps hold the same StockArticle objects as the load maps, so each
 * phase sees the changes made by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using RepGestionSQL;
using LoadResources;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase;
using GestionBase.ClassWrite;
using System.Data;

namespace norteRo.StockMini
{
    /// <summary>
    /// Keeps all state of a run in instance fields. The needs, supply and brand maps are cleared
    /// when they are reloaded, while the ranking maps, _Articles, the open-transfer totals and the
    /// depot list are only added to or trimmed, so a second ComputeReappro on the same instance
    /// starts from what the first left in them.
    /// </summary>
    public class ManageReappro
    {
        /// <summary>
        /// Maximum number of line instructions sent in one database operation.
        /// </summary>
        private const int _LignesBlocInstructions = 10;

        private string NomReappro = LoadPack.Translate("Réappro.\nsur stocks d'alerte");

        /// <summary>
        /// Options of the run. Every query builder and every phase of ComputeReappro reads the
        /// current _Args directly, so the options in force when a phase starts are the ones that
        /// phase uses. A fresh ReapproArgs is used until one is assigned.
        /// </summary>
        public ReapproArgs Arguments
        {
            get { return _Args; }
            set { _Args = value; }
        }
        private ReapproArgs _Args = new ReapproArgs();

        /// <summary>
        /// Chooses which phases ComputeReappro runs: Cde skips the transfer phase, Tra skips the
        /// order phase, and Both runs transfers first and then orders for what is still needed.
        /// </summary>
        public enum MethReappro
        {
            Tra, Cde, Both
        }

        /// <summary>
        /// Type of safety reserve added on top of StockIdeal when thresholds and needs are
        /// computed. Aucun adds nothing, Fixe adds StockSecuValue units, and Pourcentage adds
        /// StockSecuValue percent of StockIdeal, rounded up when the rows are loaded.
        /// </summary>
        public enum StockSecu
        {
            Aucun, Fixe, Pourcentage
        }

        /// <summary>
        /// True when the last LoadArticles kept at least one row with a positive need.
        /// ComputeReappro returns right after loading when this map is empty.
        /// </summary>
        public bool ReapproNeeded
        {
            get
            {
                return this._ArtsNeedingReappro.Count > 0;
            }
        }
        private bool _Transferts;
        /// <summary>
        /// Set to true by GenerateTransferts just before it inserts the transfer header, once at
        /// least one line with a positive quantity exists. Nothing in the class sets it back to
        /// false.
        /// </summary>
        public bool Transferts
        {
            get
            {
                return this._Transferts;
            }
        }

        private bool _Commandes;
        /// <summary>
        /// Set to true by GenerateCommandes after the lines of an order header have been sent;
        /// nothing in the class resets it between runs.
        /// </summary>
        public bool Commandes
        {
            get
            {
                return this._Commandes;
            }
        }

        /// <summary>
        /// Source of the user parameters and of the daemon connection pool. The user filter and the
        /// priority calculation use this pool, while the other queries use the pool passed into
        /// ComputeReappro.
        /// </summary>
        private RepEnvironment _Environment;

        /// <summary>
        /// Keyed by model and size, then by shop number. Holds rows whose QteNeeded is above 0.
        /// </summary>
        private Dictionary<ArticleKey, Dictionary<string, StockArticle>> _ArtsNeedingReappro = new Dictionary<ArticleKey, Dictionary<string, StockArticle>>();
        /// <summary>
        /// Same layout as the needs map, holding every row of the models that need restocking.
        /// </summary>
        private Dictionary<ArticleKey, Dictionary<string, StockArticle>> _ArtsSupplyingReappro = new Dictionary<ArticleKey, Dictionary<string, StockArticle>>();
        /// <summary>
        /// Every loaded row keyed by article number. Needs rows from LoadArticles go in first, and
        /// a supply row is added only when its article is not there yet. The depot pass and
        /// CalculLissage look up depot articles here through No_Article_Depot.
        /// </summary>
        private Dictionary<string, StockArticle> _Articles = new Dictionary<string, StockArticle>();
        /// <summary>
        /// Ranked receivers (R) and ranked suppliers (E), keyed like the maps above. OrdrePrio on
        /// each row gives its rank.
        /// </summary>
        private Dictionary<ArticleKey, Dictionary<string, StockArticle>> _ArtRPrioritaires = new Dictionary<ArticleKey, Dictionary<string, StockArticle>>();
        /// <summary>
        /// Its rows are the same objects stored in _ArtsSupplyingReappro, so units taken from a
        /// ranked supplier also show in the supply map that the regrouping step reads Art_Exp from.
        /// </summary>
        private Dictionary<ArticleKey, Dictionary<string, StockArticle>> _ArtEPrioritaires = new Dictionary<ArticleKey, Dictionary<string, StockArticle>>();

        /// <summary>
        /// Distinct model numbers that have at least one need. PrepareArtToReappro fills it; it
        /// then limits the supply query through an IN list and is passed to the priority
        /// calculation.
        /// </summary>
        private List<string> _No_Critmods = new List<string>();

        /// <summary>
        /// Article numbers with a positive need, each mapped to false. LoadArticles rebuilds it
        /// from scratch on every read.
        /// </summary>
        private Dictionary<string, bool> _NoArtsNeedingReappro;

        /// <summary>
        /// Brand number to the supplier numbers linked to it, rebuilt by LoadArticlesReappro.
        /// ComputeReappro may shrink a brand's list to one entry before orders are written.
        /// </summary>
        private Dictionary<string, List<string>> _MarqFourns = new Dictionary<string, List<string>>();

        /// <summary>
        /// Open transfer quantity per receiving article (no_articlec), summed over all open
        /// transfer pairs. CheckExistingTransferts subtracts it from the need of ranked receivers.
        /// </summary>
        private Dictionary<string, int> _ArtsAlreadyOrdered = new Dictionary<string, int>();
        /// <summary>
        /// Open transfer quantity per sending article (no_articled). CheckExistingTransferts
        /// subtracts it from both QteDispo and Stock of ranked suppliers.
        /// </summary>
        private Dictionary<string, int> _ArtsAlreadySupplying = new Dictionary<string, int>();

        /// <summary>
        /// Depot codes gathered by CheckDepots. Shops in this list are never ranked as receivers.
        /// </summary>
        private List<string> _MagasinsExcluPrio = new List<string>();

        /// <summary>
        /// Only stores the environment. No query runs until ComputeReappro is called.
        /// </summary>
        public ManageReappro(RepEnvironment Environment)
        {
            this._Environment = Environment;
        }

        /// <summary>
        /// Used wherever a value is placed between single quotes: the default tariff in
        /// GetBaseQuery and the internal numbers in the header read-back queries. Example: a'b
        /// becomes a''b.
        /// </summary>
        private static string EscapeSql(string Value)
        {
            if (Value == null)
                return null;
            // Doubles single quotes so that the value can sit inside a quoted SQL string. Null
            // stays null.
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the SELECT and joins shared by the needs and supply queries, ending before any
        /// WHERE. Each row is one article in one shop: stock, quantity on order, stored minimum
        /// (a.qsm, read back as a_mini), purchase prices, the sale price under the default tariff,
        /// two tax multipliers, the brand and the matching depot article. ComputeReappro also hands
        /// this text to the user filter component.
        /// </summary>
        public static string GetBaseQuery(ParamsValues UserParams)
        {
            StringBuilder SqlQuery = new StringBuilder();

            SqlQuery.Append("SELECT a.no_article AS a_no_article, a.no_libtaille AS a_no_libtaille, a.no_critmod AS a_no_critmod, ");
            SqlQuery.Append("a.no_magasin AS a_no_magasin, a.stock AS a_stock, a.cde AS a_cde, a.qsm AS a_mini, mod.no_marque AS marq_no_marque, ");
            // The tax columns are multipliers: rate plus 1. A missing rate gives 1.
            SqlQuery.Append("a.pa AS a_pa, a.pa_hc AS a_pa_hc, p.pv AS p_pv, COALESCE(tt1.taux,0)+1 AS taxe1, COALESCE(tt2.taux,0)+1 AS taxe2, ");
            SqlQuery.Append("l.libelle AS l_libelle, l.ordre AS l_ordre, l.no_grille_taille AS l_no_grilletaille, ");

            SqlQuery.Append("a2.no_article AS art_depot ");

            SqlQuery.Append("FROM article AS a ");
            SqlQuery.Append("LEFT JOIN critmod AS c ON (a.no_critmod = c.no_critmod) ");
            SqlQuery.Append("LEFT JOIN magasin AS mag ON (a.no_magasin = mag.no_magasin) ");
            // a2 is the same model and size in the depot of the row's shop. Its article number,
            // art_depot, links a shop row to its depot stock.
            SqlQuery.Append("LEFT JOIN article AS a2 ON (a.no_critmod = a2.no_critmod AND a.no_libtaille = a2.no_libtaille AND a2.no_magasin = mag.code_depot) ");
            SqlQuery.Append("LEFT JOIN modele AS mod ON (mod.no_modele = c.no_modele) ");
            SqlQuery.Append("LEFT JOIN libtaille AS l ON (a.no_libtaille = l.no_libtaille) ");
            // The tariff value is passed through EscapeSql before it is placed inside the quoted
            // literal.
            SqlQuery.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ",
                    EscapeSql(Convert.ToString(UserParams.Comportement.TarificationDefaut)));
            // The first tax join takes the tax of order 1 for the model's tax group in the shop's
            // country and feeds taxe1. The second tax join below uses order 10 and feeds taxe2.
            SqlQuery.Append("LEFT JOIN taxe AS tax1 ON (mod.no_groupe_taxe = tax1.no_groupe_taxe AND mag.no_pays = tax1.no_pays AND tax1.ordre = 1) ");
            SqlQuery.Append("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = tax1.no_taxe AND ");
            // {1} is today's date from StringSQL.FormatSQLDate, used for both bounds, so only a
            // rate whose period covers today is joined; {0} puts 0 into the quarantaine test.
            SqlQuery.AppendFormat("tt1.date_debut <= '{1}' AND tt1.date_fin >= '{1}' AND tt1.no_taxe = tax1.no_taxe AND tt1.quarantaine = '{0}') ",
                    0, StringSQL.FormatSQLDate(DateTime.Now));
            SqlQuery.Append("LEFT JOIN taxe AS tax2 ON (mod.no_groupe_taxe = tax2.no_groupe_taxe AND mag.no_pays = tax2.no_pays AND tax2.ordre = 10) ");
            SqlQuery.Append("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = tax2.no_taxe AND ");
            // Same date and quarantaine test as for the first tax, applied to the tax of order 10.
            SqlQuery.AppendFormat("tt2.date_debut <= '{1}' AND tt2.date_fin >= '{1}' AND tt2.no_taxe = tax2.no_taxe AND tt2.quarantaine = '{0}') ",
                    0, StringSQL.FormatSQLDate(DateTime.Now));
            return SqlQuery.ToString();
        }

        /// <summary>
        /// Needs query: the base query plus a WHERE clause that keeps rows whose stock is below the
        /// alert threshold of the chosen reserve type, then the stored-minimum filters, then the
        /// caller's condition. LoadArticles passes the user filter's SQLFilter as that condition.
        /// </summary>
        public string GetQuery(string condition)
        {
            StringBuilder SqlQuery = new StringBuilder();
            SqlQuery.Append(GetBaseQuery(this._Environment.UserParams));

            string StockFormat = "a.qsm";
            // Only a strictly positive ForcedStockMini replaces a.qsm in the filter. LoadArticles,
            // however, applies any value of 0 or more to StockIdeal.
            if (this._Args.ForcedStockMini > 0)
            {
                StockFormat = this._Args.ForcedStockMini.ToString();
            }

            SqlQuery.Append("WHERE ");
            switch (this._Args.StockSecuType)
            {
                case StockSecu.Aucun:
                    // Aucun: with a.qsm 5, rows with stock 4 or less are kept.
                    SqlQuery.AppendFormat("a.stock < {0} ", StockFormat);
                    break;
                case StockSecu.Fixe:
                    // Fixe: a.qsm 5 and StockSecuValue 2 keep rows with stock below 7, that is 6
                    // or less.
                    SqlQuery.AppendFormat("(a.stock < {0} + {1} )", StockFormat, this._Args.StockSecuValue);
                    break;
                case StockSecu.Pourcentage:
                    // Rounds the threshold up, so StockIdeal 7 at 20% gives ceil(8.4) = 9, and
                    // only rows with stock below 9 are selected.
                    SqlQuery.AppendFormat("(a.stock < ceil({0} + {0} * {1} / 100.0)) ", StockFormat, this._Args.StockSecuValue);
                    break;
            }

            // Unless ForceStockMiniWhen0 is set, articles with no stored minimum are never
            // selected.
            if (!this._Args.ForceStockMiniWhen0)
                SqlQuery.Append("AND a.qsm > 0 ");

            // ForceStockMiniInfA only applies together with ForceStockMiniWhen0. When it is 0 or
            // below, it adds no bound.
            if (this._Args.ForceStockMiniWhen0 && this._Args.ForceStockMiniInfA > 0)
            {
                SqlQuery.AppendFormat("AND a.qsm < {0} ", this._Args.ForceStockMiniInfA);
            }

            // The condition is added after AND as it stands, so it has to be a whole boolean
            // expression; an empty string adds nothing.
            if (condition != "")
            {
                SqlQuery.Append("AND ");
                SqlQuery.Append(condition);
            }
            return SqlQuery.ToString();
        }

        /// <summary>
        /// Fills _MagasinsExcluPrio from the code_depot of every shop row. ComputeReappro calls it
        /// before loading, so the list is ready when receivers are ranked; the list is appended to
        /// and not cleared.
        /// </summary>
        private void CheckDepots(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool)
        {
            // Gathers every depot code named by a shop, skipping empty values, "0" and duplicates.
            string Query = "SELECT code_depot FROM magasin";

            SQLDirectReader Dreader = new SQLDirectReader(SqlPool, Query);
            Dreader.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    string CodeDepot = SqlDataResult.DataReader.GetString(0);

                    if (CodeDepot != null && CodeDepot != "0" && CodeDepot != "" && !(this._MagasinsExcluPrio.Contains(CodeDepot)))
                    {
                        this._MagasinsExcluPrio.Add(CodeDepot);
                    }
                }
            };

            Dreader.Execute(LoadingTraitment);
        }

        /// <summary>
        /// Runs the needs query and, for each row, sets the stock figures, reserve, need and
        /// availability; only rows with a positive need are kept, in _ArtsNeedingReappro, _Articles
        /// and _NoArtsNeedingReappro. The handler clears the needs map and recreates its own
        /// dictionaries before reading, so each call replaces the previous needs.
        /// </summary>
        private void LoadArticles(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string Condition)
        {
            SQLDirectReader Dreader = new SQLDirectReader(SqlPool, GetQuery(Condition));
            Dreader.QueryTimeOut = 1800000;
            Dreader.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                this._ArtsNeedingReappro.Clear();
                this._NoArtsNeedingReappro = new Dictionary<string, bool>();
                // The same dictionary is passed to every StockArticle built here and later in
                // LoadArticlesReappro, which does not recreate it.
                this._DicArticle = new Dictionary<string, DonneeArt>();

                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    ArticleKey CK = new ArticleKey(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod")),
                                                   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille")));
                    StockArticle SA = new StockArticle(CK, SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article")), this._DicArticle);
                    SA.Stock = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_stock"));
                    SA.StockIdeal = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_mini"));
                    // A ForcedStockMini of 0 or more overrides the stored minimum for every row
                    // loaded here.
                    if (this._Args.ForcedStockMini >= 0) SA.StockIdeal = this._Args.ForcedStockMini;

                    SA.StockIdealOrigin = SA.StockIdeal;

                    // Only a positive a_cde is stored; a zero or negative value leaves
                    // QteAlreadyOrdered as the constructor set it.
                    if (SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_cde")) > 0)
                        SA.QteAlreadyOrdered = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_cde"));

                    // Prices and tax multipliers are kept on the row because the transfer and
                    // order details written later copy them from here.
                    SA.PA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
                    SA.PAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa_hc"));
                    SA.PV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));
                    SA.Taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
                    SA.Taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));
                    SA.NoMarque = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("marq_no_marque"));
                    SA.No_Article_Depot = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("art_depot"));
                    SA.No_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_magasin"));

                    // When the row is itself the depot article, the link is cleared. This way an
                    // article never supplies itself through the depot pass.
                    if (SA.No_Article_Depot == SA.NoArticle) SA.No_Article_Depot = null;

                    switch (this._Args.StockSecuType)
                    {
                        case StockSecu.Aucun:
                            SA.QteReserve = 0;
                            break;
                        case StockSecu.Fixe:
                            SA.QteReserve = this._Args.StockSecuValue;
                            break;
                        case StockSecu.Pourcentage:
                            // Rounds the percentage reserve up. For example, StockIdeal 7 at 20%
                            // gives 1.4, which becomes a reserve of 2.
                            SA.QteReserve = Convert.ToInt32(Math.Ceiling((decimal)((SA.StockIdeal * this._Args.StockSecuValue) / 100.0)));
                            break;
                    }

                    // Needs include the safety reserve and subtract what is already on order. For
                    // example, StockIdeal 5, reserve 2, stock 3 and 1 on order give QteNeeded 3
                    // and QteDispo -4.
                    SA.QteNeeded = SA.StockIdeal + SA.QteReserve - SA.Stock - SA.QteAlreadyOrdered;
                    SA.QteDispo = SA.Stock - (SA.StockIdeal + SA.QteReserve);

                    // Rows with no need are dropped here; the same article can still come back
                    // from the supply query as a possible supplier.
                    if (SA.QteNeeded > 0)
                    {
                        // AddNewArticle throws on an empty model or size number.
                        AddNewArticle(SA);

                        if (!this._Articles.ContainsKey(SA.NoArticle))
                            this._Articles.Add(SA.NoArticle, SA);
                        
                        if (!(this._NoArtsNeedingReappro.ContainsKey(SA.NoArticle)))
                        {
                            this._NoArtsNeedingReappro.Add(SA.NoArticle, false);
                        }
                    }

                }
            };
            Dreader.Execute(LoadingTraitment);
        }

        /// <summary>
        /// Supply query: the base query limited to the models gathered in _No_Critmods, covering
        /// every shop and size of those models. When Condition is true it also keeps only rows with
        /// stock above the threshold of the chosen reserve type; LoadArticlesReappro passes false.
        /// </summary>
        public string GetQueryArtReappro(bool Condition)
        {
            StringBuilder SqlQuery = new StringBuilder();
            SqlQuery.Append(GetBaseQuery(this._Environment.UserParams));
            // _No_Critmods must already be filled by PrepareArtToReappro before this query is
            // built.
            SqlQuery.AppendFormat("WHERE a.no_critmod IN ({0}) ", StringSQL.GenerationIN(this._No_Critmods));

            if (Condition)
            {
                SqlQuery.Append("AND ");
                switch (this._Args.StockSecuType)
                {
                    case StockSecu.Aucun:
                        SqlQuery.Append("a.stock > a.qsm ");
                        break;
                    case StockSecu.Fixe:
                        // Fixe: a.qsm 5 and StockSecuValue 2 keep rows with stock of 8 or more.
                        SqlQuery.AppendFormat("(a.stock > a.qsm + {0}) ", (_Args.StockSecuValue));
                        break;
                    case StockSecu.Pourcentage:
                        SqlQuery.AppendFormat("(a.stock > a.qsm * {0}) ", ((_Args.StockSecuValue / 100)));
                        break;
                }
            }
            return SqlQuery.ToString();
        }

        /// <summary>
        /// Loads the supply side for the models that have needs and then rebuilds _MarqFourns. Each
        /// row gets the same reserve, need and availability arithmetic as in LoadArticles, with two
        /// differences: a_cde is not read, and No_Article_Depot is not cleared when it equals the
        /// row's own article number. CalculLissage treats rows with that equality as depot rows.
        /// </summary>
        private void LoadArticlesReappro(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool)
        {
            // Passing false loads every article of the collected models, whatever its stock.
            // Suppliers are then chosen through QteDispo rather than by the query.
            SQLDirectReader Dreader = new SQLDirectReader(SqlPool, GetQueryArtReappro(false));
            Dreader.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                _ArtsSupplyingReappro.Clear();

                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    ArticleKey CK = new ArticleKey(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod")),
                                                   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille")));
                    StockArticle SA = new StockArticle(CK, SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article")), this._DicArticle);
                    SA.Stock = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_stock"));
                    int StockIdeal;
                    StockIdeal = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_mini"));
                    if (this._Args.ForcedStockMini >= 0)
                        StockIdeal = this._Args.ForcedStockMini;
                    SA.StockIdeal = StockIdeal;
                    SA.StockIdealOrigin = SA.StockIdeal;
                    SA.PA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
                    SA.PAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa_hc"));
                    SA.PV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));
                    SA.Taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
                    SA.Taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));
                    SA.NoMarque = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("marq_no_marque"));
                    SA.No_Article_Depot = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("art_depot"));
                    SA.No_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_magasin"));

                    switch (this._Args.StockSecuType)
                    {
                        case StockSecu.Aucun:
                            SA.QteReserve = 0;
                            break;
                        case StockSecu.Fixe:
                            SA.QteReserve = this._Args.StockSecuValue;
                            break;
                        case StockSecu.Pourcentage:
                            SA.QteReserve = Convert.ToInt32(Math.Ceiling((decimal)((SA.StockIdeal * this._Args.StockSecuValue) / 100.0)));
                            break;
                    }

                    SA.QteNeeded = SA.StockIdeal + SA.QteReserve - SA.Stock - SA.QteAlreadyOrdered;
                    SA.QteDispo = SA.Stock - (SA.StockIdeal + SA.QteReserve);

                    // Rows are keyed by model and size, then by shop; a second row for the same
                    // shop overwrites the first.
                    if (_ArtsSupplyingReappro.ContainsKey(CK))
                    {
                        if (_ArtsSupplyingReappro[CK].ContainsKey(SA.No_Magasin))
                        {
                            _ArtsSupplyingReappro[CK][SA.No_Magasin] = SA;
                        }
                        else
                        {
                            _ArtsSupplyingReappro[CK].Add(SA.No_Magasin, SA);
                        }
                    }
                    else
                    {
                        Dictionary<string, StockArticle> values = new Dictionary<string, StockArticle>();
                        values.Add(SA.No_Magasin, SA);
                        _ArtsSupplyingReappro.Add(CK, values);
                    }

                    // When both loads return the same article, _Articles keeps the needs row, so
                    // depot lookups through _Articles can return that object rather than the
                    // supply row.
                    if (!this._Articles.ContainsKey(SA.NoArticle))
                        this._Articles.Add(SA.NoArticle, SA);
                }
            };

            Dreader.Execute(LoadingTraitment);

            // DISTINCT keeps a brand from listing the same supplier twice in _MarqFourns.
            string Query = "SELECT DISTINCT lfm.no_marque AS lfm_nomarq, lfm.no_fournisseur AS lfm_nofourn " +
                    "FROM lienfourmarque AS lfm " +
                    "LEFT JOIN marque AS m ON (m.no_marque = lfm.no_marque)";

            SQLDirectReader R = new SQLDirectReader(SqlPool, Query);
            R.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // The brand map is cleared inside the handler, so each read of the link table
                // replaces the previous content.
                _MarqFourns.Clear();

                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();

                    string NoMarque = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lfm_nomarq"));
                    string NoFourn = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lfm_nofourn"));

                    // A brand can map to several suppliers. ComputeReappro later narrows a
                    // multi-supplier brand to one, and orders always use the first entry.
                    if (!_MarqFourns.ContainsKey(NoMarque))
                        _MarqFourns.Add(NoMarque, new List<string>());

                    _MarqFourns[NoMarque].Add(NoFourn);
                }
            };
            R.Execute(LoadingTraitment);
        }

        /// <summary>
        /// Files a needs row under its model-size key and shop number, creating the inner map the
        /// first time a key is seen.
        /// </summary>
        internal void AddNewArticle(StockArticle Art)
        {
            // An empty model or size number throws, since the key would not identify an article.
            if (Art.Key.NoCritmod == "") throw new ArgumentException(LoadPack.Translate("Le numéro de Critmod ne peut pas être nul !"), "Art.Key.NoCritmod");
            if (Art.Key.NoLibTaille == "") throw new ArgumentException(LoadPack.Translate("Le numéro de LibTaille ne peut pas être nul !"), "Art.Key.NoLibTaille");

            if (this._ArtsNeedingReappro.ContainsKey(Art.Key))
            {
                if (_ArtsNeedingReappro[Art.Key].ContainsKey(Art.No_Magasin))
                {
                    // A later row for the same model, size and shop replaces the earlier one.
                    _ArtsNeedingReappro[Art.Key][Art.No_Magasin] = Art;
                }
                else
                {
                    _ArtsNeedingReappro[Art.Key].Add(Art.No_Magasin, Art);
                }
            }
            else
            {
                Dictionary<string, StockArticle> values = new Dictionary<string, StockArticle>();
                values.Add(Art.No_Magasin, Art);
                this._ArtsNeedingReappro.Add(Art.Key, values);
            }
        }

        /// <summary>
        /// Order of steps: load needs, rank shops, subtract open transfers, write transfers unless
        /// orders only are chosen, then order what is still missing unless transfers only are
        /// chosen.
        /// </summary>
        public void ComputeReappro(ProgressTraitment ComputeTraitment, ISqlConnectionsPool SqlPool)
        {
            ProgressStats Stats;

            Stats = ComputeTraitment.Stats;
            Stats.ClearSteps();
            Stats.AddStep(new ProgressStep());
            Stats.AddStep(new ProgressStep());
            Stats.AddStep(new ProgressStep());
            Stats.AddStep(new ProgressStep());
            Stats.AddStep(new ProgressStep());
            // Five progress steps are declared here. The step index moves to 1, 2, 3 and 4 as each
            // phase starts.
            Stats.ChangeToStep(0, 3);
            Stats.CurrentNbMade += 1;

            // The user filter component receives the base query and the XML filter of the
            // arguments; its SQLFilter, read after XMLFilter is assigned, becomes the condition of
            // the needs query.
            Filters.UserFilterComponent UserFilter = new Filters.UserFilterComponent(this._Environment.Daemon.SqlPool, this._Environment.UserParams, "");
            UserFilter.FilterQuery(GetBaseQuery(this._Environment.UserParams));
            UserFilter.XMLFilter = this._Args.XMLFilter;

            // Depot codes are gathered before loading and ranking, because ranking for AutoPrio
            // and SavedPrio checks shops against them.
            CheckDepots(ComputeTraitment, SqlPool);

            LoadArticles(ComputeTraitment, SqlPool, UserFilter.SQLFilter);

            // With nothing under its alert level, the run ends before ranking, and neither
            // transfers nor orders are made.
            if (this._ArtsNeedingReappro.Count == 0)
                return;

            Stats.ChangeToStep(1, 3);
            Stats.CurrentNbMade += 1;
            
            // Ranks receivers, loads the supply rows for the needed models and ranks suppliers, in
            // that order.
            PrepareArtToReappro(ComputeTraitment, SqlPool);

            Stats.ChangeToStep(2, 3);
            // Open transfers are subtracted after ranking, because only ranked receivers and
            // ranked suppliers are adjusted.
            CheckExistingTransferts(ComputeTraitment, SqlPool);

            Stats.ChangeToStep(3, 3);
            if (this._Args.MethodeReappro != MethReappro.Cde)
            {
                // Transfers are only tried when there is at least one ranked receiver and at least
                // one ranked supplier.
                if (_ArtRPrioritaires.Count > 0 && _ArtEPrioritaires.Count > 0)
                {
                    // One pooled connection is held for all transfer writes and released in the
                    // finally block even when a write throws.
                    IDbConnection SqlCursor = SqlPool.GetConnection(ComputeTraitment);
                    try
                    {
                        GenerateTransferts(ComputeTraitment, SqlCursor, Stats);
                    }
                    finally
                    {
                        SqlPool.Delock(SqlCursor);
                    }
                }
            }

            Stats.ChangeToStep(4, 3);
            bool Continue = true;
            // Continue becomes false when any ranked receiver still has a need after the
            // transfers.
            foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> CritVal in _ArtRPrioritaires)
            {
                foreach (KeyValuePair<string, StockArticle> MagVal in CritVal.Value)
                {
                    if (MagVal.Value.QteNeeded > 0)
                    {
                        Continue = false;
                        break;
                    }
                }
                if (!Continue)
                    break;
            }

            // Orders are built only from ranked receivers, so a need in a shop that was never
            // ranked is neither transferred nor ordered.
            if (!Continue && this._Args.MethodeReappro != MethReappro.Tra)
            {
                Dictionary<string, string> NewMarqFourns = new Dictionary<string, string>();

                foreach (KeyValuePair<string, List<string>> De in _MarqFourns)
                {
                    // Brands with several suppliers keep only the highest-priority one, and only
                    // if it is active. Single-supplier brands keep theirs.
                    if (De.Value.Count > 1)
                    {
                        // When the highest-priority supplier is inactive, the brand keeps its full
                        // list unchanged and orders go to its first listed supplier.
                        Fournisseur F = _Args.PrioritesFournisseur.GetHighestPrio(De.Value);
                        if (F.Actif)
                        {
                            NewMarqFourns.Add(De.Key, F.No_Fournisseur);
                        }
                    }
                }

                // The narrowed lists are written back after the first loop because a dictionary
                // cannot be changed while it is being enumerated.
                foreach (KeyValuePair<string, string> De in NewMarqFourns)
                {
                    List<string> LisFour = new List<string>();
                    LisFour.Add(De.Value);
                    _MarqFourns[De.Key] = LisFour;
                }

                // The order phase takes its own pooled connection, also released in finally.
                IDbConnection CursorSql = SqlPool.GetConnection(ComputeTraitment);
                try
                {
                    GenerateCommandes(ComputeTraitment, CursorSql, Stats);
                }
                finally
                {
                    SqlPool.Delock(CursorSql);
                }
            }
        }

        /// <summary>
        /// Fills _No_Critmods, ranks receivers, loads supply rows and ranks suppliers. ForcedPrio
        /// ranks both sides from the shop priorities in the arguments; AutoPrio and SavedPrio each
        /// get, through a CalculPrioReapro call, a map from model number to a dot-separated list of
        /// shop codes, which is then turned into ranks for receivers and suppliers.
        /// </summary>
        private void PrepareArtToReappro(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool)
        {
            // Shop code to shop number for every receiving shop in the arguments. Codes from the
            // priority lists are matched against it, so a code that is not a receiving shop is
            // ignored.
            Dictionary<string, string> CorrespNoCodeMag = new Dictionary<string, string>();

            List<Magasin> MagasinsR = new List<Magasin>(this._Args.PrioritesMagasin.MagasinsR.Values);
            // Receiving shops are sorted with SortByPrioriteR, so under ForcedPrio a shop's rank
            // follows its place in this order.
            MagasinsR.Sort(Magasin.SortByPrioriteR);
            List<Magasin> MagasinsE = new List<Magasin>(this._Args.PrioritesMagasin.MagasinsE.Values);

            _No_Critmods.Clear();

            // NbMag goes up for every receiving shop, active or not, so ForcedPrio receiver ranks
            // can skip numbers; with 4 receiving shops it ends at 4, and supplier ranks count down
            // from there.
            int NbMag = 0;
            foreach (Magasin M in MagasinsR)
            {
                NbMag++;
                // The code map is filled before the active test, so inactive receiving shops are
                // still known by code.
                if (!CorrespNoCodeMag.ContainsKey(M.Code_Magasin)) CorrespNoCodeMag.Add(M.Code_Magasin, M.No_Magasin);

                // Under ForcedPrio, only active receiving shops are ranked. Other modes still walk
                // every shop so that _No_Critmods gets filled.
                if (M.ActifR || (TypePrio)this._Args.TypePriorite != TypePrio.ForcedPrio)
                {
                    // Every shop pass walks the whole needs map; the Contains check keeps each
                    // model number once in _No_Critmods.
                    foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> De in _ArtsNeedingReappro)
                    {
                        if (!_No_Critmods.Contains(De.Key.NoCritmod)) _No_Critmods.Add(De.Key.NoCritmod);

                        if ((TypePrio)this._Args.TypePriorite == TypePrio.ForcedPrio)
                        {
                            foreach (KeyValuePair<string, StockArticle> VArt in De.Value)
                            {
                                // A needs row is ranked only in the pass of its own shop.
                                if (VArt.Value.No_Magasin == M.No_Magasin)
                                {
                                    // Receivers get ranks 1, 2, 3… in receiving-priority order.
                                    VArt.Value.OrdrePrio = NbMag;

                                    if (_ArtRPrioritaires.ContainsKey(VArt.Value.Key))
                                    {
                                        if (!_ArtRPrioritaires[VArt.Value.Key].ContainsKey(VArt.Value.No_Magasin))
                                        {
                                            _ArtRPrioritaires[VArt.Value.Key].Add(VArt.Value.No_Magasin, VArt.Value);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<string, StockArticle> values = new Dictionary<string, StockArticle>();
                                        values.Add(VArt.Value.No_Magasin, VArt.Value);
                                        _ArtRPrioritaires.Add(VArt.Value.Key, values);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This must run after _No_Critmods has been collected above, because the query filters
            // on it.
            LoadArticlesReappro(LoadingTraitment, SqlPool);

            CalculPrioReapro CalculPrio;
            Dictionary<string, string> Result = null;
            switch ((TypePrio)_Args.TypePriorite)
            {
                case TypePrio.AutoPrio:
                    CalculPrio = new CalculPrioReapro();
                    // AutoPrio passes the two reference dates of the arguments along with the
                    // model numbers.
                    Result = CalculPrio.Calcul(this._Environment.Daemon.SqlPool, LoadingTraitment, this._No_Critmods, this._Environment.UserParams, this._Args.DateRefVte, this._Args.DateRefMvt);
                    break;
                case TypePrio.ForcedPrio:
                    // Supplying shops are sorted with SortByPrioriteE before ranks are handed out.
                    MagasinsE.Sort(Magasin.SortByPrioriteE);

                    // The counter drops once for every matching row, not once per shop: with NbMag
                    // 4, a first supplier holding three model-size rows takes ranks 4, 3 and 2.
                    foreach (Magasin Mag in MagasinsE)
                    {
                        if (Mag.ActifE)
                        {
                            foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> D2 in _ArtsSupplyingReappro)
                            {
                                foreach (KeyValuePair<string, StockArticle> VArt in D2.Value)
                                {
                                    // VArt.Key is the shop number, the inner key of the supply
                                    // map, so this matches rows held by this supplying shop.
                                    if (Mag.No_Magasin == VArt.Key)
                                    {
                                        // Supplier ranks count down from NbMag, so the first
                                        // supplier in order gets the highest number.
                                        VArt.Value.OrdrePrio = NbMag--;

                                        if (_ArtEPrioritaires.ContainsKey(VArt.Value.Key))
                                        {
                                            if (!_ArtEPrioritaires[VArt.Value.Key].ContainsKey(VArt.Value.No_Magasin))
                                            {
                                                _ArtEPrioritaires[VArt.Value.Key].Add(VArt.Value.No_Magasin, VArt.Value);
                                            }
                                        }
                                        else
                                        {
                                            Dictionary<string, StockArticle> values = new Dictionary<string, StockArticle>();
                                            values.Add(VArt.Value.No_Magasin, VArt.Value);
                                            _ArtEPrioritaires.Add(VArt.Value.Key, values);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case TypePrio.SavedPrio:
                    CalculPrio = new CalculPrioReapro();
                    Result = CalculPrio.GetCodesReappro(this._Environment.Daemon.SqlPool, LoadingTraitment, this._No_Critmods, this._Environment.UserParams);
                    break;
                default:
                    // Any other priority type stops the whole computation before any transfer is
                    // written.
                    throw new NotImplementedException("Type de priorité non définie !");
            }

            // Result is only set for AutoPrio and SavedPrio. ForcedPrio already filled both
            // priority maps above.
            if ((TypePrio)this._Args.TypePriorite != TypePrio.ForcedPrio)
            {
                // Ranks are looked up per model number, so every size of a model uses the same
                // list of codes.
                foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> De in this._ArtsSupplyingReappro)
                {
                    if (Result.ContainsKey(De.Key.NoCritmod))
                    {
                        string Codes = Result[De.Key.NoCritmod];

                        if (Codes != null && Codes.Trim() != "")
                        {
                            List<string> ListCodes = new List<string>();
                            // Codes is a dot-separated list of shop codes in priority order. Codes
                            // not found among the receiving shops are dropped.
                            foreach (string CodeStr in Codes.Split('.'))
                            {
                                // Leading zeros are removed so that, for example, "007" matches
                                // the shop code "7".
                                string Code = CodeStr.Trim().TrimStart('0');
                                if (CorrespNoCodeMag.ContainsKey(Code))
                                {
                                    ListCodes.Add(Code);
                                }
                            }

                            // Nb counts every code kept in ListCodes, including shops skipped by
                            // the test below, so a receiver's rank is its position in the list.
                            // Example: codes A, B, C with B inactive give A rank 1 and C rank 3.
                            int Nb = 0;
                            foreach (string Code in ListCodes)
                            {
                                string NoMag = CorrespNoCodeMag[Code];
                                Nb++;
                                // Shops listed in _MagasinsExcluPrio, the depot codes from
                                // CheckDepots, are never ranked as receivers here.
                                if (this._Args.PrioritesMagasin.MagasinsR[Code].ActifR && !(this._MagasinsExcluPrio.Contains(NoMag)) && this._ArtsNeedingReappro.ContainsKey(De.Key)
                                        && this._ArtsNeedingReappro[De.Key].ContainsKey(NoMag))
                                {
                                    StockArticle SA = this._ArtsNeedingReappro[De.Key][NoMag];
                                    // The rank is stored on the needs row itself, the same object
                                    // that is now also held in _ArtRPrioritaires.
                                    SA.OrdrePrio = Nb;

                                    if (_ArtRPrioritaires.ContainsKey(SA.Key))
                                    {
                                        if (!_ArtRPrioritaires[SA.Key].ContainsKey(SA.No_Magasin))
                                        {
                                            _ArtRPrioritaires[SA.Key].Add(SA.No_Magasin, SA);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<string, StockArticle> values = new Dictionary<string, StockArticle>();
                                        values.Add(SA.No_Magasin, SA);
                                        _ArtRPrioritaires.Add(SA.Key, values);
                                    }
                                }
                            }
                            // The same codes are walked backwards for suppliers. With codes A, B,
                            // C, receivers get ranks 1, 2, 3; after Nb++ and the decrements,
                            // suppliers C, B, A get 3, 2, 1, so each shop keeps the same number.
                            ListCodes.Reverse();

                            Nb++;
                            foreach (string Code in ListCodes)
                            {
                                string NoMag = CorrespNoCodeMag[Code];
                                Nb--;

                                // A supplier is ranked only when its shop is active for sending
                                // and holds a row for this model and size.
                                if (this._ArtsSupplyingReappro.ContainsKey(De.Key) && this._Args.PrioritesMagasin.MagasinsE[Code].ActifE && this._ArtsSupplyingReappro[De.Key].ContainsKey(NoMag))
                                {
                                    StockArticle SA = this._ArtsSupplyingReappro[De.Key][NoMag];
                                    SA.OrdrePrio = Nb;

                                    if (_ArtEPrioritaires.ContainsKey(SA.Key))
                                    {
                                        if (!_ArtEPrioritaires[SA.Key].ContainsKey(SA.No_Magasin))
                                        {
                                            _ArtEPrioritaires[SA.Key].Add(SA.No_Magasin, SA);
                                        }
                                    }
                                    else
                                    {
                                        Dictionary<string, StockArticle> values = new Dictionary<string, StockArticle>();
                                        values.Add(SA.No_Magasin, SA);
                                        _ArtEPrioritaires.Add(SA.Key, values);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

       /// <summary>
       /// Reads open transfer quantities and applies them to the ranked rows: receivers' needs go
       /// down by what they already expect, and suppliers' availability and stock go down by what
       /// they already owe.
       /// </summary>
       private void CheckExistingTransferts(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool)
        {
            // TypeOpTra is the minimum flag2 value accepted by the query below.
            OpTypeGenerationTra TypeOpTra = OpTypeGenerationTra.Reapprovisionnement;
            if (!this._Environment.UserParams.Comportement.DTFromReapproOnly)
                TypeOpTra = OpTypeGenerationTra.Normal;
            // Only headers whose flag is one of these three, built for operation DT with types
            // Enc, Trs and Pre, are counted.
            int[] Flags = new int[]{
					StringSQL.ComputeFlagTra(OpTra.DT, TypeTra.Enc),
					StringSQL.ComputeFlagTra(OpTra.DT, TypeTra.Trs),
					StringSQL.ComputeFlagTra(OpTra.DT, TypeTra.Pre)
				};
            StringBuilder Query = new StringBuilder();
            // Open quantity per transfer pair is ordered minus transferred minus the qt_a amount.
            // Only pairs whose total is above 0 are counted by the reader.
            Query.Append("SELECT d.no_articlec AS d_no_articlec, d.no_articled AS d_no_articled, (SUM(d.qt_d) - SUM(d.qt_t) - SUM(d.qt_a)) AS qte ");
            Query.Append("FROM dettra AS d LEFT JOIN ligtra AS l ON (d.no_ligtra = l.no_ligtra) ");
            Query.Append("LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) ");
            // Only transfers that are in the database or have maj 1, are generated by reappro (or
            // also by hand when DTFromReapproOnly is off) and have one of the three crossing flags
            // are counted.
            Query.AppendFormat("WHERE (e.maj = {0} OR e.maj = {1}) AND flag2 >= {2} ", Convert.ToInt32(OpMaj.Aucune), 1, Convert.ToInt32(TypeOpTra));
            Query.AppendFormat("AND e.flag IN ({0}) ", StringSQL.GenerationIN(Flags));
            Query.Append("GROUP BY d.no_articlec, d.no_articled");

            SQLDirectReader Dreader = new SQLDirectReader(SqlPool, Query.ToString());
            Dreader.DatasTraitment += readerExistingCdes_DatasTraitment;
            Dreader.Execute(LoadingTraitment);

            // Suppliers are adjusted only for model-size keys that also have ranked receivers,
            // since this loop walks _ArtRPrioritaires. A key whose receivers are all removed keeps
            // an empty inner map and still counts in _ArtRPrioritaires.Count.
            foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> De in _ArtRPrioritaires)
            {
                // Analyse des prévisons d'entrées
                Dictionary<string, StockArticle> Valeurs;
                // Iterates over a copy so that entries can be removed from _ArtRPrioritaires
                // inside the loop.
                Valeurs = new Dictionary<string, StockArticle>(_ArtRPrioritaires[De.Key]);
                foreach (KeyValuePair<string, StockArticle> kp in Valeurs)
                {
                    if (this._ArtsAlreadyOrdered.ContainsKey(kp.Value.NoArticle))
                    {
                        // Quantities already incoming cut the need. A receiver whose need drops to
                        // 0 or below is no longer served.
                        kp.Value.QteNeeded -= this._ArtsAlreadyOrdered[kp.Value.NoArticle];
                        // Example: a need of 3 with 5 already incoming becomes -2 and the receiver
                        // is removed; a need of 3 with 1 incoming stays ranked at 2.
                        if (kp.Value.QteNeeded <= 0)
                        {
                            this._ArtRPrioritaires[kp.Value.Key].Remove(kp.Key);
                        }
                    }
                }

                if (_ArtEPrioritaires.ContainsKey(De.Key))
                {
                    Valeurs = new Dictionary<string, StockArticle>(_ArtEPrioritaires[De.Key]);
                }
                else
                {
                    Valeurs = new Dictionary<string, StockArticle>();
                }

                foreach (KeyValuePair<string, StockArticle> kp in Valeurs)
                {
                    if (this._ArtsAlreadySupplying.ContainsKey(kp.Value.NoArticle))
                    {
                        // Quantities already promised to other shops are taken from both available
                        // stock and stock, so they cannot be sent twice.
                        kp.Value.QteDispo -= this._ArtsAlreadySupplying[kp.Value.NoArticle];
                        // Example: a supplier with stock 8 and QteDispo 3 that already owes 2 ends
                        // with stock 6 and QteDispo 1.
                        kp.Value.Stock -= this._ArtsAlreadySupplying[kp.Value.NoArticle];
                    }
                }
            }
        }

        /// <summary>
        /// Each row is one receiving and sending article pair. Example: pairs R1–E1 with 2 and
        /// R1–E2 with 3 give R1 an incoming total of 5, E1 an outgoing total of 2 and E2 an
        /// outgoing total of 3. The maps are not cleared here, so totals add up across calls.
        /// </summary>
        void readerExistingCdes_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string NoArticlec = "";
                string NoArticled = "";
                int Qte = 0;

                NoArticled = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("d_no_articled"));
                NoArticlec = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("d_no_articlec"));
                Qte = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("qte"));

                if (Qte > 0)
                {
                    // Totals are summed per article, because one article can appear in several
                    // transfer pairs.
                    if (!_ArtsAlreadyOrdered.ContainsKey(NoArticlec))
                    {
                        _ArtsAlreadyOrdered.Add(NoArticlec, Qte);
                    }
                    else
                    {
                        _ArtsAlreadyOrdered[NoArticlec] += Qte;
                    }

                    if (!_ArtsAlreadySupplying.ContainsKey(NoArticled))
                    {
                        _ArtsAlreadySupplying.Add(NoArticled, Qte);
                    }
                    else
                    {
                        _ArtsAlreadySupplying[NoArticled] += Qte;
                    }
                }
            }
        }

        /// <summary>
        /// Spreads stock evenly over shops for each key of Dic that has both ranked receivers and
        /// ranked suppliers. It pools the stock of the key's rows ranked 0 or above, of their
        /// depots and of shops from DicAutre not already listed, then caps the StockIdeal of each
        /// ranked non-depot row at its share and recomputes need and availability. Depot rows and
        /// rows ranked below 0 get a target of 0.
        /// </summary>
        private void CalculLissage(Dictionary<ArticleKey, Dictionary<string, StockArticle>> Dic, Dictionary<ArticleKey, Dictionary<string, StockArticle>> DicAutre)
        {
            foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> De in Dic)
            {
                if (_ArtRPrioritaires.ContainsKey(De.Key) && _ArtEPrioritaires.ContainsKey(De.Key))
                {
                    int StockTotal = 0;
                    List<string> ListNoArticleDepot = new List<string>();
                    List<StockArticle> ListStockArt = new List<StockArticle>();
                    int NbStock = 0;
                    Dictionary<string, Boolean> ListMagArtSupp = new Dictionary<string, Boolean>();

                    foreach (StockArticle Sa in De.Value.Values)
                    {
                        // A row ranked below 0 that is not a depot row adds nothing to the pool,
                        // but it is still listed, so it is zeroed below and its shop is not
                        // counted again from DicAutre.
                        if (Sa.OrdrePrio >= 0 || Sa.No_Article_Depot == Sa.NoArticle)
                        {
                            if (Sa.No_Article_Depot != null && !ListNoArticleDepot.Contains(Sa.No_Article_Depot))
                            {
                                // Depot articles are looked up in _Articles. Each depot's stock is
                                // added to the pool only once, and its target is set to zero so
                                // that all of it can be given out.
                                StockArticle SaDeOri = this._Articles[Sa.No_Article_Depot];
                                StockTotal = StockTotal + SaDeOri.Stock;
                                ListNoArticleDepot.Add(Sa.No_Article_Depot);
                                SaDeOri.StockIdeal = 0;
                                SaDeOri.QteReserve = 0;
                                SaDeOri.QteNeeded = (SaDeOri.StockIdeal + SaDeOri.QteReserve) - SaDeOri.Stock - SaDeOri.QteAlreadyOrdered;
                                SaDeOri.QteDispo = SaDeOri.Stock - (SaDeOri.StockIdeal + SaDeOri.QteReserve);
                            }

                            // A depot row's stock is already in the pool through its own depot
                            // link, so it is neither added a second time nor counted as a shop.
                            if (Sa.No_Article_Depot != Sa.NoArticle)
                            {
                                StockTotal = StockTotal + Sa.Stock;
                                NbStock++;
                            }
                        }
                        ListMagArtSupp.Add(Sa.No_Magasin, true);
                        ListStockArt.Add(Sa);
                    }

                    ListStockArt.Sort(delegate(StockArticle x, StockArticle y){
                        return x.OrdrePrio.CompareTo(y.OrdrePrio);
                    });

                    // Ajout des magasins n'ayant aucun besoin mais ayant du stock
                    if (DicAutre.ContainsKey(De.Key))
                    {
                        // Shops taken from the other map only add their stock and a count; their
                        // own targets are not changed here.
                        foreach (StockArticle Sa in DicAutre[De.Key].Values)
                        {
                            // Shops that hold stock but have no need join the pool only once each.
                            // Depot articles that are already counted are left out.
                            if (!ListMagArtSupp.ContainsKey(Sa.No_Magasin) && !ListNoArticleDepot.Contains(Sa.NoArticle))
                            {
                                StockTotal = StockTotal + Sa.Stock;
                                ListMagArtSupp.Add(Sa.No_Magasin, true);
                                NbStock++;
                            }
                        }
                    }

                    int DivStockTotal = 0;
                    int ModStockTotal = 0;
                    // With no counted shop, both values stay 0, and this also avoids dividing by
                    // zero.
                    if (NbStock != 0)
                    {
                        // Shares the pooled stock evenly between the counted shops. For example,
                        // StockTotal 10 and NbStock 3 give DivStockTotal 3 and ModStockTotal 1.
                        // The first shop in priority order gets a target of 4 and the others get
                        // 3.
                        DivStockTotal = Convert.ToInt32(StockTotal / NbStock);
                        ModStockTotal = Convert.ToInt32(StockTotal % NbStock);
                    }


                    // ListStockArt is sorted by OrdrePrio, so the remainder units go to the lowest
                    // OrdrePrio values first. A shop's StockIdeal is only ever lowered to its
                    // share here, never raised.
                    foreach (StockArticle Sa in ListStockArt)
                    {
                        if (Sa.OrdrePrio >= 0 && Sa.No_Article_Depot != Sa.NoArticle)
                        {
                            int Count = 0;
                            if (ModStockTotal > 0)
                            {
                                Count = 1;
                                ModStockTotal--;
                            }
                            // Example: StockIdeal 5 with a share of 4 becomes 4 with no reserve;
                            // with stock 1 and nothing on order, QteNeeded becomes 3 and QteDispo
                            // -3. A StockIdeal of 3 would stay 3.
                            if (Sa.StockIdeal > DivStockTotal + Count)
                            {
                                Sa.StockIdeal = DivStockTotal + Count;
                                Sa.QteReserve = 0;
                                Sa.QteNeeded = (Sa.StockIdeal + Sa.QteReserve) - Sa.Stock - Sa.QteAlreadyOrdered;
                                Sa.QteDispo = Sa.Stock - (Sa.StockIdeal + Sa.QteReserve);
                            }
                        }
                        else
                        {
                            // A depot row or a row ranked below 0 gets target 0: with stock 6 and
                            // nothing on order, QteDispo becomes 6 and QteNeeded -6, so its whole
                            // stock can be sent.
                            Sa.StockIdeal = 0;
                            Sa.QteReserve = 0;
                            Sa.QteNeeded = (Sa.StockIdeal + Sa.QteReserve) - Sa.Stock - Sa.QteAlreadyOrdered;
                            Sa.QteDispo = Sa.Stock - (Sa.StockIdeal + Sa.QteReserve);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Key of one transfer line: the model, the sending shop and the receiving shop.
        /// </summary>
        private struct CritMagsIndex
        {
            /// <summary>
            /// Struct equality compares these three fields by value, so indexes built from the same
            /// numbers find the same entry in Transferts_Encours.Lignes.
            /// </summary>
            public string No_Critmod;
            public string No_MagE;
            public string No_MagR;

            public CritMagsIndex(string crit, string magE, string magR)
            {
                this.No_Critmod = crit;
                this.No_MagE = magE;
                this.No_MagR = magR;
            }

        }

        /// <summary>
        /// Holds one _lLigneTransfert per model and shop pair; Add creates the line the first time
        /// an index is seen and adds to it afterwards.
        /// </summary>
        private class _lTransfert
        {
            public Dictionary<CritMagsIndex, _lLigneTransfert> Lignes = new Dictionary<CritMagsIndex, _lLigneTransfert>();

            public void Add(CritMagsIndex Index, _lDetailTransfert Detail)
            {
                if (Lignes.ContainsKey(Index))
                    Lignes[Index].Add(Detail);
                else
                {
                    _lLigneTransfert NewLigne = new _lLigneTransfert();
                    NewLigne.Add(Detail);
                    this.Lignes.Add(Index, NewLigne);
                }
            }

        }

        private class _lLigneTransfert
        {
            /// <summary>
            /// Details of one transfer line keyed by sending article number. Since an article
            /// belongs to one shop, model and size, each size appears once per line.
            /// </summary>
            public Dictionary<string, _lDetailTransfert> Tailles = new Dictionary<string, _lDetailTransfert>();

            /// <summary>
            /// Details with the same sending article are merged, adding their quantities.
            /// </summary>
            public void Add(_lDetailTransfert DetailToAdd)
            {
                if (this.Tailles.ContainsKey(DetailToAdd.No_ArtE))
                    this.Tailles[DetailToAdd.No_ArtE].Add(DetailToAdd);
                else
                    this.Tailles.Add(DetailToAdd.No_ArtE, DetailToAdd);
            }
        }

        private class _lDetailTransfert
        {
            /// <summary>
            /// Names ending in E or D refer to the sending side and those ending in R or C to the
            /// receiving side. GenerateTransferts builds each detail with Qte_M 0 and writes only
            /// Qte_D.
            /// </summary>
            public string No_ArtE;
            public string No_ArtR;
            public string No_Taille;
            public int Qte_D;
            public int Qte_M;
            public decimal PAD;
            public decimal PAC;
            public decimal PaModif;
            public decimal PVD;
            public decimal PVC;
            public decimal TaxeD1;
            public decimal TaxeD2;
            public decimal TaxeC1;
            public decimal TaxeC2;

            public _lDetailTransfert(string No_ArtE, string No_ArtR, int Qte_D, int Qte_M)
            {
                this.No_ArtE = No_ArtE;
                this.No_ArtR = No_ArtR;
                this.Qte_D = Qte_D;
                this.Qte_M = Qte_M;
            }

            public void Add(_lDetailTransfert OtherDetail)
            {
                // Only details for the same sending and receiving articles may be merged.
                if (this.No_ArtE != OtherDetail.No_ArtE || this.No_ArtR != OtherDetail.No_ArtR)
                    throw new ArgumentException("void Add(_lDetailTransfert OtherDetail)");

                // Example: merging a detail of 2 into one of 3 gives Qte_D 5.
                this.Qte_D += OtherDetail.Qte_D;
                this.Qte_M += OtherDetail.Qte_M;

            }
        }

        private class Transfert
        {
            /// <summary>
            /// Units moved from Art_Exp to Art_Dest for one model and size. During the single-unit
            /// passes Qte grows by one per unit; after regrouping it holds a whole transfer.
            /// </summary>
            public StockArticle Art_Exp;
            public StockArticle Art_Dest;
            public int Qte;
        }

        private class CoupleMags
        {
            /// <summary>
            /// Sending and receiving shop numbers of one transfer within a model and size.
            /// </summary>
            public string NoMagE = "";
            public string NoMagR = "";

            public CoupleMags(string NoMagE, string NoMagR)
            {
                this.NoMagE = NoMagE;
                this.NoMagR = NoMagR;
            }
        }

        private class QteMag : IComparable<QteMag>
        {
            /// <summary>
            /// A shop number with a running total, used during regrouping both for what a shop
            /// sends and for what it receives; senders' totals are lowered as transfers are
            /// assigned.
            /// </summary>
            public string No_Mag = "";
            public int Qte;

            public QteMag(string nomag, int qte)
            {
                No_Mag = nomag;
                Qte = qte;
            }

            public int CompareTo(QteMag x)
            {
                // Sorts in descending order of Qte, because the arguments are compared in reverse.
                // List.Sort() on QteMag therefore puts the largest quantities first.
                return x.Qte.CompareTo(this.Qte);
            }
        }

        /// <summary>
        /// Works per model and size in three stages: units are allocated one at a time from ranked
        /// suppliers to ranked receivers, the resulting per-shop totals are regrouped into fewer
        /// and larger transfers, and everything is written as one transfer header with a line per
        /// model and shop pair and a detail per size. Receivers are served in the order their inner
        /// map enumerates them, and each round of a pass takes at most one unit from each supplier.
        /// </summary>
        private void GenerateTransferts(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, ProgressStats Stats)
        {
            // Smoothing runs first on the receivers, then on the suppliers, with the other map
            // used to add extra stock holders to the pool.
            if (_Args.Lissage)
            {
                CalculLissage(_ArtsNeedingReappro, _ArtsSupplyingReappro);
                CalculLissage(_ArtsSupplyingReappro, _ArtsNeedingReappro);
            }

            Dictionary<ArticleKey, Dictionary<CoupleMags, Transfert>> Transferts = new Dictionary<ArticleKey, Dictionary<CoupleMags, Transfert>>();
            foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> De in _ArtsNeedingReappro)
            {
                Dictionary<CoupleMags, Transfert> ArtTransfert = new Dictionary<CoupleMags, Transfert>();
                
                // A key without both ranked receivers and ranked suppliers gets no allocation and
                // no entry in Transferts.
                if (_ArtRPrioritaires.ContainsKey(De.Key) && _ArtEPrioritaires.ContainsKey(De.Key))
                {

                    // Continue is reused by every pass below as the flag that another round is
                    // worth running.
                    bool Continue = true;
                    // Depot pass: takes one unit at a time from each receiver's depot article
                    // until the need is met or the depot is empty. The depot's Stock is lowered as
                    // well, so the loop ends.
                    if (_Args.DepotSpecial)
                    {
                        // Example: a receiver needing 2 whose depot holds 5 takes one unit in each
                        // of two rounds and leaves the depot at 3; the third round finds no need
                        // and ends the loop.
                        while (Continue)
                        {
                            Continue = false;
                            foreach (KeyValuePair<string, StockArticle> VArt in _ArtRPrioritaires[De.Key])
                            {
                                if (VArt.Value.QteNeeded > 0 && VArt.Value.No_Article_Depot != null && this._Articles.ContainsKey(VArt.Value.No_Article_Depot))
                                {
                                    StockArticle SaDe = _Articles[VArt.Value.No_Article_Depot];
                                    if (SaDe.Stock > 0)
                                    {
                                        Continue = true;
                                        Transfert T = new Transfert();
                                        T.Art_Dest = VArt.Value;
                                        T.Art_Exp = SaDe;
                                        T.Qte = 1;
                                        VArt.Value.QteNeeded = VArt.Value.QteNeeded - T.Qte;
                                        VArt.Value.QteDispo = VArt.Value.QteDispo + T.Qte;
                                        SaDe.QteDispo = SaDe.QteDispo - T.Qte;
                                        SaDe.QteNeeded = SaDe.QteNeeded + T.Qte;
                                        SaDe.Stock = SaDe.Stock - T.Qte;

                                        CoupleMags couple = new CoupleMags(SaDe.No_Magasin, VArt.Value.No_Magasin);
                                        if (ArtTransfert.ContainsKey(couple))
                                        {
                                            ArtTransfert[couple].Qte += T.Qte;
                                        }
                                        else
                                        {
                                            ArtTransfert.Add(couple, T);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // First pass takes only stock above each supplier's target plus reserve. It
                    // stops once the receiver's need, minus its own reserve, is covered.
                    foreach (KeyValuePair<string, StockArticle> VArt in _ArtRPrioritaires[De.Key])
                    {
                        // Example: a need of 5 with a reserve of 2 lets these passes move units
                        // until the need reaches 2; the reserve part is left to the safety-stock
                        // pass below.
                        if (VArt.Value.QteNeeded > 0 && (VArt.Value.QteNeeded - VArt.Value.QteReserve > 0))
                        {
                            bool OkForStockMini = false;
                            do
                            {
                                Continue = false;
                                foreach (KeyValuePair<string, StockArticle> SaOrigine in _ArtEPrioritaires[De.Key])
                                {
                                    // A shop never sends to itself. One unit moves per supplier in
                                    // each round, so the load is spread across all suppliers.
                                    if (SaOrigine.Value.QteDispo > 0 && VArt.Value.No_Magasin != SaOrigine.Value.No_Magasin)
                                    {
                                        Continue = true;
                                        CoupleMags couple = new CoupleMags(SaOrigine.Value.No_Magasin,
                                                                                     VArt.Value.No_Magasin);
                                        Transfert T = new Transfert();
                                        if (!ArtTransfert.ContainsKey(couple))
                                        {
                                            T.Art_Dest = VArt.Value;
                                            T.Art_Exp = SaOrigine.Value;
                                            T.Qte = 1;
                                            ArtTransfert.Add(couple, T);
                                        }
                                        else
                                        {
                                            ArtTransfert[couple].Qte += 1;
                                        }
                                        this.UpdateStockArticle(SaOrigine.Value, VArt.Value, 1);

                                        if ((VArt.Value.QteNeeded - VArt.Value.QteReserve) <= 0)
                                        {
                                            OkForStockMini = true;
                                            Continue = false;
                                            break;
                                        }
                                    }
                                }
                            } while (Continue);

                            // Second pass is allowed to dig into the suppliers' safety reserve,
                            // but only up to the need less the receiver's reserve.
                            if (!OkForStockMini)
                            {
                                do
                                {
                                    Continue = false;
                                    foreach (KeyValuePair<string, StockArticle> SaOrigine in _ArtEPrioritaires[De.Key])
                                    {
                                        // QteDispo plus QteReserve lets a supplier go down to its
                                        // target but no further. Example: stock 5, StockIdeal 4
                                        // and reserve 1 give QteDispo 0, so the first pass skips
                                        // it, while this pass takes one unit and leaves it at its
                                        // target of 4.
                                        if (SaOrigine.Value.QteDispo + SaOrigine.Value.QteReserve > 0 && VArt.Value.No_Magasin != SaOrigine.Value.No_Magasin)
                                        {
                                            Continue = true;
                                            CoupleMags couple = new CoupleMags(SaOrigine.Value.No_Magasin,
                                                                                         VArt.Value.No_Magasin);
                                            Transfert T = new Transfert();
                                            if (!ArtTransfert.ContainsKey(couple))
                                            {
                                                T.Art_Dest = VArt.Value;
                                                T.Art_Exp = SaOrigine.Value;
                                                T.Qte = 1;
                                                ArtTransfert.Add(couple, T);
                                            }
                                            else
                                            {
                                                ArtTransfert[couple].Qte += 1;
                                            }
                                            this.UpdateStockArticle(SaOrigine.Value, VArt.Value, 1);

                                            if ((VArt.Value.QteNeeded - VArt.Value.QteReserve) <= 0)
                                            {
                                                OkForStockMini = true;
                                                Continue = false;
                                                break;
                                            }
                                        }
                                    }
                                } while (Continue);
                            }
                        }
                    }

                    // With a safety stock set, a further pass tries to cover the receiver's
                    // reserve as well, from free stock first.
                    if (this._Args.StockSecuType != StockSecu.Aucun)
                    {
                        foreach (KeyValuePair<string, StockArticle> VArt in _ArtRPrioritaires[De.Key])
                        {
                            bool RespectStockMini = false;
                            // Here the need still includes the receiver's reserve, so the pass
                            // runs until QteNeeded reaches 0 rather than the reserve.
                            if (VArt.Value.QteNeeded > 0)
                            {
                                do
                                {
                                    Continue = false;
                                    foreach (KeyValuePair<string, StockArticle> SaOrigine in _ArtEPrioritaires[De.Key])
                                    {
                                        if (SaOrigine.Value.QteDispo > 0 && VArt.Value.No_Magasin != SaOrigine.Value.No_Magasin)
                                        {
                                            Continue = true;
                                            CoupleMags couple = new CoupleMags(SaOrigine.Value.No_Magasin, VArt.Value.No_Magasin);
                                            Transfert T = new Transfert();
                                            if (!ArtTransfert.ContainsKey(couple))
                                            {
                                                T.Art_Dest = VArt.Value;
                                                T.Art_Exp = SaOrigine.Value;
                                                T.Qte = 1;
                                                ArtTransfert.Add(couple, T);
                                            }
                                            else
                                            {
                                                ArtTransfert[couple].Qte += 1;
                                            }
                                            this.UpdateStockArticle(SaOrigine.Value, VArt.Value, 1);

                                            if (VArt.Value.QteNeeded <= 0)
                                            {
                                                RespectStockMini = true;
                                                Continue = false;
                                                break;
                                            }
                                        }
                                    }
                                } while (Continue);

                                if (!RespectStockMini)
                                {
                                    // Essai chez le daron
                                    do
                                    {
                                        Continue = false;
                                        foreach (KeyValuePair<string, StockArticle> SaOrigine in _ArtEPrioritaires[De.Key])
                                        {
                                            // The reserve of a supplier is only tapped while it
                                            // ranks above the receiver. The loop stops at the
                                            // first supplier whose OrdrePrio is not higher.
                                            if (SaOrigine.Value.OrdrePrio <= VArt.Value.OrdrePrio)
                                            {
                                                break;
                                            }

                                            if (SaOrigine.Value.QteDispo + SaOrigine.Value.QteReserve > 0 && VArt.Value.No_Magasin != SaOrigine.Value.No_Magasin)
                                            {
                                                Continue = true;
                                                CoupleMags couple = new CoupleMags(SaOrigine.Value.No_Magasin, VArt.Value.No_Magasin);
                                                Transfert T = new Transfert();
                                                if (!ArtTransfert.ContainsKey(couple))
                                                {
                                                    T.Art_Dest = VArt.Value;
                                                    T.Art_Exp = SaOrigine.Value;
                                                    T.Qte = 1;
                                                    ArtTransfert.Add(couple, T);
                                                }
                                                else
                                                {
                                                    ArtTransfert[couple].Qte += 1;
                                                }
                                                this.UpdateStockArticle(SaOrigine.Value, VArt.Value, 1);

                                                if (VArt.Value.QteNeeded <= 0)
                                                {
                                                    Continue = false;
                                                    break;
                                                }
                                            }
                                        }
                                    } while (Continue);
                                }
                            }
                        }
                    }


                    // Optimisation des transferts
                    Dictionary<string, QteMag> MagTempDispo = new Dictionary<string, QteMag>();
                    // MagTempDispo totals what each shop sends and MagTempNeeded what each shop
                    // receives over all allocated units. Example: E1 to R1 with 2 units and E2 to
                    // R1 with 1 unit give E1 2, E2 1 and R1 3.
                    Dictionary<string, QteMag> MagTempNeeded = new Dictionary<string, QteMag>();
                    foreach (KeyValuePair<CoupleMags, Transfert> Trans in ArtTransfert)
                    {
                        if (MagTempDispo.ContainsKey(Trans.Key.NoMagE))
                        {
                            MagTempDispo[Trans.Key.NoMagE].Qte += Trans.Value.Qte;
                        }
                        else
                        {
                            MagTempDispo.Add(Trans.Key.NoMagE, new QteMag(Trans.Key.NoMagE, Trans.Value.Qte));
                        }

                        if (MagTempNeeded.ContainsKey(Trans.Key.NoMagR))
                        {
                            MagTempNeeded[Trans.Key.NoMagR].Qte += Trans.Value.Qte;
                        }
                        else
                        {
                            MagTempNeeded.Add(Trans.Key.NoMagR, new QteMag(Trans.Key.NoMagR, Trans.Value.Qte));
                        }
                    }
                    // From here on, ArtTransfert only holds the transfers built by the regrouping
                    // below.
                    ArtTransfert.Clear();

                    List<QteMag> MagDispo = new List<QteMag>(MagTempDispo.Values);
                    List<QteMag> MagNeeded = new List<QteMag>(MagTempNeeded.Values);

                    // Both lists are sorted with QteMag.CompareTo, so the largest senders and the
                    // largest receivers come first.
                    MagDispo.Sort();
                    MagNeeded.Sort();

                    foreach (QteMag QMag in MagNeeded)
                    {
                        int QteRestante = QMag.Qte;
                        // Every receiving shop in MagTempNeeded came from a ranked receiver, so
                        // this lookup finds its row.
                        StockArticle Sa = this._ArtRPrioritaires[De.Key][QMag.No_Mag];

                        bool IsOk = false, IsOk2 = false;
                        // Walks ranked suppliers looking for a sender whose remaining total equals
                        // this receiver's total, so the whole need moves in one transfer. Example:
                        // a receiver total of 3 with senders at 2 and 3 takes all 3 from the
                        // second. IsOk2 records that at least one ranked supplier has a sending
                        // total.
                        foreach (KeyValuePair<string, StockArticle> va in _ArtEPrioritaires[De.Key])
                        {
                            if (MagTempDispo.ContainsKey(va.Value.No_Magasin))
                            {
                                IsOk2 = true;
                                QteMag QMagDispo = MagTempDispo[va.Value.No_Magasin];

                                // Cas du transfert le plus optimiste
                                if (QMagDispo.Qte == QteRestante)
                                {
                                    Transfert Trans = new Transfert();
                                    Trans.Qte = QteRestante;
                                    Trans.Art_Dest = Sa;
                                    // The sending row is taken from the supply map by shop, so
                                    // Art_Exp is the sender's supply row for this model and size.
                                    Trans.Art_Exp = this._ArtsSupplyingReappro[new ArticleKey(Sa.Key.NoCritmod, Sa.Key.NoLibTaille)][QMagDispo.No_Mag];
                                    QMagDispo.Qte -= Trans.Qte;
                                    ArtTransfert.Add(new CoupleMags(QMagDispo.No_Mag, Sa.No_Magasin), Trans);
                                    IsOk = true;
                                    break;
                                }
                            }
                        }

                        // On évite dans ce cas, le cas du transfert pour tout regrouper
                        // Sinon, ça correspondrait à tout regrouper sur un seul mag
                        if (!IsOk2 && !IsOk)
                        {
                            // These fallbacks run only when no ranked supplier has a sending
                            // total, for example when every unit came from depot articles whose
                            // shops are not ranked suppliers. An exact match is tried first, then
                            // senders largest first.
                            foreach (QteMag QMagDispo in MagDispo)
                            {
                                if (QMagDispo.Qte == QteRestante)
                                {
                                    Transfert Trans = new Transfert();
                                    Trans.Qte = QteRestante;
                                    Trans.Art_Dest = Sa;
                                    Trans.Art_Exp = this._ArtsSupplyingReappro[new ArticleKey(Sa.Key.NoCritmod, Sa.Key.NoLibTaille)][QMagDispo.No_Mag];
                                    QMagDispo.Qte -= Trans.Qte;
                                    ArtTransfert.Add(new CoupleMags(QMagDispo.No_Mag, Sa.No_Magasin), Trans);
                                    IsOk = true;
                                    break;
                                }
                            }

                            if (!IsOk)
                            {
                                // MagDispo is in descending order, so the largest senders are used
                                // first. Each one gives what it has left, up to the remaining
                                // need.
                                foreach (QteMag QMagDispo in MagDispo)
                                {
                                    Transfert Trans = new Transfert();
                                    Trans.Art_Dest = Sa;
                                    Trans.Art_Exp = this._ArtsSupplyingReappro[new ArticleKey(Sa.Key.NoCritmod, Sa.Key.NoLibTaille)][QMagDispo.No_Mag];
                                    if (QteRestante >= QMagDispo.Qte)
                                    {
                                        Trans.Qte = QMagDispo.Qte;
                                    }
                                    else
                                    {
                                        Trans.Qte = QteRestante;
                                    }
                                    ArtTransfert.Add(new CoupleMags(QMagDispo.No_Mag, Sa.No_Magasin), Trans);
                                    QMagDispo.Qte -= Trans.Qte;
                                    QteRestante -= Trans.Qte;
                                    if (QteRestante == 0)
                                    {
                                        IsOk = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Si on arrive dans ce cas, on répartit parmis tous les magasins dispo
                        if (!IsOk)
                        {
                            // Reached when ranked suppliers had totals but none matched exactly,
                            // or when the fallbacks left a remainder. Only ranked suppliers are
                            // used, largest first. Example: a need of 5 with senders at 4 and 3
                            // takes 4 from the first and 1 from the second, which keeps 2.
                            foreach (QteMag QMagDispo in MagDispo)
                            {
                                if (this._ArtEPrioritaires.ContainsKey(De.Key) && this._ArtEPrioritaires[De.Key].ContainsKey(QMagDispo.No_Mag))
                                {
                                    StockArticle SaEnt = _ArtEPrioritaires[De.Key][QMagDispo.No_Mag];
                                    Transfert Trans = new Transfert();
                                    Trans.Art_Dest = Sa;
                                    Trans.Art_Exp = SaEnt;
                                    if (QteRestante >= QMagDispo.Qte)
                                    {
                                        Trans.Qte = QMagDispo.Qte;
                                    }
                                    else
                                    {
                                        Trans.Qte = QteRestante;
                                    }
                                    QMagDispo.Qte -= Trans.Qte;
                                    ArtTransfert.Add(new CoupleMags(QMagDispo.No_Mag, Sa.No_Magasin), Trans);
                                    QteRestante -= Trans.Qte;
                                    if (QteRestante <= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // One entry per model and size that had both sides ranked, even when
                    // regrouping left it empty.
                    Transferts.Add(De.Key, ArtTransfert);
                }
            }

            // Mise en base des transferts
            _lTransfert Transferts_Encours = new _lTransfert();
            foreach (KeyValuePair<ArticleKey, Dictionary<CoupleMags, Transfert>> kp in Transferts)
            {
                foreach (KeyValuePair<CoupleMags, Transfert> kp2 in kp.Value)
                {
                    // A fresh line object is built for every transfer but is kept only when its
                    // model and shop pair is new; otherwise the detail joins the existing line.
                    _lLigneTransfert Ligne = new _lLigneTransfert();
                    StockArticle ArtDe = kp2.Value.Art_Exp;
                    StockArticle ArtRe = kp2.Value.Art_Dest;

                    // Pairs whose quantity fell to 0 during regrouping are not written.
                    if (kp2.Value.Qte > 0)
                    {
                        // Qte_M is 0 and is not among the fields written below; only Qte_D becomes
                        // qt_d.
                        _lDetailTransfert Detail = new _lDetailTransfert(ArtDe.NoArticle, ArtRe.NoArticle, kp2.Value.Qte, 0);
                        Detail.No_Taille = kp.Key.NoLibTaille;
                        Detail.PAD = ArtDe.PA;
                        Detail.PAC = ArtRe.PA;
                        Detail.PaModif = Detail.PAD;
                        Detail.PVD = ArtDe.PV;
                        Detail.PVC = ArtRe.PV;
                        Detail.TaxeD1 = ArtDe.Taxe1;
                        Detail.TaxeD2 = ArtDe.Taxe2;
                        Detail.TaxeC1 = ArtRe.Taxe1;
                        Detail.TaxeC2 = ArtRe.Taxe2;
                        // One transfer line per model and shop pair. Sizes are added as details
                        // under that line.
                        CritMagsIndex CritIndex = new CritMagsIndex(kp.Key.NoCritmod, kp2.Value.Art_Exp.No_Magasin, kp2.Value.Art_Dest.No_Magasin);

                        if (!Transferts_Encours.Lignes.ContainsKey(CritIndex))
                        {
                            Ligne.Add(Detail);
                            Transferts_Encours.Lignes.Add(CritIndex, Ligne);
                        }
                        else
                        {
                            Transferts_Encours.Lignes[CritIndex].Add(Detail);
                        }
                    }
                }
            }

            // When nothing is to move, no transfer header is created and Transferts stays false.
            if (Transferts_Encours.Lignes.Count == 0)
                return;
            else
                this._Transferts = true;
                
            // Progress for the writing stage counts one unit per transfer line.
            Stats.ChangeToStep(3, Transferts_Encours.Lignes.Count);

            Field[] Fields;
            string NomTable;

            NomTable = "enttra";
            // flag combines the ModeTransfert of the arguments with type Enc through
            // StringSQL.ComputeFlagTra, and flag2 records the restocking generation type.
            Fields = new Field[]
			        {
				        new Field("no_collection", this._Environment.UserParams.Comportement.CollectionDefaut),
				        new Field("date_ent", System.DateTime.Now),
				        new Field("libelle", string.Format("Transferts pour réappro. du {0}", System.DateTime.Now)),
				        new Field("coef_pa", 1),
				        new Field("maj", Convert.ToInt32(OpMaj.Partielle)),
				        new Field("flag", StringSQL.ComputeFlagTra((OpTra)this._Args.ModeTransfert, TypeTra.Enc)),
				        new Field("flag2", Convert.ToInt32(OpTypeGenerationTra.Reapprovisionnement))
			        };
			// The header is inserted alone, in its own Operation, before any line, because every
			// line needs its internal number.
			InstructionInsert InsInsert = new InstructionInsert(NomTable, Fields, new AutoCode("code_ent", "no_collection"));
			Operation OpLocale = new Operation();
            OpLocale.Instructions.Add(InsInsert);
            NoReturns ResultatOp = OpLocale.TraitementOperation(LoadingTraitment, this._Environment, SqlConnection);

            // The new header's internal number links every line written below to this header.
            string NoFicheTransfert = ResultatOp.ReturnNo_Interne(NomTable);

            // The header code is read back only when a handler is attached to CreateTransfert; the
            // event is raised before any line is written.
            if (this.CreateTransfert != null)
            {
                SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection, "SELECT t.code_ent, c.libelle FROM enttra AS t LEFT JOIN collection AS c ON (c.no_collection = t.no_collection) WHERE t.no_enttra = '" + EscapeSql(NoFicheTransfert) + "'");
                SqlReader.DatasTraitment += this.readInfosEntTrans_DatasTraitment;
                SqlReader.Execute(LoadingTraitment);
                if (SqlReader.ContextReturnData != null)
                {
                    // The event receives the header code and collection label read back from the
                    // database.
                    this.CreateTransfert(this, new CreateTransfertEventArgs(((string[])(SqlReader.ContextReturnData))[0], ((string[])(SqlReader.ContextReturnData))[1]));
                }
            }

            Field Maj;
            Instructions OpListe = new Instructions();
            foreach (KeyValuePair<CritMagsIndex, _lLigneTransfert> CritLigne in Transferts_Encours.Lignes)
            {
                // By default lines get maj 0 and their details qt_t 0.
                Maj = new Field("maj", 0);
                // With ModeTransfert 0, lines get maj 2 and qt_t equal to qt_d, so the transfer is
                // recorded as already carried out.
                if (this._Args.ModeTransfert == 0)
                {
                    Maj = new Field("maj", 2);
                }

                NomTable = "ligtra";
                Fields = new Field[]
					{
						new Field("no_magasind", CritLigne.Key.No_MagE),
						new Field("no_magasinc", CritLigne.Key.No_MagR),
						new Field("no_critmod", CritLigne.Key.No_Critmod),
						new Field("no_enttra", NoFicheTransfert),
						new Field("date_tra", StringSQL.FormatSQLDateTime(System.DateTime.Now)),
						Maj
					};
				InstructionInsert InsertLigneTransfert = new InstructionInsert(NomTable, Fields, new AutoCode("code_ligne", "no_enttra"));

                // Progress advances once per line, whatever the number of sizes it carries.
                Stats.CurrentNbMade += 1;

                // Details are attached to their line's insert rather than to the batch, so a line
                // and its sizes are sent in the same Operation.
                foreach (_lDetailTransfert Det in CritLigne.Value.Tailles.Values)
                {
                    RepGestionBase.Replication.Fields DetailFields = new RepGestionBase.Replication.Fields();
                    DetailFields.Add(new Field("no_articled", Det.No_ArtE));
                    DetailFields.Add(new Field("no_articlec", Det.No_ArtR));
                    if (this._Args.ModeTransfert == 0)
                    {
                        DetailFields.Add(new Field("qt_t", Det.Qte_D));
                    }
                    else
                    {
                        DetailFields.Add(new Field("qt_t", 0));
                    }
                    DetailFields.Add(new Field("qt_d", Det.Qte_D));
                    DetailFields.Add(new Field("pad", Det.PAD));
                    DetailFields.Add(new Field("pvd", Det.PVD));
                    DetailFields.Add(new Field("pac", Det.PAC));
                    DetailFields.Add(new Field("pvc", Det.PVC));
                    DetailFields.Add(new Field("taxed1", Det.TaxeD1));
                    DetailFields.Add(new Field("taxed2", Det.TaxeD2));
                    DetailFields.Add(new Field("taxec1", Det.TaxeC1));
                    DetailFields.Add(new Field("taxec2", Det.TaxeC2));

                    InstructionInsert InsertDetailTransfert = new InstructionInsert("dettra", DetailFields);
                    InsertLigneTransfert.Instructions.Add(InsertDetailTransfert);
                }
                OpListe.Add(InsertLigneTransfert);
                // Lines are sent in batches of _LignesBlocInstructions per Operation. The leftover
                // batch is sent after the loop.
                if (OpListe.Count >= _LignesBlocInstructions)
                {
                    Operation OpListeCommande = new Operation();
                    OpListeCommande.Instructions.Add(OpListe);
                    OpListeCommande.TraitementOperation(LoadingTraitment, this._Environment, SqlConnection);
                    OpListe = new Instructions();
                }
            }

            // Example: 23 lines go out as two batches of 10 inside the loop and a last batch of 3
            // here.
            if (OpListe.Count > 0)
            {
                Operation OpListeCommande = new Operation();
                OpListeCommande.Instructions.Add(OpListe);
                OpListeCommande.TraitementOperation(LoadingTraitment, this._Environment, SqlConnection);
            }
        }

        /// <summary>
        /// Moves qte units: the receiver's need falls and its availability rises, and the
        /// supplier's availability falls and its need rises. Stock itself is not changed here.
        /// </summary>
        private void UpdateStockArticle(StockArticle ArticleE, StockArticle ArticleR, int qte)
        {
            // Example: moving 1 unit from a supplier at QteDispo 3 and QteNeeded -3 to a receiver
            // at QteNeeded 2 and QteDispo -2 leaves the supplier at 2 and -2 and the receiver at 1
            // and -1.
            ArticleR.QteDispo = ArticleR.QteDispo + qte;
            ArticleR.QteNeeded = ArticleR.QteNeeded - qte;

            ArticleE.QteDispo = ArticleE.QteDispo - qte;
            ArticleE.QteNeeded = ArticleE.QteNeeded + qte;
        }

        /// <summary>
        /// Reads code_ent and the collection label for both transfer and order headers; the caller
        /// gets them as a two-element string array in ContextReturnData.
        /// </summary>
        private void readInfosEntTrans_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Holds the last row read, or null when the query returns nothing.
            Reader.ContextReturnData = null;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Reader.ContextReturnData = new string[] { SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1) };
            }
        }

        /// <summary>
        /// Header code and collection label of a newly inserted transfer header, as read back from
        /// the database.
        /// </summary>
        public class CreateTransfertEventArgs
        {
            public string CodeTransfert = "", Collection = "";
            public CreateTransfertEventArgs(string CodeTransfert, string Collection)
            {
                this.CodeTransfert = CodeTransfert;
                this.Collection = Collection;
            }
        }

        public delegate void CreateTransfertEventHandler(ManageReappro Source, CreateTransfertEventArgs Args);
        /// <summary>
        /// Raised at most once per GenerateTransferts call, synchronously, after the header insert
        /// and before the lines are written.
        /// </summary>
        public event CreateTransfertEventHandler CreateTransfert;

        /// <summary>
        /// Makes two passes over the ranked receivers that still have a need. The first builds one
        /// order header per shop and per first supplier of the article's brand. The second, for
        /// each header, inserts it, reads it back for CreateCde, gathers the matching needs into
        /// one line per model with a detail per article, and sends the lines in batches.
        /// </summary>
        private void GenerateCommandes(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, ProgressStats Stats)
        {
            TEntCdes Commandes = new TEntCdes();
            foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> CritVal in _ArtRPrioritaires)
            {
                foreach (KeyValuePair<string, StockArticle> MagVal in CritVal.Value)
                {
                    if (MagVal.Value.QteNeeded > 0)
                    {
                        TEntCde Commande = null;
                        foreach (TEntCde C in Commandes)
                        {
                            // Orders are grouped per shop and per the brand's first supplier,
                            // giving one order header for each pair.
                            if (C.No_Magasin == MagVal.Value.No_Magasin && C.No_Fournisseur == this._MarqFourns[MagVal.Value.NoMarque][0])
                            {
                                Commande = C;
                                break;
                            }
                        }

                        if (Commande == null)
                        {
                            Commande = new TEntCde();
                            Commande.No_Fournisseur = this._MarqFourns[MagVal.Value.NoMarque][0];
                            Commande.No_Magasin = MagVal.Value.No_Magasin;
                            Commandes.Add(Commande);
                        }
                    }
                }
            }

            // Progress for orders counts one unit per header.
            Stats.ChangeToStep(4, Commandes.Count);
            
            string NomTable;
            Field[] Fields;

            foreach (TEntCde Cde in Commandes)
            {
                NomTable = "entcde";
                Fields = new Field[]
				{
					new Field("no_collection", this._Environment.UserParams.Comportement.CollectionDefaut),
					new Field("no_fournisseur", Cde.No_Fournisseur),
					new Field("no_magasin", Cde.No_Magasin),
					new Field("date_ent", System.DateTime.Now),
					new Field("libelle", string.Format("Commandes pour réappro. du {0}", System.DateTime.Now)),
					new Field("coef_pa", 1),
					new Field("maj", Convert.ToInt32(OpMaj.Partielle)),
					new Field("flag_type", "256")
				};
				InstructionInsert InsInsert = new InstructionInsert(NomTable, Fields,
                    new AutoCode("code_ent", "no_collection"),
                    new AutoMulti("entmulti"));

                Stats.CurrentNbMade += 1;
                
                Operation OpLocale = new Operation();
                OpLocale.Instructions.Add(InsInsert);
                NoReturns ResultatOp = OpLocale.TraitementOperation(LoadingTraitment, this._Environment, SqlConnection);

                // The internal number returned by the insert links the read-back query and every
                // line of this order.
                Cde.SetNoInterne(ResultatOp.ReturnNo_Interne("entcde"));

                // The read-back and CreateCde only happen when a handler is attached.
                if (this.CreateCde != null)
                {
                    SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection, "SELECT t.code_ent, c.libelle FROM entcde AS t LEFT JOIN collection AS c ON (c.no_collection = t.no_collection) WHERE t.no_entcde = '" + EscapeSql(Cde.No_Interne) + "'");
                    SqlReader.DatasTraitment += this.readInfosEntTrans_DatasTraitment;
                    SqlReader.Execute(LoadingTraitment);
                    if (SqlReader.ContextReturnData != null)
                    {
                        this.CreateCde(this, new CreateCdeEventArgs(((string[])(SqlReader.ContextReturnData))[0], ((string[])(SqlReader.ContextReturnData))[1]));
                    }
                }

                InstructionInsert InsertLigneCde = null;

                // Keyed by model number and rebuilt for each header, so a line never spans two
                // orders.
                Dictionary<string, InstructionInsert> LigneCommandes = new Dictionary<string, InstructionInsert>();
                foreach (KeyValuePair<ArticleKey, Dictionary<string, StockArticle>> CritVal in _ArtRPrioritaires)
                {
                    foreach (KeyValuePair<string, StockArticle> MagVal in CritVal.Value)
                    {
                        // Each header takes every remaining need of its shop whose brand maps to
                        // the same first supplier. Quantities are ordered at PAHC.
                        if (MagVal.Value.QteNeeded > 0 && MagVal.Value.No_Magasin == Cde.No_Magasin && this._MarqFourns[MagVal.Value.NoMarque][0] == Cde.No_Fournisseur)
                        {
                            InsertLigneCde = null;
                            // One order line per model, with one detail per size and article.
                            if (LigneCommandes.ContainsKey(MagVal.Value.Key.NoCritmod))
                            {
                                InsertLigneCde = LigneCommandes[MagVal.Value.Key.NoCritmod];
                            }
                            else
                            {
                                NomTable = "ligcde";
                                Fields = new Field[]
						        {
							        new Field("no_entcde", Cde.No_Interne),
							        new Field("no_critmod", MagVal.Value.Key.NoCritmod),
							        new Field("date_liv", this._Args.DatePrevLivraison.Date)
						        };
						        InsertLigneCde = new InstructionInsert(NomTable, Fields, new AutoCode("code_ligne", "no_entcde"), new AutoMulti("ligmulti"));
                                LigneCommandes.Add(MagVal.Value.Key.NoCritmod, InsertLigneCde);
                            }


                            NomTable = "detcde";
                            Fields = new Field[]
                            {
                                new Field("no_article", MagVal.Value.NoArticle),
                                new Field("qt_cde", MagVal.Value.QteNeeded),
                                new Field("pa", MagVal.Value.PAHC),
                                new Field("pa_hc", MagVal.Value.PAHC),
                                new Field("pv", MagVal.Value.PV),
                                new Field("taxe1", MagVal.Value.Taxe1),
                                new Field("taxe2", MagVal.Value.Taxe2)
                            };
                            InstructionInsert InsertDetailCommande = new InstructionInsert(NomTable, Fields);
                            InsertLigneCde.Instructions.Add(InsertDetailCommande);
                        }
                    }
                }

                Instructions OpListe = new Instructions();

                // The header's maj update is queued before the lines in the first batch.
                OpListe.Add(new InstUpdateNoInterne("entcde", new Field[] { new Field("maj", 2) }, Cde.No_Interne));

                foreach (KeyValuePair<string, InstructionInsert> LigCommande in LigneCommandes)
                {
                    OpListe.Add(LigCommande.Value);
                    // The header update counts toward the batch size, so the first batch carries 9
                    // lines and later ones 10.
                    if (OpListe.Count >= _LignesBlocInstructions)
                    {
                        Operation OpListeCommande = new Operation();
                        OpListeCommande.Instructions.Add(OpListe);
                        OpListeCommande.TraitementOperation(LoadingTraitment, this._Environment, SqlConnection);
                        OpListe = new Instructions();
                    }
                }

                if (OpListe.Count > 0)
                {
                    Operation OpListeCommande = new Operation();
                    OpListeCommande.Instructions.Add(OpListe);
                    OpListeCommande.TraitementOperation(LoadingTraitment, this._Environment, SqlConnection);
                }
                // Set after each header's lines are sent, so it is true once at least one order
                // has been written.
                _Commandes = true;
            }
        }
        /// <summary>
        /// Passed to every StockArticle constructor; it stays null until the LoadArticles handler
        /// creates it.
        /// </summary>
        private Dictionary<String, DonneeArt> _DicArticle;

        /// <summary>
        /// Header code and collection label of a newly inserted order header, as read back from the
        /// database.
        /// </summary>
        public class CreateCdeEventArgs
        {
            public string CodeCommande = "", Collection = "";
            public CreateCdeEventArgs(string CodeCommande, string Collection)
            {
                this.CodeCommande = CodeCommande;
                this.Collection = Collection;
            }
        }

        public delegate void CreateCdeEventHandler(ManageReappro Source, CreateCdeEventArgs Args);
        /// <summary>
        /// Raised once per order header whose read-back returns a row, right after its insert and
        /// before its lines are written.
        /// </summary>
        public event CreateCdeEventHandler CreateCde;

        /// <summary>
        /// Free slot for the caller; no code in this class reads or writes it.
        /// </summary>
        public object Tag;
    }
}
