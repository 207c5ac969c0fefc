/*
 * Reads currency rows from the monnaies table into getter-only InfosMonnaie objects. _GetQuery
 * builds a SELECT under alias m, either for the whole table or restricted to a list of numbers.
 * Each loader pairs that query with a SQLDirectReader, built from a connection pool or from a
 * single open connection. The reader's static row handler appends one object per row to the list
 * passed in ContextData. CreateFromNo wraps CreateFromNos and keeps only the first result.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

using TemplateObjet.API;
using RepCommon;

namespace InfosReaders {
	public class InfosMonnaie {
		public string NoMonnaie {
			get { return _NoMonnaie; }
		}

		/// <summary>
		/// Nom exposes _Libelle, which is filled from the nom column.
		/// </summary>
		public string Nom {
			get { return _Libelle; }
		}

		public string Symbole {
			get { return _Symbole; }
		}

		public string CodeInternationnal {
			get { return _CodeInt; }
		}

		public int Flag {
			get { return _Flag; }
		}


		private string _NoMonnaie = "";
		private string _Libelle = "";
		private string _Symbole = "";
		private int _Flag = 0;
		private string _CodeInt = "";

		public static InfosMonnaie Empty {
			get {
				return new InfosMonnaie();
			}
		}

		private InfosMonnaie() { }


		#region List
		/// <summary>
		/// Aliases each column as prefix_column, so with alias m the text contains m.code_int AS
		/// m_code_int. CreateFromDataReader must read back the same names.
		/// </summary>
		public static string GetSqlFields(string monnaie_alias) {
			return		monnaie_alias + ".no_monnaies AS " + monnaie_alias + "_no_monnaies, "
					+	monnaie_alias + ".nom AS " + monnaie_alias + "_nom, "
					+	monnaie_alias + ".symbole AS " + monnaie_alias + "_symbole, "
					+	monnaie_alias + ".flag AS " + monnaie_alias + "_flag, "
					+	monnaie_alias + ".code_int AS " + monnaie_alias + "_code_int ";
		}

		/// <summary>
		/// Returns null when no currency has that number, otherwise the first row read.
		/// </summary>
		public static InfosMonnaie CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, string No) {
			InfosMonnaie[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);

			if (infos.Length < 1) {
				return null;
			} else {
				return infos[0];
			}
		}

		/// <summary>
		/// An empty Where selects the whole table. Otherwise Where is pasted inside IN (...), so it
		/// must already be a formatted value list such as the output of StringSQL.GenerationIN.
		/// </summary>
		private static string _GetQuery(string Where) {
			if (Where != "") {
				return "SELECT " + GetSqlFields("m") + " FROM monnaies AS m WHERE no_monnaies IN (" + Where + ")";
			} else {
				return "SELECT " + GetSqlFields("m") + " FROM monnaies AS m";
			}
		}

		/// <summary>
		/// Passes an empty condition to load every currency, with no ORDER BY, so rows come in
		/// whatever order the database returns them.
		/// </summary>
		public static InfosMonnaie[] CreateFromBase(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool) {
			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SqlPool, _GetQuery(""));
			List<InfosMonnaie> infoslist = new List<InfosMonnaie>();
			Reader.ContextData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;

			Reader.Execute(LoadingTraitment);

			return infoslist.ToArray();
		}

		public static InfosMonnaie[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, params string[] Nos) {
			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SqlPool, _GetQuery(StringSQL.GenerationIN(Nos)));
			List<InfosMonnaie> infoslist = new List<InfosMonnaie>();
			Reader.ContextData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;

			Reader.Execute(LoadingTraitment);

			return infoslist.ToArray();
		}

		/// <summary>
		/// Same as the pool overload, but runs on an open connection supplied by the caller.
		/// </summary>
		public static InfosMonnaie CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, string No) {
			InfosMonnaie[] infos = CreateFromNos(LoadingTraitment, SqlConnection, No);

			if (infos.Length < 1) {
				return null;
			} else {
				return infos[0];
			}
		}

		public static InfosMonnaie[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, params string[] Nos) {
			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SqlConnection, _GetQuery(StringSQL.GenerationIN(Nos)));
			List<InfosMonnaie> infoslist = new List<InfosMonnaie>();
			Reader.ContextData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;

			Reader.Execute(LoadingTraitment);

			return infoslist.ToArray();
		}
		#endregion

		#region inappropriate methods
		private static void loadFromNo_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			List<InfosMonnaie> infoslist = (List<InfosMonnaie>)Reader.ContextData;
			while (SqlDataResult.DataReader.Read()) {
				// Checked once per row, before conversion.
				Reader.CancelCheck();

				infoslist.Add(InfosMonnaie.CreateFromDataReader("m", SqlDataResult.DataReader));
			}
		}


		public static InfosMonnaie CreateFromDataReader(string monnaie_alias, IDataReader DataReader) {
			InfosMonnaie Infos = new InfosMonnaie();

			Infos._NoMonnaie = DataReader.GetString(DataReader.GetOrdinal(monnaie_alias + "_no_monnaies"));
			Infos._Libelle = DataReader.GetString(DataReader.GetOrdinal(monnaie_alias + "_nom"));
			Infos._Symbole = DataReader.GetString(DataReader.GetOrdinal(monnaie_alias + "_symbole"));
			// flag is read as a 32-bit integer and kept as is; no bit of it is interpreted in this
			// class.
			Infos._Flag = DataReader.GetInt32(DataReader.GetOrdinal(monnaie_alias + "_flag"));
			Infos._CodeInt = DataReader.GetString(DataReader.GetOrdinal(monnaie_alias + "_code_int"));

			return Infos;
		}
		#endregion

		/// <summary>
		/// Both ToString overloads return the same styled name, and UserParam is not used.
		/// </summary>
		public override string ToString() {
			return FormatString.Style(Nom);
		}

		public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam) {
			return FormatString.Style(Nom);
		}
	}
}
