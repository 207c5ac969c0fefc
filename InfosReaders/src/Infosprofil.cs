/*
 * Reads user profiles from the profil table into getter-only InfosProfil objects. CreateFromNos
 * queries a list of numbers under alias pr. A static row handler converts each row with
 * CreateFromDataReader and adds it to the list carried in the reader's ContextData. CreateFromNo
 * keeps the first result, or null when nothing matches.
 */
namespace InfosReaders {
    using System.Data;
	using System.Collections.Generic;

	using TemplateObjet.API;
	using RepCommon;

	public class InfosProfil : IInfosReader {
		public string NoProfil {
			get { return _NoProfil; }
		}

		public string Username {
			get { return _Username; }
		}

		public bool IsGroupProfil {
			get { return _IsProfilGroup; }
		}

		private string _NoProfil = "";
		private string _Username = "";
		private bool _IsProfilGroup = false;

		public static InfosProfil Empty {
			get {
				return new InfosProfil();
			}
		}

		private InfosProfil() { }


		#region List
		/// <summary>
		/// The aliases (pr_no_profil, pr_utilisateur, pr_flag for alias pr) must match the names
		/// CreateFromDataReader looks up.
		/// </summary>
		public static string GetSqlFields(string profil_alias) {
			return profil_alias + ".no_profil AS " + profil_alias + "_no_profil, " +
				profil_alias + ".utilisateur AS " + profil_alias + "_utilisateur, " +
				profil_alias + ".flag AS " + profil_alias + "_flag";
		}

		/// <summary>
		/// Returns null when no profile has that number, otherwise the first row read.
		/// </summary>
		public static InfosProfil CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, string No) {
			InfosProfil[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);

			if (infos.Length < 1) {
				return null;
            } else {
				return infos[0];
            }
		}

		public static InfosProfil[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, params string[] Nos) {
			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SqlPool, "SELECT " + GetSqlFields("pr") + " FROM profil AS pr WHERE no_profil IN (" + StringSQL.GenerationIN(Nos) + ")");
			List<InfosProfil> infoslist = new List<InfosProfil>();
			Reader.ContextData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;

			Reader.Execute(LoadingTraitment);

			return infoslist.ToArray();
		}
		#endregion

		#region inappropriate methods
		private static void loadFromNo_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			List<InfosProfil> infoslist = (List<InfosProfil>)Reader.ContextData;
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();

				infoslist.Add(InfosProfil.CreateFromDataReader("pr", SqlDataResult.DataReader));
			}
		}

		public static InfosProfil CreateFromDataReader(string alias, IDataReader DataReader) {
			InfosProfil Infos = new InfosProfil();

			Infos._NoProfil =			DataReader.GetString(DataReader.GetOrdinal(alias + "_no_profil"));
			Infos._Username =			DataReader.GetString(DataReader.GetOrdinal(alias + "_utilisateur"));
			// Only bit 0 of flag matters. Flag 3 gives 3 & 1 = 1, so the profile is a group
			// profile. Flag 2 gives 0, so it is not. Higher bits are ignored.
			Infos._IsProfilGroup =		(DataReader.GetInt32(DataReader.GetOrdinal(alias + "_flag")) & 1) > 0;

			return Infos;
		}
		#endregion

		/// <summary>
		/// Shows the user name through FormatString.StylePrenom, and UserParam is not used.
		/// </summary>
		public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam) {
			return FormatString.StylePrenom(Username);
		}
	}
}
