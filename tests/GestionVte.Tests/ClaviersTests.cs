using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GestionVte.Tactile;
using JaldaNex;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace GestionVte.Tests
{
	/// <summary>
	/// Base de travail|Matériels|Claviers tactiles (ClaviersTactile) behind the login: the
	/// touch-screen layouts of the base, the chosen one exported to an XML file.
	/// </summary>
	public class ClaviersTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));
		readonly string _Fichier = Path.Combine(Path.GetTempPath(), "clavier-" + Guid.NewGuid().ToString("N") + ".Xml");

		public void Dispose()
		{
			_P.Dispose();
			try { File.Delete(_Fichier); } catch { }
		}

		/// <summary>
		/// The menu entry is hidden before the login and shown with the touch-keyboard right; the
		/// list shows the layout "caisse 1"; "Exportation" to a file (the save dialog's OK) writes
		/// the layout's keys as XML, read back with its size and key.
		/// </summary>
		[Fact]
		public void UnClavierTactileSExporteEnXml()
		{
			ToucheTactile Touche = new ToucheTactile();
			Touche.Nom = "cafe";
			Touche.TextBouton = "Café";
			ToucheTactiles Touches = new ToucheTactiles();
			Touches.Add(Touche);
			string Xml = new ToucheTactilesXML(Touches, 6).ToXml();
			_P.Sql("INSERT INTO clavierstactile (no_clavierstactile, libelle, donnees) VALUES (7, 'caisse 1', '" + Xml.Replace("'", "''") + "')");

			// ClaviersTactile is internal to 019: its type is taken from the plug-in's assembly.
			Type T = typeof(PluginParametrage).Assembly.GetType("GestionVte.Tactile.ClaviersTactile");
			VBaseMenuItem Item = _P.Item(T);
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Designer_ClavierTactil));
			Assert.True(Item.Visible);
			Item.PerformClick();
			Form F = Poste.Fenetre<Form>(f => f.GetType() == T);
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "claviers non listés " + Poste.Journal);
			L.Selected = 0;
			Assert.True(Poste.Champ<Button>(F, "vExportation").Enabled);

			// The save dialog's answer: the file chosen, then its OK.
			Poste.Champ<SaveFileDialog>(F, "saveFileDialog1").FileName = _Fichier;
			Poste.Gestionnaire(F, "saveFileDialog1_FileOk", F, new System.ComponentModel.CancelEventArgs());
			Assert.True(Poste.Attendre(() => File.Exists(_Fichier) && new FileInfo(_Fichier).Length > 0), "clavier non exporté " + Poste.Journal);
			Poste.Attendre(() => false, 500);
			ToucheTactilesXML Lu = ToucheTactilesXML.LoadFromXmlFile(_Fichier);
			Assert.Equal(6, Lu.Taille);
			Assert.Equal("Café", Lu.ToucheTactiles.Single().TextBouton);
		}

		/// <summary>
		/// The sale screen's keyboard (ControleTactile.Build) with a key wider than its columns, a
		/// three-wide key on two columns: the key is put at the first cell.
		/// </summary>
		[Fact]
		public void UneToucheTropLargeSeConstruitAuDebutDuClavier()
		{
			ToucheTactile Touche = new ToucheTactile();
			Touche.Taille = TailleBouton.x3x1;
			ToucheTactiles Touches = new ToucheTactiles();
			Touches.Add(Touche);
			ControleTactile Clavier = new ControleTactile();
			Clavier.Build(Touches, 2, true);
			Assert.Equal(System.Drawing.Point.Empty, Clavier.Controls.Cast<Control>().Single().Location);
		}
	}
}
