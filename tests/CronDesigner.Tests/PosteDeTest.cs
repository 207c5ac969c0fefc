using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;

namespace CronDesigner.Tests
{
	/// <summary>
	/// The client as it stands once logged in (050 formRensaren): the plug-ins of its folder with
	/// their parameters, the user's parameters, the rights handed to the plug-ins and the main
	/// window; logged in to the replication server started in this process (ServeurDeTest: a
	/// database of its own, a licence signed in memory).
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

		public PosteDeTest()
		{
			lock (Journal) Journal.Clear();
			if (!_Plugins)
			{
				// As the client at start (formRensaren.designer: LookForPlugins on its folder, then
				// the parameters and the filter categories).
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(PluginInfos).Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			// The profile of the server's login holds every right (the administrator's "*").
			Serveur.Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).ToString() + "' WHERE no_profil = '1'");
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

		/// <summary>
		/// The texts one column of a list shows, row by row (as the list draws them).
		/// </summary>
		public static string[] Textes(Listes.BListView Liste, int Colonne)
		{
			string[] Lignes = new string[Liste.Items.Count];
			for (int i = 0; i < Lignes.Length; i++)
				Lignes[i] = Liste.Items[i].data[Colonne].formatText(Liste.Columns[Colonne]).Trim();
			return Lignes;
		}

		/// <summary>
		/// A click of the user on a control (its Click handlers).
		/// </summary>
		public static void Cliquer(Control Cible)
		{
			typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Cible, new object[] { EventArgs.Empty });
		}
	}
}
