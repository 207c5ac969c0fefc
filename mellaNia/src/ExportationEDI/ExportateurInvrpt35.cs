/*
 * Builds an EDIFACT INVRPT inventory report from article rows read from the database. Query
 * returns one row per article that has a barcode, ordered by store and brand, with stock rolled
 * back to the report date and totals over the last XJouDebut days. The EvUNB handler, subscribed
 * in the constructor, opens the functional group that Enregistrement then fills. Enregistrement
 * starts a new message with header segments each time the store/brand pair changes, and adds a LIN
 * line with quantities, price and references for every row. _UNG, _UNH and _Cpt carry state
 * between the handler and successive rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mellaNia.EDI.Block;
using RepCommon;
using TemplateObjet;
using logger;
using LoadResources;
using System.Windows.Forms;
using mellaNia.NextGenEDI.Structure;

namespace mellaNia.ExportationEDI
{
    class ExportateurInvrpt35 : ExportateurEDI
    {
        /// <summary>
        /// Used both as the group identification in UNG and as the message type in each UNH, so the
        /// two always match.
        /// </summary>
        const string Groupe = "INVRPT";
        /// <summary>
        /// Runs on EvUNB: creates the functional group from the current _UNB's UNA and registers it
        /// in _UNB.UNGs. Enregistrement adds messages to _UNG, so this must have run before it, or
        /// _UNG is still null.
        /// </summary>
        void ExportateurInvrpt_EvUNB(object sender, EventArgs e)
        {
            _UNG = new UNG(_UNB.UNA);
            _UNG.IdentificationDeGroupeFonctionnel = Groupe;

            _UNG.S006.IdentificationDeLEmetteur = _ParamExportEdi.CronArgsExportEDI.IdentificationDeLEmetteur;
            _UNG.S006.QualifiantDuCodeDIdentificationEmetteur = "14";

            _UNG.S007.IdentificationDuDestinataireDeLApplication = _ParamExportEdi.CronArgsExportEDI.IdentificationDuDestinataire;
            _UNG.S007.QualifiantDuCodeDIdentificationApplication = "14";

            // The group carries the date as yyMMdd and the time as HHmm, both from _Date, while
            // the message DTM segments below use the four-digit year yyyyMMdd.
            _UNG.S004.DateDePreparation = string.Format("{0:yyMMdd}", _Date);
            _UNG.S004.HeureDePreparation = string.Format("{0:HHmm}", _Date);

            // CalCulNoEdi is also called for each UNH reference, so the group and each of its
            // messages draw their own number from it.
            _UNG.NumDeReferenceDuGroupeFonctionnel = CalCulNoEdi();
            _UNG.AgenceDeControle = "UN";


            _UNG.S008.NumeroDeLaVersionDuMessage = "D";
            _UNG.S008.NumeroDEdition = "96A";
            _UNG.S008.CodeAttribueParLAssociation = "EAN004";

            _UNB.UNGs.Add(_UNG);
            _Cpt = 0;
        }

        /// <summary>
        /// Message currently being filled; it is set when the store/brand pair changes and reused
        /// for every following row until the next change.
        /// </summary>
        UNH _UNH;
        UNG _UNG;
        public ExportateurInvrpt35(ParamExportEdi ParamExportEdi) : base(ParamExportEdi)
        {

            // This handler is the only place _UNG is assigned.
            this.EvUNB +=new EventHandler(ExportateurInvrpt_EvUNB);
        }

        /// <summary>
        /// Turns each row of Query into segments, in SELECT order: d[0] barcode, d[1] model code,
        /// d[2] to d[5] the four quantities, d[6] last sale date, d[7] price, d[8] store number,
        /// d[9] brand number.
        /// </summary>
        protected override void Enregistrement(ProgressTraitment Traitement, List<object[]> ListDonnee)
        {
            // cStock follows the no_magasin column (d[8]) and cMagasin follows the no_marque
            // column (d[9]). Both start empty, so the first kept row opens a message as long as
            // either column is non-empty.
            string cStock = "";
            string cMagasin = "";
            foreach (object[] d in ListDonnee)
            {
                Traitement.CancelCheck();
                // Rows without a barcode produce nothing and advance neither _Cpt nor the
                // store/brand tracking.
                if (d[0] == null || d[0] == DBNull.Value)
                {
                    continue;
                }
                // A new message starts only when the pair differs from the previous kept row. This
                // relies on Query's ORDER BY a.no_magasin, m.no_marque keeping each pair
                // contiguous; otherwise one pair would be split over several messages.
                if (cStock != Convert.ToString(d[8]) || cMagasin != Convert.ToString(d[9]))
                {
                    cStock = Convert.ToString(d[8]);
                    cMagasin = Convert.ToString(d[9]);

                    _UNH = new UNH(_UNB.UNA);
                    _UNH.NumeroDeReferenceDuMessage = CalCulNoEdi();
                        _UNH.S009.IdentificationTypeDeMessage = Groupe;
                        _UNH.S009.NumeroDeLaVersionDuMessage = "D";
                        _UNH.S009.NumeroDEdition = "96A";
                        _UNH.S009.AgenceDeControle = "UN";
                        _UNH.S009.CodeAttribueParLAssociation = "EAN004";

                    _UNG.UNHs.Add(_UNH);

                    BGM _BGM = new BGM(_UNB.UNA);

                    _BGM.C002.NomDuDocumentOuMessageEnCode = "35";
                    _BGM.C002.OrganismeResponsableDeLaListeDeCodes = "9";

                    // The document number reuses the message reference, so BGM and UNH carry the
                    // same value.
                    _BGM.NumeroDuDocumentOuMessage = _UNH.NumeroDeReferenceDuMessage;

                    _UNH.WriteEDIs.Add(_BGM);

                    DTM _DTM = new DTM(_UNB.UNA);
                    _DTM.C507.QualifiantDeLaDateOuHeureOuPeriode = "366";
                    _DTM.C507.DateOuHeureOuPeriode = string.Format("{0:yyyyMMdd}", _Date);
                    _DTM.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "112";
                    _UNH.WriteEDIs.Add(_DTM);

                    // Period start is _Date minus XJouDebut days; for example, XJouDebut = 7 gives
                    // the day a week before _Date. Query uses the same bound for the window totals
                    // in d[3] to d[5].
                    DTM _DTM_1 = new DTM(_UNB.UNA);
                    _DTM_1.C507.QualifiantDeLaDateOuHeureOuPeriode = "194";
                    _DTM_1.C507.DateOuHeureOuPeriode = string.Format("{0:yyyyMMdd}", _Date.AddDays(-_ParamExportEdi.CronArgsExportEDI.XJouDebut));
                    _DTM_1.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "112";
                    _UNH.WriteEDIs.Add(_DTM_1);

                    DTM _DTM_2 = new DTM(_UNB.UNA);
                    _DTM_2.C507.QualifiantDeLaDateOuHeureOuPeriode = "206";
                    _DTM_2.C507.DateOuHeureOuPeriode = string.Format("{0:yyyyMMdd}", _Date);
                    _DTM_2.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "112";
                    _UNH.WriteEDIs.Add(_DTM_2);

                 

                    NAD _NAD = new NAD(_UNB.UNA);
                    _NAD.QualifiantDeLIntervenant = "SU";
                    // _DMarque is indexed by the brand number and _DMagasin below by the store
                    // number, matching the pair that opened this message.
                    _NAD.C082.IdentificationDeLintervenant = _DMarque[cMagasin].IdentificationDuFournisseur;
                    _NAD.C082.OrganismeResponsableDeLaListeDeCodes = "9";
                    _UNH.WriteEDIs.Add(_NAD);

                    NAD _NAD_1 = new NAD(_UNB.UNA);
                    _NAD_1.QualifiantDeLIntervenant = "CO";
                    _NAD_1.C082.IdentificationDeLintervenant = _ParamExportEdi.CronArgsExportEDI.IdentificationDeLEmetteur;
                    _NAD_1.C082.OrganismeResponsableDeLaListeDeCodes = "9";
                    _UNH.WriteEDIs.Add(_NAD_1);

                    NAD _NAD_2 = new NAD(_UNB.UNA);
                    _NAD_2.QualifiantDeLIntervenant = "GY";
                    _NAD_2.C082.IdentificationDeLintervenant = _DMagasin[cStock].IdentificationDuMagasin;
                    _NAD_2.C082.OrganismeResponsableDeLaListeDeCodes = "9";
                    _UNH.WriteEDIs.Add(_NAD_2);

                    RFF _RFF = new RFF(_UNB.UNA);
                    _RFF.C506.QualifiantDeLaReference = "API";
                    _RFF.C506.NumeroDeLaReference = _DMagasin[cStock].CodeInterne_API;
                    _UNH.WriteEDIs.Add(_RFF);


                }
                // Incremented before LIN is built, so the first line of a group is numbered 1.
                _Cpt++;

                LIN _LIN = new LIN(_UNB.UNA);
                _LIN.NumeroDeLigne = _Cpt.ToString();
                _LIN.C212.CodeDeLObjet = Convert.ToString(d[0]).Trim();
                _LIN.C212.TypeDeCodeDeLObjet = "EN";
                _UNH.WriteEDIs.Add(_LIN);

                PIA _PIA = new PIA(_UNB.UNA);

                _PIA.QualifiantDeLaFonctionIdentificationDuProduit = "1";
                _PIA.C212_0.CodeDeLObjet = Convert.ToString(d[1]);
                _PIA.C212_0.TypeDeCodeDeLObjet = "SA";
                _UNH.WriteEDIs.Add(_PIA);
                // The four quantities follow SELECT order: d[2] stock rolled back to _Date, d[3]
                // window delivery total, d[4] window sales, d[5] negated RF deliveries.
                // Convert.ToString formats them with the current culture, not with the UNA format
                // used for the price.
                QTY _QTY = new QTY(_UNB.UNA);
                _QTY.C186.QualifiantDeQuantite = "17";
                _QTY.C186.Quantite = Convert.ToString(d[2]);
                _QTY.C186.QualifiantDeLUniteDeMesure = "PCE";
                _UNH.WriteEDIs.Add(_QTY);

                QTY _QTY_0 = new QTY(_UNB.UNA);
                _QTY_0.C186.QualifiantDeQuantite = "48";
                _QTY_0.C186.Quantite = Convert.ToString(d[3]);
                _QTY_0.C186.QualifiantDeLUniteDeMesure = "PCE";
                _UNH.WriteEDIs.Add(_QTY_0);

                QTY _QTY_01 = new QTY(_UNB.UNA);
                _QTY_01.C186.QualifiantDeQuantite = "153";
                _QTY_01.C186.Quantite = Convert.ToString(d[4]);
                _QTY_01.C186.QualifiantDeLUniteDeMesure = "PCE";
                _UNH.WriteEDIs.Add(_QTY_01);

                QTY _QTY_1 = new QTY(_UNB.UNA);
                _QTY_1.C186.QualifiantDeQuantite = "191";
                _QTY_1.C186.Quantite = Convert.ToString(d[5]);
                _QTY_1.C186.QualifiantDeLUniteDeMesure = "PCE";
                _UNH.WriteEDIs.Add(_QTY_1);

                // The date segment is optional per line: an article with a null derniere_date_vte
                // gets no DTM here.
                if (d[6] != null && d[6] != DBNull.Value)
                {

                    DTM _DTM = new DTM(_UNB.UNA);
                    _DTM.C507.QualifiantDeLaDateOuHeureOuPeriode = "386";
                    _DTM.C507.DateOuHeureOuPeriode = string.Format("{0:yyyyMMdd}", Convert.ToDateTime(d[6]));
                    _DTM.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "102";
                    _UNH.WriteEDIs.Add(_DTM);
                }

                PRI _PRI = new PRI(_UNB.UNA);
                _PRI.C509.QualifiantDuPrix = "AAB";

                // Uses the UNA's NumberFormatInfo with at least one integer digit and two
                // decimals, so 12.5 gives 12.50 and 0.456 gives 0.46, with the decimal separator
                // taken from the UNA.
                _PRI.C509.Prix = string.Format(_UNB.UNA.NumberFormatInfo,"{0:#0.00}",Convert.ToDecimal(d[7]));
                _PRI.C509.QualifiantDeLUniteDeMesure = "PCE";
                _UNH.WriteEDIs.Add(_PRI);

                // The ZZZ reference comes from the store entry, so every line of one message
                // carries the same value.
                RFF _RFF_1 = new RFF(_UNB.UNA);
                _RFF_1.C506.QualifiantDeLaReference = "ZZZ";
                _RFF_1.C506.NumeroDeLaReference = _DMagasin[cStock].CodeArticle_ZZZ;
                _UNH.WriteEDIs.Add(_RFF_1);


            }
        }


        /// <summary>
        /// Builds the SQL read by Enregistrement; the column positions here must stay in step with
        /// the d[] indices used there.
        /// </summary>
        protected override string Query()
        {
            StringBuilder _sb = new StringBuilder();

            // The third column is current stock rolled back to _Date by undoing later activity.
            // Sales after _Date and dettra quantities where the article is no_articled are added;
            // dettra quantities where it is no_articlec and detmvt deliveries with flag_type up to
            // AAU are subtracted. For example, stock 10, with 3 sold and 2 delivered after _Date,
            // gives 10 + 3 - 2 = 11. COALESCE turns a missing sum into 0.
            _sb.Append("SELECT MAX(co.code), m.code_modele, a.stock ");
            _sb.Append("+ COALESCE((");
            _sb.Append("SELECT SUM(d.qt_vte) ");
            _sb.Append("FROM detvte AS d ");
            _sb.AppendFormat("WHERE d.no_article = a.no_article AND d.date_vte > '{0}' ", RepCommon.StringSQL.FormatSQLDate(_Date));
            _sb.Append("), 0) ");
            _sb.Append("+ COALESCE((");
            _sb.Append("SELECT SUM(d.qt_t) ");
            _sb.Append("FROM dettra AS d ");
            _sb.Append("LEFT JOIN ligtra AS l ON(d.no_ligtra = l.no_ligtra) ");
            _sb.Append("LEFT JOIN enttra AS e ON(l.no_enttra = e.no_enttra) ");
            _sb.AppendFormat("WHERE d.no_articled = a.no_article AND e.date_ent > '{0}' ", RepCommon.StringSQL.FormatSQLDate(_Date));
            _sb.Append("), 0) ");
            _sb.Append("- COALESCE((");
            _sb.Append("SELECT SUM(d.qt_t) ");
            _sb.Append("FROM dettra AS d ");
            _sb.Append("LEFT JOIN ligtra AS l ON(d.no_ligtra = l.no_ligtra) ");
            _sb.Append("LEFT JOIN enttra AS e ON(l.no_enttra = e.no_enttra) ");
            _sb.AppendFormat("WHERE d.no_articlec = a.no_article AND e.date_ent > '{0}' ", RepCommon.StringSQL.FormatSQLDate(_Date));
            _sb.Append("), 0) ");
            _sb.Append("- COALESCE((");
            _sb.Append("SELECT SUM(d.qt_liv) ");
            _sb.Append("FROM detmvt AS d ");
            _sb.Append("LEFT JOIN ligmvt AS l ON(d.no_ligmvt = l.no_ligmvt) ");
            _sb.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
            _sb.AppendFormat("WHERE d.no_article = a.no_article AND e.date_ent > '{0}' AND d.flag_type <= '{1}'", RepCommon.StringSQL.FormatSQLDate(_Date), (int)TypeMvt.AAU);
            // The fourth column is detmvt deliveries from _Date minus XJouDebut days to _Date
            // inclusive, with flag_type up to AAU but excluding RF.
            _sb.Append("), 0), COALESCE((");
            _sb.Append("SELECT SUM(d.qt_liv) ");
            _sb.Append("FROM detmvt AS d ");
            _sb.Append("LEFT JOIN ligmvt AS l ON(d.no_ligmvt = l.no_ligmvt) ");
            _sb.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
            _sb.AppendFormat("WHERE d.no_article = a.no_article AND e.date_ent >= '{2}' AND e.date_ent <= '{0}' AND d.flag_type <= '{1}' AND d.flag_type <> '{3}'",
                RepCommon.StringSQL.FormatSQLDate(_Date),
                (int)TypeMvt.AAU,
                RepCommon.StringSQL.FormatSQLDate(_Date.AddDays(-_ParamExportEdi.CronArgsExportEDI.XJouDebut)),
                (int)TypeMvt.RF);
            // The fifth column is the sales quantity over the same inclusive window.
            _sb.Append("), 0), COALESCE((");
            _sb.Append("SELECT SUM(d.qt_vte) ");
            _sb.Append("FROM detvte AS d ");
            _sb.AppendFormat("WHERE d.no_article = a.no_article AND d.date_vte >= '{1}' AND d.date_vte <= '{0}' ", RepCommon.StringSQL.FormatSQLDate(_Date), RepCommon.StringSQL.FormatSQLDate(_Date.AddDays(-_ParamExportEdi.CronArgsExportEDI.XJouDebut)));
            // The sixth column is RF deliveries over the window, negated so that a positive qt_liv
            // sum comes out negative.
            _sb.Append("), 0), COALESCE((");
            _sb.Append("SELECT -SUM(d.qt_liv) ");
            _sb.Append("FROM detmvt AS d ");
            _sb.Append("LEFT JOIN ligmvt AS l ON(d.no_ligmvt = l.no_ligmvt) ");
            _sb.Append("LEFT JOIN entmvt AS e ON(l.no_entmvt = e.no_entmvt) ");
            _sb.AppendFormat("WHERE d.no_article = a.no_article AND e.date_ent >= '{1}' AND e.date_ent <= '{0}' AND d.flag_type = '{2}'",
                RepCommon.StringSQL.FormatSQLDate(_Date),
                RepCommon.StringSQL.FormatSQLDate(_Date.AddDays(-_ParamExportEdi.CronArgsExportEDI.XJouDebut)),
                (int)TypeMvt.RF);
            _sb.Append("), 0), ");
            // The remaining columns are the last sale date, the price from the default
            // tarification (0 when the article has none), and the store and brand numbers used to
            // split messages.
            _sb.Append("a.derniere_date_vte, COALESCE(p.pv, 0), a.no_magasin, m.no_marque ");
            _sb.Append("FROM article AS a ");
            _sb.Append("LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) ");
            _sb.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
            _sb.Append("LEFT JOIN lienfourmarque AS lfm ON(m.no_marque = lfm.no_marque) ");
            _sb.Append("LEFT JOIN critcode AS cc ON(cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) ");
            // Only barcode-type codes are joined. Because GROUP BY includes a.no_article,
            // MAX(co.code) keeps one barcode per article when it has several, and HAVING below
            // drops articles that have none.
            _sb.AppendFormat("LEFT JOIN code AS co ON(cc.no_code = co.no_code AND co.type = '{0}') ", (int)TTypeDeCode.Gencod);
            // Quotes in text values are doubled before the value is placed inside the SQL literal.
            _sb.AppendFormat("LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{0}') ", (_ParamExportEdi.RepEnvironment.UserParams.Comportement.TarificationDefaut + "").Replace("'", "''"));
            // Keeps only non-quarantined models and criteria, stores listed in _Magasin, brands
            // listed in _Marque, and brands linked to the configured supplier.
            _sb.AppendFormat("WHERE m.quarantaine = 0 AND c.quarantaine = 0 AND a.no_magasin IN({0}) AND lfm.no_fournisseur = '{1}' AND m.no_marque  IN({2})",
                StringSQL.GenerationIN(_Magasin),
                (_ParamExportEdi.CronArgsExportEDI.No_Fournisseur + "").Replace("'", "''"),
                StringSQL.GenerationIN(_Marque));
            _sb.Append("GROUP BY m.code_modele, a.stock, a.no_article, a.derniere_date_vte, COALESCE(p.pv, 0), a.no_magasin, m.no_marque ");
            _sb.Append("HAVING MAX(co.code) is not null ");
            // Ordering by store then brand lets Enregistrement open one message per pair just by
            // comparing each row with the previous one.
            _sb.Append("ORDER BY a.no_magasin, m.no_marque ");

            return _sb.ToString();
        }
    }
}
