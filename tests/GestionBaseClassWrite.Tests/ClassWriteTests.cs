using System;
using System.Data;
using System.IO;
using GestionBase.ClassWrite;
using logger;
using NetworkLayer.Utilitaires;
using Npgsql;
using RepClient;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using Xunit;

namespace GestionBaseClassWrite.Tests
{
	/// <summary>
	/// Records written through their ClassWrite, the instructions run by the service's write path
	/// (Operation on a licensed RepDaemon), then read back through the classes. A database of its
	/// own: RENSAREN_TEST_DB + "_classwrite", loaded from db/schema.sql.
	/// </summary>
	public class ClassWriteTests : IDisposable
	{
		readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
		readonly VNWURL _Url;
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "classwrite-tests-" + Guid.NewGuid().ToString("N"));
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();
		readonly RepDaemon.RepDaemon _Daemon;

		public ClassWriteTests()
		{
			_Url = _Admin.Clone();
			_Url.Path = _Admin.Path + "_classwrite";
			Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
			Run(_Admin, "CREATE DATABASE " + _Url.Path);
			Sql(File.ReadAllText(Chercher("db/schema.sql")));
			// A base carries its number (NUR), which generated codes and numbers embed.
			Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '1')");

			Directory.CreateDirectory(Path.Combine(_Dir, "tmp"));
			Directory.CreateDirectory(Path.Combine(_Dir, "licence"));
			RepConfigsCollection Configs = new RepConfigsCollection();
			RepConfig Config = new RepConfig();
			Config.IsMasterRep = true;
			Config.HostName = "localhost";
			Config.ListenAddress = "127.0.0.1";
			Config.SQLServerURL = _Url;
			Config.LicencePath = Path.Combine(_Dir, "licence") + Path.DirectorySeparatorChar;
			Config.TmpPath = Path.Combine(_Dir, "tmp") + Path.DirectorySeparatorChar;
			Configs.RepServices.Add(Config);
			string ConfFile = Path.Combine(_Dir, "repdconf.xml");
			Configs.SaveToXmlFile(ConfFile);
			File.WriteAllText(Path.Combine(Config.LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Daemon = new RepDaemon.RepDaemon(Config, Configs, ConfFile, RensarenLogs.logs);
			_Daemon.Prepare();
		}

		public void Dispose()
		{
			_Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			try { Directory.Delete(_Dir, true); } catch { }
			Run(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
		}

		static string Chercher(string Fichier)
		{
			for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
				if (File.Exists(Path.Combine(D.FullName, Fichier)))
					return Path.Combine(D.FullName, Fichier);
			throw new FileNotFoundException(Fichier);
		}

		object Sql(string Query)
		{
			return Run(_Url, Query);
		}

		static object Run(VNWURL Target, string Query)
		{
			using (NpgsqlConnection C = new NpgsqlConnection(string.Format("Host={0};Port={1};Username={2};Password={3};Database={4};Pooling=false", Target.Host, Target.Port == 0 ? 5432 : Target.Port, Target.User, Target.Password, Target.Path)))
			{
				C.Open();
				using (NpgsqlCommand Cmd = new NpgsqlCommand(Query, C))
					return Cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// The service's write path: the instructions in one operation, run on a pooled connection.
		/// </summary>
		void Ecrire(Instructions Instructions, RepGestionBase.RepEnvironment Environnement = null)
		{
			IDbConnection C = _Daemon.SqlPool.GetConnection(new ProgressTraitment());
			try
			{
				new Operation(new RepJob(Instructions)).TraitementOperation(new ProgressTraitment(), Environnement ?? _Daemon.CreateEnvironment(), C);
			}
			finally
			{
				_Daemon.SqlPool.Close(C);
			}
		}

		/// <summary>
		/// Reads as the callers do: Traitment is the reader whose connection is open.
		/// </summary>
		void Lire(ITClassWrite ClassWrite, string Conditions)
		{
			IDbConnection C = _Daemon.SqlPool.GetConnection(new ProgressTraitment());
			try
			{
				SQLDirectReader Reader = new SQLDirectReader(C);
				Reader.RawTraitement += delegate(SQLDirectReader R)
				{
					ClassWrite.Traitment = R;
					ClassWrite.Read(Conditions);
				};
				Reader.Execute();
			}
			finally
			{
				_Daemon.SqlPool.Close(C);
			}
		}

		[Fact]
		public void UnEnregistrementEcritParSaClasseSeRelitPuisSeModifie()
		{
			TTheme Theme = new TTheme();
			Theme.Libelle = "Été";
			Ecrire(Theme.InstructionWrite());

			TTheme Lu = new TTheme();
			Lire(Lu, "theme.libelle = 'Été'");
			Assert.True(Lu.ReadOk());
			Assert.Equal("Été", Lu.Libelle);
			Assert.False(Lu.IsCreateInstruction());

			Lu.Libelle = "Hiver";
			Ecrire(Lu.InstructionWrite());
			Assert.Equal("Hiver", Sql("SELECT libelle FROM theme WHERE no_theme = '" + Lu.No_Interne + "'"));
			Assert.Equal(1L, Sql("SELECT count(*) FROM theme"));
		}

		[Fact]
		public void UneTableDeReferenceNEcritQuUneFoisChaqueLibelle()
		{
			LNiveau1 Premier = new LNiveau1();
			Premier.Libelle = "  Pulls ";
			Ecrire(Premier.InstructionWrite());
			LNiveau1 Second = new LNiveau1();
			Second.Libelle = "PULLS";
			Ecrire(Second.InstructionWrite());

			Assert.Equal(1L, Sql("SELECT count(*) FROM niveau1"));
			LNiveau1 Lu = new LNiveau1();
			Lire(Lu, "niveau1.libelle = 'pulls'");
			Assert.True(Lu.ReadOk());
			Assert.Empty(Lu.InstructionWrite());
		}

		[Fact]
		public void UnCodeSansValeurRecoitLeCodeBarresDeSonMasque()
		{
			Ecrire(new TCode().InstructionWrite());

			TCode Lu = new TCode();
			Lire(Lu, "code.type = '" + (int)RepCommon.TTypeDeCode.NonDefini + "'");
			Assert.True(Lu.ReadOk());
			Assert.Matches("^29[0-9]{11}$", Lu.Code);
			Assert.Equal(Lu.Code, TemplateObjet.API.Ean13.CalculEan(Lu.Code.Substring(0, 12)));
			Assert.Equal(Lu.Code, Sql("SELECT max_code FROM maxcodebarre WHERE type = " + (int)RepCommon.TTypeDeCode.NonDefini));
		}

		/// <summary>
		/// An article as a service receives it from another (InstArticle replayed), with the setting
		/// "Générer un gencod à chaque création d'article": its size gets its own code (Ean13) and a
		/// gencod, of the type the gencod window (018) and the article lookups read (Gencod).
		/// </summary>
		[Fact]
		public void UnArticleRecuAvecLaGenerationDesGencodsRecoitSonGencod()
		{
			Sql("INSERT INTO modele (no_modele, code_modele) VALUES (1, 'm1'); INSERT INTO critmod (no_critmod, no_modele) VALUES (1, 1);"
				+ "INSERT INTO libtaille (no_libtaille, libelle) VALUES (1, 's'); INSERT INTO magasin (no_magasin, code_magasin) VALUES (1, 1)");
			RepGestionBase.RepEnvironment Environnement = _Daemon.CreateEnvironment();
			Environnement.UserParams.Comportement.GenerationGencod = true;
			InstArticle Article = new InstArticle(new Field("no_article", "5"), new Field("no_critmod", "1"), new Field("no_libtaille", "1"), new Field("no_magasin", "1"));
			Article.TypeInstruction = RepCommon.TypeInstruction.Replicateur;
			Ecrire(new Instructions { Article }, Environnement);

			Assert.Equal("0 1", Sql("SELECT string_agg(c.type::text, ' ' ORDER BY c.type) FROM code AS c JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE cc.no_critmod = 1 AND cc.no_libtaille = 1"));
		}

		/// <summary>
		/// A gencod typed for a size whose value is an own code (Ean13) linked to no size: the
		/// code is written for that size.
		/// </summary>
		[Fact]
		public void UnGencodDUnCodeSansTailleEstLieASaTaille()
		{
			Sql("INSERT INTO modele (no_modele, code_modele) VALUES (1, 'm1'); INSERT INTO critmod (no_critmod, no_modele) VALUES (1, 1);"
				+ "INSERT INTO libtaille (no_libtaille, libelle) VALUES (1, 's'); INSERT INTO code (no_code, code, type) VALUES (70, '5901234123457', 0)");
			TGencod Gencod = new TGencod();
			Gencod.Code = "5901234123457";
			Gencod.No_CritMod = "1";
			Gencod.No_LibTaille = "1";

			Ecrire(Gencod.InstructionWrite());

			Assert.Equal("5901234123457", Sql("SELECT c.code FROM code AS c JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE cc.no_critmod = 1 AND cc.no_libtaille = 1"));
		}

		[Fact]
		public void UneListeLitSesLignesAvecLeursJointures()
		{
			Sql("INSERT INTO theme VALUES ('1', 'Été'), ('2', 'Hiver'), ('3', 'Autre')");
			Sql("INSERT INTO modele (no_modele, code_modele) VALUES (10, 'm10'), (20, 'm20')");
			Sql("INSERT INTO thememodele VALUES ('1', '10'), ('2', '10'), ('3', '20')");

			TThemeModeles Liste = new TThemeModeles();
			Lire(Liste, "thememodele.no_modele = '10'");
			Assert.Equal(2, Liste.Count);
			Assert.Equal("Été", Liste.RetClassWrite("1").Theme.Libelle);
			Assert.Equal("Hiver", Liste.RetClassWrite("2").Theme.Libelle);
			Assert.False(Liste.IsGetModif());
		}

		/// <summary>
		/// The member of a sale is the holder of the card of its debit (ligvte of the header and
		/// debit number given).
		/// </summary>
		[Fact]
		public void LeMembreDUneVenteEstCeluiDeLaCarteDeSonDebit()
		{
			Sql("INSERT INTO membre (no_membre, nom) VALUES (7, 'Durand'), (9, 'Martin'); INSERT INTO carte (no_carte, no_membre) VALUES (8, 7), (10, 9);"
				+ "INSERT INTO entvte (no_entvte) VALUES (40); INSERT INTO ligvte (no_ligvte, no_entvte, no_carte, n_debit) VALUES (41, 40, 8, 3), (42, 40, 10, 4)");

			LMembre Lu = null;
			IDbConnection C = _Daemon.SqlPool.GetConnection(new ProgressTraitment());
			try
			{
				SQLDirectReader Reader = new SQLDirectReader(C);
				Reader.RawTraitement += delegate(SQLDirectReader R) { Lu = LMembre.CreateToVente("40", "3", R); };
				Reader.Execute();
			}
			finally
			{
				_Daemon.SqlPool.Close(C);
			}
			Assert.True(Lu.ReadOk());
			Assert.Equal("Durand", Lu.Nom);
		}

		class TTaux : TClassWrite
		{
			internal string _I_No_Taux = "";
			internal float _C_Taux = 2.5f;
		}

		/// <summary>
		/// A float field is written with its value.
		/// </summary>
		[Fact]
		public void UnChampReelEstEcritAvecSaValeur()
		{
			Fields Champs = new Fields();
			new TTaux().AutoFields(Champs);
			Assert.Equal("2.5", Champs.ValeurChamp("taux"));
		}

		/// <summary>
		/// The web order 30 of 1 article 500 (model 5, size 7, store 2), linked to the sale line 41
		/// of the given details (no_detvte, no_ligvte, no_critmod, no_article, qt_vte).
		/// </summary>
		void PayerLaCommande(string Details)
		{
			Sql("INSERT INTO magasin (no_magasin) VALUES (2); INSERT INTO modele (no_modele) VALUES (5); INSERT INTO critmod (no_critmod, no_modele) VALUES (5, 5);"
				+ "INSERT INTO libtaille (no_libtaille) VALUES (7); INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin) VALUES (500, 5, 7, 2);"
				+ "INSERT INTO si_entcdecli (no_si_entcdecli, typecommande, etat) VALUES (30, 2, 0);"
				+ "INSERT INTO si_ligcdecli (no_si_ligcdecli, no_si_entcdecli, no_critmod) VALUES (31, 30, 5);"
				+ "INSERT INTO si_detcdecli (no_si_detcdecli, no_si_ligcdecli, no_article, qte_cde) VALUES (32, 31, 500, 1);"
				+ "INSERT INTO entvte (no_entvte, no_magasin) VALUES (40, 2); INSERT INTO ligvte (no_ligvte, no_entvte) VALUES (41, 40);"
				+ "INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, qt_vte) VALUES " + Details);
			TLigVteCdeCli Lien = new TLigVteCdeCli();
			Lien.No_Si_EntCdeCli = "30";
			Lien.No_LigVte = "41";

			Ecrire(Lien.InstructionWrite());
		}

		/// <summary>
		/// A customer order paid at the till (093 OVentes: the debit's TLigVteCdeCli): the link of
		/// the order to the sale is written, the sold quantities are reserved on the sale's lines
		/// and shipped on the order's, and the order, fully covered, is done.
		/// </summary>
		[Fact]
		public void LaCommandeClientPayeeEnCaisseEstLieeALaVente()
		{
			PayerLaCommande("(42, 41, 5, 500, 1)");

			Assert.Equal(1L, Sql("SELECT count(*) FROM ligvtecdecli WHERE no_si_entcdecli = 30 AND no_ligvte = 41"));
			Assert.Equal(1, Sql("SELECT qteres FROM detvte"));
			Assert.Equal(1, Sql("SELECT qte_exp FROM si_detcdecli"));
			Assert.Equal((int)RepCommon.CdeClientState.Finie, Sql("SELECT etat FROM si_entcdecli"));
		}

		/// <summary>
		/// An order of 1 paid with a sale of two lines of its variant and size: only the ordered
		/// one is reserved and shipped.
		/// </summary>
		[Fact]
		public void LaCommandeNeReserveQueSaQuantite()
		{
			PayerLaCommande("(42, 41, 5, 500, 1), (43, 41, 5, 500, 1)");

			Assert.Equal(1, Sql("SELECT qte_exp FROM si_detcdecli"));
			Assert.Equal(1L, Sql("SELECT sum(qteres) FROM detvte"));
		}

		/// <summary>
		/// A photo added to a new slide show is stored as the image's own bytes: its size and data
		/// are those of the image, with nothing after it.
		/// </summary>
		[Fact]
		public void UnePhotoEstEnregistreeSansOctetsEnTrop()
		{
			MemoryStream Png = new MemoryStream();
			using (System.Drawing.Bitmap B = new System.Drawing.Bitmap(40, 30))
				B.Save(Png, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image Sortie;
			Ecrire(GestionBase.Add.SequencePhoto("vitrine", 0, System.Drawing.Image.FromStream(Png), 100, out Sortie));

			MemoryStream Attendu = new MemoryStream();
			Sortie.Save(Attendu, System.Drawing.Imaging.ImageFormat.Png);
			Assert.Equal(Convert.ToBase64String(Attendu.ToArray()), Sql("SELECT data FROM photo"));
			Assert.Equal((int)Attendu.Length, Sql("SELECT size FROM photo"));
		}
	}
}
