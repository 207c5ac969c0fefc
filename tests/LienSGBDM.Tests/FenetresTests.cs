using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM.UIs;
using MelnoBex;
using ObnoTor;
using RepGestionSQL;
using Xunit;

namespace LienSGBDM.Tests
{
	/// <summary>
	/// The profiles searched by their name or e-mail, as 065's AnnuaireCtrl searches its contacts.
	/// Mono's WebBrowser has no engine and keeps no DocumentText: the page built so far is kept
	/// after each answer is formatted.
	/// </summary>
	public class RechercheProfils : SqlSearcher
	{
		public string Page = "";

		protected override void FormatAnswer(System.Text.StringBuilder HTMLOut, System.Collections.Generic.Dictionary<string, bool> SearchedWords, System.Data.IDataReader Result)
		{
			base.FormatAnswer(HTMLOut, SearchedWords, Result);
			Page = HTMLOut.ToString();
		}

		protected override SQLSelectQuery[] GetSqlQueries()
		{
			SQLSelectQuery Query = new SQLSelectQuery(0);
			Query.AddSelectField("p.utilisateur");
			Query.AddSelectField("p.email");
			Query.FromClause = "profil AS p";
			return new SQLSelectQuery[] { Query };
		}

		protected override string[] GetSqlSearchFields(SQLSelectQuery Query)
		{
			return new string[] { "p.utilisateur", "p.email" };
		}
	}

	/// <summary>
	/// The windows and controls of src/UIs, logged in to the test's server: the schema controls
	/// take their limits from the columns of ListeConnexions' schema, SqlSearcher searches the
	/// database, SendMailWindow gives back an address and a subject.
	/// </summary>
	public class FenetresTests : IDisposable
	{
		readonly ServeurDeTest _Serveur = new ServeurDeTest();
		readonly Form _Main = new Form();

		public FenetresTests()
		{
			_Main.Show();
			WindowsManager.Manager.SetMainWindow(_Main);
			_Serveur.Connexion();
		}

		public void Dispose()
		{
			foreach (Form f in WindowsManager.Manager.ToArray())
				((VForm)f).Kill();
			_Main.Close();
			Attendre(() => false, 50);
			_Serveur.Dispose();
		}

		static bool Attendre(Func<bool> Fait, int Ms)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Fait())
			{
				if (DateTime.Now > Fin)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		static FileSchema Profil()
		{
			FileSchema Schema = new FileSchema();
			Schema.Table = "profil";
			return Schema;
		}

		/// <summary>
		/// SchemaTextBox limits the text to the column's length and formats it; an unknown column
		/// is refused.
		/// </summary>
		[Fact]
		public void SchemaTextBoxSuitLaLongueurDeLaColonne()
		{
			SchemaTextBox Saisie = new SchemaTextBox();
			Saisie.FileSchema = Profil();
			Saisie.Champs = "utilisateur";
			Assert.Equal(255, Saisie.MaxLength);
			Saisie.Text = "DUPONT " + new string('x', 260);
			Assert.Equal(255, Saisie.Text.Length);
			Assert.StartsWith("Dupont x", Saisie.Text);
			Assert.Throws<logger.UEG_Exception>(() => Saisie.Champs = "inconnu");
		}

		/// <summary>
		/// SchemaNumericUpDown takes an integer column's bounds, negative ones when asked.
		/// </summary>
		[Fact]
		public void SchemaNumericUpDownSuitLeTypeDeLaColonne()
		{
			SchemaNumericUpDown Nombre = new SchemaNumericUpDown();
			Nombre.FileSchema = Profil();
			Nombre.Champs = "type_prog";
			Assert.Equal(0, Nombre.DecimalPlaces);
			Assert.Equal(int.MaxValue, Nombre.Maximum);
			Assert.Equal(0, Nombre.Minimum);
			Nombre.Negatif = true;
			Assert.Equal(int.MinValue, Nombre.Minimum);
			Assert.Throws<Exception>(() => Nombre.Champs = "utilisateur");
		}

		/// <summary>
		/// SqlSearcher runs its query on ListeConnexions with every keyword and shows the answers
		/// with the keywords highlighted.
		/// </summary>
		[Fact]
		public void SqlSearcherTrouveLesMotsCles()
		{
			_Serveur.Sql("UPDATE profil SET email = 'caisse@magasin.test'");
			_Serveur.Sql("INSERT INTO profil (no_profil, utilisateur, email) VALUES ('2', 'gerant', 'gerant@magasin.test')");
			VForm Fenetre = new VForm();
			RechercheProfils Recherche = new RechercheProfils();
			Fenetre.Controls.Add(Recherche);
			WindowsManager.Manager.Open(null, Fenetre);
			Recherche.DoSearch("CAISSE magasin");
			Assert.True(Attendre(() => Recherche.Page != "", 20000), "no answer");
			Attendre(() => false, 200);
			Assert.Contains("<span class=\"hl\">caisse</span>", Recherche.Page);
			Assert.Contains("<span class=\"hl\">caisse</span>@<span class=\"hl\">magasin</span>.test", Recherche.Page);
			Assert.DoesNotContain("gerant", Recherche.Page);
		}

		/// <summary>
		/// SendMailWindow closes with OK on Envoyer and gives back the address and the subject typed.
		/// </summary>
		[Fact]
		public void SendMailWindowRendLAdresseEtLeSujet()
		{
			SendMailWindow Envoi = new SendMailWindow();
			WindowsManager.Manager.Open(null, Envoi);
			Envoi.Controls.Find("vTextBox1", true).Single().Text = "jean@magasin.test";
			Envoi.Controls.Find("vTextBox2", true).Single().Text = "Ventes";
			((VButton)Envoi.Controls.Find("vButtonSend", true).Single()).PerformClick();
			Attendre(() => false, 50);
			Assert.Equal(DialogResult.OK, Envoi.DialogResult);
			Assert.Equal("jean@magasin.test", Envoi.Mail);
			Assert.Equal("Ventes", Envoi.Subject);
		}
	}
}
