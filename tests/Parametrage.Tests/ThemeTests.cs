using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Parametrage.Tests
{
	/// <summary>
	/// Theme export and import (Utilities menu of 050): ExportTheme writes the user's settings of
	/// the "Theme" category to a file, ImportTheme reads such a file, applies it and asks through
	/// ThemeAccept whether to keep it.
	/// </summary>
	public class ThemeTests : IDisposable
	{
		readonly Session _Session = new Session(true);

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>
		/// Answers the file dialog that the window's own handler opens (modal: a timer of the UI
		/// thread fills in the name and presses its save/open button).
		/// </summary>
		static void RepondreAuDialogue(FileDialog Dialogue, string Fichier)
		{
			Timer Minuterie = new Timer { Interval = 200 };
			Minuterie.Tick += delegate
			{
				Form Formulaire = Session.Champ<Form>(Dialogue, "form");
				if (Formulaire == null || !Formulaire.Visible)
					return;
				Minuterie.Stop();
				Session.Champ<ComboBox>(Dialogue, "fileNameComboBox").Text = Fichier;
				Session.Champ<Button>(Dialogue, "openSaveButton").PerformClick();
			};
			Minuterie.Start();
		}

		/// <summary>
		/// The theme is exported to a file, changed, then imported back from the file
		/// and accepted ("Valider"): the user's setting is the exported one again and is kept in
		/// the machine's settings.
		/// </summary>
		[Fact]
		public void UnThemeExportePuisImporteRevientAuxValeursExportees()
		{
			string Fichier = Path.Combine(_Session.Dossier, "mon.theme.xml");
			Parametre.CurrentUser.Params["ParamsCouleurLigne2"] = Color.Khaki;

			ExportTheme Export = _Session.Ouvrir<ExportTheme>();
			RepondreAuDialogue(Session.Champ<SaveFileDialog>(Export, "saveFileDialog1"), Fichier);
			((Button)Export.Controls.Find("vButtonTemplateOK", true)[0]).PerformClick();
			Assert.True(Session.Attendre(() => Export.IsDisposed || !Export.Visible), "l'export ne se ferme pas " + Session.Journal);
			Assert.Contains("<element key=\"paramscouleurligne2\">Khaki</element>", File.ReadAllText(Fichier));

			Parametre.CurrentUser.Params["ParamsCouleurLigne2"] = Color.Red;
			ImportTheme Import = _Session.Ouvrir<ImportTheme>();
			Session.Champ<RenraLix.AvFichier>(Import, "avFichier1").Fichier = Fichier;
			((Button)Import.Controls.Find("vButtonTemplateOK", true)[0]).PerformClick();

			Assert.Equal(Color.Khaki, Parametre.CurrentUser.Params["ParamsCouleurLigne2"]);
			Assert.Equal(Color.Khaki, Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2);
			Form Accepter = null;
			Assert.True(Session.Attendre(() => (Accepter = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ThemeAccept" && f.Visible)) != null), "ThemeAccept ne s'ouvre pas " + Session.Journal);
			Assert.True(Import.IsDisposed || !Import.Visible);

			((Button)Accepter.Controls.Find("vButtonOK", true)[0]).PerformClick();
			Assert.True(Session.Attendre(() => Accepter.IsDisposed || !Accepter.Visible), "ThemeAccept ne se ferme pas " + Session.Journal);
			Assert.Contains("Khaki", File.ReadAllText(RepGestionBase.ParamStock.PathToLocalParams));
		}
	}
}
