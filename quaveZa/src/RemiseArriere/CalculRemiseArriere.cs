/*
 * Spreads a supplier's rebate over the stock it delivered in a date window and recomputes the
 * moving average costs that follow from it. Calcul sums the supplier's delivery value in the
 * window and derives a scaling coefficient. It then gathers every article/critmod/store key
 * touched by those deliveries, or by transfers of the same critmods, and rolls each key's stock
 * and value back to the window start through _CalculPampArriere. Deliveries, transfers and sales
 * from that start are replayed in date order, queuing line price updates and then article average
 * updates. The changes are returned to the caller as an Instructions list, with the log write
 * added last, and the per-key state lives in one dictionary for the whole call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using RepCommon;
using LoadResources;
using TemplateObjet;
using TemplateObjet.ParamsControl;

namespace quaveZa.RemiseArriere
{
    internal partial class CalculRemiseArriere
    {
        /// <summary>
        /// Created anew at the start of every Calcul call. NiveauErreur reads it, so that property
        /// needs a prior Calcul call on the same instance.
        /// </summary>
        private LogWriter _LogWriter;
        /// <summary>
        /// Supplies the rounding precision (Comportement.TailleDecimal) for rebated prices and the
        /// formatting used when delivery note codes are logged.
        /// </summary>
        private readonly ParamsValues         _UserParam;
        /// <summary>
        /// Start of the window. It is the point the stock is rolled back to and the point the
        /// replay starts from.
        /// </summary>
        private readonly DateTime           _DateDeb;
        /// <summary>
        /// End of the window. It bounds which deliveries count toward the total and get the lowered
        /// price. The replay itself has no upper date, so later movements are recomputed too.
        /// </summary>
        private readonly DateTime           _DateFin;

        /// <summary>
        /// Reflects the most severe level written to the current log, so it only has meaning once
        /// Calcul has created _LogWriter.
        /// </summary>
        public Typeligne NiveauErreur { get { return _LogWriter.NiveauErreur; } }

        #region Variables

        /// <summary>
        /// Supplier number. It is embedded in several SQL texts, always passed through _TexteSQL
        /// first.
        /// </summary>
        private readonly string _No_Fournisseur = "";
        #endregion

        #region Constructeur/Destructeur

        /// <summary>
        /// Only stores the arguments. No query runs until Calcul.
        /// </summary>
        public CalculRemiseArriere(string No_Fournisseur, DateTime DateDeb, DateTime DateFin, ParamsValues UserParam)
        {
            _No_Fournisseur = No_Fournisseur;
            _DateDeb = DateDeb;
            _DateFin = DateFin;
            _UserParam = UserParam;
        }

        #endregion        
        
        #region Calcul

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'B becomes O''B. A null input returns null.
        /// </summary>
        private static string _TexteSQL(string Valeur)
        {
            return Valeur == null ? null : Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Builds the rebate updates and returns them with the log. montant is the rebate amount;
        /// Traitement and Pool are passed to every reader so each query uses the same progress
        /// tracking and connection pool. On any early exit the list holds only the log write.
        /// </summary>
        public Instructions Calcul(ProgressTraitment Traitement, ISqlConnectionsPool Pool, decimal montant)
        {
            Instructions ins = new Instructions();

            // The log title carries both window dates in short date form.
            _LogWriter = new LogWriter(LoadPack.StringFormat("Remises arrières du {0:d} au {1:d}", _DateDeb, _DateFin), TypeLogApplicatif.RemiseArriere);

            // A zero rebate writes only the log and returns no price updates.
            if (montant == 0)
            {
                ins.Add(_LogWriter.InstructionsWrite());
                return ins;
            }

            // Records the supplier and the rebate amount, formatted with two decimals, before any
            // query runs.
            _LogWriter.Add(string.Format("Remise arrière du fournisseur [(FOURN {0})] d'un montant de {1:n2}", _No_Fournisseur, montant), Typeligne.Information);

            try
            {
                #region Montant total des bons de livraison dans la période

                // First query: the total of the pa column over this supplier's delivery headers
                // dated inside the window. It is the base the rebate is divided against.
                StringBuilder req = new StringBuilder();
                req.Append("SELECT SUM(pa) ");
                req.Append("FROM entmvt AS e ");
                req.AppendFormat("WHERE e.no_fournisseur = '{0}' AND e.date_ent >= '{1}' AND e.date_ent <= '{2}' AND e.flag_type <= '{3}'", _TexteSQL(_No_Fournisseur), StringSQL.FormatSQLDate(_DateDeb), StringSQL.FormatSQLDate(_DateFin), 127);

                decimal totalpa = 0;
                // The reader callback runs while Execute is in progress and writes into the
                // captured totalpa, so the value is only ready after Execute returns.
                SQLDirectReader readTotalpa = new SQLDirectReader(Pool, req.ToString());
                readTotalpa.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        // SUM yields one row, so the loop assigns totalpa once.
                        totalpa = SqlDataResult.DataReader.GetDecimal(0);
                    }
                };
                // Execute runs the query and the handler above before control moves to the zero
                // check.
                readTotalpa.Execute(Traitement);


                // With no deliveries in the period there is nothing to spread the rebate over, and
                // dividing by totalpa below would fail.
                if (totalpa == 0)
                {
                    ins.Add(_LogWriter.InstructionsWrite());
                    return ins;
                }

                // The rebate scales every delivery price in the period by coef. Example:
                // deliveries total 1000 and the rebate is 200, so coef = (1000 - 200) / 1000 =
                // 0.8. A rebate of zero or less, or one equal to or above the total, gives a coef
                // outside (0, 1) and nothing is changed.
                decimal coef = (totalpa - montant) / totalpa;
                if (coef <= 0 || coef >= 1)
                {
                    ins.Add(_LogWriter.InstructionsWrite());
                    return ins;
                }

                #endregion

                #region Liste des bons de livraison dans la période

                // Used as a set of delivery note keys already logged. The bool value is never
                // read.
                Dictionary<string, bool> listEntete = new Dictionary<string, bool>();

                req = new StringBuilder();
                // Second query: one row per delivery detail of this supplier in the window, with
                // the fields needed to build a key and its earliest date.
                req.Append("SELECT d.no_article, l.no_critmod, c.pm, e.date_ent, e.no_magasin, e.code_ent, e.no_collection ");
                req.Append("FROM detmvt AS d ");
                req.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                req.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
                req.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
                req.AppendFormat("WHERE e.no_fournisseur = '{0}' AND e.date_ent >= '{1}' AND e.date_ent <= '{2}' AND e.flag_type <= '{3}' ", _TexteSQL(_No_Fournisseur), StringSQL.FormatSQLDate(_DateDeb), StringSQL.FormatSQLDate(_DateFin), 127);
                req.Append("ORDER BY e.date_ent");

                // One entry per key from Cle(). It is filled here and by the transfer query, then
                // carries each key's stock, value and running Pamp through the rollback and the
                // replay.
                Dictionary<string, _ModifPamp> dicListeCalCul = new Dictionary<string, _ModifPamp>();

                SQLDirectReader readBonLiv = new SQLDirectReader(Pool, req.ToString());
                readBonLiv.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();

                        // Each row builds a candidate entry. It is only stored when its key is
                        // new.
                        _ModifPamp modifPamp = new _ModifPamp();
                        modifPamp.No_Article = SqlDataResult.DataReader.GetString(0);
                        modifPamp.No_CritMod = SqlDataResult.DataReader.GetString(1);
                        modifPamp.Pm = SqlDataResult.DataReader.GetBoolean(2);
                        modifPamp.Date = SqlDataResult.DataReader.GetDateTime(3);
                        modifPamp.No_Magasin = SqlDataResult.DataReader.GetString(4);
                        // Liv marks keys reached through a supplier delivery. Only such keys have
                        // their transfer lines rewritten during the replay.
                        modifPamp.Liv = true;

                        // Only the first row per key is kept. Because rows arrive ordered by
                        // date_ent, Date holds the earliest delivery date for that key, and later
                        // price rewrites start from it.
                        if (!dicListeCalCul.ContainsKey(modifPamp.Cle()))
                        {
                            dicListeCalCul.Add(modifPamp.Cle(), modifPamp);
                        }

                        // Column 5 is read as a 64-bit integer and formatted with PCode only for
                        // the log text.
                        long code = SqlDataResult.DataReader.GetInt64(5);
                        string collection = SqlDataResult.DataReader.GetString(6);
                        // Code and collection together identify a delivery note, so each note is
                        // logged once even though it yields one row per detail.
                        string cleEntete = $"{code}-{collection}";

                        if (!listEntete.ContainsKey(cleEntete))
                        {
                            _LogWriter.Add(LoadPack.StringFormat("Traitement du bon {0} de la collection [(COL {1})]", ProcedureFormatage.PCode(_UserParam, code), collection));
                            listEntete.Add(cleEntete, true);
                        }
                    }
                };
                // After Execute, dicListeCalCul and listEntete hold every delivered key and note
                // in the window.
                readBonLiv.Execute(Traitement);


                // No delivery details means no stock to revalue, so only the log is returned.
                if (dicListeCalCul.Count == 0)
                {
                    ins.Add(_LogWriter.InstructionsWrite());
                    return ins;
                }

                #endregion

                #region Liste des transfers dans la période

                req = new StringBuilder();
                req.Append("SELECT d.no_articlec, d.no_articled, l.no_critmod, c.pm, e.date_ent, l.no_magasinc, l.no_magasind ");
                req.Append("FROM dettra AS d ");
                req.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
                req.Append("LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) ");
                req.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
                // Third query: transfers in the window whose critmod appears among the delivered
                // keys. Both sides of each transfer become keys, so stock moved between stores is
                // revalued as well.
                req.AppendFormat("WHERE l.no_critmod IN({0}) AND e.date_ent >= '{1}' AND e.date_ent <= '{2}' ", StringSQL.GenerationIN(_ModifPamp.ListCritmod(dicListeCalCul.Values)), StringSQL.FormatSQLDate(_DateDeb), StringSQL.FormatSQLDate(_DateFin));
                req.Append("ORDER BY e.date_ent");

                SQLDirectReader readTransfer = new SQLDirectReader(Pool, req.ToString());
                readTransfer.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();

                        // The side read from no_articlec and no_magasinc, which the replay treats
                        // as the receiving side (code 2).
                        _ModifPamp modifPamp = new _ModifPamp();
                        modifPamp.No_Article = SqlDataResult.DataReader.GetString(0);
                        modifPamp.No_CritMod = SqlDataResult.DataReader.GetString(2);
                        modifPamp.Pm = SqlDataResult.DataReader.GetBoolean(3);
                        modifPamp.Date = SqlDataResult.DataReader.GetDateTime(4);
                        modifPamp.No_Magasin = SqlDataResult.DataReader.GetString(5);
                        // Liv stays false for keys reached only through a transfer, so their
                        // transfer prices are not rewritten below; only their running stock and
                        // value are rebuilt.
                        modifPamp.Liv = false;

                        // A key already added by a delivery keeps its Liv = true entry, because
                        // only new keys are inserted.
                        if (!dicListeCalCul.ContainsKey(modifPamp.Cle()))
                        {
                            dicListeCalCul.Add(modifPamp.Cle(), modifPamp);
                        }

                        // The side read from no_articled and no_magasind, which the replay treats
                        // as the sending side (code 1).
                        modifPamp = new _ModifPamp();
                        modifPamp.No_Article = SqlDataResult.DataReader.GetString(1);
                        modifPamp.No_CritMod = SqlDataResult.DataReader.GetString(2);
                        modifPamp.Pm = SqlDataResult.DataReader.GetBoolean(3);
                        modifPamp.Date = SqlDataResult.DataReader.GetDateTime(4);
                        modifPamp.No_Magasin = SqlDataResult.DataReader.GetString(6);
                        modifPamp.Liv = false;

                        if (!dicListeCalCul.ContainsKey(modifPamp.Cle()))
                        {
                            dicListeCalCul.Add(modifPamp.Cle(), modifPamp);
                        }
                    }
                };
                // Once this returns, the set of keys is final. The rollback and replay work only
                // on these keys.
                readTransfer.Execute(Traitement);

                #endregion

                // On calcul le pamp de départ pour toutes les articles concernés  
                #region Calcul du pamp de départ

                foreach (_ModifPamp modifPamp in dicListeCalCul.Values)
                {
                    // Each key's stock and value are first brought back to their state at
                    // _DateDeb, so the replay below can rebuild them movement by movement.
                    _CalculPampArriere(modifPamp, Traitement, Pool, out modifPamp.Mouvement, out modifPamp.Stock, out modifPamp.Valeur);
                }

                #endregion

                // On recalcul tous les mouvements dans un période pour les articles concernés
                #region Recalcul des mouvements


                List<string> listArticle = _ModifPamp.ListArticle(dicListeCalCul.Values);
                // These three lists drive the WHERE filter of every branch of the replay query. A
                // movement passes if its article is listed, or if both its critmod and its store
                // are listed.
                List<string> listCrit = _ModifPamp.ListCritmod(dicListeCalCul.Values);
                List<string> listmagasin = _ModifPamp.ListMagasin(dicListeCalCul.Values);

                req = new StringBuilder();

                req.Append("(");
                // Code '0' rows are deliveries from any supplier. The fourn column is 1 only for
                // this supplier, which the replay uses to decide which deliveries get the rebate.
                req.AppendFormat("SELECT '0' AS code, d.qt_liv, d.pa, d.no_detmvt, e.date_ent AS date, e.flag_type, c.pm, c.no_critmod, e.no_magasin, d.no_article, CASE WHEN e.no_fournisseur = '{0}' THEN 1 ELSE 0 END AS fourn ", _TexteSQL(_No_Fournisseur));
                req.Append("FROM detmvt AS d ");
                req.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                req.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
                req.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) ");
                // The same article/critmod-and-store filter is repeated in each branch of the
                // UNION. The "AND (" and "OR " pieces are placed so the parentheses still balance
                // when either list is empty.
                req.AppendFormat("WHERE e.date_ent >= '{0}' AND e.flag_type < '{1}' ", StringSQL.FormatSQLDate(_DateDeb), 256);

                if (listArticle.Count != 0)
                    req.AppendFormat("AND (d.no_article IN({0}) ", StringSQL.GenerationIN(listArticle));
                else
                    req.Append("AND (");

                if (listCrit.Count != 0 && listmagasin.Count != 0 && listArticle.Count != 0)
                    req.Append("OR ");
                else if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.Append("");
                else
                    req.Append(") ");

                if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.AppendFormat("(l.no_critmod IN({0}) AND e.no_magasin IN({1}))) ", StringSQL.GenerationIN(listCrit), StringSQL.GenerationIN(listmagasin));

                req.Append(" UNION ");

                // Code '2' rows are the receiving side of transfers, priced with pac. The constant
                // columns keep the column count and order equal across the UNION branches.
                req.Append("SELECT '2' AS code , d.qt_t, d.pac, d.no_dettra, e.date_ent AS date, 0, c.pm, c.no_critmod, l.no_magasinc, d.no_articlec, 0 ");
                req.Append("FROM dettra AS d ");
                req.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
                req.Append("LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) ");
                req.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) ");
                req.AppendFormat("WHERE e.date_ent >= '{0}' ", StringSQL.FormatSQLDate(_DateDeb));

                if (listArticle.Count != 0)
                    req.AppendFormat("AND (d.no_articlec IN({0}) ", StringSQL.GenerationIN(listArticle));
                else
                    req.Append("AND (");

                if (listCrit.Count != 0 && listmagasin.Count != 0 && listArticle.Count != 0)
                    req.Append("OR ");
                else if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.Append("");
                else
                    req.Append(") ");

                if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.AppendFormat("(l.no_critmod IN({0}) AND l.no_magasinc IN({1}))) ", StringSQL.GenerationIN(listCrit), StringSQL.GenerationIN(listmagasin));

                req.Append(" UNION ");

                // Code '1' rows are the sending side of transfers, priced with pad, on the article
                // and store of that side.
                req.Append("SELECT '1' AS code , d.qt_t, d.pad, d.no_dettra, e.date_ent AS date, 0, c.pm, c.no_critmod, l.no_magasind, d.no_articled, 0 ");
                req.Append("FROM dettra AS d ");
                req.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
                req.Append("LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) ");
                req.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) ");
                req.AppendFormat("WHERE e.date_ent >= '{0}' ", StringSQL.FormatSQLDate(_DateDeb));

                if (listArticle.Count != 0)
                    req.AppendFormat("AND (d.no_articled IN({0}) ", StringSQL.GenerationIN(listArticle));
                else
                    req.Append("AND (");

                if (listCrit.Count != 0 && listmagasin.Count != 0 && listArticle.Count != 0)
                    req.Append("OR ");
                else if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.Append("");
                else
                    req.Append(") ");

                if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.AppendFormat("(l.no_critmod IN({0}) AND l.no_magasind IN({1}))) ", StringSQL.GenerationIN(listCrit), StringSQL.GenerationIN(listmagasin));

                req.Append(" UNION ");

                // Code '3' rows are sales with maj = 2, using the sale date as date and the
                // critmod stored on the sale detail itself rather than on the line.
                req.Append("SELECT '3' AS code , d.qt_vte, d.pamp, d.no_detvte, e.date_vte AS date, 0, c.pm, c.no_critmod, e.no_magasin, d.no_article, 0 ");
                req.Append("FROM detvte AS d ");
                req.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
                req.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
                req.Append("LEFT JOIN critmod AS c ON(d.no_critmod = c.no_critmod) ");
                req.AppendFormat("WHERE e.date_vte >= '{0}' AND d.maj = 2 ", StringSQL.FormatSQLDate(_DateDeb));

                if (listArticle.Count != 0)
                    req.AppendFormat("AND (d.no_article IN({0})", StringSQL.GenerationIN(listArticle));
                else
                    req.Append("AND (");

                if (listCrit.Count != 0 && listmagasin.Count != 0 && listArticle.Count != 0)
                    req.Append("OR ");
                else if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.Append("");
                else
                    req.Append(") ");

                if (listCrit.Count != 0 && listmagasin.Count != 0)
                    req.AppendFormat("(d.no_critmod IN({0}) AND e.no_magasin IN({1}))) ", StringSQL.GenerationIN(listCrit), StringSQL.GenerationIN(listmagasin));

                // Rows are sorted by date first, then code, so movements are replayed in
                // chronological order; on the same date deliveries (0) come before transfers
                // out (1), transfers in (2) and sales (3).
                req.Append(") ORDER BY date, code");

                // Fourth query: every movement of the gathered keys from _DateDeb onward. The
                // handler below replays them and accumulates update instructions into ins.
                SQLDirectReader readMouvement = new SQLDirectReader(Pool, req.ToString());
                readMouvement.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();

                        _ModifPamp modifPamp = new _ModifPamp();
                        modifPamp.Pm = SqlDataResult.DataReader.GetBoolean(6);
                        modifPamp.No_CritMod = SqlDataResult.DataReader.GetString(7);
                        modifPamp.No_Magasin = SqlDataResult.DataReader.GetString(8);
                        // Only the key fields are read first, so that rows outside the gathered
                        // keys can be skipped cheaply.
                        modifPamp.No_Article = SqlDataResult.DataReader.GetString(9);

                        string cle = modifPamp.Cle();
                        // Movements whose key was not gathered above are read but ignored.
                        if (dicListeCalCul.ContainsKey(cle))
                        {
                            // The dictionary entry is shared, so Stock, Valeur and Pamp build up
                            // across rows of the same key in date order. They start from the
                            // values set by _CalculPampArriere.
                            modifPamp = dicListeCalCul[cle];
                            string type = SqlDataResult.DataReader.GetString(0);
                            // Column 1 is the quantity, column 2 the stored unit price of the
                            // line, and column 3 the line's identifier, used as the key of each
                            // update.
                            int qt_mvt = SqlDataResult.DataReader.GetInt32(1);
                            decimal pa = SqlDataResult.DataReader.GetDecimal(2);
                            // This is the rebated price rounded to the configured decimals. Only
                            // delivery rows (code 0) write it back; the other codes overwrite it
                            // with the running average.
                            decimal pamp = Math.Round(pa * coef, _UserParam.Comportement.TailleDecimal);
                            DateTime date = SqlDataResult.DataReader.GetDateTime(4);

                            InstructionUpdate ins2 = null;
                            // The code string picks the movement kind. A value outside 0 to 3
                            // leaves the key unchanged.
                            switch (type)
                            {
                                case "0":
                                    // Only this supplier's deliveries inside the rebate window and on
                                    // or after the key's first delivery get the lowered price. Other
                                    // deliveries add value at their stored price.
                                    if (date <= _DateFin && date >= modifPamp.Date && Convert.ToInt32(SqlDataResult.DataReader.GetValue(10)) == 1)
                                    {
                                        // Rewrites this delivery line's pa with the rounded
                                        // rebated price, addressing it by no_detmvt.
                                        ins2 = new InstructionUpdate("detmvt", new Field[] { new Field("pa", pamp) }, SqlDataResult.DataReader.GetString(3));
                                        ins.Add(ins2);
                                        // Example: pa 10, coef 0.8, qt 5 adds 40 to Valeur, while
                                        // the line is written with pa 8 at the configured
                                        // decimals.
                                        modifPamp.Valeur += pa * coef * qt_mvt;
                                    }
                                    else
                                        modifPamp.Valeur += pa * qt_mvt;

                                    modifPamp.Stock += qt_mvt;

                                    // A zero stock leaves the previous Pamp, which avoids dividing
                                    // by zero.
                                    if (modifPamp.Stock != 0)
                                        modifPamp.Pamp = Math.Round(modifPamp.Valeur / modifPamp.Stock, 4);

                                    break;
                                case "2":
                                    // The transfer line is priced at the running average before
                                    // this movement is added. At zero stock it uses the last known
                                    // Pamp.
                                    if (modifPamp.Stock != 0)
                                        pamp = Math.Round(modifPamp.Valeur / modifPamp.Stock, 4);
                                    else
                                        pamp = Math.Round(modifPamp.Pamp, 4);

                                    // The transfer line is rewritten only for delivery keys and
                                    // only from the key's first delivery date onward. Other keys
                                    // keep their stored transfer price.
                                    if (modifPamp.Liv && date >= modifPamp.Date)
                                    {
                                        // Writes the average computed before this movement into
                                        // pac of the transfer detail.
                                        ins2 = new InstructionUpdate("dettra", new Field[] { new Field("pac", pamp) }, SqlDataResult.DataReader.GetString(3));
                                        ins.Add(ins2);

                                        // The value added uses the line's own pac scaled by coef,
                                        // not the average just written to the line.
                                        modifPamp.Valeur += pa * coef * qt_mvt;
                                    }
                                    else
                                        modifPamp.Valeur += pa * qt_mvt;

                                    modifPamp.Stock += qt_mvt;

                                    if (modifPamp.Stock != 0)
                                        modifPamp.Pamp = Math.Round(modifPamp.Valeur / modifPamp.Stock, 4);
                                    break;
                                case "1":
                                    // Computes the average before the stock leaves. For a delivery
                                    // key on or after its first delivery date, it is written to
                                    // pad.
                                    if (modifPamp.Stock != 0)
                                        pamp = Math.Round(modifPamp.Valeur / modifPamp.Stock, 4);
                                    else
                                        pamp = Math.Round(modifPamp.Pamp, 4);

                                    if (modifPamp.Liv && date >= modifPamp.Date)
                                    {
                                        // Stock leaving by transfer removes value at its own line
                                        // price, scaled by coef when the key is a rebated delivery
                                        // key.
                                        modifPamp.Valeur -= pa * coef * qt_mvt;

                                        ins2 = new InstructionUpdate("dettra", new Field[] { new Field("pad", pamp) }, SqlDataResult.DataReader.GetString(3));
                                        ins.Add(ins2);
                                    }
                                    else
                                        modifPamp.Valeur -= pa * qt_mvt;

                                    // Pamp is not recomputed after stock leaves by transfer. The
                                    // next movement recomputes the average itself from Valeur and
                                    // Stock when stock is not zero.
                                    modifPamp.Stock -= qt_mvt;
                                    break;
                                case "3":
                                    if (modifPamp.Stock != 0)
                                        pamp = Math.Round(modifPamp.Valeur / modifPamp.Stock, 4);
                                    else
                                        pamp = Math.Round(modifPamp.Pamp, 4);

                                    // Every sale of a gathered key since _DateDeb is rewritten,
                                    // whether or not the key came from a delivery, because the
                                    // rebate changes the average of any key it reaches.
                                    ins2 = new InstructionUpdate("detvte", new Field[] { new Field("pamp", pamp) }, SqlDataResult.DataReader.GetString(3));
                                    // A sale removes value at the recomputed average, so the
                                    // running Pamp is unchanged by sales.
                                    modifPamp.Valeur -= pamp * qt_mvt;
                                    modifPamp.Stock -= qt_mvt;

                                    ins.Add(ins2);
                                    break;
                            }
                        }
                    }
                };
                // After this, each entry's Pamp holds the average left by its last stock increase
                // in the replay.
                readMouvement.Execute(Traitement);

                #endregion

                #region Recalcul des pamps dans les articles
               
                foreach (_ModifPamp modifPamp in dicListeCalCul.Values)
                {
                    // A zero Pamp means no average was computed for this key, so the article price
                    // is left untouched.
                    if (modifPamp.Pamp == 0)
                        continue;

                    // Pm keys update by article number. Other keys update every article row
                    // matching the critmod and store.
                    if (modifPamp.Pm)
                    {
                        // A Pm key updates the single article row by its number, matching the
                        // filter _CalculPampArriere used for it.
                        ins.Add(new InstructionUpdate("article", new Field[] { new Field("pamp", modifPamp.Pamp) }, modifPamp.No_Article));
                    }
                    else
                    {
                        // A non-Pm key updates every article row with this critmod and store. The
                        // condition template takes the two field values in order.
                        ins.Add(new InstructionUpdateWithCondition("article", new Field("pamp", modifPamp.Pamp), "no_critmod = {0} AND no_magasin = {1}", new Field("no_critmod", modifPamp.No_CritMod), new Field("no_magasin", modifPamp.No_Magasin)));
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Walks the exception and each inner exception in turn, so nested causes appear in
                // the log as well.
                Exception inner = ex;
                while (inner != null)
                {
                    // Each exception in the inner chain is logged as HTML lines before it is
                    // rethrown. The log instructions added here are not returned, because the
                    // exception propagates.
                    _LogWriter.Add(inner.Message.Replace("\n", "<br/>") + "<br/><br/><i>" + (inner.Source ?? "").Replace("\n", "<br/>") + (inner.StackTrace ?? "").Replace("\n", "<br/>") + "</i>", Typeligne.Critique);
                    inner = inner.InnerException;
                }
                // throw without an argument rethrows the original exception with its stack intact.
                throw;
            }

            // Added after all updates, so on success the log write comes last in the returned
            // list.
            ins.Add(_LogWriter.InstructionsWrite());

            return ins;
        }

        /// <summary>
        /// This rolls the current article stock and value back to _DateDeb. It starts from the
        /// article totals, adds back sales and transfers out since then, and subtracts deliveries
        /// and transfers in since then. Example: stock 10 now, 4 sold and 6 delivered since
        /// _DateDeb, gives 10 + 4 - 6 = 8.
        /// </summary>
        private void _CalculPampArriere(_ModifPamp ModifPamp, ProgressTraitment Traitement, ISqlConnectionsPool Pool, out int Mouvement, out int Stock, out decimal Valeur)
        {
            // Five summed queries, on articles, sales, deliveries, transfers in and transfers out,
            // build the stock and value at _DateDeb for one key.
            StringBuilder req = new StringBuilder();
            // Locals are used because the reader callbacks cannot write to out parameters
            // directly. They are copied into the out parameters at the end.
            int mouvement = 0, stock = 0;
            decimal valeur = 0;

            // Article
            req.Append("SELECT SUM(a.stock), SUM(a.pamp * a.stock)");
            req.Append("FROM article AS a ");
            req.AppendFormat("WHERE ", StringSQL.FormatSQLDate(_DateDeb));

            // The same Pm test as the final article update. Pm keys match by article number, other
            // keys by critmod and store.
            if (!ModifPamp.Pm)
                req.AppendFormat("a.no_critmod = '{0}' AND a.no_magasin = '{1}'", _TexteSQL(ModifPamp.No_CritMod), _TexteSQL(ModifPamp.No_Magasin));
            else
                req.AppendFormat("a.no_article = '{0}'", _TexteSQL(ModifPamp.No_Article));

            SQLDirectReader readArticle = new SQLDirectReader(Pool, req.ToString());
            readArticle.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    // SUM returns a single row, so this assignment runs once. The mouvement
                    // counter below therefore counts queries that returned a row, not individual
                    // movements.
                    stock = SqlDataResult.DataReader.GetInt32(0);
                    // valeur starts as the sum of pamp times stock over the matching article rows,
                    // so it is the current stock value at current averages.
                    valeur = SqlDataResult.DataReader.GetDecimal(1);
                }
            };
            readArticle.Execute(Traitement);


            // Vente
            req = new StringBuilder();
            // Sales since _DateDeb with maj = 2, the same restriction the replay uses. They are
            // added back because that stock was still present at the start date.
            req.Append("SELECT SUM(d.qt_vte), SUM(d.pamp * d.qt_vte)");
            req.Append("FROM detvte AS d ");
            // The article join supplies the store used to filter critmod keys, since the store is
            // read from the article row.
            req.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
            req.AppendFormat("WHERE d.maj = 2 AND d.date_vte >= '{0}' AND ", StringSQL.FormatSQLDate(_DateDeb));

            if (!ModifPamp.Pm)
                req.AppendFormat("d.no_critmod = '{0}' AND a.no_magasin = '{1}'", _TexteSQL(ModifPamp.No_CritMod), _TexteSQL(ModifPamp.No_Magasin));
            else
                req.AppendFormat("d.no_article = '{0}'", _TexteSQL(ModifPamp.No_Article));

            SQLDirectReader readVte = new SQLDirectReader(Pool, req.ToString());
            readVte.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    mouvement++;
                    Reader.CancelCheck();
                    // Example: stock 10 with 4 sold since the start gives 14 so far, and the value
                    // is raised by the sold quantity times each sale's pamp.
                    stock += SqlDataResult.DataReader.GetInt32(0);
                    valeur += SqlDataResult.DataReader.GetDecimal(1);
                }
            };
            readVte.Execute(Traitement);


            // Livraison
            req = new StringBuilder();
            // Deliveries since _DateDeb are subtracted at their stored pa, because they arrived
            // after the start date.
            req.Append("SELECT SUM(d.qt_liv), SUM(d.pa * d.qt_liv)");
            req.Append("FROM detmvt AS d ");
            req.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
            req.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
            req.AppendFormat("WHERE d.flag_type < '{1}' AND e.date_ent >= '{0}' AND ", StringSQL.FormatSQLDate(_DateDeb), 256);

            if (!ModifPamp.Pm)
                req.AppendFormat("l.no_critmod = '{0}' AND e.no_magasin = '{1}'", _TexteSQL(ModifPamp.No_CritMod), _TexteSQL(ModifPamp.No_Magasin));
            else
                req.AppendFormat("d.no_article = '{0}'", _TexteSQL(ModifPamp.No_Article));

            SQLDirectReader readLiv = new SQLDirectReader(Pool, req.ToString());
            readLiv.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    mouvement++;
                    Reader.CancelCheck();
                    stock -= SqlDataResult.DataReader.GetInt32(0);
                    valeur -= SqlDataResult.DataReader.GetDecimal(1);
                }
            };
            readLiv.Execute(Traitement);


            // Transfert in
            req = new StringBuilder();
            // The receiving side of transfers, using pac and no_magasinc. Stock that arrived after
            // the start is removed.
            req.Append("SELECT SUM(d.qt_t), SUM(d.pac * d.qt_t)");
            req.Append("FROM dettra AS d ");
            req.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
            req.Append("LEFT JOIN enttra AS e ON(l.no_enttra = e.no_enttra) ");
            req.AppendFormat("WHERE e.date_ent >= '{0}' AND ", StringSQL.FormatSQLDate(_DateDeb), 256);

            if (!ModifPamp.Pm)
                req.AppendFormat("l.no_critmod = '{0}' AND l.no_magasinc = '{1}'", _TexteSQL(ModifPamp.No_CritMod), _TexteSQL(ModifPamp.No_Magasin));
            else
                req.AppendFormat("d.no_articlec = '{0}'", _TexteSQL(ModifPamp.No_Article));

            SQLDirectReader readTransfer = new SQLDirectReader(Pool, req.ToString());
            readTransfer.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    mouvement++;
                    Reader.CancelCheck();
                    // Subtracting here mirrors the replay, where code 2 adds this same quantity
                    // back.
                    stock -= SqlDataResult.DataReader.GetInt32(0);
                    valeur -= SqlDataResult.DataReader.GetDecimal(1);
                }
            };
            readTransfer.Execute(Traitement);


            // Transfert out
            req = new StringBuilder();
            // The sending side of transfers, using pad and no_magasind. Stock that left after the
            // start is returned.
            req.Append("SELECT SUM(d.qt_t), SUM(d.pad * d.qt_t)");
            req.Append("FROM dettra AS d ");
            req.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
            req.Append("LEFT JOIN enttra AS e ON(l.no_enttra = e.no_enttra) ");
            req.AppendFormat("WHERE e.date_ent >= '{0}' AND ", StringSQL.FormatSQLDate(_DateDeb), 256);

            if (!ModifPamp.Pm)
                req.AppendFormat("l.no_critmod = '{0}' AND l.no_magasind = '{1}'", _TexteSQL(ModifPamp.No_CritMod), _TexteSQL(ModifPamp.No_Magasin));
            else
                req.AppendFormat("d.no_articled = '{0}'", _TexteSQL(ModifPamp.No_Article));

            SQLDirectReader readTransfer2 = new SQLDirectReader(Pool, req.ToString());
            readTransfer2.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    mouvement++;
                    Reader.CancelCheck();
                    // Adding here mirrors the replay, where code 1 removes this same quantity
                    // again.
                    stock += SqlDataResult.DataReader.GetInt32(0);
                    valeur += SqlDataResult.DataReader.GetDecimal(1);
                }
            };
            readTransfer2.Execute(Traitement);

            // The out parameters are set only after all five readers have run, so Stock and Valeur
            // reflect every adjustment.
            Mouvement = mouvement;
            Stock = stock;
            Valeur = valeur;
        }

        #endregion
    }
}
