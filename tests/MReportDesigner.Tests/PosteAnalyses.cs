using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Filters;
using Filters.Extractor;
using LienSGBDM;
using LienSGBDM.Tests;
using ManagedReports.Elements;
using ManagedReports.Params;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;
using VReport.Constantes;

namespace MReportDesigner.Tests
{
	/// <summary>
	/// The client as it stands once logged in (050 formRensaren): the plug-ins of its folder with
	/// their parameters and filter categories, the user's parameters, the licence and rights
	/// handed to the plug-ins and the main window; logged in to the replication server started in
	/// this process (ServeurDeTest: a database of its own, a licence signed in memory). The
	/// database holds two stores and their sales, the report bricks of mr_element that profile
	/// "1" may use and one analysis "Ventes par magasin" (CA by store).
	/// </summary>
	public class PosteAnalyses : IDisposable
	{
		public const string Magasin = "{6f0c1d5e-0000-4000-8000-000000000001}";
		public const string CA = "{6f0c1d5e-0000-4000-8000-000000000002}";
		public const string Qte = "{6f0c1d5e-0000-4000-8000-000000000003}";
		public const string Analyse = "{7a1c0000-0000-4000-8000-0000000000a1}";
		public static readonly System.Globalization.CultureInfo Fr = new System.Globalization.CultureInfo("fr-FR");

		public readonly ServeurDeTest Serveur = new ServeurDeTest();
		public readonly VForm Principale = new VForm();
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		public static readonly System.Text.StringBuilder Journal = new System.Text.StringBuilder();
		static bool _Plugins;
		int _NoElement;
		readonly string _Confort = "netuser-mreport-" + Guid.NewGuid().ToString("N");

		static PosteAnalyses()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Ex)); };
			// An exception of a window's handler goes to the journal as the client's log has it.
			Application.ThreadException += delegate (object s, ThreadExceptionEventArgs e) { lock (Journal) Journal.AppendLine(Convert.ToString(e.Exception)); };
		}

		public PosteAnalyses() : this(true) { }

		/// <param name="OptionAnalyses">The licence holds the report manager option (hcReportManager).</param>
		public PosteAnalyses(bool OptionAnalyses)
		{
			lock (Journal) Journal.Clear();
			LoadResources.LoadPack.CurrentCulture = Fr;
			Thread.CurrentThread.CurrentCulture = Fr;
			// The main window with its menu is set before the plug-ins are looked for, as the client
			// does (formRensaren.designer: SetMainWindow, then LookForPlugins): the menu entries
			// refresh their titles in the main window's menu when they are made.
			Principale.Menu = new MainMenu();
			WindowsManager.Manager.SetMainWindow(Principale);
			if (!_Plugins)
			{
				// As the client at start (formRensaren.designer: LookForPlugins on its folder, then
				// the parameters and the filter categories).
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(ManagedReports.QueryLauncher).Assembly.Location), "*.dll", true, null, true);
				PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
				FilterComponent.ReconstructBuildinCategories();
				_Plugins = true;
			}
			Donnees();
			// The profile of the server's login holds every right (the administrator's "*").
			Serveur.Sql("UPDATE profil SET rights = '" + new JaldaNex.Rights(true).ToString() + "' WHERE no_profil = '1'");
			Serveur.Connexion();
			// The licence the server hands at login, with the options of the analyses (signed in
			// memory with the test key the server runs with).
			SGBDM.Replicateur.CurrentLicence = Licence(OptionAnalyses);
			Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Parametre.Params.Set, SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentUser.No_Profil);
			Parametre.CurrentUser.Params.Username = "caisse";
			// A new session: no window settings saved by an earlier test (the windows keep their
			// filter there).
			Parametre.CurrentUser.ConfortParams = new ParamXml.UtilisateurParam(_Confort);
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			Principale.Show();
			WindowsManager.Manager.SetMainWindow(Principale);
			Attendre(() => Principale.IsHandleCreated);
		}

		/// <summary>
		/// A licence signed with the run-time key: with the report manager option and the SQL
		/// specific (the database query window) when Options is true.
		/// </summary>
		public static JaldaNex.JaldaNex Licence(bool Options)
		{
			JaldaNex.JaldaNex L = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			if (Options)
			{
				L[JaldaNex.JaldaNexOptions.hcReportManager] = "1";
				L[JaldaNex.JaldaNexOptions.Specifics] = "SQL";
				L = JaldaNex.JaldaNex.CreateLicenceFromString(L.GenerateLicence(null));
			}
			return L;
		}

		void Donnees()
		{
			Sql("INSERT INTO pays (no_pays, pays, province, codeiso) VALUES (1, 'France', '', 'FR')");
			Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int, flag) VALUES (1, 'Euro', '€', 'EUR', 0)");
			Sql("INSERT INTO societe (no_societe, nom, no_pays, date_exercice) VALUES (1, 'MODE SA', 1, '2024-01-01 00:00:00')");
			Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays, jourouverture) VALUES " +
				"(1, 1, 1, 1, 'NORD', 'lille', 1, 0), (2, 2, 1, 1, 'SUD', 'nice', 1, 0)");
			Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES " +
				"(1, 1, 1, '2024-03-05 10:00'), (2, 1, 2, '2024-03-06 15:00'), (3, 2, 1, '2024-03-06 09:00')");
			Sql("INSERT INTO ligvte (no_ligvte, no_entvte, vente, n_article, no_carte) VALUES " +
				"(11, 1, 100, 2, 501), (12, 1, 50.5, 1, 502), (21, 2, 30, 3, 501), (31, 3, 200, 4, 502)");
			// Each line's detail (the articles it sold), as the till writes it.
			Sql("INSERT INTO detvte (no_detvte, no_ligvte, qt_vte) VALUES (111, 11, 2), (121, 12, 1), (211, 21, 3), (311, 31, 4)");
			Sql("INSERT INTO membre (no_membre, nom, prenom) VALUES (50, 'martin', 'paul'), (60, 'durand', 'anne')");
			Sql("INSERT INTO carte (no_carte, no_membre) VALUES (501, 50), (502, 60)");

			Brique(0, Element(Magasin, "Magasin", "entvte.no_magasin", ElementFieldType.Reference, "SELECT no_magasin, '', nom FROM magasin"));
			Brique(0, Element(CA, "CA", "SUM(ligvte.vente)", ElementFieldType.Money, null));
			Brique(0, Element(Qte, "Articles", "SUM(ligvte.n_article)", ElementFieldType.Quantity, null));

			EMEdition Edition = new EMEdition();
			Edition.EditionUID = Analyse;
			Edition.Title[Fr] = "Ventes par magasin";
			Edition.Path[Fr] = "Mes analyses";
			Edition.Levels.Add(new EMEditionLevel(Magasin));
			Edition.Columns.Add(new EMEditionColumn(CA));
			Rapport(1, Edition);
		}

		public static EMSQLElement Element(string Uid, string Nom, string Champ, ElementFieldType Type, string Libelles)
		{
			EMSQLElement E = new EMSQLElement();
			E.UID = Uid;
			E.Name[Fr] = E.Title[Fr] = Nom;
			E.SQLField.SQLField = Champ;
			E.Type = Type;
			if (Libelles != null)
				E.AddLibQuery(new EMSQLQuery() { SQLQuery = Libelles });
			return E;
		}

		/// <summary>
		/// A brick as the element windows write it (mr_element), with the right of profile "1".
		/// </summary>
		public void Brique(int Type, EMElement E)
		{
			_NoElement++;
			Sql(string.Format("INSERT INTO mr_element (no_mr_element, uid, type_element, xml_def, libelle) VALUES ({0}, '{1}', {2}, '{3}', '{4}')",
				_NoElement, E.UID, Type, E.ExportToXml().Replace("'", "''"), E.Name.ToString().Replace("'", "''")));
			Sql(string.Format("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) VALUES ({0}, {0}, 1, 1)", _NoElement));
		}

		/// <summary>
		/// An analysis as the manager saves it (mr_report), owned by profile "1".
		/// </summary>
		public void Rapport(int No, EMEdition Edition)
		{
			Sql(string.Format("INSERT INTO mr_report (no_mr_report, uid_export, options, xml_def, libelle, loc_path, no_profil) VALUES ({0}, '{1}', {2}, '{3}', '{4}', '{5}', 1)",
				No, Edition.EditionUID, (int)Edition.EMOptions, Edition.ToXml().Replace("'", "''"), Edition.Title.ToString().Replace("'", "''"), Edition.Path.ToString().Replace("'", "''")));
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Principale && f is VForm)
				{
					// A window that a child window left disabled does not close under Mono.
					f.Enabled = true;
					((VForm)f).Kill();
				}
				else if (f != Principale)
					f.Close();
			Principale.Kill();
			// Mono closes the killed windows on the next messages: they are gone before the next
			// test opens its own.
			Attendre(() => Application.OpenForms.Count == 0, 3000);
			Serveur.Dispose();
			try { File.Delete(Path.Combine("Local", _Confort + ".xml")); } catch { }
		}

		public object Sql(string Query)
		{
			return Serveur.Sql(Query);
		}

		public static bool Attendre(Func<bool> Condition, int Ms = 60000)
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

		public static T Champ<T>(object Objet, string Nom)
		{
			for (Type t = Objet.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(Objet);
			}
			throw new MissingFieldException(Objet.GetType().Name, Nom);
		}

		/// <summary>
		/// Calls a handler or method of a window by its name (the window's own code).
		/// </summary>
		public static object Appeler(object Objet, string Nom, params object[] Args)
		{
			for (Type t = Objet.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == Nom && x.GetParameters().Length == Args.Length);
				if (m != null)
					return m.Invoke(Objet, Args);
			}
			throw new MissingMethodException(Objet.GetType().Name, Nom);
		}

		/// <summary>
		/// A click of the user on a control (its Click handlers).
		/// </summary>
		public static void Cliquer(Control Cible)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cible, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Runs Action (which opens a file dialog of Mono's Windows Forms and waits on it) while
		/// the user types Fichier in the dialog and confirms it; message boxes that follow are
		/// closed with OK.
		/// </summary>
		public static void AvecDialogue(string Fichier, Action Action)
		{
			System.Windows.Forms.Timer Minuteur = new System.Windows.Forms.Timer();
			Minuteur.Interval = 100;
			Minuteur.Tick += delegate
			{
				foreach (Form F in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (!F.Visible)
						continue;
					if (F.GetType().Name == "DialogForm")
					{
						FieldInfo Proprio = F.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
							.First(x => typeof(CommonDialog).IsAssignableFrom(x.FieldType));
						FileDialog Dialogue = Proprio.GetValue(F) as FileDialog;
						if (Dialogue == null)
							continue;
						ComboBox Nom = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialogue);
						Button Ok = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialogue);
						Nom.Text = Fichier;
						Ok.PerformClick();
					}
					else if (F.GetType().Name == "MessageBoxForm")
						F.Close();
				}
			};
			Minuteur.Start();
			try
			{
				Action();
				// A message box shown after the dialog is closed by the same timer.
				Attendre(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), 2000);
			}
			finally
			{
				Minuteur.Stop();
				Minuteur.Dispose();
			}
		}
	}
}
