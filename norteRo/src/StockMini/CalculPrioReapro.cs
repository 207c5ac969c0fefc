/*
 * Ranks, for each breakdown (critmod), the stores that should be replenished first, and encodes
 * that ranking as a dot-separated list of store codes. Calcul runs one aggregate query per
 * breakdown and store and keeps the figures in InfosCritmod. A second query fetches brand-wide
 * figures per store, but only for brands not already cached in _ventesMarque and
 * _totalLivreMarque. Calcul then derives each store's model sales index and brand sales
 * percentage, sorts the stores with PrioMag and returns the codes. The brand cache lasts across
 * calls until ClearBrandsStats runs. GetCodesReappro only reads codes already stored in
 * prioreappro.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using TemplateObjet;
using TemplateObjet.ParamsControl;


using RepGestionSQL;



using RepCommon;

using LoadResources;

using RepGestionBase;

using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;

using RepMetier;


#endregion

namespace norteRo.StockMini
{
    public class CalculPrioReapro
    {
        /// <summary>
        /// Holds the figures from the last Calcul, keyed by breakdown and then by store code.
        /// Entries are overwritten, not cleared, when a breakdown is computed again.
        /// </summary>
        public Dictionary<string, Dictionary<string, InfoPerfMag>> InfosCritmod = new Dictionary<string, Dictionary<string, InfoPerfMag>>();

        /// <summary>
        /// Brand cache, keyed by brand and then by store code, holding the brand's sales since the
        /// sales start date. A brand found here is not queried again.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> _ventesMarque = new Dictionary<string, Dictionary<string, int>>();
        /// <summary>
        /// Per brand, the sum over all stores of deliveries plus incoming transfers minus outgoing
        /// transfers. It is filled together with _ventesMarque.
        /// </summary>
        private Dictionary<string, int> _totalLivreMarque = new Dictionary<string, int>();

        /// <summary>
        /// Returns the stored code for each requested breakdown that has a prioreappro row;
        /// breakdowns without one are absent. Two rows with the same no_critmod make Add throw.
        /// </summary>
        public Dictionary<string, string> GetCodesReappro(ISqlConnectionsPool Connexion, ProgressTraitment traitment, IEnumerable<string> nos_critmod, ParamsValues UserParams)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            string strSQL = string.Format("SELECT no_critmod, code_reappro FROM prioreappro WHERE no_critmod IN ({0})", StringSQL.GenerationIN(nos_critmod));

            var reader = new SQLDirectReader(Connexion, strSQL);
            reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    res.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
                }
            };
            reader.Execute(traitment);
            return res;
        }

        /// <summary>
        /// Empties the brand cache so that the next Calcul queries every brand again. Cached
        /// figures stay tied to the dates of the call that filled them.
        /// </summary>
        public void ClearBrandsStats()
        {
            _totalLivreMarque = new Dictionary<string, int>();
            _ventesMarque = new Dictionary<string, Dictionary<string, int>>();
        }

        /// <summary>
        /// Returns one code string per entry of nos_critmod, such as "A.C.B", or an empty string
        /// when the breakdown had no store row. Sales are counted from DateDebutVentes; deliveries,
        /// orders and transfers are counted from DateDebutMvt. Each no_critmod may appear only
        /// once, because codes_reappro.Add throws on a repeat.
        /// </summary>
        public Dictionary<string, string> Calcul(ISqlConnectionsPool Connexion, ProgressTraitment traitment, IEnumerable<string> nos_critmod, ParamsValues UserParams, DateTime DateDebutVentes, DateTime DateDebutMvt)
        {
            Dictionary<string, string> codes_reappro = new Dictionary<string, string>(); // Les codes de réapprovisionnement associés aux codes modèles
            Dictionary<string, List<ArticleSource>> modele_article = new Dictionary<string, List<ArticleSource>>(); // Permets d'etablir l'ensemble des articles associés à un modèle
            Dictionary<string, Dictionary<string, int>> ventes = new Dictionary<string, Dictionary<string, int>>(); // Les ventes pour chaque modèle pour chaque magasin
            Dictionary<string, int> totalLivre = new Dictionary<string, int>(); // Les livrés tous magasin confondus, pour chaque modèle

            // These are filled per result row: the brand of each breakdown, the store codes that
            // carry it, and every brand seen. The list of brands decides what the brand query has
            // to fetch.
            Dictionary<string, string> marqueCritmod = new Dictionary<string, string>();
            Dictionary<string, List<string>> magasinCritmod = new Dictionary<string, List<string>>();
            List<string> marques = new List<string>();

            // Returns one row per breakdown and store. The columns are: 0 store sales, 1
            // no_critmod, 2 store code, 3 deliveries, 4 brand, 5 average purchase price, 6 total
            // stock, 7 average default-tariff price, 8 store name, 9 quantity still on order, 10
            // incoming transfers, 11 outgoing transfers. The reader below depends on this order.
            StringBuilder strSQL = new StringBuilder(
            "SELECT " +
                // Calcul des ventes
                "(SELECT COALESCE(SUM(dv.qt_vte), 0) " +
                "FROM detvte dv " +
                "LEFT JOIN article AS a ON(a.no_article = dv.no_article)");
            // A sale is tied to a store through the article's no_magasin. Only lines with maj = 2
            // that are not quarantined are counted.
            strSQL.AppendFormat("WHERE dv.no_critmod = c.no_critmod AND dv.maj = 2 AND dv.date_vte >= '{0}' AND dv.quarantaine = 0 AND a.no_magasin = mag.no_magasin), ", StringSQL.FormatSQLDate(DateDebutVentes));

            strSQL.Append("c.no_critmod, mag.code_magasin, " +

                // Calcul des qte livrées
                "(SELECT COALESCE(SUM(dm.qt_liv), 0) " +
                "FROM detmvt dm " +
                "LEFT JOIN ligmvt lm ON (lm.no_ligmvt = dm.no_ligmvt) " +
                "LEFT JOIN entmvt em ON (em.no_entmvt = lm.no_entmvt) ");
            // Deliveries are summed over movement lines of the breakdown whose header store is the
            // current store.
            strSQL.AppendFormat("WHERE em.date_ent >= '{0}' AND dm.flag_type <= {1} AND em.quarantaine = 0 AND lm.no_critmod = c.no_critmod AND em.no_magasin = mag.no_magasin), ", StringSQL.FormatSQLDate(DateDebutMvt), 255);

            strSQL.Append("mod.no_marque, AVG(a.pa), SUM(a.stock), AVG(pt.pv), mag.nom, " +

                // Calcul des qté commandées
                "(SELECT COALESCE(SUM(dc.qt_cde - dc.qt_liv - dc.qt_ann), 0) " +
                "FROM detcde dc " +
                "LEFT JOIN ligcde lc ON (lc.no_ligcde = dc.no_ligcde) " +
                "LEFT JOIN entcde ec ON (lc.no_entcde = ec.no_entcde) ");
            // The outstanding quantity of an order line is ordered minus delivered minus
            // cancelled. For example, 10 ordered, 4 delivered and 1 cancelled counts as 5.
            strSQL.AppendFormat("WHERE ec.date_ent >= '{0}' AND lc.no_critmod = c.no_critmod AND ec.quarantaine = 0 AND ec.no_magasin = mag.no_magasin), ", StringSQL.FormatSQLDate(DateDebutMvt));


            // The transfer subqueries group quantities by sending store, receiving store and
            // breakdown. They then keep the group whose no_magasinc (here) or no_magasind (in the
            // next subquery) is the current store.
            strSQL.Append("(SELECT COALESCE(SUM(tra.qt_t), 0) " +
                "FROM (SELECT COALESCE(SUM(dt.qt_t), 0) AS qt_t, lt.no_magasind, lt.no_magasinc, lt.no_critmod " +
                "FROM dettra dt " +
                "LEFT JOIN ligtra lt ON (dt.no_ligtra = lt.no_ligtra) " +
                "LEFT JOIN enttra et ON (lt.no_enttra = et.no_enttra) ");
            // The IN list is repeated inside the derived table, so the grouping covers only the
            // requested breakdowns.
            strSQL.AppendFormat("WHERE lt.date_tra >= '{0}' AND lt.no_critmod IN ({1}) AND et.quarantaine = 0 ", StringSQL.FormatSQLDate(DateDebutMvt), StringSQL.GenerationIN(nos_critmod));
            strSQL.Append("GROUP BY lt.no_magasind, lt.no_magasinc, lt.no_critmod " +
                ") AS tra " +
                "WHERE tra.no_magasinc = mag.no_magasin AND tra.no_critmod = c.no_critmod), ");


            strSQL.Append("(SELECT COALESCE(SUM(tra.qt_t), 0) " +
                "FROM (SELECT COALESCE(SUM(dt.qt_t), 0) AS qt_t, lt.no_magasind, lt.no_magasinc, lt.no_critmod " +
                "FROM dettra dt " +
                "LEFT JOIN ligtra lt ON (dt.no_ligtra = lt.no_ligtra) " +
                "LEFT JOIN enttra et ON (lt.no_enttra = et.no_enttra) ");
            strSQL.AppendFormat("WHERE lt.date_tra >= '{0}' AND lt.no_critmod IN ({1}) AND et.quarantaine = 0 ", StringSQL.FormatSQLDate(DateDebutMvt), StringSQL.GenerationIN(nos_critmod));
            strSQL.Append("GROUP BY lt.no_magasind, lt.no_magasinc, lt.no_critmod " +
                ") AS tra " +
                "WHERE tra.no_magasind = mag.no_magasin AND tra.no_critmod = c.no_critmod) " +
                
                "FROM critmod c " + // La ventilation par taille
                "LEFT JOIN article a ON (c.no_critmod = a.no_critmod) " + // Tous les articles rattaches a une ventilation
                "LEFT JOIN modele mod ON (mod.no_modele = c.no_modele) ");
            // Only the tariff set as the default in the user parameters is joined, so AVG(pt.pv)
            // reflects that tariff alone.
            strSQL.AppendFormat("LEFT JOIN prix_tarification pt ON (a.no_article = pt.no_article AND pt.no_tarification = {0}) ", UserParams.Comportement.TarificationDefaut);
            strSQL.Append("LEFT JOIN magasin mag ON (a.no_magasin = mag.no_magasin) ");
            // Quarantined articles, models and stores are excluded. Because these filters test
            // columns of left-joined tables, a breakdown with no matching article or store yields
            // no row.
            strSQL.AppendFormat("WHERE c.no_critmod IN ({0}) AND a.quarantaine = 0 AND mod.quarantaine = 0 AND mag.quarantaine = 0 ", StringSQL.GenerationIN(nos_critmod));
            // Grouping by store as well as by breakdown gives one row per pair. The AVG and SUM in
            // columns 5 to 7 therefore run over that store's articles of the breakdown.
            strSQL.Append("GROUP BY c.no_critmod, mag.code_magasin, mod.no_marque, mag.nom, mag.no_magasin ");

            var reader = new SQLDirectReader(Connexion, strSQL.ToString());
            reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    try
                    {
                        InfoPerfMag info = new InfoPerfMag();

                        int ventesMag = SqlDataResult.DataReader.GetInt32(0);
                        String noCritmod = SqlDataResult.DataReader.GetString(1);
                        String codeMag = SqlDataResult.DataReader.GetString(2);
                        if (codeMag == null)
                            continue;
                        int livres = SqlDataResult.DataReader.GetInt32(3);
                        String marque = SqlDataResult.DataReader.GetString(4);

                        info.PA = SqlDataResult.DataReader.GetDecimal(5);
                        info.Stock = SqlDataResult.DataReader.GetInt32(6);
                        info.PV = SqlDataResult.DataReader.GetDecimal(7);
                        info.Magasin = SqlDataResult.DataReader.GetString(8);
                        info.Commandes = SqlDataResult.DataReader.GetInt32(9);
                        int transfertsEntrants = SqlDataResult.DataReader.GetInt32(10);
                        int transfertsSortants = SqlDataResult.DataReader.GetInt32(11);

                        // Store deliveries are net of transfers: 10 delivered, 3 received and 2
                        // sent gives Livres = 11. Livres later decides whether the store counts as
                        // a model seller.
                        info.Livres = livres + transfertsEntrants - transfertsSortants;
                        info.Ventes = ventesMag;
                        info.IndVte = 0;

                        // marques collects each brand once across all breakdowns in this call.
                        if (!marques.Contains(marque))
                            marques.Add(marque);

                        if (!marqueCritmod.ContainsKey(noCritmod))
                            marqueCritmod.Add(noCritmod, marque);

                        if (!magasinCritmod.ContainsKey(noCritmod))
                        {
                            List<String> lst = new List<string>();
                            lst.Add(codeMag);
                            magasinCritmod.Add(noCritmod, lst);
                        }
                        else
                            magasinCritmod[noCritmod].Add(codeMag);

                        // The breakdown's delivery total uses the raw delivered quantity, without
                        // transfers. It is the divisor of every store's sales index.
                        if (totalLivre.ContainsKey(noCritmod))
                            totalLivre[noCritmod] += livres;
                        else
                            totalLivre.Add(noCritmod, livres);

                        if (ventes.ContainsKey(noCritmod))
                        {
                            if (ventes[noCritmod] == null)
                                ventes[noCritmod] = new Dictionary<string, int>();

                            ventes[noCritmod].Add(codeMag, ventesMag);
                        }
                        else
                        {
                            Dictionary<string, int> dict = new Dictionary<string, int>();
                            dict.Add(codeMag, ventesMag);
                            ventes.Add(noCritmod, dict);
                        }

                        // InfosCritmod is shared across calls, so an existing store entry is
                        // replaced with this run's figures.
                        if (InfosCritmod.ContainsKey(noCritmod))
                        {
                            if (InfosCritmod[noCritmod] == null)
                                InfosCritmod[noCritmod] = new Dictionary<string, InfoPerfMag>();

                            if (InfosCritmod[noCritmod].ContainsKey(codeMag))
                                InfosCritmod[noCritmod][codeMag] = info;
                            else
                                InfosCritmod[noCritmod].Add(codeMag, info);
                        }
                        else
                        {
                            Dictionary<string, InfoPerfMag> dict = new Dictionary<string, InfoPerfMag>();
                            dict.Add(codeMag, info);
                            InfosCritmod.Add(noCritmod, dict);
                        }
                    }
                    catch (Exception ex)
                    {
                        string test = ex.Message;
                    }

                }
            };
            reader.Execute(traitment);

            // Only brands missing from the cache are queried. Repeated calls for breakdowns of the
            // same brand therefore run this query once.
            List<string> needBrand = new List<string>();
            foreach (string marque in marques)
                if (!_ventesMarque.ContainsKey(marque))
                    needBrand.Add(marque);

            // Ventes globales pour chaque marque et chaque magasin
            if (needBrand.Count > 0)
            {
                StringBuilder strVtesMarqueSQL = new StringBuilder("SELECT ");
                strVtesMarqueSQL.Append("(");
                strVtesMarqueSQL.Append("SELECT COALESCE(SUM(d.qt_vte), 0) ");
                strVtesMarqueSQL.Append("FROM detvte AS d ");
                strVtesMarqueSQL.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
                strVtesMarqueSQL.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
                strVtesMarqueSQL.Append("LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) ");
                strVtesMarqueSQL.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
                strVtesMarqueSQL.AppendFormat("WHERE d.date_vte >= '{0}' AND d.quarantaine = 0 AND m.no_marque = mar.no_marque AND e.no_magasin = mag.no_magasin), ", StringSQL.FormatSQLDate(DateDebutVentes));


                strVtesMarqueSQL.Append("mar.no_marque, mag.code_magasin, ");

                // Calcul des qte livrées
                strVtesMarqueSQL.Append("(");
                strVtesMarqueSQL.Append("SELECT COALESCE(SUM(d.qt_liv), 0) ");
                strVtesMarqueSQL.Append("FROM detmvt AS d ");
                strVtesMarqueSQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                strVtesMarqueSQL.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
                strVtesMarqueSQL.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) ");
                strVtesMarqueSQL.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
                strVtesMarqueSQL.AppendFormat("WHERE c.quarantaine = 0 AND m.quarantaine = 0 AND e.date_ent >= '{0}' AND e.quarantaine = 0 AND d.flag_type <= {1} AND m.no_marque = mar.no_marque AND e.no_magasin = mag.no_magasin), ", StringSQL.FormatSQLDate(DateDebutMvt), 255);

                strVtesMarqueSQL.Append("(");
                strVtesMarqueSQL.Append("SELECT COALESCE(SUM(d.qt_t), 0) ");
                strVtesMarqueSQL.Append("FROM dettra AS d ");
                strVtesMarqueSQL.Append("LEFT JOIN ligtra AS l ON(d.no_ligtra = l.no_ligtra) ");
                strVtesMarqueSQL.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) ");
                strVtesMarqueSQL.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
                strVtesMarqueSQL.AppendFormat("WHERE l.date_tra >= '{0}' AND m.quarantaine = 0 AND c.quarantaine = 0 AND m.no_marque = mar.no_marque AND l.no_magasinc = mag.no_magasin), ", StringSQL.FormatSQLDate(DateDebutMvt));

                strVtesMarqueSQL.Append("(");
                strVtesMarqueSQL.Append("SELECT COALESCE(SUM(d.qt_t), 0) ");
                strVtesMarqueSQL.Append("FROM dettra AS d ");
                strVtesMarqueSQL.Append("LEFT JOIN ligtra AS l ON(d.no_ligtra = l.no_ligtra) ");
                strVtesMarqueSQL.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) ");
                strVtesMarqueSQL.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
                strVtesMarqueSQL.AppendFormat("WHERE l.date_tra >= '{0}' AND m.quarantaine = 0 AND c.quarantaine = 0 AND m.no_marque = mar.no_marque AND l.no_magasind = mag.no_magasin) ", StringSQL.FormatSQLDate(DateDebutMvt));
                

                // The brand join pairs each non-quarantined store with every listed brand, giving
                // one row per store and brand. The columns are brand sales, brand, store code,
                // deliveries, incoming transfers and outgoing transfers.
                strVtesMarqueSQL.Append("FROM magasin AS mag ");
                strVtesMarqueSQL.AppendFormat("LEFT JOIN marque AS mar ON(mar.no_marque IN({0})) ", StringSQL.GenerationIN(needBrand));
                strVtesMarqueSQL.Append("WHERE mag.quarantaine = 0");

                SQLDirectReader readerMarque = new SQLDirectReader(Connexion, strVtesMarqueSQL.ToString());
                readerMarque.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        int vtesMag = SqlDataResult.DataReader.GetInt32(0);
                        String noMarque = SqlDataResult.DataReader.GetString(1);
                        String codeMag = SqlDataResult.DataReader.GetString(2);

                        if (codeMag == null)
                            continue;

                        int livres = SqlDataResult.DataReader.GetInt32(3);
                        int transfertsEntrants = SqlDataResult.DataReader.GetInt32(4);
                        int transfertsSortants = SqlDataResult.DataReader.GetInt32(5);
                        // Unlike totalLivre, the brand total adds net deliveries. For example, 50
                        // delivered, 5 in and 10 out adds 45.
                        int livresResult = livres + transfertsEntrants - transfertsSortants;

                        if (!_totalLivreMarque.ContainsKey(noMarque))
                            _totalLivreMarque.Add(noMarque, livresResult);
                        else
                            _totalLivreMarque[noMarque] += livresResult;

                        if (_ventesMarque.ContainsKey(noMarque))
                        {
                            if (_ventesMarque[noMarque] == null)
                                _ventesMarque[noMarque] = new Dictionary<string, int>();

                            _ventesMarque[noMarque].Add(codeMag, vtesMag);
                        }
                        else
                        {
                            Dictionary<string, int> dict = new Dictionary<string, int>();
                            dict.Add(codeMag, vtesMag);
                            _ventesMarque.Add(noMarque, dict);
                        }
                    }
                };
                readerMarque.Execute(traitment);
                }

            // Calcul du classement des modèles

            foreach (string noCritmod in nos_critmod)
            {
                // isAdded mirrors the keys that the two index passes place in magasinsCdeReappro.
                StringBuilder codeReappro = new StringBuilder();
                Dictionary<string, PrioMag> magasinsCdeReappro = new Dictionary<string, PrioMag>();
                Dictionary<string, bool> isAdded = new Dictionary<string, bool>();

                #region Indice de vente du modèle
                // The sales index is store sales divided by the breakdown's total deliveries
                // across all stores. If stores A and B sold 6 and 2 against 20 units delivered in
                // all, A gets 0.3 and B gets 0.1. No index is set when nothing was delivered.
                if (ventes.ContainsKey(noCritmod))
                {
                    // totalLivre has a key whenever ventes does, because both are filled from the
                    // same rows.
                    int nbLivres = totalLivre[noCritmod];
                    if (nbLivres > 0)
                        foreach (KeyValuePair<string, int> pair in ventes[noCritmod])
                        {
                            decimal IndVte = (decimal)pair.Value / nbLivres;

                            InfosCritmod[noCritmod][pair.Key].IndVte = IndVte;

                            // On ajouté le magasin si il est vendeur car il n'aura qu'un ordre de classement de la selection "sur les modèles" et après les magasins "globaux"
                            if (InfosCritmod[noCritmod][pair.Key].Livres > 0)
                            {
                                // Only stores with positive net deliveries join as model sellers
                                // (ventes = true). This places them ahead of every other store in
                                // the sort.
                                magasinsCdeReappro.Add(pair.Key, new PrioMag(pair.Key, IndVte, true, 0));
                                isAdded.Add(pair.Key, true);
                            }
                        }
                }
                #endregion

                #region Indice de vente de la marque
                String marque = "";
                if (marqueCritmod.ContainsKey(noCritmod))
                    marque = marqueCritmod[noCritmod];

                // The brand percentage is the store's brand sales as a share, in percent, of the
                // brand's net deliveries over all stores. For example, 30 sales against 200
                // delivered gives 30 / 2 = 15. A breakdown that had no row has no stores in
                // magasinCritmod, so nothing is set for it.
                if (_ventesMarque.ContainsKey(marque))
                {
                    int nbLivresMarque = _totalLivreMarque[marque];

                    if (magasinCritmod.ContainsKey(noCritmod))
                         if(nbLivresMarque > 0)
                            foreach (string codeMag in magasinCritmod[noCritmod])
                            {
                                if (_ventesMarque[marque].ContainsKey(codeMag))
                                {
                                    int encoreLivres = _ventesMarque[marque][codeMag];
                                    var pourcentVentes = (decimal)encoreLivres / ((decimal)nbLivresMarque / 100);

                                    InfosCritmod[noCritmod][codeMag].PourcentMarque = pourcentVentes;

                                    // A store already added as a model seller keeps its place and
                                    // only gains the percentage as a tie-breaker. Any other store
                                    // joins as a non-seller ranked by the percentage, and again
                                    // only if its net deliveries are positive.
                                    if (!isAdded.ContainsKey(codeMag))
                                    {
                                        // On ajouté le magasin si il est vendeur car il n'aura qu'un ordre de classement de la selection "sur les marques" et après les magasins "globaux"
                                        if (InfosCritmod[noCritmod][codeMag].Livres > 0)
                                        {
                                            magasinsCdeReappro.Add(codeMag, new PrioMag(codeMag, 0, false, pourcentVentes));
                                            isAdded.Add(codeMag, true);
                                        }
                                    }
                                    else
                                    {
                                        magasinsCdeReappro[codeMag].indVentesMarque = pourcentVentes;
                                    }
                                }
                            }
                }
                #endregion

                #region Les magasins sont classés du plus prioritaire au moins prioritaire
                /* 4 - Classement des magasins des ventes de modèles dans l'ordre du plus vendeur au moins vendeur
                 * 5 - Classement des magasins des ventes de marques dans l'ordre du plus vendeur de la marque au moins vendeur */

                if (magasinCritmod.ContainsKey(noCritmod))
                    foreach(string codeMag in magasinCritmod[noCritmod])
                        if (!magasinsCdeReappro.ContainsKey(codeMag))
                            magasinsCdeReappro.Add(codeMag, new PrioMag(codeMag, 0, false, 0));

                // Stores of the breakdown not yet added enter just above with both keys at zero,
                // so they sort last. List.Sort is not stable, so stores with equal keys have no
                // fixed order.
                List<PrioMag> sortList = new List<PrioMag>(magasinsCdeReappro.Values);
                sortList.Sort();

                // Codes are joined with dots in priority order, for example "A.C.B". The check on
                // the builder stops a dot from leading the string.
                foreach (PrioMag mag in sortList)
                {
                    if (codeReappro.ToString() != "")
                        codeReappro.Append(".");
                    codeReappro.Append(mag.code_mag);
                }
                #endregion

                codes_reappro.Add(noCritmod, codeReappro.ToString());
            }
            return codes_reappro;
        }

        /// <summary>
        /// Sort key for one store. CompareTo returns a negative value when this instance should
        /// come before Autre, and stores with model sales always come first.
        /// </summary>
        private class PrioMag : IComparable<PrioMag>
        {
            public String code_mag = "";
            public decimal indVentes;
            public decimal indVentesMarque;
            public bool ventes;

            public PrioMag(String code_mag, decimal indVentes, bool ventes, decimal indVentesMarque)
            {
                this.code_mag = code_mag;
                this.indVentes = indVentes;
                this.ventes = ventes;
                this.indVentesMarque = indVentesMarque;
            }

            /// <summary>
            /// Sellers are ordered by descending sales index, then by descending brand percentage.
            /// Non-sellers are ordered by descending brand percentage only. For sellers A(0.3, 10)
            /// and B(0.3, 15), B comes first; a non-seller C with 40 still follows both.
            /// </summary>
            public int CompareTo(PrioMag Autre)
            {
                if (!Autre.ventes && ventes)
                    return -1;
                else if (Autre.ventes && !ventes)
                    return 1;
                else
                {
                    if (ventes)
                    {
                        int res = Autre.indVentes.CompareTo(indVentes);
                        if (res != 0)
                            return res;
                        else return Autre.indVentesMarque.CompareTo(indVentesMarque);

                    }
                    else
                        return Autre.indVentesMarque.CompareTo(indVentesMarque);
                }
            }
        }
    }
}
