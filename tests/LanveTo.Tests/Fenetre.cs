using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using Xunit;


namespace LanveTo.Tests
{
	/// <summary>
	/// The server of LienSGBDM.Tests started once for the test class, with the client logged in to
	/// it (reads go through SGBDM.ListeConnexions, as the program's do); the filter categories
	/// built as the client does at start.
	/// </summary>
	public class Serveur : IDisposable
	{
		public readonly ServeurDeTest Base = new ServeurDeTest();

		public Serveur()
		{
			Base.Connexion();
			Filters.FilterComponent.ReconstructBuildinCategories();
		}

		public void Dispose()
		{
			Base.Dispose();
		}

		public void Sql(string Query)
		{
			Base.Sql(Query);
		}
	}

	/// <summary>
	/// The controls are put in a main window shown under Xvfb and driven through their own handlers
	/// (private handlers are called by name). Errors raised on the UI thread reach
	/// Application.ThreadException, which every test checks.
	/// </summary>
	public abstract class Fenetre : IDisposable
	{
		protected readonly List<Exception> Erreurs = new List<Exception>();
		readonly ThreadExceptionEventHandler _Handler;
		protected readonly VForm Form = new VForm();

		protected Fenetre()
		{
			_Handler = (s, e) => Erreurs.Add(e.Exception);
			Application.ThreadException += _Handler;
			Form.Show();
			WindowsManager.Manager.SetMainWindow(Form);
			Pump(() => Form.IsHandleCreated);
		}

		public virtual void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != Form)
					f.Dispose();
			Form.Dispose();
			Application.ThreadException -= _Handler;
		}

		protected T Montre<T>(T Control) where T : Control
		{
			Form.Controls.Add(Control);
			Pump();
			Assert.Empty(Erreurs);
			return Control;
		}

		protected static bool Pump(Func<bool> Fini = null, int Ms = 15000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			for (int i = 0; (i < 10 || (Fini != null && !Fini())) && DateTime.Now < Fin; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Fini == null || Fini();
		}

		protected static object Appelle(object Objet, string Methode, params object[] Arguments)
		{
			for (Type T = Objet.GetType(); T != null; T = T.BaseType)
				foreach (MethodInfo M in T.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (M.Name == Methode && M.GetParameters().Length == Arguments.Length)
						return M.Invoke(Objet, Arguments);
			throw new MissingMethodException(Objet.GetType().Name, Methode);
		}

		protected static T Champ<T>(object Objet, string Nom)
		{
			for (Type Type = Objet.GetType(); Type != null; Type = Type.BaseType)
			{
				FieldInfo F = Type.GetField(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (F != null)
					return (T)F.GetValue(Objet);
			}
			throw new MissingFieldException(Objet.GetType().Name, Nom);
		}

		/// <summary>
		/// Answers the next message box (MessageBox.Show runs its own modal loop) with Reponse, from
		/// a timer of the UI thread; gives back the texts of the boxes answered.
		/// </summary>
		protected static List<string> RepondAuxMessages(DialogResult Reponse)
		{
			List<string> Textes = new List<string>();
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer();
			T.Interval = 100;
			T.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
					if (f.GetType().Name.Contains("MessageBox") && f.Visible && !Textes.Contains(f.Text + "|" + f.GetHashCode()))
					{
						Textes.Add(f.Text + "|" + f.GetHashCode());
						f.DialogResult = Reponse;
					}
			};
			T.Start();
			return Textes;
		}
	}
}
