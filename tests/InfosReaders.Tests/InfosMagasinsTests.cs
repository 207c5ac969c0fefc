using System;
using System.Data;
using System.IO;
using NetworkLayer.Utilitaires;
using RepCommon;
using RepCommon.Formats;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using Xunit;

namespace InfosReaders.Tests
{
	/// <summary>
	/// The stores of a database of its own (RENSAREN_TEST_DB + "_infosreaders_" + a random suffix,
	/// loaded from db/schema.sql, dropped at the end), read through a connection pool as the client
	/// reads them.
	/// </summary>
	public class InfosMagasinsTests : IDisposable
	{
		readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
		readonly VNWURL _Url;
		readonly SqlConnectionsPool _Pool = new SqlConnectionsPool();

		public InfosMagasinsTests()
		{
			_Url = _Admin.Clone();
			_Url.Path = _Admin.Path + "_infosreaders_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Run(_Admin, "CREATE DATABASE " + _Url.Path);
			Run(_Url, File.ReadAllText(SchemaFile()));
			Run(_Url, "INSERT INTO pays (no_pays, pays, province, codeiso) VALUES (1, 'France', '', 'FR'), (2, 'Belgique', '', 'BE')");
			Run(_Url, "INSERT INTO monnaies (no_monnaies, nom, symbole, code_int, flag) VALUES (1, 'Euro', '€', 'EUR', 0)");
			Run(_Url, "INSERT INTO societe (no_societe, nom, no_pays, date_exercice) VALUES (1, 'MODE SA', 1, '2024-01-01 00:00:00')");
			// Store 10 is the depot of store 20; store 30 names no depot.
			Run(_Url, "INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays, code_depot, jourouverture) VALUES " +
				"(10, 1, 1, 1, 'ENTREPOT', 'lyon', 1, NULL, 0), (20, 2, 1, 1, 'CENTRE', 'paris', 1, 10, 126), (30, 3, 1, 1, 'GARE', 'bruxelles', 2, NULL, 62)");
			_Pool.DbURL = _Url.Clone();
			_Pool.MaxConcurrentConnect = 2;
		}

		public void Dispose()
		{
			_Pool.CloseConnections();
			Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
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

		/// <summary>
		/// InfosMagasin.CreateFromBase reads every store with its country, currency and company,
		/// links each store to its depot (the first depot for a store that names none) and shares
		/// one country instance between the stores of one country.
		/// </summary>
		[Fact]
		public void LesMagasinsSontLusAvecLeurDepotEtLeurPays()
		{
			InfosMagasins Magasins = InfosMagasin.CreateFromBase(new ProgressTraitment(), _Pool, null);

			Assert.Equal(new[] { "10", "20", "30" }, Array.ConvertAll(Magasins.GetMagasinsVisibleForLoadingProfil(), m => m.NoMagasin));
			InfosMagasin Entrepot = Magasins.GetByCodeMagasin(1), Centre = Magasins.GetByCodeMagasin(2), Gare = Magasins.GetByCodeMagasin(3);
			Assert.Equal(new[] { Entrepot }, Magasins.GetDepots());
			Assert.Same(Entrepot, Centre.Depot);
			Assert.Same(Entrepot, Gare.Depot);
			Assert.Null(Entrepot.Depot);
			Assert.Equal("MODE SA", Centre.Societe.Libelle);
			Assert.Equal("EUR", Centre.Monnaie.CodeInternationnal);
			Assert.Same(Entrepot.Pays, Centre.Pays);
			Assert.Equal("BE", Gare.Pays.CodeISO);
			Assert.Equal((FormatDate.JourBase)126, Centre.JourOuvertures);
			Assert.Equal(2, Magasins.GetPays().Length);
		}

		/// <summary>
		/// IInfosReader.ToString(ParamsValues) names the store in the user's chosen format.
		/// </summary>
		[Fact]
		public void LeNomDuMagasinSuitLeFormatDeLUtilisateur()
		{
			InfosMagasin Centre = InfosMagasin.CreateFromNo(new ProgressTraitment(), _Pool, "20");
			ParamsValues Utilisateur = new ParamsValues();
			Utilisateur.Comportement.TypeMagasin = (int)TypeMagasin.CodeMag_NomMag_VilleMag;
			Assert.Equal("2 Centre Paris", ((IInfosReader)Centre).ToString(Utilisateur));
			Utilisateur.Comportement.TypeMagasin = (int)TypeMagasin.CodeMag_NomSoc_VilleMag;
			Assert.Equal("2 Mode sa Paris", Centre.ToString(Utilisateur));
		}

		/// <summary>
		/// InfosProduit.CreateFromNo names a product with no label of its own on the site (the
		/// site's LEFT JOINs give NULL) by its model's and its variant's general labels.
		/// </summary>
		[Fact]
		public void UnProduitSansLibelleDuSitePrendSonLibelleGeneral()
		{
			Run(_Url, "INSERT INTO modele (no_modele, code_modele, libelle, encombrement) VALUES (200, 'R1', 'ROBE', 1)");
			Run(_Url, "INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (100, 200, 'ROUGE')");
			Assert.Equal("ROBE ROUGE", InfosProduit.CreateFromNo(new ProgressTraitment(), _Pool, "1", "100").LibelleInternet);
		}
	}
}
