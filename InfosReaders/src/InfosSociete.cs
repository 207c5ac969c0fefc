/*
 * Loads company records from the societe table joined to pays and builds InfosSociete objects.
 * _GetQuery builds one SELECT, and CreateFromNos runs it through a SQLDirectReader whose
 * ContextData holds the result list. The DatasTraitment handler then maps each row through
 * CreateFromDataReader. InfosReaderCollection is an abstract read-only set of reader objects. It
 * keeps them in input order for indexing and enumeration, and also in a dictionary keyed by the
 * number that a derived class extracts through ReturnNoForReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using RepGestionSQL;
using TemplateObjet;

namespace InfosReaders
{
	public class InfosSociete
	{
		#region Private fields
        private String _NoSociete = "";
        private String _Libelle = "";
        private String _Adresse1 = "";
        private String _Adresse2 = "";
        private String _Adresse3 = "";
        private String _CP = "";
        private String _Ville = "";
        private String _Tel = "";
        private String _Fax = "";
        private String _EMail = "";
        private String _Website = "";
        private String _SIRET = "";
        private String _OrdreCheque = "";
        /// <summary>
        /// Empty carries the moment it was created here, not a stored date; only a loaded row
        /// replaces it.
        /// </summary>
        private DateTime _DateExercice = DateTime.Now;
        public InfosPays _Pays = InfosPays.Empty;
		#endregion
		#region Public Properties
        public string NoSociete { get { return _NoSociete; } }
        /// <summary>
        /// Each read returns a new blank instance, so Empty values are never the same reference.
        /// </summary>
        public static InfosSociete Empty { get { return new InfosSociete(); } }
        public String Libelle { get { return _Libelle;} }
        public String Adresse1 { get { return _Adresse1; } }
        public String Adresse2 { get { return _Adresse2; } }
        public String Adresse3 { get { return _Adresse3; } }
        public String CodePostal { get { return _CP; } }
        public String Ville { get { return _Ville; } }
        public InfosPays Pays { get { return _Pays; } }
        public String Telephone { get { return _Tel; } }
        public String Fax { get { return _Fax; } }
        public String Email { get { return _EMail; } }
        public String Website { get { return _Website; } }
        public DateTime DateExercice { get { return _DateExercice; } }
        public String OrdreCheque { get { return _OrdreCheque; } }
        public String SIRET { get { return _SIRET; } }
		#endregion
		#region Constructors
        private InfosSociete() { }
		#endregion
		#region Request for sql builder

        /// <summary>
        /// With societe_alias "soc" and pays_alias "p" the list runs from soc.no_societe AS
        /// soc_no_societe to soc.no_pays AS soc_no_pays, then the country columns; the trailing
        /// comma and space after soc_no_pays are what separate the two fragments. date_exercice
        /// goes through UPPER and is read back as text.
        /// </summary>
        public static String GetSqlFields(String societe_alias, string pays_alias)
        {
            return
            String.Format("{0}.no_societe AS {0}_no_societe, {0}.nom AS {0}_nom, {0}.adresse1 AS {0}_adresse1, " +
            "{0}.adresse2 AS {0}_adresse2, {0}.adresse3 AS {0}_adresse3, {0}.code_postal AS {0}_code_postal, " +
            "{0}.ville AS {0}_ville, {0}.tel1 AS {0}_tel1, {0}.fax AS {0}_fax, {0}.mail1 AS {0}_mail1, " +
            "{0}.web1 AS {0}_web1, {0}.siret AS {0}_siret, UPPER({0}.date_exercice) AS {0}_date_exercice, " +
            "{0}.ordrecheque AS {0}_ordrecheque, " +
            "{0}.no_pays AS {0}_no_pays, ",

            societe_alias) + InfosPays.GetSqlFields(pays_alias);
        }
		#endregion
		#region Loading
		#region Loading from no_societe
		public static InfosSociete CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			String No)
		{
			InfosSociete[] Readers = CreateFromNos(LoadingTraitment, SqlPool, No);
			// An unknown number gives null, not Empty.
			if (Readers.Length < 1)
				return null;
			return Readers[0];
		}
        private static string _GetQuery(string Where)
        {
            // The aliases soc and p must match those used in loadFromNo_DatasTraitment, because
            // CreateFromDataReader finds columns by names such as soc_nom.
            return "SELECT " + InfosSociete.GetSqlFields("soc", "p") + " FROM societe AS soc LEFT JOIN pays AS p ON (p.no_pays = soc.no_pays) WHERE no_societe IN (" + Where + ")";
        }
        public static InfosSociete[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			params String[] Nos)
		{
			#region Query
			SQLDirectReader Reader = new SQLDirectReader(SqlPool,
                _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
			#endregion
			List<InfosSociete> ListObject = new List<InfosSociete>();
			// Set before Execute, because the handler reads this list back from ContextData to
			// append rows.
			Reader.ContextData = ListObject;
			Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
			Reader.Execute(LoadingTraitment);
			return ListObject.ToArray();
		}

		public static InfosSociete CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
			String No)
		{
			InfosSociete[] Readers = CreateFromNos(LoadingTraitment, SqlConnection, No);
			if (Readers.Length < 1)
				return null;
			return Readers[0];
		}
		public static InfosSociete[] CreateFromNos(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
			params String[] Nos)
		{
			#region Query
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
			#endregion
			List<InfosSociete> ListObject = new List<InfosSociete>();
			Reader.ContextData = ListObject;
			Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
			Reader.Execute(LoadingTraitment);
			return ListObject.ToArray();
		}

		private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			List<InfosSociete> ListObject = (List<InfosSociete>)Reader.ContextData;
			// Shared by every row of this result, so MakeUnique sees all the countries of this
			// load.
			InfosReaderAntiDoubleInstance antiDoubleInstances = new InfosReaderAntiDoubleInstance();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
                ListObject.Add(CreateFromDataReader("soc", "p", SqlDataResult.DataReader, antiDoubleInstances));
			}
		}
		#endregion
		#region DataReader
        public static InfosSociete CreateFromDataReader(String societe_alias, String pays_alias, IDataReader DataReader, InfosReaderAntiDoubleInstance antiDoubleInstance)
        {
            InfosSociete New = new InfosSociete();
            New._NoSociete = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_no_societe"));
            // When the number reads as null, a blank Empty is returned and neither the other
            // columns nor the country are read.
            if (New._NoSociete == null)
                return Empty;
            New._Libelle = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_nom"));
            New._Adresse1 = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_adresse1"));
            New._Adresse2 = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_adresse2"));
            New._Adresse3 = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_adresse3"));
            New._CP = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_code_postal"));
            New._Fax = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_fax"));
            New._Tel = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_tel1"));
            New._Ville = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_ville"));
            New._EMail = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_mail1"));
            New._Website = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_web1"));
            New._SIRET = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_siret"));
            New._OrdreCheque = DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_ordrecheque"));
            // The date arrives as text, so it is read with GetString and converted by
            // StringSQL.FromSQLDateTime rather than with GetDateTime.
            New._DateExercice = RepCommon.StringSQL.FromSQLDateTime(DataReader.GetString(DataReader.GetOrdinal(societe_alias + "_date_exercice")));

            New._Pays = (InfosPays.CreateFromDataReader(pays_alias, DataReader));
            if (antiDoubleInstance != null)
                New._Pays = antiDoubleInstance.MakeUnique(New._Pays);
            return New;
        }
		#endregion
		#endregion
	}
	/// <summary>
	/// Derived classes supply only ReturnNoForReader; T must be an IInfosReader with a public
	/// parameterless constructor so that GetByNoSafe can build a fallback.
	/// </summary>
	public abstract class InfosReaderCollection<T>:System.Collections.Generic.IEnumerable<T> where T : IInfosReader, new()
	{
		#region Private fields
		/// <summary>
		/// _Sorted_Readers keeps input order for the indexer, Count and enumeration, while _Readers
		/// gives lookup by number; both hold the same objects.
		/// </summary>
		private List<T> _Sorted_Readers = new List<T>();
		private Dictionary<string, T> _Readers = new Dictionary<string, T>();
		#endregion
		#region Instance indexer
		public T this[int index]
		{
			get { return _Sorted_Readers[index]; }
		}
		#endregion
		#region Public Properties
        public int Count
        {
            get { return _Sorted_Readers.Count; }
        }
		#endregion
		protected abstract string ReturnNoForReader(T Reader);
		#region Constructors
		/// <summary>
		/// A null sequence gives an empty collection. Each number must be non-null and unique,
		/// since Dictionary.Add throws on a null or duplicate key and aborts construction.
		/// ReturnNoForReader runs from this base constructor before any derived constructor body,
		/// so implementations must not rely on state set there.
		/// </summary>
		internal InfosReaderCollection(System.Collections.Generic.IEnumerable<T> readers)
		{
			if (readers != null)
			{
				foreach (T Reader in readers)
				{
					_Readers.Add(ReturnNoForReader(Reader), Reader);
					_Sorted_Readers.Add(Reader);
				}
			}
		}
		#endregion
		#region Public methods

		/// <summary>
		/// Returns the default value if it doesn't exist
		/// </summary>
		/// <param name="No"></param>
		/// <returns></returns>
		public T GetByNo(string No)
		{
			// A missing number gives default(T), which is null for a class T; a null No makes
			// ContainsKey throw.
			if (_Readers.ContainsKey(No))
				return _Readers[No];
            return default(T);
		}

        public T GetByNoSafe(string No)
        {
            if (_Readers.ContainsKey(No))
                return _Readers[No];
            // For a class T, default(T) is null, so a miss returns a new blank T from its
            // parameterless constructor; for a struct T it returns default(T). The fallback is not
            // added to the collection, so each miss builds a separate object.
            if (default(T) != null)
                return default(T);
            return new T();
        }

		/// <summary>
		/// Retourne un tableau en fonction des nos
		/// </summary>
		/// <param name="Nos"></param>
		/// <returns></returns>
		public T[] GetByNos(params String[] Nos)
		{
			List<T> TsList = new List<T>();
			// Results follow the order of Nos, unknown numbers are skipped and repeats are kept:
			// Nos "A", "X", "A" with only A known gives A twice.
			foreach (String No in Nos)
			{
				if (_Readers.ContainsKey(No))
					TsList.Add(_Readers[No]);
			}
			return TsList.ToArray();

		}
		#endregion

		#region IEnumerable<T> Membres

		public System.Collections.Generic.IEnumerator<T> GetEnumerator()
		{
			return _Sorted_Readers.GetEnumerator();
		}

		#endregion

		#region IEnumerable Membres

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _Sorted_Readers.GetEnumerator();
		}

		#endregion
	}
}
