/*
 * Loads customer records from the membre table into getter-only InfosClient objects and picks a
 * loyalty card for a customer. CreateFromNos builds one SELECT from GetSqlFields under alias m and
 * runs it through a SQLDirectReader. The reader's static row handler converts each row with
 * CreateFromDataReader and appends it to the list passed in ContextData. GetCartesFidelite chains
 * two readers on one connection: the first reads the customer's family number, and the second
 * builds the card list for that family. SelectCarteFidelite sorts those cards into three groups by
 * shop and date, then returns one card by a fixed priority.
 */
namespace InfosReaders {
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;

	using TemplateObjet.API;
	using RepCommon;
	using GestionBase.ClassWrite;

	public class InfosClient {

		public string NoMembre {
			get { return _NoMembre; }
		}

		public string Titre {
			get { return _Titre; }
		}

		public string Nom {
			get { return _Nom; }
		}

		public string Prenom {
			get { return _Prenom; }
		}

		public string Email {
			get { return _Email; }
		}

		private string _NoMembre = "";
		private string _Prenom = "";
		private string _Titre = "";
		private string _Nom = "";
		private string _Email = "";

		public static InfosClient Empty {
			get {
				return new InfosClient();
			}
		}

		private InfosClient() {}


		#region List
		/// <summary>
		/// Every column is aliased as prefix_column, so with alias m the text contains m.nom AS
		/// m_nom. CreateFromDataReader looks columns up by exactly these names, so the two methods
		/// must change together.
		/// </summary>
		public static string GetSqlFields(string membre_alias) {
			return		membre_alias + ".no_membre AS " + membre_alias + "_no_membre, "
					+ membre_alias + ".nom AS " + membre_alias + "_nom, "
					+ membre_alias + ".prenom AS " + membre_alias + "_prenom, "
					+ membre_alias + ".ident AS " + membre_alias + "_ident, "
					+ membre_alias + ".mail AS " + membre_alias + "_mail";
        }

		/// <summary>
		/// Returns null when no member has that number, otherwise the first object read.
		/// </summary>
		public static InfosClient CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, string No) {
			InfosClient[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);

			if (infos.Length < 1) {
				return null;
			} else {
				return infos[0];
			}
		}

		public static InfosClient[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, params string[] Nos) {
			string sqlquery = "SELECT " + InfosClient.GetSqlFields("m")
                               + " FROM membre AS m WHERE no_membre IN (" +
                               StringSQL.GenerationIN(Nos) + ")";
			
			RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SqlPool, sqlquery);
			List<InfosClient> infoslist = new List<InfosClient>();
			// The list reaches the static handler through ContextData, and whatever the handler
			// appends to it is what this method returns.
			Reader.ContextData = infoslist;
			Reader.DatasTraitment += loadFromNo_DatasTraitment;

			Reader.Execute(LoadingTraitment);

			return infoslist.ToArray();
		}
		#endregion

		#region inappropriate methods
		private static void loadFromNo_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			List<InfosClient> infoslist = (List<InfosClient>)Reader.ContextData;
			while (SqlDataResult.DataReader.Read()) {
				// Checked once per row, before the row is converted.
				Reader.CancelCheck();

				infoslist.Add(InfosClient.CreateFromDataReader("m", SqlDataResult.DataReader));
			}
		}


		/// <summary>
		/// Expects a row built with GetSqlFields under the same alias. Titre is filled from the
		/// ident column.
		/// </summary>
		public static InfosClient CreateFromDataReader(string alias, IDataReader DataReader) {
			InfosClient Infos = new InfosClient();

			Infos._NoMembre = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_membre"));
			Infos._Titre = DataReader.GetString(DataReader.GetOrdinal(alias + "_ident"));
			Infos._Nom = DataReader.GetString(DataReader.GetOrdinal(alias + "_nom"));
			Infos._Prenom = DataReader.GetString(DataReader.GetOrdinal(alias + "_prenom"));
			Infos._Email = DataReader.GetString(DataReader.GetOrdinal(alias + "_mail"));

			return Infos;
		}
		#endregion

		public LCartes GetCartesFidelite(TemplateObjet.ProgressTraitment ReadCarteTraitment, IDbConnection SqlConnection) {
			RepGestionSQL.SQLDirectReader characReader = new RepGestionSQL.SQLDirectReader(SqlConnection, "SELECT no_familleclient FROM membre WHERE no_membre = '" + NoMembre.Replace("'", "''") + "'");
			characReader.DatasTraitment += readCarte_DatasTraitment;

			characReader.Execute(ReadCarteTraitment);
			// Holds the last no_familleclient read. It holds the empty string preset by the
			// handler when the member has no row.
			string FamilleCarteNo = (string)characReader.ContextReturnData;

			// Without a family number there is no card list, so the caller gets null rather than
			// an empty LCartes.
			if (FamilleCarteNo != "") {
				// No query text is given here. The raw handler passes the reader itself to
				// LCartes.CreateToFamilleClient, which builds the list for the family number
				// carried in ContextData.
				RepGestionSQL.SQLDirectReader cartesReader = new RepGestionSQL.SQLDirectReader(SqlConnection);
				cartesReader.ContextData = FamilleCarteNo;
				cartesReader.RawTraitement += readCartes_RawTraitement;

				cartesReader.Execute(ReadCarteTraitment);
				return (LCartes)cartesReader.ContextReturnData;
			}
			return null;
		}

		private void readCartes_RawTraitement(RepGestionSQL.SQLDirectReader Reader) {
			Reader.ContextReturnData = LCartes.CreateToFamilleClient((string)Reader.ContextData, Reader);
		}

		private void readCarte_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			// Preset so the caller sees an empty string rather than null when no row comes back.
			Reader.ContextReturnData = "";
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();

				Reader.ContextReturnData = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_familleclient"));
			}
		}

		/// <summary>
		/// Negates the natural order of No_Interne, so after a sort the card with the highest
		/// number sits at index 0.
		/// </summary>
		private class CarteDescComparer : IComparer<LCarte> {
			#region IComparer<LCarte> Membres

			public int Compare(LCarte x, LCarte y) {
				return -x.No_Interne.CompareTo(y.No_Interne);
            }
			#endregion
		}
		/// <summary>
		/// In one pass, each card lands in exactly one group. A card not usable at NoMagasin goes
		/// to MagasinCarte. A card usable there with a set Date_Validite earlier than now goes to
		/// ValidDateMagasinCarte. Every other card usable there, with no date (DateTime.MinValue)
		/// or a date not yet passed, goes to ValidDateCarte. The groups are tried in the order
		/// ValidDateCarte, ValidDateMagasinCarte, MagasinCarte.
		/// </summary>
		public LCarte SelectCarteFidelite(TemplateObjet.ProgressTraitment SelectTraitment, IDbConnection SqlConnection, string NoMagasin, string NoPreferedCarte) {
			// Read once so every card is compared against the same instant.
			DateTime now = DateTime.Now;

			List<LCarte> ValidDateMagasinCarte = new List<LCarte>();
			List<LCarte> ValidDateCarte = new List<LCarte>();
			List<LCarte> MagasinCarte = new List<LCarte>();

			LCartes cartes = GetCartesFidelite(SelectTraitment, SqlConnection);
			if (cartes == null) {
				return null;
			}

			foreach (LCarte carte in cartes) {
				if (carte.TypeCarte.CarteMagasins.MagasinExist(NoMagasin)) {
					if (carte.Date_Validite < now && carte.Date_Validite != DateTime.MinValue) {
						ValidDateMagasinCarte.Add(carte);
					} else {
						ValidDateCarte.Add(carte);
					}
				} else {
					MagasinCarte.Add(carte);
				}
			}

			// Within the first non-empty group, a lone card is returned directly; otherwise the
			// preferred card wins, else the highest No_Interne.
			if (ValidDateCarte.Count == 1) {
				return ValidDateCarte[0];
			} else if (ValidDateCarte.Count > 1) {
				// For example, with cards 5 and 8 in this group, NoPreferedCarte 5 returns card 5,
				// while NoPreferedCarte 3 falls through to the sort and returns card 8.
				foreach (LCarte carte in ValidDateCarte) {
					if (carte.No_Interne == NoPreferedCarte) {
						return carte;
					}
				}
				// No card matches the preferred number, so a descending sort makes index 0 the
				// highest No_Interne.
				ValidDateCarte.Sort(new CarteDescComparer());
				return ValidDateCarte[0];

			} else if (ValidDateMagasinCarte.Count == 1) {
				return ValidDateMagasinCarte[0];
			} else if (ValidDateMagasinCarte.Count > 1) {
				foreach (LCarte carte in ValidDateMagasinCarte) {
					if (carte.No_Interne == NoPreferedCarte) {
						return carte;
					}
				}
				// Same fallback as for ValidDateCarte: the highest No_Interne wins.
				ValidDateMagasinCarte.Sort(new CarteDescComparer());
				return ValidDateMagasinCarte[0];

			} if (MagasinCarte.Count == 1) {
				return MagasinCarte[0];
			} else if (MagasinCarte.Count > 1) {
				foreach (LCarte carte in MagasinCarte) {
					if (carte.No_Interne == NoPreferedCarte) {
						return carte;
					}
				}
				// Same fallback again, applied to cards not linked to the shop.
				MagasinCarte.Sort(new CarteDescComparer());
				return MagasinCarte[0];
			}

			// Reached only when the card list holds no card at all, since any card falls into one
			// of the three groups.
			return null;
		}
	}
}
