/*
 * Posts a barcode reception file onto the purchase orders linked to it and turns the result into
 * delivery documents. SetParams takes the reception number and a force flag. Run has Lecture read
 * the reception header, the allowed brands, the open order details and the scanned barcodes.
 * TraitementCB then spreads each barcode's quantities over order details of the same model and
 * size, earliest delivery first, and parks quantities that match no detail as leftovers per model
 * and size. GenerationBonsLivraison writes one entmvt document per order with delivered lines,
 * attaches the leftovers and marks the documents complete; Run then writes each scan row's used
 * quantity back to reccode.qte_m.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepClient;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;

namespace RepGestionBase.Utilitaire
{
    /// <summary>
    /// Runs as one update job: NeedRights and GetTraitmentName describe it, SetParams configures it
    /// and Run does the work, using the inherited connection, environment and _MAJTraitment
    /// members.
    /// </summary>
    public class MAJRecCdeBar : MAJGenericPrix
    {
        #region Classes internes

        #region Réception

        /// <summary>
        /// One scan row's quantity still to be placed for a barcode, tied to the reccode row it
        /// came from; TraitementCB decreases Qte in place as it hands the quantity out.
        /// </summary>
        private class DetReceptionQte 
        {
            public string No_RecCode;
            public int Qte;

            public DetReceptionQte(int qte, string no_reccode) 
            {
                Qte = qte;
                No_RecCode = no_reccode;
            }
        }

        /// <summary>
        /// A quantity taken from one reccode row, kept on order details and on leftovers so that
        /// GenerationBonsLivraison can add it back to that row's total in _Qte_Used.
        /// </summary>
        private class DetReceptionUsedQte 
        {
            public string No_RecCode;
            public int UsedQte;

            public DetReceptionUsedQte(int qte, string no_reccode) 
            {
                UsedQte = qte;
                No_RecCode = no_reccode;
            }
        }

        /// <summary>
        /// What is known about one barcode: the model and size it points to, its Pm flag, and one
        /// DetReceptionQte per scan row. The first kept row for the barcode sets the model, size
        /// and Pm.
        /// </summary>
        private class DetReception 
        {
            public string No_Critmod;
            public string No_LibTaille;
            public bool Pm;
            public List<DetReceptionQte> Qtes = new List<DetReceptionQte>();

            public DetReception(string no_crit, string no_taille, bool Pm)
            {
                No_Critmod = no_crit;
                No_LibTaille = no_taille;
                this.Pm = Pm;
            }
        }

        /// <summary>
        /// Quantities of one model that matched no order detail, grouped by size; Pm comes from the
        /// first barcode of that model that reached this point.
        /// </summary>
        private class DetRestant
        {
            public bool Pm;
            /// <summary>
            /// Creates the size's list on first use, so entries for the same size from several
            /// barcodes or scan rows pile up in one list.
            /// </summary>
            public void Add(string NoLibTaille, DetReceptionUsedQte UsedQte) 
            {
                if (!ListUQDetails.ContainsKey(NoLibTaille))
                    ListUQDetails.Add(NoLibTaille, new List<DetReceptionUsedQte>());

                ListUQDetails[NoLibTaille].Add(UsedQte);
            }

            
            public Dictionary<string, List<DetReceptionUsedQte>> ListUQDetails = new Dictionary<string, List<DetReceptionUsedQte>>();
        }

        /// <summary>
        /// Key pairing a model with a size. As a struct of two strings it compares by value, so
        /// details from different orders with the same model and size share one entry in
        /// _CritTailleCde.
        /// </summary>
        private struct CritTailleIndex
        {
            public string No_Critmod;
            public string No_LibTaille;

            public CritTailleIndex(string no_critmod, string no_libtaille)
            {
                No_Critmod = no_critmod;
                No_LibTaille = no_libtaille;
            }
        }

        #endregion

        #region Commande

        /// <summary>
        /// One linked order: supplier, store, collection and date from the order header, with its
        /// lines keyed by no_ligcde.
        /// </summary>
        private class _EntCde
        {
            public string No_Fournisseur;
            public string No_Magasin;
            public DateTime Date;
            public string No_Collection;
            public Dictionary<string, _LigCde> Lignes = new Dictionary<string, _LigCde>();

            public _EntCde(string no_fourn, string no_mag, string no_col, DateTime date)
            {
                No_Fournisseur = no_fourn;
                No_Magasin = no_mag;
                No_Collection = no_col;
                Date = date;
            }

        }

        /// <summary>
        /// One order line: its model and Pm flag, with the order details keyed by no_detcde.
        /// </summary>
        private class _LigCde
        {
            public string No_Critmod;
            public bool Pm;
            public Dictionary<string, _DetCde> Details = new Dictionary<string, _DetCde>();
        }

        /// <summary>
        /// Header data of the barcode reception, filled from query 1 and copied into each entmvt
        /// document that CreateEntMvt writes.
        /// </summary>
        private struct EnteteCB
        {
            public string No_Collection;
            public string No_Magasin;
            public string No_Double_Monnaie;
            public string No_EntCde;
            public string Libelle;
            public DateTime Date;
            public decimal CoefPA;
            public TypeMvt TypeMvt;
            public OpRec Type;
        }

        /// <summary>
        /// One order detail with its quantities and prices. The Qt_Liv read from the database is
        /// replaced during the run; UsedQtes records which scan rows delivered onto it and how
        /// much.
        /// </summary>
        private class _DetCde
        {
            public string No_Article;
            public string No_LibTaille;
            public int Qt_Cde;
            public int Qt_Liv;
            public int Qt_Ann;
            public decimal PA;
            public decimal PAHC;
            public decimal PA2;
            public decimal PAHC2;
            public decimal PV;
            public decimal PV2;
            public decimal Taxe1;
            public decimal Taxe2;
            public List<DetReceptionUsedQte> UsedQtes = new List<DetReceptionUsedQte>(); 
        }
        #endregion
        #endregion

        #region Membres privés
        /// <summary>
        /// Number of instructions gathered before an Operation is executed and a new one started;
        /// used for the reccode write-back and for document lines.
        /// </summary>
        private const int _LignesBlocInstructions = 10;

        /// <summary>
        /// Reception number set by SetParams and inserted into every query of Lecture.
        /// </summary>
        private string _NoEntRecBar = "";
        private EnteteCB _EnteteCB = new EnteteCB();
        /// <summary>
        /// Brands linked to the suppliers of the linked orders; a barcode whose model brand is not
        /// in this list is rejected.
        /// </summary>
        private List<string> _No_Marques_Possibles = new List<string>();
        private LogWriter _LogWriter;
        /// <summary>
        /// Per reccode number, the quantity written back to qte_m. Without force it starts at the
        /// row's qte_m, and each quantity delivered in this run is added to it.
        /// </summary>
        private Dictionary<string, int> _Qte_Used = new Dictionary<string, int>();
        /// <summary>
        /// When true, scan rows are read whatever their maj state and their full qte_d is placed
        /// again.
        /// </summary>
        private bool _ForceMaj;
        /// <summary>
        /// Set when the reception header has no store; documents then go to each order's own store
        /// instead of the header store.
        /// </summary>
        private bool _UseCdeMags;
        
        /// <summary>
        /// Barcodes kept after the checks in reader_DatasTraitment, with their quantities still to
        /// place.
        /// </summary>
        private Dictionary<string, DetReception> _CodesBarres = new Dictionary<string, DetReception>();
        /// <summary>
        /// Leftover quantities per model that had no order detail of the scanned size;
        /// GenerationBonsLivraison removes a model once it is attached to an order line.
        /// </summary>
        private Dictionary<string, DetRestant> _CriteresRestants = new Dictionary<string, DetRestant>();

        /// <summary>
        /// Order details grouped by model and size across all linked orders, each list in the order
        /// query 2 returned them, that is by line delivery date ascending.
        /// </summary>
        private Dictionary<CritTailleIndex,List<_DetCde>> _CritTailleCde = new Dictionary<CritTailleIndex,List<_DetCde>>();
        /// <summary>
        /// Linked orders keyed by no_entcde.
        /// </summary>
        private Dictionary<string, _EntCde> _EntCdes = new Dictionary<string, _EntCde>();
        #endregion

        /// <summary>
        /// Args holds two words separated by a space: the reception number, then a flag where 'on'
        /// in any letter case turns force on. Example: "00042 ON" gives _NoEntRecBar "42" and
        /// _ForceMaj true. A missing second word makes strArgs[1] throw IndexOutOfRangeException.
        /// </summary>
        protected override void SetParams(string Args)
        {
            string[] strArgs = Args.Split(' ');

            if(strArgs[1].ToLower() == "on")
                _ForceMaj = true;
            else
                _ForceMaj = false;

            // Going through Int64 drops leading zeros, so 00042 becomes 42; a first word that is
            // not an integer throws FormatException.
            _NoEntRecBar = Convert.ToString(Convert.ToInt64(strArgs[0]));
        }

        #region _MAJTraitment
        /// <summary>
        /// Declares the single right, SaisieParCodeBarre_MiseAJourRec, needed to run this job.
        /// </summary>
        public override JaldaNex.CSTRights[] NeedRights() 
        {
            return new JaldaNex.CSTRights[]{JaldaNex.CSTRights.SaisieParCodeBarre_MiseAJourRec}; 
        }

        /// <summary>
        /// Display name of the job, passed through the translation pack.
        /// </summary>
        public override string GetTraitmentName()
        {
            return LoadResources.LoadPack.Translate("Mise à jour de fichier de réception sur commandes");
        }

        /// <summary>
        /// Reading, placing and document generation come first; the reccode write-back must follow
        /// GenerationBonsLivraison, because that is where _Qte_Used receives the delivered
        /// quantities.
        /// </summary>
        protected override Replication.NoReturns Run() 
        {
            // The log is collected in memory during the run and written by the last operation.
            _LogWriter = new LogWriter(LoadResources.LoadPack.Translate("Mise à jour du fichier réception sur commandes"), TypeLogApplicatif.InvRec);
            _LogWriter.DateTime = DateTime.Now;
            
            Lecture();

            // Each barcode is placed in turn, but all of them share the order details, so a
            // barcode placed earlier lowers the open quantity that later ones see through
            // QteAllouee.
            foreach (string Code in _CodesBarres.Keys)
                TraitementCB(Code);

            // When no barcode survives the checks, no document is created and only an information
            // line is logged.
            if (_CodesBarres.Count > 0)
                GenerationBonsLivraison();
            else
                _LogWriter.Add(LoadResources.LoadPack.Translate("Aucun code barres à traiter."), Typeligne.Information);

            // Writes each row's final used quantity into reccode.qte_m, executing every
            // _LignesBlocInstructions updates. Example: 23 rows go out in operations of 10, 10 and
            // then 3.
            Operation operation = new Operation();
            foreach (KeyValuePair<string, int> pair in _Qte_Used)
            {
                operation.Instructions.Add(new InstructionUpdateWithCondition("reccode", new Field[] { new Field("qte_m", pair.Value) }, "no_reccode = '{0}'", new Field("no_reccode", pair.Key)));
                if (operation.Instructions.Count >= _LignesBlocInstructions)
                {
		            operation.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                    operation = new Operation();
                }
            }
            // Executes the last partial batch.
            if (operation.Instructions.Count > 0)
                operation.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);

            // The log is written in its own final operation; that operation's return is what Run
            // gives back, with its logapplicatif entry tagged with the log writer's NiveauErreur.
            operation = new Operation();
            operation.Instructions.Add(_LogWriter.InstructionsWrite());
            var noreturn = operation.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
            var typelog = noreturn.ReturnNoReturn("logapplicatif");
            typelog.Tag = _LogWriter.NiveauErreur;

            return noreturn;
        }
        #endregion

        #region Internes
        /// <summary>
        /// Builds four queries on the same reception and reads them through reader_DatasTraitment,
        /// which dispatches on each query's UID. The brand query (UID 4) is listed before the
        /// barcode query (UID 3), whose rows are checked against the brand list.
        /// </summary>
        private void Lecture()
        {
            // Query 1: the reception header with its store's double-currency number and the linked
            // order's label and number; the left joins still return the header when no order is
            // linked.
            StringBuilder sqlEntete = new StringBuilder();
            sqlEntete.Append("SELECT e.date AS e_date, e.no_magasin AS e_no_magasin, e.no_collection AS e_no_collection, e.libelle AS e_libelle, ");
            sqlEntete.Append("e.coef_pa AS e_coef_pa, e.flag AS e_flag, et.libelle AS et_libelle, m.no_double_monnaie AS m_no_double_monnaie, et.no_entcde AS et_no_entcde ");
            sqlEntete.Append("FROM entrecbar AS e ");
            sqlEntete.Append("LEFT JOIN lienrecbar AS l ON (e.no_entrecbar = l.no_entrecbar) ");
            sqlEntete.Append("LEFT JOIN entcde AS et ON (l.no_entcde = et.no_entcde) ");
            sqlEntete.Append("LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) ");
            sqlEntete.AppendFormat("WHERE e.no_entrecbar = '{0}'", _NoEntRecBar);

            StringBuilder sqlMarques = new StringBuilder();
            sqlMarques.Append("SELECT DISTINCT lfm.no_marque AS lfm_no_marque ");
            sqlMarques.Append("FROM entrecbar AS e ");
            sqlMarques.Append("LEFT JOIN lienrecbar AS l ON (e.no_entrecbar = l.no_entrecbar) ");
            sqlMarques.Append("LEFT JOIN entcde AS ent ON (l.no_entcde = ent.no_entcde) ");
            sqlMarques.Append("LEFT JOIN lienfourmarque AS lfm ON (lfm.no_fournisseur = ent.no_fournisseur) ");
            sqlMarques.AppendFormat("WHERE e.no_entrecbar = '{0}'", _NoEntRecBar);

            // Query 2: every order detail of the linked orders that still has an uncancelled
            // quantity. Example: ordered 5 with 5 cancelled is left out; ordered 5 with 2
            // cancelled is kept.
            StringBuilder sqlCommandes = new StringBuilder();
            sqlCommandes.Append("SELECT ent.no_entcde AS ent_no_entcde, ent.no_fournisseur AS ent_no_fournisseur, ent.no_magasin AS ent_no_magasin, ");
            sqlCommandes.Append("lig.no_ligcde AS lig_no_ligcde, lig.no_critmod AS lig_no_critmod, det.no_detcde AS det_no_detcde, a.no_article AS a_no_article, ");
            sqlCommandes.Append("a.no_libtaille AS a_no_libtaille, det.qt_cde AS det_qt_cde, det.qt_liv AS det_qt_liv, det.qt_ann AS det_qt_ann, ");
            sqlCommandes.Append("det.pa AS det_pa, det.pa_hc AS det_pa_hc, det.pa2 AS det_pa2, det.pa_hc2 AS det_pa_hc2, det.pv AS det_pv, det.pv2 AS det_pv2, ");
            sqlCommandes.Append("det.taxe1 AS det_taxe1, det.taxe2 AS det_taxe2, ent.no_collection AS ent_no_collection, ent.date_ent AS ent_date_ent, c.pm as pm ");
            sqlCommandes.Append("FROM entrecbar AS e ");
            sqlCommandes.Append("LEFT JOIN lienrecbar AS l ON (e.no_entrecbar = l.no_entrecbar) ");
            sqlCommandes.Append("LEFT JOIN entcde AS ent ON (l.no_entcde = ent.no_entcde) ");
            sqlCommandes.Append("LEFT JOIN ligcde AS lig ON (lig.no_entcde = ent.no_entcde) ");
            sqlCommandes.Append("LEFT JOIN detcde AS det ON (lig.no_ligcde = det.no_ligcde) ");
            sqlCommandes.Append("LEFT JOIN article AS a ON (det.no_article = a.no_article) ");
            sqlCommandes.Append("LEFT JOIN critmod AS c ON (c.no_critmod = lig.no_critmod) ");
            sqlCommandes.AppendFormat("WHERE e.no_entrecbar = '{0}' AND (det.qt_cde - det.qt_ann > 0) ", _NoEntRecBar);
            // The delivery-date sort sets the fill order, because TraitementCB fills details in
            // list order, so earlier deliveries are served first.
            sqlCommandes.Append("ORDER BY lig.date_liv ASC");

            // Query 3: scan rows of the reception outside quarantine, resolved to model, size,
            // brand and labels; cpt counts how many code rows match the same code under the
            // article condition, to detect codes shared by several articles.
            StringBuilder sqlCodesBarres = new StringBuilder();
            sqlCodesBarres.Append("SELECT t.no_reccode AS t_no_reccode, t.code AS t_code, t.qte_d AS t_qte_d, t.qte_m AS t_qte_m, t.pa AS t_pa, t.pv AS t_pv, ");
            sqlCodesBarres.AppendFormat("cc.no_critmod AS cc_no_critmod, cc.no_libtaille AS cc_no_libtaille, c.code AS c_code, mod.no_marque AS mod_no_marque, c.type, mod.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, (SELECT COUNT(*) FROM code AS c1 WHERE c1.code = c.code AND ({0})) AS cpt, crit.pm AS cc_pm ",RepCommon.ConditionCode.RetourWhereArticle("c1"));
            sqlCodesBarres.Append("FROM reccode AS t ");
            sqlCodesBarres.Append("LEFT JOIN entrecbar AS entt ON (entt.no_entrecbar = t.no_entrecbar) ");
            sqlCodesBarres.AppendFormat("LEFT JOIN code AS c ON (c.code = t.code AND {0}) ", RepCommon.ConditionCode.RetourWhereArticle("c"));
            sqlCodesBarres.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
            sqlCodesBarres.Append("LEFT JOIN critmod AS crit ON (crit.no_critmod = cc.no_critmod) ");
            sqlCodesBarres.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = crit.no_niveau1) ");
            sqlCodesBarres.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = crit.no_niveau2) ");
            sqlCodesBarres.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = crit.no_niveau3) ");
            sqlCodesBarres.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = crit.no_niveau4) ");
            sqlCodesBarres.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = cc.no_libtaille) ");
            sqlCodesBarres.Append("LEFT JOIN modele AS mod ON (mod.no_modele = crit.no_modele) ");
            sqlCodesBarres.AppendFormat("WHERE t.no_entrecbar = '{0}' AND t.quarantaine = '0' ", _NoEntRecBar);

            // Without force, only rows whose maj is Aucune or Partielle are read, so fully posted
            // rows are skipped; with force, every row outside quarantine is read again.
            if (!_ForceMaj)
                sqlCodesBarres.AppendFormat("AND ( t.maj = '{0}' OR t.maj = '{1}' ) ", (int)OpMaj.Aucune, (int)OpMaj.Partielle);

            sqlCodesBarres.Append("ORDER BY cc.no_critmod, cc.no_libtaille");

            // The UID given to each query is the value reader_DatasTraitment switches on.
            SQLDirectReader reader = new SQLDirectReader(_SqlConnection, new SQLQuery[] {
                                                         new SQLQuery(1, sqlEntete.ToString(), "Récupération de l'entête de saisie des codes barres"),
                                                         new SQLQuery(4, sqlMarques.ToString(), "Récupération des marques"),
                                                         new SQLQuery(2, sqlCommandes.ToString(), "Récupération des commandes liées"),
                                                         new SQLQuery(3, sqlCodesBarres.ToString(), "Récupération des codes barres")
                                                         });
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.Execute();
        }

        /// <summary>
        /// Handles one result set per call; the fields it fills are the only input of TraitementCB
        /// and GenerationBonsLivraison.
        /// </summary>
        void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            #region Déclarations de variables
            
            string libelle = "";
            string traitement = "";

            #endregion

            switch (SqlDataResult.Query.UID)
            {
			    #region Récupération de l'entête de la saisie des codes barres
                    // Header: if the joins return several rows, the values of the last row remain.
                    case 1:
					    while (SqlDataResult.DataReader.Read())
					    {
                            Reader.CancelCheck();

						    libelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_libelle"));
						    traitement = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("et_libelle"));
						    _EnteteCB.Date = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("e_date"));
						    _EnteteCB.No_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
                            // A header without a store makes GenerationBonsLivraison use each
                            // order's store for its documents.
                            if (_EnteteCB.No_Magasin == null)
                                _UseCdeMags = true;

						    // A null collection falls back to the user's default collection.
						    if (SqlDataResult.DataReader.IsDBNull(SqlDataResult.DataReader.GetOrdinal("e_no_collection")))
							    _EnteteCB.No_Collection = _Environment.UserParams.Comportement.CollectionDefaut;
						    else
							    _EnteteCB.No_Collection = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection"));

						    _EnteteCB.Libelle = libelle;
						    _EnteteCB.CoefPA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_coef_pa"));
						    _EnteteCB.Type = (OpRec)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("e_flag"));

						    // A store without a double-currency number is stored as the literal
						    // "%nil%", which CreateEntMvt writes as it is.
						    if (SqlDataResult.DataReader.IsDBNull(SqlDataResult.DataReader.GetOrdinal("m_no_double_monnaie")))
							    _EnteteCB.No_Double_Monnaie = "%nil%";
						    else
							    _EnteteCB.No_Double_Monnaie = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_double_monnaie"));

						    _EnteteCB.No_EntCde = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("et_no_entcde"));

						    // Every document written by this job gets movement type LBC.
						    _EnteteCB.TypeMvt = (TypeMvt)RepCommon.TypeMvt.LBC;

                            // The log line names the linked order's label only when the join
                            // returned one.
                            if (traitement != null)
                                _LogWriter.Add(LoadResources.LoadPack.StringFormat("Mise à jour du fichier «{0}», concernant la réception «{1}»...", libelle, traitement), Typeligne.Information);
                            else
                                _LogWriter.Add(LoadResources.LoadPack.StringFormat("Mise à jour du fichier «{0}»...", libelle), Typeligne.Information);
					    }
                    break;
			    #endregion

                #region Récupération des marques des fournisseurs des commandes associées...
                    // Clears the brand list first, then adds one brand per row.
                    case 4:
                        _No_Marques_Possibles.Clear();

                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        _No_Marques_Possibles.Add(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lfm_no_marque")));
                    }
                    break;
			    #endregion

			    #region Récupération de toutes les saisies de Commande pour cette reception
				    // Builds the order tree and the model/size index together. Each row repeats
				    // its order header and line, so each level is created only on the first row
				    // that brings it.
				    case 2:
					    while (SqlDataResult.DataReader.Read())
					    {
                            Reader.CancelCheck();

						    string no_entcde = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ent_no_entcde"));
						    if (!_EntCdes.ContainsKey(no_entcde))
                                _EntCdes.Add(no_entcde, new _EntCde(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ent_no_fournisseur")),
                                                                                            SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ent_no_magasin")),
                                                                                            SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ent_no_collection")),
                                                                                            SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("ent_date_ent"))));
						

						    string no_ligcde = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lig_no_ligcde"));
					
						    if (!_EntCdes[no_entcde].Lignes.ContainsKey(no_ligcde))
						    {
							    _EntCdes[no_entcde].Lignes.Add(no_ligcde, new _LigCde());
							    _EntCdes[no_entcde].Lignes[no_ligcde].No_Critmod = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lig_no_critmod"));
						        _EntCdes[no_entcde].Lignes[no_ligcde].Pm = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("pm"));
                            }

						    string no_detcde = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("det_no_detcde"));

						    // A detail is created only once, and each new detail is appended to
						    // _CritTailleCde right here, so no detail is listed twice.
						    if (no_detcde != null && !_EntCdes[no_entcde].Lignes[no_ligcde].Details.ContainsKey(no_detcde))
						    {
							    _EntCdes[no_entcde].Lignes[no_ligcde].Details.Add(no_detcde, new _DetCde()); 

							    _DetCde detcde = _EntCdes[no_entcde].Lignes[no_ligcde].Details[no_detcde];

							    detcde.No_Article = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
							    detcde.No_LibTaille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille"));
							    detcde.Qt_Cde = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("det_qt_cde"));
							    detcde.Qt_Liv = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("det_qt_liv"));
							    detcde.Qt_Ann = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("det_qt_ann"));
							    detcde.PA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_pa"));
							    detcde.PAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_pa_hc"));
                                detcde.PA2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_pa2"));
                                detcde.PAHC2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_pa_hc2"));
							    detcde.PV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_pv"));
                                detcde.PV2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_pv2"));
                                detcde.Taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_taxe1"));
                                detcde.Taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("det_taxe2"));
						        // The key pairs the line's model with the article's size, the same
						        // pair a barcode resolves to, which is how TraitementCB finds the
						        // details for a barcode.
						        CritTailleIndex index = new CritTailleIndex(_EntCdes[no_entcde].Lignes[no_ligcde].No_Critmod, detcde.No_LibTaille);
						        if (_CritTailleCde.ContainsKey(index))
                                {
                                    _CritTailleCde[index].Add(detcde);
                                }
                                else
						        {
							        List<_DetCde> list = new List<_DetCde>();
							        list.Add(_EntCdes[no_entcde].Lignes[no_ligcde].Details[no_detcde]);
						            _CritTailleCde.Add(index, list);
						        }
                            }
					    }
                    break;
			    #endregion

			    #region Récupération de toutes les saisies de code barres
				    // Scan rows: each row that passes the checks adds one quantity entry to its
				    // barcode's DetReception.
				    case 3:
					    while (SqlDataResult.DataReader.Read())
					    {
                            Reader.CancelCheck();

                            #region Datas
                            int nb_articles = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("cpt"));
						    // A code matching more than one article is logged as a warning and its
						    // row is dropped.
						    if (nb_articles > 1)
                            {
						        _LogWriter.Add(LoadResources.LoadPack.StringFormat("Code {0} de type doublon du modèle {1} {2} {3} n'est pas supporté par le programme de mise à jour", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(), SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(), FormatString.SansChaineVide(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
																																											                                                    SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
																																											                                                    SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
																																											                                                    SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))), SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("taille")).ToUpper()), Typeligne.Warning);                                
                            }
						    else 
						    {
							    #region datas
							    string no_reccode = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_no_reccode"));
							    string code_barre = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("t_code"));
							    string no_critmod = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_critmod"));
							    bool pm = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("cc_pm"));
							    string no_libtaille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_libtaille"));
							    string code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code"));
							    #endregion

							    int qte_d = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("t_qte_d"));
							    int qte_m = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("t_qte_m"));

                                // A scanned code not found in the code table is dropped with a
                                // warning.
                                if (code == null)
                                {
                                    _LogWriter.Add(LoadResources.LoadPack.StringFormat("Le code barres «{0}» est inexistant dans la base", code_barre), Typeligne.Warning);
                                    continue;
                                }
							    // Rows whose model brand is not supplied by any linked order's
							    // supplier are dropped with a warning.
							    if(!_No_Marques_Possibles.Contains(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mod_no_marque"))))
							    {
		                            _LogWriter.Add(LoadResources.LoadPack.StringFormat("Le fournisseur de cette commande ne peut livrer l'article ayant le code barres «{0}»", code_barre), Typeligne.Warning);
		                            continue;
	                            }

							    DetReception detcode;
                                
							    // The first kept row of a barcode fixes its model, size and Pm for
							    // all later rows of that barcode.
							    if (!_CodesBarres.ContainsKey(code_barre))
							    {
								    detcode = new DetReception(no_critmod, no_libtaille, pm);

								    _CodesBarres.Add(code_barre, detcode);
							    }
							    else
								    detcode = _CodesBarres[code_barre];

                                // Without force, only the part not yet used is kept. Example: 10
                                // scanned with 4 already used gives 6. A barcode that appears in
                                // several scan rows keeps one quantity per row so each row can be
                                // credited separately.
                                // The stored used quantity is the starting total for the row.
                                if (!_ForceMaj)
                                    _Qte_Used[no_reccode] = qte_m;
                                // Forced rows place their whole scanned quantity again: qte_d 10
                                // with qte_m 4 places 10. Since no starting total is stored for
                                // forced rows, the qte_m written at the end is only what this run
                                // delivers.
                                if (_ForceMaj)
                                    detcode.Qtes.Add(new DetReceptionQte(qte_d, no_reccode));
                                else
							        detcode.Qtes.Add(new DetReceptionQte(qte_d-qte_m, no_reccode));
                            }
                            #endregion
					    }
                    break;
			    #endregion
            }
        }

        /// <summary>
        /// Sum of what scan rows have already put on this detail during the run, across all
        /// barcodes.
        /// </summary>
        private static int QteAllouee(_DetCde detcde)
        {
            int total = 0;
            foreach (DetReceptionUsedQte used in detcde.UsedQtes)
                total += used.UsedQte;
            return total;
        }

        /// <summary>
        /// Places one barcode's quantities. When order details exist for its model and size, each
        /// scan row's quantity is poured into them in list order and any excess goes to the last
        /// detail. Otherwise the quantities become leftovers of the model for
        /// GenerationBonsLivraison.
        /// </summary>
        private void TraitementCB(string cb) 
        {
            // Run passes only keys of _CodesBarres, so this exception is reached only for a
            // barcode that was never read.
            if (!_CodesBarres.ContainsKey(cb)) 
            {
                throw new IndexOutOfRangeException(LoadResources.LoadPack.Translate("Le code barres n'existe pas !"));
            }
            else
            {
                DetReception codebarre = _CodesBarres[cb];
                CritTailleIndex index = new CritTailleIndex(codebarre.No_Critmod, codebarre.No_LibTaille);
                if (_CritTailleCde.ContainsKey(index)) 
                {
                    // Example with two details open 4 and 3 and one scan of 10: the first takes 4,
                    // the second takes 3, and 3 remain for the over-delivery step below.
                    foreach (DetReceptionQte qte in codebarre.Qtes)
                    {
                        foreach (_DetCde detcde in _CritTailleCde[index])
                        {
                            // An order detail whose open quantity (ordered minus cancelled, less
                            // what earlier scans already put on it) fits
                            // in what is left of this scan is filled completely and the remainder
                            // moves to the next detail. Example: open 4, scan 10 gives Qt_Liv 4
                            // and leaves 6 for the next detail.
                            int ouvert = Math.Max(0, detcde.Qt_Cde - detcde.Qt_Ann - QteAllouee(detcde));
                            if (ouvert <= qte.Qte)
                            {
                                // This Qt_Liv is later replaced by the sum of UsedQtes in
                                // GenerationBonsLivraison, and that sum is what the document uses.
                                detcde.Qt_Liv = ouvert;
                                qte.Qte -= ouvert;
                                detcde.UsedQtes.Add(new DetReceptionUsedQte(ouvert, qte.No_RecCode));
                            }
                            else
                            {
                                // The rest of the scan fits in this detail, so the detail takes
                                // all of it and the scan stops. A scan already used up exactly
                                // adds zero entries to the following details, which the total
                                // check in GenerationBonsLivraison skips. A negative quantity also
                                // lands here on the first detail, because ouvert is never
                                // negative.
                                detcde.Qt_Liv = qte.Qte;
                                detcde.UsedQtes.Add(new DetReceptionUsedQte(qte.Qte, qte.No_RecCode));
                                qte.Qte = 0;
                                break;
                            }
                        }
                    }

                    // Over-delivery: any quantity still left after all details goes onto the last
                    // detail of the list, the latest by delivery date. In the example above, the 3
                    // left raise that detail's delivered quantity from 3 to 6.
                    foreach (DetReceptionQte qte in codebarre.Qtes)
                    {
                        if (qte.Qte > 0)
                        {
                            _DetCde detcde = _CritTailleCde[index][_CritTailleCde[index].Count-1];
                            detcde.Qt_Liv += qte.Qte;
                            detcde.UsedQtes.Add(new DetReceptionUsedQte(qte.Qte, qte.No_RecCode));
                            qte.Qte = 0; 
                        }
                    }
                }
                else 
                {
                    // No order detail for this model and size: the quantities are kept as
                    // leftovers by model and size, one entry per scan row, zero entries included.
                    DetRestant rst;
                    // The first barcode of a model to arrive here sets the leftover's Pm.
                    if (!_CriteresRestants.ContainsKey(index.No_Critmod))
                    {
                        rst = new DetRestant();
                        rst.Pm = codebarre.Pm;
                        _CriteresRestants.Add(index.No_Critmod, rst);
                    }
                    else
                        rst = _CriteresRestants[index.No_Critmod];

                    foreach (DetReceptionQte qte in codebarre.Qtes)
                        rst.Add(index.No_LibTaille, new DetReceptionUsedQte(qte.Qte, qte.No_RecCode));
                }
            }
        }

		#region Enregistrement des datas
        /// <summary>
        /// Retourne le no_entmvt du document crée
        /// </summary>
        private string CreateEntMvt(string No_EntCde, string no_mag_a_livrer, _EntCde enteteCde) 
        {
            #region Creation de l'entête du document
            // Inserts the document header for one order from the reception header's data, with maj
            // set to Encours; GenerationBonsLivraison sets it to Totale once all lines are
            // written.
            InstructionInsert instructionEntête = new InstructionInsert
            ("entmvt",
                //Insertion des champs avec valeur
                new Field[] {
                new Field("no_entcde", No_EntCde),
                new Field("no_collection", _EnteteCB.No_Collection),
                new Field("no_magasin", no_mag_a_livrer),
                new Field("no_double_monnaie", _EnteteCB.No_Double_Monnaie),
                new Field("no_fournisseur", enteteCde.No_Fournisseur),
                new Field("libelle", _EnteteCB.Libelle),
                new Field("date_ent", _EnteteCB.Date),
                new Field("flag_type", ((int)_EnteteCB.TypeMvt).ToString()),
                new Field("coef_pa", _EnteteCB.CoefPA),
                new Field("maj", Convert.ToInt32(OpMaj.Encours)),
                new Field("flag", ((int)_EnteteCB.Type).ToString()) },
                //Insertion des auto calculs
                new AutoCalCul[] {
                new AutoCode("code_ent", "no_collection"),
                new AutoMulti("entmulti") });


            Operation instructionAttribue = new Operation();
            instructionAttribue.Instructions.Add(instructionEntête);
            
            // The header is executed at once, not batched, because its internal number is needed
            // as no_entmvt on every line.
            var noreturns = instructionAttribue.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
            
            var no_entmvt = noreturns.ReturnNo_Interne("entmvt");
            // Reads back the code that AutoCode computed on insert, formats it for the user and
            // logs it as the number of the created document.
            string codeentmvt = String.Format("SELECT code_ent FROM entmvt WHERE no_entmvt = '{0}'", no_entmvt);
            SQLDirectReader reader = new SQLDirectReader(_SqlConnection, codeentmvt);
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getNoBon_DatasTraitment);
            reader.Execute(_MAJTraitment);
            string nobon = ProcedureFormatage.PCode(_Environment.UserParams, Convert.ToString(reader.ContextReturnData));
            _LogWriter.Add(LoadResources.LoadPack.StringFormat("Bon n° {0} créé.", nobon), Typeligne.Information);
            #endregion
            
            return no_entmvt;
        }

        /// <summary>
        /// Keeps the first column of the last row in ContextReturnData, where CreateEntMvt reads it
        /// after Execute.
        /// </summary>
        void getNoBon_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
        }
        #endregion

        /// <summary>
        /// Génération des bons de livraison
        /// </summary>
        private void GenerationBonsLivraison()
        {
            // Documents created in this run; all of them are marked complete at the end.
            List<string> no_bons = new List<string>();
            // Absolute values are summed, so scan quantities of +2 and -2 count as 4 and still
            // produce documents; nothing is written only when every quantity is zero.
            int nbqte_used = 0;

            foreach (var entfourn in _EntCdes.Values)
                foreach (var ligcde in entfourn.Lignes.Values)
                    foreach (var detcde in ligcde.Details.Values)
                        foreach (var qteused in detcde.UsedQtes)
                            nbqte_used += Math.Abs(qteused.UsedQte);

            // Leftovers are counted only when no order detail received anything.
            if (nbqte_used == 0) 
            {
                foreach (KeyValuePair<string,DetRestant> rest in _CriteresRestants) 
                    foreach (KeyValuePair<string,List<DetReceptionUsedQte>> usedqte in rest.Value.ListUQDetails) 
                        foreach (DetReceptionUsedQte qte in usedqte.Value)
                            nbqte_used += Math.Abs(qte.UsedQte);
            }

            if (nbqte_used != 0)
            {
                string premierNoEntmvt = "";
                string premierMagasin = "";
                // One document per linked order, created only once one of its lines has something
                // to write.
                foreach (KeyValuePair<string, _EntCde> entfourn in _EntCdes)
                {
                    Operation operationEntête = new Operation();
                    string no_entmvt = "";
                    string magasin_entete;

                    // Documents go to the order's store when the reception header has no store,
                    // else to the header store.
                    if (_UseCdeMags)
                        magasin_entete = entfourn.Value.No_Magasin;
                    else
                        magasin_entete = _EnteteCB.No_Magasin;

                    operationEntête = new Operation();
                    foreach (string no_ligcde in entfourn.Value.Lignes.Keys)
                    {
                        List<InstPlantAchat.NiveauTaille> LstEntree = new List<InstPlantAchat.NiveauTaille>(); 
                        List<InstPlantAchat.NiveauTaille> LstSortie = new List<InstPlantAchat.NiveauTaille>(); 

                        _LigCde ligcde = entfourn.Value.Lignes[no_ligcde];

                        // The line insert gathers its detail inserts, order updates, price and
                        // plan instructions as sub-instructions; no_entmvt is added only once the
                        // document exists.
                        InstructionInsert instructionLigne = new InstructionInsert
                                ("ligmvt",
                                //Insertion des champs avec valeur
                                new Field[] {
                                new Field("no_critmod", ligcde.No_Critmod),
                                new Field("no_ligcde", no_ligcde) },
                                //Insertion des auto calculs
                                new AutoCalCul[] {
                                new AutoCode("code_ligne", "no_entmvt"),
                                new AutoMulti("ligmulti") });

                        // Line totals: qteLiv sums every delivered quantity, leftovers included,
                        // while pa, pv and paHC end up holding the prices of the last delivered
                        // detail.
                        int qteLiv = 0;
                        decimal pa = 0;
                        decimal pv = 0;
                        decimal paHC = 0;
                        bool detailLivre = false;
                        
                        foreach (string no_detcde in ligcde.Details.Keys)
                        {
                            _DetCde detcde = ligcde.Details[no_detcde];
                            int total = 0; 

                            // Every scan entry on the detail is added to its reccode row's total,
                            // zero entries included, even when the detail ends with a zero total.
                            foreach (DetReceptionUsedQte detrestant in detcde.UsedQtes)
                            {
                                if (_Qte_Used.ContainsKey(detrestant.No_RecCode))
                                    _Qte_Used[detrestant.No_RecCode] += detrestant.UsedQte;
                                else
                                    _Qte_Used.Add(detrestant.No_RecCode, detrestant.UsedQte);

                                total += detrestant.UsedQte;
                            }

                            // A detail counts as delivered only when its entries sum to a non-zero
                            // value; its Qt_Liv is then replaced by that sum.
                            if (total != 0 && detcde.UsedQtes.Count > 0)
                            {
                                detcde.Qt_Liv = total;
                                qteLiv += total;
                                detailLivre = true;

                                pa = detcde.PA;
                                pv = detcde.PV;
                                paHC = detcde.PAHC;
                                // pa is passed by reference but keeps the detail's price here,
                                // because an order detail is always passed, and CreateDetMvt only
                                // sets Pa when DetCde is null.
                                Instructions instructionsdetcode = CreateDetMvt(magasin_entete, entfourn.Value, ligcde, detcde, ref pa);
                                // The order-detail update is added under the first returned
                                // instruction: the detmvt insert, or the article creation when
                                // CreateDetMvt has to create the article.
                                InstMajCde majcde = new InstMajCde(no_detcde, total, 0, "", true);
                                instructionsdetcode[0].Instructions.Add(majcde);
                                instructionLigne.Instructions.Add(instructionsdetcode);

                                // Plan entries remove the delivered quantity on the order side and
                                // add it on the reception side, each valued at the detail's PA.
                                // Example: 3 at PA 10 gives -3 and -30, then 3 and 30. Entries
                                // with zero quantity or zero value are left out.
                                InstPlantAchat.NiveauTaille toAddL = new InstPlantAchat.NiveauTaille();
                                toAddL.No_LibTaille = detcde.No_LibTaille;
                                toAddL.Qte = -total;
                                toAddL.PA = toAddL.Qte * detcde.PA;
                                if (toAddL.Qte != 0 && toAddL.PA != 0)
                                    LstEntree.Add(toAddL);

                                InstPlantAchat.NiveauTaille toAddS = new InstPlantAchat.NiveauTaille();
                                toAddS.No_LibTaille = detcde.No_LibTaille;
                                toAddS.Qte = total;
                                toAddS.PA = toAddS.Qte * detcde.PA;
                                if (toAddS.Qte != 0 && toAddS.PA != 0)
                                    LstSortie.Add(toAddS);
                            }
                        }

                        // Leftovers of the same model are attached to the first order line with
                        // that model and then removed, so no later line takes them again.
                        if (_CriteresRestants.ContainsKey(ligcde.No_Critmod))
                        {
                            _DetCde detcde = null;
                            // For a line without Pm that has a detail delivered in this run, the
                            // leftovers take their prices from the last delivered detail of this
                            // line. Otherwise CreateDetMvt looks up the prices from the articles.
                            if (!ligcde.Pm && detailLivre)
                            {
                                detcde = new _DetCde();
                                detcde.PA = pa;
                                detcde.PAHC = paHC;
                                detcde.PV = pv;
                            }

                            DetRestant rest = _CriteresRestants[ligcde.No_Critmod];
                            foreach (KeyValuePair<string, List<DetReceptionUsedQte>> usedqte in rest.ListUQDetails)
                            {
                                int total = 0;
                                foreach (DetReceptionUsedQte qte in usedqte.Value)
                                {
                                    // Zero entries are skipped so they touch neither _Qte_Used nor
                                    // the line total.
                                    if (qte.UsedQte == 0) continue;

                                    if (_Qte_Used.ContainsKey(qte.No_RecCode))
                                        _Qte_Used[qte.No_RecCode] += qte.UsedQte;
                                    else
                                        _Qte_Used.Add(qte.No_RecCode, qte.UsedQte);

                                    total += qte.UsedQte;
                                    qteLiv += qte.UsedQte;
                                }

                                if (total != 0)
                                    instructionLigne.Instructions.Add(CreateDetMvt(magasin_entete, ligcde.No_Critmod, usedqte.Key, total, detcde, ligcde.Pm, ref pa));
                            }

                            _CriteresRestants.Remove(ligcde.No_Critmod);
                        }

                        // Only for lines without Pm: the model's prices are updated from the last
                        // delivered detail, and only when an order detail was delivered, not for
                        // leftovers alone.
                        if (!ligcde.Pm && qteLiv != 0)
                        {
                            if (detailLivre)
                            {
                                InstMajPrix majprix = new InstMajPrix(ligcde.No_Critmod, magasin_entete, paHC, pa, pv, _Environment.UserParams.Comportement.TarificationDefaut);
                                instructionLigne.Instructions.Add(majprix);
                            }
                        }

                        // Also only without Pm: the average cost is updated once for the whole
                        // line with pa and the total quantity, leftovers included; lines with Pm
                        // get per-size updates from CreateDetMvt instead.
                        if (!ligcde.Pm && qteLiv != 0)
                        {
                            InstMajPAMP majpamp = new InstMajPAMP(ligcde.No_Critmod, magasin_entete, pa, qteLiv);
                            instructionLigne.Instructions.Add(majpamp);
                        }

                        // A line with nothing to write adds no row, and an order none of whose
                        // lines write gets no document.
                        if (instructionLigne.Instructions.Count > 0)
                        {
                            // Two plan movements are linked to the line when both lists have
                            // entries: quantities taken on the reception's store, collection and
                            // date, and quantities credited back on the order's store, collection
                            // and date.
                            if (LstSortie.Count != 0 && LstEntree.Count != 0)
                            {
                                GenPlan StockAPrendreDansCopie = new GenPlan(new[]{ new Field("no_magasin", _EnteteCB.No_Magasin), new Field("no_critmod", ligcde.No_Critmod), new Field("no_collection", _EnteteCB.No_Collection), new Field("date", _EnteteCB.Date) }, LstSortie, InstPlantAchat.TypeMouvement.Mvt);
                                GenPlan StockACrediterDansOriginal = new GenPlan(new[]{ new Field("no_magasin", entfourn.Value.No_Magasin), new Field("no_critmod", ligcde.No_Critmod), new Field("no_collection", entfourn.Value.No_Collection), new Field("date", entfourn.Value.Date) }, LstEntree, InstPlantAchat.TypeMouvement.Cde);
                                instructionLigne.Liens.Add(StockAPrendreDansCopie.IdInsttruction);
                                instructionLigne.Instructions.Add(StockAPrendreDansCopie);                                    
                                instructionLigne.Liens.Add(StockACrediterDansOriginal.IdInsttruction); instructionLigne.Instructions.Add(StockACrediterDansOriginal);
                            }

                            // The document is created on the order's first written line; the first
                            // document of the whole run and its store are kept for leftovers that
                            // match no order line.
                            if (no_entmvt == "")
                            {
                                no_entmvt = CreateEntMvt(entfourn.Key, magasin_entete, entfourn.Value);
                                if (premierNoEntmvt == "")
                                {
                                    premierNoEntmvt = no_entmvt;
                                    premierMagasin = magasin_entete;
                                }
                            }
                            instructionLigne.Fields.Add(new Field("no_entmvt", no_entmvt));
                            operationEntête.Instructions.Add(instructionLigne);
                        }

                        // Executes every _LignesBlocInstructions lines; the document header
                        // already exists, since CreateEntMvt executed before the line was added.
                        if (operationEntête.Instructions.Count >= _LignesBlocInstructions)
                        {
                            operationEntête.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                            operationEntête = new Operation();
                        }
                    }

                    if (no_entmvt != "")
                        no_bons.Add(no_entmvt);

                    if (operationEntête.Instructions.Count > 0)
                        operationEntête.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                }

                // Leftovers whose model appears on no order line each become one more line of the
                // first document.
                if (_CriteresRestants.Count > 0)
                {
                    // Store for these leftovers: the first document's store, or else the first
                    // order's store or the header store, by the same rule as for orders.
                    string magasin_entete = premierMagasin;

                    if (magasin_entete == "")
                    {
                        if (_UseCdeMags)
                        {
                            foreach (var item in _EntCdes)
                            {
                                magasin_entete = item.Value.No_Magasin;
                                break;
                            }
                        }
                        else
                            magasin_entete = _EnteteCB.No_Magasin;
                    }

                    Operation operationEntBQ = new Operation();
                    
                    // If no order produced a document, one is created on the first enumerated
                    // linked order so the leftovers have a document to go into.
                    if (premierNoEntmvt == "")
                    {
                        foreach (var item in _EntCdes)
                        {
                            premierNoEntmvt = CreateEntMvt(item.Key, magasin_entete, item.Value);
                            break;
                        }
                    }

                    foreach (KeyValuePair<string,DetRestant> rest in _CriteresRestants) 
                    {
                        // One line per remaining model, written directly into the first document.
                        InstructionInsert instructionLigneAelimineraLaFin = new InstructionInsert ("ligmvt",
                                        //Insertion des champs avec valeur
                                        new Field[] {
                                        new Field("no_entmvt", premierNoEntmvt),
                                        new Field("no_critmod", rest.Key) },
                                        //Insertion des auto calculs
                                        new AutoCalCul[] {
                                        new AutoCode("code_ligne", "no_entmvt"),
                                        new AutoMulti("ligmulti") });
                        
                        foreach (KeyValuePair<string, List<DetReceptionUsedQte>> usedqte in rest.Value.ListUQDetails) 
                        {
                            // pa is reset for each size and set by CreateDetMvt from article
                            // prices, since no order detail is passed; that value feeds the
                            // average cost update below.
                            decimal pa = 0;
                            int qt_liv = 0;
                            foreach (DetReceptionUsedQte qte in usedqte.Value) 
                            {
                                if (qte.UsedQte == 0) continue;

                                if (_Qte_Used.ContainsKey(qte.No_RecCode))
                                    _Qte_Used[qte.No_RecCode] += qte.UsedQte;
                                else
                                    _Qte_Used.Add(qte.No_RecCode, qte.UsedQte);
                                    
                                qt_liv += qte.UsedQte;
                            }

                            if (qt_liv != 0)
                                instructionLigneAelimineraLaFin.Instructions.Add(CreateDetMvt(magasin_entete, rest.Key, usedqte.Key, qt_liv, null, rest.Value.Pm, ref pa));

                            // Without Pm, the average cost is updated here per size, with that
                            // size's quantity only.
                            if (!rest.Value.Pm && qt_liv != 0)
                            {
                                InstMajPAMP majpamp = new InstMajPAMP(rest.Key, magasin_entete, pa, qt_liv);
                                instructionLigneAelimineraLaFin.Instructions.Add(majpamp);
                            }
                        }
                        
                        // A model whose sizes all total zero adds no line.
                        if (instructionLigneAelimineraLaFin.Instructions.Count > 0)
                            operationEntBQ.Instructions.Add(instructionLigneAelimineraLaFin);
                        
                        if (operationEntBQ.Instructions.Count >= _LignesBlocInstructions)
                        {
                            operationEntBQ.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                            operationEntBQ = new Operation();
                        }
                    }

                    // The first document may already be listed from the order loop, so it is added
                    // only if it is missing.
                    if(!no_bons.Contains(premierNoEntmvt))
                        no_bons.Add(premierNoEntmvt);

                    if (operationEntBQ.Instructions.Count > 0)
                        operationEntBQ.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                }

                // Marks each created document with maj = Totale in one final operation, after all
                // its lines are written.
                Operation operationFin = new Operation();
                foreach (string no_bon in no_bons)
                    operationFin.Instructions.Add(new InstUpdateNoInterne("entmvt", new Field[] { new Field("maj", (int)OpMaj.Totale) }, no_bon));

                if (operationFin.Instructions.Count > 0)
                    operationFin.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
            }
            else
			    _LogWriter.Add(LoadResources.LoadPack.Translate("Il n'y a aucune quantité à livrer"), Typeligne.Information);

            _LogWriter.Add(LoadResources.LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);
        }

        #region Code Bon Livraison

        /// <summary>
        /// Article prices and taxes for the delivery store, keyed by model and size, are loaded
        /// once per delivery store, on the first call to CreateDetMvt for that store, and cached
        /// for the whole run.
        /// </summary>
        Dictionary<CritTailleIndex, InfoArticle> _InfosArticles = null; 
        /// <summary>
        /// Articles of the current store grouped by model, used when the exact size has no article.
        /// </summary>
        Dictionary<string, List<InfoArticle>> _InfosCritArticles = null;
        /// <summary>
        /// Per-store copies of the two current-store maps, keyed by store number.
        /// </summary>
        Dictionary<string, Dictionary<CritTailleIndex, InfoArticle>> _InfosArticlesMags = new Dictionary<string, Dictionary<CritTailleIndex, InfoArticle>>();
        Dictionary<string, Dictionary<string, List<InfoArticle>>> _InfosCritArticlesMags = new Dictionary<string, Dictionary<string, List<InfoArticle>>>();

        /// <summary>
        /// Loads article prices and taxes for one store into _InfosArticles and _InfosCritArticles,
        /// which CreateDetMvt copies into the per-store caches right after. The filter takes every
        /// model and every size of all kept barcodes, so it can return articles for combinations
        /// that no barcode scanned.
        /// </summary>
        private void LectureNoArticles(string no_magasin) 
        {
            Dictionary<CritTailleIndex, InfoArticle> infosArticles = new Dictionary<CritTailleIndex, InfoArticle>();
            Dictionary<string, List<InfoArticle>> infoscritarticles = new Dictionary<string, List<InfoArticle>>();
            Dictionary<string, bool> cry = new Dictionary<string, bool>();
            Dictionary<string, bool> taille = new Dictionary<string, bool>();

            foreach (DetReception item in _CodesBarres.Values) 
            {
                if (!cry.ContainsKey(item.No_Critmod))
                    cry.Add(item.No_Critmod, true);
                
                if (!taille.ContainsKey(item.No_LibTaille))
                    taille.Add(item.No_LibTaille, true);
            }

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT a.no_article AS a_no_article, a.no_critmod AS a_no_critmod, a.no_libtaille AS a_no_libtaille, a.pa AS a_pa, ");
            // Taxes come back as multipliers: 1 plus the rate, or 1 when no rate applies. Example:
            // a rate of 0.2 gives 1.2.
            strBuilder.Append("a.pa_hc AS a_pa_hc, p.pv AS p_pv, 1 + COALESCE(tt1.taux, 0) AS taxe1, 1 + COALESCE(tt2.taux, 0) AS taxe2 ");
            // pv is the article's price in the user's default tarification.
            strBuilder.AppendFormat("FROM article AS a LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", _Environment.UserParams.Comportement.TarificationDefaut);
            strBuilder.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
            strBuilder.Append("LEFT JOIN modele AS mod ON (mod.no_modele = c.no_modele) ");
            strBuilder.Append("LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin) ");
            // The two taxes are the rows of the model's tax group for the article store's country,
            // with ordre 1 and ordre 10.
            strBuilder.Append("LEFT JOIN taxe AS t1 ON (t1.no_groupe_taxe = mod.no_groupe_taxe AND t1.no_pays = mag.no_pays AND t1.ordre = 1) ");
            strBuilder.Append("LEFT JOIN taxe AS t2 ON (t2.no_groupe_taxe = mod.no_groupe_taxe AND t2.no_pays = mag.no_pays AND t2.ordre = 10) ");
            // A rate applies when the reception date is on or after date_debut and before
            // date_fin.
            strBuilder.AppendFormat("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = t1.no_taxe AND tt1.date_debut <= '{0}' AND tt1.date_fin > '{0}') ", RepCommon.StringSQL.FormatSQLDate(_EnteteCB.Date));
            strBuilder.AppendFormat("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = t2.no_taxe AND tt2.date_debut <= '{0}' AND tt2.date_fin > '{0}') ", RepCommon.StringSQL.FormatSQLDate(_EnteteCB.Date));
            strBuilder.AppendFormat("WHERE a.no_magasin = '{0}' ", no_magasin);
            strBuilder.AppendFormat("AND a.no_critmod IN ({0}) AND a.no_libtaille IN ({1}) ", RepCommon.StringSQL.GenerationIN(cry.Keys), RepCommon.StringSQL.GenerationIN(taille.Keys));

            SQLDirectReader reader = new SQLDirectReader(_SqlConnection, strBuilder.ToString());
            reader.DatasTraitment += (Reader, SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        var tmpInfo = new InfoArticle();
                        tmpInfo.no_article = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
                        tmpInfo.pa = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
                        tmpInfo.pahc = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa_hc"));
                        tmpInfo.pv = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));
                        tmpInfo.pa2 = 0.0M;
                        tmpInfo.pahc2 = 0.0M;
                        tmpInfo.pv2 = 0.0M;
                        tmpInfo.taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
                        tmpInfo.taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));

                        string cd = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod"));
                        CritTailleIndex tmpKey = new CritTailleIndex(cd, SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille")));
                        // The first row for a model and size wins; the per-model list keeps
                        // articles in row order, and CreateDetMvt uses its first entry.
                        if (!infosArticles.ContainsKey(tmpKey))
                        {    
                            infosArticles.Add(tmpKey, tmpInfo);
                            if (!infoscritarticles.ContainsKey(cd))
                                infoscritarticles.Add(cd, new List<InfoArticle>());
                            infoscritarticles[cd].Add(tmpInfo);
                        }

                    }
                };
            reader.Execute(_MAJTraitment);

            // The results replace the current-store fields, so CreateDetMvt must store them per
            // store before another store is loaded.
            _InfosArticles = infosArticles;
            _InfosCritArticles = infoscritarticles;
        }

        /// <summary>
        /// Builds the instructions for one delivered size. Prices come from DetCde when it is
        /// given, else from the store's article for the model and size, else from the model's first
        /// article without Pm, else from GuessPrice. When no article exists for the size in the
        /// store, an InstArticle creation with a default-tarification price is returned ahead of
        /// the detmvt insert and linked to it. Pa is set only when DetCde is null.
        /// </summary>
        private Instructions CreateDetMvt(string no_magasin_a_livrer, string No_Critmod, string No_LibTaille, int QteLiv, _DetCde DetCde, bool Pm, ref decimal Pa)
        {
            if (!_InfosArticlesMags.ContainsKey(no_magasin_a_livrer))
            {
                LectureNoArticles(no_magasin_a_livrer);
                _InfosArticlesMags.Add(no_magasin_a_livrer, _InfosArticles);
                _InfosCritArticlesMags.Add(no_magasin_a_livrer, _InfosCritArticles);
            }
            _InfosArticles = _InfosArticlesMags[no_magasin_a_livrer];
            _InfosCritArticles = _InfosCritArticlesMags[no_magasin_a_livrer];

            InfoArticle tmpInfo = null;
            Instruction tmpInst = null;
            CritTailleIndex tmpIndex = new CritTailleIndex(No_Critmod, No_LibTaille);
            // Existing article: no creation instruction, and the article number and taxes come
            // from it.
            if (_InfosArticles.ContainsKey(tmpIndex))
            {
                tmpInfo = _InfosArticles[tmpIndex];
                if (DetCde == null)
                {
                    DetCde = new _DetCde();
                    DetCde.PA = tmpInfo.pa;
                    DetCde.PAHC = tmpInfo.pahc;
                    DetCde.PV = tmpInfo.pv;
                    Pa = tmpInfo.pa;
                }
            }
            else if (!Pm && _InfosCritArticles.ContainsKey(No_Critmod) )
            {
                // Same model without Pm but no article of this size: prices are copied from the
                // model's first article, while the article number and taxes written in detmvt come
                // from what GuessPrice returns.
                tmpInfo = _InfosCritArticles[No_Critmod][0];
                if (DetCde == null)
                {
                    DetCde = new _DetCde();
                    DetCde.PA = tmpInfo.pa;
                    DetCde.PAHC = tmpInfo.pahc;
                    DetCde.PV = tmpInfo.pv;
                    Pa = tmpInfo.pa;
                }

                // The guessed info is cached for this store, so a later call for the same model
                // and size takes the existing-article branch and adds no second creation.
                tmpInfo = GuessPrice(No_Critmod, no_magasin_a_livrer, No_LibTaille, _EnteteCB.Date);
                _InfosArticles.Add(tmpIndex, tmpInfo);
                tmpInst = new InstArticle(
                                    new Field("no_critmod", No_Critmod),
                                    new Field("no_magasin", no_magasin_a_livrer),
                                    new Field("no_libtaille", No_LibTaille),
                                    new Field("premier_pa", DetCde.PA),
                                    new Field("pa_hc", DetCde.PAHC),
                                    new Field("pa", DetCde.PA)
                            );
                tmpInst.Instructions.Add(new InstructionInsert(
                                        "prix_tarification",
                                        new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut),
                                        new Field("pv", DetCde.PV)
                                ));
            }
            else
            {
                // No article to copy from: GuessPrice supplies the article data, and also the
                // prices when DetCde is null.
                tmpInfo = GuessPrice(No_Critmod, no_magasin_a_livrer, No_LibTaille, _EnteteCB.Date);
                _InfosArticles.Add(tmpIndex, tmpInfo);
                if (DetCde == null)
                {
                    DetCde = new _DetCde();
                    DetCde.PA = tmpInfo.pa;
                    DetCde.PAHC = tmpInfo.pahc;
                    DetCde.PV = tmpInfo.pv;
                    Pa = tmpInfo.pa;
                }
                tmpInst = new InstArticle(
                                    new Field("no_critmod", No_Critmod),
                                    new Field("no_magasin", no_magasin_a_livrer),
                                    new Field("no_libtaille", No_LibTaille),
                                    new Field("premier_pa", DetCde.PA),
                                    new Field("pa_hc", DetCde.PAHC),
                                    new Field("pa", DetCde.PA)
                            );
                tmpInst.Instructions.Add(new InstructionInsert(
                                        "prix_tarification",
                                        new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut),
                                        new Field("pv", DetCde.PV)
                                ));
            }

            // no_ligmvt is written empty. A DetCde built in this method leaves PA2, PAHC2 and PV2
            // at zero.
            Instruction tmpInstMvt = new InstructionInsert("detmvt",
                        new Field("no_article", tmpInfo.no_article),
                        new Field("no_ligmvt", ""),
                        new Field("qt_liv", QteLiv),
                        new Field("pa_hc", DetCde.PAHC),
                        new Field("pa", DetCde.PA),
                        new Field("pv", DetCde.PV),
                        new Field("pa_hc2", DetCde.PAHC2),
                        new Field("pa2", DetCde.PA2),
                        new Field("pv2", DetCde.PV2),
                        new Field("taxe1", tmpInfo.taxe1),
                        new Field("taxe2", tmpInfo.taxe2)
                    );
            Instructions tmpInsts = new Instructions();

            // The creation comes before the detmvt insert and lists it in Liens. With Pm, the
            // price and average cost updates below are added only when no article is created.
            if (tmpInst != null)
            {
                tmpInst.Liens.Add(tmpInstMvt.IdInsttruction);
                tmpInsts.Add(tmpInst);
                tmpInsts.Add(tmpInstMvt);
            }
            else if (Pm)
            {
                // With Pm and an existing article, the default-tarification pv is overwritten with
                // DetCde.PV and the average cost is updated for this size alone.
                tmpInsts.Add(tmpInstMvt);
                InstructionUpdateWithCondition tmpMAJPrix = new InstructionUpdateWithCondition(
                        "prix_tarification",
                        new Field[] { new Field("pv", DetCde.PV) },
                        "no_article = '{0}' AND no_tarification = '{1}'",
                        new Field("no_article", tmpInfo.no_article),
                        new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut));
                tmpInsts.Add(tmpMAJPrix);

                InstMajPAMP majpamp = new InstMajPAMP(No_Critmod, no_magasin_a_livrer, No_LibTaille, DetCde.PA, QteLiv);
                tmpInsts.Add(majpamp);

            }
            else
                tmpInsts.Add(tmpInstMvt);

            return tmpInsts;
        }

        /// <summary>
        /// Detail insert for a delivered order detail. When the order's store is the delivery
        /// store, the order detail's own article, quantity, prices and taxes are written as they
        /// are. Otherwise the article is looked up in the delivery store through the other
        /// overload, keeping the order detail's prices.
        /// </summary>
        private Instructions CreateDetMvt(string no_magasin_a_livrer, _EntCde EntCde, _LigCde LigCde, _DetCde DetCde, ref decimal Pa)
        {
            if (EntCde.No_Magasin == no_magasin_a_livrer)
            {
                Instructions insts = new Instructions();

                insts.Add(new InstructionInsert("detmvt",
                    new Field("no_article", DetCde.No_Article),
                    new Field("no_ligmvt", ""),
                    new Field("qt_liv", DetCde.Qt_Liv),
                    new Field("pa_hc", DetCde.PAHC),
                    new Field("pa", DetCde.PA),
                    new Field("pv", DetCde.PV),
                    new Field("pa_hc2", DetCde.PAHC2),
                    new Field("pa2", DetCde.PA2),
                    new Field("pv2", DetCde.PV2),
                    new Field("taxe1", DetCde.Taxe1),
                    new Field("taxe2", DetCde.Taxe2)
                ));

                // With Pm, the article's default-tarification price and its per-size average cost
                // are updated from the order detail.
                if (LigCde.Pm)
                {
                    InstructionUpdateWithCondition tmpMAJPrix = new InstructionUpdateWithCondition(
                        "prix_tarification",
                        new Field[] { new Field("pv", DetCde.PV) },
                        "no_article = '{0}' AND no_tarification = '{1}'",
                        new Field("no_article", DetCde.No_Article),
                        new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut));
                    insts.Add(tmpMAJPrix);

                    InstMajPAMP majpamp = new InstMajPAMP(LigCde.No_Critmod, no_magasin_a_livrer, DetCde.No_LibTaille, DetCde.PA, DetCde.Qt_Liv);
                    insts.Add(majpamp);

                }

                return insts;
            }
            else
                return CreateDetMvt(no_magasin_a_livrer, LigCde.No_Critmod, DetCde.No_LibTaille, DetCde.Qt_Liv, DetCde, LigCde.Pm, ref Pa);
        }

        #endregion
        #endregion
    }
}
