/*
 * Drives the SQL query window. One test opens it from its plug-in, runs a SELECT, saves the query
 * to a file, checks the file's signature, then clears the window and reloads and reruns the query
 * from that file. The other test opens the window directly and types statements it must refuse. It
 * then checks the store table still has its two rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Distribution;
using Listes;
using ManagedReports;
using MelnoBex;
using PlugIns;
using Xunit;

namespace MReportDesigner.Tests
{
	/// <summary>
	/// Menu "Analyses|Database query": QueryLauncher runs a SELECT typed by the user into its
	/// list, saves it as a signed *.sql.xml file and runs it again from that file.
	/// </summary>
	public class RequeteTests : IDisposable
	{
		readonly PosteAnalyses _Poste = new PosteAnalyses();
		/// <summary>
		/// Each test run gets its own folder, which Dispose deletes with the saved query file.
		/// </summary>
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "mreport-sql-" + Guid.NewGuid().ToString("N"));

		public RequeteTests()
		{
			Directory.CreateDirectory(_Dir);
		}

		public void Dispose()
		{
			_Poste.Dispose();
			try { Directory.Delete(_Dir, true); } catch { }
		}

		/// <summary>
		/// Returns the text of the first cell of each result row, in list order.
		/// </summary>
		static string[] Lignes(ListeAvecBouton Liste)
		{
			return Liste.Items.Cast<BListViewItem>().Select(i => Convert.ToString(i.data[0].donnee)).ToArray();
		}

		[Fact]
		public void LaRequeteSExecuteSEnregistreEtSeRelit()
		{
			// The window opens through the plug-in manager, as the menu would open it, using the
			// licence with the SQL option that PosteAnalyses sets up.
			PluginManager.DefaultManager.GetPluginEntry(typeof(QueryLauncher)).Launch();
			QueryLauncher Fenetre = null;
			Assert.True(PosteAnalyses.Attendre(() => (Fenetre = Application.OpenForms.OfType<QueryLauncher>().FirstOrDefault(f => f.Visible)) != null), "pas de fenêtre " + PosteAnalyses.Journal);
			VTextBox Requete = PosteAnalyses.Champ<VTextBox>(Fenetre, "vTextBoxQuery");
			ListeAvecBouton Resultat = PosteAnalyses.Champ<ListeAvecBouton>(Fenetre, "bListViewResult");
			Assert.True(Requete.Enabled);

			Requete.Text = "SELECT nom FROM magasin ORDER BY nom";
			PosteAnalyses.Champ<Button>(Fenetre, "vButtonExecute").PerformClick();
			Assert.True(PosteAnalyses.Attendre(() => Resultat.Items.Count == 2), "pas de résultat " + PosteAnalyses.Journal);
			// ORDER BY nom gives the two stores from PosteAnalyses in the order NORD, SUD.
			Assert.Equal(new[] { "NORD", "SUD" }, Lignes(Resultat));
			Assert.Equal("Nom", Resultat.Columns[0].Text);

			string Fichier = Path.Combine(_Dir, "magasins.sql.xml");
			Button Enregistrer = PosteAnalyses.Champ<Button>(Fenetre, "vButtonSave");
			Assert.True(Enregistrer.Enabled);
			PosteAnalyses.AvecDialogue(Fichier, () => Enregistrer.PerformClick());
			// Reading the file back checks that it carries a valid signature and the exact query
			// typed.
			DistributionFile<QueryExportFormat> Lu = DistributionFile<QueryExportFormat>.ImportFromStdAuthArchiveXml(Fichier);
			Assert.True(Lu.IsAuthentified);
			Assert.Equal("SELECT nom FROM magasin ORDER BY nom", Lu.Data.Query);

			// The result list is also emptied by hand, so the two rows counted below can only come
			// from running the reloaded query.
			PosteAnalyses.Champ<Button>(Fenetre, "vButtonErase").PerformClick();
			Resultat.Items = new BListViewItemCollection();
			PosteAnalyses.AvecDialogue(Fichier, () => PosteAnalyses.Champ<Button>(Fenetre, "vButtonFromFile").PerformClick());
			// The query read from the file comes back with a trailing space.
			Assert.Equal("SELECT nom FROM magasin ORDER BY nom ", Requete.Text);
			Assert.True(PosteAnalyses.Attendre(() => Resultat.Items.Count == 2), "pas de résultat relu " + PosteAnalyses.Journal);
		}
		/// <summary>
		/// Only SELECT queries run, one at a time: another statement, alone or after a SELECT, is
		/// refused with the window's message and nothing reaches the database.
		/// </summary>
		[Fact]
		public void UneRequeteQuiNEstPasUnSelectEstRefusee()
		{
			// Opened directly rather than through the plug-in, since no dialog or licence path is
			// needed here.
			QueryLauncher Fenetre = new QueryLauncher();
			Fenetre.Show();
			PosteAnalyses.Champ<VTextBox>(Fenetre, "vTextBoxQuery").Text = "DELETE FROM magasin";
			PosteAnalyses.Champ<Button>(Fenetre, "vButtonExecute").PerformClick();

			Assert.Equal("Requête SQL invalide : uniquement requête de type SELECT !", PosteAnalyses.Champ<VTextBox>(Fenetre, "vTextBoxErr").Text);
			// After a refusal the result panel stays collapsed.
			Assert.True(PosteAnalyses.Champ<VSplitContainer>(Fenetre, "vSplitContainerResult").Panel1Collapsed);

			PosteAnalyses.Champ<VTextBox>(Fenetre, "vTextBoxQuery").Text = "SELECT nom FROM magasin; DELETE FROM magasin";
			PosteAnalyses.Champ<Button>(Fenetre, "vButtonExecute").PerformClick();

			Assert.Equal("Requête SQL invalide : une seule requête à la fois !", PosteAnalyses.Champ<VTextBox>(Fenetre, "vTextBoxErr").Text);
			// Messages are pumped for 300 ms, so any work the click may have started runs before
			// the table is counted.
			PosteAnalyses.Attendre(() => false, 300);
			Assert.Equal(2L, Convert.ToInt64(_Poste.Sql("SELECT count(*) FROM magasin")));
		}
	}
}
