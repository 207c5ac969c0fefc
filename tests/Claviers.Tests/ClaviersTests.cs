using System;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;
using Xunit;

namespace Claviers.Tests
{
	/// <summary>
	/// 051 Claviers: the "Keyboards" settings page that the plug-in declares, the key sequences
	/// read from the database into VForm.CodeTouches when the settings are applied, and the
	/// SendKeys text of a key.
	/// </summary>
	public class ClaviersTests
	{
		static bool Attendre(Func<bool> Condition, int Ms = 20000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		/// <summary>
		/// The client's scan of its folder (formRensaren: LookForPlugins) loads the plug-in; it
		/// asks no licence option (no menu entry: its page stands with an empty licence too) and
		/// declares its page under the hardware settings, titled "Claviers".
		/// </summary>
		[Fact]
		public void LaPageClaviersEstDeclareeSousLeMateriel()
		{
			PluginManager Manager = new PluginManager();
			Manager.LookForPlugins(System.IO.Path.GetDirectoryName(typeof(PluginParametrage).Assembly.Location), "Claviers.dll", true, null, true);
			Assert.True(Manager.GetPluginsRefList()["ClaviersPhysique"].ControlLicence(new JaldaNex.JaldaNex()));
			ParamsSet Set = new ParamsSet();
			Manager.SetParamsList(Set);

			ParamCategory Page = null;
			foreach (ParamCategory c in Set.OrderedCategories)
				if (c.Name == "paramsclaviersticket")
					Page = c;
			Assert.NotNull(Page);
			Assert.Equal("paramhardware", Page.Category);
			Assert.Equal("Claviers", Page.Title);
		}

		/// <summary>
		/// Logged in, applying the settings reloads the default keyboard (typeclaviers 16384):
		/// each programmable key gets the SendKeys text of its keystrokes, in their order, and the
		/// keys of another keyboard are left out.
		/// </summary>
		[Fact]
		public void LesSequencesDuClavierParDefautArriventDansCodeTouches()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Serveur.Sql("INSERT INTO touches (no_touches, no_typeclaviers, touche, libelle) VALUES (1, 16384, 65, 'remise'), (2, 16384, 66, 'total'), (3, 99, 67, 'autre')");
				Serveur.Sql("INSERT INTO sequencetouches (no_sequencetouches, no_touches, touche, ordre) VALUES "
					+ "(10, 1, " + (int)(Keys.Control | Keys.F5) + ", '1'), (11, 1, " + (int)Keys.D5 + ", '2'), (12, 1, " + (int)Keys.Enter + ", '3'), "
					+ "(20, 2, " + (int)(Keys.Shift | Keys.End) + ", '1'), (30, 3, " + (int)Keys.A + ", '1')");
				Serveur.Connexion();
				VForm Principale = new VForm();
				WindowsManager.Manager.SetMainWindow(Principale);
				Principale.Show();
				VForm.CodeTouches = null;

				new PluginParametrage().ApplyParams(null);

				Assert.True(Attendre(() => VForm.CodeTouches != null), "les touches ne sont pas chargées");
				Assert.Equal(2, VForm.CodeTouches.Count);
				Assert.Equal("^{F5}5{ENTER}", VForm.CodeTouches['A']);
				Assert.Equal("+{END}", VForm.CodeTouches['B']);
				Principale.Kill();
			}
		}

		/// <summary>
		/// Modifiers come first in the order Alt, Ctrl, Shift; named keys in braces; the numeric
		/// keypad gives its digit; any other key its character.
		/// </summary>
		[Fact]
		public void ConvertKeysDonneLeTexteSendKeys()
		{
			Assert.Equal("%^+{HOME}", ParamClavier.ConvertKeys(Keys.Alt | Keys.Control | Keys.Shift | Keys.Home));
			Assert.Equal("{F12}", ParamClavier.ConvertKeys(Keys.F12));
			Assert.Equal("7", ParamClavier.ConvertKeys(Keys.NumPad7));
			Assert.Equal("+A", ParamClavier.ConvertKeys(Keys.Shift | Keys.A));
			Assert.Equal("{.}", ParamClavier.ConvertKeys(Keys.Decimal));
		}
	}
}
