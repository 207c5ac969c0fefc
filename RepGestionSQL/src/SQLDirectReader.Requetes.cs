using System;
using System.Data;

namespace RepGestionSQL
{
	/// <summary>
	/// Direct queries on the connection of a running SQLDirectReader (from its RawTraitement
	/// handler), as 093 OVentes.VerifieEtCloture reads: a scalar, a count, or rows one by one.
	/// </summary>
	public static class SQLDirectReaderRequetes
	{
		/// <summary>First column of the first row, or null.</summary>
		public static object Query(this SQLDirectReader Reader, string Requete)
		{
			IDbCommand Cmd = Reader.CreateCommand(Requete);
			try
			{
				object Valeur = Cmd.ExecuteScalar();
				return Valeur == DBNull.Value ? null : Valeur;
			}
			finally { Reader.CloseCommand(Cmd); }
		}

		/// <summary>First column of the first row as a number (0 when there is none).</summary>
		public static long RequeteInt64(this SQLDirectReader Reader, string Requete)
		{
			object Valeur = Query(Reader, Requete);
			return Valeur == null ? 0 : Convert.ToInt64(Valeur);
		}

		/// <summary>The rows of the query, read one by one; close it before the next query.</summary>
		public static SQLReaderModel Request(this SQLDirectReader Reader, string Requete)
		{
			IDbCommand Cmd = Reader.CreateCommand(Requete);
			return new SQLReaderModel(Reader, Cmd, Cmd.ExecuteReader());
		}
	}

	/// <summary>
	/// Rows of SQLDirectReader.Request: Read moves to the next row, the indexer gives a column's
	/// value (null for NULL).
	/// </summary>
	public class SQLReaderModel
	{
		private readonly SQLDirectReader _Reader;
		private readonly IDbCommand _Cmd;
		private readonly IDataReader _DataReader;

		internal SQLReaderModel(SQLDirectReader Reader, IDbCommand Cmd, IDataReader DataReader)
		{
			_Reader = Reader;
			_Cmd = Cmd;
			_DataReader = DataReader;
		}

		public bool Read()
		{
			return _DataReader.Read();
		}

		public object this[int Index]
		{
			get { return _DataReader.IsDBNull(Index) ? null : _DataReader.GetValue(Index); }
		}

		public void Close()
		{
			_DataReader.Close();
			_Reader.CloseCommand(_Cmd);
		}
	}
}
