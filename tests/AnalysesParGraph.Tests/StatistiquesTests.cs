using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AnalysesParGraph.CA;
using AnalysesParGraph.Frequentation;
using ExtractionWindow;
using MelnoBex;
using Xunit;

namespace AnalysesParGraph.Tests
{
	public class StatistiquesTests : IDisposable
	{
		readonly Poste _P = new Poste();

		public void Dispose()
		{
			_P.Dispose();
		}

		static string Jour(DateTime Date)
		{
			return DateTimeFormatInfo.CurrentInfo.GetDayName(Date.DayOfWeek);
		}

		static string Mois(DateTime Date)
		{
			return new DateTime(2000, Date.Month, 1).ToString("MMM");
		}

		/// <summary>
		/// The client's scan of its folder loads the plug-in: its entry Analyses|Statistiques par
		/// graphiques stands in the main window's menu, hidden before the login (no licence) and
		/// shown behind the login for the profile with the right of the statistics. Its click
		/// opens the window with the nine charts, the first (revenue in real time) computed: today's
		/// net revenue of each store, "code-name".
		/// </summary>
		[Fact]
		public void LeMenuOuvreLesStatistiquesSurLeCADuJourParMagasin()
		{
			VBaseMenuItem Item = _P.Item(typeof(StatsWindow));
			Assert.Equal("&Statistiques par graphiques", Item.Text);
			Assert.Equal("&Analyses", ((MenuItem)Item.Parent).Text);
			Assert.False(Item.Visible);

			StatsWindow Fenetre = _P.Ouvrir();
			Assert.True(Item.Visible);
			Listes.BListView Liste = Poste.Champ<Listes.BListView>(Fenetre, "bListView1");
			Assert.Equal(new[] { "C.A. en temps réel", "C.A. horaire moyen", "C.A. quotidien moyen", "C.A. mensuel moyen", "C.A. annuel moyen",
				"Fréquentation horaire moyenne", "Fréquentation quotidienne moyenne", "Fréquentation mensuelle moyenne", "Fréquentation annuelle moyenne" },
				Enumerable.Range(0, Liste.Items.Count).Select(i => (string)Liste.Items[i].data[0].donnee).ToArray());
			Assert.Equal("1-NORD=190;2-SUD=40", Poste.Serie(Fenetre, typeof(CATempsReel), null));
			Assert.Equal("C.A. en temps réel", Poste.Champ<VLabel>(Fenetre, "vLabelTitre").Text);
		}

		/// <summary>
		/// The mean revenue charts, each picked in the window's list: per hour of today's sales
		/// (detail time), per weekday of this week number in every year (over the days sold), per
		/// month of this year, per year (all sales but the quarantined one).
		/// </summary>
		[Fact]
		public void LesCAMoyensParHeureJourMoisEtAnnee()
		{
			StatsWindow Fenetre = _P.Ouvrir();
			Assert.Equal("10 h=130;15 h=100", Poste.Choisir(Fenetre, 1, typeof(CAHoraire)));
			// T: 90 + 50 + 30 + 20 + 40, S: 70, over two days.
			Assert.Equal(Jour(_P.T) + "=150", Poste.Choisir(Fenetre, 2, typeof(CAHebdo)));
			Assert.Equal(Mois(_P.T) + "=230", Poste.Choisir(Fenetre, 3, typeof(CAMensuel)));
			Assert.Equal(string.Join(";", new[] { Tuple.Create(_P.T.Year, 230), Tuple.Create(_P.S.Year, 70), Tuple.Create(_P.O.Year, 260) }
				.GroupBy(a => a.Item1).OrderBy(g => g.Key).Select(g => g.Key + "=" + g.Sum(a => a.Item2))),
				Poste.Choisir(Fenetre, 4, typeof(CAAnnuel)));
		}

		/// <summary>
		/// The mean traffic charts (sale lines counted once per detail): per hour of today, per
		/// weekday of this week number (over the days sold), per month of this year, per year
		/// (the quarantined sale left out).
		/// </summary>
		[Fact]
		public void LesFrequentationsMoyennesParHeureJourMoisEtAnnee()
		{
			StatsWindow Fenetre = _P.Ouvrir();
			Assert.Equal("10 h=2;15 h=3", Poste.Choisir(Fenetre, 5, typeof(FrequentationHoraire)));
			Assert.Equal(Jour(_P.T) + "=3", Poste.Choisir(Fenetre, 6, typeof(FrequentationHebdo)));
			Assert.Equal(Mois(_P.T) + "=5", Poste.Choisir(Fenetre, 7, typeof(FrequentationMensuel)));
			Assert.Equal(string.Join(";", new[] { Tuple.Create(_P.T.Year, 5), Tuple.Create(_P.S.Year, 1), Tuple.Create(_P.O.Year, 2) }
				.GroupBy(a => a.Item1).OrderBy(g => g.Key).Select(g => g.Key + "=" + g.Sum(a => a.Item2))),
				Poste.Choisir(Fenetre, 8, typeof(FrequentationAnnuel)));
		}

		/// <summary>
		/// The chart's Filtres button opens the filter menu of its query; unticking the store NORD
		/// computes the chart again under the user's filter, which stands in place of the default
		/// period: every sale of SUD but the quarantined one.
		/// </summary>
		[Fact]
		public void LeFiltreChoisiRecalculeLeGraphique()
		{
			StatsWindow Fenetre = _P.Ouvrir();
			string Avant = Poste.Serie(Fenetre, typeof(CATempsReel), null);
			CATempsReel Stat = Poste.Champ<VPanel>(Fenetre, "vPanelObjStat").Controls.OfType<CATempsReel>().Single();
			FilterContextMenu Menu = Poste.Champ<FilterContextMenu>(Stat, "filterContextMenu1");
			string[] Entrees = null;
			new Thread(() =>
			{
				Thread.Sleep(500);
				_P.Principale.BeginInvoke(new MethodInvoker(() =>
				{
					MenuItem Magasins = Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Magasins");
					Entrees = Magasins.MenuItems.Cast<MenuItem>().Select(m => (m.Checked ? "x " : "  ") + m.Text).ToArray();
					Magasins.MenuItems.Cast<MenuItem>().Single(m => m.Text == "NORD").PerformClick();
					object Tracker = typeof(Menu).GetField("tracker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Menu);
					Tracker.GetType().GetMethod("Deactivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tracker, null);
				}));
			}).Start();
			Poste.Champ<VButton>(Stat, "vButtonFiltres").PerformClick();

			Assert.Equal(new[] { "x NORD", "x SUD" }, Entrees);
			Assert.Equal("2-SUD=100", Poste.Serie(Fenetre, typeof(CATempsReel), Avant));
		}
	}
}
