/*
 * Exports a store's recent sales to a CSV file and e-mails it. Run builds one SQL query over three
 * kinds of rows and streams the result through an SQLDirectReader, whose DatasTraitment handler
 * writes it to a temporary file. That file is then attached under a store-based name to a
 * localized HTML message sent with SendFiles. Settings come from _Configuration, and temporary
 * paths collect in tmpFiles so the outer finally can remove them.
 */
namespace evleNex
{
  public class TacheRalvemexVente : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<CronArgsRalvemexVente>
  {
    private System.Collections.Generic.Dictionary<string, string> _DicLibelle = new System.Collections.Generic.Dictionary<string, string>();

    protected override void Run(
      TemplateObjet.ProgressTraitment CronTraitment,
      System.Data.IDbConnection SqlConnection,
      RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
    {
      OutArgs.IsError = false;
      // Declared outside the try so the finally can reach every path registered before a failure;
      // with no catch, any exception still propagates after cleanup.
      System.Collections.Generic.List<string> tmpFiles = new System.Collections.Generic.List<string>();
      try
      {
        // Holds the attachment names shown to the recipient, kept in the same order as the
        // temporary paths in tmpFiles.
        System.Collections.Generic.List<string> attachmentNames = new System.Collections.Generic.List<string>();
        System.Text.StringBuilder sql = new System.Text.StringBuilder();
        // Type 1 rows, one per sale line, carry the member's name and the card's codes joined with
        // commas. Zero placeholders pad every branch to the same 16 columns, which UNION requires.
        sql.Append("(SELECT '1' As typ, e.no_magasin, e.caisse, e.date_vte, l.n_debit, m.nom, m.prenom, array_to_string(cd.codes, ','), 0, 0.0, 0.0, 0.0, 0, false, UPPER(COALESCE(c.date_validite, '1800-01-01')), l.no_ligvte ");
        sql.Append("FROM ligvte AS l ");
        sql.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
        sql.Append("LEFT JOIN carte AS c ON(c.no_carte = l.no_carte) ");
        sql.Append("LEFT JOIN membre AS m ON(c.no_membre = m.no_membre) ");
        sql.Append("LEFT JOIN ");
        sql.Append("( ");
        sql.Append("SELECT cc.no_carte, array_accum(trim(both from COALESCE(co.code, '0'))) AS codes ");
        sql.Append("FROM codecarte AS cc ");
        sql.Append("LEFT JOIN code AS co ON(co.no_code = cc.no_code) ");
        sql.Append("GROUP BY cc.no_carte ");
        sql.Append(") AS cd ON(cd.no_carte = c.no_carte) ");
        // Keeps store No_Magasin sales whose date plus NbJour days is not before now: with NbJour
        // 5, a sale on the 1st stays included until the 6th begins.
        sql.AppendFormat("WHERE e.no_magasin = {0} AND e.date_vte::date + {1} >= now() ", _Configuration.No_Magasin, _Configuration.NbJour);
        // UNION drops duplicate rows, but the last column holds each source row's own key, so
        // distinct rows stay apart.
        sql.Append("UNION ");
        // Type 2 rows, one per sale detail, hold the sub-family code and the smallest type-1 code
        // starting with '88' for the article's criterion and size, or an empty string when none
        // matches.
        sql.Append("SELECT '2' AS typ, e.no_magasin, e.caisse, e.date_vte, l.n_debit, '', sf.code_rfs, ");
        sql.Append("COALESCE((SELECT Min(co.code) FROM critcode As cc LEFT JOIN code AS co ON(co.no_code = cc.no_code AND co.type = 1 AND substring(co.code FOR 2) = '88') WHERE a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille), ''), ");
        sql.Append("d.qt_vte, d.pvt, d.pv, d.pamp, d.statutvte, d.defectueux, '', d.no_detvte ");
        sql.Append("FROM detvte AS d ");
        sql.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
        sql.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
        sql.Append("LEFT JOIN sous_famille AS sf ON(d.no_sous_famille = sf.no_sous_famille) ");
        sql.Append("LEFT JOIN article As a ON(a.no_article = d.no_article) ");
        // A trailing space, so the following UNION does not stick to the literal 0.
        sql.AppendFormat("WHERE e.no_magasin = {0} AND e.date_vte::date + {1} >= now() AND d.quarantaine = 0 ", _Configuration.No_Magasin, _Configuration.NbJour);
        sql.Append("UNION ");
        // Type 3 rows, one per payment of the sale, hold its payment type and the code of any
        // linked voucher, again leaving out quarantined entries.
        sql.Append("SELECT '3' AS typ, e.no_magasin, e.caisse, e.date_vte, l.n_debit, UPPER(mr.date_dif), r.type_reg, co.code, 0, mr.rg , mr.valeurdevise, 0.0, 0, false, '', mr.no_modreg ");
        sql.Append("FROM modreg AS mr ");
        sql.Append("LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) ");
        sql.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
        sql.Append("LEFT JOIN reglement As r ON(r.no_reglement = mr.no_reglement) ");
        sql.Append("LEFT JOIN bon AS b ON(mr.no_bon = b.no_bon) ");
        sql.Append("LEFT JOIN code AS co ON(co.no_code = b.no_code) ");
        sql.AppendFormat("WHERE e.no_magasin = {0} AND e.date_vte::date + {1} >= now() AND mr.quarantaine = 0", _Configuration.No_Magasin, _Configuration.NbJour);
        // Closes the parenthesis opened before the first SELECT, so ORDER BY sorts the whole
        // union; typ sorts last, putting each sale's line row before its details and payments.
        sql.Append(") ");
        sql.Append("ORDER BY date_vte, no_magasin, caisse, n_debit, typ");
        string tmpFilename = ((NetworkLayer.Comm.VNWDaemon)Environment.Daemon).GetNewTmpFilename();
        // Attachment base name; for example, a numeric CodeMagasin of 7 gives Ventes0007.
        string Filename = string.Format("Ventes{0:0000}", _Configuration.CodeMagasin);
        RepGestionSQL.SQLDirectReader sqlDirectReader = new RepGestionSQL.SQLDirectReader(SqlConnection, sql.ToString());
        // Overwrites the temporary file with UTF-8 text, one line per row, each field quoted and
        // followed by a semicolon: a row a, NULL, c becomes "a";"";"c";.
        sqlDirectReader.DatasTraitment += (Reader, SqlDataResult) =>
        {
          System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(tmpFilename, false, System.Text.Encoding.UTF8);
          try
          {
            while (SqlDataResult.DataReader.Read())
            {
              Reader.CancelCheck();
              object[] values = new object[SqlDataResult.DataReader.FieldCount];
              SqlDataResult.DataReader.GetValues(values);
              System.Text.StringBuilder sb = new System.Text.StringBuilder();
              for (int i = 0; i < SqlDataResult.DataReader.FieldCount; ++i)
              {
                sb.Append("\"");
                if (!SqlDataResult.DataReader.IsDBNull(i))
                  sb.Append(SqlDataResult.DataReader.GetString(i));
                sb.Append("\";");
              }
              streamWriter.WriteLine(sb.ToString());
            }
          }
          finally
          {
            // Closing in finally flushes and releases the file even if reading fails.
            streamWriter.Close();
          }
        };
        sqlDirectReader.Execute(CronTraitment, new object[0]);
        // Path and display name go in at the same index, since SendFiles receives both arrays side
        // by side.
        tmpFiles.Add(tmpFilename);
        attachmentNames.Add(Filename + ".Csv");
        System.Text.StringBuilder body = new System.Text.StringBuilder();
        body.AppendLine("<p class=\"hello\">");
        body.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
        body.AppendLine("</p>");
        body.AppendLine("<p>");
        body.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", new string[1]
        {
          LoadResources.LoadPack.ProductName
        }));
        body.AppendLine("</p>");
        body.AppendLine("<p>");
        body.AppendLine(LoadResources.LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
        body.AppendLine("</p>");
        body.AppendLine("<p class=\"sign\">");
        body.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
        body.AppendLine("</p>");
        string emailSubject = this._Configuration.EmailSubject;
        // Only an empty string gets the default subject; a null one is passed on unchanged.
        if (emailSubject == string.Empty)
          emailSubject = LoadResources.LoadPack.Translate("Exportation de données Rensaren terminée");
        this.SendFiles(CronTraitment, SqlConnection, this._Configuration.URL, this._Configuration.EmailAddress, this.NoProfil, "", emailSubject, body.ToString(), tmpFiles.ToArray(), attachmentNames.ToArray(), true, false);
      }
      finally
      {
        // Runs on success and failure alike; File.Delete does not throw when the file is already
        // gone.
        foreach (string path in tmpFiles)
          System.IO.File.Delete(path);
      }
    }
  }
}
