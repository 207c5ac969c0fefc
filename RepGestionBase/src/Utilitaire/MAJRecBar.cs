/*
 * Turns a saved barcode reception file (an entrecbar header with its reccode rows) into stock
 * receipt vouchers, one per supplier. SetParams reads the file number, a force flag and optional
 * brand-to-supplier pairs, and Run relies on those fields. Run reads the file header and its
 * barcode rows through one SQLDirectReader pass, resolving each row's article, supplier, prices,
 * currency parities and tax factors, and creates missing articles on the way. Usable rows are
 * grouped by supplier and then by critmod. A second phase writes an entmvt header, ligmvt lines
 * with a quantity grid, detmvt details and price or PAMP updates for each group, and marks the
 * reccode rows and the file as fully applied. Instructions are sent in batches of about ten, and a
 * LogWriter collects every step and warning, is written at the end and is returned with its error
 * level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RepGestionBase.Replication;
using static RepGestionBase.Replication.InstPlantAchat;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;
using RepCommon;
using LoadResources;
using JaldaNex;
using System.Text;

namespace RepGestionBase.Utilitaire
{
    /// <summary>
    /// _SqlConnection, _Environment and _MAJTraitment are not declared in this class, so they come
    /// from MAJGeneric. Run depends on SetParams having already filled _NoEntRecBar, _ForceMaj and
    /// the brand overrides.
    /// </summary>
    public class MAJRecBar : MAJGeneric
    {
        #region Variables privé 
        /// <summary>
        /// Number of the entrecbar file to apply. SetParams normalises it through Int64, so "00042"
        /// becomes "42". It filters both queries and keys the final entrecbar update.
        /// </summary>
        private string _NoEntRecBar = "";
        /// <summary>
        /// Header of the file. The UID 1 query fills it, row pricing reads CoefPA from it, and
        /// every entmvt header created per supplier copies it. Because it is a struct held in a
        /// field, it is updated in place through the field.
        /// </summary>
        private EnteteCB _EnteteCB = new EnteteCB();
        /// <summary>
        /// Brand number to supplier number overrides parsed from the third argument. When a row's
        /// brand is found here, this supplier takes precedence over the one computed by the lfm
        /// subquery.
        /// </summary>
        private Dictionary<string, string> _ListNo_Fournisseurs = new Dictionary<string, string>();
        #endregion

        #region Variables privés constantes
        /// <summary>
        /// Indique le nombre de lignes qui doivent être contenues dans un bloc d'instructions
        /// </summary>
        private const int _LignesBlocInstructions = 10;
        #endregion

        #region Variables privés dynamiques
        /// <summary>
        /// Created at the start of each Run. It collects information and warnings, and it is turned
        /// into a logapplicatif insert only at the very end.
        /// </summary>
        private LogWriter _LogWriter;
        /// <summary>
        /// When true, rows are read whatever their maj value, and their already received quantity
        /// qte_m is treated as 0, so the full qte_d is received again.
        /// </summary>
        private bool _ForceMaj = false;
        #endregion

        #region Structures privés
        /// <summary>
        /// Entête de création du bon de réception
        /// </summary>
        private struct EnteteCB
        {
            public string No_Collection;
            public string No_Magasin;
            public string No_Double_Monnaie;
            public string Libelle;
            /// <summary>
            /// File date. In SQL it also selects the tax rates and parities that apply, and it is
            /// copied to date_ent and to the plan date.
            /// </summary>
            public DateTime Date;
            /// <summary>
            /// Assigned from the parity of each priced row. After reading, it holds the value from
            /// the last row that reached pricing.
            /// </summary>
            public bool Multi;
            /// <summary>
            /// Multiplier from PA_HC to PA. For example, a PA_HC of 10.00 with a coefficient of 1.5
            /// gives a PA of 15.00. If no header row is read, it stays 0 and every PA becomes 0.
            /// </summary>
            public decimal CoefPA;
            /// <summary>
            /// Set to LBD when the header is read and written as flag_type on each voucher.
            /// </summary>
            public TypeMvt TypeMvt;
            /// <summary>
            /// Cast from the file's flag column and copied to entmvt.flag as its integer value.
            /// </summary>
            public OpRec Type;
        }

        /// <summary>
        /// Liste des bons de réceptions
        /// </summary>
        private class _lReception
        {
            /// <summary>
            /// Model lines of one supplier's voucher, keyed by critmod. Each entry becomes one
            /// ligmvt row with its own grid and details.
            /// </summary>
            public Dictionary<string, _lLigneReception> Lignes = new Dictionary<string, _lLigneReception>();
            public string no_entmvt = "";
        }

        /// <summary>
        /// Liste des lignes de réceptions pour le modèle donné
        /// </summary>
        private class _lLigneReception
        {
            /// <summary>
            /// Read from critmod.pm. When true, the tariff price and PAMP are updated per article
            /// with that detail's own PA. When false, a single price and PAMP update is made for
            /// the whole model.
            /// </summary>
            public bool PM;
            public string No_Critmod;

            public void Add(_lDetailReception DetailToAdd)
            {
                Tailles.Add(DetailToAdd);
            }

            /// <summary>
            /// Size details in read order. A size can appear several times when several barcodes of
            /// the same article were scanned. They are merged per article only when detmvt rows are
            /// built.
            /// </summary>
            public List<_lDetailReception> Tailles = new List<_lDetailReception>();
        }

        /// <summary>
        /// Liste des détails pour une taille
        /// </summary>
        private class _lDetailReception
        {
            /// <summary>
            /// Null when the article does not exist in the file's store. It is then replaced by the
            /// number of the article created during reading.
            /// </summary>
            public string No_Art;
            public string No_Taille;
            /// <summary>
            /// The reccode row this detail comes from. It is used to mark that row as fully
            /// received.
            /// </summary>
            public string No_RecCode;
            /// <summary>
            /// Delivered quantity. The quantity received in this run is Qte_D - Qte_M.
            /// </summary>
            public int Qte_D;
            /// <summary>
            /// Quantity already received, read from reccode.qte_m, or 0 under forcing.
            /// </summary>
            public int Qte_M;
            public decimal PAHC;
            public decimal PA;
            public decimal PaModif;
            public decimal PV;
            /// <summary>
            /// PAHC2, PA2 and PV2 are second-currency values, converted from PAHC, PA and PV with
            /// the row's parities.
            /// </summary>
            public decimal PAHC2;
            public decimal PA2;
            public decimal PV2;
            /// <summary>
            /// Tax factors computed in SQL as rate plus one, so a missing rate gives exactly 1.
            /// </summary>
            public decimal Taxe1;
            public decimal Taxe2;

            /// <summary>
            /// Only the article and the two quantities are set here. Prices, taxes, size and
            /// reccode number are filled while the row is priced.
            /// </summary>
            public _lDetailReception(string No_Art, int Qte_D, int Qte_M)
            {
                this.No_Art = No_Art;
                this.Qte_D = Qte_D;
                this.Qte_M = Qte_M;
            }
        }
        #endregion

        /// <summary>
        /// Args are space separated: the file number, then "on" to force, then optional
        /// comma-separated brand,supplier pairs. For example, "00042 on 12,7,15,9" gives
        /// _NoEntRecBar "42", _ForceMaj true, and overrides 12 to 7 and 15 to 9. At least two
        /// tokens are required, because tab[1] is read unconditionally.
        /// </summary>
        protected override void SetParams(string Args)
        {
            #region Variable
            // Splitting on a single space means repeated spaces produce empty tokens, which shift
            // every later position.
            string[] tab = Args.Trim().Split(' ');
            #endregion

            // Any second token other than "on" (case ignored) leaves forcing off.
            if (tab[1].ToLower() == "on")
                _ForceMaj = true;
            else
                _ForceMaj = false;

            // Convert.ToInt64 throws when the first token is not an integer. Leading zeros
            // disappear in the round trip back to a string.
            _NoEntRecBar = Convert.ToString(Convert.ToInt64(tab[0]));

            if (tab.Length > 2)
            {
                // Items are read two by two. With an odd count the last item is dropped; for
                // example, five items give two pairs.
                var spl = tab[2].Split(',');
                // ReSharper disable once ForCanBeConvertedToForeach
                // ReSharper disable once LoopCanBeConvertedToQuery
                for (var i = 0; i < spl.Length / 2; i++)
                {
                    var marque = spl[i * 2];
                    var fournisseur = spl[i * 2 + 1];
                    try
                    {
                        // A brand repeated in the list makes Add throw. The exception is
                        // swallowed, so the first supplier given for that brand is kept.
                        _ListNo_Fournisseurs.Add(marque, fournisseur);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
        }

        public override CSTRights[] NeedRights()
        {
			return new CSTRights[1] {(CSTRights)230};
        }

        public override string GetTraitmentName()
        {
            return LoadPack.Translate("Mise à jour de fichier de réception");
        }

        // ReSharper disable once FunctionComplexityOverflow
        protected override NoReturns Run()
        {
            #region Requêtes
            // Run works in two phases. First both queries are read, and each usable barcode row
            // becomes a priced detail grouped by supplier and critmod, with missing articles
            // created immediately. Then each supplier group is written as one voucher. The log is
            // stamped with the current time and persisted only after both phases, so an exception
            // earlier leaves it unwritten.
            _LogWriter = new LogWriter(LoadPack.Translate("Mise à jour du fichier réception"), TypeLogApplicatif.InvRec)
            {
                DateTime = DateTime.Now
            };

            #region Sélectionne l'entête sql

            // Header query, expected to return one row. The store's second currency comes from a
            // LEFT JOIN, so a header without a matching store still comes back.
            var entCBSql = new StringBuilder();

            entCBSql.Append("SELECT e.date AS e_date, e.no_magasin AS e_no_magasin, e.no_collection AS e_no_collection, ");
            entCBSql.Append("e.libelle AS e_libelle, e.coef_pa AS e_coef_pa, e.flag AS e_flag, m.no_double_monnaie AS m_no_double_monnaie ");
            entCBSql.Append("FROM entrecbar AS e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) ");
            entCBSql.AppendFormat("WHERE e.no_entrecbar = '{0}'", _NoEntRecBar);
            
            #endregion

            #region Sélectionne les codes barres

            // Line query: one row per reccode barcode, enriched with everything needed to price
            // and place it. Every join is a LEFT JOIN, so a barcode with no code, article, brand,
            // tax or parity still yields a row. The reading loop then decides from the nulls what
            // to log and what to skip.
            var ligneCBSql = new StringBuilder();

            ligneCBSql.Append("SELECT DISTINCT t.no_reccode AS t_no_reccode, t.code AS t_code, t.qte_d AS t_qte_d, t.qte_m AS t_qte_m, t.pa AS t_pa, ");
            ligneCBSql.Append("t.pv AS t_pv, t.maj AS t_maj, ");
            // c_code is the barcode's code under the article condition from ConditionCode. When it
            // comes back null, the barcode is unknown in the base and the row is only logged.
            ligneCBSql.AppendFormat("(SELECT min(c.code) FROM code AS c WHERE c.code = t.code AND {0})  AS c_code, ", ConditionCode.RetourWhereArticle("c"));
            ligneCBSql.Append("cc.no_critmod AS cc_no_critmod, cc.no_libtaille AS cc_no_libtaille, ");
            ligneCBSql.Append("a.no_article AS a_no_article, mag.no_magasin AS mag_no_magasin, mag.code_magasin AS mag_codemag, a.stock AS a_stock, ");
            ligneCBSql.Append("a.pa_hc AS a_pa, pt.pv AS pt_pv, lfm.nofournisseur AS lfm_no_fournisseur, crit.pm AS crit_pm, ");
            // cpt counts code rows sharing the barcode under the same article condition; more than
            // one makes the row ambiguous and it is rejected. taxe1 and taxe2 are
            // COALESCE(rate,0)+1, so a rate r gives r+1 and an absent rate gives 1.
            ligneCBSql.AppendFormat("COALESCE(tt1.taux,0)+1 AS taxe1, COALESCE(tt2.taux,0)+1 AS taxe2, par1.parite AS par1_parite, par1.flag AS par1_flag, par2.parite AS par2_parite, par2.flag AS par2_flag, c.type, mod.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, (SELECT COUNT(*) FROM code AS c1 WHERE c1.code = c.code AND ({0})) AS cpt, mag.no_monnaies AS mag_no_monnaies, marq.no_marque as marq_no_marque ", ConditionCode.RetourWhereArticle("c1"));
            ligneCBSql.Append("FROM reccode AS t ");
            ligneCBSql.Append("LEFT JOIN entrecbar AS entt ON (entt.no_entrecbar = t.no_entrecbar) ");
            ligneCBSql.AppendFormat("LEFT JOIN code AS c ON (c.code = t.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
            ligneCBSql.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
            // The article is looked up by critmod and size in the file's own store. An article
            // that exists only in another store therefore counts as missing and gets created here.
            ligneCBSql.Append("LEFT JOIN article AS a ON (a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND entt.no_magasin = a.no_magasin) ");
            // The selling price comes from the default tarification of the user settings. It is
            // the last fallback for PV when none was scanned.
            ligneCBSql.AppendFormat("LEFT JOIN prix_tarification AS pt ON (pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", _Environment.UserParams.Comportement.TarificationDefaut);
            ligneCBSql.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
            ligneCBSql.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = crit.no_niveau1) ");
            ligneCBSql.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = crit.no_niveau2) ");
            ligneCBSql.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = crit.no_niveau3) ");
            ligneCBSql.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = crit.no_niveau4) ");
            ligneCBSql.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = cc.no_libtaille) ");
            ligneCBSql.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
            ligneCBSql.Append("LEFT JOIN magasin AS mag ON (entt.no_magasin = mag.no_magasin) ");
            ligneCBSql.Append("LEFT JOIN marque AS marq ON (marq.no_marque = mod.no_marque) ");
            // Derived table giving one supplier per brand. When exactly one supplier is linked in
            // lienfourmarque, that supplier is used; with no link or several links, the brand's
            // own no_fournisseur is used. A brand with no link still gets a row, because counting
            // the null joined column gives 0.
            ligneCBSql.Append("LEFT JOIN (");
            ligneCBSql.Append("SELECT DISTINCT ma.no_marque, ");
            ligneCBSql.Append("(");
            ligneCBSql.Append("CASE WHEN count(fm.no_fournisseur) = 1 THEN MIN(fm.no_fournisseur) ELSE ma.no_fournisseur END");
            ligneCBSql.Append(") as nofournisseur ");
            ligneCBSql.Append("FROM marque As ma ");
            ligneCBSql.Append("LEFT JOIN lienfourmarque fm ON(fm.no_marque = ma.no_marque) ");
            ligneCBSql.Append("GROUP BY ma.no_marque, ma.no_fournisseur ");
            ligneCBSql.Append(") AS lfm ON(lfm.no_marque = marq.no_marque) ");
            // The first tax is the one with order 1 for the model's tax group in the store's
            // country. The second tax below uses order 10 in the same way.
            ligneCBSql.Append("LEFT JOIN taxe AS tax1 ON (mod.no_groupe_taxe = tax1.no_groupe_taxe AND mag.no_pays = tax1.no_pays AND tax1.ordre = 1) ");
            ligneCBSql.Append("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = tax1.no_taxe AND ");
            // The rate in force is the most recent non-quarantined one dated on or before the file
            // date.
            ligneCBSql.AppendFormat("tt1.date IN (SELECT MAX(ttx1.date) FROM tauxtaxe AS ttx1 WHERE ttx1.date <= entt.date AND ttx1.no_taxe = tax1.no_taxe AND ttx1.quarantaine = '{0}')) ", "0");
            ligneCBSql.Append("LEFT JOIN taxe AS tax2 ON (mod.no_groupe_taxe = tax2.no_groupe_taxe AND mag.no_pays = tax2.no_pays AND tax2.ordre = 10) ");
            ligneCBSql.Append("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = tax2.no_taxe AND ");
            ligneCBSql.AppendFormat("tt2.date IN (SELECT MAX(ttx2.date) FROM tauxtaxe AS ttx2 WHERE ttx2.date <= entt.date AND ttx2.no_taxe = tax2.no_taxe AND ttx2.quarantaine = '{0}')) ", "0");
            // The parity taken is the one whose period holds the file date: start inclusive, end
            // exclusive.
            ligneCBSql.Append("LEFT JOIN parites AS par1 ON (mag.no_monnaies = par1.no_monnaies AND par1.date_debut <= entt.date AND par1.date_fin > entt.date) ");
            // The second parity links the store's second currency with the same date rule. Both
            // parities feed Parite when the second-currency values are computed.
            ligneCBSql.Append("LEFT JOIN parites AS par2 ON (mag.no_double_monnaie = par2.no_monnaies AND par2.date_debut <= entt.date AND par2.date_fin > entt.date) ");
            // Quarantined reccode rows are never read, forced or not.
            ligneCBSql.AppendFormat("WHERE t.no_entrecbar = '{0}' AND t.quarantaine = '{1}'", _NoEntRecBar, 0);
            // Without forcing, only rows with maj 0 or 1 are read. With forcing, every
            // non-quarantined row of the file is read again.
            if (!_ForceMaj)
                ligneCBSql.AppendFormat("AND ( t.maj = '{0}' OR t.maj = '{1}' ) ", 0, 1);
            // Ordering by critmod and then size keeps a model's rows together and fills each
            // line's Tailles list in size order.
            ligneCBSql.Append("ORDER BY cc.no_critmod, cc.no_libtaille");
            #endregion

            // Both queries go through one reader and one handler, which switches on the query UID.
            // Row pricing multiplies by _EnteteCB.CoefPA, so it relies on query 1 being handled
            // before query 2.
            var sdr = new SQLDirectReader(
                _SqlConnection,
                new SQLQuery[2] {
                    new SQLQuery(1, entCBSql.ToString(), "Récupération de l'entête de saisie des codes barres"),
                    new SQLQuery(2, ligneCBSql.ToString(), "Récupération des codes barres")
                }
                );
            #endregion

            // Supplier number mapped to that supplier's model lines. The handler fills it, and the
            // voucher phase consumes it after Execute returns.
            var reception = new Dictionary<string, _lReception>();

            #region Lecture Codes barres
            sdr.DatasTraitment += (Reader, SqlDataResult) =>
            {
                #region Variable
                var intermarque = "";
                #endregion

                switch (SqlDataResult.Query.UID)
                {
                    #region 1 (Entête)
                    case 1:
                        // One header row is expected. If there are several, the last one read sets
                        // every field. If there are none, _EnteteCB keeps its default values.
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            intermarque = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_libelle"));
                            _EnteteCB.Date = 		    SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("e_date"));
                            _EnteteCB.No_Magasin = 	    SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
                            // A null collection falls back to the default collection from the user
                            // settings.
                            _EnteteCB.No_Collection = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection")) ?? 
                                                      _Environment.UserParams.Comportement.CollectionDefaut;
                            _EnteteCB.Libelle = 	    intermarque;
                            _EnteteCB.CoefPA = 		    SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_coef_pa"));
                            // The flag integer is cast directly to OpRec and later written back as
                            // the same integer.
                            _EnteteCB.Type = 		    (OpRec)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("e_flag"));
                            _EnteteCB.No_Double_Monnaie=SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_double_monnaie"));
                            _EnteteCB.TypeMvt = TypeMvt.LBD;
                            _LogWriter.Add(LoadPack.StringFormat("Mise à jour du fichier «{0}»...", intermarque), Typeligne.Information);
                        }
                        break;
                    #endregion

                    #region 2 (Saisie)
                    case 2:
                        // Holds the line object that the current row is stored under when its
                        // critmod is new for the supplier.
                        var LastCritmod = "";
                        _lLigneReception _LastLigneReception = null;

                        #region Boucle lecture
                        while (SqlDataResult.DataReader.Read())
                        {
                            #region Variable boucle
                            string intercode;
                            string intercritmod;
                            #endregion

                            Reader.CancelCheck();

                            #region Vérifie les informations du code barres
                            {
                                // Rows are rejected in this order: no barcode, no critmod,
                                // ambiguous barcode, no brand, no supplier, no store, unknown
                                // code. Each rejection only logs a warning, so that row gets no
                                // detail and its reccode row is left unchanged.
                                intercode = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_code"));
                                intercritmod = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_critmod"));
                                if (intercode == null)
                                    _LogWriter.Add(LoadPack.StringFormat("Impossible de définir le code barres"), Typeligne.Warning);
                                else if (intercritmod == null)
                                    _LogWriter.Add(LoadPack.StringFormat("Impossible de définir le critmod du code {0}", intercode.Trim()), Typeligne.Warning);
                                else
                                {
                                    // A cpt above 1 means the barcode matches several codes. Such
                                    // duplicates are reported with the model, levels and size, and
                                    // are not received.
                                    if (SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("cpt")) > 1)
                                        _LogWriter.Add(LoadPack.StringFormat("Code {0} de type doublon du modèle {1} {2} {3} n'est pas supporté par le programme de mise à jour",
                                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
                                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
                                                                                                                     FormatString.SansChaineVide(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))),
                                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("taille")).ToUpper()),
                                                                                                                     Typeligne.Warning);
                                    else
                                    {
                                        #region Chercher le fournisseur actuel de l'article
                                        {
                                            var no_marque = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("marq_no_marque"));
                                            var no_fournisseur = "";

                                            // A null brand rejects the row before any supplier is
                                            // looked for.
                                            if (no_marque == null)
                                                _LogWriter.Add(LoadPack.StringFormat("Impossible de définir la marque du code {0} du modèle {1} {2} {3}",
                                                                                                                             SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
                                                                                                                             SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
                                                                                                                             FormatString.SansChaineVide(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
                                                                                                                                                          SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
                                                                                                                                                          SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
                                                                                                                                                          SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))),
                                                                                                                             SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("taille")).ToUpper()),
                                                                                                                             Typeligne.Warning);
                                            else
                                            {
                                                // Stays true unless no supplier can be found, in
                                                // which case the row is skipped.
                                                var okGenerationReception = true;

                                                // Argument overrides take precedence. Only brands
                                                // absent from them use the lfm supplier, and a null
                                                // there rejects the row.
                                                if (_ListNo_Fournisseurs.ContainsKey(no_marque))
                                                    no_fournisseur = _ListNo_Fournisseurs[no_marque];
                                                else
                                                {
                                                    // lfm_no_fournisseur is checked with IsDBNull rather
                                                    // than by comparing GetString to null.
                                                    var index = SqlDataResult.DataReader.GetOrdinal("lfm_no_fournisseur");
                                                    if (SqlDataResult.DataReader.IsDBNull(index))
                                                    {
                                                        _LogWriter.Add(LoadPack.StringFormat("Code {0} du modèle {1} {2} {3} impossible de déterminer un fournisseur",
                                                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
                                                                                                                                     SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
                                                                                                                                     FormatString.SansChaineVide(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
                                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
                                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
                                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))),
                                                                                                                                                  SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("taille")).ToUpper()),
                                                                                                                                     Typeligne.Warning);
                                                        okGenerationReception = false;
                                                    }
                                                    else
                                                        no_fournisseur = SqlDataResult.DataReader.GetString(index);
                                                }

                                                if (okGenerationReception)
                                                {
                                                    #region Met à jour l'entête de ligne
                                                    // LastCritmod keeps its empty initial value within
                                                    // this handler, so every row with a non-empty
                                                    // critmod starts a new line object here. That object
                                                    // is kept only when its critmod is new for the
                                                    // supplier; otherwise the detail joins the line
                                                    // already stored.
                                                    if (intercritmod != LastCritmod)
                                                        _LastLigneReception = new _lLigneReception();
                                                    #endregion

                                                    #region Créer l'article s'il n'existe pas
                                                    // Set when the row has no article in the file's
                                                    // store. The row is still received, using an article
                                                    // created from its critmod, store and size.
                                                    var CreateArt = false;

                                                    {
// ReSharper disable PossibleNullReferenceException
                                                        var intercodeCompare = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code"));
                                                        var inter_no_art = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
                                                        var mag_no = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_no_magasin"));
                                                        var mag_code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_codemag"));
                                                        var mag_mon = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_no_monnaies"));
// ReSharper restore PossibleNullReferenceException
                                                        _LastLigneReception.PM = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("crit_pm"));

                                                        _LastLigneReception.No_Critmod = intercritmod;

                                                        if (inter_no_art == null)
                                                        {
                                                            _LogWriter.Add(LoadPack.StringFormat("Aucun article existant dans le magasin [(MAG {0})] pour le code barres «{1}»", mag_code, intercode), Typeligne.Warning);
                                                            CreateArt = true;
                                                        }

                                                        // Without a store the row is dropped even if
                                                        // CreateArt was set, because creation needs the
                                                        // store number. The warning text is the same as for
                                                        // a missing article.
                                                        if (mag_no == null)
                                                            _LogWriter.Add(LoadPack.StringFormat("Aucun article existant dans le magasin [(MAG {0})] pour le code barres «{1}»", mag_code, intercode), Typeligne.Warning);
                                                        else if (intercodeCompare == null)
                                                            _LogWriter.Add(LoadPack.StringFormat("Le code barres «{0}» est inexistant dans la base", intercode), Typeligne.Warning);
                                                        else
                                                        {
                                                            // Under forcing Qte_M is taken as 0, so the whole
                                                            // delivered quantity is received again. For example,
                                                            // with qte_d 5 and qte_m 3, a normal run receives 2
                                                            // and a forced run receives 5.
                                                            var detail = new _lDetailReception(inter_no_art,
                                                                                               SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("t_qte_d")),
                                                                                               _ForceMaj ? 0 : SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("t_qte_m")))
                                                            {
                                                                No_RecCode = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_no_reccode")),
                                                                No_Taille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_libtaille"))
                                                            };

                                                            // Scanned prices. A value of 0 means no price was
                                                            // entered and triggers the fallbacks below.
                                                            var interPAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("t_pa"));
                                                            var interPV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("t_pv"));

                                                            // Parite is built from both parities of the row, and
                                                            // the parameterless instance is replaced
                                                            // immediately.
                                                            var parite = new Parite();
#pragma warning disable 612
                                                            parite = new Parite(SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("par1_parite")),
                                                                                SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("par1_flag")),
                                                                                SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("par2_parite")),
                                                                                SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("par2_flag")));
#pragma warning restore 612

                                                            if (CreateArt)
                                                            {
                                                                // Only for an article about to be created, and only
                                                                // when a scanned price is 0, GuessPrice is asked for
                                                                // a PA_HC and a PV. It receives the model, store,
                                                                // size, currency and tariff settings, the Reader and
                                                                // the SQL pool.
                                                                if (interPAHC == 0 || interPV == 0)
                                                                {
                                                                    #region Devine les tarifs et la catégorie de marketing de l'article s'il est absent
                                                                    var parameterGuess = new GuessPrice();

                                                                    // ReSharper disable once UseObjectOrCollectionInitializer
                                                                    parameterGuess.FindPrice(Reader, _Environment.Daemon.SqlPool, _LastLigneReception.PM,
                                                                                                     _LastLigneReception.No_Critmod, mag_no,
                                                                                                     detail.No_Taille,
                                                                                                     mag_mon,
                                                                                                     _Environment.UserParams.Comportement.MonnaieDefaut,
                                                                                                     _Environment.UserParams.Comportement.TarificationDefaut,
                                                                                                     _Environment.UserParams.Comportement.TailleDecimal);
                                                                    
                                                                    // Guessed values fill only prices still at 0, so a
                                                                    // non-zero scanned price is always kept.
                                                                    if (interPAHC == 0) interPAHC = parameterGuess.PA_HC;
                                                                    if (interPV == 0) interPV = parameterGuess.PV;
                                                                    #endregion
                                                                }
                                                            }

                                                            // Last fallback, applied to every row: the existing
                                                            // article's pa_hc for PA_HC and the default tariff's
                                                            // pv for PV.
                                                            if (interPAHC == 0)
                                                                // ReSharper disable once PossibleNullReferenceException
                                                                interPAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));

                                                            if (interPV == 0)
                                                                // ReSharper disable once PossibleNullReferenceException
                                                                interPV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pt_pv"));

                                                            detail.PAHC = interPAHC;
                                                            // PA applies the file coefficient. For example, a
                                                            // PA_HC of 10.00 with a CoefPA of 1.5 gives a PA of
                                                            // 15.00.
                                                            detail.PA = interPAHC * _EnteteCB.CoefPA;
                                                            detail.PV = interPV;

                                                            // ReSharper disable once RedundantCast
                                                            _EnteteCB.Multi = Convert.ToBoolean((int)parite.CalculParite1);

                                                            // PaModif starts equal to the computed PA.
                                                            detail.PaModif = detail.PA;
                                                            // Second-currency prices are converted with this
                                                            // row's parities, using the configured decimal size.
                                                            detail.PAHC2 = parite.Monnaie1ToMonnaie2(detail.PAHC, _Environment.UserParams.Comportement.TailleDecimal);
                                                            detail.PA2 = parite.Monnaie1ToMonnaie2(detail.PA, _Environment.UserParams.Comportement.TailleDecimal);
                                                            detail.PV2 = parite.Monnaie1ToMonnaie2(detail.PV, _Environment.UserParams.Comportement.TailleDecimal);

                                                            // ReSharper disable PossibleNullReferenceException
                                                            detail.Taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
                                                            detail.Taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));
                                                            // ReSharper restore PossibleNullReferenceException

                                                            if (CreateArt)
                                                            {
                                                                #region Créer l'article
                                                                // A missing article is created immediately, in its
                                                                // own Operation on a connection taken from the pool
                                                                // rather than on _SqlConnection. The finally block
                                                                // returns that connection even if the operation
                                                                // throws. The new article's internal number replaces
                                                                // the null No_Art, so later detmvt and PAMP
                                                                // instructions refer to it.
                                                                var inst = InstCreateArticle(intercritmod, mag_no, detail);
                                                                _LogWriter.Add(LoadPack.Translate("Création de l'article manquant"));

                                                                var oper = new Operation();

                                                                oper.Instructions.Add(inst);

                                                                var sqlCnx = _Environment.Daemon.SqlPool.GetConnection(_MAJTraitment);
                                                                try
                                                                {
                                                                    var retour = oper.TraitementOperation(_MAJTraitment, _Environment, sqlCnx);
                                                                    detail.No_Art = retour.ReturnNo_Interne("article");
                                                                }
                                                                finally
                                                                {
                                                                    _Environment.Daemon.SqlPool.Delock(sqlCnx);
                                                                }
                                                                #endregion
                                                            }

                                                            #region Ajoute la ligne
                                                            // Grouping is by supplier first, then by critmod.
                                                            // For a critmod already present under this supplier,
                                                            // the detail joins the existing line and the new
                                                            // line object is discarded.
                                                            if (!reception.ContainsKey(no_fournisseur))
                                                                reception.Add(no_fournisseur, new _lReception());

                                                            if (reception[no_fournisseur].Lignes.ContainsKey(intercritmod))
                                                                reception[no_fournisseur].Lignes[intercritmod].Add(detail);
                                                            else
                                                            {
                                                                _LastLigneReception.Add(detail);
                                                                reception[no_fournisseur].Lignes.Add(intercritmod, _LastLigneReception);
                                                            }
                                                            #endregion
                                                        }
                                                    }
                                                    #endregion
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                            #endregion
                        }
                        #endregion

                        break;
                    #endregion
                }
            };
            // Execute runs both queries through the handler, and reception is used as complete
            // right after it returns.
            sdr.Execute();
            #endregion

            #region Création des bons par fournisseur
            // Phase two: one voucher for each supplier group.
            foreach (var receptionFournisseur in reception)
            {
                // PreLaunch becomes true as soon as one line has a size detail. Otherwise nothing
                // is written for this supplier, including the final entrecbar update.
                var PreLaunch = false;

                
                foreach (var ligneReception in receptionFournisseur.Value.Lignes.Values)
                {
                    if (ligneReception.Tailles.Count > 0)
                    {
                        PreLaunch = true;
                        break;
                    }
                }

                
                if (PreLaunch)
                {
                    #region Création de l'entête
                    string cle = receptionFournisseur.Key;
                    // Voucher header. Collection, store, second currency, label, date, coefficient
                    // and flags come from the file header, and the supplier comes from the group
                    // key. maj is set to Encours until the closing update at the end of this
                    // supplier's processing.
                    var inter_ent_mvt = new InstructionInsert(
                        "entmvt",
                        new[] {
                            new Field("no_collection", _EnteteCB.No_Collection),
                            new Field("no_magasin", _EnteteCB.No_Magasin),
                            new Field("no_double_monnaie", _EnteteCB.No_Double_Monnaie),
                            new Field("no_fournisseur", cle),
                            new Field("libelle", _EnteteCB.Libelle),
                            new Field("date_ent", _EnteteCB.Date),
                            new Field("flag_type", ((int)_EnteteCB.TypeMvt).ToString()),
                            new Field("coef_pa", _EnteteCB.CoefPA),
                            new Field("maj", Convert.ToInt32(OpMaj.Encours)),
                            new Field("flag", ((int)_EnteteCB.Type).ToString())
                        },
                        new AutoCalCul[] {
                            new AutoCode("code_ent", "no_collection"),
                            new AutoMulti("entmulti")
                        });

                    var oper_ent_mvt = new Operation();
                    oper_ent_mvt.Instructions.Add(inter_ent_mvt);

                    // The header is inserted at once on the main connection, because its internal
                    // number is needed by every line and by the closing update.
                    var retourEnt = oper_ent_mvt.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                    var no_entmvt = retourEnt.ReturnNo_Interne("entmvt");

                    #region Récupère le code du bon
                    // The voucher code is read back only so it can be written in the log.
                    // getNoBon_DatasTraitment leaves it in ContextReturnData.
                    var formatageSelect = $"SELECT code_ent FROM entmvt WHERE no_entmvt = '{no_entmvt}'";

                    var noBon = new SQLDirectReader(_SqlConnection, formatageSelect);

                    noBon.DatasTraitment += getNoBon_DatasTraitment;

                    noBon.Execute(_MAJTraitment);

                    var face = ProcedureFormatage.PCode(_Environment.UserParams, new object[1] {Convert.ToString(noBon.ContextReturnData)});
                    #endregion
                    
                    _LogWriter.Add(LoadPack.StringFormat("Bon n° {0} créé.", face), Typeligne.Information);
                    #endregion

                    #region Création des lignes
                    // A new Operation collects line and reccode instructions. It is flushed and
                    // started again whenever it reaches the batch size.
                    oper_ent_mvt = new Operation();

                    foreach (var ligneReception in receptionFournisseur.Value.Lignes.Values)
                    {
                        #region Créer une ligne de bon de réception
                        // One ligmvt row per critmod. Its size grid, details and price updates are
                        // nested as child instructions, so they are sent together with it.
                        var inter_lig_ent_mvt = new InstructionInsert(
                            "ligmvt",
                            new[] {
                                new Field("no_entmvt", no_entmvt),
                                new Field("no_critmod", ligneReception.No_Critmod)
                            },
                            new AutoCalCul[] {
                                new AutoCode("code_ligne", "no_entmvt"),
                                new AutoMulti("ligmulti")
                            });

                        var retourLigne = ligneReception.Tailles;

                        #region Créer la grille des quantités
                        var lignes = new List<NiveauTaille>();
                        foreach (var detailTaille in retourLigne)
                        {
                            // Each size detail gives one grid cell, with the net quantity Qte_D -
                            // Qte_M and the value Qte × PA. For example, Qte_D 5, Qte_M 2 and PA
                            // 15.00 give Qte 3 and PA 45.00. Several barcodes for one size give
                            // several cells.
                            var ligne = new NiveauTaille
                            {
                                No_LibTaille = detailTaille.No_Taille,
                                Qte = detailTaille.Qte_D - detailTaille.Qte_M
                            };

                            ligne.PA = (decimal)ligne.Qte * detailTaille.PA;

                            // Cells with both quantity and value at 0 are left out. A negative
                            // quantity, which occurs when qte_m exceeds qte_d, is kept.
                            if (ligne.Qte != 0 || ligne.PA != 0)
                                lignes.Add(ligne);
                        }

                        // Without any cell no GenPlan is attached, but the line itself is still
                        // inserted.
                        if (lignes.Count != 0)
                        {
                            var inter_plan = new GenPlan(
                                new[] {
                                    new Field("no_magasin", _EnteteCB.No_Magasin),
                                    new Field("no_critmod", ligneReception.No_Critmod),
                                    new Field("no_collection", _EnteteCB.No_Collection),
                                    new Field("date", _EnteteCB.Date)
                                },
                                lignes,
                                TypeMouvement.Mvt);
                            // The plan's instruction id goes into the line's links, and the plan
                            // itself goes into the line's child instructions.
                            inter_lig_ent_mvt.Liens.Add(inter_plan.IdInsttruction);

                            inter_lig_ent_mvt.Instructions.Add(inter_plan);
                        }
                        #endregion

                        #region Met à jour les quantités et crée un détail
                        if (retourLigne.Count > 0)
                        {
                            foreach (var detailTaille in retourLigne)
                            {
                                // Each reccode row is marked Totale and its qte_m is set to qte_d,
                                // recording that everything delivered is now received. A later
                                // non-forced run computes its net from these values.
                                var upod = new InstructionUpdate("reccode",
                                    new[] {
                                        new Field("maj", (int)OpMaj.Totale),
                                        new Field("qte_m", detailTaille.Qte_D)
                                    },
                                    detailTaille.No_RecCode);
                                oper_ent_mvt.Instructions.Add(upod);
                                // Flushes at _LignesBlocInstructions (10) so large files are sent
                                // in chunks. These reccode updates can therefore be sent before
                                // the ligmvt they belong to.
                                if (oper_ent_mvt.Instructions.Count >= _LignesBlocInstructions)
                                {
                                    oper_ent_mvt.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                                    oper_ent_mvt = new Operation();
                                }
                            }

                            // Details are merged per article, because sizes are read per barcode
                            // while detmvt needs one row per article. The first detail of an
                            // article is reused as the accumulator, so its quantities in Tailles
                            // change too. The grid and the reccode updates above were built before
                            // this merge and keep the per-row values.
                            var dicDetailsToAdd = new Dictionary<string, _lDetailReception>();

                            foreach (var dret in retourLigne)
                            {
                                if (dicDetailsToAdd.ContainsKey(dret.No_Art))
                                {
                                    var det = dicDetailsToAdd[dret.No_Art];

                                    // For example, two barcodes of one article with 3/0 and 2/1
                                    // merge into 5/1, which gives a qt_liv of 4.
                                    det.Qte_D += dret.Qte_D;
                                    det.Qte_M += dret.Qte_M;
                                }
                                else dicDetailsToAdd.Add(dret.No_Art, dret);
                            }

                            foreach (var dret in dicDetailsToAdd.Values)
                            {
                                // Only a positive net quantity produces a detail row. Its prices
                                // and taxes are those of the article's first detail.
                                if (dret.Qte_D - dret.Qte_M > 0)
                                {
                                    #region Ligne de détail
                                    var det = new InstructionInsert("detmvt",
                                        new[] {
                                            new Field("no_article", dret.No_Art),
                                            new Field("qt_liv", dret.Qte_D - dret.Qte_M),
                                            new Field("pa_hc", dret.PAHC),
                                            new Field("pa", dret.PA),
                                            new Field("pv", dret.PV),
                                            new Field("pa_hc2", dret.PAHC2),
                                            new Field("pa2", dret.PA2),
                                            new Field("pv2", dret.PV2),
                                            new Field("taxe1", dret.Taxe1),
                                            new Field("taxe2", dret.Taxe2)
                                        });

                                    #endregion

                                    #region PRIX VENTE
                                    inter_lig_ent_mvt.Instructions.Add(det);
                                    // For PM models, each received article also updates its pv in
                                    // the default tarification and its PAMP, using its own PA and
                                    // net quantity.
                                    if (ligneReception.PM && dret.Qte_D - dret.Qte_M > 0)
                                    {
                                        #region PM : mise à jour du prix de vente dans le tarif par défaut et du PAMP

                                        var updatetPrixTarif = new InstructionUpdateWithCondition("prix_tarification",
                                            new[] {
                                                new Field("pv", dret.PV)},
                                            "no_article = '{0}' AND no_tarification = '{1}'",
                                            new[] {
                                                new Field("no_article", dret.No_Art),
                                                new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut)})
                                        {
                                            Erreur = false
                                        };
                                        inter_lig_ent_mvt.Instructions.Add(updatetPrixTarif);

                                        inter_lig_ent_mvt.Instructions.Add(new InstMajPAMP(ligneReception.No_Critmod, _EnteteCB.No_Magasin, dret.No_Taille, dret.PA, dret.Qte_D - dret.Qte_M));

                                        #endregion
                                    }
                                    #endregion
                                }
                            }

                            #region PAMP : mise à jour du prix de vente dans le tarif par défaut
                            // Non-PM models get a single price and PAMP update for the whole
                            // critmod. Quantities of all articles with a positive net are summed,
                            // but PA and PV come from the last such article enumerated. For
                            // example, nets of 2 and 3 at PA 15 and 16 give quantity 5 at PA 16.
                            if (dicDetailsToAdd.Values.Count > 0 && !ligneReception.PM)
                            {
                                var upod_perso_PA = 0M;
                                var upod_perso_PV = 0M;
                                var upod_perso_qte = 0;

                                foreach (var dret in dicDetailsToAdd.Values)
                                {
                                    if (dret.Qte_D - dret.Qte_M > 0)
                                    {
                                        upod_perso_PA = dret.PA;
                                        upod_perso_PV = dret.PV;
                                        upod_perso_qte += dret.Qte_D - dret.Qte_M;
                                    }
                                }

                                // Nothing is written when every article of the model has a net of
                                // 0 or less.
                                if (upod_perso_qte > 0)
                                {
                                    inter_lig_ent_mvt.Instructions.Add(
                                        new InstMajPrix(ligneReception.No_Critmod,
                                                        _EnteteCB.No_Magasin,
                                                        0,
                                                        upod_perso_PA,
                                                        upod_perso_PV,
                                                        _Environment.UserParams.Comportement.TarificationDefaut));

                                    inter_lig_ent_mvt.Instructions.Add(
                                        new InstMajPAMP(ligneReception.No_Critmod,
                                                        _EnteteCB.No_Magasin,
                                                        upod_perso_PA,
                                                        upod_perso_qte));
                                }
                            }
                            #endregion

                            // The line joins the batch with its plan, details and price updates as
                            // children.
                            oper_ent_mvt.Instructions.Add(inter_lig_ent_mvt);
                        }
                        #endregion

                        // Same threshold of 10, checked once per model line after that line has
                        // been added.
                        if (oper_ent_mvt.Instructions.Count >= 10)
                        {
                            oper_ent_mvt.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                            oper_ent_mvt = new Operation();
                        }
                        #endregion
                    }

                    #region Met à jour l'entête de bon
                    // Closing updates mark both the voucher and the source file Totale. They go in
                    // the last batch, sent after every line of this supplier. With several
                    // suppliers, the file is marked once per voucher.
                    var upEntMvt = new InstUpdateNoInterne("entmvt",
                        new[] { new Field("maj", (int)OpMaj.Totale) }, no_entmvt);

                    var upEntCB = new InstUpdateNoInterne("entrecbar",
                        new[] { new Field("maj", (int)OpMaj.Totale) }, _NoEntRecBar);
                    #endregion

                    oper_ent_mvt.Instructions.Add(upEntMvt);
                    oper_ent_mvt.Instructions.Add(upEntCB);

                    if (oper_ent_mvt.Instructions.Count > 0)
                        oper_ent_mvt.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                    #endregion
                }
            }
            #endregion

            #region Publish LogApplicatif
            // The log is written as one operation after all vouchers. Its NoReturns is what Run
            // returns, with the log's error level placed in the Tag of the logapplicatif entry.
            _LogWriter.Add(LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);
            var operlog = new Operation();

            operlog.Instructions.Add(_LogWriter.InstructionsWrite());
            var noretlog = operlog.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);

            var ret = noretlog.ReturnNoReturn("logapplicatif");
            ret.Tag = _LogWriter.NiveauErreur;
            #endregion

            return noretlog;
        }

        /// <summary>
        /// Handler for the code_ent query. It keeps the first column of the last row read in
        /// Reader.ContextReturnData, which Run reads after Execute.
        /// </summary>
        private void getNoBon_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
        }

        #region Instruction de création de l'article
        /// <summary>
        /// Builds an article-without-price instruction from the critmod, the store and the detail's
        /// size. The detail's prices are not passed to it.
        /// </summary>
        private InstructionInsert InstCreateArticle(string no_critmod, string no_magasin, _lDetailReception detail)
        {
            return new InstArticleSansPrix(no_critmod, no_magasin, detail.No_Taille);
        }
        #endregion
    }
}
