using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelnoBex;
using Parametrage;
using Parametrage.Controls;
using Parametrage.Tests;
using PlugIns;
using Port;
using Xunit;

namespace ProtConcert.Tests
{
	/// <summary>
	/// The payment-terminal settings page (ParamsTPE, under the hardware settings) in the
	/// client's settings window: its options are saved with the post's settings and applied to
	/// OptionTPE, which the sale reads.
	/// </summary>
	public class ReglagesTests : IDisposable
	{
		static ReglagesTests()
		{
			// The client's scan of its folder: the hardware page's plug-in (066) and this one.
			string Dossier = Path.GetDirectoryName(typeof(PluginParametrage).Assembly.Location);
			PluginManager.DefaultManager.LookForPlugins(Dossier, "ImpressionDirect.dll", false, null, true);
			PluginManager.DefaultManager.LookForPlugins(Dossier, "ProtConcert.dll", false, null, true);
		}

		readonly Session _Session = new Session(true);

		public void Dispose()
		{
			_Session.Dispose();
		}

		static Control Indicateur(Control Page, string Nom)
		{
			Control Trouve = null;
			Assert.True(Session.Attendre(() => (Trouve = Tous(Page).FirstOrDefault(c => c.Tag is CParam && ((CParam)c.Tag).Definition.Name == Nom)) != null), Nom + " n'est pas sur la page " + Session.Journal);
			return Trouve;
		}

		static System.Collections.Generic.IEnumerable<Control> Tous(Control Racine)
		{
			foreach (Control c in Racine.Controls)
			{
				yield return c;
				foreach (Control d in Tous(c))
					yield return d;
			}
		}

		/// <summary>
		/// The page shows the terminal's line (9600 bauds, 7 bits, even parity) and the terminal
		/// off; the terminal is turned on and its line set to 19200 bauds in the port's dialog;
		/// "OK" saves them in the post's settings file and the sale's options take them.
		/// </summary>
		[Fact]
		public void LaPageTpeEnregistreSesOptions()
		{
			OptionTPE.OptionTpe.Actif = false;
			WinParams Fenetre = _Session.Ouvrir<WinParams>();
			ParamsUsers Params = Session.Champ<ParamsUsers>(Fenetre, "ParamsUsers");
			ListView Categories = Session.Champ<ListView>(Params, "listViewMainCategory");
			Assert.True(Session.Attendre(() => Categories.Items.Cast<ListViewItem>().Any(i => i.Text == "Paramétrage du matériel")), "pas de page du matériel " + Session.Journal);
			Categories.Items.Cast<ListViewItem>().First(i => i.Text == "Paramétrage du matériel").Selected = true;
			Listes.ListeAvecBouton Groupes = Session.Champ<Listes.ListeAvecBouton>(Params, "listeGroupeParams");
			Func<int, bool> EstTpe = i => Convert.ToString(Groupes.Items[i].data[0].Donnee) == "Options des terminaux de payement (TPE)";
			Assert.True(Session.Attendre(() => Enumerable.Range(0, Groupes.Items.Count).Any(EstTpe)), "pas de groupe TPE " + Session.Journal);
			int Tpe = Enumerable.Range(0, Groupes.Items.Count).First(EstTpe);
			Groupes.Selected = Tpe;
			VPanel Page = Session.Champ<VPanel>(Params, "vPanelMain");

			CheckBox Actif = Session.Champ<CheckBox>(Indicateur(Page, "paramstpeactif").Tag, "_ChckBox");
			Assert.False(Actif.Checked);
			ControlParamPort Ligne = Session.Champ<ControlParamPort>(Indicateur(Page, "paramsitpe").Tag, "_CtrlPort");
			Assert.StartsWith("Port COM4 Baud 9600 Parité Even Bits 7", Session.Champ<Control>(Ligne, "vParam").Text);

			Actif.Checked = true;
			Session.Champ<Button>(Ligne, "vButton1").PerformClick();
			SaisieParamRS232 Saisie = null;
			Assert.True(Session.Attendre(() => (Saisie = Application.OpenForms.OfType<SaisieParamRS232>().FirstOrDefault()) != null), "pas de réglage du port");
			Session.Champ<ComboBox>(Saisie, "vComboVitesse").SelectedItem = 19200;
			Session.Champ<Button>(Saisie, "vOk").PerformClick();
			Assert.True(Session.Attendre(() => Session.Champ<Control>(Ligne, "vParam").Text.Contains("Baud 19200")), "le port n'est pas réglé");

			((Button)Fenetre.Controls.Find("vButtonTemplateOk", true)[0]).PerformClick();
			Assert.True(Session.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre ne se ferme pas " + Session.Journal);

			// Read back from the post's settings file, as the next start does.
			TemplateObjet.ParamsControl.ParamsValues Relus = new RepGestionBase.ParamStock(global::Parametre.Params.Set).Load(new TemplateObjet.ProgressTraitment(), null, null, "", "");
			Assert.Equal(true, Relus["ParamsTPEActif"]);
			Assert.Equal(19200, ((TOptionRS232)((SerialiseurOption)Relus["ParamsITPE"]).OptionPort).BaudRate);
			Assert.True(OptionTPE.OptionTpe.Actif);
			Assert.Equal(978, OptionTPE.OptionTpe.CodeMonnaie);
			TOptionRS232 Port = Assert.IsType<TOptionRS232>(OptionTPE.OptionTpe.TpePort);
			Assert.Equal(new object[] { "COM4", 19200, 7, System.IO.Ports.Parity.Even }, new object[] { Port.PortName, Port.BaudRate, Port.DataBits, Port.Parity });
		}
	}
}
