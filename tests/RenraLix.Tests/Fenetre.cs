using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The controls share static state (SGBDM's pool, the main window of the windows manager).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenraLix.Tests
{
	/// <summary>
	/// The controls are put in a window shown under Xvfb and driven through their own handlers
	/// (private handlers are called by name). Errors raised on the UI thread while the window runs
	/// reach Application.ThreadException, which every test checks.
	/// </summary>
	public abstract class Fenetre : IDisposable
	{
		protected readonly List<Exception> Erreurs = new List<Exception>();
		readonly ThreadExceptionEventHandler _Handler;
		protected readonly Form Form = new Form();

		protected Fenetre()
		{
			_Handler = (s, e) => Erreurs.Add(e.Exception);
			Application.ThreadException += _Handler;
			// Background reads (DesignProgress.Traitment) end on the main window.
			ObnoTor.WindowsManager.Manager.SetMainWindow(Form);
		}

		public virtual void Dispose()
		{
			Form.Dispose();
			Application.ThreadException -= _Handler;
		}

		protected T Montre<T>(T Control) where T : Control
		{
			Form.Controls.Add(Control);
			if (!Form.Visible)
				Form.Show();
			Pump();
			Assert.Empty(Erreurs);
			return Control;
		}

		protected static void Pump(Func<bool> Fini = null)
		{
			for (int i = 0; i < 1000 && (i < 10 || (Fini != null && !Fini())); i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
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
		/// A key as the window gives it to the control (ProcessCmdKey).
		/// </summary>
		protected static bool Touche(Control Control, Keys Touche)
		{
			Message Msg = Message.Create(Control.Handle, 0x100, (IntPtr)(int)Touche, IntPtr.Zero);
			object[] Arguments = { Msg, Touche };
			for (Type T = Control.GetType(); T != null; T = T.BaseType)
			{
				MethodInfo M = T.GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (M != null)
					return (bool)M.Invoke(Control, Arguments);
			}
			throw new MissingMethodException(Control.GetType().Name, "ProcessCmdKey");
		}
	}
}
