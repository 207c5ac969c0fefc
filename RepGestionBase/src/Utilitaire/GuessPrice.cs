/*
 * Looks up PA, PA_HC, PV and Pamp for a no_critmod (and sometimes a size) in a currency
 * noMonnaieR. It tries a fixed sequence of queries on catalogue articles and movement details and
 * stops at the first one that yields a non-zero pa_hc. FindPrice drives the sequence. Each query
 * runs through SQLDirectReader, and ReadPrix_DatasTraitment or an inline handler writes into the
 * shared _temp_ fields, which FindPrice inspects right after Execute. When the hit is in another
 * currency, RecuperationParite fetches the current rates of both currencies, and the values are
 * converted with Round before they reach the public fields.
 */
using RepCommon;
using RepGestionSQL;
using System;
using System.Text;
using TemplateObjet;
using TemplateObjet.API;

namespace RepGestionBase.Utilitaire
{
    public class GuessPrice
    {
        /// <summary>
        /// Scratch values written by the reader handlers while a query runs; FindPrice copies or
        /// converts them into the public fields only when a step succeeds.
        /// </summary>
        decimal _temp_PA;
        decimal _temp_PA_HC;
        decimal _temp_Pamp;
        decimal _temp_PV;
        /// <summary>
        /// Set only by the last-resort query of the single-store branch, which also selects the
        /// currency of the article's store.
        /// </summary>
        string _temp_monnaie = "";
        /// <summary>
        /// Assigned only when FindPrice returns true, so after a false result they keep whatever
        /// they held before.
        /// </summary>
        public decimal PA;
        public decimal PA_HC;
        public decimal PV;
        public decimal Pamp;

        #region EscapeSQL
        /// <summary>
        /// Doubles each single quote so a value placed between quotes in the SQL text stays one
        /// literal; for example l'article becomes l''article. Null stays null, which string.Format
        /// renders as an empty string.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region RecuperationParite
        /// <summary>
        /// Runs the same rate query twice, first for the emitting currency and then for the
        /// receiving one, keeping only rows whose date_debut to date_fin range contains today. It
        /// builds a Parite from the rate and flag of each currency. The handler leaves its result
        /// in ContextReturnData, so that value is read right after each Execute, before the reader
        /// variable is replaced.
        /// </summary>
        private Parite RecuperationParite(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool, string no_monnaieE, string no_monnaieR)
        {
            string commandSQL = string.Format("SELECT p.parite, p.flag FROM parites AS p WHERE p.no_monnaies = '{0}' AND date_debut <= '{1}' AND date_fin >= '{1}'", EscapeSQL(no_monnaieE), StringSQL.FormatSQLDate(DateTime.Now));
            SQLDirectReader reader = new SQLDirectReader(sqlPool, commandSQL);
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getParite_DatasTraitment);
            reader.Execute(saveTraitment);
            object[] dataParite1 = (object[])reader.ContextReturnData;


            commandSQL = string.Format("SELECT p.parite, p.flag FROM parites AS p WHERE p.no_monnaies = '{0}' AND date_debut <= '{1}' AND date_fin >= '{1}'", EscapeSQL(no_monnaieR), StringSQL.FormatSQLDate(DateTime.Now));
            reader = new SQLDirectReader(sqlPool, commandSQL);
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getParite_DatasTraitment);
            reader.Execute(saveTraitment);
            object[] dataParite2 = (object[])reader.ContextReturnData;

            // The casts unbox the decimal and the int that getParite_DatasTraitment boxed; a
            // currency with no valid rate row arrives here as 0 and 0.
            return new Parite((decimal)dataParite1[0], (int)dataParite1[1], (decimal)dataParite2[0], (int)dataParite2[1]);
        }
        /// <summary>
        /// Keeps the last row read, so when several valid rows overlap, the last one returned wins.
        /// With no rows it still stores {0, 0}, so the caller's indexing and casts succeed.
        /// </summary>
        private void getParite_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            decimal parite = 0;
            int flag = 0;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                parite = SqlDataResult.DataReader.GetDecimal(0);
                flag = SqlDataResult.DataReader.GetInt32(1);
            }

            Reader.ContextReturnData = new object[2] { parite, flag };
        }
        #endregion

        #region FindPrice
        /// <summary>
        /// Returns true at the first step that gives a non-zero pa_hc and false if none does.
        /// prixMultiple picks one of two ordered cascades, each going from the most specific match
        /// (same size, same store or currency) to the broadest. Values from another currency go
        /// through Parite.Monnaie1ToMonnaie2 with noMonnaieR as the second currency. noTarification
        /// selects the price list joined for PV.
        /// </summary>
        public bool FindPrice(ProgressTraitment traitment, ISqlConnectionsPool sqlPool, bool prixMultiple, string noCritmod, string noMagasin, string noLibTaille, string noMonnaieR, string noMonnaieDefaut, string noTarification, int Round)
        {
            if (prixMultiple)
            {
                #region Cherche sur l'article lui même avec la monnaie du magasin en destination
                // ex: meme article multi store
                StringBuilder strSQL = new StringBuilder();
                // COALESCE lets an article with no price in tarification noTarification still
                // match, with PV 0; only pa_hc decides whether a step succeeds.
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                // Same size and model, in stores whose currency is noMonnaieR, so the values are
                // copied without conversion.
                strSQL.AppendFormat("WHERE a.no_libtaille = '{0}' AND a.no_critmod = '{1}' AND m.no_monnaies = '{2}'", EscapeSQL(noLibTaille), EscapeSQL(noCritmod), EscapeSQL(noMonnaieR));
                SQLDirectReader reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                // ReadPrix_DatasTraitment stops at the first row with a non-zero pa_hc, so a
                // non-zero value here means this step found one.
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion

                #region Cherche sur l'article lui même avec la monnaie par defaut
                // ex: meme article multi store
                strSQL = new StringBuilder();
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                // Same search, but in stores using noMonnaieDefaut; a hit is converted from
                // noMonnaieDefaut to noMonnaieR.
                strSQL.AppendFormat("WHERE a.no_libtaille = '{0}' AND a.no_critmod = '{1}' AND m.no_monnaies = '{2}'", EscapeSQL(noLibTaille), EscapeSQL(noCritmod), EscapeSQL(noMonnaieDefaut));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    // Rates are fetched only on a hit, so steps that find nothing cost no rate
                    // queries.
                    Parite parite = RecuperationParite(traitment, sqlPool, noMonnaieDefaut, noMonnaieR);
                    PA = parite.Monnaie1ToMonnaie2(_temp_PA, Round);
                    PA_HC = parite.Monnaie1ToMonnaie2(_temp_PA_HC, Round);
                    PV = parite.Monnaie1ToMonnaie2(_temp_PV, Round);
                    Pamp = parite.Monnaie1ToMonnaie2(_temp_Pamp, Round);
                    return true;
                }
                #endregion

                #region Recherche des prix sur le detmvt multi store destination
                strSQL = new StringBuilder();
                // Movement details: pa2 fills both the PA and the Pamp slot, and the size filter
                // needs the article join.
                strSQL.Append("SELECT d.pa2 AS a_pa, d.pa_hc2 AS a_pa_hc, COALESCE(d.pv2, 0) AS p_pv, d.pa2 AS a_pamp ");
                strSQL.Append("FROM detmvt AS d ");
                strSQL.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
                strSQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                strSQL.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
                strSQL.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
                // A row matches when either the movement header or its store has noMonnaieR as
                // no_double_monnaie. Sorting by date_ent descending puts the newest movement
                // first, so the handler takes the most recent row with a non-zero pa_hc2.
                strSQL.AppendFormat("WHERE l.no_critmod = '{0}' AND (e.no_double_monnaie = '{1}' OR m.no_double_monnaie = '{1}') AND a.no_libtaille = '{2}' ORDER BY date_ent desc", EscapeSQL(noCritmod), EscapeSQL(noMonnaieR), EscapeSQL(noLibTaille));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion

                #region Recherche sur la base avec la monnaie d'article
                strSQL = new StringBuilder();
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                // Drops the size filter. Rows are ordered by whether their store's
                // no_double_monnaie differs from that of store noMagasin; as false sorts before
                // true, stores sharing noMagasin's double currency are tried first.
                strSQL.AppendFormat("WHERE a.no_critmod = '{0}' AND m.no_monnaies = '{1}' ORDER BY (SELECT no_double_monnaie FROM magasin WHERE no_magasin = '{2}') <> m.no_double_monnaie", EscapeSQL(noCritmod), EscapeSQL(noMonnaieR), EscapeSQL(noMagasin));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion

                #region Recherche multi store sur le detmvt avec la monnaie d'article
                strSQL = new StringBuilder();
                strSQL.Append("SELECT d.pa2 AS a_pa, d.pa_hc2 AS a_pa_hc, COALESCE(d.pv2, 0) AS p_pv, d.pa2 AS a_pamp ");
                strSQL.Append("FROM detmvt AS d ");
                strSQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                strSQL.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
                strSQL.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
                // Same movement search as the one above but without the size filter, so no article
                // join is needed.
                strSQL.AppendFormat("WHERE l.no_critmod = '{0}' AND (e.no_double_monnaie = '{1}' OR m.no_double_monnaie = '{1}') ORDER BY date_ent desc", EscapeSQL(noCritmod), EscapeSQL(noMonnaieR));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion

                #region Recherche la monnaie de l'article par defaut
                strSQL = new StringBuilder();
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                // Broadest multi-store step: any size, in stores using noMonnaieDefaut, converted
                // to noMonnaieR.
                strSQL.AppendFormat("WHERE a.no_critmod = '{0}' AND m.no_monnaies = '{1}'", EscapeSQL(noCritmod), EscapeSQL(noMonnaieDefaut));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    Parite parite = RecuperationParite(traitment, sqlPool, noMonnaieDefaut, noMonnaieR);
                    PA = parite.Monnaie1ToMonnaie2(_temp_PA, Round);
                    PA_HC = parite.Monnaie1ToMonnaie2(_temp_PA_HC, Round);
                    PV = parite.Monnaie1ToMonnaie2(_temp_PV, Round);
                    Pamp = parite.Monnaie1ToMonnaie2(_temp_Pamp, Round);
                    return true;
                }
                #endregion

                // All six steps failed; the public price fields are left as they were.
                return false;
            }
            else
            {
                #region Cherche sur l'article du magasin est mettre à jour du magasin.
                // ex: meme article mono store
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                // The single-store cascade starts with the article held by store noMagasin itself,
                // with no currency filter, so its values are taken as they are.
                strSQL.AppendFormat("WHERE a.no_magasin = '{0}' AND a.no_critmod = '{1}'", EscapeSQL(noMagasin), EscapeSQL(noCritmod));
                SQLDirectReader reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion

                #region Cherche sur l'article du réseau avec monnaie de destination.
                strSQL = new StringBuilder();
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                // Any store in currency noMonnaieR, trying first the stores whose double currency
                // matches noMagasin's, as in the multi-store branch.
                strSQL.AppendFormat("WHERE a.no_critmod = '{0}' AND m.no_monnaies = '{1}' ORDER BY (SELECT no_double_monnaie FROM magasin WHERE no_magasin = '{2}') <> m.no_double_monnaie", EscapeSQL(noCritmod), EscapeSQL(noMonnaieR), EscapeSQL(noMagasin));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion

                #region Recherche sur le detmvt avec la monnaie de destination
                strSQL = new StringBuilder();
                strSQL.Append("SELECT d.pa2 AS a_pa, d.pa_hc2 AS a_pa_hc, COALESCE(d.pv2, 0) AS p_pv, d.pa2 AS a_pamp ");
                strSQL.Append("FROM detmvt AS d ");
                strSQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                strSQL.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
                strSQL.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
                // Movement details in noMonnaieR, newest first, without a size filter.
                strSQL.AppendFormat("WHERE l.no_critmod = '{0}' AND (e.no_double_monnaie = '{1}' OR m.no_double_monnaie = '{1}') ORDER BY date_ent desc", EscapeSQL(noCritmod), EscapeSQL(noMonnaieR));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    PA = _temp_PA;
                    PA_HC = _temp_PA_HC;
                    PV = _temp_PV;
                    Pamp = _temp_Pamp;
                    return true;
                }
                #endregion
                #region Recherche multi store sur le catalogue avec la monnaie par defaut
                // Skipped when both currencies are equal, because the noMonnaieR step above
                // already searched the same stores; a hit here is converted from noMonnaieDefaut.
                if (noMonnaieDefaut != noMonnaieR)
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp ");
                    strSQL.Append("FROM article AS a ");
                    strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                    strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                    strSQL.AppendFormat("WHERE a.no_critmod = '{0}' AND m.no_monnaies = '{1}'", EscapeSQL(noCritmod), EscapeSQL(noMonnaieDefaut));
                    reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                    reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                    reader.Execute(traitment);
                    if (_temp_PA_HC != 0)
                    {
                        Parite parite = RecuperationParite(traitment, sqlPool, noMonnaieDefaut, noMonnaieR);
                        PA = parite.Monnaie1ToMonnaie2(_temp_PA, Round);
                        PA_HC = parite.Monnaie1ToMonnaie2(_temp_PA_HC, Round);
                        PV = parite.Monnaie1ToMonnaie2(_temp_PV, Round);
                        Pamp = parite.Monnaie1ToMonnaie2(_temp_Pamp, Round);
                        return true;
                    }
                }
                #endregion

                #region Recherche sur le catalogue d'un magasin en recalculant avec la monnaie exact (dernier lueur d'espoir)
                strSQL = new StringBuilder();
                // Adds m.no_monnaies so the hit can be converted from whatever currency its store
                // uses.
                strSQL.Append("SELECT a.pa AS a_pa, a.pa_hc AS a_pa_hc, COALESCE(p.pv, 0) AS p_pv, a.pamp AS a_pamp, m.no_monnaies ");
                strSQL.Append("FROM article AS a ");
                strSQL.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", EscapeSQL(noTarification));
                strSQL.Append("LEFT JOIN magasin AS m ON (a.no_magasin = m.no_magasin) ");
                strSQL.AppendFormat("WHERE a.no_critmod = '{0}'", EscapeSQL(noCritmod));
                reader = new SQLDirectReader(sqlPool, strSQL.ToString());
                // Works like ReadPrix_DatasTraitment but also records the row's currency in
                // _temp_monnaie, so the currency stays paired with the values of the row where the
                // loop stopped.
                reader.DatasTraitment += (Reader, SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        _temp_PA = SqlDataResult.DataReader.GetDecimal(0);
                        _temp_PA_HC = SqlDataResult.DataReader.GetDecimal(1);
                        _temp_PV = SqlDataResult.DataReader.GetDecimal(2);
                        _temp_Pamp = SqlDataResult.DataReader.GetDecimal(3);
                        _temp_monnaie = SqlDataResult.DataReader.GetString(4);
                        if (_temp_PA_HC != 0)
                            break;
                    }
                };
                reader.Execute(traitment);
                if (_temp_PA_HC != 0)
                {
                    // Converts from the currency of the row found; if that currency is already
                    // noMonnaieR, both sides of the Parite get the same rate.
                    Parite parite = RecuperationParite(traitment, sqlPool, _temp_monnaie, noMonnaieR);
                    PA = parite.Monnaie1ToMonnaie2(_temp_PA, Round);
                    PA_HC = parite.Monnaie1ToMonnaie2(_temp_PA_HC, Round);
                    PV = parite.Monnaie1ToMonnaie2(_temp_PV, Round);
                    Pamp = parite.Monnaie1ToMonnaie2(_temp_Pamp, Round);
                    return true;
                }
                #endregion
                return false;
            }
        }
        #endregion

        #region ReadPrix_DatasTraitment
        /// <summary>
        /// Overwrites the scratch fields row by row and breaks at the first non-zero pa_hc.
        /// Example: rows with pa_hc 0, 12.50 and 8 leave 12.50 with its PA, PV and Pamp. If every
        /// row has 0, the last row's values remain and FindPrice counts the step as a miss. With no
        /// rows, the fields keep their earlier values.
        /// </summary>
        private void ReadPrix_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                _temp_PA = SqlDataResult.DataReader.GetDecimal(0);
                _temp_PA_HC = SqlDataResult.DataReader.GetDecimal(1);
                _temp_PV = SqlDataResult.DataReader.GetDecimal(2);
                _temp_Pamp = SqlDataResult.DataReader.GetDecimal(3);
                if (_temp_PA_HC != 0)
                    break;
            }
        }
        #endregion
    }
}
