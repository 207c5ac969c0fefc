/*
 * Runs a season-end cleanup that marks database rows for quarantine in three ordered passes and
 * writes a report of what was marked. Traitement first stores the caller's environment and
 * connection in fields, then validates the chosen collections through ControlCollection, which
 * also sets the _WorkDate cutoff. For each pass, _CalCulQuarantaine builds table instructions from
 * the options in _DonneeTFS and from the schema relations (with help from _Left and
 * GetArticlesASupprimer). Traitement then writes each instruction, reads a description of the
 * affected rows into a log, and sends the instruction and its log lines through SendToReplicateur.
 * Counts and per-collection lists gathered across all passes are sent last as one closing report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RepGestionBase;
using logger;
using Filters;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using RepCommon;
using RepGestionBase.Utilitaire;
using LoadResources;
using RepGestionBase.Replication;

namespace solreVo
{
    #region Classe clean
    /// <summary>
    /// Classe du traitement de nettoyage pour CleanBase
    /// </summary>
    public class Clean
    {
        #region Membre
        /// <summary>
        /// Number of quarantine passes Traitement runs; each value from 1 to Phase selects a case
        /// of the switch in _CalCulQuarantaine, which only has cases 1, 2 and 3, so any higher pass
        /// would return an empty instruction list.
        /// </summary>
        public const int Phase = 3;
        /// <summary>
        /// Cutoff date used by the pass 1 date conditions; ControlCollection sets it, and it keeps
        /// MinValue when TraitementArticle is false, which is also the only case where the pass 1
        /// block that reads it is skipped.
        /// </summary>
        private DateTime _WorkDate = DateTime.MinValue;
        /// <summary>
        /// The progress object, environment and connection are only assigned at the start of
        /// Traitement; ControlCollection, GetArticlesASupprimer, _Left and both SendToReplicateur
        /// overloads read these fields, so they rely on Traitement having run first.
        /// </summary>
        private TemplateObjet.ProgressTraitment _Traitment;
        private RepEnvironment _RepEnvironment;
        private IDbConnection _SqlConnection;
        /// <summary>
        /// Cleanup options read throughout: which parts to treat, the list of collection numbers,
        /// and the month and year counts that set each age cutoff.
        /// </summary>
        private CronArgsTFS _DonneeTFS;
        #endregion

        #region Constructeur
        /// <summary>
        /// Only keeps the options; no database work happens until Traitement is called.
        /// </summary>
        public Clean(CronArgsTFS DonneeTFS)
        {
            _DonneeTFS = DonneeTFS;
        }
        #endregion

        #region Methode public
        /// <summary>
        /// Traitement global du nettoyage. La méthode effectue les traitements suivant:
        /// - Controle la cohérence de la collection entré.
        /// - Effectue les appels des calculs de quarantaine pour les parties suivantes:
        ///     - Articles
        ///     - Clients
        ///     - Tables hors publipostage
        /// - Exécute les instructions de quarantaines.
        /// - Rapporte tout les resultats dans un log de fin de traitement.
        /// </summary>
        /// <param name="Traitment"></param>
        /// <param name="RepEnvironment"></param>
        /// <param name="SqlConnection"></param>
        public void Traitement(TemplateObjet.ProgressTraitment Traitment, RepGestionBase.RepEnvironment RepEnvironment, IDbConnection SqlConnection)
        {
            #region Rapport de fin de traitement
            // The fields above and _WorkDate are overwritten on every call, so locking the
            // instance keeps two concurrent Traitement calls on the same object from mixing their
            // connection, environment and cutoff date.
            lock (this)
            {
                _Traitment = Traitment;
                _RepEnvironment = RepEnvironment;
                _SqlConnection = SqlConnection;

                // Must come before the pass loop because pass 1 reads the _WorkDate set here; when
                // a collection date is missing or too recent it throws before the report header or
                // any quarantine instruction is sent.
                ControlCollection();

                // This writer holds only the report header; the loop replaces the variable with a
                // new writer for each instruction.
                LogWriter journal = new LogWriter(LoadPack.Translate("Résultat de traitement"), TypeLogApplicatif.TravauxFinSaisons);

                journal.Add(LoadPack.Translate("Rapport des travaux de fin de saisons..."));
                // The header is sent on its own before the passes so its return value can supply
                // the internal number shared by every later log entry.
                Instructions inst = journal.InstructionsWrite();

                NoReturns no = SendToReplicateur(_Traitment, inst);

                // The internal number comes from the return for the first instruction of the
                // header set; every InsertLigne call below receives it so all log lines are
                // written with the same number.
                string NoInterne = no.ReturnNo_Interne(inst[0].IdInsttruction);

                // Counters for tables that are only counted, not described; they add up across all
                // three passes and are reported once after the loop.
                int NoEntVte = 0, NoInvBar = 0, NoRecBar = 0, NoTraBar = 0, NoMvtBar = 0, NoPrixBar = 0, NoCarte = 0, NoJrn = 0, NoAchatCompte = 0, NoCompte = 0;

                // Receptions, transfers and orders are grouped by collection number; the
                // dictionaries live outside the pass loop, so codes found in different passes for
                // the same collection end up in one list.
                Dictionary<long, SupressionCollection> RecColDel = new Dictionary<long, SupressionCollection>();
                Dictionary<long, SupressionCollection> TraColDel = new Dictionary<long, SupressionCollection>();
                Dictionary<long, SupressionCollection> ComColDel = new Dictionary<long, SupressionCollection>();

                #region Traitement de quarantaine
                // Each pass is computed only after the previous pass's instructions have been
                // sent, and later conditions test quarantaine = 0 (for example critmod rows
                // counted in pass 3), so they see what the earlier passes already marked.
                for (int Passe = 1; Passe <= Phase; Passe++)
                {
                    // The daemon pool and the current connection are wrapped together and passed
                    // as the pool that pass 2 uses to build the client filter.
                    List<InstructionsTable> InstTables = _CalCulQuarantaine(new SqlDirectConnection(_RepEnvironment.Daemon.SqlPool, SqlConnection), _RepEnvironment.UserParams, Passe);

                    #region Traitements des instructions "Table"
                    Instructions LesInstructions = new Instructions();
                    // Each table instruction turns its condition into written instructions using
                    // the progress object and the connection, and the results are collected into
                    // one set for this pass.
                    foreach (InstructionsTable Instruct in InstTables)
                    {
                        LesInstructions.Add(Instruct.InstructionsWrite(Traitment, SqlConnection));
                    }
                    #endregion

                    #region Traitement des instructions "Update"
                    int count = 0;
                    // The foreach casts every element to InstQuarantaineMasse, so every
                    // instruction written above must be of that type or the cast throws.
                    foreach (InstQuarantaineMasse Quarantaine in LesInstructions)
                    {
                        count = count + 1;
                        // A fresh writer per instruction keeps its log lines apart; the anonymous
                        // reader delegates below capture the journal variable and add to whichever
                        // writer it holds at that moment.
                        journal = new LogWriter();

                        // Dispatch is on the exact table name; tables with no case here (such as
                        // entsol, detvte, modele, photo or article) get no log lines but are still
                        // sent below.
                        switch (Quarantaine.Table)
                        {
                            #region critmod
                            case "critmod":
                                {
                                    // One row per critmod with brand name, model code and the four
                                    // level labels; ordering by brand first keeps each brand's
                                    // rows together, which the grouping in the delegate depends
                                    // on.
                                    SQLDirectReader ReaderCritmod = new SQLDirectReader(_SqlConnection, "SELECT ma.nom, code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle FROM modele AS m "
                                            + "LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele) "
                                            + "LEFT JOIN niveau1 as n1 ON (n1.no_niveau1 = c.no_niveau1) "
                                            + "LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) "
                                            + "LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) "
                                            + "LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) "
                                            + "LEFT JOIN marque AS ma ON (ma.no_marque =  m.no_marque) "
                                            + "WHERE c.no_critmod IN (" + StringSQL.GenerationIN(Quarantaine.ListNo) + ") "
                                            + "GROUP BY ma.nom, m.code_modele, c.no_critmod, n1.libelle, n2.libelle, n3.libelle, n4.libelle "
                                            + "ORDER BY ma.nom, m.code_modele, c.no_critmod "
                                                                      );
                                    // Every reader in this class uses the same timeout value.
                                    ReaderCritmod.QueryTimeOut = 172800000;
                                    ReaderCritmod.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        // nom is the brand of the group being built; StrBuilder
                                        // stays null until the first row, so an empty result adds
                                        // no line.
                                        string nom = "";
                                        StringBuilder StrBuilder = null;
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            string SaisonMarque = SqlDataResult.DataReader.GetString(0).ToUpper();

                                            // A change of brand flushes the previous brand's line
                                            // and starts a new one; for rows brand A: M1, M2 then
                                            // brand B: M3, two lines are written, "...A : M1 ;
                                            // M2." and "...B : M3.".
                                            if (SaisonMarque != nom)
                                            {
                                                if (StrBuilder != null)
                                                {
                                                    // Removing the last three characters drops the
                                                    // trailing " ; " separator appended after the final
                                                    // model, and a period ends the line.
                                                    journal.Add(StrBuilder.Remove(StrBuilder.Length - 3, 3).Append(".").ToString());
                                                }

                                                StrBuilder = new StringBuilder();
                                                StrBuilder.Append(LoadPack.StringFormat("Les modèles suivants de la marque {0} ont été marqués pour suppression : ", new object[] { SaisonMarque }));
                                                nom = SaisonMarque;
                                            }

                                            // The four level labels are each styled and combined
                                            // with FormatString.SansChaineVide, and the result is
                                            // combined again with the uppercased model code before
                                            // the separator.
                                            string caracteristiques = FormatString.SansChaineVide(new string[] {
                                                                    FormatString.Style(SqlDataResult.DataReader.GetString(2)),
                                                                    FormatString.Style(SqlDataResult.DataReader.GetString(3)),
                                                                    FormatString.Style(SqlDataResult.DataReader.GetString(4)),
                                                                    FormatString.Style(SqlDataResult.DataReader.GetString(5)) });

                                            StrBuilder.Append(FormatString.SansChaineVide(new string[] { SqlDataResult.DataReader.GetString(1).ToUpper(),
                                                                                       caracteristiques })
                                                             );
                                            StrBuilder.Append(" ; ");
                                        }
                                        // The last brand is never followed by a brand change, so
                                        // its line is flushed here after the loop.
                                        if (StrBuilder != null)
                                        {
                                            journal.Add(StrBuilder.Remove(StrBuilder.Length - 3, 3).Append(".").ToString());
                                        }
                                    };
                                    ReaderCritmod.Execute(_Traitment);
                                }
                                break;
                            #endregion

                            #region entcde
                            case "entcde":
                                {
                                    // Selects the code and collection of each order being
                                    // quarantined; date_ent is in the GROUP BY so the query can be
                                    // ordered by it.
                                    SQLDirectReader ReaderCommande = new SQLDirectReader(_SqlConnection, "SELECT e.code_ent, e.no_collection, col.libelle FROM entcde AS e "
                                        + "LEFT JOIN collection AS col ON (e.no_collection=col.no_collection) "
                                        + "WHERE e.no_entcde IN (" + StringSQL.GenerationIN(Quarantaine.ListNo) + ") "
                                        + "GROUP BY e.no_collection, code_ent, e.date_ent, col.libelle ORDER BY e.date_ent");
                                    ReaderCommande.QueryTimeOut = 172800000;
                                    ReaderCommande.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                        {
                                            while (SqlDataResult.DataReader.Read())
                                            {
                                                long Collection = SqlDataResult.DataReader.GetInt64(1);
                                                string Code = SqlDataResult.DataReader.GetString(0);
                                                string NomCollection = SqlDataResult.DataReader.GetString(2);
                                                // Codes are stored with their ", " suffix and
                                                // compared in that form, so a code appears once per
                                                // collection even if it comes back in several rows
                                                // or passes.
                                                if (ComColDel.ContainsKey(Collection))
                                                {
                                                    if (!ComColDel[Collection].texte.Contains(Code + ", "))
                                                    {
                                                        ComColDel[Collection].texte.Add(Code + ", ");
                                                    }
                                                }
                                                else
                                                {
                                                    // Only the first row of a collection sets its label;
                                                    // later rows for that collection only add codes.
                                                    SupressionCollection Sup = new SupressionCollection();
                                                    Sup.nom_collection = NomCollection;
                                                    Sup.texte.Add(Code + ", ");
                                                    ComColDel.Add(Collection, Sup);
                                                }
                                            }
                                        };
                                    ReaderCommande.Execute(_Traitment);
                                }
                                break;
                            #endregion

                            #region entmvt
                            case "entmvt":
                                {
                                    // Same grouping as for orders, for receptions into RecColDel.
                                    SQLDirectReader ReaderReception = new SQLDirectReader(_SqlConnection, "SELECT e.code_ent, e.no_collection, col.libelle FROM entmvt AS e "
                                        + "LEFT JOIN collection AS col ON (e.no_collection=col.no_collection) "
                                        + "WHERE e.no_entmvt IN (" + StringSQL.GenerationIN(Quarantaine.ListNo) + ") "
                                        + "GROUP BY e.no_collection, e.code_ent, e.date_ent, col.libelle ORDER BY e.date_ent");
                                    ReaderReception.QueryTimeOut = 172800000;
                                    ReaderReception.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            long Collection = SqlDataResult.DataReader.GetInt64(1);
                                            string Code = SqlDataResult.DataReader.GetString(0);
                                            string NomCollection = SqlDataResult.DataReader.GetString(2);
                                            if (RecColDel.ContainsKey(Collection))
                                            {
                                                // Duplicate codes are skipped in the same way as for
                                                // orders.
                                                if (!RecColDel[Collection].texte.Contains(Code + ", "))
                                                {
                                                    RecColDel[Collection].texte.Add(Code + ", ");
                                                }
                                            }
                                            else
                                            {
                                                SupressionCollection Sup = new SupressionCollection();
                                                Sup.texte.Add(Code + ", ");
                                                Sup.nom_collection = NomCollection;
                                                RecColDel.Add(Collection, Sup);
                                            }
                                        }
                                    };
                                    ReaderReception.Execute(_Traitment);
                                }
                                break;
                            #endregion

                            #region enttra
                            case "enttra":
                                {
                                    // Same grouping again, for transfers into TraColDel.
                                    SQLDirectReader ReaderTransfert = new SQLDirectReader(_SqlConnection, "SELECT e.code_ent, e.no_collection, col.libelle FROM enttra AS e "
                                        + "LEFT JOIN collection AS col ON (e.no_collection=col.no_collection) "
                                        + "WHERE e.no_enttra IN (" + StringSQL.GenerationIN(Quarantaine.ListNo) + ") "
                                        + "GROUP BY e.no_collection, e.code_ent, e.date_ent, col.libelle ORDER BY e.date_ent");
                                    ReaderTransfert.QueryTimeOut = 172800000;
                                    ReaderTransfert.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            long Collection = SqlDataResult.DataReader.GetInt64(1);
                                            string Code = SqlDataResult.DataReader.GetString(0);
                                            string NomCollection = SqlDataResult.DataReader.GetString(2);
                                            if (TraColDel.ContainsKey(Collection))
                                            {
                                                // Duplicate codes are skipped per collection as
                                                // above.
                                                if (!TraColDel[Collection].texte.Contains(Code + ", "))
                                                {
                                                    TraColDel[Collection].texte.Add(Code + ", ");
                                                }
                                            }
                                            else
                                            {
                                                SupressionCollection Sup = new SupressionCollection();
                                                Sup.texte.Add(Code + ", ");
                                                Sup.nom_collection = NomCollection;
                                                TraColDel.Add(Collection, Sup);
                                            }
                                        }
                                    };
                                    ReaderTransfert.Execute(_Traitment);
                                }
                                break;
                            #endregion

                            #region membre
                            case "membre":
                                {
                                    // All members of this instruction go into one log line,
                                    // ordered by last name then first name.
                                    SQLDirectReader ReaderMembre = new SQLDirectReader(_SqlConnection, "SELECT nom, prenom FROM membre AS m WHERE m.no_membre IN (" + StringSQL.GenerationIN(Quarantaine.ListNo) + ") ORDER BY m.nom, m.prenom");
                                    ReaderMembre.QueryTimeOut = 172800000;
                                    ReaderMembre.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        StringBuilder StrBuilder = new StringBuilder();
                                        StrBuilder.Append(LoadPack.Translate("Les clients suivants ont été marqués pour suppression : "));
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            StrBuilder.Append(SqlDataResult.DataReader.GetString(0).ToUpper() + " " + FormatString.StylePrenom(SqlDataResult.DataReader.GetString(1)) + ", ");
                                        }
                                        journal.Add(StrBuilder.Remove(StrBuilder.Length - 2, 2).Append(".").ToString());
                                    };
                                    ReaderMembre.Execute(_Traitment);
                                }
                                break;
                            #endregion

                            #region bon
                            case "bon":
                                {
                                    // Vouchers are listed by the code found through the code
                                    // table, sorted by that code.
                                    SQLDirectReader ReaderBon = new SQLDirectReader(_SqlConnection, "SELECT c.code FROM bon AS b LEFT JOIN code AS c ON (b.no_code = c.no_code) WHERE b.no_bon IN (" + StringSQL.GenerationIN(Quarantaine.ListNo) + ") ORDER BY c.code");
                                    ReaderBon.QueryTimeOut = 172800000;
                                    ReaderBon.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        StringBuilder StrBuilder = new StringBuilder();
                                        StrBuilder.Append(LoadPack.Translate("Les bons suivants ont été marqués pour suppression : "));
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            // Codes are trimmed before joining, and the final ", "
                                            // is replaced with a period once all rows are read.
                                            StrBuilder.Append(SqlDataResult.DataReader.GetString(0).Trim() + ", ");
                                        }
                                        journal.Add(StrBuilder.Remove(StrBuilder.Length - 2, 2).Append(".").ToString());
                                    };
                                    ReaderBon.Execute(_Traitment);
                                }
                                break;
                            #endregion

                            #region cp_carte
                            case "cp_carte":
                                {
                                    // Count-only tables run no query; the number of ids in this
                                    // instruction is added to the matching counter, which may grow
                                    // in more than one pass.
                                    NoCarte += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Vente
                            case "entvte":
                                {
                                    NoEntVte += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Inventaire
                            case "entinvbar":
                                {
                                    NoInvBar += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Reception
                            case "entrecbar":
                                {
                                    NoRecBar += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Transfert
                            case "enttrabar":
                                {
                                    NoTraBar += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Retour fourisseur
                            case "entmvtbar":
                                {
                                    NoMvtBar += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Changement de prix
                            case "entprixbar":
                                {
                                    NoPrixBar += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region LogApplicatif
                            case "logapplicatif":
                                {
                                    NoJrn += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Compte
                            case "compte":
                                {
                                    NoCompte += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion

                            #region Achat
                            case "achats":
                                {
                                    NoAchatCompte += Quarantaine.ListNo.Count;
                                }
                                break;
                            #endregion
                        }

                        // The instruction is sent only after its rows have been described, so the
                        // description queries above read the rows before this quarantine runs.
                        SendToReplicateur(Traitment, Quarantaine);

                        // The log lines gathered for this one instruction are written into a new
                        // set with the shared internal number and sent right after the
                        // instruction.
                        Instructions CleanBaseInst = new Instructions();

                        journal.InsertLigne(CleanBaseInst, NoInterne);

                        SendToReplicateur(Traitment, CleanBaseInst);
                    }
                    #endregion
                }
                #endregion

                #region Rapport de fin de traitement
                // After all passes, the per-collection dictionaries and counters are turned into
                // the closing report.
                StringBuilder TmpComColDel = new StringBuilder();
                StringBuilder TmpRecColDel = new StringBuilder();
                StringBuilder TmpTraColDel = new StringBuilder();
                #region Commande
                // Each collection adds a header followed by its codes; the last ", " is replaced
                // with ". ", so collections with codes C1, C2 and C3 give "... : C1, C2. ... : C3.
                // " as one log line.
                foreach (KeyValuePair<long, SupressionCollection> Sup in ComColDel)
                {
                    TmpComColDel.AppendFormat("Les commandes de la collection {0} ont été marquées pour suppression : ",
                                              Sup.Value.nom_collection);
                    foreach (String texte in Sup.Value.texte)
                    {
                        TmpComColDel.Append(texte);
                    }
                    TmpComColDel = TmpComColDel.Remove(TmpComColDel.Length - 2, 2).Append(". ");
                }
                // When no order was quarantined the builder is empty and no line is added.
                if (TmpComColDel.Length > 0)
                {
                    journal.Add(TmpComColDel.ToString());
                }
                #endregion

                #region Reception
                // Receptions are reported the same way from RecColDel.
                foreach (KeyValuePair<long, SupressionCollection> Sup in RecColDel)
                {
                    TmpRecColDel.AppendFormat("Les réceptions de la collection {0} ont été marquées pour suppression : ",
                                              Sup.Value.nom_collection);
                    foreach (String texte in Sup.Value.texte)
                    {
                        TmpRecColDel.Append(texte);
                    }
                    TmpRecColDel = TmpRecColDel.Remove(TmpRecColDel.Length - 2, 2).Append(". ");
                }
                if (TmpRecColDel.Length > 0)
                {
                    journal.Add(TmpRecColDel.ToString());
                }
                #endregion

                #region Transfert
                // Transfers are reported the same way from TraColDel.
                foreach (KeyValuePair<long, SupressionCollection> Sup in TraColDel)
                {
                    TmpTraColDel.AppendFormat("Les transferts de la collection {0} ont été marqués pour suppression : ",
                                              Sup.Value.nom_collection);
                    foreach (String texte in Sup.Value.texte)
                    {
                        TmpTraColDel.Append(texte);
                    }
                    TmpTraColDel = TmpTraColDel.Remove(TmpTraColDel.Length - 2, 2).Append(". ");
                }
                if (TmpTraColDel.Length > 0)
                {
                    journal.Add(TmpTraColDel.ToString());
                }
                #endregion

                // Each count-only table gets a line only when its total over all passes is above
                // zero.
                if (NoEntVte > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} ventes ont été suprimées.", new object[] { NoEntVte.ToString() }));
                }
                if (NoInvBar > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} fichiers d'inventaires par CB ont été supprimés.", new object[] { NoInvBar.ToString() }));
                }
                if (NoRecBar > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} fichiers de receptions par CB ont été supprimés.", new object[] { NoRecBar.ToString() }));
                }
                if (NoTraBar > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} fichiers de transfert par CB ont été supprimés.", new object[] { NoTraBar.ToString() }));
                }
                if (NoMvtBar > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} fichiers de retour fournisseur par CB ont été supprimés.", new object[] { NoMvtBar.ToString() }));
                }
                if (NoPrixBar > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} fichiers de changement de prix par CB ont été supprimés.", new object[] { NoPrixBar.ToString() }));
                }
                if (NoCarte > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} cartes prépayées ont été supprimés.", new object[] { NoCarte.ToString() }));
                }
                if (NoJrn > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} entrées du journal ont été supprimées.", new object[] { NoJrn.ToString() }));
                }
                if (NoAchatCompte > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} entrées d'achats clients ont été supprimées.", new object[] { NoAchatCompte.ToString() }));
                }
                if (NoCompte > 0)
                {
                    journal.Add(LoadPack.StringFormat("{0} entrées de comptes clients ont été supprimées.", new object[] { NoCompte.ToString() }));
                }

                Instructions CleanBase = new Instructions();
                journal.InsertLigne(CleanBase, NoInterne);
                #endregion

                // The closing report is the last thing sent.
                SendToReplicateur(Traitment, CleanBase);
            }
            #endregion
        }
        #endregion

        #region Methode prive
        /// <summary>
        /// Méthode de vérification d'existance de la date de début des collections
        /// </summary>
        private void ControlCollection()
        {
            // Collection dates are only checked when articles are treated, since only that part
            // uses _WorkDate.
            if (_DonneeTFS.TraitementArticle)
            {
                #region Evaluation de l'existance des dates de chaque collections
                // The first reader rejects the run if any selected collection has no start date.
                SQLDirectReader ReaderDate = new SQLDirectReader(_SqlConnection, String.Format("SELECT date_debut FROM collection WHERE no_collection IN({0})", StringSQL.GenerationIN(_DonneeTFS.ListeDesCollection)));
                ReaderDate.QueryTimeOut = 172800000;
                ReaderDate.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // Called on every row before the null test.
                        Reader.CancelCheck();
                        if (SqlDataResult.DataReader.IsDBNull(0)) // si null --> on quitte le traitement
                        {
                            throw new UEG_Exception(16777353);
                        }
                    }
                };
                ReaderDate.Execute(_Traitment);
                #endregion
                #region Evaluation de si ces dates sont correcte
                // Looks for the earliest start date among all collections that start strictly
                // after the latest start date of the selected ones; the text result is parsed back
                // into a date.
                SQLDirectReader ReaderCollection = new SQLDirectReader(_SqlConnection, String.Format("SELECT UPPER(MIN(date_debut)::text) FROM collection WHERE COALESCE(date_debut,  '0001-01-01'::date) > (SELECT MAX(COALESCE(date_debut,  '0001-01-01'::date)) FROM collection WHERE no_collection IN({0}))", StringSQL.GenerationIN(_DonneeTFS.ListeDesCollection)));
                ReaderCollection.QueryTimeOut = 172800000;
                ReaderCollection.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    // The default is MaxValue, so when no later collection exists (the query
                    // yields NULL) the test below throws.
                    _WorkDate = DateTime.MaxValue;
                    if (SqlDataResult.DataReader.Read())
                    {
                        if (!SqlDataResult.DataReader.IsDBNull(0))
                        {
                            _WorkDate = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0));      // si pas Null --> on prend
                        }
                    }
                    // The next collection must have started at least a year ago; if it started 18
                    // months ago the check passes and that start becomes the cutoff, if it started
                    // 6 months ago the run stops here.
                    if (_WorkDate.Date > DateTime.Now.AddYears(-1).Date)
                    {
                        throw new UEG_Exception(16777354);
                    }
                };
                ReaderCollection.Execute(_Traitment);
                #endregion
            }
        }
        /// <summary>
        /// Méthode qui envoi les instructions spécifiés par source au serveur SQL, pour exécution.
        /// </summary>
        /// <param name="Source">Source du traitement.</param>
        /// <param name="Instruction">Liste des instructions à tratier.</param>
        /// <returns>Resultat du traitement.</returns>
        public NoReturns SendToReplicateur(TemplateObjet.ProgressTraitment Source, Instruction Instruction)
        {
            // Wraps the single instruction in a new Operation and runs it with the environment and
            // connection stored by Traitement; the return is what Traitement reads the internal
            // number from.
            Operation OperationInst = new Operation();
            OperationInst.Instructions.Add(Instruction);
            NoReturns Return = OperationInst.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
            return (Return);
        }
        /// <summary>
        /// Méthode qui envoi les instructions spécifiés par source au serveur SQL, pour exécution.
        /// </summary>
        /// <param name="Source">Source du traitement.</param>
        /// <param name="Instructions">Liste des instructions à tratier.</param>
        /// <returns>Resultat du traitement.</returns>
        public NoReturns SendToReplicateur(TemplateObjet.ProgressTraitment Source, Instructions Instructions)
        {
            // Same as the single-instruction overload, but adds a whole set of instructions to one
            // Operation.
            Operation OperationInst = new Operation();
            OperationInst.Instructions.Add(Instructions);
            NoReturns Return = OperationInst.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
            return (Return);
        }
        /// <summary>
        /// Méthode de création des instructions de quarantaine.
        /// </summary>
        /// <param name="Pool">Pool de connexions sql.</param>
        /// <param name="Params">Pramaètre utilisateur de l'application.</param>
        /// <param name="Passe">Pass de traitement sur la base(base, puis cleanbase).</param>
        /// <returns>Retourne une collection d'instructions de quarantaine.</returns>
        private List<InstructionsTable> _CalCulQuarantaine(ISqlConnectionsPool Pool, ParamsValues Params, int Passe)
        {
            // Taken once so every month or year cutoff computed in this pass is based on the same
            // instant.
            DateTime DateNow = DateTime.Now;
            #region Préparation
            List<InstructionsTable> Instructs = new List<InstructionsTable>();
            #endregion

            switch (Passe)
            {
                #region Table
                // Pass 1 selects rows directly by collection or by date; nothing here depends on
                // rows quarantined in the same pass.
                case 1:
                    {
                        #region Articles
                        if (_DonneeTFS.TraitementArticle)
                        {
                            // The forms that take a column and the collection list select rows of
                            // these tables by their no_collection.
                            Instructs.Add(new InstructionsTable("entmvt", "no_collection", _DonneeTFS.ListeDesCollection));
                            Instructs.Add(new InstructionsTable("enttra", "no_collection", _DonneeTFS.ListeDesCollection));

                            // With RelicatCde, orders of the collections are only selected when
                            // ordered minus delivered minus cancelled quantity is zero or less;
                            // otherwise every order of those collections is selected.
                            if (_DonneeTFS.RelicatCde)
                            {
                                Instructs.Add(new InstructionsTable("entcde", "no_collection", _DonneeTFS.ListeDesCollection, "qt_cde - qt_liv - qt_ann <= 0"));
                            }
                            else
                            {
                                Instructs.Add(new InstructionsTable("entcde", "no_collection", _DonneeTFS.ListeDesCollection));
                            }

                            // The forms that take a column and a date compare that column with the
                            // _WorkDate cutoff set by ControlCollection.
                            Instructs.Add(new InstructionsTable("entsol", "date_fin", _WorkDate));
                            Instructs.Add(new InstructionsTable("entvte", "date_vte", _WorkDate));
                            // Sale detail lines are selected by this condition alone, with no date
                            // or collection.
                            Instructs.Add(new InstructionsTable("detvte", "date_vte IS NULL OR no_ligvte IS NULL"));

                            Instructs.Add(new InstructionsTable("compterpassage", "date", _WorkDate));
                            Instructs.Add(new InstructionsTable("entremisebanque", "date", _WorkDate));

                            Instructs.Add(new InstructionsTable("remisebanque", "date_vte", _WorkDate));
                            Instructs.Add(new InstructionsTable("objectif", "date_vte", _WorkDate));
                            Instructs.Add(new InstructionsTable("objectifs_vendeur", "date_vte", _WorkDate));

                            Instructs.Add(new InstructionsTable("si_colis", "date_recu", _WorkDate));
                            // Client orders before the cutoff date are only selected when their
                            // state is one of the two literal values.
                            Instructs.Add(new InstructionsTable("si_entcdecli", string.Format("date_cde < '{0}' AND (si_entcdecli.etat = '{1}' OR si_entcdecli.etat = '{2}')", StringSQL.FormatSQLDateTime(_WorkDate), 40, 50)));

                            Instructs.Add(new InstructionsTable("entplan", "no_collection", _DonneeTFS.ListeDesCollection));

                            Instructs.Add(new InstructionsTable("entprixbar", "no_collection", _DonneeTFS.ListeDesCollection));
                            Instructs.Add(new InstructionsTable("entmvtbar", "no_collection", _DonneeTFS.ListeDesCollection));
                            Instructs.Add(new InstructionsTable("entrecbar ", "no_collection", _DonneeTFS.ListeDesCollection));
                            Instructs.Add(new InstructionsTable("enttrabar ", "no_collection", _DonneeTFS.ListeDesCollection));

                            Instructs.Add(new InstructionsTable("entinvbar", "date", _WorkDate));

                            Instructs.Add(new InstructionsTable("planguelte", "datefin", _WorkDate));

                            Instructs.Add(new InstructionsTable("logapplicatif", "datetime", _WorkDate));

                            Instructs.Add(new InstructionsTable("lotplan", "datefin", _WorkDate));
                            // Lots and promotion groups are selected through their lot plan's end
                            // date, with the same cutoff used for the lot plans on the line above.
                            Instructs.Add(new InstructionsTable("lot", String.Format("lot.no_lot IN(SELECT l.no_lot FROM lot AS l LEFT JOIN lotplan AS pl ON(pl.no_lotplan = l.no_lotplan) WHERE pl.datefin < '{0}')", StringSQL.FormatSQLDate(_WorkDate))));
                            Instructs.Add(new InstructionsTable("promogroup", String.Format("promogroup.no_promogroup IN(SELECT pg.no_promogroup FROM promogroup AS pg LEFT JOIN lotplan AS pl ON(pl.no_lotplan = pg.no_lotplan) WHERE pl.datefin < '{0}')", StringSQL.FormatSQLDate(_WorkDate))));

                            // Vouchers are selected when their validity date has passed or their
                            // return date is before the cutoff.
                            Instructs.Add(new InstructionsTable("bon", string.Format("(date_validite < '{0}' AND date_validite IS not null) OR date_retour < '{0}' ORDER BY no_bon ", StringSQL.FormatSQLDate(_WorkDate))));
                            // Prepaid cards are selected when their validity date has passed or
                            // when verrou is true.
                            Instructs.Add(new InstructionsTable("cp_carte", string.Format("(date_validite < '{0}' AND date_validite IS not null) OR verrou", StringSQL.FormatSQLDate(_WorkDate))));

                            // These barcode tables also get collection-based instructions above
                            // and may get month-based ones below; each instruction is separate, so
                            // a table can be processed more than once in the same pass.
                            Instructs.Add(new InstructionsTable("entinvbar", string.Format("date < '{0}' ORDER BY no_entinvbar", StringSQL.FormatSQLDate(_WorkDate))));
                            Instructs.Add(new InstructionsTable("entmvtbar", string.Format("date < '{0}' ORDER BY no_entmvtbar", StringSQL.FormatSQLDate(_WorkDate))));
                            Instructs.Add(new InstructionsTable("entprixbar", string.Format("date < '{0}' ORDER BY no_entprixbar", StringSQL.FormatSQLDate(_WorkDate))));
                            Instructs.Add(new InstructionsTable("entrecbar", string.Format("date < '{0}' ORDER BY no_entrecbar", StringSQL.FormatSQLDate(_WorkDate))));
                            Instructs.Add(new InstructionsTable("enttrabar", string.Format("date < '{0}' ORDER BY no_enttrabar", StringSQL.FormatSQLDate(_WorkDate))));
                        }
                        #endregion
                        #region Bons
                        if (_DonneeTFS.TraitementBon)
                        {
                            // Each optional block needs both its flag and a month count above
                            // zero; with a count of 6, vouchers issued before now minus 6 months
                            // are selected, and a count of 0 adds nothing.
                            if (_DonneeTFS.MoisBon > 0)
                            {
                                Instructs.Add(new InstructionsTable("bon",
                                    string.Format("date_emis < '{0}' ORDER BY no_bon", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisBon)))));
                            }
                        }
                        #endregion
                        #region Barres
                        if (_DonneeTFS.Barres)
                        {
                            if (_DonneeTFS.MoisBarres > 0)
                            {
                                // The same month cutoff from MoisBarres is computed again for each
                                // of the five barcode tables.
                                Instructs.Add(new InstructionsTable("entinvbar",
                                    string.Format("date < '{0}' ORDER BY no_entinvbar", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisBarres)))));

                                Instructs.Add(new InstructionsTable("entmvtbar",
                                    string.Format("date < '{0}' ORDER BY no_entmvtbar", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisBarres)))));

                                Instructs.Add(new InstructionsTable("entprixbar",
                                    string.Format("date < '{0}' ORDER BY no_entprixbar", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisBarres)))));

                                Instructs.Add(new InstructionsTable("entrecbar",
                                    string.Format("date < '{0}' ORDER BY no_entrecbar", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisBarres)))));

                                Instructs.Add(new InstructionsTable("enttrabar",
                                    string.Format("date < '{0}' ORDER BY no_enttrabar", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisBarres)))));
                            }
                        }
                        #endregion
                        #region Cartes P
                        if (_DonneeTFS.TraitementCarteP)
                        {
                            if (_DonneeTFS.MoisCarteP > 0)
                            {
                                // Prepaid cards must be issued before the month cutoff and, in
                                // addition, either have a validity date before now or be locked by
                                // verrou.
                                Instructs.Add(new InstructionsTable("cp_carte",
                                    string.Format("date_emit < '{0}' AND ((date_validite IS not null AND date_validite < '{1}') OR verrou) ", StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisCarteP)), StringSQL.FormatSQLDate(DateNow))));
                            }
                        }
                        #endregion
                        #region Journaux
                        if (_DonneeTFS.Journaux)
                        {
                            if (_DonneeTFS.MoisJournaux > 0)
                            {
                                // Journal entries are selected by their datetime column against
                                // the month cutoff.
                                Instructs.Add(new InstructionsTable("logapplicatif", "datetime", DateNow.AddMonths(-_DonneeTFS.MoisJournaux)));
                            }
                        }
                        #endregion
                        #region Achat compte
                        if (_DonneeTFS.TraitmentAchatCompte)
                        {
                            if (_DonneeTFS.MoisAchatCompte > 0)
                            {
                                // Client purchases older than the month cutoff are selected by
                                // date_vte.
                                Instructs.Add(new InstructionsTable("achats",
                                        "date_vte", DateNow.AddMonths(-_DonneeTFS.MoisAchatCompte)));

                                #region Cartons bleus

                                // Selects account entries older than the cutoff, not yet
                                // quarantined, whose reglement flag under the mask matches none of
                                // the four values listed; the instruction is built with an empty
                                // condition and its Query is set directly.
                                StringBuilder StrCre = new StringBuilder();

                                StrCre.Append("SELECT no_compte ");
                                StrCre.Append("FROM compte ");
                                StrCre.Append("LEFT JOIN reglement ON(compte.no_reglement = reglement.no_reglement) ");
                                StrCre.AppendFormat("WHERE compte.date_vte < '{0}' AND compte.quarantaine = 0 ",
                                    StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisAchatCompte)));
                                StrCre.AppendFormat("AND reglement.flag & {0} <> {1} ",
                                    133693440, 3670016);
                                StrCre.AppendFormat("AND reglement.flag & {0} <> {1} ",
                                    133693440, 4718592);
                                StrCre.AppendFormat("AND reglement.flag & {0} <> {1} ",
                                    133693440, 5242880);
                                StrCre.AppendFormat("AND reglement.flag & {0} <> {1} ",
                                    133693440, 4194304);

                                InstructionsTable CreditTemp1 = new InstructionsTable("compte", "");
                                CreditTemp1.Query = StrCre.ToString();
                                Instructs.Add(CreditTemp1);

                                #region Cartes cadeaux
                                StringBuilder StrCarCad = new StringBuilder();

                                StrCarCad.Append("SELECT no_compte ");
                                StrCarCad.Append("FROM compte ");
                                StrCarCad.Append("LEFT JOIN reglement ON(compte.no_reglement = reglement.no_reglement) ");
                                StrCarCad.AppendFormat("WHERE compte.date_vte < '{0}' AND compte.quarantaine = 0 ",
                                    StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisAchatCompte)));
                                StrCarCad.AppendFormat("AND reglement.flag & {0} = {1} ",
                                    133693440, "{0}");
                                // Entries are only selected for members whose entries of the same
                                // flag value, also older than the cutoff and not quarantined, have
                                // rg summing to zero.
                                StrCarCad.Append("AND compte.no_membre IN(");
                                StrCarCad.Append("SELECT c.no_membre ");
                                StrCarCad.Append("FROM compte AS c ");
                                StrCarCad.Append("LEFT JOIN reglement AS r ON(c.no_reglement = r.no_reglement) ");
                                StrCarCad.AppendFormat("WHERE c.date_vte < '{0}' AND c.quarantaine = 0 ",
                                    StringSQL.FormatSQLDate(DateNow.AddMonths(-_DonneeTFS.MoisAchatCompte)));
                                StrCarCad.AppendFormat("AND r.flag & {0} = {1} ",
                                    133693440, "{0}");
                                StrCarCad.Append("GROUP BY c.no_membre ");
                                StrCarCad.Append("HAVING count(*) > 0 AND SUM(c.rg) = 0 ");
                                StrCarCad.Append(")");

                                InstructionsTable CreditTemp2 = new InstructionsTable("compte", "");
                                InstructionsTable CreditTemp3 = new InstructionsTable("compte", "");
                                InstructionsTable CreditTemp4 = new InstructionsTable("compte", "");
                                InstructionsTable CreditTemp5 = new InstructionsTable("compte", "");

                                // One template yields four instructions, one for each flag value;
                                // the placeholder appears twice and both are filled with the same
                                // value.
                                CreditTemp2.Query = string.Format(StrCarCad.ToString(), 3670016);
                                CreditTemp3.Query = string.Format(StrCarCad.ToString(), 4718592);
                                CreditTemp4.Query = string.Format(StrCarCad.ToString(), 5242880);
                                CreditTemp5.Query = string.Format(StrCarCad.ToString(), 4194304);

                                Instructs.Add(CreditTemp2);
                                Instructs.Add(CreditTemp3);
                                Instructs.Add(CreditTemp4);
                                Instructs.Add(CreditTemp5);
                                #endregion

                                #endregion
                            }
                        }
                        #endregion
                        #region Historique
                        if (_DonneeTFS.Historique)
                        {
                            // History rows older than Annee years are selected; unlike the blocks
                            // above there is no check above zero, so Annee 0 gives a cutoff of
                            // now.
                            Instructs.Add(new InstructionsTable("historique", "date", DateNow.AddYears(-_DonneeTFS.Annee)));
                        }
                        #endregion
                    }
                    break;
                #endregion
                #region Niveau 1
                // Pass 2 runs after pass 1 has been sent, so its checks on quarantaine = 0 see
                // what pass 1 marked.
                case 2:
                    {
                        #region Articles
                        if (_DonneeTFS.TraitementArticle)
                        {
                            // Starts the critmod condition: critmods of the chosen collections
                            // with n_artenstock zero or less that are not yet in quarantine.
                            StringBuilder Critmod = new StringBuilder("critmod.no_critmod IN (SELECT c.no_critmod FROM critmod AS c "); ;
                            Critmod.AppendFormat("WHERE c.n_artenstock <= 0 AND c.quarantaine = 0 AND c.no_collection IN({0})) ", StringSQL.GenerationIN(_DonneeTFS.ListeDesCollection));

                            #region Traitement des relations
                            int Count = 0;
                            // The descendant relations of critmod are read from the schema held by
                            // the daemon's pool.
                            foreach (DescriptionRelation Df in ((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject("critmod").RelationDescendante)
                            {
                                // Tables whose name starts with an underscore are ignored.
                                if (Df.ForeignTable[0] != '_')
                                {
                                    // Only relations whose delete rule is SetToNull or Restrict
                                    // protect a critmod from quarantine. Other delete rules do not
                                    // block it.
                                    if (Df.TypeDelete == ActionRule.SetToNull || Df.TypeDelete == ActionRule.Restrict)
                                    {
                                        // lotcomposant is left out, so a reference from it does
                                        // not keep a critmod out of quarantine.
                                        if (Df.ForeignTable != "lotcomposant")
                                        {
                                            DescriptionChamps ChampDeConditionW = ((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject(Df.ForeignTable).Champs;

                                            // The first protecting table opens the NOT IN list and
                                            // each later one is joined to it with UNION.
                                            if (Count == 0)
                                            {
                                                Critmod.Append("AND critmod.no_critmod NOT IN (");
                                            }
                                            else
                                            {
                                                Critmod.Append("UNION ");
                                            }

                                            Count += 1;
                                            // Each subquery returns the critmod number of the
                                            // child's rows, with NULL turned into 0, then _Left
                                            // adds the joins up to a parent that still has
                                            // quarantaine = 0.
                                            Critmod.AppendFormat("SELECT COALESCE({0}.no_critmod, 0) FROM {0} ", Df.ForeignTable);
                                            _Left(Critmod, Df.ForeignTable);
                                        }
                                    }
                                }
                            }
                            if (Count != 0)
                            {
                                Critmod.Append(") ");
                            }
                            #endregion

                            Instructs.Add(new InstructionsTable("critmod", Critmod.ToString()));
                        }
                        #endregion

                        #region Clients
                        if (_DonneeTFS.TraiementClient)
                        {
                            #region Evaluation filtrage sur le mailing
                            // The filter component gets the pool and user parameters, QueryClient
                            // as its query and the client XML filter from the options; SQLFilter
                            // is read after all of these are set.
                            Filters.UserFilterComponent SqlFilter = new UserFilterComponent(Pool, Params, "", "");
                            SqlFilter.ActifDynamique = true;
                            SqlFilter.FilterQuery(QueryClient);
                            SqlFilter.XMLFilter = _DonneeTFS.FiltreXMLClient;

                            string FilterRes = SqlFilter.SQLFilter;
                            #endregion
                            #region Calcul de quarantaine
                            // An empty filter adds no membre instruction, so no member is selected
                            // rather than all of them.
                            if (FilterRes != "")
                            {
                                // The filter text is placed after WHERE on QueryClient, so it is
                                // read against that query's FROM clause.
                                Instructs.Add(new InstructionsTable("membre",
                                                String.Format("membre.no_membre IN({0} WHERE {1}) ORDER BY membre.nom ", QueryClient, FilterRes)));
                            }
                            #endregion
                            // Added whether or not a filter was set: modcrit rows no longer used
                            // by any non-quarantined purchase, which includes purchases marked in
                            // pass 1.
                            Instructs.Add(new InstructionsTable("modcrit", "modcrit.no_modcrit NOT IN(SELECT DISTINCT no_modcrit FROM achats WHERE no_modcrit IS NOT null AND quarantaine = 0)"));
                        }
                        #endregion
                    }
                    break;
                #endregion
                #region Niveau 2
                // Pass 3 depends on pass 2 having been sent, because it looks for parents left
                // without active children.
                case 3:
                    {
                        #region Articles
                        if (_DonneeTFS.TraitementArticle)
                        {
                            // A model is selected once none of its critmods remains with
                            // quarantaine = 0.
                            Instructs.Add(new InstructionsTable("modele", "(SELECT COUNT(*) FROM critmod AS c WHERE c.no_modele = modele.no_modele AND c.quarantaine = 0) = 0"));
                        }
                        #endregion

                        #region Clients
                        if (_DonneeTFS.TraiementClient)
                        {
                            // A client family is selected once none of its members remains with
                            // quarantaine = 0.
                            Instructs.Add(new InstructionsTable("familleclient", "(SELECT COUNT(*) FROM membre AS m WHERE m.no_familleclient = familleclient.no_familleclient AND m.quarantaine = 0) = 0"));
                        }
                        #endregion

                        #region Photos
                        if (_DonneeTFS.Photo)
                        {
                            // A photo sequence is selected when no active company, member, critmod
                            // or profile, and no photo link of an active shop, still refers to it.
                            StringBuilder QuerySeq = new StringBuilder();

                            QuerySeq.Append("sequencephoto.no_sequencephoto IN(");
                            QuerySeq.Append("SELECT s.no_sequencephoto ");
                            QuerySeq.Append("FROM sequencephoto AS s ");
                            QuerySeq.Append("WHERE ");
                            QuerySeq.Append("s.no_sequencephoto NOT IN(");
                            QuerySeq.Append("SELECT COALESCE(s.no_sequencephoto, 0) ");
                            QuerySeq.Append("FROM societe AS s ");
                            QuerySeq.Append("WHERE s.quarantaine = 0");
                            QuerySeq.Append(") ");
                            QuerySeq.Append("AND s.no_sequencephoto NOT IN(");
                            QuerySeq.Append("SELECT COALESCE(m.no_sequencephoto, 0) ");
                            QuerySeq.Append("FROM membre AS m ");
                            QuerySeq.Append("WHERE m.quarantaine = 0");
                            QuerySeq.Append(") ");
                            QuerySeq.Append("AND s.no_sequencephoto NOT IN(");
                            QuerySeq.Append("SELECT COALESCE(c.no_sequencephoto, 0) ");
                            QuerySeq.Append("FROM critmod AS c ");
                            QuerySeq.Append("WHERE c.quarantaine = 0");
                            QuerySeq.Append(") ");
                            QuerySeq.Append("AND s.no_sequencephoto NOT IN(");
                            QuerySeq.Append("SELECT COALESCE(p.no_sequencephoto, 0) ");
                            QuerySeq.Append("FROM profil AS p ");
                            QuerySeq.Append("WHERE p.quarantaine = 0");
                            QuerySeq.Append(") ");
                            QuerySeq.Append("AND s.no_sequencephoto NOT IN(");
                            QuerySeq.Append("SELECT COALESCE(pm.no_sequencephoto, 0) ");
                            QuerySeq.Append("FROM magasinphoto AS pm LEFT JOIN magasin AS m ON(pm.no_magasin = m.no_magasin) ");
                            QuerySeq.Append("WHERE m.quarantaine = 0");
                            QuerySeq.Append(")");
                            QuerySeq.Append(")");

                            Instructs.Add(new InstructionsTable("sequencephoto", QuerySeq.ToString()));

                            // A photo is selected when every sequence linked to it has quarantaine
                            // 1; a photo with no sequence gets 1 through COALESCE and is selected
                            // too.
                            StringBuilder QueryPhoto = new StringBuilder();

                            QueryPhoto.Append("SELECT p.no_photo ");
                            QueryPhoto.Append("FROM photo AS p ");
                            QueryPhoto.Append("LEFT JOIN listesequencephoto AS lsp ON(p.no_photo = lsp.no_photo) ");
                            QueryPhoto.Append("LEFT JOIN sequencephoto AS s ON(s.no_sequencephoto = lsp.no_sequencephoto) ");
                            QueryPhoto.Append("GROUP BY p.no_photo ");
                            QueryPhoto.Append("HAVING bit_and(COALESCE(s.quarantaine, 1)) = 1");

                            Instructs.Add(new InstructionsTable("photo", "no_photo IN (" + QueryPhoto.ToString() + ")"));

                        }
                        #endregion

                        #region TableArticle
                        if (_DonneeTFS.TraitementTableArticle)
                        {
                            // The article query runs at once, while this pass is being computed,
                            // and an instruction is only added when it finds rows.
                            List<string> instArticle = GetArticlesASupprimer();
                            if (instArticle.Count > 0)
                            {
                                Instructs.Add(new InstructionsTable("article", "no_article IN (" + StringSQL.GenerationIN(instArticle) + ")"));
                            }
                        }
                        #endregion
                    }
                    break;
                #endregion
            }

            #region return
            return (Instructs);
            #endregion
        }
        /// <summary>
        /// De même que get relation descendante on retourne la liste des tables en liaison montante dans une requete left par récursivité.
        /// </summary>
        /// <param name="build">Reférence de la StringBuilder de la construction de la requete.</param>
        /// <param name="Table">Nom de la table de départ.</param>
        private void _Left(StringBuilder build, string Table)
        {
            // Builds the LEFT JOIN chain upward from Table until a parent table that has a
            // quarantaine column is reached, and adds a "quarantaine = 0" filter on that parent.
            // The recursion ends only when every NoAction chain in the schema reaches such a table
            // or a table without upward relations.
            InfoTable Fils = ((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject(Table);

            // Only upward relations are followed, and only those with a NoAction delete rule
            // produce a join.
            foreach (DescriptionRelation Df in Fils.RelationMontante)
            {
                if (Df.ForeignTable[0] != '_')
                {
                    if (Df.TypeDelete == ActionRule.NoAction)
                    {
                        // The join assumes both the child and the parent name the key column no_
                        // followed by the parent table name.
                        build.AppendFormat("LEFT JOIN {0} ON({1}.no_{0} = {0}.no_{0}) ", Df.ForeignTable, Table);

                        #region Evaluation quarantaine
                        DescriptionChamps Champs = ((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject(Df.ForeignTable).Champs;
                        int Count = 0;

                        // The scan stops at the first column named quarantaine; the filter is
                        // added at most once for each parent.
                        foreach (DescriptionChamp Descrip in Champs)
                        {
                            if (Descrip.Nom == "quarantaine")
                            {
                                Count += 1;
                                build.AppendFormat("WHERE {0}.quarantaine = 0 ", Df.ForeignTable);
                                break;
                            }
                        }
                        // A parent without a quarantaine column does not end the chain; the walk
                        // goes on from that parent.
                        if (Count == 0)
                        {
                            _Left(build, Df.ForeignTable);
                        }
                        #endregion
                    }
                }
            }
        }
        /// <summary>
        /// Méthode permettant de récupéré la liste des articles à nettoyé.
        /// </summary>
        /// <returns>Liste des articles à supprimé.</returns>
        private List<string> GetArticlesASupprimer()
        {
            // Returns article numbers as strings, ready for StringSQL.GenerationIN in pass 3.
            List<string> res = new List<string>();
            #region Req
            StringBuilder QueryArticle = new StringBuilder();

            QueryArticle.Append("SELECT article.no_article, article.no_critmod, article.no_libtaille ");
            QueryArticle.Append("FROM article ");
            QueryArticle.Append("LEFT JOIN critmod AS c ON (article.no_critmod = c.no_critmod) ");
            // Articles listed by this subquery are kept: those referenced by a table whose
            // relation would set the reference to null or restrict the delete.
            QueryArticle.Append("WHERE no_article NOT IN (");

            #region Relation articles
            int cpt = 0;
            foreach (DescriptionRelation r in ((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject("article").RelationDescendante)
            {
                if (r.ForeignTable[0] != '_')
                {
                    // The same delete-rule test as for critmod in pass 2, but with no table left
                    // out.
                    if (r.TypeDelete == ActionRule.SetToNull || r.TypeDelete == ActionRule.Restrict)
                    {
                        if (cpt != 0) { QueryArticle.Append(" UNION "); }

                        QueryArticle.Append("SELECT DISTINCT a.no_article ");
                        QueryArticle.AppendFormat("FROM {0} ", r.ForeignTable);
                        // The child's column is found through the schema: the first ForeignIndex
                        // entry is used as an index into the child table's fields, and that
                        // field's name is used in the join and in the IS NOT NULL test.
                        QueryArticle.AppendFormat("LEFT JOIN article a ON ({0}.{1} = a.no_article) ", r.ForeignTable, ((RepCommon.TChamps<DescriptionChamp>)((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject(r.ForeignTable).Champs)[r.ForeignIndex[0]].Nom);
                        QueryArticle.Append("LEFT JOIN critmod AS c ON (a.no_critmod = c.no_critmod) ");
                        // Only references from active articles of active critmods in the chosen
                        // collections count as protection.
                        QueryArticle.AppendFormat("WHERE {1}.{2} IS NOT NULL AND a.quarantaine = 0 AND c.no_collection IN ({0}) AND c.quarantaine = 0", StringSQL.GenerationIN(_DonneeTFS.ListeDesCollection), r.ForeignTable, ((RepCommon.TChamps<DescriptionChamp>)((RepCommon.TChamps<InfoTable>)_RepEnvironment.Daemon.SqlPool.BaseSchema).ReturnObject(r.ForeignTable).Champs)[r.ForeignIndex[0]].Nom);
                        cpt++;
                    }
                }
            }
            #endregion
            QueryArticle.Append(") AND ");
            // Candidates must have stock zero or less and belong to an active critmod of the
            // chosen collections.
            QueryArticle.AppendFormat("article.stock <= 0 AND c.no_collection IN ({0}) AND c.quarantaine = 0  ", StringSQL.GenerationIN(_DonneeTFS.ListeDesCollection));
            // Sorting on the two keys puts articles that share a critmod and size next to each
            // other, which the comparison in the delegate relies on.
            QueryArticle.Append("ORDER BY no_critmod, no_libtaille");
            SQLDirectReader ReaderArticle = new SQLDirectReader(_SqlConnection, QueryArticle.ToString());
            #endregion
            ReaderArticle.QueryTimeOut = 172800000;
            ReaderArticle.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // For rows (A1, 10, 3), (A2, 10, 3), (A3, 10, 3), (A4, 10, 4), A2 and A3 are
                // returned; the first row of each critmod and size pair is kept because there is
                // no earlier row to match.
                string ModeleAncien = "";
                string TailleAncien = "";
                while (SqlDataResult.DataReader.Read())
                {
                    string ModeleActuel = SqlDataResult.DataReader.GetString(1);
                    string TailleActuel = SqlDataResult.DataReader.GetString(2);
                    /// Comparaison des clés
                    /// no_critmod / no_libtaille
                    if (ModeleAncien != "" && ModeleAncien == ModeleActuel &&
                        TailleAncien != "" && TailleAncien == TailleActuel)
                    {
                        res.Add(SqlDataResult.DataReader.GetString(0));
                    }
                    // The keys are remembered after every row, so each row is compared only with
                    // the one just before it.
                    ModeleAncien = ModeleActuel;
                    TailleAncien = TailleActuel;
                }
            };
            ReaderArticle.Execute(_Traitment);

            return res;
        }
        #endregion

        #region Variables statiques
        public static string QueryClient = "SELECT m.no_membre FROM membre AS m LEFT JOIN familleclient AS sf ON(m.no_familleclient = sf.no_familleclient) LEFT JOIN adresses AS ad ON(ad.no_adresses = sf.no_adresses)";
        #endregion

        /// <summary>
        /// Classe utiliser dans la boucle de traitement du rapport pour stocké ce qui est à affiché.
        /// </summary>
        private class SupressionCollection
        {
            /// <summary>
            /// Label taken from the first row seen for the collection; it stays empty if the joined
            /// collection has no label row.
            /// </summary>
            public string nom_collection = "";
            /// <summary>
            /// Each entry is a code followed by ", "; the report joins them and replaces the final
            /// ", " with ". ".
            /// </summary>
            public List<string> texte = new List<string>();
        }
    }
    #endregion
}
