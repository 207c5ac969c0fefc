/*
 * Runs a scheduled export that first turns loyalty card points into discount vouchers, then writes
 * members and vouchers into one temporary CSV file that is mailed as an attachment. Run reads
 * cards holding at least 50 points, makes one 50-amount voucher per 50 points with a matching card
 * point decrement, and applies these instructions in batches. It then streams member rows into the
 * file, creating and saving a mail and password for members who have no mail, and appends voucher
 * rows to the same file. The file is sent with SendFiles and deleted in the outer finally block
 * once its path has been recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using NetworkLayer.Comm;

using RepCommon;

using GestionBase;
using GestionBase.ClassWrite;

using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;

using RepGestionSQL;

using LoadResources;
using PlugIns;
using TemplateObjet;
using System.IO;
using System.Data;

namespace evleNex
{
    /// <summary>
    /// Scheduled task whose arguments are typed as CronArgsRalvemexClient; its work is all in Run.
    /// </summary>
    public class TacheRalvemexClient : CronTacheWithArgs<CronArgsRalvemexClient>
    {

        private Dictionary<string,string> _DicLibelle = new Dictionary<string,string>();

        public TacheRalvemexClient()
            : base()
        {
        }


        /// <summary>
        /// Vouchers are issued before the export queries run, so new vouchers and reduced card
        /// points already appear in the file that is sent.
        /// </summary>
        protected override void Run(TemplateObjet.ProgressTraitment CronTraitment, IDbConnection SqlConnection, RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
        {
            // Only the success flag is set here; exceptions are not caught and reach the caller
            // once temporary files are deleted.
            OutArgs.IsError = false;
            List<string> FilesName = new List<string>();
            try
            {
                // *** on applique la logique de nommage des fichiers. Le nom d'un fichier, c'est son libelle suivi de son extension 
                List<string> FilesNameWithLibelle = new List<string>();
                string TmpFilenameClients;
                string LibFilename;

                
                // *** Les clients, sur la base des n° de carte maitre
                {
                    // The temporary path comes from the daemon; the attachment is given a separate
                    // display name built from LibFilename.
                    TmpFilenameClients = ((VNWDaemon)(this.Environment.Daemon)).GetNewTmpFilename();
                    LibFilename ="Clients";
                    
                    StringBuilder sb = new StringBuilder();
                    sb.Append("SELECT ca.no_carte, ca.n_point, ca.no_membre ");
                    sb.Append("FROM carte AS ca ");
                    sb.Append("LEFT JOIN codecarte AS cc ON(cc.no_carte = ca.no_carte) ");
                    sb.Append("LEFT JOIN code AS c ON(c.no_code = cc.no_code) ");
                    // LIKE with 99 followed by ten underscores matches trimmed codes of exactly
                    // twelve characters starting with 99; the point filter skips cards that cannot
                    // fund a single voucher.
                    sb.Append("WHERE trim(both from c.code) like '99__________' AND ca.n_point >= 50");

                    Instructions ins = new Instructions();
                    // Voucher validity in days; zero or negative means no validity date (MinValue)
                    // on the vouchers built below.
                    int jour = Convert.ToInt32(Environment.UserParams["ParamsBonscadeauxJour"]);

                    SQLDirectReader Sql = new SQLDirectReader(SqlConnection, sb.ToString());
                    Sql.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();

                            // Column 1 is n_point and column 0 is no_carte, in the order of the
                            // SELECT list above.
                            int points = SqlDataResult.DataReader.GetInt32(1);
                            string no_carte = SqlDataResult.DataReader.GetString(0);

                            #region creation de bon

                            {
                                // One voucher per full 50 points, with any remainder left on the
                                // card, e.g. 130 points gives vouchers at 130 and 80, stopping at
                                // 30.
                                for (; points >= 50; points -= 50)
                                {
                                    TBon b = new TBon();

                                    b.Date_Emis = DateTime.UtcNow.Date;
                                    // Validity counts from the UTC date of issue, e.g. jour = 30
                                    // makes a voucher valid until 30 days after today.
                                    if (jour > 0) { b.Date_Validite = b.Date_Emis.AddDays(jour); }
                                    else { b.Date_Validite = DateTime.MinValue; }
                                    b.Libelle = LoadPack.Translate("Carte privilège");
                                    b.Type_Bon = TType_Bon.BonReduction;
                                    // A card without a member still gets vouchers, with the
                                    // literal %nil% stored as the member number.
                                    if (SqlDataResult.DataReader.IsDBNull(2))
                                    {
                                        b.No_Membre = "%nil%";
                                    }
                                    else
                                    {
                                        b.No_Membre = SqlDataResult.DataReader.GetString(2);
                                    }
                                    b.No_Monnaies = "16384";
                                    b.No_Si_EntCdeCli = "%nil%";
                                    b.No_ModReg = "%nil%";
                                    b.No_LigVte = "%nil%";
                                    b.Flag = 0;

                                    b.Montant = 50;

                                    // The generated barcode starts with 98, the same prefix the
                                    // voucher export query below filters on.
                                    b.Code.AutoCodeBarres.Masque = "98_________<key>";

                                    ins.Add(b.InstructionWrite());

                                    // points mise a jour carte -50
                                    InstMajCarte upd = new InstMajCarte(no_carte);
                                    upd.N_Point = -50;
                                    // The minus-50 card update goes into the voucher's own
                                    // instruction list rather than into ins, so it is processed
                                    // with that voucher.
                                    b.Instruction.Instructions.Add(upd);
                                }
                            }
                            #endregion
                        }
                    };
                    // Execute drives the delegate above, so every voucher instruction is in ins
                    // once this returns.
                    Sql.Execute(CronTraitment);


                    if (ins.Count > 0)
                    {
                        Instructions batch = new Instructions();

                        foreach (Instruction uneins in ins)
                        {
                            batch.Add(uneins);

                            // A batch is flushed when it exceeds 20 entries, so at 21; e.g. 45
                            // vouchers run as batches of 21, 21 and then 3.
                            if (batch.Count > 20)
                            {
                                Operation oper = new Operation();
                                oper.Instructions.Add(batch);
                                oper.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                                batch.Clear();
                            }
                        }

                        // Flushes the remainder that did not reach the threshold inside the loop.
                        if (batch.Count > 0)
                        {
                            Operation oper = new Operation();
                            oper.Instructions.Add(batch);

                            oper.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                        }
                    }


                    // The file is overwritten if it exists and written as UTF-8; members and
                    // vouchers share it, told apart by the literal '1' or '2' in the first column.
                    StreamWriter FileClients = new StreamWriter(TmpFilenameClients, false, Encoding.UTF8);
                    try
                    {
                        StringBuilder sbm = new StringBuilder();
                        // The last three columns must stay mail, motdepasse and no_membre in that
                        // order, because the row loop below skips the final three positions and
                        // writes mail and password itself.
                        sbm.Append("SELECT '1', m.ident, m.nom, m.prenom, m.tel1, m.tel2, m.sexe, '', m.jj1, m.mm1, m.aa1, fc.date_create, a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, array_to_string(cd.codes, ',') as codes, cd.date_creations, CASE WHEN cd.date_validites = '2100-01-01' THEN '1800-01-01' ELSE  cd.date_validites END, cd.n_point, m.mail, m.motdepasse, m.no_membre ");
                        sbm.Append("FROM membre AS m ");
                        sbm.Append("LEFT JOIN familleclient AS fc ON(fc.no_familleclient = m.no_familleclient) ");
                        sbm.Append("LEFT JOIN adresses AS a ON(a.no_adresses = fc.no_adresses) ");
                        sbm.Append("LEFT JOIN ");
                        // Per member, card codes are collected into an array, and a missing
                        // validity date becomes a fixed late date so Min picks a real date when
                        // one exists; the outer CASE turns that placeholder back into a fixed
                        // early date.
                        sbm.Append("(SELECT c.no_membre, array_accum(trim(both from COALESCE(co.code, '0'))) AS codes, Min(c.date_emit) AS date_creations,  Min(COALESCE(c.date_validite, '2100-01-01')) AS date_validites, SUM(c.n_point) AS n_point ");
                        sbm.Append("FROM carte AS c ");
                        sbm.Append("LEFT JOIN codecarte AS cc ON(c.no_carte = cc.no_carte) ");
                        sbm.Append("LEFT JOIN code AS co ON(cc.no_code = co.no_code) ");
                        sbm.Append("GROUP BY c.no_membre ");
                        sbm.Append(") AS cd ON(cd.no_membre = m.no_membre) ");
                        sbm.Append("LEFT JOIN pays AS p ON(p.no_pays = a.no_pays)");

                        // Keyed by no_membre so a member seen on more than one row gets a single
                        // generated mail and password, later saved in one update.
                        Dictionary<string, string> dicmail = new Dictionary<string, string>();
                        Dictionary<string, string> dicmdp = new Dictionary<string, string>();
                        SQLDirectReader Sqlm = new SQLDirectReader(SqlConnection, sbm.ToString());
                        Sqlm.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();

                                object[] Champs = new object[SqlDataResult.DataReader.FieldCount];
                                SqlDataResult.DataReader.GetValues(Champs);

                                // Every column except the last three is written quoted and
                                // followed by a semicolon, with NULL written as an empty quoted
                                // field; no_membre is never written.
                                StringBuilder ligne = new StringBuilder();
                                // -- on maque tous les champs sauf ceux qui contiennent l'identifiant et le mot de passe
                                for (int i = 0; i < SqlDataResult.DataReader.FieldCount - 3; i++)
                                {
                                    ligne.Append("\"");
                                    if (!SqlDataResult.DataReader.IsDBNull(i))
                                    {
                                        ligne.Append(SqlDataResult.DataReader.GetString(i));
                                    }
                                    ligne.Append("\";");
                                }
                                string mail = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mail"));
                                string mdp = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("motdepasse"));
                                // Only members with an empty mail get generated credentials;
                                // others keep their stored mail and password in the file.
                                if (mail == "")
                                {
                                    string[] Codes = SqlDataResult.DataReader.IsDBNull(SqlDataResult.DataReader.GetOrdinal("codes")) ? new string[0] : SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("codes")).Split(',');
                                    string carteref = "";
                                    foreach (string code in Codes)
                                    {
                                        // Each code is trimmed and left-padded with zeros to 13
                                        // characters before its start is compared with the import
                                        // task's prefix; the first match is used, and if none
                                        // matches carteref stays empty.
                                        if (code.Trim().PadLeft(13, '0').Substring(0, TacheRalvemexImportClient._CodeDeb.Length) == TacheRalvemexImportClient._CodeDeb)
                                        {
                                            carteref = code;
                                            break;
                                        }
                                    }

                                    // The generated mail is built from the matching card code, so
                                    // it depends on the card numbering rather than on member data.
                                    mail = string.Format("{0}@loyalty.example", carteref);
                                    string id = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_membre"));
                                    // The first row for a member fixes its mail and password;
                                    // later rows reuse them via dicmdp.
                                    if (!dicmail.ContainsKey(id))
                                    {
                                        dicmail.Add(id, mail);
                                        dicmdp.Add(id, TemplateObjet.API.Password.CreateRandomPassword(4));
                                    }
                                    mdp = dicmdp[id];
                                }
                                // Mail and password are always the last two columns of a member
                                // line, whether stored or generated.
                                ligne.Append("\"" + mail + "\";");
                                ligne.Append("\"" + mdp + "\";");


                                FileClients.WriteLine(ligne.ToString());
                            }
                        };
                        Sqlm.Execute(CronTraitment);

                        // Generated credentials are written back to membre only after all member
                        // rows are in the file, one update per member in a single operation.
                        Operation opermaj = new Operation();
                        foreach (KeyValuePair<string, string> m in dicmail)
                        {
                            InstructionUpdate insmaj = new InstructionUpdate("membre", new Field[] { new Field("mail", m.Value), new Field("motdepasse", dicmdp[m.Key]) }, m.Key);
                            opermaj.Instructions.Add(insmaj);
                        }
                        if (opermaj.Instructions.Count > 0)
                        {
                            opermaj.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                        }

                        StringBuilder sbb = new StringBuilder();
                        // Voucher rows carry the literal '2' as their first column and list the
                        // member's card codes as a comma-separated string.
                        sbb.Append("SELECT '2', b.date_emis, b.date_retour, b.montant, b.n_retour, b.libelle, date_validite, b.quarantaine, c.code, array_to_string(cd.codes, ',') ");
                        sbb.Append("FROM bon AS b ");
                        sbb.Append("LEFT JOIN code AS c ON(c.no_code = b.no_code) ");
                        sbb.Append("LEFT JOIN membre AS m ON(m.no_membre = b.no_membre) ");
                        sbb.Append("LEFT JOIN ");
                        sbb.Append("(SELECT c.no_membre, array_accum(trim(both from COALESCE(co.code, '0'))) AS codes ");
                        sbb.Append("FROM carte AS c ");
                        sbb.Append("LEFT JOIN codecarte AS cc ON(c.no_carte = cc.no_carte) ");
                        sbb.Append("LEFT JOIN code AS co ON(cc.no_code = co.no_code) ");
                        sbb.Append("GROUP BY c.no_membre ");
                        sbb.Append(") AS cd ON(cd.no_membre = m.no_membre) ");
                        // Same pattern form as the card query, selecting twelve-character codes
                        // starting with 98, which includes vouchers issued earlier in this run.
                        sbb.Append("WHERE trim(both from c.code) like '98__________'");

                        SQLDirectReader Sqlb = new SQLDirectReader(SqlConnection, sbb.ToString());
                        Sqlb.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();

                                object[] Champs = new object[SqlDataResult.DataReader.FieldCount];
                                SqlDataResult.DataReader.GetValues(Champs);

                                StringBuilder ligne = new StringBuilder();
                                // Unlike member rows, every column is written here, each quoted
                                // and followed by a semicolon.
                                for (int i = 0; i < SqlDataResult.DataReader.FieldCount; i++)
                                {
                                    ligne.Append("\"");
                                    if (!SqlDataResult.DataReader.IsDBNull(i))
                                    {
                                        ligne.Append(SqlDataResult.DataReader.GetString(i));
                                    }
                                    ligne.Append("\";");
                                }

                                FileClients.WriteLine(ligne.ToString());
                            }
                        };
                        Sqlb.Execute(CronTraitment);

                    }
                    finally
                    {
                        // Closing in finally flushes and releases the file before it is attached
                        // or deleted.
                        FileClients.Close();
                    }
                }
                // The path is recorded only after the file is written, and the outer finally
                // deletes exactly the recorded paths.
                FilesName.Add(TmpFilenameClients);
                // Index i of FilesNameWithLibelle names the attachment for path i of FilesName, so
                // both lists are added to in the same order.
                FilesNameWithLibelle.Add(LibFilename + ".Csv");
                #region message
                {
                    StringBuilder sbMessage = new StringBuilder();

                    sbMessage.AppendLine("<p class=\"hello\">");
                    sbMessage.AppendLine(LoadPack.Translate("Bonjour,"));
                    sbMessage.AppendLine("</p>");

                    sbMessage.AppendLine("<p>");
                    sbMessage.AppendLine(LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadPack.ProductName));
                    sbMessage.AppendLine("</p>");

                    sbMessage.AppendLine("<p>");
                    sbMessage.AppendLine(LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
                    sbMessage.AppendLine("</p>");

                    sbMessage.AppendLine("<p class=\"sign\">");
                    sbMessage.AppendLine(LoadPack.Translate("Le robot de tâches automatisées."));
                    sbMessage.AppendLine("</p>");

                    string objet = _Configuration.EmailSubject;
                    // An empty configured subject falls back to a translated default.
                    if (objet == string.Empty) objet =  LoadPack.Translate("Exportation de données Rensaren terminée");

                    // On envoit!
                    this.SendFiles(CronTraitment, SqlConnection, _Configuration.URL, _Configuration.EmailAddress, NoProfil, "", objet, sbMessage.ToString(), FilesName.ToArray(), FilesNameWithLibelle.ToArray(), true, false);
                }

                #endregion
            }
            finally
            {
                // Runs on success and on failure, so temporary files do not remain after sending
                // or after an exception.
                foreach (string filename in FilesName)
                {
                    if (File.Exists(filename)) File.Delete(filename);
                }
            }
        }
    }

}
