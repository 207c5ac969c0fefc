/*
 * Writes a small EANCOM ORDERS interchange to a temporary file, logs in with the mapping right and
 * opens the EDI analyser from its menu item. It then picks the ORDERS type and the file, and runs
 * the analysis. Once the tree has items, the test checks that the expected segment and group codes
 * are listed and that the order number and the item's EAN are read. Dispose closes the client and
 * deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using JaldaNex;
using mellaNia.Common;
using Referencier.EDI;
using Xunit;

namespace Referencier.Tests
{
	/// <summary>
	/// "Analyseur EDI" (ParametrageEDI) in the client: an EANCOM ORDERS file is read against 079's
	/// NextGenEDI message dictionary (Messages.ORDERS.xml) and its segments, groups and values are
	/// shown as a tree.
	/// </summary>
	public class AnalyseurEdiTests : IDisposable
	{
		readonly Poste _Poste = new Poste();
		/// <summary>
		/// The Guid makes the name unique for each test instance, so each run writes its own file.
		/// </summary>
		readonly string _Fichier = Path.Combine(Path.GetTempPath(), "referencier-edi-" + Guid.NewGuid().ToString("N") + ".edi");

		public void Dispose()
		{
			_Poste.Dispose();
			// A file that cannot be deleted is left behind rather than failing the test.
			try { File.Delete(_Fichier); } catch { }
		}

		[Fact]
		public void UneCommandeEdiEstAnalysee()
		{
			// UNT's count of 8 is the segments from UNH through UNT: UNH, BGM, DTM, NAD, LIN, QTY,
			// UNS and UNT.
			File.WriteAllText(_Fichier, "UNA:+.? '\r\nUNB+UNOA:3+5412345000013:14+5412345000020:14+261213:2100+REF001'\r\n" +
				"UNH+1+ORDERS:D:96A:UN:EAN008'\r\nBGM+220+CDE001+9'\r\nDTM+137:20261213:102'\r\nNAD+BY+5412345000020::9'\r\n" +
				"LIN+1++4001234567890:EN'\r\nQTY+21:5'\r\nUNS+S'\r\nUNT+8+1'\r\nUNZ+1+REF001'\r\n");
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			_Poste.Item(typeof(ParametrageEDI)).PerformClick();
			ParametrageEDI Analyseur = Poste.Fenetre<ParametrageEDI>();
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Analyseur, "avComboBoxEnum1").SelectedItem = TypeEDIImport.ORDERS;
			Poste.Champ<RenraLix.AvFichier>(Analyseur, "avFichier1").Fichier = _Fichier;
			Listes.BListView Arbre = Poste.Champ<Listes.BListView>(Analyseur, "bListViewEDI");
			Poste.Cliquer(Poste.Champ<System.Windows.Forms.Control>(Analyseur, "vAnalyse"));

			Assert.True(Poste.Attendre(() => Arbre.Items.Count > 0), "pas d'analyse " + Poste.Journal);
			// Column 0: "code - name" of each segment, group and element; column 1: the values read.
			string[] Codes = Arbre.Items.Cast<Listes.BListViewItem>().Select(i => Convert.ToString(i.data[0].donnee)).ToArray();
			string[] Valeurs = Arbre.Items.Cast<Listes.BListViewItem>().Select(i => Convert.ToString(i.data[1].donnee)).ToArray();
			// No segment in the file is named SG1 or SG2, so these rows can only come from the
			// dictionary's groups.
			foreach (string Segment in new[] { "UNB", "UNH", "BGM", "DTM", "SG1", "NAD", "SG2", "LIN", "QTY", "UNS", "UNT", "UNZ" })
				Assert.Contains(Codes, c => c.StartsWith(Segment + " - "));
			// Data element 1004 is BGM's document number and 7140 is LIN's item number.
			Assert.Equal("CDE001", Valeurs[Array.FindIndex(Codes, c => c.StartsWith("1004 - "))]);
			Assert.Equal("4001234567890", Valeurs[Array.FindIndex(Codes, c => c.StartsWith("7140 - "))]);
		}
	}
}
