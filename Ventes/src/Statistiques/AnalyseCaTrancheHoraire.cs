/*
 * Builds three statistics views for the sale headers selected in blockDePassage1: turnover per
 * hour, and traffic indices either per hour or per weekday. _Lecture picks the SQL for the
 * selected tab and hands it to a Traitment. The Traitment's Proc handler runs the queries through
 * SQLDirectReader, and its Complete handler turns the merged rows into graph series. For hourly
 * turnover, two readers run in sequence, and the second merges door-counter passages into the
 * dictionary built by the first. For the index views, three readers share one connection and one
 * dictionary keyed by hour or weekday. Rows are sorted by key, gaps between keys get zero points,
 * and the series are pushed into the Statistique control of the active tab.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using MelnoBex;
using LoadResources;
using GraphStat;
using RepGestionSQL;
using RepCommon;
using DesignProgress;
using TemplateObjet;
using LienSGBDM;
using Graphs = VReport.Graphs;


namespace Ventes.Statistiques
{
    public partial class AnalyseCaTrancheHoraire : ObnoTor.VForm
    {
        /// <summary>
        /// Used by the designer. ParameCaisse on blockDePassage1 stays null, as set in
        /// InitializeComponent, and no reading is started.
        /// </summary>
        public AnalyseCaTrancheHoraire()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before they are touched.
        /// </summary>
        public AnalyseCaTrancheHoraire(ParameCaisse ParameCaisse)
            : this()
        {
            // ParameCaisse is assigned before Lecture runs, so the block reads with this
            // register's parameters already in place.
            this.blockDePassage1.ParameCaisse = ParameCaisse;
            this.blockDePassage1.Lecture();
        }
        private void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Whenever the passage block raises EvActionCommande, the graph of the currently selected
        /// tab is rebuilt.
        /// </summary>
        private void blockDePassage1_EvActionCommande(object sender, CommandeEventArgs e)
        {
            _Lecture(e.Commande);
        }
        /// <summary>
        /// The queries depend on vTabControl1.SelectedIndex, and every query filters on the
        /// sale-header list from blockDePassage1.Commande(), placed inside an IN clause. An index
        /// other than 0, 1 or 2 starts no work.
        /// </summary>
        private void _Lecture(string Commande)
        {
            switch (vTabControl1.SelectedIndex)
            {
                case 0: //Par tranche horaire
                    #region Requete SQL
                    // Turnover per hour and currency symbol: the sum of pvt minus remise (0 when
                    // empty), the number of distinct sale lines, and the hour of the detail time.
                    StringBuilder sqlCa = new StringBuilder();
                    sqlCa.Append("SELECT ");
                    sqlCa.Append("COALESCE(SUM(d.pvt - d.remise), 0), ");
                    sqlCa.Append("COUNT(distinct l.no_ligvte), ");
                    sqlCa.Append("date_part('hour', d.heure), ");
                    sqlCa.Append("mo.symbole ");
                    sqlCa.Append("FROM detvte AS d ");
                    sqlCa.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
                    sqlCa.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
                    sqlCa.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
                    sqlCa.Append("LEFT JOIN monnaies AS mo ON(mo.no_monnaies = m.no_monnaies) ");
                    sqlCa.AppendFormat("WHERE l.no_entvte IN({0}) ", blockDePassage1.Commande());
                    // Keeps only lines whose two low flag bits are both clear and whose typevente
                    // is not 1. The same filter appears in every sale query below, so the counts
                    // stay comparable.
                    sqlCa.Append("AND l.flag & 3 = 0 ");
                    sqlCa.AppendFormat("AND l.typevente <> {0} ", 1);
                    sqlCa.Append("GROUP BY date_part('hour', d.heure), mo.symbole ORDER BY date_part('hour', d.heure)");

                    // Door-counter entries per hour. The join on date and store matches every sale
                    // header of that day, which would repeat each counter row once per header. The
                    // inner DISTINCT collapses those repeats on no_compterpassage, so SUM counts
                    // each entry once. Negative passage values add 0.
                    StringBuilder sqlCompterPassage = new StringBuilder();
                    sqlCompterPassage.Append("SELECT date_part('hour', l.heure), SUM(CASE WHEN l.passage > 0 THEN l.passage ELSE 0 END), l.symbole ");
                    sqlCompterPassage.Append("FROM ");
                    sqlCompterPassage.Append("(SELECT distinct ");
                    sqlCompterPassage.Append("cp.no_compterpassage, cp.heure, cp.passage, mo.symbole  ");
                    sqlCompterPassage.Append("FROM compterpassage AS cp ");
                    sqlCompterPassage.Append("LEFT JOIN entvte AS e ON(cp.date = e.date_vte AND cp.no_magasin = e.no_magasin) ");
                    sqlCompterPassage.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
                    sqlCompterPassage.Append("LEFT JOIN monnaies AS mo ON(mo.no_monnaies = m.no_monnaies) ");
                    // Only counter rows with quarantaine 0 and sens other than 2 are counted.
                    sqlCompterPassage.AppendFormat("WHERE e.no_entvte IN({0}) AND cp.quarantaine = 0 AND cp.sens <> {1}", blockDePassage1.Commande(), 2);
                    sqlCompterPassage.Append(") AS l ");
                    sqlCompterPassage.Append("GROUP BY date_part('hour', l.heure), l.symbole ORDER BY date_part('hour', l.heure) ");
                    #endregion
                    // The two SQL strings travel as ContextDatas [0] and [1], and
                    // traitement_TraitmentProc reads them back by position.
                    Traitment traitment = new Traitment();
                    traitment.TraitmentProc += new Traitment.TraitmentEventHandler(traitement_TraitmentProc);
                    traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitement_TraitmentComplete);
                    traitment.BeginExecute(this, new object[] { sqlCa.ToString(), sqlCompterPassage.ToString() });
                    break;
                case 1: //Par jour
                case 2: //Semaine
                    #region Requetes SQL
                    // champ groups sale rows and champcp groups counter rows. Tab 1 groups by hour
                    // of day, and tab 2 by PostgreSQL day of week (0 for Sunday through 6 for
                    // Saturday).
                    string champ = "";
                    string champcp = "";
                    switch (vTabControl1.SelectedIndex)
                    {
                        case 1: //par jour
                            champ = "date_part('hour', d.heure)";
                            champcp = "date_part('hour', l.heure)";
                            break;
                        case 2: //par semaine
                            champ = "date_part('dow', d.date_vte)";
                            champcp = "date_part('dow', l.date)";
                            break;
                    }
                    // Gross count: distinct sale lines per group, with the same line filters as
                    // the turnover query.
                    StringBuilder sql = new StringBuilder();
                    sql.Append("SELECT ");
                    sql.AppendFormat("{0}, ", champ);
                    sql.Append("COUNT(distinct l.no_ligvte) ");
                    sql.Append("FROM detvte AS d ");
                    sql.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
                    sql.AppendFormat("WHERE l.no_entvte IN({0}) ", blockDePassage1.Commande());
                    sql.Append("AND l.flag & 3 = 0 ");
                    sql.AppendFormat("AND l.typevente <> {0} ", 1);
                    sql.AppendFormat("GROUP BY {0} ORDER BY {0}", champ);

                    // Net count works like the gross count, with extra conditions. It keeps only
                    // detail rows with a positive quantity. It keeps only lines with at least one
                    // modreg row at quarantaine 0. It drops lines with any such row whose
                    // reglement flag, masked with the first constant, equals the second constant.
                    StringBuilder sqlContenant = new StringBuilder();
                    sqlContenant.Append("SELECT ");
                    sqlContenant.AppendFormat("{0}, ", champ);
                    sqlContenant.Append("COUNT(distinct l.no_ligvte) ");
                    sqlContenant.Append("FROM detvte AS d ");
                    sqlContenant.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
                    sqlContenant.Append("LEFT JOIN modreg AS md ON(md.no_ligvte = l.no_ligvte) ");
                    sqlContenant.AppendFormat("WHERE l.no_entvte IN({0}) ", blockDePassage1.Commande());
                    sqlContenant.Append("AND l.flag & 3 = 0 ");
                    sqlContenant.Append("AND d.qt_vte > 0 ");
                    sqlContenant.AppendFormat("AND l.typevente <> {0} ", 1);
                    sqlContenant.Append("AND (SELECT COALESCE(MAX(COALESCE(no_ligvte, 0)), 0) FROM modreg AS mo LEFT JOIN reglement AS r ON(r.no_reglement = mo.no_reglement) WHERE mo.no_ligvte = l.no_ligvte AND mo.quarantaine = 0) <> 0 ");
                    sqlContenant.AppendFormat("AND (SELECT COALESCE(MAX(COALESCE(no_ligvte, 0)), 0) FROM modreg AS mo LEFT JOIN reglement AS r ON(r.no_reglement = mo.no_reglement) WHERE mo.no_ligvte = l.no_ligvte AND r.Flag & {0} = {1} AND mo.quarantaine = 0) = 0 ", 133693442
                                                                                                                                                                                                                               , 3670018);
                    sqlContenant.AppendFormat("GROUP BY {0} ORDER BY {0}", champ);


                    // Passage counts grouped by champcp, over the same DISTINCT counter rows as
                    // the hourly query but without the currency symbol.
                    StringBuilder sqlCompterPassageIndice = new StringBuilder();
                    sqlCompterPassageIndice.Append("SELECT ");
                    sqlCompterPassageIndice.AppendFormat("{0}, ", champcp);
                    sqlCompterPassageIndice.Append("SUM(CASE WHEN l.passage > 0 THEN l.passage ELSE 0 END) ");
                    sqlCompterPassageIndice.Append("FROM (");
                    sqlCompterPassageIndice.Append("SELECT DISTINCT no_compterpassage, cp.date, cp.heure, cp.passage ");
                    sqlCompterPassageIndice.Append("FROM compterpassage AS cp ");
                    sqlCompterPassageIndice.Append("LEFT JOIN entvte AS e ON(cp.date = e.date_vte AND cp.no_magasin = e.no_magasin) ");
                    sqlCompterPassageIndice.AppendFormat("WHERE e.no_entvte IN({0}) AND cp.quarantaine = 0  AND cp.sens <> {1}", blockDePassage1.Commande(), 2);
                    sqlCompterPassageIndice.Append(") AS l ");
                    sqlCompterPassageIndice.AppendFormat("GROUP BY {0} ORDER BY {0}", champcp);
                    #endregion
                    // ContextDatas order matters: [0] gross, [1] net, [2] passage SQL, [3] the tab
                    // index. traitementindice_TraitmentComplete casts [3] back to int to pick the
                    // labels and the target control.
                    Traitment traitmentIndice = new Traitment();
                    traitmentIndice.TraitmentProc += new Traitment.TraitmentEventHandler(traitementindice_TraitmentProc);
                    traitmentIndice.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitementindice_TraitmentComplete);
                    traitmentIndice.BeginExecute(this, new object[] { sql.ToString(), sqlContenant.ToString(), sqlCompterPassageIndice.ToString(), vTabControl1.SelectedIndex });
                    break;
            }
        }

        /// <summary>
        /// Runs after the background work. When Error is set, nothing is drawn and ExceptionHandled
        /// is left unchanged. Otherwise it builds gross, net and passage bars plus two index lines
        /// per key.
        /// </summary>
        private void traitementindice_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                int typeIndice = (int)((Object[])Source.ContextDatas)[3];
                List<DonneeIndice> lst = (List<DonneeIndice>)((ProgressTraitment)Source).ContextReturnData;

                Graphs.TypeDonnees.Serie cartons = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Brut\nNombre de débits sans les mouvements de caisse et les débits en attente"), "#0.##", Graphs.TypeGraphSerie.Histogramme);
                Graphs.TypeDonnees.Serie clients = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Net\nNombre de débits sans les mouvements de caisse, les débits en attente, les retours et les émissions d'avoir"), "#0.##", Graphs.TypeGraphSerie.Histogramme);
                Graphs.TypeDonnees.Serie passage = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Passage\nNombre d'entrées dans le magasin"), "#0.##", Graphs.TypeGraphSerie.Histogramme);
                // The passage series is still added to the chart and used for the totals, but it
                // is hidden.
                passage.Visible = false;

                Graphs.TypeDonnees.Serie indiceBrut = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Indice Brut\nBrut / Passage"), "p", Graphs.TypeGraphSerie.Ligne, 0.0m);
                Graphs.TypeDonnees.Serie indiceNet = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Indice Net\nNet / Passage"), "p", Graphs.TypeGraphSerie.Ligne, 0.0m);

                // dernieHeureCA starts at -1 so nothing is padded before the first key.
                int i = 0;
                int dernieHeureCA = -1;
                string result = "";
                // For tab 1, each label is the translated "{0} h" pattern filled with the key. For
                // tab 2, the pattern is replaced for each key by StringSQL.Jour of that key, then
                // formatted the same way.
                if (typeIndice == 1) result = LoadPack.Translate("{0} h");
                foreach (DonneeIndice di in lst)
                {
                    i++;
                    // Pads gaps with zero points: after key 9, a row with key 12 first adds 10 and
                    // 11 with value 0. Adjacent keys are not padded, and neither are keys after
                    // the last row.
                    if (dernieHeureCA != -1 && dernieHeureCA < di.HeureJour - 1)
                    {
                        for (int j = dernieHeureCA + 1; j < di.HeureJour; j++)
                        {
                            if (typeIndice == 2)
                                result = StringSQL.Jour(j);
                            cartons.Add(string.Format(result, j), 0);
                            clients.Add(string.Format(result, j), 0);
                            passage.Add(string.Format(result, j), 0);
                            indiceBrut.Add(string.Format(result, j), 0);
                            indiceNet.Add(string.Format(result, j), 0);
                            i++;
                        }
                    }
                    if (typeIndice == 2)
                        result = StringSQL.Jour(di.HeureJour);
                    cartons.Add(string.Format(result, di.HeureJour), di.Brut);
                    clients.Add(string.Format(result, di.HeureJour), di.Net);
                    passage.Add(string.Format(result, di.HeureJour), di.Passage);
                    // Each per-key index is the count divided by passage: 30 gross lines for 120
                    // entries gives 0.25, shown through the "p" format. A key with zero passage
                    // gets 0 instead of a division.
                    if (di.Passage != 0)
                    {
                        indiceBrut.Add(string.Format(result, di.HeureJour), (decimal)di.Brut / (decimal)di.Passage);
                        indiceNet.Add(string.Format(result, di.HeureJour), (decimal)di.Net / (decimal)di.Passage);
                    }
                    else
                    {
                        indiceBrut.Add(string.Format(result, di.HeureJour), 0);
                        indiceNet.Add(string.Format(result, di.HeureJour), 0);
                    }
                    dernieHeureCA = di.HeureJour;
                }
                // The index totals come from the summed counts, not from the per-key ratios: 300
                // gross over 1000 entries gives a gross total of 0.3. When the passage total is 0,
                // SetTotal is not called.
                decimal p = passage.Total();
                if (p != 0)
                {
                    indiceBrut.SetTotal(cartons.Total() / p);
                    indiceNet.SetTotal(clients.Total() / p);
                }
                GraphStat.Statistique stat = null;
                // Tab 2 draws into statistique3. Any other index, in practice tab 1, draws into
                // statistique2.
                if (typeIndice == 2)
                    stat = statistique3;
                else
                    stat = statistique2;
                // BeginGraph and EndGraph bracket the clear and re-add in try/finally, so EndGraph
                // runs even if an Add throws. The first three series share the "Passage" group,
                // and the two indices share the percentage group.
                stat.BeginGraph();
                try
                {
                    stat.Stat.Clear();
                    stat.Stat.Add("Passage", cartons);
                    stat.Stat.Add("Passage", clients);
                    stat.Stat.Add("Passage", passage);
                    stat.Stat.Add("Indice\n(En pourcentage)", indiceBrut);
                    stat.Stat.Add("Indice\n(En pourcentage)", indiceNet);
                }
                finally
                {
                    stat.EndGraph();
                }
            }
        }

        /// <summary>
        /// The reader gets only the connection list and delegates to ReadIndice_RawTraitement,
        /// passing the three SQL strings by position. Its ContextReturnData, the sorted list,
        /// becomes the Traitment's result.
        /// </summary>
        private void traitementindice_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions);
            reader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(ReadIndice_RawTraitement);
            reader.Execute(Source, new object[] { ((Object[])Source.ContextDatas)[0], ((Object[])Source.ContextDatas)[1], ((Object[])Source.ContextDatas)[2] });

            Source.ContextReturnData = reader.ContextReturnData;
        }
        /// <summary>
        /// Runs the gross, net and passage queries in that order on the parent reader's connection,
        /// each merged into one dictionary keyed by group value. A key found by only some of the
        /// queries keeps 0 in the other count fields.
        /// </summary>
        private void ReadIndice_RawTraitement(SQLDirectReader Reader)
        {
            SQLDirectReader readerBrut = new SQLDirectReader(Reader.SQLConnection, (string)(((Object[])Reader.ContextDatas)[0]));
            SQLDirectReader readerNet = new SQLDirectReader(Reader.SQLConnection, (string)(((Object[])Reader.ContextDatas)[1]));
            SQLDirectReader readerPassage = new SQLDirectReader(Reader.SQLConnection, (string)(((Object[])Reader.ContextDatas)[2]));

            readerBrut.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readIndice0_DatasTraitment);
            readerNet.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readIndice1_DatasTraitment);
            readerPassage.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readIndice2_DatasTraitment);

            Dictionary<int, DonneeIndice> dic = new Dictionary<int, DonneeIndice>();

            ((ProgressTraitment)readerBrut).Execute((ProgressTraitment)Reader, new object[] { dic });
            ((ProgressTraitment)readerNet).Execute((ProgressTraitment)Reader, new object[] { dic });
            ((ProgressTraitment)readerPassage).Execute((ProgressTraitment)Reader, new object[] { dic });

            // Dictionary order is not key order, so the values are sorted by HeureJour before
            // being returned.
            List<DonneeIndice> datas = new List<DonneeIndice>();
            datas.AddRange(dic.Values);
            datas.Sort(ComparisonDonneeIndice);

            Reader.ContextReturnData = datas;
        }

        /// <summary>
        /// Sets Passage per row: column 0 is the group key and column 1 the summed passage. A key
        /// not seen yet gets a new entry; otherwise the existing entry is updated. CancelCheck is
        /// called before each row is read.
        /// </summary>
        private void readIndice2_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, DonneeIndice> dic = (Dictionary<int, DonneeIndice>)(((Object[])Reader.ContextDatas)[0]);
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                int i = SqlDataResult.DataReader.GetInt32(0);
                if (!dic.ContainsKey(i))
                {
                    DonneeIndice di = new DonneeIndice();
                    di.HeureJour = i;
                    di.Passage = SqlDataResult.DataReader.GetInt32(1);
                    dic.Add(i, di);
                }
                else
                {
                    dic[i].Passage = SqlDataResult.DataReader.GetInt32(1);
                }
            }
        }

        /// <summary>
        /// Same merge as readIndice2_DatasTraitment, for the Net field.
        /// </summary>
        private void readIndice1_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, DonneeIndice> dic = (Dictionary<int, DonneeIndice>)(((Object[])Reader.ContextDatas)[0]);
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                int i = SqlDataResult.DataReader.GetInt32(0);
                if (!dic.ContainsKey(i))
                {
                    DonneeIndice di = new DonneeIndice();
                    di.HeureJour = i;
                    di.Net = SqlDataResult.DataReader.GetInt32(1);
                    dic.Add(i, di);
                }
                else
                {
                    dic[i].Net = SqlDataResult.DataReader.GetInt32(1);
                }
            }
        }

        /// <summary>
        /// Same merge, for the Brut field. This reader runs first, so it creates the entries for
        /// keys it returns.
        /// </summary>
        private void readIndice0_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, DonneeIndice> dic = (Dictionary<int, DonneeIndice>)(((Object[])Reader.ContextDatas)[0]);
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                int i = SqlDataResult.DataReader.GetInt32(0);
                if (!dic.ContainsKey(i))
                {
                    DonneeIndice di = new DonneeIndice();
                    di.HeureJour = i;
                    di.Brut = SqlDataResult.DataReader.GetInt32(1);
                    dic.Add(i, di);
                }
                else
                {
                    dic[i].Brut = SqlDataResult.DataReader.GetInt32(1);
                }
            }
        }

        /// <summary>
        /// Ascending by key, used to sort the index rows.
        /// </summary>
        private int ComparisonDonneeIndice(DonneeIndice x, DonneeIndice y)
        {
            return x.HeureJour.CompareTo(y.HeureJour);
        }
        /// <summary>
        /// Draws the hourly turnover tab from the sorted CAHeure list; nothing is drawn when Error
        /// is set.
        /// </summary>
        private void traitement_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                List<CAHeure> lst = (List<CAHeure>)((ProgressTraitment)Source).ContextReturnData;
                // The format falls back to "#0.00" when no row came back. Otherwise it starts from
                // the current culture, with the first row's trimmed symbol, no group separator and
                // the user's decimal count. Rendering 0 as currency with that culture then gives
                // the series format, such as "#0,00" followed by the symbol.
                string format = "#0.00";
                if (lst.Count > 0)
                {
                    NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                    nfi.CurrencySymbol = lst[0].Symbole.Trim();
                    nfi.CurrencyGroupSeparator = "";
                    nfi.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                    format = string.Format(nfi, "#{0:c}", 0m);
                }
                Graphs.TypeDonnees.Serie ca = new Graphs.TypeDonnees.Serie(LoadPack.Translate("C.A"), format, Graphs.TypeGraphSerie.Histogramme);
                Graphs.TypeDonnees.Serie clients = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Client\nNombre de débits sans les mouvements de caisse et les débits en attente"), "#0.##", Graphs.TypeGraphSerie.Histogramme);
                Graphs.TypeDonnees.Serie passage = new Graphs.TypeDonnees.Serie(LoadPack.Translate("Passage\nNombre d'entrées dans le magasin"), "#0.##", Graphs.TypeGraphSerie.Histogramme);
                passage.Visible = false;
                // Padding works as in traitementindice_TraitmentComplete: missing hours between
                // two rows are added with 0 in all three series.
                int i = 0;
                int dernieHeureCA = -1;
                foreach (CAHeure cah in lst)
                {
                    i++;
                    if (dernieHeureCA != -1 && dernieHeureCA < cah.Heure - 1)
                    {
                        for (int j = dernieHeureCA + 1; j < cah.Heure; j++)
                        {
                            ca.Add(LoadPack.StringFormat("{0} h", j), 0);
                            clients.Add(LoadPack.StringFormat("{0} h", j), 0);
                            passage.Add(LoadPack.StringFormat("{0} h", j), 0);
                            i++;
                        }
                    }
                    ca.Add(LoadPack.StringFormat("{0} h", cah.Heure), cah.CA);
                    clients.Add(LoadPack.StringFormat("{0} h", cah.Heure), cah.CptClient);
                    passage.Add(LoadPack.StringFormat("{0} h", cah.Heure), cah.Passage);
                    dernieHeureCA = cah.Heure;
                }

                // Turnover gets its own "C.A" group, while the client and hidden passage series
                // share "Passage".
                statistique1.BeginGraph();
                try
                {
                    statistique1.Stat.Clear();
                    statistique1.Stat.Add("C.A", ca);
                    statistique1.Stat.Add("Passage", clients);
                    statistique1.Stat.Add("Passage", passage);
                }
                finally
                {
                    statistique1.EndGraph();
                }
            }
        }

        /// <summary>
        /// The first reader builds a dictionary of turnover rows keyed by hour. That dictionary
        /// becomes the second reader's context so passage rows merge into it. The second reader's
        /// sorted list is the Traitment's result.
        /// </summary>
        private void traitement_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, (string)(((Object[])Source.ContextDatas)[0]));
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.Execute(Source, new object[] { });
            SQLDirectReader readercompter = new SQLDirectReader(SGBDM.ListeConnexions, (string)(((Object[])Source.ContextDatas)[1]));
            readercompter.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readercompter_DatasTraitment);
            readercompter.Execute(Source, new object[] { reader.ContextReturnData });
            Source.ContextReturnData = readercompter.ContextReturnData;
        }

        /// <summary>
        /// Merges passages into the turnover dictionary, reading the hour as text converted with
        /// Convert.ToInt32. An hour present only in counter data gets a new entry with CA and
        /// client count 0 and the counter row's symbol. An existing hour keeps its own symbol and
        /// only gains Passage.
        /// </summary>
        private void readercompter_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, CAHeure> lst = (Dictionary<int, CAHeure>)(((Object[])Reader.ContextDatas)[0]);
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                int i = Convert.ToInt32(SqlDataResult.DataReader.GetString(0));
                if (!lst.ContainsKey(i))
                {
                    CAHeure cah = new CAHeure();
                    cah.CA = 0;
                    cah.CptClient = 0;
                    cah.Heure = i;
                    cah.Symbole = SqlDataResult.DataReader.GetString(2);
                    cah.Passage = SqlDataResult.DataReader.GetInt32(1);
                    lst.Add(cah.Heure, cah);
                }
                else
                {
                    lst[i].Passage = SqlDataResult.DataReader.GetInt32(1);
                }
            }

            // Sorted by hour so the complete handler can pad gaps in one forward pass.
            List<CAHeure> result = new List<CAHeure>();
            result.AddRange(lst.Values);
            result.Sort(ComparisonCAHeure);
            ((ProgressTraitment)Reader).ContextReturnData = result;
        }

        /// <summary>
        /// Builds one CAHeure per row and stores the dictionary as this reader's result for the
        /// passage reader. Each hour is expected once: Dictionary.Add throws ArgumentException on a
        /// repeated hour, as when one hour comes back under two currency symbols.
        /// </summary>
        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, CAHeure> lst = new Dictionary<int, CAHeure>();
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                CAHeure cah = new CAHeure();
                cah.CA = SqlDataResult.DataReader.GetDecimal(0);
                cah.CptClient = SqlDataResult.DataReader.GetInt32(1);
                cah.Heure = Convert.ToInt32(SqlDataResult.DataReader.GetString(2));
                cah.Symbole = SqlDataResult.DataReader.GetString(3);
                lst.Add(cah.Heure, cah);
            }
            ((ProgressTraitment)Reader).ContextReturnData = lst;
        }

        /// <summary>
        /// Ascending by hour, used to sort the turnover rows.
        /// </summary>
        private int ComparisonCAHeure(CAHeure x, CAHeure y)
        {
            return x.Heure.CompareTo(y.Heure);
        }

        /// <summary>
        /// Only tab 2 switches the passage block to week mode, since tabs 0 and 1 both work by
        /// hour. Lecture is called after every change so the block re-reads for the new mode.
        /// </summary>
        private void vTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (vTabControl1.SelectedIndex == 2)
                blockDePassage1.ModeSemaine = true;
            else
                blockDePassage1.ModeSemaine = false;
            blockDePassage1.Lecture();
        }

        /// <summary>
        /// One row of the index views. HeureJour holds the hour for tab 1 or the weekday number for
        /// tab 2, and the three counts stay 0 until a query fills them.
        /// </summary>
        private class DonneeIndice
        {
            public int HeureJour;
            public int Brut;
            public int Net;
            public int Passage;
        }
        /// <summary>
        /// One hour of the turnover view. Symbole starts as an empty string, so it is not null
        /// before a row sets it.
        /// </summary>
        private class CAHeure
        {
            public int Heure;
            public int CptClient;
            public decimal CA;
            public int Passage;
            public string Symbole = "";
        }
    }
}
