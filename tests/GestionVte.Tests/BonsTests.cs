using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GestionVte.Bons;
using ImpressionDirect;
using JaldaNex;
using Listes;
using MelnoBex;
using PlugIns;
using Plugins.Tests;
using Port;
using Xunit;

namespace GestionVte.Tests
{
	/// <summary>
	/// 019's vouchers in the client: Ventes|Bons (ListeBon) behind the login, the vouchers'
	/// creation (CreationBons) and record (ModifBons), a voucher printed on the ticket printer,
	/// whose stand-in is 082's parallel port writing to a file (TOptionLPT).
	/// </summary>
	public class BonsTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));
		readonly string _Port = Path.Combine(Path.GetTempPath(), "gestionvte-lpt-" + Guid.NewGuid().ToString("N"));

		public BonsTests()
		{
			// The printer is there before a preview of this process reads the printers (Mono keeps those it
			// read first).
			LienSGBDM.Tests.ImprimanteDeTest.Demarrer();
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1)");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (41, '2000000000411', 0), (42, '2000000000428', 0)");
			_P.Sql("INSERT INTO bon (no_bon, no_code, no_monnaies, date_emis, montant, type_bon, n_retour, flag, libelle) VALUES " +
				"(31, 41, 1, '2026-01-05', 25, " + (int)RepCommon.TType_Bon.Avoir + ", 0, 0, 'avoir client'), (32, 42, 1, '2026-01-06', 40, " + (int)RepCommon.TType_Bon.BonCadeaux + ", 0, 0, 'cadeau')");
		}

		public void Dispose()
		{
			_P.Dispose();
			try { File.Delete(_Port); } catch { }
		}

		static string[] Numeros(ListeAvecBouton L)
		{
			return Enumerable.Range(0, L.Items.Count).Select(i => Convert.ToString(L.GetChampDeReference(i))).ToArray();
		}

		string Imprime()
		{
			if (!File.Exists(_Port))
				return "";
			// Read by another process, as 066's tests do: Mono opens the port's file without sharing.
			System.Diagnostics.ProcessStartInfo Cat = new System.Diagnostics.ProcessStartInfo("cat", "\"" + _Port + "\"");
			Cat.UseShellExecute = false;
			Cat.RedirectStandardOutput = true;
			using (System.Diagnostics.Process Lecture = System.Diagnostics.Process.Start(Cat))
			using (MemoryStream Octets = new MemoryStream())
			{
				Lecture.StandardOutput.BaseStream.CopyTo(Octets);
				Lecture.WaitForExit();
				return Encoding.GetEncoding(28591).GetString(Octets.ToArray());
			}
		}

		/// <summary>
		/// Ventes|Bons is hidden before the login and shown with the vouchers' right; ListeBon lists
		/// the vouchers of the base. The chosen voucher, printed ("Edition"), goes to the ticket
		/// printer: 066's voucher ticket with its amount and return code lands in the port's file.
		/// </summary>
		[Fact]
		public void LaListeDesBonsImprimeUnBonSurLeTicket()
		{
			VBaseMenuItem Item = _P.Item(typeof(ListeBon));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Bons_Read, CSTRights.Bons_Write));
			Assert.True(Item.Visible);
			// The service of the machine is store 1's (its configuration's NoMagasin).
			LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin = "1";
			TOptionLPT Lpt = new TOptionLPT();
			Lpt.PortName = _Port;
			Parametre.CurrentUser.Params["ParamsITicket"] = new SerialiseurOption(Lpt);
			// Credit notes are printed on the ticket printer, with their title.
			Parametre.CurrentUser.Params["ParamsAvoirsSupport"] = TemplateObjet.ParamsControl.TypeParametre.OptionsBon.TSupport.Ticket;
			Parametre.CurrentUser.Params["ParamsAvoirsTitre"] = "AVOIR";
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);

			ListeBon F = _P.Ouvrir<ListeBon>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 2), "bons non listés " + Poste.Journal);
			Assert.Equal(new[] { "31", "32" }, Numeros(L).OrderBy(n => n));

			L.Selected = Array.IndexOf(Numeros(L), "31");
			Poste.Champ<Button>(F, "vEdition").PerformClick();
			Assert.True(Poste.Attendre(() => Imprime().EndsWith("\u001bi")), "bon non imprimé " + Poste.Journal);
			string Ticket = Imprime();
			// The title, the amount, the return code, then the cut; the voucher is marked printed.
			Assert.Contains("AVOIR", Ticket);
			Assert.Contains("25,00", Ticket);
			Assert.Contains("Code de retour : 2 000 000 000 411", Ticket);
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT flag FROM bon WHERE no_bon = 31")) == 1), "bon non marqué édité " + Poste.Journal);
		}
		/// <summary>
		/// "Créer" of the list opens CreationBons: 3 gift vouchers of 15 in euros, labelled, are
		/// written through the server (each with its code) and listed.
		/// </summary>
		[Fact]
		public void LaCreationDeBonsEcritLesBonsDemandes()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Bons_Read, CSTRights.Bons_Write));
			ListeBon F = _P.Ouvrir<ListeBon>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 2), "bons non listés " + Poste.Journal);

			Poste.Champ<Button>(F, "vCreer").PerformClick();
			// CreationBons and ModifBons are internal to 019: found by their name.
			Form C = Poste.Fenetre<Form>(f => f.GetType().Name == "CreationBons");
			Poste.Champ<VNumericUpDown>(C, "vNBBons").Value = 3;
			Poste.Champ<VNumericUpDown>(C, "vMontant").Value = 15;
			Poste.Champ<AvComboBoxEnum>(C, "vtypeBon").SelectedItem = RepCommon.TType_Bon.BonCadeaux;
			Poste.Champ<TextBox>(C, "vlibelle").Text = "fete des meres";
			RenraLix.AvRechFile Monnaie = Poste.Champ<RenraLix.AvRechFile>(C, "vMonnaies");
			Monnaie.Choix = "1";
			Assert.True(Poste.Attendre(() => Monnaie.Text != ""), "monnaie non lue " + Poste.Journal);
			Poste.Champ<Button>(C, "vOk").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT COUNT(*) FROM bon WHERE lower(libelle) = 'fete des meres' AND montant = 15 AND no_monnaies = 1 AND type_bon = " + (int)RepCommon.TType_Bon.BonCadeaux)) == 3), "bons non créés " + Poste.Journal);
			Assert.Equal(3L, Convert.ToInt64(_P.Sql("SELECT COUNT(DISTINCT c.no_code) FROM bon AS b JOIN code AS c ON (c.no_code = b.no_code) WHERE lower(b.libelle) = 'fete des meres'")));
			Assert.True(Poste.Attendre(() => !C.Visible && L.Items.Count == 5), "liste non relue " + Poste.Journal);
		}

		/// <summary>
		/// "Modifier" on a voucher opens its record (ModifBons) with its label and amount; a new
		/// label and validity date are saved through the server.
		/// </summary>
		[Fact]
		public void LaFicheDUnBonEnregistreSesModifications()
		{
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Bons_Read, CSTRights.Bons_Write));
			ListeBon F = _P.Ouvrir<ListeBon>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 2), "bons non listés " + Poste.Journal);
			L.Selected = Array.IndexOf(Numeros(L), "32");
			Poste.Champ<Button>(F, "vModif").PerformClick();

			TemplateRecord.RecordStdObjectContainer Fiche = Poste.Fenetre<TemplateRecord.RecordStdObjectContainer>();
			Control M = Tous(Fiche).First(c => c.GetType().Name == "ModifBons");
			TextBox Libelle = Poste.Champ<TextBox>(M, "vlibelle");
			Assert.True(Poste.Attendre(() => Libelle.Text.ToLower() == "cadeau"), "fiche non lue " + Poste.Journal + Libelle.Text);
			Assert.Equal(40m, Poste.Champ<VNumericUpDown>(M, "vMontant").Value);
			Libelle.Text = "cadeau noel";
			ObnoTor.AvDateNull Date = Poste.Champ<ObnoTor.AvDateNull>(M, "vDate");
			Date.IsUsed = true;
			Date.Date = new DateTime(2026, 12, 31);
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT libelle FROM bon WHERE no_bon = 32")) == "cadeau noel"), "bon non modifié " + Poste.Journal);
			Assert.Equal(new DateTime(2026, 12, 31), Convert.ToDateTime(_P.Sql("SELECT date_validite FROM bon WHERE no_bon = 32")).Date);
		}

		static System.Collections.Generic.IEnumerable<Control> Tous(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in Tous(x))
					yield return y;
			}
		}
	}
}
