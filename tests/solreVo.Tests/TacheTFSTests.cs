using RepMetier.Tests;
using Xunit;

namespace solreVo.Tests
{
	public class TacheTFSTests
	{
		/// <summary>
		/// Vouchers issued more than MoisBon months ago are put in quarantine, newer ones stay, and
		/// the result log names the vouchers that were marked.
		/// </summary>
		[Fact]
		public void LesBonsTropAnciensSontMisEnQuarantaineEtJournalises()
		{
			using (BaseCron Base = new BaseCron("solrevo", typeof(PlugInfos).Assembly))
			{
				Base.Sql(@"
INSERT INTO code (no_code, code) VALUES (1, 'B-ANCIEN'), (2, 'B-RECENT');
INSERT INTO bon (no_bon, no_code, date_emis) VALUES (3, 1, current_date - 730), (4, 2, current_date - 30);");

				string Message = Base.RunTask("CleanBase|solreVo.TacheTFS", new CronArgsTFS { TraitementBon = true, MoisBon = 12 }.ToXml());

				Assert.True(Message == "", Message);
				Assert.Equal("3:1 4:0", Base.Sql("SELECT string_agg(no_bon || ':' || quarantaine, ' ' ORDER BY no_bon) FROM bon"));
				Assert.Equal(true, Base.Sql(@"SELECT EXISTS (SELECT 1 FROM detlog AS d JOIN logapplicatif AS l ON (l.no_logapplicatif = d.no_logapplicatif)
					WHERE l.titre = 'Résultat de traitement' AND d.message = 'Les bons suivants ont été marqués pour suppression : B-ANCIEN.')"));
			}
		}

		/// <summary>
		/// Codes fed collection after collection are logged under their own collection's header
		/// only.
		/// </summary>
		[Fact]
		public void LesCodesSontJournalisesSousLeurSeuleCollection()
		{
			RepGestionBase.Utilitaire.LogWriter Journal = new RepGestionBase.Utilitaire.LogWriter();
			PlagesParCollection Plages = new PlagesParCollection(Journal, "Collection {0} : ");
			Plages.AddCode("1", 1);
			Plages.AddCode("2", 2);
			Plages.Finish();
			RepCommon.Utilitaires.PlagesText Seul = new RepCommon.Utilitaires.PlagesText();
			Seul.AddCode(2);

			Assert.Equal(2, Journal.LigneWriters.Count);
			Assert.Equal("Collection 2 : " + Seul.Plage, Journal.LigneWriters[1].Donnees);
		}

		/// <summary>
		/// A season is cleaned only when the next one started at least a year ago: otherwise the task
		/// fails before anything is put in quarantine.
		/// </summary>
		[Fact]
		public void UneSaisonTropRecenteNEstPasNettoyee()
		{
			using (BaseCron Base = new BaseCron("solrevo", typeof(PlugInfos).Assembly))
			{
				Base.Sql(@"
INSERT INTO collection (no_collection, date_debut) VALUES (1, current_date - 500), (2, current_date - 300);
INSERT INTO code (no_code, code) VALUES (1, 'B-ANCIEN');
INSERT INTO bon (no_bon, no_code, date_emis) VALUES (3, 1, current_date - 730);");
				CronArgsTFS Args = new CronArgsTFS { TraitementArticle = true, TraitementBon = true, MoisBon = 12 };
				Args.ListeDesCollection.Add("1");

				Assert.Contains("Erreur 0x0100008A", Base.RunTask("CleanBase|solreVo.TacheTFS", Args.ToXml()));
				Assert.Equal(0, Base.Sql("SELECT quarantaine FROM bon WHERE no_bon = 3"));
			}
		}
	}
}
