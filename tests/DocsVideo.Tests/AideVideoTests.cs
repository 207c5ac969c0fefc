using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;
using Xunit;

namespace DocsVideo.Tests
{
	/// <summary>
	/// The video help as the client has it: the plug-in found by the scan of its folder, logged in
	/// to the server of the test (ServeurDeTest: a database of its own, a licence signed in
	/// memory), its entry "?|Aide vidéo" launched as the menu does; the window reads the videos
	/// from the database and writes the catalogue's through the server (WRITEBASE).
	/// </summary>
	public class AideVideoTests : IDisposable
	{
		static readonly StringBuilder _Journal = new StringBuilder();
		readonly ServeurDeTest _Serveur = new ServeurDeTest();
		readonly VForm _Principale = new VForm();
		readonly string _Dossier = Path.Combine(Path.GetTempPath(), "docsvideo-tests-" + Guid.NewGuid().ToString("N"));
		HttpListener _Web;
		static bool _Plugins;

		static AideVideoTests()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { _Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { _Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		public AideVideoTests()
		{
			_Journal.Clear();
			// As the client at start (formRensaren.designer: the main window with its menu, then
			// LookForPlugins on its folder; the entries' titles refresh the main window's menu).
			_Principale.Menu = new MainMenu();
			WindowsManager.Manager.SetMainWindow(_Principale);
			if (!_Plugins)
			{
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PlugInfos).Assembly.Location), "DocsVideo.dll", false, null, true);
				_Plugins = true;
			}
			Directory.CreateDirectory(_Dossier);
			Windoc.DossiersVideos = new List<string>();
			// No catalogue on the web unless a test serves one: a port where nothing listens.
			Windoc.AdresseVideos = "http://127.0.0.1:" + PortLibre() + "/videos/";
			_Serveur.Sql("UPDATE profil SET rights = '" + new Rights(true).SaveToString() + "'");
			_Serveur.Sql("INSERT INTO video_category (no_video_category, libelle) VALUES (1, 'caisse'), (2, 'stock')");
			_Serveur.Sql("INSERT INTO video (no_video, no_video_category, filename, libelle, description, datecreation, duree, niveau, keywords) VALUES " +
				"(1, 1, 'ouverture.wmv', 'ouverture de caisse', 'ouvrir la caisse le matin', '2024-01-10', 95, 0, ',caisse,ouverture,'), " +
				"(2, 1, 'cloture.wmv', 'clôture', 'fermer la caisse et compter le fond', '2024-01-10', 120, 1, ',caisse,fond,'), " +
				"(3, 2, 'inventaire.wmv', 'inventaire', 'compter le stock', '2024-01-10', 300, 2, ',stock,inventaire,')");
			_Serveur.Connexion();
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			_Principale.Show();
			Attendre(() => _Principale.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != _Principale && f is VForm)
					((VForm)f).Kill();
			_Principale.Kill();
			Attendre(() => false, 50);
			if (_Web != null)
				_Web.Close();
			_Serveur.Dispose();
			try { Directory.Delete(_Dossier, true); } catch { }
		}

		static int PortLibre()
		{
			TcpListener Libre = new TcpListener(IPAddress.Loopback, 0);
			Libre.Start();
			int Port = ((IPEndPoint)Libre.LocalEndpoint).Port;
			Libre.Stop();
			return Port;
		}

		static bool Attendre(Func<bool> Condition, int Ms = 30000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		static T Champ<T>(Form Fenetre, string Nom)
		{
			return (T)typeof(Windoc).GetField(Nom, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Fenetre);
		}

		/// <summary>The entry of the menu "?", launched as the main window's menu does.</summary>
		Windoc Ouvrir()
		{
			PluginEntry Entree = PluginManager.DefaultManager.GetAllEntries().Single(e => e.CallEntry == typeof(Windoc));
			Entree.Launch();
			Windoc Fenetre = null;
			Assert.True(Attendre(() => (Fenetre = Application.OpenForms.OfType<Windoc>().FirstOrDefault()) != null && Fenetre.Visible), "Windoc ne s'ouvre pas " + _Journal);
			return Fenetre;
		}

		/// <summary>The tree as "category: video, video | ...".</summary>
		static string Arbre(Windoc Fenetre)
		{
			return string.Join(" | ", Champ<TreeView>(Fenetre, "vTreeView1").Nodes.Cast<TreeNode>()
				.Select(c => c.Text + ": " + string.Join(", ", c.Nodes.Cast<TreeNode>().Select(v => v.Text))));
		}

		/// <summary>
		/// The plug-in "Aide" found by the scan: its entry "?|Aide vidéo" (a window entry of the
		/// menu) is shown behind the login with the test's licence (right Connected), hidden with
		/// no licence and to a profile without the right.
		/// </summary>
		[Fact]
		public void LEntreeAideVideoSuitLaConnexion()
		{
			Plugin Aide = PluginManager.DefaultManager.Cast<Plugin>().Single(p => p is PlugInfos);
			Assert.Equal("Aide", Aide.PluginName);
			PluginEntry Entree = PluginManager.DefaultManager.GetAllEntries().Single(e => e.CallEntry == typeof(Windoc));
			Assert.IsType<VFormPluginEntry>(Entree);
			Assert.Equal("&?|&Aide vidéo", Entree.Name);
			Assert.True(Entree.Control(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights));
			Assert.False(Entree.Control(null, new Rights(true)));
			Assert.False(Entree.Control(SGBDM.Replicateur.CurrentLicence, new Rights(false)));
		}

		/// <summary>
		/// The window opens on every video by category; a keyword search keeps the videos whose
		/// keywords, title (3 letters or more) or description hold the word, the best first, with
		/// their categories opened; selecting a video shows its title, description, duration and
		/// level, and the player gets its address on the web (no local copy here).
		/// </summary>
		[Fact]
		public void LaRechercheParMotCleMontreLesVideosEtLesJoue()
		{
			Windoc Fenetre = Ouvrir();
			Assert.True(Attendre(() => Arbre(Fenetre) == "caisse: clôture, ouverture de caisse | stock: inventaire"), Arbre(Fenetre) + _Journal);
			// The catalogue look-up of the first opening ends (nothing to read here).
			Assert.True(Attendre(() => !Champ<Control>(Fenetre, "vLabelVideoUpdate").Visible), "la mise à jour ne se termine pas");
			Attendre(() => false, 300);

			Champ<TextBox>(Fenetre, "vTextBoxKeyword").Text = "Stock compter";
			Champ<Button>(Fenetre, "vButtonOk").PerformClick();
			Assert.True(Attendre(() => Arbre(Fenetre) == "stock: inventaire | caisse: clôture"), Arbre(Fenetre) + _Journal);
			TreeView Arbo = Champ<TreeView>(Fenetre, "vTreeView1");
			Assert.True(Arbo.Nodes[0].IsExpanded);

			Champ<TextBox>(Fenetre, "vTextBoxKeyword").Text = "fond caisse";
			Champ<Button>(Fenetre, "vButtonOk").PerformClick();
			Assert.True(Attendre(() => Arbre(Fenetre) == "caisse: clôture, ouverture de caisse"), Arbre(Fenetre) + _Journal);

			Arbo.SelectedNode = Arbo.Nodes[0].Nodes[0];
			Assert.Equal("clôture", Champ<Label>(Fenetre, "vLabelNomVid2").Text);
			Assert.Equal("fermer la caisse et compter le fond", Champ<Label>(Fenetre, "vLabelDesc2").Text);
			Assert.Equal(LoadResources.LoadPack.FormatDuration(120), Champ<Label>(Fenetre, "vLabelDuree2").Text);
			Assert.Equal("Intermédiaire", Champ<Label>(Fenetre, "vLabelNiveau2").Text);
			AxWMPLib.AxWindowsMediaPlayer Lecteur = Champ<AxWMPLib.AxWindowsMediaPlayer>(Fenetre, "axWindowsMediaPlayer1");
			Assert.True(Lecteur.Visible);
			Assert.False(Lecteur.settings.autoStart);
			Assert.Equal(Windoc.AdresseVideos + "cloture.wmv", Lecteur.URL);

			// A category selected clears the selection.
			Arbo.SelectedNode = Arbo.Nodes[0];
			Assert.Equal("-", Champ<Label>(Fenetre, "vLabelNomVid2").Text);
			Assert.Equal("", Lecteur.URL);
			Assert.False(Lecteur.Visible);
		}

		static string Catalogue(params string[] Videos)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><VideoAttributeFile><VideosAttributes>" + string.Concat(Videos) + "</VideosAttributes></VideoAttributeFile>";
		}

		static string Video(string Fichier, string Nom, string Categorie, string Date, string Niveau, params string[] MotsCles)
		{
			return "<VideoAttributes><Filename>" + Fichier + "</Filename><Nom>" + Nom + "</Nom><Description>" + Nom + " pas à pas</Description><Category>" + Categorie + "</Category>" +
				"<Duree>60</Duree><Niveau>" + Niveau + "</Niveau><DateCreation>" + Date + "</DateCreation><Keywords>" + string.Concat(MotsCles.Select(m => "<string>" + m + "</string>")) + "</Keywords></VideoAttributes>";
		}

		/// <summary>
		/// At its first opening the window reads the catalogues: videos.xml in a folder and at the
		/// address of the videos on the web (here an HTTP server of the test on 127.0.0.1). A video
		/// that the base lacks is added in its category (created when new); one whose catalogue date
		/// is later than the base's replaces it; one dated the same or earlier is left as it is.
		/// The list is then read again (categories by title, as the culture sorts them).
		/// </summary>
		[Fact]
		public void LeCatalogueMetLaBaseAJourDepuisUnDossierEtLeWeb()
		{
			File.WriteAllText(Path.Combine(_Dossier, "videos.xml"), Catalogue(
				Video("remise.wmv", "remise en caisse", "caisse", "2024-03-01T00:00:00", "Debutant", "caisse", "remise"),
				Video("cloture.wmv", "clôture de journée", "caisse", "2024-01-10T00:00:00", "Expert", "caisse")), Encoding.UTF8);
			Windoc.DossiersVideos.Add(_Dossier);

			int Port = PortLibre();
			Windoc.AdresseVideos = "http://127.0.0.1:" + Port + "/videos/";
			List<string> Demandes = new List<string>();
			_Web = new HttpListener();
			_Web.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			_Web.Start();
			byte[] Xml = Encoding.UTF8.GetBytes(Catalogue(
				Video("etiquettes.wmv", "impression des étiquettes", "étiquettes", "2024-05-01T00:00:00", "Intermediaire", "etiquette"),
				Video("inventaire.wmv", "inventaire tournant", "stock", "2024-02-01T00:00:00", "Expert", "stock", "tournant")));
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext C = _Web.GetContext();
						lock (Demandes)
							Demandes.Add(C.Request.Url.AbsolutePath);
						C.Response.ContentType = "text/xml";
						C.Response.OutputStream.Write(Xml, 0, Xml.Length);
						C.Response.Close();
					}
				}
				catch { }
			}) { IsBackground = true }.Start();

			Windoc Fenetre = Ouvrir();
			Assert.True(Attendre(() => Convert.ToInt64(_Serveur.Sql("SELECT COUNT(*) FROM video")) == 5 && !Champ<Control>(Fenetre, "vLabelVideoUpdate").Visible), _Journal.ToString());
			lock (Demandes)
				Assert.Equal(new[] { "/videos/videos.xml" }, Demandes);

			Assert.Equal(3L, _Serveur.Sql("SELECT COUNT(*) FROM video_category"));
			Assert.Equal("remise en caisse|1|,caisse,remise,|2024-03-01", _Serveur.Sql("SELECT libelle || '|' || no_video_category || '|' || keywords || '|' || datecreation::date FROM video WHERE filename = 'remise.wmv'"));
			Assert.Equal("impression des étiquettes|étiquettes|1", _Serveur.Sql("SELECT v.libelle || '|' || c.libelle || '|' || v.niveau FROM video v JOIN video_category c ON c.no_video_category = v.no_video_category WHERE v.filename = 'etiquettes.wmv'"));
			Assert.Equal("inventaire tournant|2|2|,stock,tournant,", _Serveur.Sql("SELECT libelle || '|' || no_video_category || '|' || niveau || '|' || keywords FROM video WHERE filename = 'inventaire.wmv'"));
			// The same date as the base's: the video is kept as it was.
			Assert.Equal("clôture|1", _Serveur.Sql("SELECT libelle || '|' || niveau FROM video WHERE filename = 'cloture.wmv'"));

			Assert.True(Attendre(() => Arbre(Fenetre) == "caisse: clôture, ouverture de caisse, remise en caisse | étiquettes: impression des étiquettes | stock: inventaire tournant"), Arbre(Fenetre) + _Journal);
		}
	}
}
