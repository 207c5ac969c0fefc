using System.Data;
using Browse;
using LienSGBDM;
using Listes;

namespace Clients
{
	/// <summary>
	/// Les adresses d'un membre (No_Membre), pour en choisir une (bouton "Adresse" de la fiche
	/// client de la caisse, 093 UtilitaireCaisse) : sur OnSelect, ReturnInfo donne l'adresse
	/// choisie { adresse1, adresse2, adresse3, code_postal, ville, no_pays }.
	/// </summary>
	public class AdresseMembre : Templates.ManagingWindow
	{
		private string _No_Membre = "";

		public AdresseMembre()
		{
			BrowseColumnHeader Libelle = new BrowseColumnHeader();
			Libelle.Text = "Libellé";
			Libelle.ChampSQL = "a.libelle";
			Libelle.Width = 120;
			BrowseColumnHeader Adresse = new BrowseColumnHeader();
			Adresse.Text = "Adresse";
			Adresse.ChampSQL = "a.adresse1";
			Adresse.Width = 200;
			BrowseColumnHeader Ville = new BrowseColumnHeader();
			Ville.Text = "Ville";
			Ville.ChampSQL = "a.ville";
			Ville.Width = 150;
			this.browse.Columns.AddRange(new BColumnHeader[] { Libelle, Adresse, Ville });
			this.browse.SqlAddTable = "adresses AS a";
			this.browse.SqlChampDeReference = "a.no_adresses";
			this.browse.SqlAddOrder = "a.no_adresses";
			this.Intro = "Les adresses du client";
			this.Text = "Adresses";
		}

		/// <summary>Le membre dont les adresses sont listées (une clé numérique).</summary>
		public string No_Membre
		{
			get { return _No_Membre; }
			set
			{
				long No;
				long.TryParse(value, out No);
				_No_Membre = No.ToString();
				this.browse.SqlAddWhere = "a.no_membre = " + _No_Membre + " AND COALESCE(a.quarantaine, 0) = 0";
			}
		}

		/// <summary>L'adresse choisie, ou null sans choix.</summary>
		public object[] ReturnInfo()
		{
			object No = SelectedNo;
			if (No == null)
				return null;
			long NoAdresse;
			long.TryParse(System.Convert.ToString(No), out NoAdresse);
			IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
			try
			{
				IDbCommand Cmd = Connexion.CreateCommand();
				Cmd.CommandText = "SELECT adresse1, adresse2, adresse3, code_postal, ville, no_pays FROM adresses WHERE no_adresses = :no";
				IDbDataParameter P = Cmd.CreateParameter();
				P.ParameterName = "no";
				P.Value = NoAdresse;
				Cmd.Parameters.Add(P);
				using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
					if (Reader.Read())
						return new object[] { Reader.GetString(0) ?? "", Reader.GetString(1) ?? "", Reader.GetString(2) ?? "", Reader.GetString(3) ?? "", Reader.GetString(4) ?? "", Reader.GetString(5) ?? "" };
			}
			finally
			{
				SGBDM.ListeConnexions.Delock(Connexion);
			}
			return null;
		}
	}
}
