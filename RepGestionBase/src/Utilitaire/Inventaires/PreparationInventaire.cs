/*
 * Prepares a stock inventory. It computes, for each store selected by the inventory's filter, the
 * most probable quantity and average cost of every article at the inventory date, and hands the
 * result to subscribers of WriteInstructions as batched instructions. Preparation is the entry
 * point and runs in a fixed order. It makes the inventory name unique, resolves the single
 * currency, saves the inventory record in the Opening state, then rebuilds per-store article
 * quantities. It then replaces the inventory's list of declension numbers and finally marks the
 * inventory Open. Every write goes through the WriteInstructions event, which must have a
 * subscriber before Preparation is called. All steps share one pooled connection, which is
 * released at the end whether the run succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml.Serialization;
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using RepGestionBase;
using RepCommon;
using Filters;
using LoadResources;
using System.Runtime.CompilerServices;

namespace RepGestionBase.Utilitaire.Inventaires
{
    /// <summary>
    /// Classe permettant la gestion de la prépa d'un inventaire
    /// </summary>
    public class PreparationInventaire
    {
        /// <summary>
        /// Batch threshold for the instruction lists sent to WriteInstructions; a batch is flushed
        /// once its count exceeds this value, so full batches hold 1001 items.
        /// </summary>
        internal const int NbArticlesOnJob = 1000;
        /// <summary>
        /// Supplies the user parameters used for the session filter and for the negative-stock
        /// setting.
        /// </summary>
        private RepEnvironment _Environment;
        /// <summary>
        /// Représente l'inventaire sur lequel portent les préparations
        /// </summary>
        public readonly Inventaire Inventaire;

        /// <summary>
        /// Signature of the handler that receives each batch of instructions; the handler is
        /// expected to persist them and, for inserts, to fill NoReturns.
        /// </summary>
        public delegate void WriteInstructionsEventHandler(PreparationInventaire Preparation, WriteInstructionsEventArgs Args);
        /// <summary>
        /// Evenement permettant la récupération des instructions prêtes à être enregistrés
        /// </summary>
        public event WriteInstructionsEventHandler WriteInstructions;

        /// <summary>
        /// Carries one write request to the WriteInstructions handler and brings back the numbers
        /// the handler assigns in NoReturns.
        /// </summary>
        public class WriteInstructionsEventArgs
        {
            /// <summary>
            /// Connexion avec le serveur Sql à utiliser
            /// </summary>
            public readonly IDbConnection SqlConnection;
            /// <summary>
            /// Traitement courant
            /// </summary>
            public readonly ProgressTraitment WriteTraitment;
            /// <summary>
            /// Nom due magasin courant
            /// </summary>
            public string NoMagasin;
            /// <summary>
            /// Indique si les instructions doivent être envoyées en privé
            /// </summary>
            public bool Private;
            /// <summary>
            /// Les instructions qui doivent être enregistrés
            /// </summary>
            public Instructions InstructionsToWrite;
            /// <summary>
            /// Les numéros renvoyés par le dernier enregistrement des instructions;
            /// </summary>
            public NoReturns NoReturns;

            /// <summary>
            /// Constructeur principal
            /// </summary>
            /// <param name="WriteTraitment">Traitemen en cours</param>
            /// <param name="InstructionToWrite">Les instructions à enregistrer</param>
            /// <param name="SqlConnection">Connexion avec le serveur ayant servi à récupérer les données contenu dans les instructions</param>
            internal WriteInstructionsEventArgs( ProgressTraitment WriteTraitment, IDbConnection SqlConnection, 
                Instructions InstructionToWrite, bool Private )
            {
                this.WriteTraitment = WriteTraitment;
                this.SqlConnection = SqlConnection;
                this.InstructionsToWrite = InstructionToWrite;
                this.Private = Private;
            }

            /// <summary>
            /// Constructeur principal
            /// </summary>
            /// <param name="WriteTraitment">Traitemen en cours</param>
            /// <param name="InstructionToWrite">L'instruction à enregistrer</param>
            /// <param name="SqlConnection">Connexion avec le serveur ayant servi à récupérer les données contenu dans l'instruction</param>
            internal WriteInstructionsEventArgs( ProgressTraitment WriteTraitment, IDbConnection SqlConnection, 
                Instruction InstructionToWrite, string NoMagasin, bool Private )
            {
                this.WriteTraitment = WriteTraitment;
                this.SqlConnection = SqlConnection;
                // Wraps the single instruction in a collection so handlers always read
                // InstructionsToWrite the same way; unlike the other constructor, this one also
                // records the store number.
                Instructions instr = new Instructions();
                instr.Add(InstructionToWrite);
                this.InstructionsToWrite = instr;
                this.NoMagasin = NoMagasin;
                this.Private = Private;
            }
        }

        /// <summary>
        /// Builds an update of the Invent row's State column, storing the enum's integer value as a
        /// string, e.g. the state numbered 1 becomes "1".
        /// </summary>
        private InstructionUpdate InventChangeState(InventaireStates NewState, string No_Invent)
        {
            return new InstructionUpdate("Invent", new Field[] { new Field("State", Convert.ToString(Convert.ToInt32(NewState))) }, No_Invent);
        }

        /// <summary>
        /// Running totals for one article: quantity, total stock value, and the average cost read
        /// from the article row as a fallback.
        /// </summary>
        private class InventData
        {
            public int QSR = 0;
            public decimal PAMPStart = 0;
            public decimal ValeurStock = 0;
            /// <summary>
            /// Average cost derived from the totals; for example, QSR 10 and ValeurStock 45 gives
            /// 4.5, while QSR 0 returns PAMPStart and avoids a division by zero.
            /// </summary>
            public decimal PAMP
            {
                get
                {
                    if (QSR == 0)
                        return PAMPStart;
                    else
                        return ValeurStock / QSR;
                }
            }
            public string NoInventData = "";
        }

        /// <summary>
        /// Per-store working set. OldDatas holds articles already recorded for this inventory, and
        /// Datas holds articles found in current stock or in flows after the inventory date.
        /// </summary>
        private class PrepaData
        {
            public Dictionary<string, InventData> OldDatas = new Dictionary<string, PreparationInventaire.InventData>();
            public Dictionary<string, InventData> Datas = new Dictionary<string, PreparationInventaire.InventData>();
        }

        /// <summary>
        /// Session filter XML passed to the user filter component together with the inventory's own
        /// filter.
        /// </summary>
        private string _XMLSessionFilters = "";
        /// <summary>
        /// Used as a set of declension numbers met while reading articles; the bool value is always
        /// true. Preparation resets it and fills it across all stores before saving it.
        /// </summary>
        public Dictionary<string, bool> NoCritmod = new Dictionary<string, bool>();

        /// <summary>
        /// Constructeur principal permettant de créer un objet préparation
        /// </summary>
        /// <param name="Inventaire">Inventaire</param>
        /// <param name="Environment">Environnement interne</param>
        public PreparationInventaire(Inventaire Inventaire, RepEnvironment Environment, string XMLSessionFilters)
        {
            this._Environment = Environment;
            this.Inventaire = Inventaire;
            this._XMLSessionFilters = XMLSessionFilters;
        }

        /// <summary>
        /// Permet le remplissage des étapes du traitement
        /// </summary>
        /// <param name="preparationInventaireTraitment">Traitement en cours</param>
        public void FillSteps(ProgressTraitment preparationInventaireTraitment)
        {
            // Declares four steps; their order must match the step indices 0 to 3 that Preparation
            // passes to ChangeToStep.
            preparationInventaireTraitment.Title = LoadResources.LoadPack.Translate("Préparation de l'inventaire");
            preparationInventaireTraitment.Stats.ClearSteps();
            preparationInventaireTraitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Modification de l'inventaire"),
                LoadResources.LoadPack.Translate("Le programme stocke les modifications apportées à votre inventaire, cette opération est généralement rapide..."),  false));
            preparationInventaireTraitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Analyse des données d'inventaire"),
                LoadResources.LoadPack.StringFormat("Le programme recalcule votre stock le plus probable à la date du {0} afin de pouvoir déclencher la préparation d'inventaire...",
                this.Inventaire.Date.ToLongDateString()),  true));
            preparationInventaireTraitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Préparation d'inventaire"),
                LoadResources.LoadPack.Translate("Le programme effectue votre préparation d'inventaire, cette opération peut être plus ou moins longue suivant le nombre de pièces en stock..."),  true));
            preparationInventaireTraitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Collecte des déclinaisons"),
                LoadResources.LoadPack.Translate("Le programme calcule une liste détaillée des déclinaisons concernées par cet inventaire afin de pouvoir les afficher et les retrouver plus vite..."),  true));
        }

        /// <summary>
        /// Row handler for the per-store invarticle query. It reads column 0 as the article number
        /// and column 1 as the invarticle number, and records each article in the PrepaData passed
        /// through ContextData.
        /// </summary>
        private void sqlKeepQtyReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            PrepaData Data = (PrepaData)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                InventData NewData;
                string No_Article = SqlDataResult.DataReader.GetString(0);
                // An article seen twice reuses its entry, so duplicate rows only overwrite
                // NoInventData.
                if (Data.OldDatas.ContainsKey(No_Article))
                    NewData = Data.OldDatas[No_Article];
                else
                {
                    NewData = new InventData();
                    Data.OldDatas.Add(No_Article, NewData);
                }
                NewData.NoInventData = SqlDataResult.DataReader.GetString(1);
            }
        }

        /// <summary>
        /// Records the last preparation time and the given percentage on the Invent row. It does
        /// nothing unless SaveToDisk is true and the inventory already has a number.
        /// </summary>
        private void BroadcastProgress(ProgressTraitment PreparationTraitment, IDbConnection SqlConnection, int PercentFinal, bool SaveToDisk)
        {
            if (SaveToDisk && this.Inventaire.NoInvent != "")
            {
                // Any failure while writing progress is swallowed, so a progress update can never
                // stop the preparation.
                try
                {
                    this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, new InstructionUpdate("Invent",
                        new Field[] {
                        new Field("date_derniere_prepa", StringSQL.FormatSQLDateTime(DateTime.Now)),
                        new Field("percentprepa", PercentFinal) }, this.Inventaire.NoInvent),
                        null, this.Inventaire.Private));
                }
                catch { }
            }
        }

        /// <summary>
        /// Throttled progress reporter. It only persists when the percentage has changed since the
        /// last call. When only the 2-second timer has elapsed, it passes SaveToDisk false, which
        /// makes the write overload do nothing and merely restarts the timer.
        /// </summary>
        private void BroadcastProgress(ProgressTraitment PreparationTraitment, IDbConnection SqlConnection, ref DateTime DateTimeProgress, ref int PercentProgress)
        {
            TimeSpan TS = DateTime.Now - DateTimeProgress;
            if (PercentProgress != PreparationTraitment.Stats.PercentMade || TS.TotalSeconds > 2)
            {
                DateTimeProgress = DateTime.Now;
                // Because PercentProgress starts at -1 in Preparation, the first call always
                // differs from the current percentage and therefore always writes.
                this.BroadcastProgress(PreparationTraitment, SqlConnection, PreparationTraitment.Stats.PercentMade, !(PercentProgress == PreparationTraitment.Stats.PercentMade));
                if (PercentProgress != PreparationTraitment.Stats.PercentMade)
                    PercentProgress = PreparationTraitment.Stats.PercentMade;
            }
        }

        /// <summary>
        /// Traitement de préparation de l'inventaire
        /// </summary>
        /// <param name="PreparationTraitment">Traitement en cours</param>
        /// <param name="SqlPool">Pool de connexions à utiliser</param>
        public void Preparation(ProgressTraitment PreparationTraitment, ISqlConnectionsPool SqlPool)
        {
            // Every stage writes through this event, so the method refuses to start without a
            // subscriber.
            if (this.WriteInstructions == null)
                throw new ArgumentException("L'évènement WriteInstructions n'a pas été complété !", "WriteInstructions");
            int PercentProgress = -1;
            DateTime DateTimeProgress = DateTime.Now;
            // One connection is taken for the whole run; it is handed back in the finally block.
            IDbConnection SqlConnection = SqlPool.GetConnection(PreparationTraitment);
            try
            {
                int nbMagToDo = 0;
                List<string> noMagsToDo = new List<string>();
                bool IsOk = false;
                int Nbr = 1;
                string Name = this.Inventaire.Name.Trim();
                // Finds a free name. If another inventory already uses the lower-cased name, "
                // (2)", " (3)" and so on are appended to the trimmed base name until the lookup
                // finds nothing or finds this same inventory. For example, "Stock" taken gives
                // "Stock (2)".
                while (!IsOk)
                {
                    SQLDirectReader sqlNoInvertTest = new SQLDirectReader(SqlConnection, "SELECT no_invent FROM invent WHERE libelle = '" + StringSQL.AddSlash(Name.ToLower()) + "'");
                    sqlNoInvertTest.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
                    sqlNoInvertTest.ContextReturnData = null;
                    sqlNoInvertTest.Execute(PreparationTraitment);
                    // A null, "0" or empty scalar counts as no match, so the current name is kept.
                    if (sqlNoInvertTest.ContextReturnData != null && Convert.ToString(sqlNoInvertTest.ContextReturnData) != "0" && Convert.ToString(sqlNoInvertTest.ContextReturnData) != "")
                    {
                        if (this.Inventaire.NoInvent == "" || this.Inventaire.NoInvent != Convert.ToString(sqlNoInvertTest.ContextReturnData))
                        {
                            IsOk = false;
                            Nbr++;
                            Name = this.Inventaire.Name.Trim() + " (" + Nbr.ToString() + ")";
                            continue;
                        }
                    }
                    IsOk = true;
                }
                this.Inventaire.Name = Name;

                ProgressStats Stats = PreparationTraitment.Stats;
                // Set before any write; the catch block clears it again only if no inventory
                // number was ever obtained.
                this.Inventaire.HaveBeenModified = true;
                Stats.ChangeToStep(0, 3);
                Stats.CurrentNbMade++;
                this.BroadcastProgress(PreparationTraitment, SqlConnection, ref DateTimeProgress, ref PercentProgress);

                #region Récupération número monnaies

                // The filter combines the inventory's XML filter with the session filter. Each
                // query is passed to FilterQuery first, and the resulting SQLFilter is appended to
                // that query's WHERE clause.
                Filters.FilterComponent Filter = new UserFilterComponent(new SqlDirectConnection(SqlPool, SqlConnection), _Environment.UserParams, _XMLSessionFilters);
                Filter.XMLFilter = this.Inventaire.XMLFilter;
                string sqlNoMonnaie = "SELECT DISTINCT mag.no_monnaies FROM magasin AS mag";
                Filter.FilterQuery(sqlNoMonnaie);
                if (Filter.SQLFilter != "")
                    sqlNoMonnaie += " WHERE " + Filter.SQLFilter;
                SQLDirectReader sqlNoMonnaieReader = new SQLDirectReader(SqlConnection, sqlNoMonnaie);
                // The filtered stores must share a single currency. A second row throws, and no
                // rows leave NoMonnaies empty, which the check after Execute turns into an error.
                sqlNoMonnaieReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        string No_Monnaie = "";
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            if (No_Monnaie != "")
                                throw new logger.UEG_Exception(33554600);
                            No_Monnaie = SqlDataResult.DataReader.GetString(0);
                        }
                        this.Inventaire.NoMonnaies = No_Monnaie;
                    });
                sqlNoMonnaieReader.Execute(PreparationTraitment);
                if (this.Inventaire.NoMonnaies == "")
                    throw new Exception(LoadPack.Translate("Il n'y a aucune donnée à préparer !?"));

                #endregion

                #region Sauvegarde inventaire sur disque

                Instruction inst;
                // An inventory without a number is inserted; otherwise its existing row is
                // updated. Both paths reset percentprepa to 0 and set the state to Opening.
                if (this.Inventaire.NoInvent == "")
                {
                    inst = new InstructionInsert("Invent", new Field[] {
                        new Field("Date", StringSQL.FormatSQLDate(this.Inventaire.Date)),
                        new Field("Libelle", this.Inventaire.Name.ToLower()),
                        new RefXMLField("Filtre", this.Inventaire.XMLFilter),
                        new Field("no_monnaies", this.Inventaire.NoMonnaies),
                        new Field("no_entmvt", "%nil%"),
                        new Field("date_derniere_prepa", StringSQL.FormatSQLDateTime(DateTime.Now)),
                        new Field("percentprepa", 0),
                        new Field("priv", Convert.ToInt32(this.Inventaire.Private)),
                        new Field("State", Convert.ToString(Convert.ToInt32(InventaireStates.Opening)))
                        });
                }
                else
                {
                    inst = new InstructionUpdate("Invent", new Field[] {
                        new Field("Date", StringSQL.FormatSQLDate(this.Inventaire.Date)),
                        new Field("Libelle", this.Inventaire.Name.ToLower()),
                        new RefXMLField("Filtre", this.Inventaire.XMLFilter),
                        new Field("no_monnaies", this.Inventaire.NoMonnaies),
                        new Field("date_derniere_prepa", StringSQL.FormatSQLDateTime(DateTime.Now)),
                        new Field("percentprepa", 0),
                        new Field("State", Convert.ToString(Convert.ToInt32(InventaireStates.Opening)))
                    }, this.Inventaire.NoInvent);
                }
                this.Inventaire.State = InventaireStates.Opening;
                WriteInstructionsEventArgs InventArgs = new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, inst, null,
                    this.Inventaire.Private);
                this.WriteInstructions(this, InventArgs);
                // After an insert, the new number is read from NoReturns, so the handler must fill
                // NoReturns for this call. Every later query and instruction depends on this
                // number.
                if (this.Inventaire.NoInvent == "")
                    this.Inventaire.NoInvent = Convert.ToString(InventArgs.NoReturns.ReturnNo_Interne("invent"));

                #endregion

                #region Calcul du stock le PLUS probable

                Stats.ChangeToStep(1, 3);
                this.BroadcastProgress(PreparationTraitment, SqlConnection, ref DateTimeProgress, ref PercentProgress);

                // Reset so that declensions from a previous run are not carried over.
                this.NoCritmod = new Dictionary<string, bool>();
                int nbMagCount = 0;
                PrepaData prepaData;

                #region Comparaison des articles à circulation avec le stock en Inventaire

                //*********************************
                // Inventaire
                //*********************************

                string sqlNoMagasin = "SELECT no_magasin FROM magasin ";
                Filter.FilterQuery(sqlNoMagasin);
                if (Filter.SQLFilter != "")
                    sqlNoMagasin += " WHERE " + Filter.SQLFilter;
                // Collects the numbers of the stores selected by the filter; nbMagToDo is used
                // later to size the progress step.
                SQLDirectReader sqlNoMagasinReader = new SQLDirectReader(SqlConnection, sqlNoMagasin);
                sqlNoMagasinReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            nbMagToDo++;
                            noMagsToDo.Add(SqlDataResult.DataReader.GetString(0));
                        }
                    });
                sqlNoMagasinReader.Execute();

                foreach (string No_Magasin in noMagsToDo)
                {
                    // A fresh working set per store keeps each store's article totals apart.
                    prepaData = new PrepaData();
                    // Loads the articles already recorded for this inventory in this store, so
                    // that those no longer found can later be sent with zero quantity.
                    string sqlKeepQty = string.Format("SELECT i.no_article, i.no_invarticle FROM invarticle AS i LEFT JOIN article AS a ON (a.no_article = i.no_article) WHERE i.no_invent = '{0}' AND a.no_magasin = '{1}'", this.Inventaire.NoInvent, No_Magasin);
                    SQLDirectReader sqlKeepQtyReader = new SQLDirectReader(SqlConnection, sqlKeepQty);
                    sqlKeepQtyReader.ContextData = prepaData;
                    sqlKeepQtyReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(sqlKeepQtyReader_DatasTraitment);
                    sqlKeepQtyReader.Execute(PreparationTraitment);

                    //*********************************
                    // Médiatèque
                    //*********************************
                    string sqlQueryArticle = string.Format("SELECT a.no_article, a.stock, a.pamp, c.no_critmod FROM article AS a LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin) WHERE a.no_magasin = '{0}'", No_Magasin);
                    Filter.FilterQuery(sqlQueryArticle);
                    if (Filter.SQLFilter != "")
                        sqlQueryArticle += " AND " + Filter.SQLFilter;
                    SQLDirectReader sqlArticleReader = new SQLDirectReader(SqlConnection, sqlQueryArticle);
                    // Seeds each article with its current stock and average cost. For example,
                    // stock 10 at pamp 4.5 adds QSR 10 and ValeurStock 45. Repeated rows for one
                    // article add up, while PAMPStart keeps the last row's cost.
                    sqlArticleReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                string No_Article = SqlDataResult.DataReader.GetString(0);
                                InventData NewData;
                                if (prepaData.Datas.ContainsKey(No_Article))
                                    NewData = prepaData.Datas[No_Article];
                                else
                                {
                                    NewData = new InventData();
                                    prepaData.Datas.Add(No_Article, NewData);
                                }
                                // Records the article's declension number once, in the set shared
                                // by all stores.
                                if (!this.NoCritmod.ContainsKey(SqlDataResult.DataReader.GetString(3)))
                                    this.NoCritmod.Add(SqlDataResult.DataReader.GetString(3), true);
                                NewData.QSR += SqlDataResult.DataReader.GetInt32(1);
                                NewData.PAMPStart = SqlDataResult.DataReader.GetDecimal(2);
                                NewData.ValeurStock += SqlDataResult.DataReader.GetInt32(1) * SqlDataResult.DataReader.GetDecimal(2);
                            }
                        });
                    sqlArticleReader.Execute(PreparationTraitment);

                    //*********************************
                    // Circulations
                    //*********************************
                    StringBuilder sqlStockProbable = new StringBuilder();
                    // Builds one UNION of four grouped queries, each limited to this store and to
                    // documents dated after the inventory date. The idquery column tags each row's
                    // source. The critmod, modele and magasin joins give every branch the same
                    // aliases as the article query, so the filter clause can be appended to each
                    // branch.
                    sqlStockProbable.Append("((");
                    string sql;

                    //Récupération des ventes
                    sql = "SELECT '1' as idquery, d.no_article, SUM(d.qt_vte), SUM(d.qt_vte * d.pamp), 0, 0 FROM detvte AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin)";
                    sqlStockProbable.Append(sql);
                    sqlStockProbable.Append(" LEFT JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte)");
                    // The numbers inserted into this query and the next one are fixed values
                    // placed directly into the SQL text.
                    sqlStockProbable.Append(string.Format(" WHERE a.no_magasin = '{2}' AND d.no_article IS NOT NULL AND e.date_vte > '{0}' AND d.maj = '{1}'", StringSQL.FormatSQLDate(this.Inventaire.Date), 2, No_Magasin));
                    Filter.FilterQuery(sql);
                    if (Filter.SQLFilter != "")
                    {
                        sqlStockProbable.Append(" AND ");
                        sqlStockProbable.Append(Filter.SQLFilter);
                    }
                    sqlStockProbable.Append(" GROUP BY idquery, d.no_article)");

                    sqlStockProbable.Append(" UNION (");
                    //Récupération des mouvements
                    sql = "SELECT '2' as idquery, a.no_article, SUM(d.qt_liv), SUM(d.qt_liv * d.pa), e.flag_type, 0 FROM detmvt AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin)";
                    sqlStockProbable.Append(sql);
                    sqlStockProbable.Append(" LEFT JOIN ligmvt AS l ON (l.no_ligmvt = d.no_ligmvt) LEFT JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt)");
                    sqlStockProbable.Append(string.Format(" WHERE a.no_magasin = '{2}' AND e.flag_type <= '{1}' AND e.date_ent > '{0}'", StringSQL.FormatSQLDate(this.Inventaire.Date), 255, No_Magasin));
                    Filter.FilterQuery(sql);
                    if (Filter.SQLFilter != "")
                    {
                        sqlStockProbable.Append(" AND ");
                        sqlStockProbable.Append(Filter.SQLFilter);
                    }
                    sqlStockProbable.Append(" GROUP BY idquery, a.no_article, e.flag_type)");

                    sqlStockProbable.Append(" UNION (");
                    //Récupération des transferts DE
                    sql = "SELECT '3' as idquery, d.no_articlec, SUM(d.qt_t), SUM(d.qt_t * d.pac), 0, 0 FROM dettra AS d LEFT JOIN article AS a ON (a.no_article = d.no_articlec) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin)";
                    sqlStockProbable.Append(sql);
                    sqlStockProbable.Append(" LEFT JOIN ligtra AS l ON (l.no_ligtra = d.no_ligtra) LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra)");
                    sqlStockProbable.Append(string.Format(" WHERE a.no_magasin = '{1}' AND e.date_ent > '{0}'", StringSQL.FormatSQLDate(this.Inventaire.Date), No_Magasin));
                    Filter.FilterQuery(sql);
                    if (Filter.SQLFilter != "")
                    {
                        sqlStockProbable.Append(" AND ");
                        sqlStockProbable.Append(Filter.SQLFilter);
                    }
                    sqlStockProbable.Append(" GROUP BY idquery, d.no_articlec)");

                    sqlStockProbable.Append(" UNION (");
                    //Récupération des transferts VERS
                    sql = "SELECT '4' as idquery, d.no_articled, SUM(d.qt_t), SUM(d.qt_t * d.pad), 0, 0 FROM dettra AS d LEFT JOIN article AS a ON (a.no_article = d.no_articled) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin)";
                    sqlStockProbable.Append(sql);
                    sqlStockProbable.Append(" LEFT JOIN ligtra AS l ON (l.no_ligtra = d.no_ligtra) LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra)");
                    sqlStockProbable.Append(string.Format(" WHERE a.no_magasin = '{1}' AND e.date_ent > '{0}'", StringSQL.FormatSQLDate(this.Inventaire.Date), No_Magasin));
                    Filter.FilterQuery(sql);
                    if (Filter.SQLFilter != "")
                    {
                        sqlStockProbable.Append(" AND ");
                        sqlStockProbable.Append(Filter.SQLFilter);
                    }
                    sqlStockProbable.Append(" GROUP BY idquery, d.no_articled)");

                    sqlStockProbable.Append(") ORDER BY idquery DESC");

                    SQLDirectReader sqlStockProbableReader = new SQLDirectReader(SqlConnection, sqlStockProbable.ToString());
                    // Reverses the flows recorded after the inventory date on the current stock:
                    // sales (1) and incoming transfers (4) are added back, while movements (2) and
                    // outgoing transfers (3) are taken away. For example, stock 10 with 3 sold and
                    // 5 received after the date gives 10 + 3 - 5 = 8.
                    sqlStockProbableReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            InventData NewData;
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                string ID_Query = SqlDataResult.DataReader.GetString(0);
                                string No_Article = SqlDataResult.DataReader.GetString(1);
                                // A flow for an article absent from the article query still gets
                                // an entry, so its total can start from zero and go negative.
                                if (prepaData.Datas.ContainsKey(No_Article))
                                    NewData = prepaData.Datas[No_Article];
                                else
                                {
                                    NewData = new InventData();
                                    prepaData.Datas.Add(No_Article, NewData);
                                }
                                // Unknown tags are ignored. Because the rows are only summed, the
                                // ORDER BY does not change the totals.
                                switch (ID_Query)
                                {
                                    case "1":
                                        NewData.QSR += SqlDataResult.DataReader.GetInt32(2);
                                        NewData.ValeurStock += SqlDataResult.DataReader.GetDecimal(3);
                                        break;
                                    case "2":
                                        NewData.QSR -= SqlDataResult.DataReader.GetInt32(2);
                                        NewData.ValeurStock -= SqlDataResult.DataReader.GetDecimal(3);
                                        break;
                                    case "3":
                                        NewData.QSR -= SqlDataResult.DataReader.GetInt32(2);
                                        NewData.ValeurStock -= SqlDataResult.DataReader.GetDecimal(3);
                                        break;
                                    case "4":
                                        NewData.QSR += SqlDataResult.DataReader.GetInt32(2);
                                        NewData.ValeurStock += SqlDataResult.DataReader.GetDecimal(3);
                                        break;
                                }
                            }
                        });
                    sqlStockProbableReader.Execute(PreparationTraitment);
                    #endregion
                    // Counts the union of current articles and previously recorded ones, since
                    // both kinds produce one job.
                    int nbArt = prepaData.Datas.Count;
                    foreach (KeyValuePair<string, InventData> kp in prepaData.OldDatas)
                        if (!prepaData.Datas.ContainsKey(kp.Key))
                            nbArt++;
                    // The step total is estimated as stores times the current store's article
                    // count. For example, with 3 stores and 200 articles in the second store, the
                    // total is 600 and progress resumes at 200.
                    Stats.ChangeToStep(2, nbMagToDo * nbArt);
                    Stats.CurrentNbMade = nbMagCount * nbArt;
                    this.BroadcastProgress(PreparationTraitment, SqlConnection, ref DateTimeProgress, ref PercentProgress);

                    List<InstPrepaInventaire.InstPrepaJob> li = new List<InstPrepaInventaire.InstPrepaJob>();
                    //Sauvegarde des articles rencontrés
                    foreach (KeyValuePair<string, InventData> kp in prepaData.Datas)
                    {
                        // Negative quantities become 0 unless the user parameter allows them. The
                        // stock value is left untouched, so PAMP then falls back to PAMPStart.
                        if (kp.Value.QSR < 0 && !_Environment.UserParams.GetBool("ParamsMajNegatif"))
                            kp.Value.QSR = 0;
                        InstPrepaInventaire.InstPrepaJob InstPrepaJob = new InstPrepaInventaire.InstPrepaJob();
                        InstPrepaJob.NA = kp.Key;
                        InstPrepaJob.QS = kp.Value.QSR;
                        InstPrepaJob.PAMP = kp.Value.PAMP;
                        li.Add(InstPrepaJob);
                        // Flushes a batch once it exceeds the threshold. For example, 2500 jobs
                        // are sent as 1001, 1001 and 498; cancellation is checked before each
                        // send.
                        if (li.Count > NbArticlesOnJob)
                        {
                            PreparationTraitment.CancelCheck();
                            // Each batch carries the inventory number, the store and the negation
                            // of KeepQty.
                            InstPrepaInventaire InstPrepa = new InstPrepaInventaire(this.Inventaire.NoInvent, No_Magasin, !this.Inventaire.KeepQty);
                            InstPrepa.Arts = li.ToArray();
                            this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, InstPrepa, No_Magasin,this.Inventaire.Private));
                            li.Clear();
                        }
                        Stats.CurrentNbMade++;
                        this.BroadcastProgress(PreparationTraitment, SqlConnection, ref DateTimeProgress, ref PercentProgress);
                    }

                    // Articles recorded earlier but no longer found are sent with quantity 0 and
                    // cost 0, sharing the same batch list and threshold.
                    foreach (KeyValuePair<string, InventData> kp in prepaData.OldDatas)
                        if (!prepaData.Datas.ContainsKey(kp.Key))
                        {
                            InstPrepaInventaire.InstPrepaJob InstPrepaJob = new InstPrepaInventaire.InstPrepaJob();
                            InstPrepaJob.NA = kp.Key;
                            InstPrepaJob.QS = 0;
                            InstPrepaJob.PAMP = 0;
                            li.Add(InstPrepaJob);
                            if (li.Count > NbArticlesOnJob)
                            {
                                PreparationTraitment.CancelCheck();
                                InstPrepaInventaire InstPrepa = new InstPrepaInventaire(this.Inventaire.NoInvent, No_Magasin, !this.Inventaire.KeepQty);
                                InstPrepa.Arts = li.ToArray();
                                this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, InstPrepa, No_Magasin, this.Inventaire.Private));
                                li.Clear();
                            }
                            Stats.CurrentNbMade++;
                            this.BroadcastProgress(PreparationTraitment, SqlConnection, ref DateTimeProgress, ref PercentProgress);
                        }
                    // Sends the remainder after both loops, so a store always ends with its last
                    // partial batch written.
                    if (li.Count > 0)
                    {
                        PreparationTraitment.CancelCheck();
                        InstPrepaInventaire InstPrepa = new InstPrepaInventaire(this.Inventaire.NoInvent, No_Magasin, !this.Inventaire.KeepQty);
                        InstPrepa.Arts = li.ToArray();
                        this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, InstPrepa, No_Magasin, this.Inventaire.Private));
                        li = null;
                    }
                    nbMagCount++;
                }
                #endregion

                #region Récupération des déclinaisons touchés par l'invenaire et sauvegarde

                // The delete must come before the inserts so that rerunning preparation never
                // duplicates this inventory's InvCritmod rows.
                Stats.ChangeToStep(3, this.NoCritmod.Count);
                //On supprime avant d'enregistrer pour éviter des doublons !
                //on continue à utiliser la même connexion
                this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection,
                    new InstructionDeleteWithCondition("InvCritmod", "no_invent = '{0}'",
                    new Field[] { new Field("no_invent", this.Inventaire.NoInvent) }, false), null, this.Inventaire.Private)); 

                // One insert per distinct declension collected across all stores, batched with the
                // same threshold as the article jobs.
                Instructions InstNoRefArt = new Instructions();
                //Ajout des déclinaisons actuelles
                foreach (KeyValuePair<string, bool> kp in this.NoCritmod)
                {
                    InstNoRefArt.Add(new InstructionInsert("InvCritmod", new Field[] { new Field("no_invent", this.Inventaire.NoInvent), new Field("no_critmod", kp.Key) }));
                    if (InstNoRefArt.Count > NbArticlesOnJob)
                    {
                        PreparationTraitment.CancelCheck();
                        this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, InstNoRefArt,this.Inventaire.Private));
                        InstNoRefArt = new Instructions();
                    }
                    Stats.CurrentNbMade++;
                    this.BroadcastProgress(PreparationTraitment, SqlConnection, ref DateTimeProgress, ref PercentProgress);
                }
                if (InstNoRefArt.Count > 0)
                {
                    this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, InstNoRefArt, this.Inventaire.Private));
                    InstNoRefArt = new Instructions();
                }

                #endregion

                //On annonce le changementd'état de l'inventaire
                this.WriteInstructions(this, new WriteInstructionsEventArgs(PreparationTraitment, SqlConnection, InventChangeState(InventaireStates.Open, this.Inventaire.NoInvent), null, this.Inventaire.Private));
                this.Inventaire.State = InventaireStates.Open;

                // Forces the step to full completion so the final write reports 100.
                PreparationTraitment.Stats.CurrentNbMade = PreparationTraitment.Stats.CurrentNbToDo;
                this.BroadcastProgress(PreparationTraitment, SqlConnection, 100, true);
            }
            catch (Exception e)
            {
                // On any failure or cancellation, a numbered inventory is set back to New and that
                // state is written. A new SQLDirectReader on the same connection is passed as the
                // current process.
                if (this.Inventaire.NoInvent != "")
                {
                    this.Inventaire.State = InventaireStates.New;
                    this.WriteInstructions(this, new WriteInstructionsEventArgs(new SQLDirectReader(SqlConnection), SqlConnection,
                        InventChangeState(InventaireStates.New, this.Inventaire.NoInvent), null, this.Inventaire.Private));
                }
                else
                {
                    // Without a number nothing was saved, so the inventory is reported as
                    // unmodified.
                    Inventaire.HaveBeenModified = false;
                }
                // Called with SaveToDisk false, so this call writes nothing.
                this.BroadcastProgress(PreparationTraitment, SqlConnection, 100, false);
                // Cancellation ends the method quietly; any other error is rethrown wrapped in a
                // translated message.
                if (!(e is CancelException))
                    throw new Exception(LoadPack.Translate("Erreur lors de la préparation d'inventaire"), e);
            }
            finally
            {
                // Returns the connection to the pool on every path.
                SqlPool.Delock(SqlConnection);
            }
        }
    }
}
