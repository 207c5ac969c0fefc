/*
 * Builds a SELECT that returns the no_<table> key of the rows of one table whose quarantaine is 0,
 * from one of several criterion constructors or a raw query. InstructionsWrite runs that query
 * through SQLDirectReader with TacheTFS.TimeOut. It cuts the returned keys into batches of 20 and
 * wraps each batch in an InstQuarantaineMasse.
 */
using RepCommon;
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionSQL;
using TemplateObjet;
using System.Data;
using RepGestionBase.Replication;

namespace solreVo {
	/// <summary>
	/// Sélection des enregistrements d'une table à mettre en quarantaine
	/// </summary>
	public class InstructionsTable {
		#region Attributs privées

		private string _Query = "";
		private string _Table = "";
		#endregion
		#region Constructeurs

		/// <summary>
		/// Stores only the table name; every public constructor chains here and then sets _Query.
		/// </summary>
		private InstructionsTable(string Table) {
			_Table = Table;
		}

		/// <summary>
		/// Constructeur critère numéro
		/// </summary>
		public InstructionsTable(string Table, string Champ, string No) : this(Table) {
			// Single quotes in No are doubled, and table and field names are lowered. For example
			// ("Article","Ref","A'1") gives SELECT no_article FROM article WHERE ref = 'A''1' AND
			// quarantaine = 0.
			_Query = string.Format("SELECT no_{0} FROM {0} WHERE {1} = '{2}' AND quarantaine = 0", Table.ToLower(), Champ.ToLower(), No == null ? null : No.Replace("'", "''"));
		}

		/// <summary>
		/// Constructeur critère date
		/// </summary>
		public InstructionsTable(string Table, string Champ, DateTime Date) : this(Table) {
			// Selects only rows strictly older than Date.
			_Query = string.Format("SELECT no_{0} FROM {0} WHERE {1} < '{2}' AND quarantaine = 0", Table.ToLower(), Champ.ToLower(), StringSQL.FormatSQLDate(Date));
		}

		/// <summary>
		/// Constructeur critère liste
		/// </summary>
		public InstructionsTable(string Table, string Champ, List<string> Nos) : this(Table) {
			_Query = string.Format("SELECT no_{0} FROM {0} WHERE {1} IN({2}) AND quarantaine = 0", Table.ToLower(), Champ.ToLower(), StringSQL.GenerationIN(Nos));
		}

		/// <summary>
		/// Constructeur critère liste
		/// </summary>
		public InstructionsTable(string Table, string Champ, List<string> Nos, string AddWhere) : this(Table) {
			// The whole AddWhere is lowered, including any literal values inside it.
			_Query = string.Format("SELECT no_{0} FROM {0} WHERE {1} IN({2}) AND quarantaine = 0 AND {3}", Table.ToLower(), Champ.ToLower(), StringSQL.GenerationIN(Nos), AddWhere.ToLower());
		}

		/// <summary>
		/// Constructeur critère libre
		/// </summary>
		public InstructionsTable(string Table, string AddWhere) : this(Table) {
			_Query = string.Format("SELECT no_{0} FROM {0} WHERE quarantaine = 0 AND {1}", Table.ToLower(), AddWhere.ToLower());
		}

		/// <summary>
		/// Constructeur spécifique
		/// </summary>
		public static InstructionsTable CreateForQuery(string Table, string Query) {
			// Skips the criterion formats, so Query must return the key in its first column, the
			// only column InstructionsWrite reads.
			InstructionsTable instTable = new InstructionsTable(Table);
			instTable._Query = Query;
			return instTable;
		}
		#endregion

		public string Query {
			get { return _Query; }
			set { _Query = value; }
		}

		/// <summary>
		/// Génère les instructions de mise en quarantaine
		/// </summary>
		public Instructions InstructionsWrite(ProgressTraitment Traitment, IDbConnection SqlConnection) {
			SQLDirectReader reader = new SQLDirectReader(SqlConnection, _Query);
			reader.QueryTimeOut = TacheTFS.TimeOut;
			// The handler leaves its result in ContextReturnData, which is read once Execute
			// returns.
			reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
				Instructions ret = new Instructions();

				List<string> Nos = new List<string>();
				while (SqlDataResult.DataReader.Read()) {
					Reader.CancelCheck();
					Nos.Add(Convert.ToString(SqlDataResult.DataReader.GetValue(0)));

					// Toutes les 20 inserts on relache, pour ne pas saturer les transactions
					if (Nos.Count >= 20) {
						InstQuarantaineMasse instQuarantaine = new InstQuarantaineMasse(_Table, Nos);
						ret.Add(instQuarantaine);
						Nos = new List<string>();
					}
				}
				// Flushes the remaining keys. For example 45 keys give batches of 20, 20 and 5,
				// and no rows give an empty Instructions.
				if (Nos.Count > 0) {
					InstQuarantaineMasse instQuarantaine = new InstQuarantaineMasse(_Table, Nos);
					ret.Add(instQuarantaine);
				}

				Reader.ContextReturnData = ret;
			};
			reader.Execute(Traitment);
			return (Instructions)reader.ContextReturnData;
		}
	}
}
