/*
 * Rebuilds a periodic history table of sales, receipts, transfers and stock, grouped by category,
 * sub-family, brand, store and optionally model, and replicates the changes. Run reads the last
 * run date from params_base and finds the earliest sale, movement or transfer date modified since
 * then. It then walks backward from now, one period at a time (day, week or month), until the
 * period start reaches that date. For each period it loads the existing history rows, merges
 * freshly computed totals into them, adds rows for stock groups with no activity, and queues
 * insert, update or quarantine instructions. Instructions are sent in batches through
 * SendToReplicateur, and the run date is written back only in the final batch.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data.SqlClient;


using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using RepGestionBase;

using RepCommon;
using RepGestionSQL;
using System.Data;
using RepGestionBase.Replication;

namespace obteLin
{
    /// <summary>
    /// Scheduled job whose settings come from the base class as _Configuration: HPermanent switches
    /// per-model grouping on, and TypeDeRecolte picks the period length. Environment, used for the
    /// default pricing and for replication, is also inherited.
    /// </summary>
    public class TacheHistorique : CronTacheWithArgs<CronArgsHistorique>
    {
        #region variables
        /// <summary>
        /// Inserted into the fsaison CASE expression, so only critmod rows whose no_saison equals
        /// this value keep their model number; all other rows fall into a null model group.
        /// </summary>
        private string No_Saison = "32768";
        #endregion

        #region construction
        public TacheHistorique()
        {
        }
        #endregion

        #region Run
        /// <summary>
        /// Each SQLDirectReader below returns its result through the event handler it is given,
        /// which stores it in ContextReturnData; the calls must run in order because each query
        /// depends on values from the one before.
        /// </summary>
        protected override void Run(ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
        {
            // Cleared first so the job reports success unless the catch block below runs.
            OutArgs.IsError = false;

            try
            {
                // Taken before any reading, so rows modified while the job runs still fall after
                // the date saved at the end and are picked up by the next run.
                DateTime InitHisto = DateTime.Now;

                // readDate_DatasTraitment yields the stored histodate value, or DateTime.MinValue
                // when params_base has no such row.
                SQLDirectReader Reader_readDate = new SQLDirectReader(SqlConnection, "SELECT params_value FROM params_base WHERE params_key = 'histodate'");
                Reader_readDate.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readDate_DatasTraitment);
                Reader_readDate.Execute(CronTraitment);

                DateTime FirstDate = (DateTime)Reader_readDate.ContextReturnData;

                // Queries below subtract one day from FirstDate, and DateTime.MinValue.AddDays(-1)
                // would throw ArgumentOutOfRangeException; adding a day first makes the
                // subtraction land back on MinValue.
                if (FirstDate == DateTime.MinValue)
                {
                    FirstDate = FirstDate.AddDays(1.0);
                }

                StringBuilder txtReaderDate = new StringBuilder();
                txtReaderDate.Append("SELECT MIN(date_vte) FROM entvte ");
                // Comparing lastmodif against one day before the last run date gives a one-day
                // overlap with the previous run. Each of the three parts returns the earliest
                // business date among non-quarantined headers modified since then.
                txtReaderDate.AppendFormat("WHERE lastmodif >= '{0}' AND quarantaine = 0 ", StringSQL.FormatSQLDateTime(FirstDate.AddDays(-1.0)));
                txtReaderDate.Append("UNION ");
                txtReaderDate.Append("SELECT MIN(date_ent) FROM entmvt ");
                txtReaderDate.AppendFormat("WHERE lastmodif >= '{0}' AND quarantaine = 0 ", StringSQL.FormatSQLDateTime(FirstDate.AddDays(-1.0)));
                txtReaderDate.Append("UNION ");
                txtReaderDate.Append("SELECT MIN(date_ent) FROM enttra ");
                txtReaderDate.AppendFormat("WHERE lastmodif >= '{0}' AND quarantaine = 0 ", StringSQL.FormatSQLDateTime(FirstDate.AddDays(-1.0)));

                // readcDate_DatasTraitment reduces the three MIN values to a single earliest date,
                // skipping nulls, and yields DateTime.MaxValue when all are null.
                SQLDirectReader Reader_readcDate = new SQLDirectReader(SqlConnection, txtReaderDate.ToString());
                Reader_readcDate.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readcDate_DatasTraitment);
                Reader_readcDate.Execute(CronTraitment);

                DateTime lastDate = (DateTime)Reader_readcDate.ContextReturnData;
                if (lastDate == DateTime.MaxValue) // Aucune saisie, inutile de lancer le recalcul
                    return; // Il n'y a aucune saisie postérieur à notre date

                #region X3 : historique permanent
                // Stays empty unless HPermanent is on, so the per-model columns and grouping are
                // added to each query only in that mode.
                string ChampsModeleAS = "";
                // Adds two columns after the fixed ones: the model number (or null, see No_Saison)
                // and the smallest code_modele in the group. The readers fetch them by position,
                // as columns 10 and 11 in the stock query and 13 and 14 in the calculation query.
                string fsaison = String.Format(", (CASE WHEN c.no_saison = {0} THEN m.no_modele ELSE null END) AS fsaison, Min(m.code_modele)", No_Saison);
                if (_Configuration.HPermanent)
                {
                    ChampsModeleAS = fsaison;
                }


                // Current stock quantity, value at average purchase price and value at sale price,
                // per group; the sale price comes from the default pricing list through the LEFT
                // JOIN, so articles without a price there add null to the third sum.
                StringBuilder txtReaderStock = new StringBuilder();
                txtReaderStock.Append("SELECT SUM(a.stock), SUM(a.stock * a.pamp), SUM(a.stock * pt.pv), m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, a.no_magasin");
                if (_Configuration.HPermanent)
                {
                    txtReaderStock.Append(ChampsModeleAS);
                }
                txtReaderStock.Append(" FROM article AS a ");
                txtReaderStock.Append("LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) ");
                txtReaderStock.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
                // Single quotes in the configured pricing code are doubled so the value stays
                // inside its SQL string literal.
                txtReaderStock.AppendFormat("LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", Convert.ToString((object)this.Environment.UserParams.Comportement.TarificationDefaut).Replace("'", "''"));
                txtReaderStock.Append("GROUP BY m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, a.no_magasin");
                if (_Configuration.HPermanent)
                {
                    txtReaderStock.Append(", fsaison");
                }
                
                SQLDirectReader Reader_readStock = new SQLDirectReader(SqlConnection, txtReaderStock.ToString());
                Reader_readStock.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readStock_DatasTraitment);
                Reader_readStock.Execute(CronTraitment);

                // Read once, before the period loop; the same CStock objects are carried through
                // every period, so any change made to them by DecStock in a later step carries
                // over into the earlier periods.
                Dictionary<string, CStock> Stock = (Dictionary<string, CStock>)Reader_readStock.ContextReturnData;

                // Starts at the current time and moves backward; each pass of the loop below
                // derives the period bounds d to d2 and the reference date refDate from it.
                DateTime dateCursor = DateTime.Now;
                DateTime d = DateTime.MinValue;
                DateTime d2 = DateTime.MinValue;
                DateTime refDate = DateTime.MinValue;

                // Shared by all periods and flushed whenever it holds more than 30 instructions,
                // so one batch can mix instructions from consecutive periods.
                Instructions InstructionsList = new Instructions();
                // Repeats while the period start d is still after lastDate, so the oldest period
                // processed is the one containing lastDate; the body always runs at least once.
                do
                {
                    switch (_Configuration.TypeDeRecolte)
                    {
                        // Day mode: d, d2 and refDate all equal the cursor, which then steps back
                        // one day.
                        case TypeDeRecolte.Jour:
                            {
                                DateTime d3 = dateCursor;
                                refDate = (d3);
                                d2 = (d3);
                                d = (d3);
                                dateCursor = dateCursor.AddDays(-1.0);
                                break;
                            }
                        // Month mode: with the cursor on the 20th, d is the 1st, d2 is the last
                        // day of that month (the 1st of the next month minus one day), refDate is
                        // the 15th, and the next cursor is the 15th of the previous month, so
                        // month lengths never make it skip a month.
                        case TypeDeRecolte.Mois:
                            {
                                d = new DateTime(dateCursor.Year, dateCursor.Month, 1);
                                refDate = new DateTime(dateCursor.Year, dateCursor.Month, 15);

                                DateTime d4 = dateCursor.AddMonths(1);
                                d2 = new DateTime(d4.Year, d4.Month, 1);
                                d2 = d2.AddDays(-1.0);

                                dateCursor = refDate.AddMonths(-1);
                                break;
                            }
                        // Week mode uses DayOfWeek, where Sunday is 0: with the cursor on a
                        // Wednesday (3), d is three days earlier (Sunday), d2 three days later
                        // (Saturday), and refDate is the Tuesday, d plus two days.
                        case TypeDeRecolte.Semaine:
                            {
                                d = (dateCursor.AddDays((-((double)dateCursor.DayOfWeek))));
                                d2 = (dateCursor.AddDays((6.0 - ((double)dateCursor.DayOfWeek))));
                                refDate = (d.AddDays(2.0));
                                dateCursor = dateCursor.AddDays(-7.0);
                                break;
                            }
                    }

                    #region Lecture historique
                    // Loads every history row dated within d to d2, not only those at refDate, so
                    // rows on other dates in the period can be quarantined further down.
                    StringBuilder txtReaderHi = new StringBuilder();
                    txtReaderHi.Append("SELECT h.no_historique, h.no_modele, h.no_categorie1, h.no_categorie2, h.no_categorie3, h.no_categorie4, h.no_sous_famille, h.no_marque, h.no_magasin, h.date, h.code_modele, h.qt_vte, h.qt_vts, h.qt_liv, h.qt_st, h.v_pa, h.v_pv_t, h.v_pv_r, h.r_pa, h.r_pv, h.s_pa, h.s_pv, h.quarantaine ");
                    txtReaderHi.Append("FROM historique AS h ");
                    txtReaderHi.Append("WHERE h.date >= '{0}' AND h.date <= '{1}'");

                    SQLDirectReader Reader_readhistorique = new SQLDirectReader(SqlConnection, string.Format(txtReaderHi.ToString(), StringSQL.FormatSQLDate(d), StringSQL.FormatSQLDate(d2)));
                    Reader_readhistorique.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readhistorique_DatasTraitment);
                    Reader_readhistorique.Execute(CronTraitment);

                    // Keyed by CHistorique.Cle(); the calculation handler and the stock pass below
                    // look up and add entries in this same dictionary.
                    Dictionary<string, CHistorique> Historique = (Dictionary<string, CHistorique>)Reader_readhistorique.ContextReturnData;
                    #endregion

                    #region Calculer vente pos
                    // Four grouped queries joined by UNION; the first column tags the source ('0'
                    // sales, '1' movements, '2' and '3' transfers) and the grouping keys stay at
                    // positions 6 to 12 in each part, as readCalhistorique_DatasTraitment expects.
                    StringBuilder txtReaderCal = new StringBuilder();
                    // Sales columns after the tag: quantity, cost at average purchase price, net
                    // amount (pvt minus remise), quantity of lines with statutvte above zero, and
                    // quantity times pv.
                    txtReaderCal.Append("SELECT '0', SUM(d.qt_vte), SUM(d.pamp * d.qt_vte),  SUM(d.pvt - d.remise), SUM(CASE WHEN d.statutvte > 0 THEN d.qt_vte ELSE 0 END), SUM(d.qt_vte * d.pv), m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, e.no_magasin");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(ChampsModeleAS);
					}
					txtReaderCal.Append(" FROM detvte AS d ");
                    txtReaderCal.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
                    txtReaderCal.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
                    txtReaderCal.Append("LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) ");
                    txtReaderCal.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
                    // Only non-quarantined sale lines and headers with maj = 2 and a known critmod
                    // are counted.
                    txtReaderCal.Append("WHERE d.no_critmod IS NOT null AND d.quarantaine = 0 AND e.quarantaine = 0 AND d.maj = 2 ");
                    txtReaderCal.Append("AND d.date_vte >= '{0}' AND d.date_vte <= '{1}' ");
                    txtReaderCal.Append("GROUP BY m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, e.no_magasin");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(", fsaison");
					}

                    txtReaderCal.Append(" UNION ");
                    txtReaderCal.Append("SELECT '1', SUM(d.qt_liv), SUM(d.qt_liv * d.pa),  SUM(d.qt_liv * d.pv), 0, 0, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, e.no_magasin");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(ChampsModeleAS);
					}
					 
					txtReaderCal.Append(" FROM detmvt AS d ");
                    txtReaderCal.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
                    txtReaderCal.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
                    txtReaderCal.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
                    txtReaderCal.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
					// Movement lines are kept only when flag_type is 255 or lower.
					txtReaderCal.AppendFormat("WHERE d.flag_type <= {0} AND e.quarantaine = 0 ", 255);
					txtReaderCal.Append("AND e.date_ent >= '{0}' AND e.date_ent <= '{1}' ");
                    txtReaderCal.Append("GROUP BY m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, e.no_magasin");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(", fsaison");
					}

					txtReaderCal.Append(" UNION ");
                    // Transfer quantities grouped by l.no_magasind; the handler subtracts these
                    // from that store's receipts.
                    txtReaderCal.Append("SELECT '2', SUM(d.qt_t), SUM(d.qt_t * d.pad), SUM(d.qt_t * d.pvd), 0, 0, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, l.no_magasind");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(ChampsModeleAS);
					}
					
					txtReaderCal.Append(" FROM dettra AS d ");
                    txtReaderCal.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
                    txtReaderCal.Append("LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) ");
                    txtReaderCal.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
                    txtReaderCal.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
                    txtReaderCal.Append("WHERE e.date_ent >= '{0}' AND e.date_ent <= '{1}' AND e.quarantaine = 0 ");
                    txtReaderCal.Append("GROUP BY m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, l.no_magasind");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(", fsaison");
					}

					txtReaderCal.Append(" UNION ");
                    // The same dettra rows again, grouped by l.no_magasinc this time; the handler
                    // adds these, so each transfer is counted once with each sign.
                    txtReaderCal.Append("SELECT '3', SUM(d.qt_t), SUM(d.qt_t * d.pac), SUM(d.qt_t * d.pvc), 0, 0, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, l.no_magasinc");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(ChampsModeleAS);
					}
					
					txtReaderCal.Append(" FROM dettra AS d ");
                    txtReaderCal.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
                    txtReaderCal.Append("LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) ");
                    txtReaderCal.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
                    txtReaderCal.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
                    txtReaderCal.Append("WHERE e.date_ent >= '{0}' AND e.date_ent <= '{1}' AND e.quarantaine = 0 ");
                    txtReaderCal.Append("GROUP BY m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_marque, l.no_magasinc");
					if (_Configuration.HPermanent)
					{
						txtReaderCal.Append(", fsaison");
					}
					#endregion
					// Every part of the UNION uses the same {0} and {1} placeholders, so this
					// single Format call fills all eight with the period bounds.
					SQLDirectReader Reader_readCalhistorique = new SQLDirectReader(SqlConnection, string.Format(txtReaderCal.ToString(),
					   StringSQL.FormatSQLDate(d), StringSQL.FormatSQLDate(d2)));
                    Reader_readCalhistorique.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readCalhistorique_DatasTraitment);
                    // Historique and refDate are passed as context; the handler merges totals into
                    // that dictionary in place instead of returning a new one, so Historique
                    // already holds the results when Execute returns.
                    Reader_readCalhistorique.Execute(CronTraitment, new object[] { Historique, refDate });
                    #endregion

                    #region Ajout article au "camion"
                    // Adds a row at refDate for every stock group that has nonzero stock but no
                    // history or activity entry for that date, so stock is still recorded for
                    // periods without movement.
                    foreach (KeyValuePair<string, CStock> KvpStock in Stock)
                    {
                        // The key is the stock key followed by refDate in short date format; it
                        // has to match the format CHistorique.Cle() produces, or this check would
                        // never find the existing entries.
                        string Cle = string.Format("{0}-{1:d}", KvpStock.Key, refDate);
                        if (KvpStock.Value.Stock != 0 && !Historique.ContainsKey(Cle))
                        {
                            CHistorique H = new CHistorique();
                            H.Code_Modele = KvpStock.Value.Code_Modele;
                            H.No_Categorie1 = KvpStock.Value.No_Categorie1;
                            H.No_Categorie2 = KvpStock.Value.No_Categorie2;
                            H.No_Categorie3 = KvpStock.Value.No_Categorie3;
                            H.No_Categorie4 = KvpStock.Value.No_Categorie4;
                            H.No_Magasin = KvpStock.Value.No_Magasin;
                            H.No_Marque = KvpStock.Value.No_Marque;
                            H.No_Modele = KvpStock.Value.No_Modele;
                            H.No_Sous_famille = KvpStock.Value.No_Sous_famille;
                            // Marked quarantined and modified so the write condition below picks
                            // it up; the written row still gets quarantaine 0.
                            H.Quarantaine = 1;
                            H.Modif = true;
                            H.Date = refDate.Date;
                            Historique.Add(Cle, H);
                        }
                    }
                    #endregion

                    #region Replication
                    foreach (KeyValuePair<string, CHistorique> KvpHi in Historique)
                    {
                        // Receipt totals are replaced by the amounts accumulated in the Tmp_
                        // fields during this period's calculation query.
                        KvpHi.Value.Reception = KvpHi.Value.Tmp_Reception;
                        KvpHi.Value.ReceptionPa = KvpHi.Value.Tmp_ReceptionPa;
                        KvpHi.Value.ReceptionPv = KvpHi.Value.Tmp_ReceptionPv;

                        // Each history row looks up its stock group with CleStock(); DecStock gets
                        // the stock quantity and values by reference, so it can change the shared
                        // CStock totals.
                        String cleStock = KvpHi.Value.CleStock();
                        if (Stock.ContainsKey(cleStock))
                        {
                            CStock s = Stock[cleStock];
                            KvpHi.Value.DecStock(ref s.Stock, ref s.Pa, ref s.Pv);
                        }

                        // A row is written when it was changed, is new (no number yet) or is
                        // quarantined, and only when it sits exactly on refDate.
                        if (KvpHi.Value.Modif == true || KvpHi.Value.No_Historique == "" || KvpHi.Value.Quarantaine == 1)
                        {
                            if (KvpHi.Value.Date.Date == refDate.Date)
                            {

                                // Empty grouping fields are stored as the %nil% marker.
                                _ModifieNull(ref KvpHi.Value.No_Categorie1);
                                _ModifieNull(ref KvpHi.Value.No_Categorie2);
                                _ModifieNull(ref KvpHi.Value.No_Categorie3);
                                _ModifieNull(ref KvpHi.Value.No_Categorie4);
                                _ModifieNull(ref KvpHi.Value.No_Magasin);
                                _ModifieNull(ref KvpHi.Value.No_Marque);
                                _ModifieNull(ref KvpHi.Value.No_Sous_famille);

                                // An empty model number sets both the model number and its code to
                                // %nil%, so the code follows the number.
                                if (KvpHi.Value.No_Modele == "")
                                {
                                    KvpHi.Value.No_Modele = "%nil%";
                                    KvpHi.Value.Code_Modele = "%nil%";
                                }

                                // synchro
                                Instruction Requete = null;
                                Fields Champs = new Fields();
                                Champs.Add(new Field("no_categorie1", KvpHi.Value.No_Categorie1));
                                Champs.Add(new Field("no_categorie2", KvpHi.Value.No_Categorie2));
                                Champs.Add(new Field("no_categorie3", KvpHi.Value.No_Categorie3));
                                Champs.Add(new Field("no_categorie4", KvpHi.Value.No_Categorie4));
                                Champs.Add(new Field("no_magasin", KvpHi.Value.No_Magasin));
                                Champs.Add(new Field("no_marque", KvpHi.Value.No_Marque));
                                Champs.Add(new Field("no_sous_famille", KvpHi.Value.No_Sous_famille));
                                Champs.Add(new Field("no_modele", KvpHi.Value.No_Modele));
                                Champs.Add(new Field("code_modele", KvpHi.Value.Code_Modele));
                                Champs.Add(new Field("qt_liv", KvpHi.Value.Reception));
                                Champs.Add(new Field("r_pa", KvpHi.Value.ReceptionPa));
                                Champs.Add(new Field("r_pv", KvpHi.Value.ReceptionPv));
                                Champs.Add(new Field("qt_st", KvpHi.Value.Stock));
                                Champs.Add(new Field("s_pa", KvpHi.Value.StockPa));
                                Champs.Add(new Field("s_pv", KvpHi.Value.StockPv));
                                Champs.Add(new Field("qt_vte", KvpHi.Value.Vente));
                                Champs.Add(new Field("v_pa", KvpHi.Value.VentePa));
                                Champs.Add(new Field("v_pv_r", KvpHi.Value.VentePv));
                                Champs.Add(new Field("v_pv_t", KvpHi.Value.VentePvTheo));
                                Champs.Add(new Field("qt_vts", KvpHi.Value.Solde));
                                Champs.Add(new Field("no_historique", KvpHi.Value.No_Historique));
                                Champs.Add(new Field("date", KvpHi.Value.Date));
                                // Every written row is stored with quarantaine 0, including the
                                // placeholder rows created with Quarantaine 1.
                                Champs.Add(new Field("quarantaine", 0));

                                // An empty No_Historique means the row does not exist yet and is
                                // inserted; otherwise the row with that number is updated.
                                if (KvpHi.Value.No_Historique == "")
                                    Requete = new InstructionInsert("historique", Champs);
                                else
                                    Requete = new InstructionUpdate("historique", Champs, KvpHi.Value.No_Historique);

                                InstructionsList.Add(Requete);
                                // Flushes once the list holds 31 instructions and starts a new
                                // batch.
                                if (InstructionsList.Count > 30)
                                {
                                    SendToReplicateur(CronTraitment, SqlConnection, InstructionsList);
                                    InstructionsList.Clear();
                                }
                            }

                        }
                        // Existing active rows in the period whose date is not refDate are
                        // quarantined. In month mode, for example, any row dated on a day other
                        // than the 15th is disabled, leaving one row per group per month.
                        if (KvpHi.Value.Date.Date != refDate.Date && KvpHi.Value.No_Historique != "" && KvpHi.Value.Quarantaine == 0)
                        {
                            InstructionsList.Add(new InstructionQuarantaine("historique", KvpHi.Value.No_Historique, TypeQuarantaine.Enable));
                            if (InstructionsList.Count > 30)
                            {
                                SendToReplicateur(CronTraitment, SqlConnection, InstructionsList);
                                InstructionsList.Clear();
                            }
                        }
                    }
                    #endregion
                }
                while (lastDate < d);

                // Saves the time taken at the start of the run as the next histodate; it goes into
                // the last batch, so after an exception it is never written and the next run
                // covers the same range again.
                InstInsToUpdate instIsSWriteDate = new InstInsToUpdate("params_base", new Field[] {
                            new Field("params_key", "histodate")
                            , new Field("params_value", StringSQL.FormatSQLDate(InitHisto)) });
                InstructionsList.Add(instIsSWriteDate);

                SendToReplicateur(CronTraitment, SqlConnection, InstructionsList);
            }
            catch (Exception Ex)
            {
                // Any exception ends the run with the full exception text as message; batches
                // already sent by SendToReplicateur are not undone.
                OutArgs.IsError = true;
                OutArgs.Message = Ex.ToString();
            }
        }
        #endregion

        #region Evenements
        /// <summary>
        /// Keeps the smallest non-null date among all rows; DateTime.MaxValue remains when every
        /// row is null or there are no rows, which Run treats as nothing to recalculate.
        /// </summary>
        private void readcDate_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            DateTime LastDate = DateTime.MaxValue;

            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                if (SqlDataResult.DataReader.IsDBNull(0) == false)
                {
                    DateTime tmp = (SqlDataResult.DataReader.GetDateTime(0));
                    if (tmp < LastDate)
                        LastDate = tmp;
                }
            }

            Reader.ContextReturnData = LastDate;
        }

        /// <summary>
        /// Keeps the value of the last row read, parsed from its text form by
        /// StringSQL.FromSQLDateTime; with no rows the result stays DateTime.MinValue.
        /// </summary>
        private void readDate_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            DateTime FirstDate = DateTime.MinValue;

            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                FirstDate = (StringSQL.FromSQLDateTime(Convert.ToString(SqlDataResult.DataReader.GetValue(0))));
            }

            Reader.ContextReturnData = FirstDate;
        }

        /// <summary>
        /// Builds one CStock per result row, keyed by CStock.Cle(); Dictionary.Add throws on a
        /// duplicate key, which ends the run through the catch block in Run.
        /// </summary>
        private void readStock_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, CStock> Entrees = new Dictionary<string, CStock>();

            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();

                CStock s = new CStock();

                // Read with the typed getters without a null check, so the three sums must not be
                // null here.
                s.Stock = SqlDataResult.DataReader.GetInt32(0);
                s.Pa = SqlDataResult.DataReader.GetDecimal(1);
                s.Pv = SqlDataResult.DataReader.GetDecimal(2);
                s.No_Categorie1 = Convert.ToString(SqlDataResult.DataReader.GetValue(3));
                s.No_Categorie2 = Convert.ToString(SqlDataResult.DataReader.GetValue(4));
                s.No_Categorie3 = Convert.ToString(SqlDataResult.DataReader.GetValue(5));
                s.No_Categorie4 = Convert.ToString(SqlDataResult.DataReader.GetValue(6));
                s.No_Sous_famille = Convert.ToString(SqlDataResult.DataReader.GetValue(7));
                s.No_Marque = Convert.ToString(SqlDataResult.DataReader.GetValue(8));
                s.No_Magasin = Convert.ToString(SqlDataResult.DataReader.GetValue(9));

                // The model columns exist only when HPermanent added them; a null model leaves
                // No_Modele and Code_Modele unset on the CStock.
                if (_Configuration.HPermanent)
                {
                    if (!SqlDataResult.DataReader.IsDBNull(10))
                    {
                        s.No_Modele = Convert.ToString(SqlDataResult.DataReader.GetValue(10));
                        s.Code_Modele = Convert.ToString(SqlDataResult.DataReader.GetValue(11));
                    }
                }

                String cle = s.Cle();
                Entrees.Add(cle, s);
            }

            Reader.ContextReturnData = Entrees;
        }

        /// <summary>
        /// Loads existing history rows keyed by CHistorique.Cle(); the grouping columns may be null
        /// and are then left unset, while the date, quantities, amounts and quarantaine flag are
        /// read without null checks.
        /// </summary>
        void readhistorique_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, CHistorique> Entrees = new Dictionary<string, CHistorique>();

            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                CHistorique el = new CHistorique();
                el.No_Historique = Convert.ToString(SqlDataResult.DataReader.GetValue(0));
                if (!SqlDataResult.DataReader.IsDBNull(1))
                    el.No_Modele = Convert.ToString(SqlDataResult.DataReader.GetValue(1));
                if (!SqlDataResult.DataReader.IsDBNull(2))
                    el.No_Categorie1 = Convert.ToString(SqlDataResult.DataReader.GetValue(2));
                if (!SqlDataResult.DataReader.IsDBNull(3))
                    el.No_Categorie2 = Convert.ToString(SqlDataResult.DataReader.GetValue(3));
                if (!SqlDataResult.DataReader.IsDBNull(4))
                    el.No_Categorie3 = Convert.ToString(SqlDataResult.DataReader.GetValue(4));
                if (!SqlDataResult.DataReader.IsDBNull(5))
                    el.No_Categorie4 = Convert.ToString(SqlDataResult.DataReader.GetValue(5));
                if (!SqlDataResult.DataReader.IsDBNull(6))
                    el.No_Sous_famille = Convert.ToString(SqlDataResult.DataReader.GetValue(6));
                if (!SqlDataResult.DataReader.IsDBNull(7))
                    el.No_Marque = Convert.ToString(SqlDataResult.DataReader.GetValue(7));
                if (!SqlDataResult.DataReader.IsDBNull(8))
                    el.No_Magasin = Convert.ToString(SqlDataResult.DataReader.GetValue(8));
                
                el.Date = SqlDataResult.DataReader.GetDateTime(9);
                
                if (!SqlDataResult.DataReader.IsDBNull(10))
                    el.Code_Modele = Convert.ToString(SqlDataResult.DataReader.GetValue(10));

                el.Vente = SqlDataResult.DataReader.GetInt32(11);
                el.Solde = SqlDataResult.DataReader.GetInt32(12);
                el.Reception = SqlDataResult.DataReader.GetInt32(13);
                el.Stock = SqlDataResult.DataReader.GetInt32(14);

                el.VentePa = SqlDataResult.DataReader.GetDecimal(15);
                el.VentePvTheo = SqlDataResult.DataReader.GetDecimal(16);
                el.VentePv = SqlDataResult.DataReader.GetDecimal(17);
                el.ReceptionPa = SqlDataResult.DataReader.GetDecimal(18);
                el.ReceptionPv = SqlDataResult.DataReader.GetDecimal(19);
                el.StockPa = SqlDataResult.DataReader.GetDecimal(20);
                el.StockPv = SqlDataResult.DataReader.GetDecimal(21);

                el.Quarantaine = SqlDataResult.DataReader.GetInt32(22);

                // Rows loaded from the table start unmodified, so only rows whose Modif flag is
                // set again later, new rows or quarantined rows get written back.
                el.Modif = false;
                Entrees.Add(el.Cle(), el);
            }

            Reader.ContextReturnData = Entrees;
        }

        /// <summary>
        /// Merges each calculated row into the Historique dictionary passed in ContextDatas; it
        /// sets no ContextReturnData.
        /// </summary>
        private void readCalhistorique_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, CHistorique> Entrees = (Dictionary<string, CHistorique>)((object[])Reader.ContextDatas)[0];
            DateTime Refdate = (DateTime)((object[])Reader.ContextDatas)[1];

            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                string Type = Convert.ToString(SqlDataResult.DataReader.GetValue(0));

                CHistorique el = new CHistorique();

                // Grouping keys are read from positions 6 to 12, the same in all four parts of the
                // UNION.
                el.No_Categorie1 = Convert.ToString(SqlDataResult.DataReader.GetValue(6));
                el.No_Categorie2 = Convert.ToString(SqlDataResult.DataReader.GetValue(7));
                el.No_Categorie3 = Convert.ToString(SqlDataResult.DataReader.GetValue(8));
                el.No_Categorie4 = Convert.ToString(SqlDataResult.DataReader.GetValue(9));
                el.No_Sous_famille = Convert.ToString(SqlDataResult.DataReader.GetValue(10));
                el.No_Marque = Convert.ToString(SqlDataResult.DataReader.GetValue(11));
                el.No_Magasin = Convert.ToString(SqlDataResult.DataReader.GetValue(12));

                if (_Configuration.HPermanent)
                {
                    if (!SqlDataResult.DataReader.IsDBNull(13))
                    {
                        el.No_Modele = Convert.ToString(SqlDataResult.DataReader.GetValue(13));
                        el.Code_Modele = Convert.ToString(SqlDataResult.DataReader.GetValue(14));
                    }
                }

                // Every calculated row is dated at the period's refDate, so its key matches the
                // refDate entries built elsewhere in Run.
                el.Date = Refdate;

                var cle = el.Cle();
                // When an entry with this key exists, the totals go into that existing object and
                // the freshly built one is dropped.
                if (Entrees.ContainsKey(cle))
                {
                    el = Entrees[cle];
                }
                else
                {
                    Entrees.Add(cle, el);
                }

                switch (Type)
                {
                    // Sales values are assigned rather than added, so each key takes the values
                    // from its single sales row.
                    case "0":
                        el.Vente = SqlDataResult.DataReader.GetInt32(1);
                        el.VentePa = SqlDataResult.DataReader.GetDecimal(2);
                        el.VentePv = SqlDataResult.DataReader.GetDecimal(3);
                        el.Solde = SqlDataResult.DataReader.GetInt32(4);
                        el.VentePvTheo = SqlDataResult.DataReader.GetDecimal(5);
                        break;

                    case "1":
                    case "3":
                        // Movements (tag 1) and transfers counted against no_magasinc (tag 3) add
                        // to the temporary receipt totals.
                        el.Tmp_Reception += SqlDataResult.DataReader.GetInt32(1);
                        el.Tmp_ReceptionPa += SqlDataResult.DataReader.GetDecimal(2);
                        el.Tmp_ReceptionPv += SqlDataResult.DataReader.GetDecimal(3);
                        break;

                    // Transfers counted against no_magasind (tag 2) are subtracted from the same
                    // totals. For example, 5 units moved between two stores give the no_magasind
                    // store -5 and the no_magasinc store +5.
                    case "2":
                        el.Tmp_Reception -= SqlDataResult.DataReader.GetInt32(1);
                        el.Tmp_ReceptionPa -= SqlDataResult.DataReader.GetDecimal(2);
                        el.Tmp_ReceptionPv -= SqlDataResult.DataReader.GetDecimal(3);
                        break;
                }
            }
        }
        #endregion

        #region Réplication
        /// <summary>
        /// Wraps the whole batch in one high-priority Operation and runs it through
        /// TraitementOperation with the job's Environment and the same connection; the caller
        /// clears its list afterwards.
        /// </summary>
        public NoReturns SendToReplicateur(ProgressTraitment Source, System.Data.IDbConnection SqlConnection, Instructions Instructions)
        {
            Operation Op = new Operation();
            Op.Instructions.Add(Instructions);
            Op.Priority = RepCommon.Constantes.RepPriorities.High;
            NoReturns r = Op.TraitementOperation(Source, this.Environment, SqlConnection);
            return r;
        }
        #endregion
        #region Méthodes
        /// <summary>
        /// Replaces an empty string with the %nil% marker used in written history rows; any other
        /// value is left as it is.
        /// </summary>
        private void _ModifieNull(ref string chaine)
        {
            if (chaine == "")
            {
                chaine = "%nil%";
            }
        }
        #endregion
    }

}
