/*
 * Loads salespeople from the vendeur table, with their country and EAN code, into getter-only
 * InfosVendeur objects. Each object is linked to a shop taken from an InfosMagasins list the
 * caller already holds. _GetQuery LEFT JOINs vendeur to pays and code, so a salesperson without a
 * country or code row is still returned. Every loader funnels into a SQLDirectReader whose static
 * handler takes the shop list from ContextData and appends to the list in ContextReturnData. The
 * lookups by number first load the whole table, then pick entries from the resulting InfosVendeurs
 * collection.
 */
namespace InfosReaders {
    using System.Data;
	using System.Collections.Generic;

	using TemplateObjet.API;
	using RepCommon;
	using Filters;

	public class InfosVendeur : IInfosReader {
		public string NoVendeur {
			get { return _NoVendeur; }
		}

		public InfosMagasin Magasin {
			get { return _Magasin; }
		}

		public InfosPays Pays {
			get { return _Pays; }
		}

		public int CodeVendeur {
			get { return _CodeVendeur; }
		}

		public string CodeEANVendeur {
			get { return _CodeEAN; }
		}

		public string Nom {
			get { return _Nom; }
		}

		public string Prenom {
			get { return _Prenom; }
		}

		public string Adresse1 {
			get { return _Adresse1; }
		}

		public string Adresse2 {
			get { return _Adresse2; }
		}

		public string Adresse3 {
			get { return _Adresse3; }
		}

		public string CodePostal {
			get { return _CP; }
		}

		public string Ville {
			get { return _Ville; }
		}

		public string Telephone {
			get { return _Tel1; }
		}

		public string Fax {
			get { return _Tel2; }
		}

		public string Email {
			get { return _EMail; }
		}

		public string Informations {
			get { return _Info; }
		}

		public bool EnQuarantaine {
			get { return _EnQuarantaine; }
		}


		private string _NoVendeur = "";
		private string _Nom = "";
		private string _Prenom = "";
        private string _Adresse1 = "";
		private string _Adresse2 = "";
		private string _Adresse3 = "";
		private string _CP = "";
		private string _Ville = "";
		private string _Tel1 = "";
		private string _Tel2 = "";
		private string _Info = "";
        private string _EMail = "";
        private string _CodeEAN = "";
		private int _CodeVendeur = 0;
        private bool _EnQuarantaine = false;

		/// <summary>
		/// Pays starts as InfosPays.Empty and Magasin as null, and CreateFromDataReader overwrites
		/// both.
		/// </summary>
		private InfosPays _Pays = InfosPays.Empty;
		private InfosMagasin _Magasin = null;

		public static InfosVendeur Empty {
			get {
				return new InfosVendeur();
			}
		}

		public InfosVendeur() { }


		#region List
		/// <summary>
		/// Takes three aliases: one for the vendeur columns, one for the code table's code column,
		/// and one for the country fields appended from InfosPays.GetSqlFields. Names follow
		/// prefix_column, as in vd.mail1 AS vd_mail1, which CreateFromDataReader and
		/// InfosPays.CreateFromDataReader read back.
		/// </summary>
		public static string GetSqlFields(string vendeur_alias, string pays_alias, string code_alias) {
			return		vendeur_alias + ".no_vendeur AS " + vendeur_alias + "_no_vendeur, " +
						vendeur_alias + ".code_vendeur AS " + vendeur_alias + "_code_vendeur, " +
						vendeur_alias + ".no_magasin AS " + vendeur_alias + "_no_magasin, " +
						vendeur_alias + ".nom AS " + vendeur_alias + "_nom, " +
						vendeur_alias + ".prenom AS " + vendeur_alias + "_prenom, " +
						vendeur_alias + ".adresse1 AS " + vendeur_alias + "_adresse1, " +
						vendeur_alias + ".adresse2 AS " + vendeur_alias + "_adresse2, " +
						vendeur_alias + ".adresse3 AS " + vendeur_alias + "_adresse3, " +
						vendeur_alias + ".code_postal AS " + vendeur_alias + "_code_postal, " +
						vendeur_alias + ".ville AS " + vendeur_alias + "_ville, " +
						vendeur_alias + ".tel1 AS " + vendeur_alias + "_tel1, " +
						vendeur_alias + ".tel2 AS " + vendeur_alias + "_tel2, " +
						vendeur_alias + ".mail1 AS " + vendeur_alias + "_mail1, " +
						vendeur_alias + ".info AS " + vendeur_alias + "_info, " +
						vendeur_alias + ".quarantaine AS " + vendeur_alias + "_quarantaine, " +
						code_alias + ".code AS " + code_alias + "_code, " + InfosPays.GetSqlFields(pays_alias);
		}

		/// <summary>
		/// Returns null when the number is not among the loaded salespeople, otherwise the first
		/// match.
		/// </summary>
		public static InfosVendeur CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, InfosMagasins Magasins, string No) {
			InfosVendeur[] infos = CreateFromNos(LoadingTraitment, SqlPool, Magasins, No);

			if (infos.Length < 1) {
				return null;
			} else {
				return infos[0];
			}
		}

		/// <summary>
		/// A condition is appended after WHERE with no ORDER BY. A null or empty condition returns
		/// every row, sorted by code_vendeur.
		/// </summary>
		private static string _GetQuery(string Where) {
			string query = "SELECT " + GetSqlFields("vd", "p", "cvd") + " FROM vendeur AS vd LEFT JOIN pays AS p ON (p.no_pays = vd.no_pays) LEFT JOIN code AS cvd ON (cvd.no_code = vd.no_code) ";
			if (Where != null && Where != "") {
				return query + " WHERE " + Where;
			} else {
				return query + " ORDER BY vd.code_vendeur";
			}
			
		}

		public static InfosVendeurs CreateFromBase(TemplateObjet.ProgressTraitment LoadingTraitment, IDbConnection sqlConnection, InfosMagasins magasins) {
			return CreateFromBase(LoadingTraitment, new RepGestionSQL.SQLDirectReader(sqlConnection, _GetQuery(null)), magasins);
		}

		public static InfosVendeurs CreateFromBase(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool sqlPool, InfosMagasins magasins) {
			return CreateFromBase(LoadingTraitment, new RepGestionSQL.SQLDirectReader(sqlPool, _GetQuery(null)), magasins);
		}

		/// <summary>
		/// Builds a user filter from the session's forced filters and applies it to FROM vendeur AS
		/// vd. Its SQLFilter then becomes the WHERE condition, so only salespeople passing those
		/// filters are loaded. An empty SQLFilter falls back to the unfiltered, sorted query.
		/// </summary>
		public static InfosVendeurs CreateFromBaseForProfil(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool sqlPool, InfosMagasins magasins, FilterComponent forcedFilter) {
			List<InfosVendeur> infoslist = new List<InfosVendeur>();
			UserFilterComponent tempFilter = new UserFilterComponent(sqlPool, forcedFilter.UserParams, forcedFilter.CurrentSessionForcedFilters.ToXML());
			tempFilter.FilterQuery("FROM vendeur AS vd");

			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(sqlPool, _GetQuery(tempFilter.SQLFilter));
			Reader.ContextData = magasins;
			Reader.ContextReturnData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;
			Reader.Execute(LoadingTraitment);
			return new InfosVendeurs(infoslist);
		}

		/// <summary>
		/// Shared by the loaders: the shop list goes in ContextData, the result list in
		/// ContextReturnData. The handler fills that list, which is then wrapped in an
		/// InfosVendeurs.
		/// </summary>
		private static InfosVendeurs CreateFromBase(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.SQLDirectReader loadFromReader, InfosMagasins magasins) {
			List<InfosVendeur> infoslist = new List<InfosVendeur>();
			loadFromReader.ContextData = magasins;
			loadFromReader.ContextReturnData = infoslist;
			loadFromReader.DatasTraitment += loadFromNo_DatasTraitment;

			loadFromReader.Execute(LoadingTraitment);
			return new InfosVendeurs(infoslist);
		}

		/// <summary>
		/// Loads every salesperson and then picks the requested numbers from the collection, so the
		/// whole table is read however few numbers are asked for.
		/// </summary>
		public static InfosVendeur[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, InfosMagasins magasins, params string[] Nos) {
			return CreateFromBase(LoadingTraitment, SqlPool, magasins).GetByNos(Nos);
		}

		/// <summary>
		/// The connection overload also loads the full table before GetByNo picks one entry.
		/// </summary>
		public static InfosVendeur CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, InfosMagasins magasins, string No) {
			return CreateFromBase(LoadingTraitment, SqlConnection, magasins).GetByNo(No);
		}

		public static InfosVendeur[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, InfosMagasins magasins, params string[] Nos) {
			return CreateFromBase(LoadingTraitment, SqlConnection, magasins).GetByNos(Nos);
		}
		#endregion

		#region inappropriate methods
		private static void loadFromNo_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			InfosMagasins magasins = (InfosMagasins)Reader.ContextData;
			List<InfosVendeur> infoslist = (List<InfosVendeur>)Reader.ContextReturnData;
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();

				// Both the shop list and the aliases must match those used to build the query.
				infoslist.Add(InfosVendeur.CreateFromDataReader("vd", "p", "cvd", magasins, SqlDataResult.DataReader));
			}
		}

		public static InfosVendeur CreateFromDataReader(string vendeur_alias, string pays_alias, string code_alias, InfosMagasins magasins, IDataReader DataReader) {
			InfosVendeur Infos = new InfosVendeur();

			Infos._NoVendeur = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_no_vendeur"));
			// code_vendeur is read as a 32-bit integer and quarantaine as a boolean; every other
			// column is read as text.
			Infos._CodeVendeur = DataReader.GetInt32(DataReader.GetOrdinal(vendeur_alias + "_code_vendeur"));
			Infos._Nom = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_nom"));
			Infos._Prenom = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_prenom"));
			Infos._Adresse1 = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_adresse1"));
			Infos._Adresse2 = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_adresse2"));
			Infos._Adresse3 = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_adresse3"));
			Infos._CP = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_code_postal"));
			Infos._Tel1 = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_tel1"));
			Infos._Tel2 = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_tel2"));
			Infos._Ville = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_ville"));
			Infos._EMail = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_mail1"));
			Infos._Info = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_info"));
			// The code table is LEFT JOINed, so a salesperson may have no code row.
			Infos._CodeEAN = DataReader.GetString(DataReader.GetOrdinal(code_alias + "_code"));
			Infos._EnQuarantaine = DataReader.GetBoolean(DataReader.GetOrdinal(vendeur_alias + "_quarantaine"));

			// Country fields are read from the same row under pays_alias.
			Infos._Pays = InfosPays.CreateFromDataReader(pays_alias, DataReader);

			// The shop is not joined in SQL. Its number is read here and resolved against the
			// supplied InfosMagasins, and an empty or null number leaves Magasin null.
			string noMagasin = DataReader.GetString(DataReader.GetOrdinal(vendeur_alias + "_no_magasin"));
			if (noMagasin != "" && noMagasin != null) {
				Infos._Magasin = magasins.GetByNo(noMagasin);
			} else {
				Infos._Magasin = null;
			}

			// Turns a null code into the empty string, so CodeEANVendeur is never null for objects
			// built here.
			if (Infos._CodeEAN == null) {
				Infos._CodeEAN = "";
			}
			return Infos;
		}
		#endregion

		public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam) {
			// Formats the display name from the numeric code, converted to text, and the last and
			// first names, following the user's parameters.
			return ProcedureFormatage.NomVendeur(UserParam, CodeVendeur.ToString(), Nom, Prenom);
		}

		/// <summary>
		/// Identity rests on the salesperson number alone, and every other field may differ. A null
		/// argument gives false.
		/// </summary>
		public bool IsSameEntity(InfosVendeur otherVendeur)
		{
			if (otherVendeur == null || otherVendeur._NoVendeur != _NoVendeur)
			{
				return false;
			}
			return true;
		}
	}
}
