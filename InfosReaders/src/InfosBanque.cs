/*
 * Loads bank records, each with its country, from the banque table joined to pays, and turns each
 * result row into a read-only InfosBanque. CreateFromNo and CreateFromNos build one SELECT through
 * _GetQuery and run it with a SQLDirectReader over either a connection pool or a single
 * connection. The DatasTraitment handler collects the rows and calls CreateFromDataReader once per
 * row. GetSqlFields and CreateFromDataReader share one column naming scheme: the alias, an
 * underscore, then the field. This lets other queries embed bank columns under their own alias and
 * rebuild the object from the same reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using RepGestionSQL;
using TemplateObjet;

namespace InfosReaders
{
	public class InfosBanque
	{
		#region Private fields
		private String _NoBanque = "";
		private String _Nom = "";
		private String _Adresse1 = "";
		private String _Adresse2 = "";
		private String _Adresse3 = "";
		private String _CP = "";
		private String _Ville = "";
		private int _Flag;
		private InfosPays _Pays = InfosPays.Empty;
		#endregion
		#region Public Properties
		public String NoBanque { get { return _NoBanque; } }
		public string Nom { get { return _Nom; } }
		public string Adresse1 { get { return _Adresse1; } }
		public string Adresse2 { get { return _Adresse2; } }
		public string Adresse3 { get { return _Adresse3; } }
		public string CP { get { return _CP; } }
		public string Ville { get { return _Ville; } }
		public int Flag { get { return _Flag; } }
		public InfosPays Pays { get { return _Pays; } }
		/// <summary>
		/// Builds a new blank instance on each read, with empty strings, a zero flag and
		/// InfosPays.Empty, so two Empty values are distinct references; test emptiness by content,
		/// not by reference.
		/// </summary>
		public static InfosBanque Empty { get { return new InfosBanque(); } }
		#endregion
		#region Constructors
		private InfosBanque() { }
		#endregion
		#region Request sql builder

		/// <summary>
		/// Returns a select list, not a full query: with banque_alias "b" and banquepays_alias "p"
		/// it yields b.no_banque AS b_no_banque through b.flag AS b_flag, followed by the columns
		/// from InfosPays.GetSqlFields("p"). The country fragment is joined into the format string
		/// before String.Format runs, so it must not contain braces.
		/// </summary>
		public static String GetSqlFields(String banque_alias, string banquepays_alias)
		{
			return
			String.Format("{0}.no_banque AS {0}_no_banque, {0}.nom AS {0}_nom, {0}.adresse1 AS {0}_adresse1, " +
			"{0}.adresse2 AS {0}_adresse2, {0}.adresse3 AS {0}_adresse3, {0}.code_postal AS {0}_code_postal, " +
			"{0}.ville AS {0}_ville, {0}.flag AS {0}_flag, " + InfosPays.GetSqlFields(banquepays_alias),
			banque_alias);
		}

		#endregion
		#region Loading
		#region Loading from no_banque
		public static InfosBanque CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			String No)
		{
			InfosBanque[] Readers = CreateFromNos(LoadingTraitment, SqlPool, No);
			// An unknown number gives null here rather than Empty, so callers must test for null.
			if (Readers.Length < 1)
				return null;
			return Readers[0];
		}

        private static string _GetQuery(string Where)
        {
            // The aliases b and p must stay equal to those passed to CreateFromDataReader in
            // loadFromNo_DatasTraitment, because columns are looked up by built names such as
            // b_nom; the LEFT JOIN keeps a bank whose no_pays matches no country.
            return "SELECT " + InfosBanque.GetSqlFields("b", "p") + " FROM banque AS b LEFT JOIN pays AS p ON (p.no_pays = b.no_pays) WHERE no_banque IN (" + Where + ")";
        }
        public static InfosBanque[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
        params String[] Nos)
        {
            #region Query
            SQLDirectReader Reader = new SQLDirectReader(SqlPool,
                _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            #endregion
            List<InfosBanque> ListObject = new List<InfosBanque>();
            // ContextData and the handler must be in place before Execute, since the handler casts
            // ContextData back to this list and appends each row; the array is taken only after
            // Execute returns.
            Reader.ContextData = ListObject;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);
            return ListObject.ToArray();
        }

		public static InfosBanque CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
			String No)
		{
			InfosBanque[] Readers = CreateFromNos(LoadingTraitment, SqlConnection, No);
			if (Readers.Length < 1)
				return null;
			return Readers[0];
		}

		public static InfosBanque[] CreateFromNos(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
			params String[] Nos)
		{
			#region Query
			SQLDirectReader Reader = new SQLDirectReader(SqlConnection,
                _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
			#endregion
			List<InfosBanque> ListObject = new List<InfosBanque>();
			Reader.ContextData = ListObject;
			Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
			Reader.Execute(LoadingTraitment);
			return ListObject.ToArray();
		}

		private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			List<InfosBanque> ListObject = (List<InfosBanque>)Reader.ContextData;
			// One instance serves every row of this result, so MakeUnique sees all the countries
			// read in this load.
			InfosReaderAntiDoubleInstance antiDoubleInstances = new InfosReaderAntiDoubleInstance();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				ListObject.Add(CreateFromDataReader("b", "p", SqlDataResult.DataReader, antiDoubleInstances));
			}
		}
		#endregion
		#region DataReader
		public static InfosBanque CreateFromDataReader(String banque_alias, string banquepays_alias,
			IDataReader DataReader, InfosReaderAntiDoubleInstance antiDoubleInstances)
		{
			InfosBanque New = new InfosBanque();
			New._NoBanque = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_no_banque"));
			New._Nom = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_nom"));
			New._Adresse1 = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_adresse1"));
			New._Adresse2 = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_adresse2"));
			New._Adresse3 = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_adresse3"));
			New._CP = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_code_postal"));
			New._Ville = DataReader.GetString(DataReader.GetOrdinal(banque_alias + "_ville"));
			New._Flag = DataReader.GetInt32(DataReader.GetOrdinal(banque_alias + "_flag"));
			New._Pays = InfosPays.CreateFromDataReader(banquepays_alias, DataReader);
			if (antiDoubleInstances != null)
				New._Pays = antiDoubleInstances.MakeUnique(New._Pays);
			return New;
		}
		#endregion
		#endregion
		public override string ToString()
		{
			// Both overloads return the bank name passed through FormatString.Style.
			return TemplateObjet.API.FormatString.Style(_Nom);
		}
		public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam)
		{
			return TemplateObjet.API.FormatString.Style(_Nom);
		}
	}
}
