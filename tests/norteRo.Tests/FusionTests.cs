using System;
using norteRo.Metier;
using RepGestionBase;
using TemplateObjet;
using Xunit;

namespace norteRo.Tests
{
	/// <summary>
	/// FusionClient3: the instructions that merge one customer into another, sent to the service
	/// as 078 does (ContexteReplicateur.SendToReplicateur of FusionUnClient).
	/// </summary>
	[Collection("serveur")]
	public class FusionTests : IDisposable
	{
		readonly ServiceStock _Service = new ServiceStock(true);

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// Customer 1 (kept) and customer 2, each alone in a family with an address; a card of
		/// the same type each; mailing 5 for both, 6 for customer 2 only; one purchase of 2.
		/// </summary>
		void DeuxClients(string MotDePasse2)
		{
			_Service.Sql("INSERT INTO adresses (no_adresses, adresse1, adresse2, adresse3, code_postal, ville, tel1, fax) VALUES (1, '', '', '', '', '', '', ''), (2, '1 rue Neuve', '', '', '69001', 'Lyon', '', '')");
			_Service.Sql("INSERT INTO familleclient (no_familleclient, no_adresses, date_create, totalavoir, totalcredit, totalarrhes, totalacompte, totalboncad, totalchcad) VALUES " +
				"(1, 1, '2020-01-01', 0, 0, 0, 0, 0, 0), (2, 2, '2019-01-01', 4, 0, 0, 0, 0, 0)");
			_Service.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, tel1, mail, motdepasse, totalavoir) VALUES " +
				"(1, 1, 'Martin', '', 'a@ici.test', '', 10), (2, 2, 'Martin', '0102030405', 'b@ici.test', '" + MotDePasse2 + "', 5)");
			_Service.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, n_article, vente, n_passage, montant_cadeaux, total_vente, total_article, total_passage, n_point, date_passage, date_emit, date_validite) VALUES " +
				"(1, 1, 1, 1, 10, 2, 0, 10, 1, 2, 5, '2024-01-01', '2020-01-01', '2025-01-01'), (2, 2, 1, 2, 20, 3, 0, 20, 2, 3, 7, '2024-02-01', '2019-01-01', '2024-06-01')");
			_Service.Sql("INSERT INTO climailing (no_climailing, no_membre, no_entmail) VALUES (1, 1, 5), (2, 2, 5), (3, 2, 6)");
			_Service.Sql("INSERT INTO achats (no_achats, no_membre) VALUES (1, 2)");
		}

		void Fusion()
		{
			System.Data.IDbConnection Connexion = _Service.Serveur.Daemon.SqlPool.GetConnection(new ProgressTraitment());
			try
			{
				ContexteReplicateur Contexte = new ContexteReplicateur(new ProgressTraitment(), _Service.Serveur.Daemon.CreateEnvironment(), Connexion);
				Contexte.SendToReplicateur(new FusionClient3().FusionUnClient(Contexte, 1, 2), RepCommon.Constantes.RepPriorities.Low, null);
			}
			finally
			{
				_Service.Serveur.Daemon.SqlPool.Delock(Connexion);
			}
		}

		[Fact]
		public void LeClientEstFusionneDansLAutre()
		{
			DeuxClients("");

			Fusion();

			Assert.Equal("0", Convert.ToString(_Service.Sql("SELECT COUNT(*) FROM membre WHERE no_membre = 2")));
			Assert.Equal("0102030405 a@ici.test 15", Convert.ToString(_Service.Sql("SELECT tel1 || ' ' || mail || ' ' || totalavoir::int FROM membre WHERE no_membre = 1")));
			Assert.Equal("1", Convert.ToString(_Service.Sql("SELECT no_membre FROM achats")));
			// One card of each type: the duplicate's counters are added to the kept card.
			Assert.Equal("1:5", Convert.ToString(_Service.Sql("SELECT string_agg(no_carte || ':' || n_passage, ',') FROM carte")));
			Assert.Equal("5,6", Convert.ToString(_Service.Sql("SELECT string_agg(no_entmail::text, ',' ORDER BY no_entmail) FROM climailing WHERE no_membre = 1")));
			Assert.Equal("0", Convert.ToString(_Service.Sql("SELECT COUNT(*) FROM climailing WHERE no_membre = 2")));
			// The family and address of the duplicate are folded into the kept ones.
			Assert.Equal("1", Convert.ToString(_Service.Sql("SELECT COUNT(*) FROM familleclient")));
			Assert.Equal("1 rue Neuve Lyon", Convert.ToString(_Service.Sql("SELECT adresse1 || ' ' || ville FROM adresses")));
			Assert.Equal("1", Convert.ToString(_Service.Sql("SELECT rno_interne FROM mappage WHERE nomtable = 'membre' AND vno_interne = '2'")));
		}

		/// <summary>
		/// A customer with a password (a web account) is kept in quarantine, its mail changed, and
		/// its family and address are kept.
		/// </summary>
		[Fact]
		public void UnClientAvecMotDePasseEstMisEnQuarantaine()
		{
			DeuxClients("secret");

			Fusion();

			Assert.Equal("1 2@xxx.x", Convert.ToString(_Service.Sql("SELECT quarantaine || ' ' || mail FROM membre WHERE no_membre = 2")));
			Assert.Equal("2", Convert.ToString(_Service.Sql("SELECT COUNT(*) FROM familleclient")));
			Assert.Equal("1", Convert.ToString(_Service.Sql("SELECT quarantaine FROM adresses WHERE no_adresses = 2")));
		}
	}
}
