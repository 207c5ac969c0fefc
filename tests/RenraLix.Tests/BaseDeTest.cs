using System;
using System.Data;
using System.IO;
using LienSGBDM;
using NetworkLayer.Utilitaires;
using RepCommon;

namespace RenraLix.Tests
{
	/// <summary>
	/// A database of its own (RENSAREN_TEST_DB + "_renralix_" + a random suffix, loaded from
	/// db/schema.sql, dropped at the end) holding the rows the lookups search, and the client's pool
	/// (SGBDM.ListeConnexions) pointed at it as the login does.
	/// </summary>
	public class BaseDeTest : IDisposable
	{
		readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
		public readonly VNWURL Url;

		public BaseDeTest()
		{
			Url = _Admin.Clone();
			Url.Path = _Admin.Path + "_renralix_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Run(_Admin, "CREATE DATABASE " + Url.Path);
			Sql(File.ReadAllText(SchemaFile()));
			Sql("INSERT INTO collection (no_collection, libelle, date_debut) VALUES (1, 'Hiver 2023', '2023-10-01'), (2, 'Printemps 2024', '2024-03-01'), (3, 'Ete 2024', '2024-06-01')");
			Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (1, 'ROBE01', 'Robe longue'), (2, 'JUPE02', 'Jupe plissée')");
			Sql("INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'rouge'), (2, 'bleu')");
			Sql("INSERT INTO critmod (no_critmod, no_modele, libelle, no_niveau1) VALUES (10, 1, 'ete', 1), (20, 2, 'hiver', 2)");
			Sql("INSERT INTO grille_taille (no_grille_taille, libelle, no_groupe_taille) VALUES (5, 'Tailles US', 1), (6, 'Tailles EU', 1), (7, 'Tailles enfant', 2)");
			Sql("INSERT INTO tarification (no_tarification, libelle, date_debut, date_fin) VALUES (1, 'Normal', '2024-01-01', '2024-12-31'), (2, 'Soldes', '2024-07-01', '2024-07-31')");
			Sql("INSERT INTO code (no_code, code, type) VALUES (101, '2000000000015', 0), (102, '2000000000022', 0), (103, '2000000000039', 0)");
			Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_code, adresse1, adresse2, adresse3, code_postal, ville, tel1, tel2, mail1, info) VALUES " +
				"(1, 1, 'martin', 'paul', 101, '', '', '', '', '', '', '', '', ''), (2, 2, 'durand', 'anne', 102, '', '', '', '', '', '', '', '', ''), (3, 3, 'petit', 'luc', 103, '', '', '', '', '', '', '', '', '')");
			SGBDM.ListeConnexions.DbURL = Url.Clone();
			// The client builds the filter categories once at start (050 formRensaren).
			Filters.FilterComponent.ReconstructBuildinCategories();
		}

		public void Dispose()
		{
			SGBDM.ListeConnexions.DbURL = null;
			Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
		}

		public void Sql(string Query)
		{
			Run(Url, Query);
		}

		static string SchemaFile()
		{
			for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
				if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
					return Path.Combine(D.FullName, "db/schema.sql");
			throw new FileNotFoundException("db/schema.sql");
		}

		static void Run(VNWURL Target, string Query)
		{
			using (IDbConnection C = StringSQL.CreateConnection(Target))
			{
				C.Open();
				IDbCommand Cmd = C.CreateCommand();
				Cmd.CommandText = Query;
				Cmd.ExecuteNonQuery();
			}
		}
	}
}
