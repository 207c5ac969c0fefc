using System.Data;
using System.Text;
using TemplateObjet;
using RepCommon;
using RepGestionSQL;
using LoadResources;
using RepGestionBase.Utilitaire;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Classe d'instruction sur la table article
	/// </summary>
	public class InstArticleSansPrix : InstArticle
	{
		#region Constructeurs
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		public InstArticleSansPrix()
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="fields">Liste des sous-énnuméré des champs</param>
		public InstArticleSansPrix(Field[] fields)
			: base(fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="fields">Liste des éléments</param>
		public InstArticleSansPrix(Fields fields)
			: base(fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="Keys">Liste des champs servant de clé</param>
		/// <param name="fields">Liste des sous-énnuméré des champs</param>
		public InstArticleSansPrix(string[] Keys, Field[] fields)
			: base(Keys, fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="Keys">Liste des champs servant de clé</param>
		/// <param name="fields">Liste des éléments</param>
		public InstArticleSansPrix(string[] Keys, Fields fields)
			: base(Keys, fields)
		{
		}
		/// <summary>
		/// Constructeur d'instruction sur la table article
		/// </summary>
		/// <param name="No_CritMod">No_CritMod</param>
		/// <param name="No_Magasin">No_Magasin</param>
		/// <param name="No_LibTaille">No_LibTaille</param>
		public InstArticleSansPrix(string No_CritMod, string No_Magasin, string No_LibTaille)
			:
			base(new Field[] { new Field("no_critmod", No_CritMod), new Field("no_magasin", No_Magasin), new Field("no_libtaille", No_LibTaille) })
		{
		}
		#endregion

		/// <summary>
		/// Permet de faire des entrées sur la table article.
		/// </summary>
		/// <param name="No_CritMod">No_CritMod</param>
		/// <param name="No_Magasin">No_Magasin</param>
		/// <param name="No_LibTaille">No_LibTaille</param>
		protected override void AddArticle(string No_CritMod, string No_Magasin, string No_LibTaille)
		{
			//On crée le PRIX d'office
			bool PM = false;
			IDbCommand command = _Operation._SqlConnection.CreateCommand();
			command.CommandText = string.Format("SELECT pm FROM critmod WHERE no_critmod = '{0}'", _EscapeSql(No_CritMod));
			IDataReader reader = null;
			try
			{
				reader = new RepGestionSQL.TextDataReader(command.ExecuteReader());
				while (reader.Read())
				{
					PM = reader.GetBoolean(0);
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				reader = null;
			}


			string NoMonnaies = "";
			command.CommandText = string.Format("SELECT no_monnaies FROM magasin WHERE no_magasin = '{0}'", _EscapeSql(No_Magasin));
			reader = null;
			try
			{
				reader = new RepGestionSQL.TextDataReader(command.ExecuteReader());
				while (reader.Read())
				{
					NoMonnaies = reader.GetString(0);
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				reader = null;
			}

			GuessPrice g_Price = new GuessPrice();
			g_Price.FindPrice(_Operation._OperationProgressTraitment, new SqlDirectConnection(_Operation._Environment.Daemon.SqlPool, _Operation._SqlConnection), PM, No_CritMod, No_Magasin, No_LibTaille, NoMonnaies, _Operation._Environment.UserParams.Comportement.MonnaieDefaut, _Operation._Environment.UserParams.Comportement.TarificationDefaut, _Operation._Environment.UserParams.Comportement.TailleDecimal);

			Fields.Add(new Field("pa_hc", g_Price.PA_HC));
			if (_Operation._Environment.UserParams.Comportement.CreationPrixCatalogue)
			{
				Fields.Add(new Field("pa", g_Price.PA_HC));
				Fields.Add(new Field("pamp", g_Price.PA_HC));
			}
			else
			{
				Fields.Add(new Field("pa", g_Price.PA));
				Fields.Add(new Field("pamp", g_Price.Pamp));
			}

			InstInsToUpdate InstPrix = new InstInsToUpdate("prix_tarification", new Field[] { new Field("no_tarification", _Operation._Environment.UserParams.Comportement.TarificationDefaut), new Field("pv", g_Price.PV), new Field("no_article", _Fields.ValeurChamp("no_article")) });

			this.Instructions.Add(InstPrix);
		}
	}
}
