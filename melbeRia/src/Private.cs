/*
 * Registers two scheduled tasks with the plug-in host and implements the export one. Before
 * exporting, the task merges members that share an email address or a phone number, then queues
 * deletion of photo sequences and photos that no longer have any reference. It then selects
 * members with a matching card code whose latest change falls inside a recent window, writes them
 * as semicolon-separated rows to a temporary UTF-8 file, mails that file as an attachment and
 * deletes it. Merge failures do not stop the run: they are gathered in the erreur field and turned
 * into an error result once the export has been sent. Each merged pair is first logged, row by
 * row, to a daily file under the zone's LogClient folder.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

// The import task: TacheImportClient is the CronTacheWithArgs of CronArgsImportClient, the settings 083's panel Private.ArgsImportClient edits.
using TacheImport =  melbeRia.TacheImportClient;

namespace melbeRia {
    /// <summary>
    /// Describes the plug-in to the PlugIns base class through three overrides: a name, the value
    /// returned by GetSpecificsNeed, and the cron tasks it contributes.
    /// </summary>
    public class PlugInfos : PlugIns.Plugin {

        protected override string GetName() { return "ralrifen-Private"; }

        protected override string GetSpecificsNeed() { return "Private"; }

        /// <summary>
        /// Builds two cron entries, for import and export. Each pairs a translated label, the task
        /// type, an assembly-qualified name of its arguments class, a translated menu path shared
        /// by both entries, and an array of eight rights all set to Connected.
        /// </summary>
        protected override PlugIns.PluginEntry[] GetEntries() {
            return new PlugIns.PluginEntry[] {
                new PlugIns.PluginCronTache(LoadResources.LoadPack.Translate("Private importation clients"), typeof(TacheImport), "Private.ArgsImportClient, Private",
                    LoadResources.LoadPack.Translate("Import - Export/Private"),
                    new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected}),
                new PlugIns.PluginCronTache(LoadResources.LoadPack.Translate("Private export clients"), typeof(TacheExportClient), "Private.ArgsExportClient, Private",
                    LoadResources.LoadPack.Translate("Import - Export/Private"),
                    new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected,
                            JaldaNex.CSTRights.Connected})
            };
        }
    }

	/// <summary>
	/// The export task. Its settings arrive as _Configuration, of type CronArgsExportClient, and
	/// the base class calls Run.
	/// </summary>
	public class TacheExportClient : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<CronArgsExportClient> {

		public TacheExportClient() {
		}
		/// <summary>
		/// Returns a new builder holding a correlated scalar subquery: the latest t_lastmaj across
		/// the member row, its addresses, its cards, its client family and the photos of its photo
		/// sequence. It refers to the alias m, so it only works inside a query that aliases membre
		/// as m. It has no trailing comma, and callers place it at the end of a select list, before
		/// FROM, in a WHERE comparison and at the end of a GROUP BY. If none of the five sources
		/// has a row, MAX yields NULL.
		/// </summary>
		public static StringBuilder ReadDate() {
			StringBuilder sb = new StringBuilder();
			sb.Append("(SELECT MAX(datemodif.t_lastmaj) ");
			sb.Append("FROM ");
				sb.Append("(");
				sb.Append("SELECT t_lastmaj FROM membre WHERE no_membre = m.no_membre ");
				sb.Append("UNION ");
				sb.Append("SELECT t_lastmaj FROM adresses WHERE no_membre = m.no_membre ");
				sb.Append("UNION ");
				sb.Append("SELECT t_lastmaj FROM carte WHERE no_membre = m.no_membre ");
				sb.Append("UNION ");
				sb.Append("SELECT t_lastmaj FROM familleclient WHERE no_familleclient  = m.no_familleclient ");
				sb.Append("UNION ");
				// Photos are reached through listesequencephoto, matched on the member's
				// no_sequencephoto.
				sb.Append("SELECT t_lastmaj FROM photo LEFT JOIN listesequencephoto USING(no_photo) WHERE no_sequencephoto  = m.no_sequencephoto ");
			sb.Append(") As datemodif ) ");
			return sb;
		}

		/// <summary>
		/// Collects the exception text of every failed merge in FusionIci; Run reads it after the
		/// export to set the error result.
		/// </summary>
		private StringBuilder erreur = new StringBuilder();

		/// <summary>
		/// Runs in a fixed order: duplicate merges by email, then by phone, then the two orphan
		/// deletions, then the export query, the file, the email, and finally cleanup of temporary
		/// files.
		/// </summary>
		protected override void Run(TemplateObjet.ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs) {
			// Start of the export window, three days before LastExecution; members whose ReadDate
			// value is on or after this date are exported.
			DateTime YesterDay = LastExecution.AddDays(-3);
			OutArgs.IsError = false;
			// Temporary paths to delete in the finally block; TmpFilename, declared in the try,
			// holds the matching attachment names at the same indexes.
			List<string> TmpFiles = new List<string>();

			try {

				List<string> TmpFilename = new List<string>();
				RepGestionBase.ContexteReplicateur Contexte = new RepGestionBase.ContexteReplicateur(CronTraitment, Environment, SqlConnection);

				StringBuilder sqlDoublons = new StringBuilder();
				sqlDoublons.Append("SELECT array_accum(no_membre), mail ");
				sqlDoublons.Append("FROM (");
				sqlDoublons.Append("SELECT no_membre, mail ");
				sqlDoublons.Append("FROM membre As m ");
				sqlDoublons.Append("LEFT JOIN familleclient As fc USING(no_familleclient) ");
				sqlDoublons.Append("WHERE mail like '%@%.%' and mail <> 'non@non.fr' AND m.quarantaine = 0 ");
				sqlDoublons.Append("ORDER BY date_create desc");
				sqlDoublons.Append(") as private ");
				sqlDoublons.Append("GROUP BY mail ");
				sqlDoublons.Append("HAVING count(*) > 1 ");
				sqlDoublons.Append("LIMIT 1000");
				FusionIci(Contexte, sqlDoublons.ToString());

				// Same grouping on tel1, only for values longer than 9 characters, capped at 500
				// groups.
				sqlDoublons = new StringBuilder();
				sqlDoublons.Append("SELECT array_accum(no_membre), tel1 ");
				sqlDoublons.Append("FROM (");
				sqlDoublons.Append("SELECT no_membre, tel1 ");
				sqlDoublons.Append("FROM membre As m ");
				sqlDoublons.Append("LEFT JOIN familleclient As fc USING(no_familleclient) ");
				sqlDoublons.Append("WHERE length(m.tel1) > 9 AND m.quarantaine = 0 ");
				sqlDoublons.Append("ORDER BY date_create desc");
				sqlDoublons.Append(") as private ");
				sqlDoublons.Append("GROUP BY tel1 ");
				sqlDoublons.Append("HAVING count(*) > 1 ");
				sqlDoublons.Append("LIMIT 500");
				FusionIci(Contexte, sqlDoublons.ToString());

				// Condition selecting sequencephoto ids that appear in none of societe, membre,
				// critmod, profil or magasinphoto. COALESCE turns null references into 0 so each
				// EXCEPT removes real ids. Each fragment is normalised to CRLF line endings.
				string WhereParameter = "sequencephoto.no_sequencephoto IN(select no_sequencephoto from sequencephoto where \t\t\t\n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "\t\t        sequencephoto.no_sequencephoto IN(\t\t\n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                SELECT s.no_sequencephoto \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM sequencephoto AS s \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                EXCEPT \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                SELECT COALESCE(s.no_sequencephoto, 0) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM societe AS s \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                EXCEPT\n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                SELECT COALESCE(m.no_sequencephoto, 0) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM membre AS m \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                EXCEPT\n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                SELECT COALESCE(c.no_sequencephoto, 0) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM critmod AS c \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                EXCEPT\n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                SELECT COALESCE(p.no_sequencephoto, 0) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM profil AS p \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                EXCEPT\n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                SELECT COALESCE(pm.no_sequencephoto, 0) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM magasinphoto AS pm LEFT JOIN magasin AS m ON(pm.no_magasin = m.no_magasin) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                ))".Replace("\r", "").Replace("\n", "\r\n");

				RepGestionBase.Replication.Instructions CreateInstructions = new RepGestionBase.Replication.Instructions();
				// The deletion is not run directly: it is wrapped as a replication instruction and
				// queued at Low priority.
				CreateInstructions.Add(new RepGestionBase.Replication.InstructionDeleteWithCondition("sequencephoto", WhereParameter, false));
				Contexte.SendToReplicateur(CreateInstructions, RepCommon.Constantes.RepPriorities.Low, null);

				// Photos that have no listesequencephoto link at all; the instruction list is
				// cleared and reused so this second send carries only the photo deletion.
				WhereParameter = "photo.no_photo IN(SELECT p.no_photo \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                FROM photo AS p \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                LEFT JOIN listesequencephoto AS lsp ON(p.no_photo = lsp.no_photo) \n".Replace("\r", "").Replace("\n", "\r\n");
				WhereParameter += "                WHERE lsp.no_photo is null)".Replace("\r", "").Replace("\n", "\r\n");
				CreateInstructions.Clear();
				CreateInstructions.Add(new RepGestionBase.Replication.InstructionDeleteWithCondition("photo", WhereParameter, false));
				Contexte.SendToReplicateur(CreateInstructions, RepCommon.Constantes.RepPriorities.Low, null);

				// Built once and appended three times: as select column 38, in the date filter and
				// at the end of GROUP BY.
				StringBuilder dt = ReadDate();

				StringBuilder STb = new StringBuilder();
				// The column order is fixed: the row writer reads positions 0 to 38 by index, and
				// the Post enum names the same 39 positions in the same order. Null card validity
				// dates become the Npgsql epoch, so the aggregated array has no nulls; _builddate
				// writes those entries back out as %nil%.
				STb.Append("SELECT m.ident, m.nom, m.prenom, m.tel1, m.tel2, m.sexe, m.jj1, m.jj2, m.jj3, m.mm1, m.mm2, m.mm3, m.aa1, m.aa2, m.aa3, m.crit1, m.crit2, m.crit3, m.mail, m.motdepasse, m.flag & " + 1 + ", ad.adresse1, ad.adresse2, ad.adresse3, ad.code_postal, ad.ville, ad.tel1, ad.fax, ad.no_pays, fc.date_create, COALESCE(ph.md5, ''), COALESCE(ph.size, 0), COALESCE(ph.data, ''), array_accum(COALESCE(ca.date_validite, '{0}' :: date)), array_accum(ca.date_emit), array_accum(ca.p_rem), array_accum(c.code), array_accum(no_carte), ".Replace("{0}", NpgsqlTypes.NpgsqlDate.Epoch.ToString()));
				STb.Append(dt);
				STb.Append("FROM membre As m ");
				STb.Append("LEFT JOIN carte AS ca USING(no_membre) ");
				STb.Append("LEFT JOIN familleclient AS fc USING(no_familleclient) ");
				STb.Append("LEFT JOIN adresses AS ad USING(no_adresses) ");
				STb.Append("LEFT JOIN codecarte AS cc USING(no_carte) ");
				STb.Append("LEFT JOIN code AS c USING(no_code) ");
				STb.Append("LEFT JOIN listesequencephoto AS ls ON(ls.no_sequencephoto = m.no_sequencephoto) ");
				STb.Append("LEFT JOIN photo AS ph USING(no_photo) ");
				// Requires an existing member and card, neither in quarantine, and opens the
				// parenthesis for the card-code prefix test.
				STb.Append("WHERE m.no_membre is not null and ca.no_carte is not null and m.quarantaine = 0 AND ca.quarantaine = 0 AND ( ");
				int nb = 0;
				// Each non-empty trimmed entry of the ';'-separated setting adds one prefix test,
				// joined with OR. For example, "9999; 12" gives SUBSTRING(c.code FROM 1 FOR 4) =
				// '9999' OR SUBSTRING(c.code FROM 1 FOR 2) = '12'.
				foreach (string s in _Configuration.EncodageSupport.Split(';')) {
					string prefixe = s.Trim();
					if (prefixe.Length > 0) {
						if (nb > 0) {
							STb.AppendFormat(" OR ");
						}
						// {0} is the prefix with single quotes doubled for SQL, and {1} is its
						// length, so the comparison covers exactly the prefix's characters.
						STb.AppendFormat("SUBSTRING(c.code FROM 1 FOR {1}) = '{0}'", prefixe.Replace("'", "''"), prefixe.Length);
						nb++;
					}
				}
				STb.Append(") ");
				STb.Append("AND ");
				STb.Append(dt);
				// Keeps members whose latest change across the ReadDate sources is on or after the
				// cutoff.
				STb.AppendFormat(">= '{0}'", RepCommon.StringSQL.FormatSQLDate(YesterDay));
				// Groups on every non-aggregated column, so the several card and code rows of a
				// member collapse into one output row, with card data gathered into the arrays at
				// positions 33 to 37.
				STb.Append("GROUP BY m.ident, m.nom, m.prenom, m.tel1, m.tel2, m.sexe, m.jj1, m.jj2, m.jj3, m.mm1, m.mm2, m.mm3, m.aa1, m.aa2, m.aa3, m.mail, m.motdepasse,m.flag & " + 1 + ", m.crit1, m.crit2, m.crit3, m.mail, m.motdepasse, ad.adresse1, ad.adresse2, ad.adresse3, ad.code_postal, ad.ville, ad.tel1, ad.fax, ad.no_pays, fc.date_create, COALESCE(ph.md5, ''), COALESCE(ph.size, 0), COALESCE(ph.data, ''), ");
				STb.Append(dt);
				// Drops members none of whose cards has a p_rem above 0.
				STb.Append("HAVING max(ca.p_rem) > 0 ");

				string tmpFilename = Environment.Daemon.GetNewTmpFilename();

				RepGestionSQL.SQLDirectReader DReader = new RepGestionSQL.SQLDirectReader(SqlConnection, STb.ToString());
				// Called by Execute with the open result. It writes one line per member, fields
				// separated by ';'. Free-text fields have their own ';' replaced by ',' so they
				// cannot split a line, and array columns are joined with ','.
				DReader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
					// The file is created (overwriting, UTF-8) only when results arrive, and is
					// closed in the finally even if a read or the cancellation check throws.
					StreamWriter flux = new StreamWriter(tmpFilename, false, Encoding.UTF8);
					try {
						while (SqlDataResult.DataReader.Read()) {
							// Checks for cancellation once per row, so a long export can be
							// interrupted between rows.
							Reader.CancelCheck();
							StringBuilder row = new StringBuilder();
							row.Append(SqlDataResult.DataReader.GetString(0).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(1).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(2).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(3).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(4).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(5));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(6));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(7));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(8));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(9));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(10));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(11));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(12));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(13));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(14));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(15));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(16));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(17));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(18).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(19).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(20));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(21).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(22).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(23).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(24).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(25).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(26).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(27).Replace(';', ','));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(28));
							row.Append(";");
							// The client family creation date is written in the SQL date format,
							// unlike the plain string columns around it.
							row.Append(RepCommon.StringSQL.FormatSQLDate((SqlDataResult.DataReader.GetDateTime(29))));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(30));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(31));
							row.Append(";");
							row.Append(SqlDataResult.DataReader.GetString(32));
							row.Append(";");
							// Validity dates are converted to NpgsqlDate so _builddate can
							// recognise the epoch placeholder inserted by the query.
							row.Append(_builddate(Array.ConvertAll((DateTime[])SqlDataResult.DataReader.GetValue(33), d => (NpgsqlTypes.NpgsqlDate)d)));
							row.Append(";");
							row.Append(_builddate(Array.ConvertAll((DateTime[])SqlDataResult.DataReader.GetValue(34), d => (NpgsqlTypes.NpgsqlDate)d)));
							row.Append(";");
							row.Append(_builddecimal((decimal[])SqlDataResult.DataReader.GetValue(35)));
							row.Append(";");
							row.Append(_buildstring((string[])SqlDataResult.DataReader.GetValue(36)));
							row.Append(";");
							row.Append(_buildlong((long[])SqlDataResult.DataReader.GetValue(37)));
							row.Append(";");
							// Column 38 is the ReadDate value, written with its time part.
							row.Append(RepCommon.StringSQL.FormatSQLDateTime((SqlDataResult.DataReader.GetDateTime(38))));
							flux.WriteLine(row.ToString());
						}
					} finally {
						flux.Close();
					}
				};
				// Runs the query and invokes the handler above; the file is registered for cleanup
				// and given the attachment name ClientPrivate followed by the licence ID and .Txt.
				DReader.Execute(CronTraitment);
				TmpFiles.Add(tmpFilename);
				TmpFilename.Add(String.Format("ClientPrivate{0}.Txt", Environment.Daemon.Environment.LicenceID));

				// Translated HTML body; the hello and sign classes mark the greeting and the
				// signature paragraphs.
				StringBuilder body = new StringBuilder();
				body.AppendLine("<p class=\"hello\">");
				body.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
				body.AppendLine("</p>");
				body.AppendLine("<p>");
				body.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadResources.LoadPack.ProductName));
				body.AppendLine("</p>");
				body.AppendLine("<p>");
				body.AppendLine(LoadResources.LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
				body.AppendLine("</p>");
				body.AppendLine("<p class=\"sign\">");
				body.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
				body.AppendLine("</p>");

				// An empty configured subject falls back to a translated default.
				string subject = _Configuration.EmailSubject;
				if (subject == String.Empty) {
					subject = LoadResources.LoadPack.Translate("Exportation de données Rensaren terminée");
				}

				// Sends the collected files to the configured URL and address under NoProfil. The
				// paths and names arrays are parallel, so attachment i is TmpFiles[i] sent as
				// TmpFilename[i].
				SendFiles(CronTraitment, SqlConnection,
					_Configuration.URL, _Configuration.EmailAddress, NoProfil, "",
					subject, body.ToString(),
					TmpFiles.ToArray(), TmpFilename.ToArray(),
					true, true
				);
			} finally {
				// Runs whether or not the export or the send threw; File.Delete does not throw
				// when a path no longer exists.
				foreach (string tmpFilename in TmpFiles) {
					File.Delete(tmpFilename);
				}
			}

			// Reached only when the export completed; merge failures recorded earlier mark the run
			// as an error, with all their exception texts as the message.
			if (erreur.Length > 0) {
				OutArgs.IsError = true;
				OutArgs.Message = erreur.ToString();
			}
		}

		/// <summary>
		/// Reads every duplicate group into memory first, then closes the query before any merge
		/// starts, so merges never run while the group reader is still open. For each pair it logs
		/// both members and sends the merge instructions.
		/// </summary>
		private void FusionIci(RepGestionBase.ContexteReplicateur contexte, string query) {

			// One merger instance serves every pair of every group in this call.
			norteRo.Metier.FusionClient3 fusionClient = new norteRo.Metier.FusionClient3();

			// Runs on the context's pool, not on the connection passed to Run.
			RepGestionSQL.SQLDirectReader readerGroupes = new RepGestionSQL.SQLDirectReader(contexte.Pool, query);
			List<long[]> missingFile = new List<long[]>();
			readerGroupes.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
				while (SqlDataResult.DataReader.Read()) {
					Reader.CancelCheck();
					long[] Tab = (long[])SqlDataResult.DataReader.GetValue(0);
					missingFile.Add(Tab);
				}
			};
			readerGroupes.Execute(contexte.ProgressTraitment);
			{
				// One log file per day, named client_ plus the current date in SQL format, opened
				// for append so every call on the same day adds to it.
				Directory.CreateDirectory(Path.Combine(Environment.Daemon.Config.ZonePath, "LogClient"));
				string path = Path.Combine(Path.Combine(Environment.Daemon.Config.ZonePath, "LogClient"), "client_" + RepCommon.StringSQL.FormatSQLDate(DateTime.Now));
				StreamWriter flux = new StreamWriter(path, true, Encoding.UTF8); ;
				try {
					foreach (long[] ligne in missingFile) {
						// Each group's ids are walked from the last element down to index 1,
						// merging element i into element i-1, so every id folds into its
						// predecessor and the first element ends up holding the whole group.
						// Example: ids [A,B,C] merge C into B, then B into A. A single-element
						// group never enters the loop.
						for (int i = ligne.Length - 1; i > 0; i--) {
							// Both rows are logged before the merge is queued, recording the
							// source ("De") and the target ("Vers") as they stood beforehand.
							LogClient(contexte, flux, Convert.ToInt64(ligne[i]), "De");
							LogClient(contexte, flux, Convert.ToInt64(ligne[i - 1]), "Vers");
							try {
								// Each pair has its own try: a failed pair is appended to erreur
								// and the loop goes on with the next pair and the next group.
								contexte.SendToReplicateur(fusionClient.FusionUnClient(contexte, Convert.ToInt64(ligne[i - 1]), Convert.ToInt64(ligne[i])), RepCommon.Constantes.RepPriorities.Low, null);
							} catch (Exception ex) {
								erreur.AppendLine(ex.ToString());
							}
						}
					}
				} finally {
					flux.Close();
				}
			}
		}

		/// <summary>
		/// Writes one member to the caller's open writer, using the same 39 columns as the export
		/// but without the quarantine, prefix, date or p_rem filters. The info label comes first,
		/// so every column sits one place further right than in the export file. The caller owns
		/// the writer and closes it.
		/// </summary>
		private void LogClient(RepGestionBase.ContexteReplicateur contexte, StreamWriter flux, long no_membre, string info) {

			StringBuilder queryMembre = new StringBuilder();
			queryMembre.Append("SELECT m.ident, m.nom, m.prenom, m.tel1, m.tel2, m.sexe, m.jj1, m.jj2, m.jj3, m.mm1, m.mm2, m.mm3, m.aa1, m.aa2, m.aa3, m.crit1, m.crit2, m.crit3, m.mail, m.motdepasse, m.flag & " + 1 + ", ad.adresse1, ad.adresse2, ad.adresse3, ad.code_postal, ad.ville, ad.tel1, ad.fax, ad.no_pays, fc.date_create, COALESCE(ph.md5, ''), COALESCE(ph.size, 0), COALESCE(ph.data, ''), array_accum(COALESCE(ca.date_validite, '{0}' :: date)), array_accum(ca.date_emit), array_accum(ca.p_rem), array_accum(c.code), array_accum(no_carte), ".Replace("{0}", NpgsqlTypes.NpgsqlDate.Epoch.ToString()));
			queryMembre.Append(ReadDate());
			queryMembre.Append("FROM membre As m ");
			queryMembre.Append("LEFT JOIN carte AS ca USING(no_membre) ");
			queryMembre.Append("LEFT JOIN familleclient AS fc USING(no_familleclient) ");
			queryMembre.Append("LEFT JOIN adresses AS ad USING(no_adresses) ");
			queryMembre.Append("LEFT JOIN codecarte AS cc USING(no_carte) ");
			queryMembre.Append("LEFT JOIN code AS c USING(no_code) ");
			queryMembre.Append("LEFT JOIN listesequencephoto AS ls ON(ls.no_sequencephoto = m.no_sequencephoto) ");
			queryMembre.Append("LEFT JOIN photo AS ph USING(no_photo) ");
			// The member id is a long formatted straight into the SQL text.
			queryMembre.AppendFormat("WHERE m.no_membre is not null and ca.no_carte is not null AND m.no_membre = {0} ", no_membre);
			queryMembre.Append("GROUP BY m.ident, m.nom, m.prenom, m.tel1, m.tel2, m.sexe, m.jj1, m.jj2, m.jj3, m.mm1, m.mm2, m.mm3, m.aa1, m.aa2, m.aa3, m.mail, m.motdepasse,m.flag & " + 1 + ", m.crit1, m.crit2, m.crit3, m.mail, m.motdepasse, ad.adresse1, ad.adresse2, ad.adresse3, ad.code_postal, ad.ville, ad.tel1, ad.fax, ad.no_pays, fc.date_create, COALESCE(ph.md5, ''), COALESCE(ph.size, 0), COALESCE(ph.data, ''), ");
			queryMembre.Append(ReadDate());

			Directory.CreateDirectory(Path.Combine(Environment.Daemon.Config.ZonePath, "LogClient"));

			RepGestionSQL.SQLDirectReader DReader = new RepGestionSQL.SQLDirectReader(contexte.Pool, queryMembre.ToString());
			// A member with no card matches no row, so nothing is logged for it.
			DReader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
				while (SqlDataResult.DataReader.Read()) {
					Reader.CancelCheck();
					StringBuilder row = new StringBuilder();
					row.Append(info);
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(0).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(1).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(2).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(3).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(4).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(5));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(6));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(7));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(8));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(9));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(10));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(11));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(12));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(13));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(14));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(15));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(16));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(17));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(18).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(19).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(20));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(21).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(22).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(23).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(24).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(25).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(26).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(27).Replace(';', ','));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(28));
					row.Append(";");
					row.Append(RepCommon.StringSQL.FormatSQLDate((SqlDataResult.DataReader.GetDateTime(29))));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(30));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(31));
					row.Append(";");
					row.Append(SqlDataResult.DataReader.GetString(32));
					row.Append(";");
					row.Append(_builddate(Array.ConvertAll((DateTime[])SqlDataResult.DataReader.GetValue(33), d => (NpgsqlTypes.NpgsqlDate)d)));
					row.Append(";");
					row.Append(_builddate(Array.ConvertAll((DateTime[])SqlDataResult.DataReader.GetValue(34), d => (NpgsqlTypes.NpgsqlDate)d)));
					row.Append(";");
					row.Append(_builddecimal((decimal[])SqlDataResult.DataReader.GetValue(35)));
					row.Append(";");
					row.Append(_buildstring((string[])SqlDataResult.DataReader.GetValue(36)));
					row.Append(";");
					row.Append(_buildlong((long[])SqlDataResult.DataReader.GetValue(37)));
					row.Append(";");
					row.Append(RepCommon.StringSQL.FormatSQLDateTime((SqlDataResult.DataReader.GetDateTime(38))));
					flux.WriteLine(row.ToString());
				}
			};
			DReader.Execute(contexte.ProgressTraitment);
		}

		/// <summary>
		/// Joins the dates with ',' and writes the epoch placeholder as %nil%; for example, [d1,
		/// epoch, d2] gives "d1,%nil%,d2", with d1 and d2 in SQL date format. An empty array gives
		/// an empty string. The epoch test compares text forms.
		/// </summary>
		private StringBuilder _builddate(NpgsqlTypes.NpgsqlDate[] TDate) {
			StringBuilder sb = new StringBuilder();
			int nb = 0;
			foreach (NpgsqlTypes.NpgsqlDate Str in TDate) {
				if (nb > 0) {
					sb.Append(',');
				}
				if (!Str.ToString().Equals(NpgsqlTypes.NpgsqlDate.Epoch.ToString())) {
					sb.Append(RepCommon.StringSQL.FormatSQLDate((DateTime)Str));
				} else {
					sb.Append("%nil%");
				}
				nb++;
			}
			return (sb);
		}

		/// <summary>
		/// Joins the values with ',', each in the SQL decimal format; an empty array gives an empty
		/// string.
		/// </summary>
		private StringBuilder _builddecimal(decimal[] TDecimal) {
			StringBuilder sb = new StringBuilder();
			int nb = 0;
			foreach (decimal str in TDecimal) {
				if (nb > 0) {
					sb.Append(',');
				}
				sb.Append(RepCommon.StringSQL.FormatSQLDecimal(Convert.ToDecimal(str)));
				nb++;
			}
			return (sb);
		}

		/// <summary>
		/// Joins the card numbers with ',' in their default text form.
		/// </summary>
		private StringBuilder _buildlong(long[] TLong) {
			StringBuilder sb = new StringBuilder();
			int nb = 0;
			foreach (long str in TLong) {
				if (nb > 0) {
					sb.Append(',');
				}
				sb.Append(Convert.ToInt64(str).ToString());
				nb++;
			}
			return (sb);
		}

		/// <summary>
		/// Joins the codes with ',' unchanged; a null element adds nothing between its commas.
		/// </summary>
		private StringBuilder _buildstring(string[] TString) {
			StringBuilder sb = new StringBuilder();
			int nb = 0;
			foreach (string str in TString) {
				if (nb > 0) {
					sb.Append(',');
				}
				sb.Append(str);
				nb++;
			}
			return (sb);
		}

	}

	/// <summary>
	/// XML-serialisable settings of the export task. URL and EmailAddress are passed to SendFiles,
	/// an empty EmailSubject means the default subject, and EncodageSupport holds the ';'-separated
	/// card-code prefixes, by default the single four-character prefix 9999.
	/// </summary>
	public class CronArgsExportClient : TemplateObjet.SerializableXml<CronArgsExportClient> {
		public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
		public string EmailAddress = "";
		public string EmailSubject = "";

		public string EncodageSupport = "9999";
	}

	/// <summary>
	/// Names the 39 fields of an export row; each member's ordinal equals its column position, from
	/// ident at 0 to datemaj at 38.
	/// </summary>
	public enum Post {
		ident,
		nom,
		prenom,
		tel1,
		tel2,
		sex,
		jj1,
		jj2,
		jj3,
		mm1,
		mm2,
		mm3,
		aa1,
		aa2,
		aa3,
		crit1,
		crit2,
		crit3,
		mail,
		motdepasse,
		typemailingmembre,
		adresse1,
		adresse2,
		adresse3,
		codepostal,
		ville,
		tel3,
		Fax,
		pays,
		datecreateclient,
		Md5,
		sizephoto,
		photo,
		datevalidite,
		datecreation,
		p100,
		code,
		nbcode,
		datemaj
	}
}
