using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;
using Xunit;

namespace LectureCodeBarres.Tests
{
	/// <summary>
	/// The client once logged in (050 formRensaren): the plug-ins found by the scan of its folder
	/// with their parameters, the rights handed to the plug-ins; logged in to the server started
	/// in this process (ServeurDeTest: a database of its own, a licence signed in memory) with a
	/// profile that holds every right. A window holds the barcode box (ControlCode) and the field
	/// that follows it; what the box resolves is collected in Choix.
	/// </summary>
	public class Poste : IDisposable
	{
		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Fenetre = new VForm();
		public readonly ControlCode Code = new ControlCode();
		public readonly MelnoBex.VTextBox Suivant = new MelnoBex.VTextBox();
		public readonly List<QueVeuxTu.RetourRecherche> Choix = new List<QueVeuxTu.RetourRecherche>();
		/// <summary>Errors the windows log (a failed background task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;

		static Poste()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		public Poste()
		{
			lock (Journal) Journal.Clear();
			if (!_Plugins)
			{
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(ControlCode).Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			Serveur.Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).ToString() + "' WHERE no_profil = '1'");
			Serveur.Connexion();
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Parametre.Params.Set, SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentUser.No_Profil);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);

			Fenetre.Size = new System.Drawing.Size(500, 300);
			Code.Location = new System.Drawing.Point(10, 10);
			Code.Size = new System.Drawing.Size(200, 20);
			Code.TabIndex = 0;
			Suivant.Location = new System.Drawing.Point(10, 40);
			Suivant.TabIndex = 1;
			Fenetre.Controls.Add(Code);
			Fenetre.Controls.Add(Suivant);
			Code.EvRechercheTerminee += delegate (object sender, EventArgsSelect e) { Choix.Add(e.Parametre); };
			Fenetre.Show();
			WindowsManager.Manager.SetMainWindow(Fenetre);
			Attendre(() => Fenetre.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f is VForm)
					((VForm)f).Kill();
				else
					f.Close();
			Attendre(() => false, 50);
			Serveur.Dispose();
		}

		/// <summary>
		/// The service's licence replaced by one carrying the client specific given (as a
		/// customer's licence carries its own), read again by the service; the user logs in again
		/// and the plug-ins get the new licence, as after the client's login.
		/// </summary>
		public void Licence(string Specifique)
		{
			File.WriteAllText(Path.Combine(Serveur.Daemon.Config.LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", Specifique));
			Serveur.Daemon.Prepare();
			SGBDM.Replicateur.Close();
			Serveur.Connexion();
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		/// <summary>
		/// A code typed (or scanned: the scanner types it) in the box, then Tab, which starts the
		/// box's search.
		/// </summary>
		public void Lire(string Texte)
		{
			Code.Focus();
			Code.Text = Texte;
			Touche(Code, Keys.Tab);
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

		/// <summary>A key as the keyboard gives it to the focused control (WM_KEYDOWN through ProcessCmdKey).</summary>
		public static bool Touche(Control Cible, Keys Touche)
		{
			Message m = Message.Create(Cible.Handle, 0x100, (IntPtr)(int)(Touche & Keys.KeyCode), IntPtr.Zero);
			object[] Args = new object[] { m, Touche };
			return (bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cible, Args);
		}

		/// <summary>The open window of that type, or null.</summary>
		public static T Ouverte<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
				if (f is T && !f.IsDisposed)
					return (T)f;
			return null;
		}

		/// <summary>The title and text of the warning shown on a field.</summary>
		public static string Avertissement(VCtrlHotSpot Bulle)
		{
			return typeof(VCtrlHotSpot).GetField("_Title", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Bulle) + " / "
				+ typeof(VCtrlHotSpot).GetField("_Description", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Bulle);
		}
	}
}
