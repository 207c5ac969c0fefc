using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Listes;
using VReport.Graphs;
using VReport.Graphs.TypeDonnees;
using Xunit;

namespace GraphStat.Tests
{
	public class StatistiqueTests
	{
		/// <summary>
		/// A Statistique filled between BeginGraph and EndGraph, as its callers do (029, 031, 054,
		/// 081, 093): its graph draws the series in the user's graph colours, and the list under
		/// it (BrowseStat) has the columns Légendes, Total and one per legend, and one row per
		/// series: the first line of its name, its total, its values (a zero left blank).
		/// </summary>
		[Fact]
		public void LaStatistiqueDessineSesSeriesEtLesListe()
		{
			using (Form Fenetre = new Form())
			{
				Fenetre.Size = new Size(500, 400);
				Statistique Stat = new Statistique();
				Stat.Dock = DockStyle.Fill;
				Fenetre.Controls.Add(Stat);
				Fenetre.Show();

				Serie Objectif = new Serie("Objectif\nN", "#0.00", TypeGraphSerie.Histogramme);
				Objectif.Add("janv.", 100m);
				Objectif.Add("févr.", 0m);
				Serie Realise = new Serie("Réalisé", "#0.00", TypeGraphSerie.Ligne);
				Realise.Add("févr.", 80.5m);
				Stat.BeginGraph();
				try
				{
					Stat.Stat.Clear();
					Stat.Stat.Add("C.A", Objectif);
					Stat.Stat.Add("C.A", Realise);
				}
				finally
				{
					Stat.EndGraph();
				}

				BListView Liste = Stat.Controls.OfType<BListView>().Single();
				Assert.Equal(new[] { "Légendes", "Total", "janv.", "févr." }, Liste.Columns.Cast<BColumnHeader>().Select(c => c.Text).ToArray());
				Assert.Equal(2, Liste.Items.Count);
				// The texts the list draws in its cells.
				Assert.Equal(new[] { "Objectif", "100.00", "100.00", "" }, Enumerable.Range(0, 4).Select(i => Liste.Items[0].data[i].formatText(Liste.Columns[i])).ToArray());
				Assert.Equal(new[] { "Réalisé", "80.50", "", "80.50" }, Enumerable.Range(0, 4).Select(i => Liste.Items[1].data[i].formatText(Liste.Columns[i])).ToArray());

				Graph Graphique = Stat.Controls.OfType<Graph>().Single();
				using (Bitmap Image = new Bitmap(Graphique.Width, Graphique.Height))
				{
					Graphique.DrawToBitmap(Image, new Rectangle(Point.Empty, Image.Size));
					Color Couleur = Parametre.CurrentUser.Params.Graphs.Colors0;
					bool Trouve = false;
					for (int x = 0; x < Image.Width && !Trouve; x++)
						for (int y = 0; y < Image.Height && !Trouve; y++)
							Trouve = Image.GetPixel(x, y).ToArgb() == Couleur.ToArgb();
					Assert.True(Trouve, "the first series is not drawn in the user's first graph colour");
				}
			}
		}
	}
}
