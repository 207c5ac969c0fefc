/*
 * Loads seasons either by a list of season numbers or through the sub-family they are attached to.
 * The number-based loaders append one InfosSaison per row to a list passed as ContextData, while
 * CreateFromNoRFS returns a single object through ContextReturnData. Both read rows with
 * CreateFromDataReader, which expects the s_no_saison and s_libelle columns that GetSqlFields
 * produces for alias s.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RepGestionSQL;

using System.Data;
using System.Data.SqlClient;

using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using RepCommon;

namespace InfosReaders
{
	public class InfosSaison : IInfosReader
	{
		private string _NoSaison = "";
		public string NoSaison
		{
			get
			{
				return _NoSaison;
			}
		}

		private string _Libelle = "";
		public string Libelle
		{
			get
			{
				return _Libelle;
			}
		}

		public static InfosSaison Empty
		{
			get
			{
				return new InfosSaison();
			}
		}

		private InfosSaison() { }
		#region   

		public static string GetSqlFields(string saison_alias)
		{
			return string.Format("{0}.no_saison AS {0}_no_saison, {0}.libelle AS {0}_libelle ", saison_alias);
		}

		/// <summary>
		/// Returns null when no season matches, otherwise the first one read.
		/// </summary>
		public static InfosSaison CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			string No)
		{
			InfosSaison[] toReturn =
				CreateFromNos(LoadingTraitment,
							  SqlPool,
							  new string[] {No});
			if (toReturn.Length < 1)
			{
				return null;
			}
			return toReturn[0];
		}

		private static string _GetQuery(string Where)
		{
			return "SELECT " + GetSqlFields("s") + " FROM saison AS s WHERE no_saison IN (" + Where + ")";
		}

		/// <summary>
		/// Joins seasons to sous_famille and keeps the rows of one sub-family number; null becomes
		/// an empty string and single quotes are doubled so the value stays inside its SQL literal.
		/// </summary>
		private static string _GetQueryFromRFS(string Where)
		{
			return "SELECT " + GetSqlFields("s") + " FROM saison AS s LEFT JOIN sous_famille AS sf ON (s.no_saison = sf.no_saison) WHERE sf.no_sous_famille = '" + (Where ?? "").Replace("'", "''") + "'";
		}

		/// <summary>
		/// This overload and the IDbConnection one below build the same query and differ only in
		/// how SQLDirectReader obtains its connection.
		/// </summary>
		public static InfosSaison[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			params string[] Nos)
		{
			SQLDirectReader reader = new SQLDirectReader(SqlPool, _GetQuery(StringSQL.GenerationIN(Nos)));
			List<InfosSaison> LstData = new List<InfosSaison>();

			reader.ContextData = LstData;

			reader.DatasTraitment += loadFromNo_DatasTraitment;

			reader.Execute(LoadingTraitment);

			return LstData.ToArray();
		}

		public static InfosSaison CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
			string No)
		{
			InfosSaison[] toReturn =
				CreateFromNos(LoadingTraitment,
							  SqlConnection,
							  new string[] {No});
			if (toReturn.Length < 1)
			{
				return null;
			}
			return toReturn[0];
		}

		public static InfosSaison[] CreateFromNos(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
			params string[] Nos)
		{
			SQLDirectReader reader = new SQLDirectReader(SqlConnection, _GetQuery(StringSQL.GenerationIN(Nos)));
			List<InfosSaison> LstData = new List<InfosSaison>();

			reader.ContextData = LstData;

			reader.DatasTraitment += loadFromNo_DatasTraitment;

			reader.Execute(LoadingTraitment);

			return LstData.ToArray();
		}

		static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			List<InfosSaison> lstdata = (List<InfosSaison>) Reader.ContextData;
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				lstdata.Add(CreateFromDataReader("s", SqlDataResult.DataReader));
			}
		}

		/// <summary>
		/// Column names are the alias plus a suffix, e.g. alias s reads s_no_saison and s_libelle.
		/// </summary>
		public static InfosSaison CreateFromDataReader(string saison_alias, IDataReader DataReader)
		{
			InfosSaison toReturn = new InfosSaison();

			toReturn._NoSaison = DataReader.GetString(DataReader.GetOrdinal(saison_alias + "_no_saison"));
			toReturn._Libelle = DataReader.GetString(DataReader.GetOrdinal(saison_alias + "_libelle"));

			return toReturn;
		}

		/// <summary>
		/// Does not set ContextData; the handler stores its result in ContextReturnData, which is
		/// cast back here.
		/// </summary>
		public static InfosSaison CreateFromNoRFS(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			string NoRFS)
		{
			SQLDirectReader reader = new SQLDirectReader(SqlPool, _GetQueryFromRFS(NoRFS));

			reader.DatasTraitment += loadFromNoRFS_DatasTraitment;

			reader.Execute(LoadingTraitment);

			return (InfosSaison) reader.ContextReturnData;
		}

		/// <summary>
		/// Each row overwrites ContextReturnData, so when a sub-family returns several rows the
		/// last one read is kept.
		/// </summary>
		static void loadFromNoRFS_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			InfosSaison toReturn = Empty;
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				Reader.ContextReturnData = CreateFromDataReader("s", SqlDataResult.DataReader);
			}
		}

		#endregion

		/// <summary>
		/// Displays the styled label; the ParamsValues argument is not used.
		/// </summary>
		public string ToString(ParamsValues UserParam)
		{
			return FormatString.Style(_Libelle);
		}
	}
}
