using System;
using System.IO;
using System.Linq;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepDaemon.Queries;
using RepGestionBase.Tests;
using RepGestionBase.Utilitaires;
using TemplateObjet;
using sydaZo.Importation;
using sydaZo.Importation.Requests;

namespace sydaZo.Tests
{
	/// <summary>
	/// The server as it runs the web-site link: a database of its own (tests/RepGestionBase.Tests
	/// BaseServeur), a licence with the web-site option signed in memory (TestKeys), the plug-ins
	/// of sydaZo.dll found by the server's scan, a logged-in session, and a web site with its shop,
	/// customer, address, carrier and one product.
	/// </summary>
	public class ServeurSite : IDisposable
	{
		public readonly BaseServeur Base = new BaseServeur();
		public readonly RepServicesFarm Farm;
		public readonly RepDaemon.RepDaemon Daemon;
		public readonly RepSession Session;
		public readonly BoitePop3 Boite = new BoitePop3();
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();

		public ServeurSite() : this("OptionSiteInternet", "1") { }

		/// <summary>Options of the licence, as pairs of name and value.</summary>
		public ServeurSite(params string[] Options)
		{
			File.WriteAllText(Path.Combine(Base.Configs.RepServices[0].LicencePath, "licence.xml"), Licence(Options));
			Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			Base.Sql("INSERT INTO pays (no_pays, pays, province, codeiso) VALUES (1, 'France', '', 'FR')");
			Base.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int, flag) VALUES (1, 'Euro', '€', 'EUR', 0)");
			Base.Sql("INSERT INTO societe (no_societe, nom, no_pays, date_exercice) VALUES (1, 'MODE SA', 1, '2024-01-01 00:00:00')");
			Base.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays, jourouverture) VALUES (10, 1, 1, 1, 'BOUTIQUE WEB', 'lyon', 1, 127)");
			Base.Sql("INSERT INTO profil (no_profil, utilisateur, no_magasin) VALUES ('7', 'preparateur', '10')");
			Base.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (5, 1, 'web', 'site', 10)");
			Base.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (3, 'Fidélité web', '')");
			Base.Sql("INSERT INTO si_site (no_si_site, libelle, title, flags, no_vendeur, caisse, no_magasin, no_profil, no_typecarte) VALUES (1, 'boutique', 'La boutique', 0, 5, 1, 10, '7', 3)");
			Base.Sql("INSERT INTO si_transporteur (no_si_transporteur, nom, no_si_site, type_transporteur) VALUES (40, 'Colis', 1, 0)");
			Base.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (100, 10, 200)");
			Base.Sql("INSERT INTO membre (no_membre, no_familleclient, ident, nom, prenom, chef, mail, motdepasse) VALUES (100, 100, 'mme', 'durand', 'marie', true, 'marie@exemple.fr', 'x')");
			Base.Sql("INSERT INTO adresses (no_adresses, no_membre, libelle, adresse1, adresse2, adresse3, code_postal, ville, no_pays, tel1, fax, typeadresse) VALUES (200, 100, 'maison', '3 rue des Lilas', '', '', '69001', 'lyon', 1, '04 72 00 00 00', '', 0)");
			Base.Sql("INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (1, 1, 1, 'TVA', 1)");
			Base.Sql("INSERT INTO tauxtaxe (no_tauxtaxe, no_taxe, date, taux) VALUES (1, 1, '2020-01-01', 0.2)");
			Base.Sql("INSERT INTO modele (no_modele, no_groupe_taxe, code_modele, libelle) VALUES (300, 1, 'R300', 'robe')");
			Base.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (301, 300, 'rouge')");
			Base.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (302, 'M', 1)");

			// The server as the console starts it: the farm scans the plug-ins of its folder (where
			// sydaZo.dll stands) and prepares the service of the configuration.
			Farm = new RepServicesFarm(Base.ConfFile, RensarenLogs.logs);
			Farm.Prepare();
			Daemon = Farm.First();
			Session = new RepSession(Daemon);
			Session.Login("1", Daemon.CreateEnvironment(), Daemon.SqlPool.GetConnection(new ProgressTraitment()));
			// The task of the plug-in, as the crontab keeps it: its mailbox in the arguments.
			ImportSOAPInternetSiteCronArgs Args = new ImportSOAPInternetSiteCronArgs();
			Args.ServerURL = NetworkLayer.Utilitaires.VNWURL.FromString("pop3://site:secret@127.0.0.1:" + Boite.Port);
			Base.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, lastexecution) VALUES (9, '1', 'Commandes internet', 'ImportSOAPInternetSite|sydaZo.Importation.ImportSOAPInternetSite', '" + Args.ToXml().Replace("'", "''") + "', '2026-01-01 00:00:00')");
		}

		/// <summary>A licence signed with the key of TestKeys, as TestKeys.Licence makes it, with these options.</summary>
		static string Licence(string[] Options)
		{
			JaldaNex.JaldaNex l = new JaldaNex.JaldaNex();
			l[JaldaNex.JaldaNexOptions.Serial] = "T-1";
			l[JaldaNex.JaldaNexOptions.Name] = "Magasin test";
			l[JaldaNex.JaldaNexOptions.NbMagasins] = "1";
			l[JaldaNex.JaldaNexOptions.NbCaisses] = "2";
			l[JaldaNex.JaldaNexOptions.NbPosteGestions] = "1";
			l[JaldaNex.JaldaNexOptions.NbShowRooms] = "0";
			l[JaldaNex.JaldaNexOptions.NbConsoles] = "0";
			l[JaldaNex.JaldaNexOptions.NbPosteConsultations] = "0";
			l[JaldaNex.JaldaNexOptions.NbNegoces] = "0";
			for (int i = 0; i + 1 < Options.Length; i += 2)
				l[(JaldaNex.JaldaNexOptions)Enum.Parse(typeof(JaldaNex.JaldaNexOptions), Options[i])] = Options[i + 1];
			return l.GenerateLicence(null);
		}

		public RepMessage Envoi(IVNWQuery Query, string Cmd, string Data)
		{
			VNWPacket Answer = Query.ExecuteQuery(null, VNWPacket.BuildQuery(Cmd, Data), new object[] { Session });
			return new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
		}

		/// <summary>Puts the requests in the mailbox as one mail, then runs the task as LAUNCHCRON does.</summary>
		public string Importe(params SOAPRequest[] Requetes)
		{
			Boite.Depose("Site boutique", new SOAPMsg { Requests = Requetes }.ToXml());
			RepMessage Answer = Envoi(new LaunchCronQuery(), "LAUNCHCRON", "9");
			if (Answer.AnswerCode != RepProtocol.OK)
				throw new Exception(Answer.AnswerCode + " " + Answer.StrErr);
			return Answer.StrErr;
		}

		public object Sql(string Query)
		{
			return Base.Sql(Query);
		}

		public void Dispose()
		{
			Session.Close();
			Daemon.SqlPool.CloseConnections();
			Boite.Dispose();
			_Keys.Dispose();
			Base.Dispose();
		}
	}
}
