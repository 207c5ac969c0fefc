/*
 * Recounts how many non-quarantined payment rows (modreg) point at one voucher (bon) and stores
 * that count in bon.n_retour. It also logs a warning when the voucher came back more than once or
 * was used after its validity date. _WriteSql runs one grouped select, closes its reader, then
 * runs one update through the same command object. It then tags the instruction as Replicateur and
 * registers its NoReturn. Warnings go to a LogWriter that is created on first use and exposed
 * through the LogWriter property.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Serialization;
using RepCommon;
using RepGestionSQL;
using Npgsql;
using System.ComponentModel;




namespace RepGestionBase.Replication
{
	/// <summary>
	/// Update instruction for a single voucher, identified by its no_bon field.
	/// </summary>
	public class InstMajBon : InstructionIU, RepGestionBase.Utilitaire.InstLog
	{
		/// <summary>
		/// Serialized as the XML attribute Negatif; XmlSerializer leaves the attribute out when the
		/// value equals the declared default, false.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute("Negatif")]
		public bool Negatif;

		/// <summary>
		/// Excluded from both binary and XML serialization, so after deserialization it is null
		/// until LogWarning or LogErreur creates it.
		/// </summary>
		[NonSerialized]
		[System.Xml.Serialization.XmlIgnore]
		private RepGestionBase.Utilitaire.LogWriter _LogWriter;
		[System.Xml.Serialization.XmlIgnore]
		public RepGestionBase.Utilitaire.LogWriter LogWriter
		{
			get { return _LogWriter; }
			set { _LogWriter = value; }
		}

		public InstMajBon()
			: base()
		{ }

		/// <summary>
		/// Targets the bon table with no_bon as the key field used by every query below.
		/// </summary>
		public InstMajBon(string No_Interne)
			: base("bon", new Field[] { new Field("no_bon", No_Interne) })
		{
		}

		/// <summary>
		/// Creates the writer lazily, so a caller that set LogWriter beforehand receives the
		/// messages in its own writer.
		/// </summary>
		void LogWarning(string msg)
		{
			if (_LogWriter == null)
				_LogWriter = new RepGestionBase.Utilitaire.LogWriter();

			_LogWriter.Add(msg, RepGestionBase.Utilitaire.Typeligne.Warning);
		}
		void LogErreur(string msg)
		{
			if (_LogWriter == null)
				_LogWriter = new RepGestionBase.Utilitaire.LogWriter();

			_LogWriter.Add(msg, RepGestionBase.Utilitaire.Typeligne.Erreur);
		}
		/// <summary>
		/// Escapes a value for use inside a single-quoted SQL literal by doubling quotes: O'Neil
		/// becomes O''Neil. A null value becomes an empty string, so the literal becomes '' rather
		/// than NULL.
		/// </summary>
		static string SqlText(string value)
		{
			if (value == null)
				return "";

			return value.Replace("'", "''");
		}
		protected internal override string _SqlQuery()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);
			NoReturn noReturn = new NoReturn(this, Table);

			_ChangeNumeroKey();

			string cmdStr = "";

			IDbCommand cmd = _Operation._SqlConnection.CreateCommand();

			// Grouping by code and validity date for a single no_bon gives one row per voucher.
			// count(*) is the number of non-quarantined payment rows, and MAX(date_vte) is the
			// latest sale date among them. The LEFT JOINs let that date be null when a payment has
			// no linked sale.
			string selectStr = string.Format("SELECT count(*), c.code, b.date_validite, MAX(e.date_vte) FROM modreg AS mr LEFT JOIN bon AS b On(mr.no_bon = b.no_bon) LEFT JOIN code AS c ON(b.no_code = c.no_code) LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) WHERE mr.no_bon = '{0}' AND mr.quarantaine = 0 GROUP BY c.code, b.date_validite", SqlText(_Fields.ValeurChamp("no_bon")));
			cmd.CommandText = selectStr;

			IDataReader r = null;
			try
			{
				r = cmd.ExecuteReader();
				// With no payment row, n_retour is reset to zero.
				cmdStr = string.Format("UPDATE bon SET n_retour = '{0}' WHERE no_bon = '{1}'", 0, SqlText(_Fields.ValeurChamp("no_bon")));
				// When no row comes back, for example because every payment for the voucher is
				// quarantined, the zero-count update prepared just above is kept. Only the first
				// row is read.
				if (r.Read())
				{
					int nbRetours = r.GetInt32(0);

					//Count (Warning)
					cmdStr = string.Format("UPDATE bon SET n_retour = '{0}' WHERE no_bon = '{1}'", nbRetours, SqlText(_Fields.ValeurChamp("no_bon")));

					// A count of 1 is a normal single use, so nothing is logged. A count of 3 logs
					// that the voucher came back 3 times, shown with its formatted barcode.
					if (nbRetours > 1) LogWarning(LoadResources.LoadPack.StringFormat("Le bon [{1}] est revenu {0} fois", nbRetours, TemplateObjet.API.FormatString.FormatageCodeBarre(r.GetString(1).Trim())));

					//Validite (Warning)
					if (!r.IsDBNull(2) && !r.IsDBNull(3))
					{
						DateTime date_validite = r.GetDateTime(2);
						DateTime dateVente = r.GetDateTime(3);
						// Warns when the validity date is earlier than the latest sale date. The
						// check only runs when both dates are present.
						if (date_validite < dateVente) LogWarning(LoadResources.LoadPack.StringFormat("Le bon [{1}] valable jusqu'au {2:d} n'était plus valide à la date du {0:d}", dateVente, TemplateObjet.API.FormatString.FormatageCodeBarre(r.GetString(1).Trim()), date_validite));
					}
				}
			}
			catch (Exception ex)
			{
				throw new logger.UEG_Exception(ex, 16777284, selectStr);
			}
			finally
			{
				// The reader is closed here, on success or failure, before the same command object
				// is reused for the update.
				if (r != null)
					r.Close();
				r = null;
			}

			// cmdStr is assigned right after ExecuteReader succeeds, so this branch runs whenever
			// control reaches it.
			if (cmdStr.Length > 0)
			{
				cmd.CommandText = cmdStr;
				try
				{
					// Zero affected rows means no bon row matched. That is raised as an error,
					// which the catch below rewraps together with the update text.
					if (cmd.ExecuteNonQuery() < 1)
					{
						throw new logger.UEG_Exception(16777285, "");
					}
				}
				catch (Exception ex)
				{
					throw new logger.UEG_Exception(ex, 16777285, cmdStr);
				}
			}

			// Only reached after both statements succeed; the NoReturn built at the start is
			// registered last.
			this.TypeInstruction = RepCommon.TypeInstruction.Replicateur;
			NoReturns.Add(noReturn);
		}
	}
}
