/*
 * Two report tests share the constructor's rows: a company, store 1 attached to it, customer 1
 * with his address and family, and account movement 12 dated today. Each test logs in with a
 * single right, opens its window and clicks the button that edits the report. Pdf then waits for
 * the preview and renders its report, checking that the output starts as a PDF file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Clients.Tests
{
	/// <summary>
	/// Clients|Edition des factures and Clients|Balance clients: the 075 reports opened in the
	/// preview, rendered as PDF.
	/// </summary>
	public class EditionsTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public EditionsTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOC')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 1, 1)");
			_P.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, code_postal, ville) VALUES (10, 1, '3 rue haute', '59000', 'lille')");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (1, 1, 10)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, chef) VALUES (1, 1, 'dupont', 'jean', true)");
			// Movement 12 for member 1 at store 1 is dated now(), so it falls in the current day
			// and month.
			_P.Sql("INSERT INTO compte (no_compte, no_membre, date_vte, rg, no_magasin, type_reg) VALUES (12, 1, now(), 30, 1, 1)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>The report the preview shows, rendered as PDF.</summary>
		static void Pdf()
		{
			// Exactly one preview window must be open before its report is read.
			Assert.True(Poste.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "no preview " + Poste.Journal);
			LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
			VReport.Formaters.PrintableFormater Rapport = null;
			// The formatter is waited for, since the preview sets it only once the report is
			// built.
			Assert.True(Poste.Attendre(() => (Rapport = Poste.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater) != null), "no report " + Poste.Journal);
			using (System.IO.MemoryStream Pdf = new System.IO.MemoryStream())
			{
				new VReport.Renderer.PDF(Rapport).Render(new TemplateObjet.ProgressTraitment(), Pdf);
				// "%PDF" is the four-byte ASCII header that begins every PDF file.
				Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(Pdf.ToArray(), 0, 4));
			}
		}

		/// <summary>Edition des factures: the invoices of the chosen month, previewed.</summary>
		[Fact]
		public void LesFacturesSontEditees()
		{
			// The login comes after the constructor's rows, with only the invoices right.
			_P.Connecter(Poste.Droits(CSTRights.Client_Factures));
			Factures.Factures F = _P.Ouvrir<Factures.Factures>();
			Poste.Champ<Button>(F, "vButtonEdition").PerformClick();
			Pdf();
		}

		/// <summary>Balance clients: the balance of the customers' accounts, sorted as chosen, previewed.</summary>
		[Fact]
		public void LaBalanceClientsEstEditee()
		{
			_P.Connecter(Poste.Droits(CSTRights.Client_Balance));
			BalanceClients F = _P.Ouvrir<BalanceClients>();
			// The sort choice is found inside the arguments designer embedded in the window.
			MelnoBex.AvComboBoxEnum Tri = Poste.Champ<MelnoBex.AvComboBoxEnum>(Poste.Champ<CronDesigner.LocalControls.BalanceClientsArgsDesigner>(F, "balanceClientsArgsDesigner1"), "avComboBoxEnumTri");
			// Index 0 picks the first sort of the list.
			Tri.SelectedIndex = 0;
			Poste.Champ<Button>(F, "vButtonTemplateOK").PerformClick();
			Pdf();
		}
	}
}
