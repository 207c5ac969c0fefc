using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Browse;
using Xunit;

namespace Parametrage.Tests
{
	/// <summary>
	/// The replication schema window (System|Replication schema) of the logged-in client.
	/// </summary>
	public class VisualRepConfTests : IDisposable
	{
		readonly Session _Session = new Session(true);

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>
		/// The window opens from its menu entry and lists the replication services of
		/// the base (rep_replicateur) with their address, port and token count: the service
		/// that the server made for itself at its start on this new base and one of
		/// its subordinates.
		/// </summary>
		[Fact]
		public void LeSchemaListeLesServicesDeReplication()
		{
			string Maitre = _Session.Serveur.Daemon.NoReplicateur;
			Assert.NotEqual("", Maitre);
			_Session.Serveur.Sql("INSERT INTO rep_replicateur (no_rep_replicateur, no_replicateur_maitre, url, port) VALUES ('2', '" + Maitre + "', 'boutique.local', 3001)");
			_Session.Serveur.Sql("INSERT INTO rep_token (no_rep_token, no_rep_replicateur, uid, type, xml_def) VALUES ('1', '2', 'u1', 0, ''), ('2', '2', 'u2', 0, '')");

			Rensaren.Configuration.VisualRepConf Fenetre = _Session.Ouvrir<Rensaren.Configuration.VisualRepConf>();
			Browse.Browse Services = Session.Champ<Browse.Browse>(Fenetre, "browse1");
			Assert.True(Session.Attendre(() => Services.Items.Count == 2), "services : " + Services.Items.Count + " " + Session.Journal);

			string[] Urls = Enumerable.Range(0, 2).Select(i => Convert.ToString(Services.Items[i].data[0].Donnee)).OrderBy(u => u).ToArray();
			Assert.Equal(new[] { "boutique.local", "localhost" }, Urls);
			Listes.BListViewItem Boutique = Enumerable.Range(0, 2).Select(i => Services.Items[i]).Single(i => Convert.ToString(i.data[0].Donnee) == "boutique.local");
			Assert.Equal("3001", Convert.ToString(Boutique.data[1].Donnee));
			Assert.Equal("", Session.Journal.ToString());
		}

		/// <summary>
		/// The service's own settings (its store, its SMTP relay), saved from its record
		/// in the schema with its certificate loaded from a file, are those the running server
		/// uses at once; HELLO then gives the client the service's number and store.
		/// </summary>
		[Fact]
		public void LesReglagesDuServiceEnregistresDepuisLeSchemaSontCeuxDuServeur()
		{
			_Session.Serveur.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon')");
			Rensaren.Configuration.VisualRepConf Fenetre = _Session.Ouvrir<Rensaren.Configuration.VisualRepConf>();
			Browse.Browse Services = Session.Champ<Browse.Browse>(Fenetre, "browse1");
			Assert.True(Session.Attendre(() => Services.Items.Count == 1), "services : " + Services.Items.Count + " " + Session.Journal);
			Services.Selected = 0;
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Session.Champ<Button>(Fenetre, "vButtonTemplate5").PerformClick();
			Form Fiche = null;
			Assert.True(Session.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer)) != null && Fiche.Visible), "la fiche ne s'ouvre pas " + Session.Journal);
			Replication.VisualRepRecord Service = (Replication.VisualRepRecord)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Assert.True(Session.Attendre(() => Session.Champ<TextBox>(Service, "vTextBox1").Text == "localhost"), "la fiche ne se lit pas " + Session.Journal);

			Session.Champ<RenraLix.AvRechFile>(Service, "avRechFile1").Choix = "1";
			Session.Champ<TextBox>(Service, "vTextBoxSmtpHost").Text = "127.0.0.1";
			Session.Champ<TextBox>(Service, "vTextBoxSmtpPort").Text = "2525";
			// "Importer depuis un fichier..." of its certificate button, answered in the file dialog.
			Timer Minuterie = new Timer { Interval = 200 };
			Minuterie.Tick += delegate
			{
				Form Dialogue = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
				if (Dialogue == null)
					return;
				Minuterie.Stop();
				FileDialog Fichier = Session.Champ<FileDialog>(Dialogue, "owner");
				Session.Champ<ComboBox>(Fichier, "fileNameComboBox").Text = Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "tests/Parametrage.Tests/service.crt");
				Session.Champ<Button>(Fichier, "openSaveButton").PerformClick();
			};
			Minuterie.Start();
			Session.Champ<MelnoBex.VMenuItem>(Service, "vMenuItem1").PerformClick();
			Assert.StartsWith("Certificat d'authentification délivré", Session.Champ<Label>(Service, "vLabelCertif").Text);

			Session.Champ<Button>(Fiche, "vButtonOk").PerformClick();
			Assert.True(Session.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "la fiche ne s'enregistre pas " + Session.Journal);
			RepClient.Utilitaires.RepRemoteConfig Reglages = null;
			Assert.True(Session.Attendre(() => (Reglages = _Session.Serveur.Daemon.Config.RemoteConfiguration).SmtpPort == 2525), "le serveur garde ses réglages " + Session.Journal);
			Assert.Equal("127.0.0.1", Reglages.SmtpHost);
			Assert.Equal("1", Reglages.NoMagasin);

			RepClient.RepStream Anonyme = new RepClient.RepStream();
			Anonyme.Connect("127.0.0.1", _Session.Serveur.Port, 5000);
			RepClient.RepMessaging.RepServerInfos Infos = RepClient.RepMessaging.RepServerInfos.LoadFromXML(Anonyme.Send(new TemplateObjet.ProgressTraitment(), "HELLO").StrErr);
			Anonyme.Close();
			Assert.Equal(_Session.Serveur.Daemon.NoReplicateur, Infos.NoReplicateur);
			Assert.Equal("1", Infos.NoMagasin);
		}
	}
}
