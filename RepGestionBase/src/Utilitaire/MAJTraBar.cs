/*
 * Processes one barcode-scanned transfer entry (an enttrabar row and its tracode lines) according
 * to the OpTra type stored on that entry. SetParams must run before Run, because it sets the entry
 * number and force flag that every query reads. Run loads the entry into _EnteteCB and its linked
 * enttra headers into a _lTransfert. TD, DT and CI then build a new transfer document with lines,
 * details, price updates and purchase-plan movements; CO only compares scanned and transferred
 * quantities; VV and VD spread the scanned quantities over existing transfer details. Every path
 * ends by writing the accumulated log in its own Operation, whose result Run returns.
 */
namespace RepGestionBase.Utilitaire
{
    using JaldaNex;
    using LoadResources;
    using Npgsql;
    using RepCommon;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TemplateObjet.API;
    using TemplateObjet.ParamsControl;

    /// <summary>
    /// Update job built on MAJGenericPrix. Its behaviour is chosen at run time by the OpTra value
    /// read from the entry, not by any constructor argument. Instance fields carry state from
    /// SetParams into Run and between Run's stages.
    /// </summary>
    public class MAJTraBar : MAJGenericPrix
    {
        /// <summary>
        /// Number of ligtra groups queued in one Operation before it is executed and replaced by a
        /// new one. For example, 23 lines are flushed after the 10th and the 20th, and the last 3
        /// run with the final header updates.
        /// </summary>
        private const int _LignesBlocInstructions = 10;
        /// <summary>
        /// Normalised entry number set by SetParams. It is inserted into every query that reads
        /// this entry and is the target of the final enttrabar status update.
        /// </summary>
        private string _NoEntTraBar = "";
        /// <summary>
        /// Filled in place by the first reader callback in Run. Type chooses the processing branch,
        /// and Date, No_Collection, Libelle and CoefPA feed the new enttra, the plans and the price
        /// formulas. If no entry row is read, every field keeps its default value.
        /// </summary>
        private EnteteCB _EnteteCB = new EnteteCB();
        /// <summary>
        /// Created at the start of each Run. Every branch appends messages to it, and its
        /// instructions are written once, at the very end.
        /// </summary>
        private LogWriter _LogWriter;
        /// <summary>
        /// When true, the generic query also takes lines already marked Totale, and the VV/VD query
        /// uses the full scanned quantity with no previous amount added back.
        /// </summary>
        private bool _ForceMaj;

        /// <summary>
        /// Decoupage des paramètres
        /// </summary>
        /// <param name="Args"></param>
        protected override void SetParams(string Args)
        {
            // Expects "<entry number> <flag>" separated by single spaces. A missing second token
            // throws IndexOutOfRangeException. A double space makes the second token empty, which
            // sets _ForceMaj to false.
            string[] splitparams = Args.Split(new char[] { ' ' });

            // The comparison is on the lower-cased token, so "ON" and "On" also enable forcing.
            // Any other value, including an empty one, disables it.
            if (splitparams[1].ToLower() == "on")
            {
                this._ForceMaj = true;
            }
            else
            {
                this._ForceMaj = false;
            }

            // Round-trips the number through Int64 so the stored text is canonical, for example
            // "0042" becomes "42". Text that is not numeric throws FormatException, and a value
            // beyond the Int64 range throws OverflowException.
            this._NoEntTraBar = Convert.ToString(Convert.ToInt64(splitparams[0]));
        }

        /// <summary>
        /// Recuperer les droits de fonctionnement du traitement
        /// </summary>
        /// <returns></returns>
        public override CSTRights[] NeedRights()
        {
            // Only one right is declared, so a caller without SaisieParCodeBarre_MiseAJourTra
            // cannot start this job.
            return new CSTRights[] { CSTRights.SaisieParCodeBarre_MiseAJourTra };
        }

        /// <summary>
        /// Recupérer le nom du traitement
        /// </summary>
        /// <returns></returns>
        public override string GetTraitmentName()
        {
            return LoadPack.Translate("Mise à jour de fichier de transfert");
        }

        /// <summary>
        /// Runs in three stages: load the entry and its linked transfers, act on _EnteteCB.Type,
        /// then write the log. The returned NoReturns comes from the log write only. Any writes
        /// made earlier go through their own Operation calls.
        /// </summary>
        protected override NoReturns Run()
        {
            // The LogWriter is rebuilt on every Run, so messages from an earlier run do not leak
            // into this one. Its timestamp is taken once, before any query.
            _LogWriter = new LogWriter(LoadPack.Translate("Mise à jour du fichier transfert"), TypeLogApplicatif.InvTra);
            _LogWriter.DateTime = DateTime.Now;
            //Chargement de l'entête de saisie
            #region Chargement de l'entête du document

            StringBuilder ChargeEnteteSB = new StringBuilder();
            // The LEFT JOIN to lientrabar returns one row per linked transfer, or a single row
            // when there is none. Every row carries the same entry columns, so the case 1 loop
            // keeps rewriting identical values.
            ChargeEnteteSB.Append("SELECT e.date AS e_date, e.no_collection AS e_no_collection, e.libelle AS e_libelle, e.coef_pa AS e_coef_pa, ");
            ChargeEnteteSB.Append("e.flag AS e_flag ");
            ChargeEnteteSB.Append("FROM enttrabar AS e LEFT JOIN lientrabar AS l ON (e.no_enttrabar = l.no_enttrabar) ");
            // The entry number is written into the SQL text as a quoted literal. It is the
            // canonical digit string produced by SetParams.
            ChargeEnteteSB.AppendFormat("WHERE e.no_enttrabar = '{0}'", this._NoEntTraBar);

            StringBuilder ChargeTransfertSB = new StringBuilder();
            // Column order matters: case 2 reads these values by position (0 date_ent, 1
            // no_collection, 2 libelle, 3 code_ent, 4 no_enttra), so reordering the SELECT breaks
            // those reads.
            ChargeTransfertSB.Append("SELECT e.date_ent , e.no_collection, e.libelle, e.code_ent, e.no_enttra, ");
            ChargeTransfertSB.Append("e.flag AS e_flag ");
            ChargeTransfertSB.Append("FROM lientrabar AS l ");
            // A link whose enttra row is missing still yields a row, but its enttra columns come
            // back null.
            ChargeTransfertSB.Append("LEFT JOIN enttra AS e ON (l.no_enttra = e.no_enttra) ");
            ChargeTransfertSB.AppendFormat("WHERE l.no_enttrabar = '{0}'", this._NoEntTraBar);
            //Récupération du transfert
            _lTransfert transfert = new _lTransfert();

            // Both queries go through one reader, and the callback tells them apart by UID. Case 2
            // builds its log wording from _EnteteCB.Type, which case 1 sets, so this relies on the
            // queries being handled in the order they are listed.
            SQLDirectReader charge_entete_cb = new SQLDirectReader(this._SqlConnection, new SQLQuery[] 
            { 
                new SQLQuery(1, ChargeEnteteSB.ToString(),"Récupération de l'entête de saisie des codes barres"),
                new SQLQuery(2, ChargeTransfertSB.ToString(),"Récupération lien entre les transferts")
            });
            charge_entete_cb.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    string Libelle = "";
                    string No_Collection;
                    MiseTra miseTra;
                    switch (SqlDataResult.Query.UID)
                    {
                        case 1:

                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                Libelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_libelle"));
                                No_Collection = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection"));
                                //Récupération des valeurs de l'entête
                                this._EnteteCB.Date = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("e_date"));
                                // A null collection falls back to the user's default collection
                                // for the entry. The log message below still prints the value as
                                // read.
                                if (No_Collection == null)
                                {
                                    this._EnteteCB.No_Collection = this._Environment.UserParams.Comportement.CollectionDefaut;
                                }
                                else
                                {
                                    this._EnteteCB.No_Collection = No_Collection;
                                }
                                this._EnteteCB.Libelle = Libelle;
                                this._EnteteCB.CoefPA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_coef_pa"));
                                // The integer flag column is cast straight to OpTra. The switch
                                // further down uses it to choose the processing branch.
                                this._EnteteCB.Type = (OpTra)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("e_flag"));
                                this._LogWriter.Add(LoadPack.StringFormat("Mise à jour du fichier «{0}» du {1:d} de la collection [(COL {2})]", Libelle, this._EnteteCB.Date, No_Collection), Typeligne.Information);
                            }
                            break;
                        case 2:
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                miseTra = new MiseTra();
                                miseTra.Date = SqlDataResult.DataReader.GetDateTime(0);
                                miseTra.No_Collection = SqlDataResult.DataReader.GetString(1);
                                miseTra.Libelle = SqlDataResult.DataReader.GetString(2);
                                miseTra.Code_Ent = SqlDataResult.DataReader.GetInt64(3);
                                miseTra.No_EntTra = SqlDataResult.DataReader.GetString(4);
                                // Each linked header is kept. CO and VV/VD later build their IN
                                // lists from the No_EntTra values collected here.
                                transfert.MiseTras.Add(miseTra);

                                // CO and VV entries are logged as checks of existing transfers.
                                // Every other type, VD included, is logged as an update.
                                if (this._EnteteCB.Type == OpTra.CO || this._EnteteCB.Type == OpTra.VV)
                                {
                                    this._LogWriter.Add(LoadPack.StringFormat("Contrôle du transfert {0} du {1:d} de la collection [(COL {2})]", ProcedureFormatage.PCode(null, miseTra.Code_Ent), miseTra.Date, miseTra.No_Collection), Typeligne.Information);
                                }
                                else
                                {
                                    this._LogWriter.Add(LoadPack.StringFormat("Mise à jour du transfert {0} du {1:d} de la collection [(COL {2})]", ProcedureFormatage.PCode(null, miseTra.Code_Ent), miseTra.Date, miseTra.No_Collection), Typeligne.Information);
                                }
                            }
                            break;
                    }
                });
            charge_entete_cb.Execute(_MAJTraitment, new object[] { });
            #endregion

            // Transfer options are read once for the whole run. ReturnInfo later gives, for each
            // emitter/receiver store pair, the flags ForceNegTra, UseCatalogue, UsePAMP and
            // UseChgPrix that drive stock checks and pricing.
            var optiontra = new OptionTra(_Environment.UserParams);
            optiontra.Lecture(this._MAJTraitment, new SqlDirectConnection(_Environment.Daemon.SqlPool, this._SqlConnection));

            // A Type that matches none of these cases skips straight to writing the log.
            switch (_EnteteCB.Type)
            {
                case OpTra.TD:
                case OpTra.DT:
                case OpTra.CI:
                    #region transfert générique
                    // Returns one row per scanned tracode line, joined to the article in the
                    // emitter store (ad) and the receiver store (ac). It also brings their tariff
                    // prices, tax multipliers, model labels, and cpt, the number of code rows
                    // matching the scanned barcode.
                    StringBuilder LigneTraSB = new StringBuilder();
                    LigneTraSB.Append("SELECT DISTINCT t.no_tracode AS t_no_tracode, t.no_magasind AS t_no_magasind, t.no_magasinc AS t_no_magasinc, ");
                    LigneTraSB.Append("t.code AS t_code, t.qte_d AS t_qte_d, t.qte_m AS t_qte_m, c.code AS c_code, cc.no_critmod AS cc_no_critmod, ");
                    LigneTraSB.Append("cc.no_libtaille AS cc_no_libtaille, ad.no_article AS ad_no_article, ac.no_article AS ac_no_article, ");
                    LigneTraSB.Append("magd.code_magasin AS magd_code_magasin, ad.stock AS ad_stock, ad.pa AS ad_pa, ac.pa AS ac_pa, ptd.pv AS ptd_pv, ptc.pv AS ptc_pv, ");
                    LigneTraSB.Append("ad.premier_pa AS ad_premier_pa, ac.premier_pa AS ac_premier_pa, ad.pa_hc AS ad_pa_hc,  ac.pa_hc AS ac_pa_hc, ad.pamp AS ad_pamp, ac.pamp AS ac_pamp, ");
                    // Each tax column becomes a multiplier: a missing rate gives 1, and a stored
                    // taux of 0.2 gives 1.2.
                    LigneTraSB.Append("COALESCE(ttd1.taux,0)+1 AS taxed1, COALESCE(ttd2.taux,0)+1 AS taxed2, COALESCE(ttc1.taux,0)+1 AS taxec1, COALESCE(ttc2.taux,0)+1 AS taxec2, ");
                    LigneTraSB.AppendFormat("crit.pm AS crit_pm, c.type, mod.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, (SELECT COUNT(*) FROM code AS c1 WHERE c1.code = c.code AND ({0})) AS cpt, magc.code_depot AS code_depot ", ConditionCode.RetourWhereArticle("c1"));
                    LigneTraSB.Append("FROM tracode AS t ");
                    LigneTraSB.Append("LEFT JOIN enttrabar AS entt ON (entt.no_enttrabar = t.no_enttrabar) ");
                    LigneTraSB.AppendFormat("LEFT JOIN code AS c ON (c.code = t.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
                    LigneTraSB.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
                    LigneTraSB.Append("LEFT JOIN article AS ad ON (ad.no_critmod = cc.no_critmod AND ad.no_libtaille = cc.no_libtaille AND ad.no_magasin = t.no_magasind) ");
                    LigneTraSB.Append("LEFT JOIN article AS ac ON (ac.no_critmod = cc.no_critmod AND ac.no_libtaille = cc.no_libtaille AND ac.no_magasin = t.no_magasinc) ");
                    LigneTraSB.AppendFormat("LEFT JOIN prix_tarification AS ptd ON (ptd.no_article = ad.no_article AND ptd.no_tarification = '{0}') ", _Environment.UserParams.Comportement.TarificationDefaut);
                    LigneTraSB.AppendFormat("LEFT JOIN prix_tarification AS ptc ON (ptc.no_article = ac.no_article AND ptc.no_tarification = '{0}') ", _Environment.UserParams.Comportement.TarificationDefaut);
                    LigneTraSB.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
                    LigneTraSB.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = crit.no_niveau1) ");
                    LigneTraSB.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = crit.no_niveau2) ");
                    LigneTraSB.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = crit.no_niveau3) ");
                    LigneTraSB.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = crit.no_niveau4) ");
                    LigneTraSB.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = cc.no_libtaille) ");
                    LigneTraSB.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
                    LigneTraSB.Append("LEFT JOIN magasin AS magd ON (t.no_magasind = magd.no_magasin) ");
                    LigneTraSB.Append("LEFT JOIN magasin AS magc ON (t.no_magasinc = magc.no_magasin) ");
                    // Taxes of order 1 and 10 are looked up by the model's tax group and the
                    // store's country. The rate used is the most recent tauxtaxe dated on or
                    // before the entry date whose quarantaine equals TypeQuarantaine.Disable.
                    LigneTraSB.Append("LEFT JOIN taxe AS taxd1 ON (mod.no_groupe_taxe = taxd1.no_groupe_taxe AND magd.no_pays = taxd1.no_pays AND taxd1.ordre = 1) ");
                    LigneTraSB.Append("LEFT JOIN tauxtaxe AS ttd1 ON (ttd1.no_taxe = taxd1.no_taxe AND ");
                    LigneTraSB.AppendFormat("ttd1.date IN (SELECT MAX(ttdx1.date) FROM tauxtaxe AS ttdx1 WHERE ttdx1.date <= entt.date AND ttdx1.no_taxe = taxd1.no_taxe AND ttdx1.quarantaine = '{0}')) ", (int)TypeQuarantaine.Disable);
                    LigneTraSB.Append("LEFT JOIN taxe AS taxd2 ON (mod.no_groupe_taxe = taxd2.no_groupe_taxe AND magd.no_pays = taxd2.no_pays AND taxd2.ordre = 10) ");
                    LigneTraSB.Append("LEFT JOIN tauxtaxe AS ttd2 ON (ttd2.no_taxe = taxd2.no_taxe AND ");
                    LigneTraSB.AppendFormat("ttd2.date IN (SELECT MAX(ttdx2.date) FROM tauxtaxe AS ttdx2 WHERE ttdx2.date <= entt.date AND ttdx2.no_taxe = taxd2.no_taxe AND ttdx2.quarantaine = '{0}')) ", (int)TypeQuarantaine.Disable);
                    LigneTraSB.Append("LEFT JOIN taxe AS taxc1 ON (mod.no_groupe_taxe = taxc1.no_groupe_taxe AND magc.no_pays = taxc1.no_pays AND taxc1.ordre = 1) ");
                    LigneTraSB.Append("LEFT JOIN tauxtaxe AS ttc1 ON (ttc1.no_taxe = taxc1.no_taxe AND ");
                    LigneTraSB.AppendFormat("ttc1.date IN (SELECT MAX(ttcx1.date) FROM tauxtaxe AS ttcx1 WHERE ttcx1.date <= entt.date AND ttcx1.no_taxe = taxc1.no_taxe AND ttcx1.quarantaine = '{0}')) ", (int)TypeQuarantaine.Disable);
                    LigneTraSB.Append("LEFT JOIN taxe AS taxc2 ON (mod.no_groupe_taxe = taxc2.no_groupe_taxe AND magc.no_pays = taxc2.no_pays AND taxc2.ordre = 10) ");
                    LigneTraSB.Append("LEFT JOIN tauxtaxe AS ttc2 ON (ttc2.no_taxe = taxc2.no_taxe AND ");
                    LigneTraSB.AppendFormat("ttc2.date IN (SELECT MAX(ttcx2.date) FROM tauxtaxe AS ttcx2 WHERE ttcx2.date <= entt.date AND ttcx2.no_taxe = taxc2.no_taxe AND ttcx2.quarantaine = '{0}')) ", (int)TypeQuarantaine.Disable);
                    // Only lines whose quarantaine equals TypeQuarantaine.Disable are processed,
                    // for this entry only.
                    LigneTraSB.AppendFormat("WHERE t.no_enttrabar = '{0}' AND t.quarantaine = '{1}' ", _NoEntTraBar, (int)TypeQuarantaine.Disable);
                    // Without forcing, only lines still marked Aucune or Partielle are taken, so a
                    // second run does not reprocess lines already marked Totale.
                    if (_ForceMaj == false)
                    {
                        LigneTraSB.AppendFormat("AND ( t.maj = '{0}' OR t.maj = '{1}' ) ", (int)OpMaj.Aucune, (int)OpMaj.Partielle);
                    }
                    // Sorting by store pair, then model, then size makes the rows for one
                    // CritMagsIndex arrive together.
                    LigneTraSB.Append("ORDER BY t.no_magasind, t.no_magasinc, cc.no_critmod, cc.no_libtaille");
                    SQLDirectReader ChargeDetail = new SQLDirectReader(this._SqlConnection, LigneTraSB.ToString());

                    // Holds details whose emitter article must first be created. They are handled
                    // only after ChargeDetail.Execute returns, so InstCreateArticle's own
                    // Operation and query on _SqlConnection do not run inside this callback.
                    Dictionary<CritMagsIndex, List<_lDetailTransfert>> diccreate = new Dictionary<CritMagsIndex, List<_lDetailTransfert>>();
                    ChargeDetail.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            // Running scanned total per barcode over the whole result, across
                            // store pairs. The stock check compares the emitter stock with this
                            // cumulative figure. For example, with stock 5 and two lines of 3 for
                            // one code, the first passes (3 ≤ 5) and the second fails (6 > 5).
                            Dictionary<string, int> qte_cab = new Dictionary<string, int>();
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                string code_depot = "";
                                // With no depot code, code_depot stays empty, so Sens is false for
                                // any non-empty emitter store number.
                                if(!SqlDataResult.DataReader.IsDBNull(SqlDataResult.DataReader.GetOrdinal("code_depot")))
                                    code_depot = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_depot"));

                                int nbvous = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("cpt"));
                                // When the barcode matches more than one code row, the line is
                                // only reported as a warning and skipped. No detail is built for
                                // it.
                                if (nbvous > 1)
                                {
                                    _LogWriter.Add(LoadPack.StringFormat("Code {0} de type doublon du modèle {1} {2} {3} n'est pas supporté par le programme de mise à jour",
                                                                         SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
                                                                         SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
                                                                         FormatString.SansChaineVide(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))),
                                                                         SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("taille")).ToUpper())
                                                                         , Typeligne.Warning);
                                    continue;
                                }
                                _lLigneTransfert ligneTra = new _lLigneTransfert();
                                bool ForceUpdate = false;
                                string t_code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_code"));

                                string no_article_ae = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ad_no_article"));
                                string no_magasinc = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_no_magasinc"));
                                string code_magasind = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("magd_code_magasin"));

                                string no_magasind = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_no_magasind"));
                                string c_code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code"));

                                int stock_m = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("ad_stock"));
                                int qte_d = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("t_qte_d"));
                                ligneTra.PM = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("crit_pm"));

                                // Options are looked up for this row's store pair, because
                                // ForceNegTra may differ between pairs.
                                var magasinInfo = optiontra.ReturnInfo(no_magasind, no_magasinc);

                                // With no emitter article, the line is kept only when the pair
                                // allows forcing. ForceUpdate then sends it to diccreate so the
                                // article gets created. Otherwise it is reported and skipped.
                                if (no_article_ae == null)
                                {
                                    //Si on peut forcer à -999 on ne lache pas l'article
                                    if (magasinInfo.ForceNegTra)
                                        ForceUpdate = true;
                                    else
                                    {
                                        _LogWriter.Add(LoadPack.StringFormat("Aucun article existant dans le magasin [(MAG {0})] pour le code barres «{1}»", code_magasind, t_code), Typeligne.Warning);
                                        continue;
                                    }
                                }

                                // An unresolved barcode is reported and skipped. This test runs
                                // after the article test, so a line can be skipped by either one
                                // first.
                                if (c_code == null)
                                {
                                    _LogWriter.Add(LoadPack.StringFormat("Le code barres «{0}» est inexistant dans la base", t_code), Typeligne.Warning);
                                    continue;
                                }
                                //on comptabilise la quantité
                                if (qte_cab.ContainsKey(t_code))
                                {
                                    // The quantity is counted before the stock test, so a line
                                    // rejected below still adds to the total for later lines with
                                    // the same barcode.
                                    qte_cab[t_code] += qte_d;
                                }
                                else
                                {
                                    qte_cab.Add(t_code, qte_d);
                                }
                                //Pour les tra ticket on ne vérifie pas les stocks
                                if (_EnteteCB.Type != OpTra.CI)
                                {
                                    if (stock_m < qte_cab[t_code])
                                    {
                                        //on check la config pour les forceupdate
                                        if (!magasinInfo.ForceNegTra)
                                        {
                                            _LogWriter.Add(LoadPack.StringFormat("Stock insuffisant dans la magasin [(MAG {0})] pour le code barres «{1}»", code_magasind, t_code), Typeligne.Warning);
                                            continue;
                                        }
                                    }
                                }

                                string no_critmod = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_critmod"));
                                _lDetailTransfert detail;
                                // A detail is keyed by its emitter article. The receiver article
                                // may be empty here and is then created in the line loop further
                                // down.
                                detail = new _lDetailTransfert(no_article_ae,
                                                               SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ac_no_article")),
                                                               qte_d,
                                                               SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("t_qte_m")));
                                detail.No_TraCode = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_no_tracode"));
                                detail.No_Taille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_libtaille"));
                                detail.PAD = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ad_pa"));
                                // PaModif keeps the emitter purchase price as read. PAC and PVC
                                // are overwritten later by the chosen prices, while PaModif still
                                // values the destocking movement on the receiver side.
                                detail.PaModif = detail.PAD;
                                detail.PAC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ac_pa"));
                                detail.PVD = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ptd_pv"));
                                detail.PVC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ptc_pv"));

                                detail.PAHC_D = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ad_pa_hc"));
                                detail.PAHC_C = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ac_pa_hc"));

                                detail.PAMP_D = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ad_pamp"));
                                detail.PAMP_C = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ac_pamp"));

                                detail.TaxeD1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxed1"));
                                detail.TaxeD2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxed2"));
                                detail.TaxeC1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxec1"));
                                detail.TaxeC2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxec2"));


                                // Sens is true when the receiver store's depot code equals the
                                // emitter store number. The catalogue pricing rule applies only in
                                // that direction.
                                detail.Sens = code_depot == no_magasind;
                                // The key is value-typed: two keys match when model criterion,
                                // emitter store and receiver store are all equal, so every size of
                                // one model between one pair of stores lands in one line.
                                CritMagsIndex index = new CritMagsIndex(no_critmod, no_magasind, no_magasinc);
                                // Forced details are parked in diccreate. An empty line is
                                // registered now, so the key exists and keeps this row's PM flag;
                                // the details are added after their articles are created.
                                if (ForceUpdate)
                                {
                                    if (!diccreate.ContainsKey(index))
                                        diccreate.Add(index, new List<_lDetailTransfert>());

                                    diccreate[index].Add(detail);
                                    if (!transfert.Lignes.ContainsKey(index))
                                        transfert.Lignes.Add(index, ligneTra);
                                    continue;
                                }
                                // The first detail for a key starts its line. Later ones merge
                                // through _lLigneTransfert.Add, which adds quantities when the
                                // emitter article repeats.
                                if (!transfert.Lignes.ContainsKey(index))
                                {
                                    ligneTra.Add(detail);
                                    transfert.Lignes.Add(index, ligneTra);
                                }
                                else
                                    transfert.Lignes[index].Add(detail);
                            }
                        });

                    ChargeDetail.Execute();

                    // InstCreateArticle must run before transfert.Add: Add keys Tailles by
                    // No_ArtE, which is still null for these details until the created article
                    // number is stored.
                    foreach (KeyValuePair<CritMagsIndex, List<_lDetailTransfert>> item in diccreate)
                    {
                        foreach (_lDetailTransfert detail in item.Value)
                        {
                            InstCreateArticle("e", item.Key, detail);
                            transfert.Add(item.Key, detail);
                        }
                    }

                    // The document is created only when at least one line has a detail. If every
                    // row was skipped, only the log is written and the entry keeps its status.
                    bool LignesNonVide = false;
                    foreach (var kv in transfert.Lignes)
                    {
                        if (kv.Value.Tailles.Values.Count > 0)
                        {
                            LignesNonVide = true;
                            break;
                        }
                    }
                    #region Creation MAJ
                    if (LignesNonVide)
                    {
                        //Construction des instructions de création enttra
                        InstructionInsert creationEnteteTra = new InstructionInsert("enttra", new Field[]
			        {
			            new Field("no_collection",_EnteteCB.No_Collection),
			            new Field("date_ent",_EnteteCB.Date),
			            new Field("libelle",_EnteteCB.Libelle),
			            new Field("coef_pa",_EnteteCB.CoefPA),
			            new Field("maj",-1),//auto mise a jour
			            new Field("flag",StringSQL.ComputeFlagTra(_EnteteCB.Type,TypeTra.Code_barres).ToString())//valide
			        },
			                                                        new AutoCode("code_ent", "no_collection")
                            );
                        //Mise a jour
                        var maj = new Operation();
                        maj.Instructions.Add(creationEnteteTra);
                        // The header runs in its own Operation before any line, so its internal
                        // number can be read back and referenced by every ligtra.
                        NoReturns returns = maj.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                        //que recupere t on
                        var no_enttra = returns.ReturnNo_Interne("enttra");
                        {
                            // Reads back the generated code_ent only to log the formatted document
                            // number. ContextReturnData keeps the value of the last row read.
                            string ChaineSql = string.Format("SELECT code_ent FROM enttra WHERE no_enttra = '{0}'", no_enttra);
                            SQLDirectReader ChargeCode = new SQLDirectReader(this._SqlConnection, ChaineSql);
                            ChargeCode.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                            {
                                while (SqlDataResult.DataReader.Read())
                                {
                                    Reader.CancelCheck();
                                    Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
                                }
                            });
                            ChargeCode.Execute(_MAJTraitment, new object[] { });

                            string codeenttra = ProcedureFormatage.PCode(_Environment.UserParams, System.Convert.ToString(ChargeCode.ContextReturnData));

                            _LogWriter.Add(LoadPack.StringFormat("Bon n° {0} créé.", codeenttra), Typeligne.Information);
                        }
                        //Creation des lignes de mouvements de stock et des dettras
                        maj = new Operation();
                        // Counts the lines queued in the current Operation. It is reset to 0 after
                        // each flush.
                        int i = 0;

                        // TD lines are marked Totale. DT and CI lines stay Aucune, the same rule
                        // applied to the header status after the loop.
                        int cmaj = (int)OpMaj.Totale;
                        if (_EnteteCB.Type == OpTra.DT || _EnteteCB.Type == OpTra.CI)
                            cmaj = (int)OpMaj.Aucune;

                        // Each CritMagsIndex becomes one ligtra. Its details, price updates and
                        // plan movements are attached to it as child instructions.
                        foreach (KeyValuePair<CritMagsIndex, _lLigneTransfert> ligneTra in transfert.Lignes)
                        {
                            //Creation de la ligne de transfert
                            InstructionInsert creationLigneTra = new InstructionInsert("ligtra", new Field[]
                                                                                   {
                                                                                   new Field("no_magasind", ligneTra.Key.No_MagE),
                                                                                   new Field("no_magasinc", ligneTra.Key.No_MagR),
                                                                                   new Field("no_critmod", ligneTra.Key.No_Critmod),
                                                                                   new Field("no_enttra", no_enttra),
                                                                                   new Field("date_tra", StringSQL.FormatSQLDateTime(DateTime.Now)),
                                                                                   new Field("maj", cmaj)
                                                                                   },
                                                                                   new AutoCode("code_ligne", "no_enttra")
                                                                                  );

                            // Pour les instructions de mise à jour des transferts par codes a barres
                            var magasinInfo = optiontra.ReturnInfo(ligneTra.Key.No_MagE, ligneTra.Key.No_MagR);

                            #region creation des details du transfert

                            foreach (_lDetailTransfert detailLigneTra in ligneTra.Value.Tailles.Values)
                            {
                                // A receiver article that is missing or empty is created in the
                                // receiver store. InstCreateArticle then fills No_ArtR, PAC,
                                // PAMP_C, PAHC_C and PVC from the new article.
                                if (detailLigneTra.No_ArtR == null || detailLigneTra.No_ArtR == "")
                                {
                                    InstCreateArticle("r", ligneTra.Key, detailLigneTra);
                                }

                                Field qt_t = null, qt_d = null;
                                // TD ships at once, so qt_t equals the scanned quantity. DT and CI
                                // start with qt_t 0 and the scanned quantity only in qt_d. No
                                // other type reaches this switch.
                                switch (_EnteteCB.Type)
                                {
                                    case OpTra.TD:
                                        qt_t = new Field("qt_t", detailLigneTra.Qte_D);//on reexpedie tout
                                        qt_d = new Field("qt_d", detailLigneTra.Qte_D);
                                        break;
                                    case OpTra.DT:
                                    case OpTra.CI:
                                        qt_t = new Field("qt_t", 0);//zero pour attendre le ticket
                                        qt_d = new Field("qt_d", detailLigneTra.Qte_D);
                                        break;
                                }

                                Instruction DetailLigneTra = null;

                                // A positive PAC means the receiver article already has a purchase
                                // price, so its own pa and pv are the starting values. Otherwise
                                // the starting values come from GuessPrice.
                                if (detailLigneTra.PAC > 0)
                                {
                                    decimal nv_pv = detailLigneTra.PVC;
                                    decimal nv_pa = detailLigneTra.PAC;       //magasin receveur global 
                                    // Precedence: the catalogue rule applies only when Sens is
                                    // true; otherwise PAMP with price change, then last purchase
                                    // price with price change, else the starting values stay. With
                                    // catalogue on and Sens false, the starting values are kept
                                    // even when UseChgPrix is set.
                                    if (magasinInfo.UseCatalogue)
                                    {
                                        if (detailLigneTra.Sens)
                                        {
                                            nv_pa = detailLigneTra.PAHC_D * _EnteteCB.CoefPA;  //catalogue
                                            nv_pv = detailLigneTra.PVD;     //pv tarif du magasin envoi ou de celui de la saisie qui a recupéré une valeur par défaut
                                        }
                                    }
                                    else
                                    {
                                        if (magasinInfo.UsePAMP && magasinInfo.UseChgPrix)
                                        {
                                            // Example: PAMP_D 10 and CoefPA 1.5 give a receiver
                                            // purchase price of 15, with the emitter's tariff
                                            // price as the receiver sale price.
                                            nv_pa = detailLigneTra.PAMP_D * _EnteteCB.CoefPA;     //PAMP           
                                            nv_pv = detailLigneTra.PVD;             //ou prix de vente a l'émetteur
                                        }
                                        else
                                        {
                                            if (magasinInfo.UseChgPrix)
                                            {
                                                nv_pa = detailLigneTra.PAD * _EnteteCB.CoefPA; //derniepr pa connu                            
                                                nv_pv = detailLigneTra.PVD;        //ou prix de vente a l'émetteur
                                            }
                                        }
                                    }

                                    // The dettra row records the emitter prices as read, the
                                    // receiver prices just chosen, and the tax multipliers of both
                                    // stores.
                                    DetailLigneTra = new InstructionInsert("dettra", new Field[]
                                                                            {
                                                                            new Field("no_articled", detailLigneTra.No_ArtE),
                                                                            new Field("no_articlec", detailLigneTra.No_ArtR),
                                                                            qt_t,
                                                                            qt_d,
                                                                            new Field("pad", detailLigneTra.PAD),
                                                                            new Field("pvd", detailLigneTra.PVD),
                                                                            new Field("pac", nv_pa),             //nouveau pa c
                                                                            new Field("pvc", nv_pv),             // nouveau prix de vente
                                                                            new Field("taxed1", detailLigneTra.TaxeD1),
                                                                            new Field("taxed2", detailLigneTra.TaxeD2),
                                                                            new Field("taxec1", detailLigneTra.TaxeC1),
                                                                            new Field("taxec2", detailLigneTra.TaxeC2)
                                                                            }
                                                                          );

                                    //nouveau pa c pour mise à jour
                                    detailLigneTra.PAC = nv_pa;
                                    detailLigneTra.PVC = nv_pv;
                                }
                                else
                                {
                                    //L'article est créé et pas encore de prix
                                    var prixEtTaxes = GuessPrice(ligneTra.Key.No_Critmod, ligneTra.Key.No_MagR, detailLigneTra.No_Taille, _EnteteCB.Date);
                                    decimal nv_pa = prixEtTaxes.pa;
                                    decimal nv_pv = prixEtTaxes.pv;

                                    // Same precedence as the priced branch. Here the fallback is
                                    // the guessed price instead of the receiver article's own.
                                    if (magasinInfo.UseCatalogue)
                                    {
                                        if (detailLigneTra.Sens)
                                        {
                                            nv_pa = detailLigneTra.PAHC_D * _EnteteCB.CoefPA;  //catalogue
                                            nv_pv = detailLigneTra.PVD;     //pv tarif du magasin envoi ou de celui de la saisie qui a recupéré une valeur par défaut
                                        }
                                    }
                                    else
                                    {
                                        if (magasinInfo.UsePAMP && magasinInfo.UseChgPrix)
                                        {
                                            nv_pa = detailLigneTra.PAMP_D * _EnteteCB.CoefPA;     //PAMP           
                                            nv_pv = detailLigneTra.PVD;             //ou prix de vente a l'émetteur
                                        }
                                        else
                                        {
                                            if (magasinInfo.UseChgPrix)
                                            {
                                                nv_pa = detailLigneTra.PAD * _EnteteCB.CoefPA; //derniepr pa connu                            
                                                nv_pv = detailLigneTra.PVD;        //ou prix de vente a l'émetteur
                                            }
                                        }
                                    }

                                    detailLigneTra.PAC = nv_pa;
                                    detailLigneTra.PVC = nv_pv;
                                    // Unlike the priced branch, the receiver taxes come from
                                    // GuessPrice rather than from the tax joins of the detail
                                    // query.
                                    DetailLigneTra = new InstructionInsert("dettra", new Field[]
                                                                            {
                                                                            new Field("no_articled", detailLigneTra.No_ArtE),
                                                                            new Field("no_articlec", detailLigneTra.No_ArtR),
                                                                            qt_t,
                                                                            qt_d,
                                                                            new Field("pad", detailLigneTra.PAD),
                                                                            new Field("pvd", detailLigneTra.PVD),
                                                                            new Field("pac", nv_pa),             //nouveau pa c
                                                                            new Field("pvc", nv_pv),             // nouveau prix de vente
                                                                            new Field("taxed1", detailLigneTra.TaxeD1),
                                                                            new Field("taxed2", detailLigneTra.TaxeD2),
                                                                            new Field("taxec1", prixEtTaxes.taxe1),
                                                                            new Field("taxec2", prixEtTaxes.taxe2)
                                                                            }
                                                                          );
                                }

                                        // Per-size stock valuation applies only when the pair
                                        // changes prices or uses the catalogue, and only to lines
                                        // flagged PM. Non-PM lines get one collective update after
                                        // the detail loop.
                                        if(magasinInfo.UseChgPrix || magasinInfo.UseCatalogue)
                                        {
                                            if(ligneTra.Value.PM)
                                            {
                                                //Ajoute le mouvement de déstockage à reporter sur les PM
                                                if (detailLigneTra.Qte_M != 0)
                                                    creationLigneTra.Instructions.Add(new InstMajPAMP(ligneTra.Key.No_Critmod,
                                                                                                ligneTra.Key.No_MagR, detailLigneTra.No_Taille,
                                                                                                detailLigneTra.PaModif,
                                                                                                -detailLigneTra.Qte_M));
                                                //Ajoute les PAMPs
                                                creationLigneTra.Instructions.Add(new InstMajPAMP(ligneTra.Key.No_Critmod,
                                                                                                ligneTra.Key.No_MagR,detailLigneTra.No_Taille,
                                                                                                detailLigneTra.PAC,
                                                                                                detailLigneTra.Qte_D));
                                                // Met à jour les prix attachés à l'article
                                                Instruction UpdatePrixTar = new InstructionUpdateWithCondition("prix_tarification",
                                                                                                                 new Field[] { new Field("pv", detailLigneTra.PVC) },
                                                                                                                 "no_article = '{0}' AND no_tarification = '{1}'",
                                                                                                                 new Field("no_article", detailLigneTra.No_ArtR),
                                                                                                                 new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut));

                                                // Met à jour les prix d'achat dans l'article
                                                Instruction UpdateArticle = new InstructionUpdate("article",
                                                                                                    new Field[] { new Field("pa", detailLigneTra.PAC) },
                                                                                                    detailLigneTra.No_ArtR);
                                                // The receiver article's tariff sale price and
                                                // purchase price are overwritten with the chosen
                                                // values in the same line group.
                                                creationLigneTra.Instructions.Add(UpdatePrixTar);
                                                creationLigneTra.Instructions.Add(UpdateArticle);
                                            }
                                        }

                                // The dettra insert is appended after any price instructions
                                // already attached to this line.
                                creationLigneTra.Instructions.Add(DetailLigneTra);
                                //instruction pour mettre à jour le transfert par codes à barres
                                InstUpdateNoInterne maj_cab = new InstUpdateNoInterne("tracode",
                                                                                        new Field[] { new Field("maj", (int)OpMaj.Totale),
						                                    new Field("qte_m",detailLigneTra.Qte_D)
                                                                                                    },
                                                                                        detailLigneTra.No_TraCode);
                                maj.Instructions.Add(maj_cab);
                            }
                            #endregion
                            // Collective update for non-PM lines. Quantities are summed over all
                            // sizes, while PAPM, PV_PM and PA_Modif keep the values of the last
                            // size enumerated. For example, sizes with Qte_D 2 and 3 and Qte_M 1
                            // and 0 give Qte_PM 5 and Qte_m 1.
                            if (magasinInfo.UseChgPrix || magasinInfo.UseCatalogue)
                            {
                                //PAMP Collectif
                                if (!ligneTra.Value.PM)
                                {
                                    decimal PAPM = 0, PV_PM = 0, PA_Modif = 0; int Qte_m = 0, Qte_PM = 0;
                                    foreach (var item in ligneTra.Value.Tailles.Values)
                                    {
                                        PAPM = item.PAC;
                                        PV_PM = item.PVC;
                                        Qte_PM += item.Qte_D;
                                        Qte_m += item.Qte_M;
                                        PA_Modif = item.PaModif;
                                    }
                                    if (Qte_m != 0)
                                        creationLigneTra.Instructions.Add(new InstMajPAMP(ligneTra.Key.No_Critmod, ligneTra.Key.No_MagR, PA_Modif, -(Qte_m)));
                                    var instruction = new InstMajPrix(ligneTra.Key.No_Critmod, ligneTra.Key.No_MagR, 0, PAPM, PV_PM, _Environment.UserParams.Comportement.TarificationDefaut);
                                    creationLigneTra.Instructions.Add(instruction);

                                    creationLigneTra.Instructions.Add(new InstMajPAMP(ligneTra.Key.No_Critmod,ligneTra.Key.No_MagR,PAPM,Qte_PM));
                                }
                            }

                            // The plan instructions below are attached to creationLigneTra after
                            // it was queued. They still run because the batch flush only happens
                            // once they have been added.
                            i++;
                            maj.Instructions.Add(creationLigneTra);

                            //Plan d'achat du magasin emetteur

                            List<InstPlantAchat.NiveauTaille> listeaddP = new List<InstPlantAchat.NiveauTaille>();
                            foreach (var item in ligneTra.Value.Tailles.Values)
                            {
                                var addP = new InstPlantAchat.NiveauTaille();
                                addP.No_LibTaille = item.No_Taille;
                                addP.Qte = -item.Qte_D;
                                addP.PA = -item.Qte_D * item.PAD;
                                if (addP.Qte == 0 && addP.PA == 0)
                                    continue;
                                listeaddP.Add(addP);
                            }

                            //Plan d'achat du magasin récepteur

                            List<InstPlantAchat.NiveauTaille> listeaddR = new List<InstPlantAchat.NiveauTaille>();
                            foreach (var item in ligneTra.Value.Tailles.Values)
                            {
                                var addR = new InstPlantAchat.NiveauTaille();
                                addR.No_LibTaille = item.No_Taille;
                                addR.Qte = item.Qte_D;
                                addR.PA = item.Qte_D * item.PAC;
                                if (addR.Qte == 0 && addR.PA == 0)
                                    continue;
                                listeaddR.Add(addR);
                            }
                            // A size with Qte 0 also has PA 0, so it is dropped from both lists.
                            // Both lists therefore hold the same sizes, and plans are generated
                            // whenever any size has a non-zero quantity.
                            if (listeaddP.Count != 0 && listeaddR.Count != 0)
                            {
                                GenPlan SPlanA = new GenPlan(new Field[] { new Field("no_magasin", ligneTra.Key.No_MagE),
                                                          new Field("no_critmod", ligneTra.Key.No_Critmod),
                                                          new Field("no_collection", _EnteteCB.No_Collection),
                                                          new Field("date", _EnteteCB.Date) },
                                                          listeaddP, InstPlantAchat.TypeMouvement.Tra);

                                GenPlan RPlanA = new GenPlan(new Field[] { new Field("no_magasin", ligneTra.Key.No_MagR),
                                                          new Field("no_critmod", ligneTra.Key.No_Critmod),
                                                          new Field("no_collection", _EnteteCB.No_Collection),
                                                          new Field("date", _EnteteCB.Date) },
                                                          listeaddR, InstPlantAchat.TypeMouvement.Tra);

                                // Each plan's IdInsttruction is added to the line's Liens before
                                // the plan itself is added as a child instruction.
                                creationLigneTra.Liens.Add(SPlanA.IdInsttruction);
                                creationLigneTra.Instructions.Add(SPlanA);
                                creationLigneTra.Liens.Add(RPlanA.IdInsttruction);
                                creationLigneTra.Instructions.Add(RPlanA);
                            }

                            // Once the block size is reached, the batch is executed and replaced,
                            // so the number of line groups per Operation stays bounded.
                            if (i >= _LignesBlocInstructions)
                            {
                                maj.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                                maj = new Operation();
                                i = 0;
                            }
                        }


                        // The header status follows the same rule as the lines: Aucune for DT and
                        // CI, Totale for TD.
                        Field Statut = new Field();
                        if (_EnteteCB.Type == OpTra.DT || _EnteteCB.Type == OpTra.CI)
                        {
                            Statut = new Field("maj", (int)OpMaj.Aucune);
                        }
                        else
                        {
                            Statut = new Field("maj", (int)OpMaj.Totale);
                        }

                        // Both status updates join the last batch, so they run together with the
                        // remaining lines and the tracode marks. Since two instructions were just
                        // added, the Count test is always true.
                        InstUpdateNoInterne inst_maj = new InstUpdateNoInterne("enttra",
                                                                                                           new Field[] { Statut },
                                                                                                           no_enttra);

                        // The scanned entry is marked Totale even when some rows were skipped for
                        // stock, unknown codes or duplicates. Those rows appear only as warnings.
                        InstUpdateNoInterne miseAJourTItreOriginal = new InstUpdateNoInterne("enttrabar",
                                                                                     new Field[] { new Field("maj", (int)OpMaj.Totale) },
                                                                                     this._NoEntTraBar);

                        maj.Instructions.Add(inst_maj);
                        maj.Instructions.Add(miseAJourTItreOriginal);
                        if (maj.Instructions.Count > 0)
                            maj.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);

                        _LogWriter.Add(LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);
                    }
                    #endregion
                    break;
                #endregion
                // CO only compares quantities and writes nothing except log lines.
                case OpTra.CO:
                    #region Controle mise à jour
                    SQLDirectReader SqlControleDetail = null;

                    Dictionary<string, DonneTra> DictionnaireControleDonne = new Dictionary<string, DonneTra>();

                    List<string> SubRequestsEntTra = new List<string>();

                    foreach (var item in transfert.MiseTras)
                    {
                        SubRequestsEntTra.Add(item.No_EntTra);
                    }
                    // Without any linked enttra there is nothing to compare with, so the branch
                    // logs an error and stops.
                    if (SubRequestsEntTra.Count > 0)
                    {
                        StringBuilder StrBuildControleLigneTra = new StringBuilder();
                        StrBuildControleLigneTra.Append("(");
                        // The first half sums scanned quantities per model, size and store pair,
                        // with MIN(code) as a sample barcode. The second half sums qt_t of the
                        // linked transfer details with the same grouping, so matching rows share
                        // one key.
                        StrBuildControleLigneTra.Append("SELECT '1' AS lib, MIN(db.code), SUM(db.qte_d), ");
                        StrBuildControleLigneTra.Append("m.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, cm.no_critmod, lt.no_libtaille, ");
                        StrBuildControleLigneTra.Append("db.no_magasind, db.no_magasinc, lt.ordre ");
                        StrBuildControleLigneTra.Append("FROM tracode AS db ");
                        StrBuildControleLigneTra.AppendFormat("LEFT JOIN code AS c ON (c.code = db.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
                        StrBuildControleLigneTra.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN critmod AS cm ON (cc.no_critmod = cm.no_critmod) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN libtaille AS lt ON (cc.no_libtaille = lt.no_libtaille) ");
                        StrBuildControleLigneTra.AppendFormat("WHERE db.no_enttrabar = '{0}' AND db.quarantaine = 0 ", _NoEntTraBar);
                        StrBuildControleLigneTra.Append("GROUP BY m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, cm.no_critmod, lt.no_libtaille, db.no_magasind, db.no_magasinc, lt.ordre ");
                        StrBuildControleLigneTra.Append("UNION ");
                        StrBuildControleLigneTra.Append("SELECT '2' AS lib, '', SUM(d.qt_t), ");
                        StrBuildControleLigneTra.Append("m.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, cm.no_critmod, lt.no_libtaille, ");
                        StrBuildControleLigneTra.Append("l.no_magasind, l.no_magasinc, lt.ordre ");
                        StrBuildControleLigneTra.Append("FROM dettra AS d ");
                        StrBuildControleLigneTra.Append("LEFT JOIN ligtra AS l ON (d.no_ligtra = l.no_ligtra) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN article AS a ON (a.no_article = d.no_articled) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN critmod AS cm ON (a.no_critmod = cm.no_critmod) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                        StrBuildControleLigneTra.Append("LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) ");
                        StrBuildControleLigneTra.AppendFormat("WHERE e.no_enttra IN({0}) ", StringSQL.GenerationIN(SubRequestsEntTra));
                        StrBuildControleLigneTra.Append("GROUP BY m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, cm.no_critmod, lt.no_libtaille, l.no_magasind, l.no_magasinc, lt.ordre");
                        StrBuildControleLigneTra.Append(") ORDER BY code_modele, niv1, niv2, niv3, niv4, ordre, lib");

                        SqlControleDetail = new SQLDirectReader(this._SqlConnection, StrBuildControleLigneTra.ToString());
                        SqlControleDetail.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                DonneTra DonneCompteTra = new DonneTra();

                                // Column 0 holds lib, '1' for scans and '2' for transfers. It
                                // decides which quantity the row fills, while the other quantity
                                // stays 0.
                                string code = SqlDataResult.DataReader.GetString(0);
                                DonneCompteTra.Code = SqlDataResult.DataReader.GetString(1);

                                if (code == "1")
                                {
                                    DonneCompteTra.QteSaisie = SqlDataResult.DataReader.GetInt32(2);
                                }
                                else
                                {
                                    DonneCompteTra.QteTransfert = SqlDataResult.DataReader.GetInt32(2);
                                }

                                DonneCompteTra.Code_Modele = SqlDataResult.DataReader.GetString(3);
                                DonneCompteTra.Niveau1 = SqlDataResult.DataReader.GetString(4);
                                DonneCompteTra.Niveau2 = SqlDataResult.DataReader.GetString(5);
                                DonneCompteTra.Niveau3 = SqlDataResult.DataReader.GetString(6);
                                DonneCompteTra.Niveau4 = SqlDataResult.DataReader.GetString(7);
                                DonneCompteTra.Taille = SqlDataResult.DataReader.GetString(8);

                                DonneCompteTra.No_CritMod = SqlDataResult.DataReader.GetString(9);
                                DonneCompteTra.No_Libtaille = SqlDataResult.DataReader.GetString(10);

                                DonneCompteTra.No_MagasinD = SqlDataResult.DataReader.GetString(11);
                                DonneCompteTra.No_MagasinC = SqlDataResult.DataReader.GetString(12);

                                // Key made of model criterion, size, emitter and receiver store
                                // numbers, for example "12-3-1-4". Scan and transfer rows of the
                                // same combination merge on it.
                                string Index = String.Format("{0}-{1}-{2}-{3}", DonneCompteTra.No_CritMod,
                                                                                DonneCompteTra.No_Libtaille,
                                                                                DonneCompteTra.No_MagasinD,
                                                                                DonneCompteTra.No_MagasinC);
                                // The first row of a key is stored whole; the second only copies
                                // its own quantity. A side with no row stays 0, so a scan of 5
                                // with no transfer logs a mismatch of 0 for 5.
                                if (DictionnaireControleDonne.ContainsKey(Index))
                                {
                                    if (code == "1")
                                    {
                                        DictionnaireControleDonne[Index].QteSaisie = DonneCompteTra.QteSaisie;
                                    }
                                    else
                                    {
                                        DictionnaireControleDonne[Index].QteTransfert = DonneCompteTra.QteTransfert;
                                    }
                                }
                                else
                                {
                                    DictionnaireControleDonne.Add(Index, DonneCompteTra);
                                }
                            }
                        });
                        SqlControleDetail.Execute();

                        foreach (var item in DictionnaireControleDonne.Values)
                        {
                            // Equal quantities are logged as information, unequal ones as
                            // warnings. Both messages show store numbers as internal values.
                            if (item.QteSaisie != item.QteTransfert)
                            {
                                _LogWriter.Add(LoadPack.StringFormat("Modele {0} {1} ({2}) transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité saisie de {6}",
                                                                     item.Code_Modele.ToUpper(),
                                                                     FormatString.SansChaineVide(FormatString.Style(item.Niveau1),
                                                                                                 FormatString.Style(item.Niveau2),
                                                                                                 FormatString.Style(item.Niveau3),
                                                                                                 FormatString.Style(item.Niveau4)),
                                                                     item.Taille.ToUpper(),
                                                                     item.No_MagasinD,
                                                                     item.No_MagasinC,
                                                                     item.QteTransfert,
                                                                     item.QteSaisie), Typeligne.Warning);
                            }
                            else
                            {
                                _LogWriter.Add(LoadPack.StringFormat("Modele {0} {1} ({2}) transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5}",
                                                                        item.Code_Modele.ToUpper(),
                                                                        FormatString.SansChaineVide(FormatString.Style(item.Niveau1),
                                                                                                    FormatString.Style(item.Niveau2),
                                                                                                    FormatString.Style(item.Niveau3),
                                                                                                    FormatString.Style(item.Niveau4)),
                                                                        item.Taille.ToUpper(),
                                                                        item.No_MagasinD,
                                                                        item.No_MagasinC,
                                                                        item.QteTransfert,
                                                                        item.QteSaisie), Typeligne.Information);
                            }
                        }
                        _LogWriter.Add(LoadPack.Translate("Contrôle terminé"), Typeligne.Information);
                    }
                    else
                    {
                        _LogWriter.Add(LoadPack.StringFormat("Aucune entête de transferts est relié à la saisie par codes barres", new object[] { }), Typeligne.Erreur);
                    }
                    #endregion
                    break;
                // VV and VD allocate scanned quantities over the open details of the linked
                // transfers. Only VD writes the resulting updates; VV builds the same allocation
                // and logs it.
                case OpTra.VV:
                case OpTra.VD:
                    #region Controle mise à jour ordonnee
                    List<string> SubRequestsddTra = new List<string>();
                    foreach (var item in transfert.MiseTras)
                    {
                        SubRequestsddTra.Add(item.No_EntTra);
                    }
                    Dictionary<string, DonneTraMaj> Dicco = new Dictionary<string, DonneTraMaj>();
                    if (SubRequestsddTra.Count > 0)
                    {
                        StringBuilder StrBuilderDetailTra = new StringBuilder();
                        StrBuilderDetailTra.Append("(");
                        // Column layout shared by both halves of the UNION: 2 quantity still to
                        // place, 3–12 labels and keys, 13 size order, 14 row number, 15 amount
                        // already recorded, 16 and 17 entry code and collection. The trailing
                        // zeros pad the scan half so both halves have the same columns.
                        StrBuilderDetailTra.Append("SELECT '1' AS lib, db.code, ");
                        // Without forcing, a scan only offers what has not yet been recorded
                        // (qte_d - qte_m), and qte_m comes back as QteAjour. Forced, the full
                        // qte_d is offered with QteAjour 0.
                        if (_ForceMaj == false)
                        {
                            StrBuilderDetailTra.Append("db.qte_d - db.qte_m, ");
                        }
                        else
                        {
                            StrBuilderDetailTra.Append("db.qte_d, ");
                        }
                        StrBuilderDetailTra.Append("m.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, cm.no_critmod, lt.no_libtaille, ");
                        StrBuilderDetailTra.Append("db.no_magasind, db.no_magasinc, lt.ordre, db.no_tracode, ");
                        if (_ForceMaj == false)
                        {
                            StrBuilderDetailTra.Append("db.qte_m, 0, 0  ");
                        }
                        else
                        {
                            StrBuilderDetailTra.Append("0, 0, 0  ");
                        }
                        StrBuilderDetailTra.Append("FROM tracode AS db ");
                        StrBuilderDetailTra.AppendFormat("LEFT JOIN code AS c ON (c.code = db.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
                        StrBuilderDetailTra.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
                        StrBuilderDetailTra.Append("LEFT JOIN critmod AS cm ON (cc.no_critmod = cm.no_critmod) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) ");
                        StrBuilderDetailTra.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                        StrBuilderDetailTra.Append("LEFT JOIN libtaille AS lt ON (cc.no_libtaille = lt.no_libtaille) ");
                        StrBuilderDetailTra.AppendFormat("WHERE db.no_enttrabar = '{0}' AND db.quarantaine = 0 ", _NoEntTraBar);
                        if (_ForceMaj == false)
                        {
                            StrBuilderDetailTra.AppendFormat("AND (db.maj = '{0}' OR db.maj = '{1}') ", (int)OpMaj.Aucune, (int)OpMaj.Partielle);
                        }
                        StrBuilderDetailTra.Append("UNION ");
                        // A transfer detail offers qt_d - qt_t - qt_a, and its current qt_t
                        // becomes QteAjour. The WHERE clause keeps only details with a positive
                        // remainder.
                        StrBuilderDetailTra.Append("SELECT '2' AS lib, '', d.qt_d - d.qt_t - d.qt_a, ");
                        StrBuilderDetailTra.Append("m.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, cm.no_critmod, lt.no_libtaille, ");
                        StrBuilderDetailTra.Append("l.no_magasind, l.no_magasinc, lt.ordre, d.no_dettra, d.qt_t, e.code_ent, e.no_collection ");
                        StrBuilderDetailTra.Append("FROM dettra AS d ");
                        StrBuilderDetailTra.Append("LEFT JOIN ligtra AS l ON (d.no_ligtra = l.no_ligtra) ");
                        StrBuilderDetailTra.Append("LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) ");
                        StrBuilderDetailTra.Append("LEFT JOIN article AS a ON (a.no_article = d.no_articled) ");
                        StrBuilderDetailTra.Append("LEFT JOIN critmod AS cm ON (a.no_critmod = cm.no_critmod) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) ");
                        StrBuilderDetailTra.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) ");
                        StrBuilderDetailTra.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                        StrBuilderDetailTra.Append("LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) ");
                        StrBuilderDetailTra.AppendFormat("WHERE e.no_enttra IN({0}) AND d.qt_d - d.qt_t - d.qt_a > 0 ", StringSQL.GenerationIN(SubRequestsddTra));
                        // The ORDER BY sorts on model, labels, size order and lib. Details that
                        // tie on all of these are allocated in no fixed order.
                        StrBuilderDetailTra.Append(") ORDER BY code_modele, niv1, niv2, niv3, niv4, ordre, lib");

                        SQLDirectReader Ecrivaindetra = new SQLDirectReader(this._SqlConnection, StrBuilderDetailTra.ToString());
                        Ecrivaindetra.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                            {
                                while (SqlDataResult.DataReader.Read())
                                {
                                    Reader.CancelCheck();
                                    DonneTraMaj DonneCompteTra = new DonneTraMaj();

                                    string code = SqlDataResult.DataReader.GetString(0);
                                    DonneCompteTra.Code = SqlDataResult.DataReader.GetString(1);
                                    // A null model means the barcode did not resolve to a model.
                                    // The row is reported and takes no part in the allocation.
                                    if (SqlDataResult.DataReader.IsDBNull(3))
                                    {
                                        {
                                            _LogWriter.Add(LoadPack.StringFormat("Code barres [{0}] inexistant", DonneCompteTra.Code), Typeligne.Warning);
                                            continue;
                                        }
                                    }
                                    DonneCompteTra.Code_Modele = SqlDataResult.DataReader.GetString(3);
                                    DonneCompteTra.Niveau1 = SqlDataResult.DataReader.GetString(4);
                                    DonneCompteTra.Niveau2 = SqlDataResult.DataReader.GetString(5);
                                    DonneCompteTra.Niveau3 = SqlDataResult.DataReader.GetString(6);
                                    DonneCompteTra.Niveau4 = SqlDataResult.DataReader.GetString(7);
                                    DonneCompteTra.Taille = SqlDataResult.DataReader.GetString(8);

                                    DonneCompteTra.No_CritMod = SqlDataResult.DataReader.GetString(9);
                                    DonneCompteTra.No_Libtaille = SqlDataResult.DataReader.GetString(10);
                                    DonneCompteTra.No_MagasinD = SqlDataResult.DataReader.GetString(11);
                                    DonneCompteTra.No_MagasinC = SqlDataResult.DataReader.GetString(12);

                                    string Index = String.Format("{0}-{1}-{2}-{3}", DonneCompteTra.No_CritMod,
                                                                                    DonneCompteTra.No_Libtaille,
                                                                                    DonneCompteTra.No_MagasinD,
                                                                                    DonneCompteTra.No_MagasinC);
                                    // Rows are grouped per key into two lists, one for scans and
                                    // one for transfer details. The Code fallback below takes a
                                    // barcode from a scan row when the group was opened by a
                                    // transfer row, whose code is empty.
                                    if (!Dicco.ContainsKey(Index))
                                    {
                                        Dicco.Add(Index, DonneCompteTra);
                                    }
                                    if (code == "1")
                                    {
                                        Dicco[Index].QteSaisies.Add(new LigQte(SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetString(14), SqlDataResult.DataReader.GetInt32(15)));
                                    }
                                    else
                                    {
                                        Dicco[Index].QteTransferts.Add(new LigQte(SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetString(14), SqlDataResult.DataReader.GetInt32(15), SqlDataResult.DataReader.GetInt64(16), SqlDataResult.DataReader.GetString(17)));
                                    }
                                    if (Dicco[Index].Code == "")
                                    {
                                        Dicco[Index].Code = DonneCompteTra.Code;
                                    }
                                }
                            });
                        Ecrivaindetra.Execute();

                        // Collects every dettra and tracode update. It is executed only for VD,
                        // inside one Operation together with the entry status.
                        Instructions instruction = new Instructions();
                        // Counts scan lines that end up partly placed or with no transfer left.
                        // Any non-zero count marks the entry Partielle.
                        int sommelignetra = 0;
                        foreach (var item in Dicco.Values)//dictionnaire des modèles
                        {
                            // Per key: qte_detail is the amount placed on the current detail but
                            // not yet written, qte_m the total written to closed details, and
                            // somme_Qte_s the scanned total shown in the shortage message.
                            int qte_detail = 0, qte_m = 0, somme_Qte_s = 0;
                            int indexTransfert = 0;
                            //boucle pour les quantité saisies
                            for (int i = 0; i < item.QteSaisies.Count; i++)//liste des quantités saisies
                            {
                                // Amount of the current scan line placed so far. It is reset for
                                // each scan line.
                                int qte_saisie = 0;
                                //boucle pour les quantité transfert
                                if (indexTransfert < item.QteTransferts.Count)
                                {
                                    // Greedy allocation of one scanned line against the ordered
                                    // transfer details. Each pass either fully consumes the
                                    // current transfer detail (writes its qt_t and moves to the
                                    // next), or uses up what is left of the scanned quantity on it
                                    // and stops. For example, a scan of 5 against details asking 3
                                    // and 4: the first detail gets qt_t 3 and is closed, then 2 is
                                    // left pending on the second detail in qte_detail, and the
                                    // scanned line reaches qte_saisie 5.
                                    do
                                    {
                                        // Compares what is left of this scan (QteDemander -
                                        // qte_saisie) with what is left of the current transfer
                                        // detail (QteDemander - qte_detail). On a tie the detail
                                        // counts as fully served and the cursor moves on.
                                        if (item.QteSaisies[i].QteDemander - qte_saisie >= item.QteTransferts[indexTransfert].QteDemander - qte_detail)
                                        {
                                            // qte_saisie and qte_detail grow by the same amount
                                            // here, so qte_detail now equals the detail's QteDemander
                                            // before it is written out and reset.
                                            qte_saisie += (item.QteTransferts[indexTransfert].QteDemander - qte_detail);
                                            qte_detail += (item.QteTransferts[indexTransfert].QteDemander - qte_detail);

                                            var majDetTra = new InstructionUpdate("dettra", new Field[] { new Field("qt_t", qte_detail + item.QteTransferts[indexTransfert].QteAjour) }, item.QteTransferts[indexTransfert].No_Dettail);
                                            instruction.Add(majDetTra);
                                            _LogWriter.Add(LoadPack.StringFormat("Modele {0} {1} ({2}) [{8}] transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} dans le bon {6} de la collection [(COL {7})]",
                                                                                 item.Code_Modele.ToUpper(),
                                                                                 FormatString.SansChaineVide(FormatString.Style(item.Niveau1), FormatString.Style(item.Niveau2), FormatString.Style(item.Niveau3), FormatString.Style(item.Niveau4)),
                                                                                 item.Taille.ToUpper(), item.No_MagasinD,
                                                                                 item.No_MagasinC,
                                                                                 qte_detail,
                                                                                 ProcedureFormatage.PCode(null, item.QteTransferts[indexTransfert].Code_Ent),
                                                                                 item.QteTransferts[indexTransfert].No_Collection,
                                                                                 item.Code.Trim()), Typeligne.Information);
                                            qte_m += qte_detail;
                                            qte_detail = 0;
                                            indexTransfert++;
                                        }
                                        else
                                        {
                                            // Partial allocation. qte_detail keeps the amount put on
                                            // the current detail without closing it, so the next
                                            // scanned line, or the block after the loop, can
                                            // finish or write it.
                                            qte_detail += (item.QteSaisies[i].QteDemander - qte_saisie);
                                            qte_saisie += (item.QteSaisies[i].QteDemander - qte_saisie);
                                            break;
                                        }
                                        // Stops once this scan line is fully placed. On a tie, the
                                        // cursor has already moved to the next detail.
                                        if (item.QteSaisies[i].QteDemander - qte_saisie <= 0)
                                        {
                                            break;
                                        }
                                    }
                                    while (indexTransfert < item.QteTransferts.Count);
                                }
                                else
                                {
                                    // No detail is left for this scan. Every remaining scan from i
                                    // on is added to the running total and reported once, for
                                    // example scans 3 and 4 against one detail of 3 report 3
                                    // transferred for 7 scanned. The break leaves later scans
                                    // without an update.
                                    for (int e = i; e < item.QteSaisies.Count; e++)
                                    {
                                        somme_Qte_s += (item.QteSaisies[e].QteDemander);
                                    }
                                    _LogWriter.Add(LoadPack.StringFormat("Modele {0} {1} ({2}) [{7}] transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité saisie de {6}",
                                               item.Code_Modele.ToUpper(),
                                               FormatString.SansChaineVide(FormatString.Style(item.Niveau1), FormatString.Style(item.Niveau2), FormatString.Style(item.Niveau3), FormatString.Style(item.Niveau4)),
                                               item.Taille.ToUpper(),
                                               item.No_MagasinD,
                                               item.No_MagasinC,
                                               qte_m,
                                               somme_Qte_s,
                                               item.Code.Trim()), Typeligne.Warning);
                                    sommelignetra++;
                                    break;
                                }
                                // Adds this scan line to the running scanned total used by the
                                // shortage message.
                                somme_Qte_s += (item.QteSaisies[i].QteDemander);
                                //mise a jour des articles cables
                                if (qte_saisie != 0)
                                {
                                    OpMaj up = OpMaj.Partielle;
                                    if (item.QteSaisies[i].QteDemander - qte_saisie <= 0)
                                    {
                                        up = OpMaj.Totale;
                                    }
                                    else
                                    {
                                        sommelignetra++;
                                    }
                                    InstructionUpdate miseajour_artcable = new InstructionUpdate("tracode", new Field[] { new Field("qte_m", qte_saisie + item.QteSaisies[i].QteAjour), new Field("maj", (int)up) }, item.QteSaisies[i].No_Dettail);
                                    instruction.Add(miseajour_artcable);
                                }
                            }
                            // Writes the partial amount still pending on the current transfer
                            // detail after the last scanned line. indexTransfert is still a valid
                            // index here, because qte_detail is only non-zero when the cursor did not
                            // move past it.
                            if (qte_detail != 0)
                            {
                                var majDetTra = new InstructionUpdate("dettra", new Field[] { new Field("qt_t", qte_detail + item.QteTransferts[indexTransfert].QteAjour) }, item.QteTransferts[indexTransfert].No_Dettail);
                                instruction.Add(majDetTra);
                                _LogWriter.Add(LoadPack.StringFormat("Modele {0} {1} ({2}) [{9}] transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité demandée de {8} dans le bon {6} de la collection [(COL {7})]",
                                                                                  item.Code_Modele.ToUpper(),
                                                                                  FormatString.SansChaineVide(FormatString.Style(item.Niveau1), FormatString.Style(item.Niveau2), FormatString.Style(item.Niveau3), FormatString.Style(item.Niveau4)),
                                                                                  item.Taille.ToUpper(), item.No_MagasinD,
                                                                                  item.No_MagasinC,
                                                                                  qte_detail,
                                                                                  ProcedureFormatage.PCode(null, item.QteTransferts[indexTransfert].Code_Ent),
                                                                                  item.QteTransferts[indexTransfert].No_Collection,
                                                                                  item.QteTransferts[indexTransfert].QteDemander,
                                                                                  item.Code.Trim()), Typeligne.Warning);
                            }
                            //affichage des qresultats
                            for (int o = (qte_detail != 0 ? indexTransfert + 1 : indexTransfert); o < item.QteTransferts.Count; o++)
                            {
                                _LogWriter.Add(LoadPack.StringFormat("Modele {0} {1} ({2}) transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité demandée de {8} dans le bon {6} de la collection [(COL {7})]",
                                                                                 item.Code_Modele.ToUpper(),
                                                                                 FormatString.SansChaineVide(FormatString.Style(item.Niveau1), FormatString.Style(item.Niveau2), FormatString.Style(item.Niveau3), FormatString.Style(item.Niveau4)),
                                                                                 item.Taille.ToUpper(), item.No_MagasinD,
                                                                                 item.No_MagasinC,
                                                                                 0,
                                                                                 ProcedureFormatage.PCode(null, item.QteTransferts[o].Code_Ent),
                                                                                 item.QteTransferts[o].No_Collection,
                                                                                 item.QteTransferts[o].QteDemander
                                                                                 ), Typeligne.Warning);
                            }
                        }

                        // Only VD writes. The entry becomes Totale when every scan line was fully
                        // placed, otherwise Partielle. Since two instructions were just added, the
                        // Count test is always true.
                        if (_EnteteCB.Type == OpTra.VD)
                        {
                            OpMaj up = OpMaj.Totale;
                            if (sommelignetra != 0)
                            {
                                up = OpMaj.Partielle;
                            }
                            InstUpdateNoInterne miseajourTra = new InstUpdateNoInterne("enttrabar", new Field[] { new Field("maj", (int)up) }, this._NoEntTraBar);
                            Operation majouvraTra = new Operation();
                            majouvraTra.Instructions.Add(instruction);
                            majouvraTra.Instructions.Add(miseajourTra);
                            if (majouvraTra.Instructions.Count > 0)
                                majouvraTra.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);

                            // maj du statut des entetes de transferts
                            SQLDirectReader ChargeMajTra = new SQLDirectReader(this._SqlConnection, string.Format("SELECT no_enttra, qt_d - qt_a, qt_t FROM enttra WHERE no_enttra IN({0})", StringSQL.GenerationIN(SubRequestsddTra)));
                            ChargeMajTra.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                            {
                                // A new Operation is built for each callback and receives only the
                                // headers whose status changes.
                                Operation maj_interne = new Operation();
                                while (SqlDataResult.DataReader.Read())
                                {
                                    string no_enttraoriginal = SqlDataResult.DataReader.GetString(0);

                                    int qtetotal = SqlDataResult.DataReader.GetInt32(1);
                                    int qteexpedie = SqlDataResult.DataReader.GetInt32(2);

                                    // Total 10 and shipped 10 give Totale; shipped 4 gives
                                    // Partielle; shipped 0 of 10 leaves the header unchanged; 0 of
                                    // 0 counts as Totale.
                                    if (qteexpedie == qtetotal || qteexpedie != 0)
                                    {
                                        OpMaj upd = OpMaj.Partielle;
                                        if (qteexpedie == qtetotal)
                                            upd = OpMaj.Totale;
                                        InstUpdateNoInterne updatetra = new InstUpdateNoInterne("enttra", new Field[] { new Field("maj", (int)upd) }, no_enttraoriginal);
                                        maj_interne.Instructions.Add(updatetra);
                                    }
                                }

                                SqlDataResult.DataReader.Close(); // read through: closed before the update (one command at a time on the connection)
                                //mise a jour de l'entete
                                if (maj_interne.Instructions.Count > 0)
                                    maj_interne.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                            });
                            ChargeMajTra.Execute();
                        }
                        _LogWriter.Add(LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);
                    }
                    else
                    {
                        _LogWriter.Add(LoadPack.StringFormat("Aucune entête de transferts est relié à la saisie par codes barres", new object[] { }), Typeligne.Erreur);
                    }
                    #endregion
                    break;
            }

            // The log is written last, in its own Operation, so it includes messages from every
            // branch, including runs that wrote nothing else.
            Operation transaction = new Operation();
            transaction.Instructions.Add(_LogWriter.InstructionsWrite());
            NoReturns _LogsTransaction = transaction.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
            // The error level reached by the log is stored as the Tag of the logapplicatif return,
            // and that return is what Run gives back.
            _LogsTransaction.ReturnNoReturn("logapplicatif").Tag = _LogWriter.NiveauErreur;

            return _LogsTransaction;
        }

        #region Generation d'articles, de prix et de plans

        /// <summary>
        /// "e" creates the article in the emitter store; any other value uses the receiver store.
        /// The article is created and executed at once, outside any batch. Its pa, pamp, pa_hc and
        /// default-tariff pv are then read back into the matching side of the detail, with the new
        /// article number.
        /// </summary>
        private void InstCreateArticle(String lequel, CritMagsIndex index, _lDetailTransfert detail)
        {
            string no_magasin = "";
            if (lequel == "e")
            {
                no_magasin = index.No_MagE;
            }
            else
            {
                no_magasin = index.No_MagR;
            }

            var instartsansP = new InstArticleSansPrix(index.No_Critmod, no_magasin, detail.No_Taille);
            var ope_art = new Operation();
            ope_art.Instructions.Add(instartsansP);
            var ret_art = ope_art.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
            // Internal number of the just-created article. It is the only row the following query
            // selects.
            string no_article = ret_art.ReturnNo_Interne("article");
            //Reader
            string chaine = string.Format("SELECT a.pa, a.pamp, a.pa_hc, pt.pv FROM article AS a LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{1}') WHERE a.no_article = '{0}'", no_article, _Environment.UserParams.Comportement.TarificationDefaut);
            SQLDirectReader Read = new SQLDirectReader(this._SqlConnection, chaine);
            // If the query returns no row, the detail is left untouched, including its article
            // number on that side.
            Read.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult) { if (SqlDataResult.DataReader.Read()) { if(lequel=="e"){detail.PAD = SqlDataResult.DataReader.GetDecimal(0);detail.PAMP_D = SqlDataResult.DataReader.GetDecimal(1);detail.PAHC_D = SqlDataResult.DataReader.GetDecimal(2); detail.PVD = SqlDataResult.DataReader.GetDecimal(3);detail.No_ArtE = no_article;} else {detail.PAC = SqlDataResult.DataReader.GetDecimal(0);detail.PAMP_C = SqlDataResult.DataReader.GetDecimal(1);detail.PAHC_C = SqlDataResult.DataReader.GetDecimal(2); detail.PVC = SqlDataResult.DataReader.GetDecimal(3);detail.No_ArtR = no_article;} } });
            Read.Execute(_MAJTraitment, new object[] { });
        }
        #endregion

        #region Liste de controle de l'operation de génération
        /// <summary>
        /// Classe des lignes d'un transferts
        /// </summary>
        private class _lTransfert
        {
            /// <summary>
            /// Merges a detail into the line for its key, creating the line on first use. It is
            /// used for details whose emitter article was created after the main query.
            /// </summary>
            public void Add(CritMagsIndex Index, _lDetailTransfert Detail)
            {
                if (Lignes.ContainsKey(Index))
                {
                    Lignes[Index].Add(Detail);
                }
                else
                {
                    _lLigneTransfert ligne = new _lLigneTransfert();
                    ligne.Add(Detail);
                    Lignes.Add(Index, ligne);
                }
            }

            /// <summary>
            /// One entry per model and store pair. Insertion order drives the order in which ligtra
            /// rows are generated.
            /// </summary>
            public Dictionary<CritMagsIndex, _lLigneTransfert> Lignes = new Dictionary<CritMagsIndex, _lLigneTransfert>();
            /// <summary>
            /// Linked enttra headers, filled by the second loading query and used for the CO and
            /// VV/VD IN lists.
            /// </summary>
            public List<MiseTra> MiseTras = new List<MiseTra>();
        }

        private class _lLigneTransfert
        {
            /// <summary>
            /// Tailles is keyed by emitter article, so a repeated article merges quantities through
            /// _lDetailTransfert.Add. A null No_ArtE cannot be a key.
            /// </summary>
            public void Add(_lDetailTransfert DetailToAdd)
            {
                if (Tailles.ContainsKey(DetailToAdd.No_ArtE))
                {
                    Tailles[DetailToAdd.No_ArtE].Add(DetailToAdd);
                }
                else
                {
                    Tailles.Add(DetailToAdd.No_ArtE, DetailToAdd);
                }
            }

            public Dictionary<string, _lDetailTransfert> Tailles = new Dictionary<string, _lDetailTransfert>();
            /// <summary>
            /// Set from the model criterion of the first row that created the line. It selects
            /// per-size rather than collective stock valuation.
            /// </summary>
            public bool PM;
        }

        private class _lDetailTransfert
        {
            /// <summary>
            /// No_TraCode and the prices keep the values of the first detail when others merge into
            /// it.
            /// </summary>
            public string No_ArtE, No_ArtR, No_Taille, No_TraCode;
            public int Qte_D, Qte_M;
            public decimal PAD, PAC, PaModif,PVD,PVC,PAHC_D,PAHC_C,PAMP_D,PAMP_C;
            public decimal TaxeD1,TaxeD2,TaxeC1,TaxeC2;
            public bool Sens;
            public _lDetailTransfert(string No_ArtE, string No_ArtR, int Qte_D, int Qte_M)
            {
                this.No_ArtE = No_ArtE;
                this.No_ArtR = No_ArtR;
                this.Qte_D = Qte_D;
                this.Qte_M = Qte_M;
            }
            /// <summary>
            /// Merging requires the same emitter and receiver article, otherwise ArgumentException
            /// is thrown. Only Qte_D and Qte_M are summed; prices, size and tracode stay those of
            /// this instance.
            /// </summary>
            public void Add(_lDetailTransfert OtherDetail)
            {
                if (this.No_ArtE != OtherDetail.No_ArtE || this.No_ArtR != OtherDetail.No_ArtR)
                    throw new ArgumentException("void Add(_lDetailTransfert OtherDetail)");
                else
                {
                    this.Qte_D += OtherDetail.Qte_D;
                    this.Qte_M += OtherDetail.Qte_M;
                }
            }
        }
        #endregion

        #region Clefs de tri mags-critere
        /// <summary>
        /// Grouping key for lines. Two keys are equal when all three strings are equal, so it works
        /// as a dictionary key with no custom comparer.
        /// </summary>
        private struct CritMagsIndex
        {
            public CritMagsIndex(string crit, string magE, string magR)
            {
                No_Critmod = crit;
                No_MagE = magE;
                No_MagR = magR;
            }
            public string No_Critmod;
            public string No_MagE;
            public string No_MagR;
        }
        #endregion

        #region Classe des entetes de bon de transferts

        private class MiseTra
        {
            public long Code_Ent = 0;
            public DateTime Date = System.DateTime.MinValue;
            public string No_Collection = "";
            public string Libelle = "";
            public string No_EntTra = "";
        }
        #endregion

        #region Classe de retour de données sql controle maj et maj ordonnee
        /// <summary>
        /// Result of one CO comparison row. QteSaisie and QteTransfert start at 0 so a side with no
        /// SQL row reads as zero.
        /// </summary>
        private class DonneTra
        {
            public int QteSaisie = 0;
            public int QteTransfert = 0;
            public string Code_Modele = "";
            public string Niveau1 = "";
            public string Niveau2 = "";
            public string Niveau3 = "";
            public string Niveau4 = "";
            public string Taille = "";
            public string Code = "";
            public string No_MagasinC = "";
            public string No_MagasinD = "";
            public string No_CritMod = "";
            public string No_Libtaille = "";
        }
        /// <summary>
        /// One VV/VD key with its scan lines and open transfer details. Each list keeps the query
        /// order, which sets the allocation order.
        /// </summary>
        private class DonneTraMaj
        {
            public string Code_Modele = "";
            public string Niveau1 = "";
            public string Niveau2 = "";
            public string Niveau3 = "";
            public string Niveau4 = "";
            public string Taille = "";
            public string Code = "";
            public string No_MagasinC = "";
            public string No_MagasinD = "";
            public string No_CritMod = "";
            public string No_Libtaille = "";
            public List<LigQte> QteSaisies = new List<LigQte>();
            public List<LigQte> QteTransferts = new List<LigQte>();
        }
        /// <summary>
        /// QteDemander is the quantity still to place. No_Dettail is the tracode or dettra row to
        /// update, and QteAjour is the amount already recorded, added back when writing.
        /// </summary>
        private class LigQte
        {
            public string No_Dettail = "";
            public int QteDemander = 0;
            public int QteAjour = 0;
            public long Code_Ent;
            public string No_Collection = "";
            public LigQte(int QteDemander, string No_Dettail, int QteAjour)
            {
                this.QteDemander = QteDemander;
                this.No_Dettail = No_Dettail;
                this.QteAjour = QteAjour;
            }
            /// <summary>
            /// Used for transfer details, which also carry the entry code and collection shown in
            /// the log.
            /// </summary>
            public LigQte(int QteDemander, string No_Dettail, int QteAjour, long Code_Ent, string No_Collection)
                : this(QteDemander, No_Dettail, QteAjour)
            {
                this.Code_Ent = Code_Ent;
                this.No_Collection = No_Collection;
            }
        }
        #endregion
        #region private struct EnteteCB

        /// <summary>
        /// Held in a field and written member by member, so the updates made in the reader callback
        /// reach the field itself.
        /// </summary>
        private struct EnteteCB
        {
            public DateTime Date;
            public string No_Collection;
            public string Libelle;
            public decimal CoefPA;
            public OpTra Type;
        }

        #endregion
    }
}
