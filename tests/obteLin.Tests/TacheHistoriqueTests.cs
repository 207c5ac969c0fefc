/*
 * Checks that the daily history task rebuilds per-day stock and sales rows for a category and
 * brand from today's stock. The test seeds one article with stock 8 and one sale of 2 at 25
 * yesterday. It runs the task twice with the same arguments and compares the rows after each run.
 */
using System;
using RepMetier.Tests;
using Xunit;

namespace obteLin.Tests
{
	public class TacheHistoriqueTests
	{
		/// <summary>
		/// Daily collection: working back from today's stock (8), yesterday's sale of 2 gives
		/// yesterday's row 10 in stock, and the day before keeps 10; the run date is stored, and a
		/// second run rewrites the same rows.
		/// </summary>
		[Fact]
		public void LesStocksSontReconstituesJourParJourDepuisLeStockActuel()
		{
			using (BaseCron Base = new BaseCron("obtelin", typeof(PlugInfos).Assembly))
			{
				Base.Sql(@"
INSERT INTO sous_famille (no_sous_famille) VALUES (15);
INSERT INTO marque (no_marque) VALUES (16);
INSERT INTO modele (no_modele, code_modele, no_categorie1, no_categorie2, no_categorie3, no_categorie4, no_sous_famille, no_marque) VALUES (1, 'MOD1', 11, 12, 13, 14, 15, 16);
INSERT INTO critmod (no_critmod, no_modele, no_saison, no_collection) VALUES (2, 1, 1, 1);
INSERT INTO article (no_article, no_critmod, no_magasin, std, pamp) VALUES (3, 2, 1, 8, 10);
INSERT INTO prix_tarification (no_prix_tarification, no_article, no_tarification, pv) VALUES (4, 3, 16384, 25);
INSERT INTO magasin (no_magasin) VALUES (1);
INSERT INTO entvte (no_entvte, no_magasin, date_vte, lastmodif) VALUES (5, 1, current_date - 1, now());
INSERT INTO ligvte (no_ligvte, no_entvte) VALUES (6, 5);
INSERT INTO detvte (no_detvte, no_ligvte, no_critmod, no_article, date_vte, qt_vte, pv, pvt, remise, pamp, statutvte, maj) VALUES (7, 6, 2, 3, current_date - 1, 2, 25, 50, 0, 10, 0, 2);");

				// Lists the rows newest first as stock/sold/value, with the value cast to int;
				// yesterday's 10/2/50 is 8 + 2 in stock, 2 sold, 2 × 25.
				string Historique = @"SELECT string_agg(qt_st || '/' || qt_vte || '/' || v_pv_r::int, ' ' ORDER BY date DESC) FROM historique
					WHERE quarantaine = 0 AND no_magasin = 1 AND no_categorie1 = 11 AND no_marque = 16 AND no_modele IS NULL";
				string Args = new CronArgsHistorique { TypeDeRecolte = TypeDeRecolte.Jour }.ToXml();

				string Message = Base.RunTask("piu-Historique|obteLin.TacheHistorique", Args);
				// An empty message means the run succeeded; otherwise the assertion shows the
				// message.
				Assert.True(Message == "", Message);
				Assert.Equal("8/0/0 10/2/50 10/0/0", Base.Sql(Historique));
				// The filtered query returned three rows and the whole table holds three, so the
				// run wrote no other rows.
				Assert.Equal(3L, Base.Sql("SELECT count(*) FROM historique"));

				// A second run recomputes the same days onto the same rows.
				Message = Base.RunTask("piu-Historique|obteLin.TacheHistorique", Args);
				Assert.True(Message == "", Message);
				Assert.Equal("8/0/0 10/2/50 10/0/0", Base.Sql(Historique));
				// The count is still 3, so the second run updates the existing rows instead of
				// adding new ones.
				Assert.Equal(3L, Base.Sql("SELECT count(*) FROM historique"));
				Assert.Equal(DateTime.Today, Convert.ToDateTime(Base.Sql("SELECT params_value FROM params_base WHERE params_key = 'histodate'")));
			}
		}
	}
}
