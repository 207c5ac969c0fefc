namespace evleNex
{
  /// <summary>
  /// Exports one store's recent sales to a single CSV file and emails it as an attachment.
  /// </summary>
  public class TacheRalvemexVente : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<CronArgsRalvemexVente>
  {
    private System.Collections.Generic.Dictionary<string, string> _DicLibelle = new System.Collections.Generic.Dictionary<string, string>();

    protected override void Run(
      TemplateObjet.ProgressTraitment CronTraitment,
      System.Data.IDbConnection SqlConnection,
      RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
    {
      OutArgs.IsError = false;
      System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
      try
      {
        // Holds the attachment names shown to the recipient, kept in the same order as the
        // temporary paths in stringList.
        System.Collections.Generic.List<string> stringList1 = new System.Collections.Generic.List<string>();
        System.Text.StringBuilder stringBuilder1 = new System.Text.StringBuilder();
        // Every branch of the UNION must return the same sixteen columns in the same order, which
        // is why unused slots are filled with constants such as 0, 0.0, false and ''.
        stringBuilder1.Append("(SELECT '1' As typ, e.no_magasin, e.caisse, e.date_vte, l.n_debit, m.nom, m.prenom, array_to_string(cd.codes, ','), 0, 0.0, 0.0, 0.0, 0, false, UPPER(COALESCE(c.date_validite, '1800-01-01')), l.no_ligvte ");
        stringBuilder1.Append("FROM ligvte AS l ");
        stringBuilder1.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
        stringBuilder1.Append("LEFT JOIN carte AS c ON(c.no_carte = l.no_carte) ");
        stringBuilder1.Append("LEFT JOIN membre AS m ON(c.no_membre = m.no_membre) ");
        stringBuilder1.Append("LEFT JOIN ");
        stringBuilder1.Append("( ");
        stringBuilder1.Append("SELECT cc.no_carte, array_accum(trim(both from COALESCE(co.code, '0'))) AS codes ");
        stringBuilder1.Append("FROM codecarte AS cc ");
        stringBuilder1.Append("LEFT JOIN code AS co ON(co.no_code = cc.no_code) ");
        stringBuilder1.Append("GROUP BY cc.no_carte ");
        stringBuilder1.Append(") AS cd ON(cd.no_carte = c.no_carte) ");
        // Store number and day count are formatted straight into the SQL text, so both must
        // already be valid SQL literals.
        stringBuilder1.AppendFormat("WHERE e.no_magasin = {0} AND e.date_vte::date + {1} >= now() ", (object)_Configuration.No_Magasin, (object)_Configuration.NbJour);
        stringBuilder1.Append("UNION ");
        // Type 2 rows are sold items; quarantined detail lines are left out.
        stringBuilder1.Append("SELECT '2' AS typ, e.no_magasin, e.caisse, e.date_vte, l.n_debit, '', sf.code_rfs, ");
        stringBuilder1.Append("COALESCE((SELECT Min(co.code) FROM critcode As cc LEFT JOIN code AS co ON(co.no_code = cc.no_code AND co.type = 1 AND substring(co.code FOR 2) = '88') WHERE a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille), ''), ");
        stringBuilder1.Append("d.qt_vte, d.pvt, d.pv, d.pamp, d.statutvte, d.defectueux, '', d.no_detvte ");
        stringBuilder1.Append("FROM detvte AS d ");
        stringBuilder1.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
        stringBuilder1.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
        stringBuilder1.Append("LEFT JOIN sous_famille AS sf ON(d.no_sous_famille = sf.no_sous_famille) ");
        stringBuilder1.Append("LEFT JOIN article As a ON(a.no_article = d.no_article) ");
        // A trailing space, so the following UNION does not stick to the literal 0.
        stringBuilder1.AppendFormat("WHERE e.no_magasin = {0} AND e.date_vte::date + {1} >= now() AND d.quarantaine = 0 ", (object)_Configuration.No_Magasin, (object)_Configuration.NbJour);
        stringBuilder1.Append("UNION ");
        // Type 3 rows are payments; the last column carries the payment-line key.
        stringBuilder1.Append("SELECT '3' AS typ, e.no_magasin, e.caisse, e.date_vte, l.n_debit, UPPER(mr.date_dif), r.type_reg, co.code, 0, mr.rg , mr.valeurdevise, 0.0, 0, false, '', mr.no_modreg ");
        stringBuilder1.Append("FROM modreg AS mr ");
        stringBuilder1.Append("LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) ");
        stringBuilder1.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
        stringBuilder1.Append("LEFT JOIN reglement As r ON(r.no_reglement = mr.no_reglement) ");
        stringBuilder1.Append("LEFT JOIN bon AS b ON(mr.no_bon = b.no_bon) ");
        stringBuilder1.Append("LEFT JOIN code AS co ON(co.no_code = b.no_code) ");
        stringBuilder1.AppendFormat("WHERE e.no_magasin = {0} AND e.date_vte::date + {1} >= now() AND mr.quarantaine = 0", (object)_Configuration.No_Magasin, (object)_Configuration.NbJour);
        // Because of ORDER BY on date, store, till, receipt number and type, each receipt's header
        // (1) comes before its items (2) and payments (3).
        stringBuilder1.Append(") ");
        stringBuilder1.Append("ORDER BY date_vte, no_magasin, caisse, n_debit, typ");
        string tmpFilename = ((NetworkLayer.Comm.VNWDaemon)Environment.Daemon).GetNewTmpFilename();
        // Pads the store code to four digits, e.g. 7 becomes Ventes0007.
        string Filename = string.Format("Ventes{0:0000}", (object)_Configuration.CodeMagasin);
        RepGestionSQL.SQLDirectReader sqlDirectReader = new RepGestionSQL.SQLDirectReader(SqlConnection, stringBuilder1.ToString());
        sqlDirectReader.DatasTraitment += (RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler)((Reader, SqlDataResult) =>
        {
          // The file is rewritten from scratch on every result set; the finally block closes it
          // even when a read fails or the task is cancelled.
          System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(tmpFilename, false, System.Text.Encoding.UTF8);
          try
          {
            while (SqlDataResult.DataReader.Read())
            {
              // Lets the task stop between rows when a cancel is requested.
              Reader.CancelCheck();
              object[] objArray = new object[SqlDataResult.DataReader.FieldCount];
              SqlDataResult.DataReader.GetValues(objArray);
              System.Text.StringBuilder sb = new System.Text.StringBuilder();
              // Every field is wrapped in quotes and followed by a semicolon, including the last
              // one; NULL becomes "". Quotes inside a value are not escaped.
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
            streamWriter.Close();
          }
        });
        sqlDirectReader.Execute(CronTraitment, new object[0]);
        // The path is added only after the query has run, so the finally block deletes the file
        // only if that point was reached.
        stringList.Add(tmpFilename);
        stringList1.Add(Filename + ".Csv");
        System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();
        stringBuilder2.AppendLine("<p class=\"hello\">");
        stringBuilder2.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
        stringBuilder2.AppendLine("</p>");
        stringBuilder2.AppendLine("<p>");
        stringBuilder2.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", (object[]) new string[1]
        {
          LoadResources.LoadPack.ProductName
        }));
        stringBuilder2.AppendLine("</p>");
        stringBuilder2.AppendLine("<p>");
        stringBuilder2.AppendLine(LoadResources.LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
        stringBuilder2.AppendLine("</p>");
        stringBuilder2.AppendLine("<p class=\"sign\">");
        stringBuilder2.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
        stringBuilder2.AppendLine("</p>");
        string emailSubject = this._Configuration.EmailSubject;
        // An empty subject in the settings falls back to a translated default subject.
        if (emailSubject == string.Empty)
          emailSubject = LoadResources.LoadPack.Translate("Exportation de données Rensaren terminée");
        this.SendFiles(CronTraitment, SqlConnection, this._Configuration.URL, this._Configuration.EmailAddress, this.NoProfil, "", emailSubject, stringBuilder2.ToString(), stringList.ToArray(), stringList1.ToArray(), true, false);
      }
      finally
      {
        // Temporary files are removed whether sending succeeded or threw.
        foreach (string path in stringList)
          System.IO.File.Delete(path);
      }
    }
  }
}
