using System;
using System.Linq;
using System.Windows.Forms;
using Stubs;
using Xunit;

namespace SaisieCodeBarres.Tests
{
	/// <summary>
	/// Utilities|Inventory handheld (Communication/ReceptionDonnee, behind the licence option
	/// OptionPortableInvent): the window polls the machine's serial ports for the handheld of the
	/// type chosen and downloads its file frame by frame (ACK/NAK), then records it as a barcode
	/// file of its kind. The handheld is stubs/PortableInventaire on a pseudo-terminal, the only
	/// serial port the window's threads see.
	/// </summary>
	[Collection("Client")]
	public class PortableTests : IDisposable
	{
		readonly Session _Session = new Session();

		public void Dispose()
		{
			_Session.Dispose();
		}

		/// <summary>
		/// A PHL 1700 (9600 baud) holding an inventory count for store 1: the window finds it,
		/// refuses its first frame (wrong sum: NAK, sent again), and records the count file with
		/// its two lines (entinvbar + invcode), then opens it in its header record.
		/// </summary>
		[Fact]
		public void LePortableDInventaireTelechargeSonComptage()
		{
			_Session.Licence("OptionPortableInvent", "1");
			using (PortableInventaire Portable = new PortableInventaire((int)Communication.TypePortableInv.PHL1700))
			{
				Portable.Lignes.AddRange(new[] { "INV2", "06/06/2026", "DOC7", "1", "4006381333931Q3", "4006381333931Q2" });
				Portable.SommesFausses = 1;
				Form Fenetre = _Session.Ouvrir(typeof(Communication.ReceptionDonnee));
				Session.Champ<MelnoBex.AvComboBoxEnum>(Fenetre, "avComboBoxEnum1").SelectedItem = Communication.TypePortableInv.PHL1700;
				Form[] Avant = Session.Ouvertes();
				using (Portable.PortsPrives())
				{
					Session.Champ<Button>(Fenetre, "vOk").PerformClick();
					Inventaire.EnteteInv Entete = Session.Fiche<Inventaire.EnteteInv>(Avant);
					Assert.NotNull(Entete);
				}
				Assert.True(Portable.Termine);
				Assert.Equal("READ", Portable.Recu[0]);
				Assert.Contains("NAK", Portable.Recu);
				Assert.Equal("doc7/1", Convert.ToString(_Session.Sql("SELECT libelle || '/' || no_magasin FROM entinvbar")));
				Assert.Equal("4006381333931:3,4006381333931:2", Convert.ToString(_Session.Sql("SELECT string_agg(code || ':' || qte_d, ',' ORDER BY no_invcode) FROM invcode")));
			}
		}
	}
}
