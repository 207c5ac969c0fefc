/*
 * Builds a day-sheet report of sales. ConstructReport sets the report options, declares four break
 * levels and the data columns, and builds five SQL queries: sale detail lines, debits with their
 * client, payments per debit, payment types, and register cash figures per sale header.
 * EasyReadDatas then handles each result by query UID and fills _JourneeExtraDatas, keyed by sale
 * header number, and _DescReglements. Query 0 clears _JourneeExtraDatas, while queries 1 and 2
 * only enrich entries that already exist, so results have to be read in UID order.
 * level_GetLibelle later builds the day labels from the entries that query 4 completed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using RepGestionSQL;
using RepCommon;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using TemplateObjet.API;
using VReport;

using LoadResources;

using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;
using Filters;
using static Filters.Extractor.Filters;
using InfosReaders;
using Debug = System.Diagnostics.Debug;
using EditionsSpec.Utils;

namespace EditionsSpec.FeuilleJournee
{
    public class FeuilleJournee : EasyVReport
    {
        /// <summary>
        /// The report name is the translated label.
        /// </summary>
        public FeuilleJournee(ParamsControl.ParamsValues UserParams) : base(UserParams) { SetName(LoadPack.Translate("Feuille de journée")); }
        public override VReportFormater CreateDefaultFormater() { return new FeuilleJourneeFormater(); }
        #region Paramètres d'entrée
        /// <summary>
        /// When Filter is null, no WHERE clause is added to any query and no filter text is shown
        /// in the header.
        /// </summary>
        public Filters.FilterComponent Filter = null;
        #endregion

        #region Calcul Intermédiaire
        /// <summary>
        /// Loaded in ConstructReport and read when the results of query 4 are handled, so
        /// ConstructReport has to run first.
        /// </summary>
        private InfosMagasins _Magasins = null;
        #endregion

        #region Résultats
        internal FeuilleJourneeColumnsDescriber _ColumnsDescriber = new FeuilleJourneeColumnsDescriber();
        /// <summary>
        /// Keyed by the boxed no_entvte value. Boxed keys compare by both type and value, so every
        /// query has to return no_entvte as the same CLR type, or its rows will not match existing
        /// entries.
        /// </summary>
        internal Dictionary<object, FeuilleJourneeJourneeData> _JourneeExtraDatas = new Dictionary<object, FeuilleJourneeJourneeData>();

        /// <summary>
        /// Describes one payment type. It is built from query 3 and looked up by payment number.
        /// </summary>
        public class ReglementDesc
        {
            public string Id = "";
            public string Code = "";
            public string Libelle = "";
            public ComportementReglement Comportement = ComportementReglement.Normal;

            public ReglementDesc(string Id, string Code, string Libelle, ComportementReglement Comportement)
            {
                this.Id = Id;
                this.Code = Code;
                this.Libelle = Libelle;
                this.Comportement = Comportement;
            }
        }
        internal Dictionary<object, ReglementDesc> _DescReglements = new Dictionary<object, ReglementDesc>();

        /// <summary>
        /// Returns null for an unknown payment number instead of throwing.
        /// </summary>
        public ReglementDesc GetReglementDesc(object Id)
        {
            if( _DescReglements.ContainsKey(Id))
                return _DescReglements[Id];
            return null;
        }

        #endregion

        /// <summary>
        /// NoTarification is not used; the method always returns the same FROM clause.
        /// </summary>
        public static string GetQueryForFilter(string NoTarification)
        {
            return "FROM entvte";
        }

        protected override SQLQuery[] ConstructReport(ProgressTraitment BuildTraitment, ISqlConnectionsPool SqlPool, CultureInfo RenderCulture)
        {
            // One slot per query. The array index and the SQLQuery UID match, and EasyReadDatas
            // switches on that UID.
            SQLQuery[] result = new SQLQuery[5];

            Options |= ReportOptions.WithCurrency;
            Options |= ReportOptions.WithZ;
            Options |= ReportOptions.TriDescendant;

            Options &= ~(ReportOptions.WithWeek);
            Options |= ReportOptions.NoSort;
            Options &= ~(ReportOptions.WithOutPuceAndIndent);


            #region Mémorisation des filtres
            if (Filter != null)
            {
                TextualShowedFilters.AddRange(Filter.GetTextualFilters(BuildTraitment, RenderCulture)); // Infos en-tête du rapport
            }
            #endregion

            #region Niveaux de rupture
            int ColumnIndex = 0;
            // The first level breaks the page on each sale header. The SELECT returns e.no_entvte
            // twice, so the second level groups on the same value and adds totals before and
            // after.
            LevelParameter lr = new LevelParameter(RenderCulture, ColumnIndex, "{DAY}", LoadPack.Translate("Journée"), "", "", ElementFieldType.Reference);
            lr.GetLibelle += new ElementParameter.GetLibelleHandler(level_GetLibelle);
            lr.BreakPage = true;
            lr.DataIndex = ColumnIndex++;
            LevelsDesc.Add(lr);

            lr = new LevelParameter(RenderCulture, ColumnIndex, "{DAY}", LoadPack.Translate("Journée"), "", "", ElementFieldType.Reference);
            lr.GetLibelle += new ElementParameter.GetLibelleHandler(level_GetLibelle);
            lr.PositionTotal = PositionTotal.LesDeux;
            lr.DataIndex = ColumnIndex++;
            LevelsDesc.Add(lr);

            // Groups the lines of one sale header by debit (l.n_debit).
            lr = new LevelParameter(RenderCulture, ColumnIndex, "{VTE/DEB}", LoadPack.Translate("Débit"), "", "", ElementFieldType.Reference);
            lr.PositionTotal = PositionTotal.LesDeux;
            lr.DataIndex = ColumnIndex++;
            LevelsDesc.Add(lr);

            // De façon à ne faire apparaître que le sous détail correspondant. (même niveau, sous-intitulé différent)
            lr = new LevelParameter(RenderCulture, ColumnIndex, "{VTE/DET}", LoadPack.Translate("Détail vte."), "", "", ElementFieldType.Reference);
            // This level's DataIndex is 3, which is d.no_detvte in query 0.
            lr.DataIndex = ColumnIndex++;
            LevelsDesc.Add(lr);
            #endregion

            #region Définition des colonnes de tri
            _ColumnsDescriber.Vendeur = EasyCreateColumn(RenderCulture, "{6fb488cf-8689-493e-9576-d1826e110612}", "{519bf021-0f3b-41ea-902b-4ac3310ad7c3}");
            _ColumnsDescriber.Marque = EasyCreateColumn(RenderCulture, "{d5ec042c-e1fe-4d17-aa07-f356643aed6d}", "{d0285783-41e2-48af-b597-f87634facd44}");

            _ColumnsDescriber.RFS = EasyCreateColumn(RenderCulture, "{c89dca8f-b44e-46be-ac46-c83b59352965}", "{a4260d07-9418-4aa1-894c-3604a5bf440d}");
            _ColumnsDescriber.Critere = EasyCreateColumn(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", "{6ea3523a-52cc-419f-9640-221114d3fea5}");
            _ColumnsDescriber.Taille = EasyCreateColumn(RenderCulture, "{e6aba08d-ab2e-4949-9627-bd06008bd7b5}", "{66503acd-cca1-41a2-9fef-5db2ecf41a03}");
            _ColumnsDescriber.Taille.TextTransformation = TextTransformations.Upper;
            _ColumnsDescriber.Qte = new ColumnParameter(RenderCulture, ColumnIndex++, "{QTY}", LoadPack.Translate("Qté."), "", "", ElementFieldType.Quantity, VReportAgregatMode.Sum);
            _ColumnsDescriber.Qte.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Sum);

            _ColumnsDescriber.PrixTheorique = new ColumnParameter(RenderCulture, ColumnIndex++, "{PT}", LoadPack.Translate("PVThéo."), "", "", ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.PrixTheorique.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);

            _ColumnsDescriber.PrixVente = new ColumnParameter(RenderCulture, ColumnIndex++, "{PV}", LoadPack.Translate("PVTTC."), "", "", ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.PrixVente.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.Ecart = new ColumnParameter(RenderCulture, ColumnIndex++, "{ECART}", LoadPack.Translate("Ecart"), "", "", ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.Ecart.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.NatureVente = new ColumnParameter(RenderCulture, ColumnIndex++, "{NATURE}", LoadPack.Translate("Nature"), "", "", ElementFieldType.Enum, VReportAgregatMode.Invariant);
            _ColumnsDescriber.NatureVente.CreateNoFormulaColumns(ElementFieldType.Enum, VReportAgregatMode.Invariant);
            // Query 0 replaces the raw status text in this column with FeuilleJourneeTypeLigne
            // values, so the enum type has to match.
            _ColumnsDescriber.NatureVente.EnumType = typeof(FeuilleJourneeTypeLigne);

            _ColumnsDescriber.RemiseCaisse = new ColumnParameter(RenderCulture, ColumnIndex++, "{REM.C.}", LoadPack.Translate("Remise Caisse"), "", "", ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.RemiseCaisse.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);

            _ColumnsDescriber.MontantReglement = new ColumnParameter(RenderCulture, ColumnIndex++, "{REG}", LoadPack.Translate("Reglement"), "", "", ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.MontantReglement.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
            _ColumnsDescriber.AddToReport(this);
            #endregion

            AutoSizeableColumn = 3;

            #region Définition des Requêtes
            StringBuilder sb;
            #region entte datas
            #region queries
            sb = new StringBuilder();
            // The order of the selected columns has to follow the data indexes named in the
            // trailing comments, because EasyReadDatas reads the values by those indexes.
            sb.Append("SELECT ");
            sb.Append("e.no_entvte, "); // ClauseColumndataIndex
            sb.Append("e.no_entvte, "); // ClauseColumndataIndex
            sb.Append("l.n_debit, "); // ClauseColumndataIndex

            sb.Append("d.no_detvte, "); // PrkeyColumndataIndex
            sb.Append("d.no_vendeur, "); // VendeurColumndataIndex
            sb.Append("m.no_marque, "); // MarqueColumndataIndex
            sb.Append("d.no_sous_famille, "); // RFSColumndataIndex
            sb.Append("c.no_critmod, "); // CritereColumndataIndex
            sb.Append("a.no_libtaille, "); // TailleColumndataIndex
            sb.Append("d.qt_vte, "); // QteColumndataIndex
            // Theoretical amount is quantity times unit price. For example, 2 × 19.90 gives 39.80.
            sb.Append("(d.qt_vte * d.pv), "); // PrixTheoriqueColumndataIndex
            sb.Append("d.pvt, "); // PrixVenteColumndataIndex
            sb.Append("ABS(d.qt_vte * d.pv - d.pvt), "); // EcartTarifColumndataIndex
            // Builds the text "statutvte,defectueux,quarantaine", which is split in EasyReadDatas.
            // In PostgreSQL, CONCAT ignores NULL, so a header with no detail row gives ",false,".
            // Its first field is empty, and the line is marked Normale.
            sb.Append("CONCAT(d.statutvte::varchar, ','::varchar, CONCAT((SELECT CASE WHEN d.defectueux THEN 'true' ELSE 'false' END)::varchar, ','::varchar, d.quarantaine::varchar)), "); // NatureColumndataIndex
            sb.Append("d.remise, "); // RemiseEspeceColumndataIndex
            sb.Append("0 "); // ReglementEspeceColumndataIndex -- Ici pour mémoire pour permettre d'evaluer d'ajout éventuel
            sb.Append("FROM entvte AS e ");
            sb.Append("LEFT JOIN ligvte AS l ON (e.no_entvte = l.no_entvte) ");
            // Only details with quarantaine = 0 are joined, and headers without details still
            // return one row with null detail columns.
            sb.Append("LEFT JOIN detvte AS d ON (l.no_ligvte = d.no_ligvte and d.quarantaine = 0) ");
            sb.Append("LEFT JOIN critmod AS c ON (c.no_critmod = d.no_critmod) ");
            sb.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
            sb.Append("LEFT JOIN article AS a ON (a.no_article = d.no_article) ");

            if (Filter != null)
            {
                // Set on the shared Filter object before its first FilterQuery call here.
                Filter.IncludeQuarantineDatas = QuarantineState.Yes;
                // FilterQuery receives the query text built so far, and an empty SQLFilter means
                // no WHERE clause is appended.
                Filter.FilterQuery(sb.ToString());
                if (Filter.SQLFilter != "")
                {
                    sb.Append(" WHERE ");
                    sb.Append(Filter.SQLFilter);
                }
            }

            result[0] = new SQLQuery(0, sb.ToString());
            #endregion
            #endregion
            #region debit datas
            #region queries
            sb = new StringBuilder();
            // MAX(d.heure) gives the latest detail time for each debit. COALESCE turns a missing
            // label or name into an empty string.
            sb.Append("SELECT l.no_entvte, l.n_debit, COALESCE(l.libelle, ''), m.no_membre, COALESCE(m.nom, ''), COALESCE(m.prenom, ''), MAX(d.heure) ");
            sb.Append("FROM ligvte AS l LEFT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte and d.quarantaine = 0) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN carte AS c ON (c.no_carte = l.no_carte) LEFT JOIN membre AS m ON (m.no_membre = c.no_membre) ");
            if (Filter != null)
            {
                Filter.FilterQuery(sb.ToString());
                if (Filter.SQLFilter != "")
                {
                    sb.Append(" WHERE ");
                    sb.Append(Filter.SQLFilter);
                }
            }
            // GROUP BY has to come after the optional WHERE clause, so it is appended only once
            // filtering is done.
            sb.Append(" GROUP BY l.no_entvte, l.n_debit, l.libelle, m.no_membre, m.nom, m.prenom");

            result[1] = new SQLQuery(1, sb.ToString());
            #endregion
            #endregion
            #region règlement
            sb = new StringBuilder();
            sb.Append("SELECT l.no_entvte, l.n_debit, m.no_reglement, rg ");
            // Payments are joined per sale line, and only rows with quarantaine = 0 are joined.
            sb.Append("FROM ligvte AS l LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN modreg AS m ON (l.no_ligvte = m.no_ligvte and m.quarantaine = 0) ");
            if (Filter != null)
            {
                Filter.FilterQuery(sb.ToString());
                if (Filter.SQLFilter != "")
                {
                    sb.Append(" WHERE ");
                    sb.Append(Filter.SQLFilter);
                }
            }
            result[2] = new SQLQuery(2, sb.ToString());

            // Query 3 is not filtered and loads every payment type.
            result[3] =  new SQLQuery(3, "SELECT no_reglement, libellecourt, flag, type_reg FROM reglement" );
            #endregion

            _Magasins = InfosMagasin.CreateFromBase(BuildTraitment, SqlPool, null);

            #region gestion caisse

            sb = new StringBuilder();
            // Sums the opening float and the cash banked over the cash-management rows of each
            // sale header. Only rows whose currency matches the store's currency are counted.
            sb.Append("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, SUM(gc.fondcaisse), SUM(gc.remiseespece) ");
            sb.Append("FROM entvte AS e LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) LEFT JOIN gestioncaisse AS gc ON (gc.no_entvte = e.no_entvte AND gc.no_monnaies = m.no_monnaies) ");

            if (Filter != null)
            {
                Filter.FilterQuery(sb.ToString());
                if (Filter.SQLFilter != "")
                {
                    sb.Append(" WHERE ");
                    sb.Append(Filter.SQLFilter);
                }
            }

            sb.Append(" GROUP BY e.no_entvte, e.date_vte, e.no_magasin, e.caisse");

            result[4] = new SQLQuery(4, sb.ToString());

            #endregion

            #endregion

            return result;
        }

        void level_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
        {
            // The label starts empty, so a header with no entry or no store gets an empty label
            // and an empty sort key.
            Libelle = new ElementParameter.ElementLib("", "");
            if (_JourneeExtraDatas.ContainsKey(Data))
            {
                FeuilleJourneeJourneeData JE = _JourneeExtraDatas[Data];
                // The label is store code, SQL date and register number joined by "/". Because
                // Order is set to the same text, sorting is by this string.
                if (JE.Magasin != null)
                    Libelle.Libelle = string.Format("{0:N3}", JE.Magasin.CodeMagasin) + '/' + RepCommon.StringSQL.FormatSQLDate(JE.Date) + "/" + string.Format("{0:N3}", JE.NoCaisse);
            }
            Libelle.Order = Libelle.Libelle;
        }

        protected override void EasyReadDatas(SQLDirectReader Reader, DataSet DataSet, SQLReaderResult SqlDataResult)
        {
            // The buffer is sized from the DataSet's expected column count and refilled by
            // GetValues for each row.
            object[] Data = new object[DataSet.NbDataWaited];
            int ColIndex = 0;

            switch (SqlDataResult.Query.UID)
            {
                case 0:
                    // Clears the results of any previous run, so this query has to be read before
                    // queries 1, 2 and 4.
                    this._JourneeExtraDatas.Clear();
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        SqlDataResult.DataReader.GetValues(Data);
                        #region D'ou provient la nature de vente de la ligne ?
                        // nature de vente

                        bool defectueux = false;
                        bool annulation = false;

                        if( !( Data[_ColumnsDescriber.NatureVente.DataIndex] is DBNull ))
                        {
                            string[] StatSplit = Convert.ToString(Data[_ColumnsDescriber.NatureVente.DataIndex]).Split(new char[]{','});

                            // The status is parsed only when at least two fields exist and the
                            // first is not blank. Otherwise the line is marked Normale.
                            if (StatSplit.Length > 1 && StatSplit[0].Trim() != "")
                            {
                                int statutvte = Convert.ToInt16(StatSplit[0].Trim());
                                defectueux = Convert.ToBoolean(StatSplit[1].Trim());
                                annulation = (Convert.ToInt16(StatSplit[2].Trim()) != 0);

                                // A negative quantity makes the line a return, whatever its
                                // status. Status values 0, 1 and 2 map to Normale, Solde and
                                // Promotion, and any other value leaves the column unchanged.
                                if (!(Data[_ColumnsDescriber.Qte.DataIndex] is DBNull) && Convert.ToInt32(Data[_ColumnsDescriber.Qte.DataIndex]) < 0)
                                {
                                    Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Retour;
                                }
                                else
                                {
                                    switch (statutvte)
                                    {
                                        case 0:
                                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Normale;
                                            break;
                                        case 1:
                                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Solde;
                                            break;
                                        case 2:
                                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Promotion;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Normale;
                            }
                        }
                        else
                        {
                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Normale;
                        }

                        // These checks override the nature chosen above, in the order
                        // cancellation, then defective, then zero price. For example, a line with
                        // quantity -1 and defectueux true ends up Defectueux, not Retour.
                        if (annulation)
                        {
                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Annule;
                        }
                        else if (defectueux)
                        {
                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Defectueux;
                        }
                        else if ( !( Data[_ColumnsDescriber.PrixVente.DataIndex] is DBNull ) && Convert.ToDecimal(Data[_ColumnsDescriber.PrixVente.DataIndex]) == System.Convert.ToDecimal(0))
                        {
                            Data[_ColumnsDescriber.NatureVente.DataIndex] = FeuilleJourneeTypeLigne.Gratuit;
                        }

                        DataSet.AddData(Data);


                        #endregion
                        // Data[0] is e.no_entvte. Each header gets one entry, and every detail row
                        // of that header is passed to AddDebitLine.
                        if( !this._JourneeExtraDatas.ContainsKey(Data[0]))
                            this._JourneeExtraDatas.Add(Data[0], new FeuilleJourneeJourneeData());
                        this._JourneeExtraDatas[Data[0]].AddDebitLine(this._ColumnsDescriber, Data);
                    }
                    break;
                case 1:
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        // Rows whose sale header was not seen in query 0 are skipped.
                        object noEntvte = SqlDataResult.DataReader.GetValue(0);
                        if (this._JourneeExtraDatas.ContainsKey(noEntvte))
                        {
                            FeuilleJourneeJourneeData fjDatas = this._JourneeExtraDatas[noEntvte];
                            object debit = SqlDataResult.DataReader.GetValue(1);
                            if (!fjDatas.Debits.ContainsKey(debit))
                                fjDatas.Debits.Add(debit, new FeuilleJourneeDebitData());

                            FeuilleJourneeDebitData fjdDatas = fjDatas.Debits[debit];
                            long lgDebit = Convert.ToInt64(debit);

                            // The low 14 bits come first, followed by the remaining high bits
                            // padded to six digits. For example, 16389 is 1×16384+5, which gives
                            // "5-000001".
                            fjdDatas.NoDebit = String.Format("{0}-{1:000000}", lgDebit & 0x3FFF, lgDebit >> 14);
                            fjdDatas.Libelle = SqlDataResult.DataReader.GetString(2);

                            string noMembre = SqlDataResult.DataReader.GetString(3);
                            if (noMembre != null)
                            {
                                // The client name is the styled first name, a space, then the
                                // surname in upper case, trimmed. Each member is recorded only
                                // once in ClientsAvecAchat.
                                fjdDatas.ClientNomPrenom = (FormatString.StylePrenom(SqlDataResult.DataReader.GetString(5)) + " " + SqlDataResult.DataReader.GetString(4).ToUpper()).Trim(); ;

                                if (!fjDatas.ClientsAvecAchat.ContainsKey(noMembre))
                                    fjDatas.ClientsAvecAchat.Add(noMembre, true);
                            }

                            if (SqlDataResult.DataReader.GetString(6) != null)
                                fjdDatas.HeureDebit = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(6)).ToShortTimeString();

                            
                        }
                    }
                    break;
                case 2:
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        object noEntvte = SqlDataResult.DataReader.GetValue(0);
                        if (this._JourneeExtraDatas.ContainsKey(noEntvte))
                        {
                            FeuilleJourneeJourneeData fjDatas = this._JourneeExtraDatas[noEntvte];
                            // Passes the debit number, the payment number and the amount to the
                            // header entry. Rows for unknown headers are ignored.
                            fjDatas.AddReglement(SqlDataResult.DataReader.GetValue(1), SqlDataResult.DataReader.GetValue(2), SqlDataResult.DataReader.GetDecimal(3));
                        }
                    }
                    break;
                case 3:
                    // Clears the previous lookup, and the first row read for a payment number
                    // wins.
                    this._DescReglements.Clear();
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        object noReglement = SqlDataResult.DataReader.GetValue(0);
                        if (!this._DescReglements.ContainsKey(noReglement))
                            this._DescReglements.Add(noReglement, new ReglementDesc(System.Convert.ToString(noReglement), SqlDataResult.DataReader.GetString(3).ToUpper(), SqlDataResult.DataReader.GetString(3).ToUpper() + " " + FormatString.TruncateWithGlyph(FormatString.Style(SqlDataResult.DataReader.GetString(1)), 14), (ComportementReglement)SqlDataResult.DataReader.GetInt32(2)));
                    }
                    break;
                case 4:
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        // ColIndex is set to the column being read at each step.
                        object noEntvte = SqlDataResult.DataReader.GetValue(ColIndex = 0);
                        if( !_JourneeExtraDatas.ContainsKey(noEntvte) )
                            _JourneeExtraDatas.Add(noEntvte, new FeuilleJourneeJourneeData());

                        FeuilleJourneeJourneeData fjd = _JourneeExtraDatas[noEntvte];
                        fjd.Date = SqlDataResult.DataReader.GetDateTime(ColIndex = 1);
                        // The store is resolved through the _Magasins list loaded in
                        // ConstructReport.
                        fjd.Magasin = _Magasins.GetByNo(SqlDataResult.DataReader.GetString(ColIndex = 2));
                        fjd.NoCaisse = SqlDataResult.DataReader.GetInt32(ColIndex = 3);
                        fjd.FondCaisseInitial = SqlDataResult.DataReader.GetDecimal(ColIndex = 4);
                        fjd.RemiseEnBanqueEspece = SqlDataResult.DataReader.GetDecimal(ColIndex = 5);
                    }
                    break;
            }
        }
    }
}
