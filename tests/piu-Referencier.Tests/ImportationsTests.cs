using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using mellaNia.Common;
using mellaNia.TacheCron;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using ICSharpCode.SharpZipLib.Zip;
using NetworkLayer.Tests;
using Xunit;

namespace mellaNia.Tests
{
	/// <summary>
	/// The cron task "Importations" (TacheCronImportation), run by the service as LAUNCHCRON runs
	/// it: the files of a folder or of the test FTP server go through the importer of each type
	/// configured, with the supplier's import settings (param_referencier); the task's journal is
	/// written to logapplicatif/detlog, from which it builds its HTML attachment.
	/// </summary>
	public class ImportationsTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports();

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// The default rows of the profile's settings (country, company, currency, collection
		/// 16384) and supplier 1 with its import settings 1.
		/// </summary>
		void Fournisseur(OptionImp Options)
		{
			_Service.Sql("INSERT INTO pays (no_pays, pays, province) VALUES (16384, 'France', '')");
			_Service.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (16384, 'Euro', 'E', 'EUR')");
			_Service.Sql("INSERT INTO societe (no_societe, nom, no_pays, ville) VALUES (16384, 'Societe', 16384, 'Lyon')");
			_Service.Sql("INSERT INTO fournisseur (no_fournisseur, nom, no_pays, ville) VALUES (1, 'Nord', 16384, 'Lille')");
			_Service.Sql("INSERT INTO param_referencier (no_param_referencier, no_fournisseur, libelle, donneexml) VALUES (1, 1, 'Nord', '" + Options.ToXml().Replace("'", "''") + "')");
		}

		/// <summary>
		/// Settings of one import type: ';'-separated columns, each field at its column (1-based).
		/// </summary>
		static OptionImp Colonnes(TImp Type, params ChampDImportation[] Champs)
		{
			OptionImp Options = new OptionImp();
			InfoImportation Info = Options[Type];
			Info[OptionImportion.Separateur].Donnee = TSeparateur.PointVirgule;
			for (int i = 0; i < Champs.Length; i++)
				Info[Champs[i]].Colonne = i + 1;
			return Options;
		}

		/// <summary>
		/// The task's settings: the files named Fichiers of the folder (or FTP URL) Source, imported
		/// as Type with the supplier's settings 1.
		/// </summary>
		static CronArgsImportation Taches(VNWURL Source, string Fichiers, TImp Type)
		{
			CronArgsImportation Conf = new CronArgsImportation();
			Conf.URL = Source;
			Conf.NameFiles = Fichiers;
			Conf.TypeImportations = Type;
			Conf.TypeFileImport.Add(new CronArgsImportation.ImportFile { TImp = Type, TypeFile = "*" });
			Conf.No_Param_Referencier = "1";
			return Conf;
		}

		VNWURL Dossier()
		{
			VNWURL Url = new VNWURL();
			Url.Protocol = "file";
			Url.Path = _Service.Dossier;
			return Url;
		}

		/// <summary>The lines of the task's journal, in order.</summary>
		string Journal()
		{
			return Convert.ToString(_Service.Sql("SELECT string_agg(message, E'\\n' ORDER BY no_detlog) FROM detlog"));
		}

		RepMessage Importer(CronArgsImportation Conf)
		{
			RepMessage Answer = _Service.LancerCron(typeof(TacheCronImportation), Conf.ToXml());
			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			return Answer;
		}

		/// <summary>
		/// The structure importers (IBaseGeneral): each line gives the supplier's code and the base's
		/// code or label; the row is created in the base when missing, and the supplier's code is
		/// mapped to it (ref_ table of the supplier's settings).
		/// </summary>
		[Theory]
		[InlineData(TImp.Cat1, "categorie1", "libelle", "code_categorie1")]
		[InlineData(TImp.Cat2, "categorie2", "libelle", "code_categorie2")]
		[InlineData(TImp.Cat3, "categorie3", "libelle", "code_categorie3")]
		[InlineData(TImp.Cat4, "categorie4", "libelle", "code_categorie4")]
		[InlineData(TImp.Saison, "saison", "libelle", "code_saison")]
		[InlineData(TImp.Collection, "collection", "libelle", "code_collection")]
		[InlineData(TImp.Marque, "marque", "nom", "code_marque")]
		[InlineData(TImp.Magasin, "magasin", "code_magasin", "code_magasin")]
		public void LesStructuresDUnDossierSontCreeesEtMappees(TImp Type, string Table, string Nom, string Code)
		{
			Fournisseur(Colonnes(Type, ChampDImportation.Code_Fournisseur, ChampDImportation.Code_Rensaren));
			// The reader skips lines of 10 characters or less (LecteurNormal).
			string Valeur = Type == TImp.Magasin ? "12" : "hiver 2024";
			File.WriteAllText(Path.Combine(_Service.Dossier, "structures.txt"), "FOURN-0001;" + Valeur + "\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.txt", Type));

			Assert.True(Valeur == Convert.ToString(_Service.Sql("SELECT " + Nom + " FROM " + Table)), Answer.StrErr + Journal());
			Assert.Equal(_Service.Sql("SELECT no_" + Table + " FROM " + Table),
				_Service.Sql("SELECT no_" + Table + " FROM ref_" + Table + " WHERE " + Code + " = 'fourn-0001' AND no_param_referencier = 1"));
			Assert.Contains("Création de : " + Valeur, Journal());
		}
	

		/// <summary>A zip holding one file Nom of content Texte.</summary>
		static byte[] Zip(string Nom, string Texte)
		{
			MemoryStream Flux = new MemoryStream();
			using (ZipOutputStream Zip = new ZipOutputStream(Flux))
			{
				Zip.PutNextEntry(new ZipEntry(Nom));
				byte[] Octets = Encoding.UTF8.GetBytes(Texte);
				Zip.Write(Octets, 0, Octets.Length);
				Zip.CloseEntry();
			}
			return Flux.ToArray();
		}

		/// <summary>
		/// From the FTP server: the zips whose name matches are downloaded, archived as received in
		/// the archive folder, expanded, their files imported, and (DeleteServeur) removed from the
		/// server; the other files stay there.
		/// </summary>
		[Fact]
		public void UnZipDuFtpEstArchiveDecompresseImporteEtRetireDuServeur()
		{
			Fournisseur(Colonnes(TImp.Marque, ChampDImportation.Code_Fournisseur, ChampDImportation.Code_Rensaren));
			using (FakeFtp Ftp = new FakeFtp())
			{
				Ftp.Files["marques-0101.zip"] = Zip("marques.txt", "FOURN-0001;nordique\r\nFOURN-0002;sudiste\r\n");
				Ftp.Files["lisezmoi.txt"] = Encoding.ASCII.GetBytes("rien");
				CronArgsImportation Conf = Taches(VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/"), "marques-*.zip", TImp.Marque);
				Conf.Archive = true;
				Conf.CheminArchive = Path.Combine(_Service.Dossier, "archives");
				Conf.DeleteServeur = true;

				RepMessage Answer = Importer(Conf);

				Assert.True(2L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM marque")), Answer.StrErr + Journal());
				Assert.Equal(1L, _Service.Sql("SELECT count(*) FROM marque WHERE nom = 'sudiste'"));
				Assert.Equal(new[] { "lisezmoi.txt" }, new List<string>(Ftp.Files.Keys).ToArray());
				string Archive = Assert.Single(Directory.GetFiles(Conf.CheminArchive, "Archive-*.zip"));
				using (ZipFile Zip = new ZipFile(Archive))
					Assert.Equal("marques-0101.zip", Assert.Single(Zip.Cast<ZipEntry>()).Name);
			}
		}
	

		/// <summary>
		/// Sub-families (ISous_Famille): each line creates its department, family and sub-family
		/// (the size grid, label and season of the profile's import settings), and maps the
		/// supplier's code to the sub-family.
		/// </summary>
		[Fact]
		public void LesSousFamillesCreentRayonFamilleEtSousFamille()
		{
			Fournisseur(Colonnes(TImp.RFS, ChampDImportation.Code_Fournisseur, ChampDImportation.Code_Rensaren,
				ChampDImportation.Code_Rayon, ChampDImportation.Code_Famille, ChampDImportation.Code_Sous_Famille,
				ChampDImportation.LibelleRayon, ChampDImportation.LibelleFamille, ChampDImportation.LibelleSousFamille));
			_Service.Parametre("ParamsGTSousFamille", "5");
			_Service.Parametre("ParamsEtipSousFamille", "6");
			_Service.Parametre("ParamsSaisonSousFamille", "7");
			File.WriteAllText(Path.Combine(_Service.Dossier, "rfs.csv"), "SF-0001;A1R;A;1;RO;Femme;Robes;Robes longues\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.RFS));

			Assert.True("femme" == Convert.ToString(_Service.Sql("SELECT libelle FROM rayon WHERE code_rayon = 'a'")), Answer.StrErr + Journal());
			Assert.Equal("robes", _Service.Sql("SELECT f.libelle FROM famille AS f JOIN rayon AS r ON (r.no_rayon = f.no_rayon) WHERE f.code_rf = 'a1'"));
			Assert.Equal("robes longues;ro;5;6;7", _Service.Sql("SELECT s.libelle || ';' || s.code_sous_famille || ';' || s.no_grille_taille || ';' || s.no_etiquette || ';' || s.no_saison FROM sous_famille AS s JOIN famille AS f ON (f.no_famille = s.no_famille) WHERE s.code_rfs = 'a1r' AND f.code_rf = 'a1'"));
			Assert.Equal(_Service.Sql("SELECT no_sous_famille FROM sous_famille"), _Service.Sql("SELECT no_sous_famille FROM ref_sous_famille WHERE code_sous_famille = 'sf-0001'"));
		}
	

		/// <summary>
		/// Sub-family A1R (size grid 1: M, L; tax group 1, label 1) and brand 1, mapped from the
		/// supplier's code NORD.
		/// </summary>
		void Structures()
		{
			_Service.Sql("INSERT INTO collection (no_collection, libelle) VALUES (16384, 'permanent')");
			_Service.Sql("INSERT INTO saison (no_saison, libelle) VALUES (1, 'hiver')");
			_Service.Sql("INSERT INTO grille_taille (no_grille_taille, libelle, no_groupe_taille) VALUES (1, 'lettres', 1)");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'M', 1, 1), (2, 'L', 2, 1)");
			_Service.Sql("INSERT INTO sous_famille (no_sous_famille, code_rfs, libelle, no_grille_taille, no_groupe_taxe, no_etiquette) VALUES (1, 'a1r', 'robes', 1, 1, 1)");
			_Service.Sql("INSERT INTO marque (no_marque, no_fournisseur, nom) VALUES (1, 1, 'nordique')");
			_Service.Sql("INSERT INTO ref_marque (no_ref_marque, no_param_referencier, no_marque, code_marque) VALUES (1, 1, 1, 'nord')");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays) VALUES (1, 1, 16384, 16384, 'Centre', 'Lyon', 16384)");
		}

		/// <summary>
		/// Models (IModele): the lines of one model and colour make one model of its sub-family's
		/// size grid and one criterion, each size carrying its barcode and its article in the
		/// stores of the task's settings.
		/// </summary>
		[Fact]
		public void LesModelesSontCreesAvecLeursTaillesEtCodesBarres()
		{
			OptionImp Options = Colonnes(TImp.Modele, ChampDImportation.Code_modele, ChampDImportation.LibModele, ChampDImportation.Groupe3,
				ChampDImportation.Marque, ChampDImportation.Niveau1, ChampDImportation.Taille, ChampDImportation.Gencod, ChampDImportation.PA, ChampDImportation.PV);
			Options[TImp.Modele][OptionImportion.RFSRensaren].Donnee = TBool.True;
			Fournisseur(Options);
			Structures();
			File.WriteAllText(Path.Combine(_Service.Dossier, "modeles.csv"),
				"TS01;T-shirt col V;A1R;NORD;Blanc;M;3000000000017;5,50;12,90\r\n" +
				"TS01;T-shirt col V;A1R;NORD;Blanc;L;3000000000024;5,50;12,90\r\n");

			CronArgsImportation Conf = Taches(Dossier(), "*.csv", TImp.Modele);
			// The task's settings give the season and the stores of the new models (042 ArgsImportations).
			Conf.No_Saison = "1";
			Conf.ListMagasin.Add("1");

			RepMessage Answer = Importer(Conf);

			Assert.True("t-shirt col v" == Convert.ToString(_Service.Sql("SELECT libelle FROM modele WHERE code_modele = 'ts01' AND no_marque = 1 AND no_sous_famille = 1 AND no_grille_taille = 1")), Answer.StrErr + Journal());
			Assert.Equal("3000000000017 M;3000000000024 L", _Service.Sql("SELECT string_agg(co.code || ' ' || lt.libelle, ';' ORDER BY co.code) FROM code AS co JOIN critcode AS cc ON (cc.no_code = co.no_code) JOIN libtaille AS lt ON (lt.no_libtaille = cc.no_libtaille) JOIN critmod AS c ON (c.no_critmod = cc.no_critmod) JOIN niveau1 AS n ON (n.no_niveau1 = c.no_niveau1) WHERE n.libelle = 'blanc'"));
			// Each size is an article of the store of the settings, at the file's prices.
			Assert.Equal("M 5.50 12.90;L 5.50 12.90", _Service.Sql("SELECT string_agg(lt.libelle || ' ' || a.pa || ' ' || p.pv, ';' ORDER BY lt.ordre) FROM article AS a JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) JOIN prix_tarification AS p ON (p.no_article = a.no_article) WHERE a.no_magasin = 1"));
		}
	

		/// <summary>
		/// Store 1 (the supplier's code MAG-01), tax group 1 (20 %), and model TS01 of brand 1 in
		/// size M: article 1 of store 1 (bought 5.00, sold 12.00), barcode 3000000000017 (its gencod,
		/// TTypeDeCode.Gencod, as the model importer writes it).
		/// </summary>
		void Article()
		{
			Structures();
			_Service.Sql("INSERT INTO ref_magasin (no_ref_magasin, no_param_referencier, no_magasin, code_magasin) VALUES (1, 1, 1, 'mag-01')");
			_Service.Sql("INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (1, 'tva')");
			_Service.Sql("INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (1, 1, 16384, 'tva', 1)");
			_Service.Sql("INSERT INTO tauxtaxe (no_tauxtaxe, no_taxe, date, taux) VALUES (1, 1, '2000-01-01', 0.2)");
			_Service.Sql("INSERT INTO modele (no_modele, no_sous_famille, no_marque, no_grille_taille, no_groupe_taxe, code_modele, libelle) VALUES (1, 1, 1, 1, 1, 'ts01', 't-shirt')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, no_collection, no_saison, libelle, pm) VALUES (1, 1, 16384, 1, 'blanc', false)");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pa_hc, pamp, std) VALUES (1, 1, 1, 1, 5, 5, 5, 0)");
			_Service.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 16384, 1, 12)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', " + (int)RepCommon.TTypeDeCode.Gencod + ")");
			_Service.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1, 1, 1)");
		}

		/// <summary>
		/// Orders (ICommande): the lines of a store make one supplier order of the collection of the
		/// profile, a line per criterion and the quantity of each size.
		/// </summary>
		[Fact]
		public void LesCommandesSontCreeesParMagasin()
		{
			Fournisseur(Colonnes(TImp.Commande, ChampDImportation.Magasin, ChampDImportation.Gencod, ChampDImportation.Qte, ChampDImportation.PA, ChampDImportation.PV));
			Article();
			File.WriteAllText(Path.Combine(_Service.Dossier, "commande.csv"), "MAG-01;3000000000017;4;5,50;12,90\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.Commande));

			Assert.True("1 1 16384" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || no_fournisseur || ' ' || no_collection FROM entcde")), Answer.StrErr + Journal());
			Assert.Equal("1 4 5.50 12.90", _Service.Sql("SELECT l.no_critmod || ' ' || d.qt_cde || ' ' || d.pa || ' ' || d.pv FROM detcde AS d JOIN ligcde AS l ON (l.no_ligcde = d.no_ligcde) WHERE d.no_article = 1"));
		}

		/// <summary>
		/// Orders with "Autoriser la modification de commandes": the order named in the file (its
		/// tag) keeps its detail row, which takes the file's quantity (10 ordered, now 4).
		/// </summary>
		[Fact]
		public void LaModificationDUneCommandePrendLaQuantiteDuFichier()
		{
			OptionImp Options = Colonnes(TImp.Commande, ChampDImportation.Magasin, ChampDImportation.EnteteCde, ChampDImportation.Gencod, ChampDImportation.Qte, ChampDImportation.PA, ChampDImportation.PV);
			Options[TImp.Commande][OptionImportion.ModifCde].Donnee = TBool.True;
			Options[TImp.Commande][OptionImportion.CritModCde].Donnee = TBool.True;
			Fournisseur(Options);
			Article();
			_Service.Sql("INSERT INTO entcde (no_entcde, no_collection, no_magasin, no_fournisseur, code_ent, libelle, date_ent, flag_type, maj, tag, entmulti) VALUES (1, 16384, 1, 1, 16385, 'saison', '2024-03-01', 0, 2, 'cde-001', 16385)");
			_Service.Sql("INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, code_ligne, date_liv, ligmulti) VALUES (1, 1, 1, 16385, '2024-03-20', 16385)");
			_Service.Sql("INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa, pv, pa2, pv2) VALUES (1, 1, 1, 10, 0, 0, 5, 12, 5, 12)");
			File.WriteAllText(Path.Combine(_Service.Dossier, "commande.csv"), "MAG-01;CDE-001;3000000000017;4;5,50;12,90\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.Commande));

			Assert.True("1 4" == Convert.ToString(_Service.Sql("SELECT string_agg(no_detcde || ' ' || qt_cde, ',') FROM detcde")), Answer.StrErr + Journal());
		}
	

		/// <summary>
		/// Direct receptions (IReception): the lines of a store make one reception (TypeMvt.LD) of
		/// the supplier, the quantity received of each size at the file's prices.
		/// </summary>
		[Fact]
		public void LesReceptionsDirectesSontCreeesParMagasin()
		{
			Fournisseur(Colonnes(TImp.Reception, ChampDImportation.Magasin, ChampDImportation.Gencod, ChampDImportation.Qte, ChampDImportation.PA, ChampDImportation.PV));
			Article();
			File.WriteAllText(Path.Combine(_Service.Dossier, "reception.csv"), "MAG-01;3000000000017;3;5,50;12,90\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.Reception));

			Assert.True("1 1 1" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || no_fournisseur || ' ' || flag_type FROM entmvt")), Answer.StrErr + Journal());
			Assert.Equal("3 5.50", _Service.Sql("SELECT d.qt_liv || ' ' || d.pa FROM detmvt AS d WHERE d.no_article = 1"));
		}
	

		/// <summary>
		/// Receptions on order (IRecCde): the order named in the file (its tag) is received, the
		/// reception (TypeMvt.LC) linked to it, each size on the order's line.
		/// </summary>
		[Fact]
		public void LesReceptionsSurCommandeSeRattachentALaCommande()
		{
			Fournisseur(Colonnes(TImp.RecCde, ChampDImportation.Magasin, ChampDImportation.EnteteCde, ChampDImportation.Gencod, ChampDImportation.Qte));
			Article();
			_Service.Sql("INSERT INTO entcde (no_entcde, no_collection, no_magasin, no_fournisseur, code_ent, libelle, date_ent, flag_type, maj, tag) VALUES (1, 16384, 1, 1, 16385, 'saison', '2024-03-01', 0, 2, 'cde-001')");
			_Service.Sql("INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, code_ligne, date_liv) VALUES (1, 1, 1, 16385, '2024-03-20')");
			_Service.Sql("INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa, pv, pa2, pv2) VALUES (1, 1, 1, 10, 0, 0, 5, 12, 5, 12)");
			File.WriteAllText(Path.Combine(_Service.Dossier, "livraison.csv"), "MAG-01;CDE-001;3000000000017;4\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.RecCde));

			Assert.True("1 1 2" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || no_entcde || ' ' || flag_type FROM entmvt")), Answer.StrErr + Journal());
			Assert.Equal("1 4", _Service.Sql("SELECT l.no_ligcde || ' ' || d.qt_liv FROM detmvt AS d JOIN ligmvt AS l ON (l.no_ligmvt = d.no_ligmvt) WHERE d.no_article = 1"));
		}
	

		/// <summary>Imports one line as a direct transfer (OpTra.TD), with the settings of a transfer
		/// (sending store, receiving store, barcode, quantity), the article of store 1 and a second
		/// store, mag-02.</summary>
		RepMessage ImporterUnTransfertDirect(string Ligne)
		{
			Fournisseur(Colonnes(TImp.Transfert, ChampDImportation.MagasinE, ChampDImportation.MagasinR, ChampDImportation.Gencod, ChampDImportation.Qte));
			Article();
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays) VALUES (2, 2, 16384, 16384, 'Sud', 'Nice', 16384)");
			_Service.Sql("INSERT INTO ref_magasin (no_ref_magasin, no_param_referencier, no_magasin, code_magasin) VALUES (2, 1, 2, 'mag-02')");
			File.WriteAllText(Path.Combine(_Service.Dossier, "transfert.csv"), Ligne + "\r\n");
			CronArgsImportation Conf = Taches(Dossier(), "*.csv", TImp.Transfert);
			Conf.OpTra = RepCommon.OpTra.TD;
			return Importer(Conf);
		}

		/// <summary>
		/// Transfers (ITransfert): the lines of a pair of stores make one transfer; a direct
		/// transfer (OpTra.TD, the task's settings) is sent and received whole, and marked done
		/// (OpMaj.Totale).
		/// </summary>
		[Fact]
		public void LesTransfertsDirectsSontCreesEntreLesMagasins()
		{
			RepMessage Answer = ImporterUnTransfertDirect("MAG-01;MAG-02;3000000000017;2");

			Assert.True("2" == Convert.ToString(_Service.Sql("SELECT maj FROM enttra")), Answer.StrErr + Journal());
			Assert.Equal("1 2 2 2", _Service.Sql("SELECT l.no_magasind || ' ' || l.no_magasinc || ' ' || d.qt_d || ' ' || d.qt_t FROM dettra AS d JOIN ligtra AS l ON (l.no_ligtra = d.no_ligtra)"));
		}

		/// <summary>
		/// A barcode that exists but has no article in the sending store is an error of the line:
		/// no transfer is written without the article it takes the goods from.
		/// </summary>
		[Fact]
		public void UnCodeSansArticleDansLeMagasinEmetteurNeFaitPasDeTransfert()
		{
			RepMessage Answer = ImporterUnTransfertDirect("MAG-02;MAG-01;3000000000017;2");

			Assert.True(0L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM enttra")), Answer.StrErr + Journal());
			Assert.Contains("Le code ou le modèle (3000000000017) n'existe pas dans la base", Journal());
		}
	

		/// <summary>
		/// Price changes (IPrix): the lines of a store make one price-change movement
		/// (TypeMvt.CP), each size at its new sale price.
		/// </summary>
		[Fact]
		public void LesChangementsDePrixSontCreesParMagasin()
		{
			Fournisseur(Colonnes(TImp.ChangementPrix, ChampDImportation.Magasin, ChampDImportation.Gencod, ChampDImportation.PV));
			Article();
			File.WriteAllText(Path.Combine(_Service.Dossier, "prix.csv"), "MAG-01;3000000000017;9,90\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.ChangementPrix));

			Assert.True("1 256" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || flag_type FROM entmvt")), Answer.StrErr + Journal());
			Assert.Equal("9.90", _Service.Sql("SELECT d.pv::text FROM detmvt AS d WHERE d.no_article = 1"));
		}

		/// <summary>
		/// Without a store column the price change goes to each store of the task's settings: one
		/// movement per store, with that store's article at the new price.
		/// </summary>
		[Fact]
		public void UnChangementDePrixVaAChaqueMagasinDeLaTache()
		{
			Fournisseur(Colonnes(TImp.ChangementPrix, ChampDImportation.Gencod, ChampDImportation.PV));
			Article();
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays) VALUES (2, 2, 16384, 16384, 'Sud', 'Nice', 16384)");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pa_hc, pamp, std) VALUES (2, 1, 2, 1, 5, 5, 5, 0)");
			File.WriteAllText(Path.Combine(_Service.Dossier, "prix.csv"), "3000000000017;9,90\r\n");
			CronArgsImportation Conf = Taches(Dossier(), "*.csv", TImp.ChangementPrix);
			Conf.ListMagasin.Add("1");
			Conf.ListMagasin.Add("2");

			RepMessage Answer = Importer(Conf);

			Assert.True("1 1 9.90;2 2 9.90" == Convert.ToString(_Service.Sql("SELECT string_agg(e.no_magasin || ' ' || d.no_article || ' ' || d.pv, ';' ORDER BY e.no_magasin) FROM detmvt AS d JOIN ligmvt AS l ON (l.no_ligmvt = d.no_ligmvt) JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt)")), Answer.StrErr + Journal());
		}
	

		/// <summary>Settings of the barcode inventory: store, date (YYYYMMDD), barcode, quantity.</summary>
		void Inventaire()
		{
			OptionImp Options = Colonnes(TImp.Inventaire, ChampDImportation.Magasin, ChampDImportation.DateInv, ChampDImportation.Ean, ChampDImportation.Qte);
			Options[TImp.Inventaire][OptionImportion.TypeDate].Donnee = TDate.YYYYMMDD;
			Fournisseur(Options);
			Article();
		}

		/// <summary>
		/// Barcode inventory (IInventaireBarres, licence option OptionImportInvent): the counts of a
		/// store and date make one inventory (entinvbar, named after the file), a count per barcode.
		/// </summary>
		[Fact]
		public void LInventaireParCodesBarresEstCreePourLeMagasin()
		{
			Inventaire();
			File.WriteAllText(Path.Combine(_Service.Dossier, "inventaire.csv"),
				"MAG-01;20240315;3000000000017;5\r\nMAG-01;20240315;3000000000024;2\r\nMAG-01;20240315;3000000000017;1\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.Inventaire));

			Assert.True("1 2024-03-15 inventaire.csv" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || date::date || ' ' || libelle FROM entinvbar")), Answer.StrErr + Journal());
			Assert.Equal("3000000000017 6;3000000000024 2", _Service.Sql("SELECT string_agg(code || ' ' || qte_d, ';' ORDER BY code) FROM invcode"));
		}

		/// <summary>
		/// A file already imported (same contents, size and type, filecontrol) is left out of the
		/// next run.
		/// </summary>
		[Fact]
		public void UnFichierDejaImporteEstIgnore()
		{
			Inventaire();
			File.WriteAllText(Path.Combine(_Service.Dossier, "inventaire.csv"), "MAG-01;20240315;3000000000017;5\r\n");
			Importer(Taches(Dossier(), "*.csv", TImp.Inventaire));

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.Inventaire));

			Assert.True(1L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM entinvbar")), Answer.StrErr + Journal());
			Assert.Contains("Le fichier \"INVENTAIRE.CSV\" a déjà été traité. Il est donc ignoré", Journal());
		}

		/// <summary>
		/// A line whose quantity is not a number stops the file: nothing of it is written, the
		/// journal holds the error and its level marks the run as failed.
		/// </summary>
		[Fact]
		public void UnFichierMalFormeNImporteRien()
		{
			Inventaire();
			File.WriteAllText(Path.Combine(_Service.Dossier, "inventaire.csv"),
				"MAG-01;20240315;3000000000017;5\r\nMAG-01;20240315;3000000000024;deux\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.Inventaire));

			Assert.True(0L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM entinvbar")), Answer.StrErr + Journal());
			Assert.Contains("Int : deux", Journal());
			Assert.Equal((int)RepGestionBase.Utilitaire.Typeligne.Erreur, Convert.ToInt32(_Service.Sql("SELECT flag FROM logapplicatif")) & 0x3f);
		}
	

		/// <summary>
		/// The importers' journal takes an exception whose inner one was never thrown (no source,
		/// no stack trace): both are written as errors.
		/// </summary>
		[Fact]
		public void UneExceptionInterneJamaisLeveeEstJournalisee()
		{
			mellaNia.Utilitaire.IEReplicateur Extracteur = new mellaNia.Utilitaire.IEReplicateur(null, null, null, "");
			Extracteur.LogWriter = new RepGestionBase.Utilitaire.LogWriter("Importation", RepGestionBase.Utilitaire.TypeLogApplicatif.Importation);
			try
			{
				throw new InvalidOperationException("fichier illisible", new FormatException("ligne 3"));
			}
			catch (Exception e)
			{
				Extracteur.WriteException(e);
			}

			Assert.Equal(2, Extracteur.LogWriter.LigneWriters.Count);
			Assert.StartsWith("ligne 3", Extracteur.LogWriter.LigneWriters[1].Donnees);
		}

		/// <summary>
		/// Gift cheques (IChequeCad): each barcode not yet in the base becomes a voucher of the type
		/// of the settings (TType_Bon), of the file's amount, named after the file.
		/// </summary>
		[Fact]
		public void LesChequesCadeauxSontCreesAvecLeurCode()
		{
			Fournisseur(Colonnes(TImp.ChequeCad, ChampDImportation.Ean, ChampDImportation.MontantBon));
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '3100000000029', " + (int)RepCommon.TTypeDeCode.Bon + ")");
			File.WriteAllText(Path.Combine(_Service.Dossier, "cheques.csv"), "3100000000012;25,00\r\n3100000000029;40,00\r\n");

			RepMessage Answer = Importer(Taches(Dossier(), "*.csv", TImp.ChequeCad));

			Assert.True("25.00 0 cheques.csv" == Convert.ToString(_Service.Sql("SELECT b.montant || ' ' || b.type_bon || ' ' || b.libelle FROM bon AS b JOIN code AS c ON (c.no_code = b.no_code) WHERE c.code = '3100000000012'")), Answer.StrErr + Journal());
			// The barcode already in the base is skipped.
			Assert.Equal(1L, _Service.Sql("SELECT count(*) FROM bon"));
		}
	

		/// <summary>
		/// Sales (IVente): a file of tagged lines (day of a store and till, receipt, sold item,
		/// payment) makes the till day, the receipt with its lines and payments, then the day is
		/// updated (MAJVTE).
		/// </summary>
		[Fact]
		public void LesVentesCreentLaJourneeEtSesDebits()
		{
			RepMessage Answer = Importer(Ventes());

			Assert.True("1 1 2024-03-15" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || caisse || ' ' || date_vte::date FROM entvte")), Answer.StrErr + Journal());
			Assert.Equal("2 24.00 1", _Service.Sql("SELECT d.qt_vte || ' ' || d.pvt || ' ' || d.no_article FROM detvte AS d JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) WHERE l.n_debit >> 14 = 1001"));
			// The day's update (MAJJournee) has taken the sold line in.
			Assert.Equal((int)RepCommon.OpMaj.Totale, _Service.Sql("SELECT maj FROM detvte"));
			Assert.Equal("24.00", _Service.Sql("SELECT m.rg::text FROM modreg AS m JOIN ligvte AS l ON (l.no_ligvte = m.no_ligvte) WHERE m.no_reglement = 98304"));
		}

		/// <summary>
		/// The sales of a till day already closed are not written: the journal says the day is
		/// closed.
		/// </summary>
		[Fact]
		public void UneJourneeClotureeNeRecoitPasLesVentes()
		{
			CronArgsImportation Conf = Ventes();
			_Service.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte, cloture) VALUES (1, 1, 1, '2024-03-15', true)");

			RepMessage Answer = Importer(Conf);

			Assert.True(0L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM ligvte")), Answer.StrErr + Journal());
			Assert.Contains("est clôturée", Journal());
		}

		/// <summary>
		/// The settings and rows of the sales import: a file of tagged lines, one day of store 1
		/// and till 1 with one receipt (item 2000000000015, 2 x 12.00, paid cash).
		/// </summary>
		CronArgsImportation Ventes()
		{
			OptionImp Options = Colonnes(TImp.Vente, ChampDImportation.EntVte, ChampDImportation.Magasin, ChampDImportation.DateVte, ChampDImportation.Caisse);
			InfoImportation Info = Options[TImp.Vente];
			// Every kind of line is told by its first column.
			foreach (ChampDImportation Tag in new[] { ChampDImportation.DebVte, ChampDImportation.DetVte, ChampDImportation.RegVte })
				Info[Tag].Colonne = 1;
			Info[ChampDImportation.Code_debit].Colonne = 2;
			Info[ChampDImportation.Ean].Colonne = 2;
			Info[ChampDImportation.Qte].Colonne = 3;
			Info[ChampDImportation.PVU].Colonne = 4;
			Info[ChampDImportation.PVT].Colonne = 5;
			Info[ChampDImportation.Rg].Colonne = 2;
			Info[ChampDImportation.MontantRg].Colonne = 3;
			Info[OptionImportion.TypeEntVte].Donnee = "ENTETE";
			Info[OptionImportion.TypeDebVte].Donnee = "DEBIT";
			Info[OptionImportion.TypeDetVte].Donnee = "LIGNE";
			Info[OptionImportion.TypeRegVte].Donnee = "REGLE";
			Info[OptionImportion.TypeDate].Donnee = TDate.YYYYMMDD;
			Fournisseur(Options);
			Article();
			// The sales and the day's update read the item by its own code (TTypeDeCode.Ean13).
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (2, '2000000000015', " + (int)RepCommon.TTypeDeCode.Ean13 + ")");
			_Service.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (2, 1, 1)");
			_Service.Sql("UPDATE article SET std = 5 WHERE no_article = 1");
			// The payment code ES is the cash mode the base ships (98304).
			File.WriteAllText(Path.Combine(_Service.Dossier, "ventes.csv"),
				"ENTETE;MAG-01;20240315;1\r\nDEBIT;01001\r\nLIGNE;2000000000015;2;12,00;24,00\r\nREGLE;ES;24,00\r\n");

			_Service.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (1, 7, 'martin', 'paul', 1)");
			// The task's settings give the seller of the imported receipts.
			CronArgsImportation Conf = Taches(Dossier(), "*.csv", TImp.Vente);
			Conf.No_Vendeur = "1";
			return Conf;
		}
	

		/// <summary>
		/// Import settings (IReferencier): an XML file of settings replaces those of the supplier
		/// (param_referencier) and is the one the later importers of the same run use.
		/// </summary>
		[Fact]
		public void UnReferencierRemplaceLesParametresDuFournisseurPourLaSuite()
		{
			Fournisseur(new OptionImp());
			Colonnes(TImp.Marque, ChampDImportation.Code_Fournisseur, ChampDImportation.Code_Rensaren).SaveToXmlFile(Path.Combine(_Service.Dossier, "nord.xml"));
			File.WriteAllText(Path.Combine(_Service.Dossier, "marques.csv"), "FOURN-0001;nordique\r\n");
			CronArgsImportation Conf = Taches(Dossier(), "*.*", TImp.Referencier | TImp.Marque);
			Conf.TypeFileImport.Clear();
			Conf.TypeFileImport.Add(new CronArgsImportation.ImportFile { TImp = TImp.Referencier, TypeFile = "*.xml" });
			Conf.TypeFileImport.Add(new CronArgsImportation.ImportFile { TImp = TImp.Marque, TypeFile = "*.csv" });

			RepMessage Answer = Importer(Conf);

			Assert.True(1L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM marque WHERE nom = 'nordique'")), Answer.StrErr + Journal());
			OptionImp Enregistres = OptionImp.LoadFromXML(Convert.ToString(_Service.Sql("SELECT donneexml FROM param_referencier WHERE no_param_referencier = 1")));
			Assert.Equal(2, Enregistres[TImp.Marque][ChampDImportation.Code_Rensaren].Colonne);
		}
	

		/// <summary>
		/// The EDIFACT reader (EanComD96A): an EANCOM D96A ORDERS message imported as orders; each
		/// LIN (barcode, quantity, prices, the delivery place and dates of the message) becomes a
		/// line of the order in the reader's column order (date, store, barcode, quantity, buying
		/// and selling price, delivery date).
		/// </summary>
		[Fact]
		public void UneCommandeEancomEstLueEtImportee()
		{
			OptionImp Options = Colonnes(TImp.Commande, ChampDImportation.DateCde, ChampDImportation.Magasin, ChampDImportation.Gencod,
				ChampDImportation.Qte, ChampDImportation.PA, ChampDImportation.PV, ChampDImportation.DateLivPre);
			Options[TImp.Commande][OptionImportion.NormeEDI].Donnee = NormeEDI.Eancom_D96A;
			Options[TImp.Commande][OptionImportion.TypeDate].Donnee = TDate.YYYYMMDD;
			Fournisseur(Options);
			Article();
			File.WriteAllText(Path.Combine(_Service.Dossier, "orders.edi"), string.Join("\n", new[] {
				"UNA:+.? '",
				"UNB+UNOC:3+3012345000010:14+3098765000019:14+240315:1200+INT001'",
				"UNH+MSG001+ORDERS:D:96A:UN:EAN008'",
				"BGM+220+CDE001+9'",
				"DTM+137:20240315:102'",
				"DTM+2:20240320:102'",
				"NAD+DP+MAG-01::9'",
				"LIN+1++3000000000017:EN'",
				"QTY+21:4'",
				"PRI+AAA:5.50::NTP'",
				"PRI+AAA:12.90::SRP'",
				"UNS+S'",
				"UNT+11+MSG001'",
				"UNZ+1+INT001'" }));

			RepMessage Answer = Importer(Taches(Dossier(), "*.edi", TImp.Commande));

			Assert.True("1 2024-03-15" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || date_ent::date FROM entcde")), Answer.StrErr + Journal());
			Assert.Equal("2024-03-20 4 5.50 12.90", _Service.Sql("SELECT l.date_liv::date || ' ' || d.qt_cde || ' ' || d.pa || ' ' || d.pv FROM detcde AS d JOIN ligcde AS l ON (l.no_ligcde = d.no_ligcde) WHERE d.no_article = 1"));
		}

		/// <summary>
		/// A separator escaped by the release character stays in its value: the order number of
		/// RFF+ON "CDE?+001" is the order's tag "cde+001" (column 8 of the reader).
		/// </summary>
		[Fact]
		public void UnSeparateurLibereResteDansLaValeurEancom()
		{
			OptionImp Options = Colonnes(TImp.Commande, ChampDImportation.DateCde, ChampDImportation.Magasin, ChampDImportation.Gencod,
				ChampDImportation.Qte, ChampDImportation.PA, ChampDImportation.PV, ChampDImportation.DateLivPre, ChampDImportation.EnteteCde);
			Options[TImp.Commande][OptionImportion.NormeEDI].Donnee = NormeEDI.Eancom_D96A;
			Options[TImp.Commande][OptionImportion.TypeDate].Donnee = TDate.YYYYMMDD;
			Fournisseur(Options);
			Article();
			File.WriteAllText(Path.Combine(_Service.Dossier, "orders.edi"), "UNB+UNOC:3+3012345000010:14+3098765000019:14+240315:1200+INT001'" +
				"UNH+MSG001+ORDERS:D:96A:UN:EAN008'BGM+220+CDE001+9'DTM+137:20240315:102'DTM+2:20240320:102'RFF+ON:CDE?+001'" +
				"NAD+DP+MAG-01::9'LIN+1++3000000000017:EN'QTY+21:4'PRI+AAA:5.50::NTP'PRI+AAA:12.90::SRP'UNS+S'UNT+12+MSG001'UNZ+1+INT001'");

			RepMessage Answer = Importer(Taches(Dossier(), "*.edi", TImp.Commande));

			Assert.True("cde+001" == Convert.ToString(_Service.Sql("SELECT tag FROM entcde")), Answer.StrErr + Journal());
		}
	}
}
