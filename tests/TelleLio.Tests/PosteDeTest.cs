using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using Listes;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;
using Xunit;


namespace TelleLio.Tests
{
	/// <summary>
	/// The client as it stands once logged in (050 formRensaren): the plug-ins of its folder with
	/// their parameters, the rights handed to the plug-ins and the main window; logged in to the
	/// replication server started in this process (ServeurDeTest: a database of its own, a licence
	/// signed in memory), with a profile that holds every right.
	/// </summary>
	public class PosteDeTest : IDisposable
	{
		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Principale = new VForm();
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;

		static PosteDeTest()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		public PosteDeTest() : this(new JaldaNex.Rights(true).ToString())
		{
		}

		public PosteDeTest(string Droits)
		{
			lock (Journal) Journal.Clear();
			if (!_Plugins)
			{
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(Lieur.LieurFiche).Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			Serveur.Sql("UPDATE profil SET rights = '" + Droits + "' WHERE no_profil = '1'");
			Serveur.Connexion();
			// The server of this tree hands no token at login (PASS: "jeton (vide)"): the client is
			// given the one of a head-office post, as a central licence's login would.
			SGBDM.Replicateur.CurrentToken = new JaldaNex.Token(new JaldaNex.OriginalToken("T-1", DateTime.Now.AddYears(1), JaldaNex.TokenKind.Central));
			SGBDM.Replicateur.CurrentUser.ProfilToken = JaldaNex.TokenKind.Central;
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Parametre.Params.Set, SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentUser.No_Profil);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			Principale.Show();
			WindowsManager.Manager.SetMainWindow(Principale);
			Attendre(() => Principale.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
					((VForm)f).Kill();
				else if (f != Principale)
					f.Close();
			Principale.Kill();
			Attendre(() => false, 50);
			Serveur.Dispose();
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		public static bool Attendre(Func<bool> Condition, int Ms = 20000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		public static T Trouver<T>(Control Parent, string Nom) where T : Control
		{
			return (T)Parent.Controls.Find(Nom, true)[0];
		}

		/// <summary>The window of that type name among the open ones, or null.</summary>
		public static Form Fenetre(string Type)
		{
			foreach (Form f in Application.OpenForms)
				if (f.GetType().Name == Type && !f.IsDisposed)
					return f;
			return null;
		}

		/// <summary>
		/// What the list's right-click does before it shows its menu (the menu loop itself is
		/// not run: it never ends under Xvfb).
		/// </summary>
		public static void OuvrirMenu(BListView Liste)
		{
			typeof(Menu).Assembly.GetType("System.Windows.Forms.ContextMenu").GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Invoke(Liste.MBrowse, new object[] { EventArgs.Empty });
		}

		public static MenuItem Entree(BListView Liste, string Texte)
		{
			foreach (MenuItem m in Liste.MBrowse.MenuItems)
				if (m.Text == Texte)
					return m;
			throw new Exception("pas d'entrée " + Texte);
		}

		/// <summary>A key as the keyboard gives it to the focused control (ProcessCmdKey up its parents).</summary>
		public static bool Touche(Control Cible, Keys Touche)
		{
			Message m = new Message();
			object[] Args = new object[] { m, Touche };
			return (bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cible, Args);
		}

		/// <summary>A list of a window of its own, shown, filled by its own background read.</summary>
		public static VForm Montrer(Control Liste)
		{
			VForm Fenetre = new VForm();
			Fenetre.Size = new System.Drawing.Size(600, 400);
			Liste.Dock = DockStyle.Fill;
			Fenetre.Controls.Add(Liste);
			Fenetre.Show();
			Attendre(() => Fenetre.IsHandleCreated);
			return Fenetre;
		}

		public static Browse.BrowseColumnHeader Colonne(string Texte, string Champ)
		{
			Browse.BrowseColumnHeader Col = new Browse.BrowseColumnHeader();
			Col.Text = Texte;
			Col.ChampSQL = Champ;
			Col.Width = 120;
			return Col;
		}
	}
}
