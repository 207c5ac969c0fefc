/*
 * Loads carriers, either directly by carrier number or through the shipping-rate grid of one or
 * more countries. Both queries select the carrier columns under the alias transpo and share
 * loadFromNo_DatasTraitment, which appends one InfosTransporteur per row via CreateFromDataReader
 * to the list placed in ContextData.
 */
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
	public class InfosTransporteur : IInfosReader
	{
		private string _NoTransporteur = "";
		public string NoTransporteur
		{
			get
			{
				return _NoTransporteur;
			}
		}

		/// <summary>
		/// Until a row is read the name holds the translated placeholder, which is what Empty
		/// instances display.
		/// </summary>
		private string _Nom = LoadResources.LoadPack.Translate("Indéterminé!");
		public string Nom
		{
			get
			{
				return _Nom;
			}
		}

		private string _NoSite = "";
		public string NoSite
		{
			get
			{
				return _NoSite;
			}
		}

		private string _NoSousFamille = "";
		public string NoSousFamille
		{
			get
			{
				return _NoSousFamille;
			}
		}

		private sydaZo.Parametrage.TypeTransporteur _TypeTransporteur;
		public sydaZo.Parametrage.TypeTransporteur TypeTransporteur
		{
			get
			{
				return _TypeTransporteur;
			}
		}

		public static InfosTransporteur Empty
		{
			get
			{
				return new InfosTransporteur();
			}
		}

		private InfosTransporteur() { }
		#region   

		/// <summary>
		/// Example: alias transpo yields transpo.nom AS transpo_nom.
		/// </summary>
		public static string GetSqlFields(string libtransporteur_alias)
		{
			return string.Format(@"{0}.no_si_transporteur AS {0}_no_si_transporteur, {0}.nom AS {0}_nom, {0}.no_si_site AS {0}_no_si_site, {0}.no_sous_famille AS {0}_no_sous_famille, {0}.type_transporteur AS {0}_type_transporteur"
								 , libtransporteur_alias);
		}

		/// <summary>
		/// Returns null when no carrier matches, otherwise the first one read.
		/// </summary>
		public static InfosTransporteur CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			string No)
		{
			InfosTransporteur[] toReturn =
				CreateFromNos(LoadingTraitment,
							  SqlPool,
							  new string[] {No});
			if (toReturn.Length < 1)
			{
				return null;
			}
			return toReturn[0];
		}

		/// <summary>
		/// Starts from si_grille_fports and keeps rows where neither the grid line nor the carrier
		/// is quarantined. No deduplication is done, so a carrier with grid lines in several of the
		/// requested countries appears once per line.
		/// </summary>
		public static InfosTransporteur[] CreateForPays(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			params string[] NoPays)
		{
			SQLDirectReader reader = new SQLDirectReader(SqlPool,
														 @"SELECT " + GetSqlFields("transpo")
														 + @" FROM si_grille_fports AS grille 
LEFT JOIN si_transporteur AS transpo ON (transpo.no_si_transporteur = grille.no_si_transporteur)
WHERE grille.quarantaine = 0 AND transpo.quarantaine = 0
AND grille.no_pays IN (" + StringSQL.GenerationIN(NoPays)
														 + @")");
			List<InfosTransporteur> LstData = new List<InfosTransporteur>();

			reader.ContextData = LstData;

			reader.DatasTraitment += loadFromNo_DatasTraitment;

			reader.Execute(LoadingTraitment);

			return LstData.ToArray();
		}

		/// <summary>
		/// Unlike CreateForPays, this query applies no quarantine condition.
		/// </summary>
		public static InfosTransporteur[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
			params string[] Nos)
		{
			SQLDirectReader reader = new SQLDirectReader(SqlPool,
														 @"SELECT " + GetSqlFields("transpo")
														 + @" FROM si_transporteur AS transpo
WHERE transpo.no_si_transporteur IN (" + StringSQL.GenerationIN(Nos)
														 + @")");
			List<InfosTransporteur> LstData = new List<InfosTransporteur>();

			reader.ContextData = LstData;

			reader.DatasTraitment += loadFromNo_DatasTraitment;

			reader.Execute(LoadingTraitment);

			return LstData.ToArray();
		}

		static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			List<InfosTransporteur> lstdata = (List<InfosTransporteur>) Reader.ContextData;
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				lstdata.Add(CreateFromDataReader("transpo", SqlDataResult.DataReader));
			}
		}

		/// <summary>
		/// Every column name is the alias plus a suffix matching GetSqlFields, so the alias passed
		/// here must equal the one used in the SELECT.
		/// </summary>
		public static InfosTransporteur CreateFromDataReader(string alias, IDataReader DataReader)
		{
			InfosTransporteur toReturn = new InfosTransporteur();

			toReturn._NoTransporteur = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_si_transporteur"));
			if (toReturn._NoTransporteur == null)
			{
				toReturn._NoTransporteur = "";
			}
			toReturn._Nom = DataReader.GetString(DataReader.GetOrdinal(alias + "_nom"));
			toReturn._NoSite = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_si_site"));
			toReturn._NoSousFamille = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_sous_famille"));
			// The integer column is cast straight to TypeTransporteur, so the stored values must
			// follow that enum's numbering.
			toReturn._TypeTransporteur =
				(sydaZo.Parametrage.TypeTransporteur) DataReader.GetInt32(DataReader.GetOrdinal(alias + "_type_transporteur"));

			return toReturn;
		}

		#endregion

		/// <summary>
		/// Displays the styled name; the ParamsValues argument is not used.
		/// </summary>
		public string ToString(ParamsValues UserParam)
		{
			return FormatString.Style(_Nom);
		}
	}
}
