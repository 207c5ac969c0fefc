/*
 * Keeps an in-memory grid of ideal stock quantities for one model: every article is one size of
 * one critmod in one store. LoadFromCritMod fills it from the database; it must run first because
 * it sets the model, the size grid and the store list that every later call reads. The copy and
 * fill methods then change StockIdeal values, creating lines where they are missing. Sauvegarder
 * turns the changes into save instructions, looking up prices for lines that have no database
 * article yet. A single Mutex guards all this state, and a thread that owns a Mutex can take it
 * again, so the locked methods can call one another.
 */
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using DesignProgress;
using InfosReaders;
using LienSGBDM;
using norteRo.StockMini;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using TemplateObjet;
using Filters;
using ExtractionWindow;
using LoadResources;
using System.Text;
using Parametre;
using System.Threading;

namespace StockIdeal
{
    #region CleArticle

    /// <summary>
    /// Composite key (critmod, store, size) that finds at most one StockArticle in _ArtsByKey; as a
    /// struct, its default equality compares all three strings.
    /// </summary>
    public struct CleArticle
    {
        public string NoCritmod;
        public string NoMagasin;
        public string NoLibTaille;

        public CleArticle(string NoCrit, string NoMag, string NoTaille)
        {
            NoCritmod   = NoCrit;
            NoMagasin   = NoMag;
            NoLibTaille = NoTaille;
        }
        /// <summary>
        /// The text leaves out NoMagasin, so keys that differ only by store print the same.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Crit {0} | Taille {1}", NoCritmod, NoLibTaille);
        }
    }

    #endregion CleArticle

    #region ManageStockI

    /// <summary>
    /// Enumerating an instance yields the articles grouped by store number, taken from _ArtsByMag.
    /// </summary>
    public class ManageStockI : IEnumerable<KeyValuePair<string, List<StockArticle>>>
    {
        private SModele _Modele;
        private TGrille_Taille _GrilleTaille;
	    /// <summary>
	    /// Holds the model built by the most recent LoadFromCritMod; it is unset until that call
	    /// has run.
	    /// </summary>
	    public SModele Modele
	    {
            get
            {
                _Mutex.WaitOne();
                try
                {
                    return _Modele;
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
            }
	    }
        /// <summary>
        /// This getter is the only one that reads state without taking _Mutex.
        /// </summary>
        public TGrille_Taille GrilleTaille
	    {
            get { return _GrilleTaille; }
	    }

        /// <summary>
        /// Returns the result of TemplateObjet.AutoObject.StaticClone applied to the store
        /// dictionary, not the field itself.
        /// </summary>
        public Dictionary<string, Magasin> MagasinsList
        {
            get
            {
                _Mutex.WaitOne();
                try
                {
                    return (Dictionary<string, Magasin>)TemplateObjet.AutoObject.StaticClone(_Magasins);
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Captured from the current user's settings at construction and passed to the price lookup
        /// when a new line is saved.
        /// </summary>
        private string _MonnaieDefaut       = "";
        private string _TarificationDefaut  = "";

        /// <summary>
        /// Every public member that touches the dictionaries or the model takes this mutex for the
        /// whole call. A nested call on the same thread takes it again, and each acquisition is
        /// released in its own finally block.
        /// </summary>
        private Mutex _Mutex = new Mutex();

        /// <summary>
        /// Stores known for this load, keyed by store number and filled from the first load query
        /// whether or not the store has articles.
        /// </summary>
        private Dictionary<string, Magasin>                     _Magasins   = new Dictionary<string, Magasin>();
        /// <summary>
        /// Three indexes over the same StockArticle objects, so a quantity changed through one is
        /// seen through the others. Only AddNewArticle adds to them, which keeps the three in step.
        /// </summary>
        private Dictionary<string, List<StockArticle>>          _ArtsByCrit = new Dictionary<string, List<StockArticle>>();
        private Dictionary<string, List<StockArticle>>          _ArtsByMag  = new Dictionary<string, List<StockArticle>>();
        private Dictionary<CleArticle, StockArticle>            _ArtsByKey  = new Dictionary<CleArticle, StockArticle>();

        /// <summary>
        /// Reads the current user's default currency and pricing once; later changes to those
        /// settings do not reach this instance.
        /// </summary>
        public ManageStockI()
        {
            _MonnaieDefaut      = CurrentUser.Params.Comportement.MonnaieDefaut;
            _TarificationDefaut = CurrentUser.Params.Comportement.TarificationDefaut;
        }
        
        #region Chargements d'information
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string EscapeSql(string Value)
        {
            if (Value == null)
                return "";
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the whole state for one critmod. One reader builds the model and the size grid,
        /// then a second reader runs the store query (UID 0) and the article query (UID 1), and its
        /// callback dispatches on the query UID.
        /// </summary>
        public void LoadFromCritMod(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No_CritMod)
        {
            _Mutex.WaitOne();
            try
            {
                // Clearing first means a reload never mixes articles or stores from an earlier
                // model.
                _ArtsByCrit.Clear();
                _ArtsByKey.Clear();
                _ArtsByMag.Clear();
                _Magasins.Clear();

                StringBuilder query_1 = new StringBuilder();
                query_1.Append("SELECT m.no_magasin AS m_no_mag, m.nom AS m_nom, m.code_magasin AS m_code_mag, m.ville AS m_ville, s.nom AS s_nom ");
                query_1.Append("FROM magasin AS m LEFT JOIN societe AS s ON (s.no_societe = m.no_societe) ");

                // Lets the front-end filter narrow the store list; any SQL it returns is added as
                // a WHERE clause, otherwise every store is read.
                FrontEndFilterComponent FilterComponent = new FrontEndFilterComponent();
                FilterComponent.FilterQuery(query_1.ToString());
                if (FilterComponent.SQLFilter != "")
                {
                    query_1.Append(" WHERE ");
                    query_1.Append(FilterComponent.SQLFilter);
                }

                // This reader must finish before the data queries, because the article handler
                // prunes _Modele.CritMods.
                SQLDirectReader getModele = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                getModele.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    _Modele = SModele.CreateModeleOnCritmod(No_CritMod, Reader);
                    _GrilleTaille = TGrille_Taille.CreateGrille_Taille(_Modele.No_Grille_Taille, Reader);
                };
                getModele.Execute(LoadingTraitment);

                StringBuilder query_2 = new StringBuilder();
                query_2.Append("SELECT a.no_article AS a_no_article, a.no_libtaille AS a_no_libtaille, a.no_critmod AS a_no_critmod, ");
                query_2.Append("a.no_magasin AS a_no_magasin, a.stock AS a_stock, a.qsm AS a_mini, ");
                query_2.Append("a.pa AS a_pa, a.pa_hc AS a_pa_hc, a.qvt AS a_qvt, p.pv AS p_pv, ");
                query_2.Append("l.libelle AS l_libelle, l.ordre AS l_ordre, l.no_grille_taille AS l_no_grilletaille ");
                query_2.Append("FROM article AS a ");
                query_2.Append("LEFT JOIN libtaille AS l ON (a.no_libtaille = l.no_libtaille) ");
                // The pricing number is read from the user settings at this moment, not from the
                // copy taken in the constructor.
                query_2.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_prix_tarification = '{0}') ", EscapeSql(CurrentUser.Params.Comportement.TarificationDefaut));
                query_2.AppendFormat("WHERE a.no_critmod = '{0}' ", EscapeSql(No_CritMod));

                // The UIDs given here are the values the switch below dispatches on.
                SQLQuery[] queries=
                {
                    new SQLQuery(0, query_1.ToString()),
                    new SQLQuery(1, query_2.ToString())
                };
                SQLDirectReader getDatas = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, queries);
                getDatas.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    switch (SqlDataResult.Query.UID)
                    {
                        case 0:
                            while (SqlDataResult.DataReader.Read())
                            {
                                // Checked on every row, so a cancelled load stops inside the loop
                                // rather than after it.
                                Reader.CancelCheck();

                                string no_mag = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_mag"));

                                // The join with the company table can yield the same store more
                                // than once, so only the first row for a store is kept.
                                if (!_Magasins.ContainsKey(no_mag))
                                {
                                    _Magasins.Add(no_mag, new Magasin(
                                          no_mag
                                        , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_code_mag"))
                                        , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_nom"))
                                        , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("s_nom"))
                                        , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_ville"))));
                                }
                            }
                            break;
                        case 1:
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();

                                // The critmod and size make up the ArticleKey; the store goes into
                                // No_Magasin, and AddNewArticle joins the three into a CleArticle.
                                ArticleKey Key = new ArticleKey(
                                    SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod")),
                                    SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille")));

                                StockArticle Art = new StockArticle(Key, SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article")), null);
                                Art.Stock       = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_stock"));
                                Art.StockIdeal  = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_mini"));
                                // Snapshot of the loaded quantity. Sauvegarder compares against
                                // it, so only lines whose quantity changed are saved.
                                Art.StockIdealOrigin = Art.StockIdeal;
                                Art.QteVendue   = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_qvt"));
                                Art.PA          = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
                                Art.PAHC        = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa_hc"));
                                Art.PV          = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));
                                Art.No_Magasin  = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_magasin"));

                                // Dictionary.Add throws on a duplicate key, so two rows with the
                                // same critmod, store and size stop the load.
                                AddNewArticle(Art);
                            }

                            // Matches are collected first and removed in a second pass, because a
                            // List cannot be changed while a foreach runs over it. Afterwards
                            // every remaining critmod whose No_Interne is a key has at least one
                            // article in _ArtsByCrit.
                            List<SCritMod> CritModsA_Enlever = new List<SCritMod>();
                            // On supprime les CritMods sans articles
                            foreach (SCritMod CritMod in _Modele.CritMods)
                            {
                                if (!_ArtsByCrit.ContainsKey(CritMod.No_Interne))
                                    CritModsA_Enlever.Add(CritMod);
                            }
                            foreach (SCritMod CritMod in CritModsA_Enlever)
                                _Modele.CritMods.Remove(CritMod);
                            break;
                        default:
                            break;
                    }
                };

                getDatas.Execute(LoadingTraitment);
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// True only when at least one article is held for the store; a store in _Magasins with no
        /// articles gives false.
        /// </summary>
        public bool IsMagasinActif(string NoMagasin)
        {
            _Mutex.WaitOne();
            try
            {
                return _ArtsByMag.ContainsKey(NoMagasin);
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
	    /// <summary>
	    /// Unlike IsMagasinActif, this works for any store read by the first query, with or without
	    /// articles.
	    /// </summary>
	    public Magasin GetMagasinFromNo(string no_mag)
	    {
            _Mutex.WaitOne();
            try
            {
                if (_Magasins.ContainsKey(no_mag))
                {
                    return _Magasins[no_mag];
                }
                // An unknown number throws a translated message instead of returning null.
                throw new Exception(LoadPack.Translate("Le numéro de magasin n'existe pas."));
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
	    }
        /// <summary>
        /// Linear search of the loaded size grid, returning null when no size has this internal
        /// number. It takes no lock itself and is called from readerPrice_RawTraitement, which
        /// holds the mutex.
        /// </summary>
        private TLibTaille GetLibTaille(string No_LibTaille)
        {
            foreach (TLibTaille LibTaille in this.GrilleTaille.LibTailles)
            {
                if (LibTaille.No_Interne == No_LibTaille)
                    return LibTaille;
            }
            return null;
        }
        #endregion Chargements d'information

        #region Client Operation
        /// <summary>
        /// Callers hold the mutex. An empty critmod, size or store number is rejected, since any of
        /// them would make an unusable key.
        /// </summary>
        private void AddNewArticle(StockArticle Art)
        {
            if( Art.Key.NoCritmod == "")
                throw new ArgumentException(LoadPack.Translate("Le numéro de Critmod ne peut pas être nul !"), "Art.Key.NoCritmod");
            if (Art.Key.NoLibTaille == "")
                throw new ArgumentException(LoadPack.Translate("Le numéro de LibTaille ne peut pas être nul !"), "Art.Key.NoLibTaille");
            if (Art.No_Magasin == "")
                throw new ArgumentException(LoadPack.Translate("Le numéro de Magasin ne peut pas être nul !"), "Art.Key.NoMagasin");

            if (!_ArtsByCrit.ContainsKey(Art.Key.NoCritmod))
                _ArtsByCrit.Add(Art.Key.NoCritmod, new List<StockArticle>());

            if (!_ArtsByMag.ContainsKey(Art.No_Magasin))
                _ArtsByMag.Add(Art.No_Magasin, new List<StockArticle>());

            // The keyed index is filled first: a duplicate key throws here, before the article
            // reaches either list. The lists above already exist in that case, because an article
            // with the same critmod and store was added earlier.
            _ArtsByKey.Add(new CleArticle(Art.Key.NoCritmod, Art.No_Magasin, Art.Key.NoLibTaille), Art);
            _ArtsByCrit[Art.Key.NoCritmod].Add(Art);
            _ArtsByMag[Art.No_Magasin].Add(Art);
        }
        /// <summary>
        /// An empty string is a wildcard. Both set gives one critmod in one store, both empty gives
        /// every article, and one set gives that critmod or that store across the other axis. The
        /// result is a new list holding the shared article objects.
        /// </summary>
        public List<StockArticle> GetArticlesFromCritMag(string No_Critmod, string No_Magasin)
        {
            _Mutex.WaitOne();
            try
            {
                List<StockArticle> ArtsToRet = new List<StockArticle>();
                if (No_Critmod != "" && No_Magasin != "")
                {
                    if (!_ArtsByCrit.ContainsKey(No_Critmod))
                        return ArtsToRet;
                    
                    foreach (StockArticle Art in _ArtsByCrit[No_Critmod])
			        {
			            if (Art.No_Magasin == No_Magasin)
			                ArtsToRet.Add(Art);
			        }
                }
                else if (No_Critmod == "" && No_Magasin == "")
                {
                    // Filled from the keyed index, so every article is listed exactly once.
                    foreach (KeyValuePair<CleArticle, StockArticle> Pair in _ArtsByKey)
                    {
                        ArtsToRet.Add(Pair.Value);
                    }
                }
                else if (No_Critmod != "" && No_Magasin == "")
                {
                    // An unknown critmod or store gives an empty list instead of a
                    // KeyNotFoundException from the indexer.
                    if (!_ArtsByCrit.ContainsKey(No_Critmod))
                        return ArtsToRet;

                    foreach (StockArticle Art in _ArtsByCrit[No_Critmod])
                    {
                        ArtsToRet.Add(Art);
                    }
                }
                else if (No_Critmod == "" && No_Magasin != "")
                {
                    if (!_ArtsByMag.ContainsKey(No_Magasin))
                        return ArtsToRet;

                    foreach (StockArticle Art in _ArtsByMag[No_Magasin])
                    {
                        ArtsToRet.Add(Art);
                    }
                }

                return ArtsToRet;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Returns null when no article has this key; it takes the mutex even when called from
        /// inside another locked method.
        /// </summary>
        private StockArticle GetArticle(CleArticle ArtKey)
        {
            _Mutex.WaitOne();
            try
            {
                if (_ArtsByKey.ContainsKey(ArtKey))
                    return _ArtsByKey[ArtKey];
                return null;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Sets the ideal quantity for one key, creating the line if absent. A created line has no
        /// database article number, so Sauvegarder later sends it down the insert path.
        /// </summary>
        public void CreateOrUpdateQteIdeale(CleArticle ArtKey, int Qte)
        {
            _Mutex.WaitOne();
            try
            {
                StockArticle Art = GetArticle(ArtKey);
                if (Art == null)
                {
                    Art = new StockArticle(new ArticleKey(ArtKey.NoCritmod, ArtKey.NoLibTaille));
                    Art.No_Magasin = ArtKey.NoMagasin;
                    Art.StockIdeal = Qte;
                    AddNewArticle(Art);
                }
                // For an existing line, these two assignments overwrite its store and quantity;
                // for a new line they repeat the values just set.
                Art.No_Magasin = ArtKey.NoMagasin;
                Art.StockIdeal = Qte;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Copies the ideal quantities of one source line, a critmod in a store, onto a destination
        /// line, matching sizes by size number. The source and destination must differ: an
        /// overwrite zeroes the destination first, and if it were the source the copy would read
        /// back those zeros.
        /// </summary>
        private void CopyLine(string src_NoCritmod, string src_NoMag, string dst_NoCritmod, string dst_NoMag, bool bOverwrite)
        {
            _Mutex.WaitOne();
            try
            {
                // Overwrite mode makes the destination an exact copy of the source. Sizes held
                // only by the destination end at 0; for example source S=3, M=5 and destination
                // S=1, L=4 give S=3, M=5 (created) and L=0.
                if (bOverwrite)
                {
                    // The indexer throws KeyNotFoundException if the destination critmod has no
                    // articles.
                    foreach (StockArticle Art in _ArtsByCrit[dst_NoCritmod])
                    {
                        if (Art.No_Magasin == dst_NoMag)
                            Art.StockIdeal = 0;
                    }
                    foreach (StockArticle Art in GetArticlesFromCritMag(src_NoCritmod, src_NoMag))
                    {
                        CreateOrUpdateQteIdeale(new CleArticle(dst_NoCritmod, dst_NoMag, Art.Key.NoLibTaille), Art.StockIdeal);
                    }
                }
                else
                {
                    // Fill mode changes only destination sizes whose quantity is 0. For example
                    // source S=3, L=4 and destination S=1, L=0 give S=1 and L=4.
                    foreach (StockArticle Art in GetArticlesFromCritMag(src_NoCritmod, src_NoMag))
                    {
                        CleArticle Cle = new CleArticle(dst_NoCritmod, dst_NoMag, Art.Key.NoLibTaille);
                        StockArticle DstArt = GetArticle(Cle);
                        if ( DstArt == null )
                        {
                            DstArt = new StockArticle(new ArticleKey(Cle.NoCritmod, Cle.NoLibTaille));
                            DstArt.No_Magasin = Cle.NoMagasin;
                            AddNewArticle(DstArt);
                        }
                        DstArt.No_Magasin = Cle.NoMagasin;
                        if ( DstArt.StockIdeal == 0)
                            DstArt.StockIdeal = Art.StockIdeal;
                    }
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        #region MakeSame...

        /// <summary>
        /// Copies the line of no_crit in no_mag into every other known store, including stores that
        /// have no articles yet, whose lines are then created.
        /// </summary>
        public void MakeSameOneCritInEachMag(ProgressTraitment MakeSameTraitment, string no_crit, string no_mag)
        {
            _Mutex.WaitOne();
            try
            {
                foreach (string DstMagKey in _Magasins.Keys)
                {
	                if (DstMagKey != no_mag)
                    {
                        CopyLine(no_crit, no_mag, no_crit, DstMagKey, true);
                        // Cancellation is checked after each store, so a cancel leaves the stores
                        // already copied changed.
                        MakeSameTraitment.CancelCheck();
                    }
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Gives every other critmod of the model, in the same store, the ideal-stock grid of
        /// no_crit.
        /// </summary>
        public void MakeSameAllCritInOneMag(ProgressTraitment MakeSameTraitment, string no_crit, string no_mag)
        {
            _Mutex.WaitOne();
            try
            {
                //on fait la même grille de stocks idéaux à tous les critmods
                foreach (SCritMod CritMod in _Modele.CritMods)
                {
                    // Critmods are matched here by No_Critmod, while the load pruning matched them
                    // by No_Interne.
                    if (CritMod.No_Critmod != no_crit)
                    {
                        CopyLine(no_crit, no_mag, CritMod.No_Critmod, no_mag, true);
                        MakeSameTraitment.CancelCheck();
                    }
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Overwrites every (critmod, store) pair except the source with the source line. With 3
        /// critmods and 4 stores that makes 12 pairs and 11 copies.
        /// </summary>
        public void MakeSameAllCritInEachMag(ProgressTraitment MakeSameTraitment, string no_crit, string no_mag)
        {
            _Mutex.WaitOne();
            try
            {
                foreach (SCritMod CritMod in _Modele.CritMods)
                {
                    foreach (string DstMagKey in _Magasins.Keys)
                    {
                        // The only pair skipped is the source itself, whose quantities an
                        // overwrite would reset to zero.
                        if (CritMod.No_Critmod != no_crit || DstMagKey != no_mag)
                        {
                            CopyLine(no_crit, no_mag, CritMod.No_Critmod, DstMagKey, true);
                            MakeSameTraitment.CancelCheck();
                        }
                    }
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Walks the same pairs as MakeSameAllCritInEachMag, but in fill mode, so only quantities
        /// at 0 take the source value.
        /// </summary>
        public void MakeSameAllEmptyFields(ProgressTraitment MakeSameTraitment, string no_crit, string no_mag)
        {
            _Mutex.WaitOne();
            try
            {
                foreach (SCritMod CritMod in _Modele.CritMods)
                {
                    foreach (string DstMagKey in _Magasins.Keys)
                    {
                        if (CritMod.No_Critmod != no_crit || DstMagKey != no_mag)
                        {
                            CopyLine(no_crit, no_mag, CritMod.No_Critmod, DstMagKey, false);
                            MakeSameTraitment.CancelCheck();
                        }
                    }
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Sets every size already present in the (no_crit, no_mag) line to valeur; sizes that have
        /// no article in that line are not created.
        /// </summary>
        public void MakeSameAllTailles(ProgressTraitment MakeSameTraitment, string no_crit, string no_mag, int valeur)
        {
            _Mutex.WaitOne();
            try
            {
                // With both numbers set, each returned article has exactly the key built below, so
                // the lookup finds it.
                foreach (StockArticle Art in GetArticlesFromCritMag(no_crit, no_mag))
                {
                    CleArticle Cle = new CleArticle(no_crit, no_mag, Art.Key.NoLibTaille);
                    StockArticle DstArt = GetArticle(Cle);
                    if (DstArt == null)
                    {
                        DstArt = new StockArticle(new ArticleKey(Cle.NoCritmod, Cle.NoLibTaille));
                        AddNewArticle(DstArt);
                    }
                    DstArt.StockIdeal = valeur;
                }
                // Cancellation is checked once, after the whole line has been set.
                MakeSameTraitment.CancelCheck();
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        #endregion MakeSame...

        #endregion Client Operation

        #region Sauvegarde

        /// <summary>
        /// Builds save instructions for every line whose ideal quantity differs from the loaded
        /// snapshot; for example origin 4 and current 6 produce a change, while equal values
        /// produce nothing. The instructions are only returned here; nothing is written by this
        /// method.
        /// </summary>
        public Instructions Sauvegarder(ProgressTraitment Source)
        {
            _Mutex.WaitOne();
            try
            {
                Instructions Insts = new Instructions();

                foreach (StockArticle StockArt in _ArtsByKey.Values)
                {
                    if (StockArt.StockIdeal != StockArt.StockIdealOrigin)
                    {
                        if (StockArt.NoArticle != "")
                        {
                            // A line that already exists in the database only needs its qsm
                            // column, the same column the load read into StockIdeal.
                            Insts.Add(new InstMajArticle(StockArt.NoArticle, true, new Field("qsm", StockArt.StockIdeal)));
                        }
                        else
                        {
                            // On a pas encore l'article
                            // on va aller gratter l'information nécessaire pour le prix
                            Traitment getPrice = new Traitment();
                            // The price lookup runs as a Traitment. The article travels through
                            // ContextData and comes back through ContextReturnData, filled in by
                            // readerPrice_RawTraitement.
                            getPrice.TraitmentProc += new Traitment.TraitmentEventHandler(getPrice_TraitmentProc);
                            getPrice.ContextData = StockArt;
                            getPrice.Execute(Source);
                            StockArticle Art = (StockArticle)getPrice.ContextReturnData;

                            // The new article row carries the prices just looked up, and the sale
                            // price goes into a nested insert for the user's default pricing.
                            InstArticle InstArticle = new InstArticle(new Field("no_article", Art.NoArticle),
                                                 new Field("no_critmod", Art.Key.NoCritmod),
                                                 new Field("no_magasin", Art.No_Magasin),
                                                 new Field("no_libtaille", Art.Key.NoLibTaille),
                                                 new Field("qsm", Art.StockIdeal),
                                                 new Field("pa", Art.PA),
                                                 new Field("pa_hc", Art.PAHC));
                            InstArticle.Instructions.Add(new InstructionInsert("prix_tarification",
                                                                               new Field("no_tarification", CurrentUser.Params.Comportement.TarificationDefaut),
                                                                               new Field("pv", Art.PV)));
                            Insts.Add(InstArticle);
                        }
                    }
                }
                return Insts;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Hands the article on to a database reader and copies that reader's result back to the
        /// Traitment, so Sauvegarder can read it after Execute.
        /// </summary>
        private void getPrice_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            SQLDirectReader readerPrice = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            readerPrice.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readerPrice_RawTraitement);
            readerPrice.ContextData = Source.ContextData;
            readerPrice.Execute(Source);
            Source.ContextReturnData = readerPrice.ContextReturnData;
        }

        /// <summary>
        /// Finds purchase and sale prices for a line that is not yet in the database and writes
        /// them into the article. It takes the mutex because it reads the model and the size grid.
        /// </summary>
        private void readerPrice_RawTraitement(SQLDirectReader Reader)
        {
            _Mutex.WaitOne();
            try
            {
                StockArticle Art = (StockArticle)Reader.ContextData;
                // A missing article or a size number absent from the loaded grid ends the lookup
                // without setting a return value.
                if (Art == null)
                    return;

                TLibTaille LibTaille = GetLibTaille(Art.Key.NoLibTaille);
                if (LibTaille == null)
                    return;

                // Finds the model's critmod by internal number, because its Pm value is passed to
                // the price lookup.
                SCritMod CritMod = null;
                foreach (SCritMod Imutable in this._Modele.CritMods)
                {
                    if (Art.Key.NoCritmod == Imutable.No_Interne)
                    {
                        CritMod = Imutable;
                        break;
                    }
                }

                // The store's own currency is passed alongside the default currency and pricing
                // captured in the constructor.
                InfosMagasin Magasin = LienSGBDM.SGBDM.Magasins.GetByNo(Art.No_Magasin);

                GuessPrice guessPrice = new GuessPrice();
                if (guessPrice.FindPrice(Reader, LienSGBDM.SGBDM.ListeConnexions, CritMod.Pm, Art.Key.NoCritmod, Art.No_Magasin, Art.Key.NoLibTaille,
                                         Magasin.Monnaie.NoMonnaie, _MonnaieDefaut, _TarificationDefaut, CurrentUser.Params.Comportement.TailleDecimal))
                {
                    if (guessPrice != null)
                    {
                        Art.PA      = guessPrice.PA;
                        Art.PAHC    = guessPrice.PA_HC;
                        Art.PV      = guessPrice.PV;
                    }
                    // On success the article itself, now carrying PA, PAHC and PV, is the reader's
                    // return value.
                    Reader.ContextReturnData = Art;
                    return;
                }
                // When no price is found, a UEG_Exception with this fixed code is thrown.
                throw new logger.UEG_Exception(150994958);
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        #endregion Sauvegarde


        #region IEnumerable<KeyValuePair<string,List<StockArticle>>> Members

        /// <summary>
        /// The mutex is released as soon as the enumerator is returned, so the loop itself runs
        /// unlocked. A dictionary enumerator throws InvalidOperationException if _ArtsByMag gains a
        /// key while it is in use.
        /// </summary>
        public IEnumerator<KeyValuePair<string, List<StockArticle>>> GetEnumerator()
        {
            _Mutex.WaitOne();
            try
            {
                return _ArtsByMag.GetEnumerator();
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic form enumerates the same store dictionary in the same way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            _Mutex.WaitOne();
            try
            {
                return _ArtsByMag.GetEnumerator();
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        #endregion
    }
    #endregion ManageStockI

}
