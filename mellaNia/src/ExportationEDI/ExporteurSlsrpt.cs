/*
 * Builds an EDIFACT SLSRPT sales report from sales detail rows, as a subclass of the shared EDI
 * exporter. When the base class raises EvUNB, the handler adds one functional group (UNG) to the
 * interchange and resets the line counter. Enregistrement then walks the rows returned by Query.
 * It opens a new message (UNH) with its header segments each time the brand changes, and appends
 * location, date, reference, line, price, quantity and party segments for every row. Query fixes
 * the column order that Enregistrement reads by index, and sorts by brand so that consecutive rows
 * can share one message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RepCommon;
using TemplateObjet;

namespace mellaNia.ExportationEDI
{
    class ExporteurSlsrpt : ExportateurEDI
    {
        /// <summary>
        /// Used both as the UNG group identifier and as the UNH message type.
        /// </summary>
        private const String Groupe = "SLSRPT";

        /// <summary>
        /// Message currently being filled; replaced at each brand change and written to by every
        /// later row until the next change.
        /// </summary>
        private EDI.Block.UNH _UNH;
        /// <summary>
        /// Functional group created by the EvUNB handler; each UNH built in Enregistrement is added
        /// to it, so the handler must have run before rows are processed.
        /// </summary>
        private EDI.Block.UNG _UNG;

        public ExporteurSlsrpt(ParamExportEdi ParamExportEdi)
            : base(ParamExportEdi)
        {
            // The group is built from _UNB and added to _UNB.UNGs, so its creation waits for the
            // EvUNB event instead of happening here.
            this.EvUNB += new EventHandler(ExportateurInvrpt_EvUNB);
        }

        void ExportateurInvrpt_EvUNB(object sender, EventArgs e)
        {
            _UNG = new EDI.Block.UNG(this._UNB.UNA);// Entête de groupe fonctionnel

            this._UNG.IdentificationDeGroupeFonctionnel = Groupe;

            this._UNG.S006.IdentificationDeLEmetteur = this._ParamExportEdi.CronArgsExportEDI.IdentificationDeLEmetteur;
            this._UNG.S006.QualifiantDuCodeDIdentificationEmetteur = "14";


            this._UNG.S007.IdentificationDuDestinataireDeLApplication = this._ParamExportEdi.CronArgsExportEDI.IdentificationDuDestinataire;
            this._UNG.S007.QualifiantDuCodeDIdentificationApplication = "14";


            // The group date and time use the short yyMMdd and HHmm forms of _Date, while the DTM
            // segments of each message use yyyyMMdd.
            this._UNG.S004.DateDePreparation = String.Format("{0:yyMMdd}", _Date);
            this._UNG.S004.HeureDePreparation = String.Format("{0:HHmm}", _Date);

            // The same CalCulNoEdi method also supplies each message reference in Enregistrement.
            this._UNG.NumDeReferenceDuGroupeFonctionnel = CalCulNoEdi();

            this._UNG.AgenceDeControle = "UN";

            this._UNG.S008.NumeroDeLaVersionDuMessage = "D";
            this._UNG.S008.NumeroDEdition = "96A";
            this._UNG.S008.CodeAttribueParLAssociation = "EAN004";

            this._UNB.UNGs.Add(_UNG);

            // _Cpt restarts at zero here and then grows by one per exported row across all
            // messages of the group, so LIN line numbers keep counting across brands instead of
            // restarting per message.
            this._Cpt = 0;
        }

        protected override void Enregistrement(ProgressTraitment Traitement, List<Object[]> ListDonnee)
        {
            // Brand of the message being built; comparing it with column 8 opens a new message at
            // each brand change, which relies on Query ordering rows by brand.
            String MarqueInt = "";

            foreach (Object[] Donnee in ListDonnee)
            {
                Traitement.CancelCheck();

                // Rows without a sale date are skipped entirely: they neither advance the counter
                // nor produce segments.
                if (Donnee[0] != null && Donnee[0] != DBNull.Value)
                {
                    this._Cpt++;

                    // Column 7 is the store number and keys every _DMagasin lookup below.
                    String Code = Convert.ToString(Donnee[7]);

                    // Brand changed: start a message and write its header segments once, before
                    // any row segments.
                    if (MarqueInt != Convert.ToString(Donnee[8]))
                    {
                        MarqueInt = Convert.ToString(Donnee[8]);

                        this._UNH = new EDI.Block.UNH(this._UNB.UNA);// Entête de message
                        this._UNH.NumeroDeReferenceDuMessage = CalCulNoEdi();
                        this._UNH.S009.IdentificationTypeDeMessage = Groupe;
                        this._UNH.S009.NumeroDeLaVersionDuMessage = "D";
                        this._UNH.S009.NumeroDEdition = "96A";
                        this._UNH.S009.AgenceDeControle = "UN";
                        this._UNH.S009.CodeAttribueParLAssociation = "EAN004";
                        this._UNG.UNHs.Add(this._UNH);

                        EDI.Block.BGM _BGM = new EDI.Block.BGM(_UNB.UNA);
                        _BGM.C002.NomDuDocumentOuMessageEnCode = "73E";//Bon de vente
                        _BGM.C002.OrganismeResponsableDeLaListeDeCodes = "9";
                        _BGM.NumeroDuDocumentOuMessage = this._UNH.NumeroDeReferenceDuMessage;

                        this._UNH.WriteEDIs.Add(_BGM);

                        EDI.Block.DTM _DTM = new EDI.Block.DTM(_UNB.UNA);
                        _DTM.C507.QualifiantDeLaDateOuHeureOuPeriode = "137";//Date de préparation
                        _DTM.C507.DateOuHeureOuPeriode = String.Format("{0:yyyyMMdd}", this._Date);// La date du fichier
                        _DTM.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "102";
                        this._UNH.WriteEDIs.Add(_DTM);

                        EDI.Block.DTM _DTM1 = new EDI.Block.DTM(_UNB.UNA);
                        _DTM1.C507.QualifiantDeLaDateOuHeureOuPeriode = "90";//Date de début de période
                        // The period start is _Date minus XJouDebut days, matching the lower bound
                        // in Query; with XJouDebut = 7 the period runs from seven days before
                        // _Date through _Date.
                        _DTM1.C507.DateOuHeureOuPeriode = String.Format("{0:yyyyMMdd}", this._Date.AddDays(-_ParamExportEdi.CronArgsExportEDI.XJouDebut));// La date du fichier dernier jour
                        _DTM1.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "102";
                        this._UNH.WriteEDIs.Add(_DTM1);

                        EDI.Block.DTM _DTM2 = new EDI.Block.DTM(_UNB.UNA);
                        _DTM2.C507.QualifiantDeLaDateOuHeureOuPeriode = "91";//Date de fin de période
                        _DTM2.C507.DateOuHeureOuPeriode = String.Format("{0:yyyyMMdd}", this._Date);// La date du fichier
                        _DTM2.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "102";
                        this._UNH.WriteEDIs.Add(_DTM2);


                        // Supplier (SU) and seller (SE) parties both take the supplier identifier
                        // looked up for this brand.
                        EDI.Block.NAD _NAD = new EDI.Block.NAD(_UNB.UNA);
                        _NAD.QualifiantDeLIntervenant = "SU";
                        _NAD.C082.IdentificationDeLintervenant = this._DMarque[MarqueInt].IdentificationDuFournisseur;
                        _NAD.C082.OrganismeResponsableDeLaListeDeCodes = "9";
                        this._UNH.WriteEDIs.Add(_NAD);


                        _NAD = new EDI.Block.NAD(_UNB.UNA);
                        _NAD.QualifiantDeLIntervenant = "SE";
                        _NAD.C082.IdentificationDeLintervenant = this._DMarque[MarqueInt].IdentificationDuFournisseur;
                        _NAD.C082.OrganismeResponsableDeLaListeDeCodes = "9";
                        this._UNH.WriteEDIs.Add(_NAD);

                        _NAD = new EDI.Block.NAD(_UNB.UNA);
                        _NAD.QualifiantDeLIntervenant = "BY";
                        // The buyer is the same identifier that the UNG uses as sender.
                        _NAD.C082.IdentificationDeLintervenant = this._ParamExportEdi.CronArgsExportEDI.IdentificationDeLEmetteur;
                        _NAD.C082.OrganismeResponsableDeLaListeDeCodes = "9";
                        this._UNH.WriteEDIs.Add(_NAD);

                        EDI.Block.CUX _CUX = new EDI.Block.CUX(_UNB.UNA);
                        _CUX.C504_0.QualifiantDeLUtilisationDeLaMonnaie = "2";
                        _CUX.C504_0.Monnaie = "EUR";
                        _CUX.C504_0.QualifiantDeLaMonnaie = "10";
                        this._UNH.WriteEDIs.Add(_CUX);
                    }

                    // Everything from here on is written once per row into the current message.
                    EDI.Block.LOC _LOC = new EDI.Block.LOC(_UNB.UNA);
                    _LOC.QualifiantDuLieuOuEmplacement = "162";
                    _LOC.C517.IdentificationDuLieuOuEmplacement = this._DMagasin[Code].IdentificationDuMagasin;
                    _LOC.C517.OrganismeResponsableDeLaListeDeCodes = "9";
                    this._UNH.WriteEDIs.Add(_LOC);


                    EDI.Block.DTM _DTM3 = new EDI.Block.DTM(_UNB.UNA);
                    _DTM3.C507.QualifiantDeLaDateOuHeureOuPeriode = "356";//Date de reférence au lieu d'entrée de sortie
                    // Unlike the header dates, this one is the sale date of the row itself.
                    _DTM3.C507.DateOuHeureOuPeriode = String.Format("{0:yyyyMMdd}", Convert.ToDateTime(Donnee[0]));// La date de la vente
                    _DTM3.C507.QualifiantDuFormatDeLaDateOuHeureOuPeriode = "102";
                    this._UNH.WriteEDIs.Add(_DTM3);


                    EDI.Block.RFF _RFF = new EDI.Block.RFF(_UNB.UNA);
                    _RFF.C506.QualifiantDeLaReference = "PQ";
                    _RFF.C506.NumeroDeLaReference = this._DMagasin[Code].CodeVte_FG;
                    this._UNH.WriteEDIs.Add(_RFF);

                    EDI.Block.LIN _LIN = new EDI.Block.LIN(_UNB.UNA);
                    // Line number is the running group-wide counter, not a position within this
                    // message.
                    _LIN.NumeroDeLigne = this._Cpt.ToString();
                    // Column 1 is the article code picked by MAX in Query, trimmed of padding.
                    _LIN.C212.CodeDeLObjet = Convert.ToString(Donnee[1]).Trim();
                    _LIN.C212.TypeDeCodeDeLObjet = "EN";
                    this._UNH.WriteEDIs.Add(_LIN);

                    Decimal Ht = Convert.ToDecimal(Donnee[2]); // le prix Hors tax
                    Decimal Ntax = Convert.ToDecimal(Donnee[3]); // Le nombre de taxe

                    // A zero becomes 1, so the two divisions below leave the amount unchanged
                    // instead of throwing DivideByZeroException.
                    if (Ntax == 0)// evite un division par 0
                        Ntax = 1;

                    Decimal Rem = Convert.ToDecimal(Donnee[4]); // Montant d'une remise 
                    Decimal Pv = Convert.ToDecimal(Donnee[5]);
                    int Qt = Convert.ToInt32(Donnee[6]);

                    EDI.Block.PRI _PRIHt = new EDI.Block.PRI(_UNB.UNA);
                    _PRIHt.C509.QualifiantDuPrix = "AAA";// Prix Hors tax Une Unité
                    // Example: Ht = 120, Rem = 20, Ntax = 2 gives AAA = |120 - 20| / 2 = 50 and
                    // NTP below = 100; Math.Abs keeps amounts positive when a row has negative
                    // values.
                    _PRIHt.C509.Prix = this._UNB.UNA.StringDecimal(Math.Abs(Ht - Rem) / Ntax);
                    _PRIHt.C509.QualifiantDuTypeDePrix = "RTP";
                    this._UNH.WriteEDIs.Add(_PRIHt);

                    EDI.Block.PRI _PRIHts = new EDI.Block.PRI(_UNB.UNA);
                    _PRIHts.C509.QualifiantDuPrix = "NTP";// Le prix hors tax Net
                    _PRIHts.C509.Prix = this._UNB.UNA.StringDecimal(Math.Abs(Ht - Rem));
                    _PRIHts.C509.QualifiantDuTypeDePrix = "RTP";
                    this._UNH.WriteEDIs.Add(_PRIHts);

                    EDI.Block.PRI _PRITCs = new EDI.Block.PRI(_UNB.UNA);
                    _PRITCs.C509.QualifiantDuPrix = "AAB";
                    // With Pv = 15 and Qt = -3, AAB is |15 × -3| = 45 and GRP below is 45 / Ntax,
                    // while the QTY segment keeps the sign and carries -3.
                    _PRITCs.C509.Prix = this._UNB.UNA.StringDecimal(Math.Abs(Pv * Qt));// Le prix TTC
                    _PRITCs.C509.QualifiantDuTypeDePrix = "RTP";
                    this._UNH.WriteEDIs.Add(_PRITCs);

                    EDI.Block.PRI _PRITC1 = new EDI.Block.PRI(_UNB.UNA);
                    _PRITC1.C509.QualifiantDuPrix = "GRP";//Prix de vente public unitaire brut
                    _PRITC1.C509.Prix = this._UNB.UNA.StringDecimal(Math.Abs(Pv * Qt) / Ntax);
                    _PRITC1.C509.QualifiantDuTypeDePrix = "RTP";
                    this._UNH.WriteEDIs.Add(_PRITC1);

                    EDI.Block.QTY _QTY = new EDI.Block.QTY(_UNB.UNA);
                    _QTY.C186.QualifiantDeQuantite = "153";
                    _QTY.C186.Quantite = Qt.ToString();
                    _QTY.C186.QualifiantDeLUniteDeMesure = "PCE";
                    this._UNH.WriteEDIs.Add(_QTY);


                    EDI.Block.NAD _NAD1 = new EDI.Block.NAD(_UNB.UNA);
                    _NAD1.QualifiantDeLIntervenant = "X47";
                    // The X47 party comes from the store's Code_X47 and uses code list ZZZ, unlike
                    // the other parties, which use 9.
                    _NAD1.C082.IdentificationDeLintervenant = this._DMagasin[Code].Code_X47;
                    _NAD1.C082.OrganismeResponsableDeLaListeDeCodes = "ZZZ";
                    this._UNH.WriteEDIs.Add(_NAD1);
                }
            }
        }

        protected override string Query()
        {
            // The column order is what Enregistrement reads by index: 0 sale date, 1 article code,
            // 2 pvt, 3 taxe1, 4 remise, 5 pv, 6 quantity, 7 store, 8 brand.
            StringBuilder Sb = new StringBuilder();

            Sb.Append("SELECT d.date_vte, MAX(co.code), d.pvt, d.taxe1, d.remise, d.pv, d.qt_vte, a.no_magasin, m.no_marque ");
            Sb.Append("FROM detvte AS d ");

            Sb.Append("LEFT JOIN article AS a ON(d.no_article = a.no_article) ");
            Sb.Append("LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) ");
            Sb.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
            Sb.Append("LEFT JOIN lienfourmarque AS lfm ON(m.no_marque = lfm.no_marque) ");
            Sb.Append("LEFT JOIN critcode AS cc ON(cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) ");

            // Only codes of type 1 are joined; when a size has several of them, MAX in the select
            // keeps the largest.
            Sb.AppendFormat("LEFT JOIN code AS co ON(cc.no_code = co.no_code AND co.type = '{0}') ", 1);

            // Testing m and c columns against 0 also drops rows where those LEFT JOINs found no
            // match, since NULL never equals 0.
            Sb.Append("WHERE m.quarantaine = 0 AND c.quarantaine = 0 "); //pas les systems en quarantaine
            Sb.Append("AND d.no_critmod IS NOT NULL "); //vente sans sustem
            // Store and brand filters come from _Magasin and _Marque; quotes in the supplier
            // number are doubled so it stays one SQL literal.
            Sb.AppendFormat("AND a.no_magasin IN({0}) AND lfm.no_fournisseur = '{1}' AND m.no_marque  IN({2}) ", StringSQL.GenerationIN(this._Magasin), (Convert.ToString(this._ParamExportEdi.CronArgsExportEDI.No_Fournisseur) ?? "").Replace("'", "''"), StringSQL.GenerationIN(this._Marque));
            // Both bounds are inclusive and give the same window as the DTM 90 and 91 segments.
            Sb.AppendFormat("AND d.date_vte >= '{0}' AND d.date_vte <= '{1}' ", StringSQL.FormatSQLDate(this._Date.AddDays(-_ParamExportEdi.CronArgsExportEDI.XJouDebut)), StringSQL.FormatSQLDate(this._Date));
            Sb.Append("AND d.qt_vte <> 0 ");

            // Grouping on d.no_detvte keeps each sale detail line as its own row even when all
            // other values match; MAX only collapses the codes joined to that line.
            Sb.Append("GROUP BY d.date_vte, d.pvt, d.taxe1, d.remise, d.pv, d.qt_vte, d.no_detvte, a.no_magasin, m.no_marque ");
            // Lines with no type-1 code are dropped, so column 1 is never null in Enregistrement.
            Sb.Append("HAVING MAX(co.code) is not null ");
            // Sorting is by brand only, so the order of rows within a brand, and thus their LIN
            // numbers, is not fixed.
            Sb.Append("ORDER BY m.no_marque ");

            return Sb.ToString();
        }
    }
}
