using System;
using System.Linq;
using System.Windows.Forms;
using GestionVte.RemiseBanque;
using JaldaNex;
using Listes;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace GestionVte.Tests
{
	/// <summary>
	/// Ventes|Remises en banques behind the login: the list of deposits (ParamRemiseBanque) with
	/// its print and cancel. A deposit of two cheques on an account of the test's bank.
	/// </summary>
	public class RemisesBanqueTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public RemisesBanqueTests()
		{
			// The printer is there before a preview of this process reads the printers (Mono keeps those it
			// read first).
			LienSGBDM.Tests.ImprimanteDeTest.Demarrer();
			_P.Sql("INSERT INTO pays (no_pays, pays) VALUES (1, 'France')");
			_P.Sql("INSERT INTO banque (no_banque, no_pays, nom, code_postal, ville) VALUES (1, 1, 'Banque du Nord', '59000', 'Lille')");
			_P.Sql("INSERT INTO comptebanque (no_comptebanque, no_banque, nom, domiciliation, codebanque, codeguichet, numerocompte, clerib) VALUES (1, 1, 'Compte courant', 'Lille', '10000', '00001', '123', '45')");
			_P.Sql("INSERT INTO entremisebanque (no_entremisebanque, no_comptebanque, libelle, date, code_remise) VALUES (5, 1, 'remise du 5 mars', '2026-03-06', 'r1')");
			_P.Sql("INSERT INTO remisebanque (no_remisebanque, no_entremisebanque, no_modreg, banque, nom, prenom, note, date_vte, montant) VALUES (1, 5, 2, 'CIC', 'dupont', 'marie', '', '2026-03-05', 30), (2, 5, 3, 'LCL', 'moreau', 'jean', '', '2026-03-05', 45.5)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		static System.Windows.Forms.Timer Repondre(DialogResult Reponse, string Dialogue = "MessageBox")
		{
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer { Interval = 100 };
			T.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains(Dialogue) && f.Visible)
						f.DialogResult = Reponse;
			};
			T.Start();
			return T;
		}

		/// <summary>
		/// The list entry is hidden before the login and shown with the deposits' rights; it lists
		/// the deposit; "Edition" previews its slip (075 RemiseEnBanque), which "Imprimer" and OK in
		/// the print dialog send to the printer without error; "Annuler la remise",
		/// confirmed, puts the deposit in quarantine and frees its cheques (no deposit, to print
		/// again) through the server.
		/// </summary>
		[Fact]
		public void LaListeDesRemisesImprimeEtAnnuleUneRemise()
		{
			VBaseMenuItem Item = _P.Item(typeof(ParamRemiseBanque));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.Params_ReadListeRemiseBanque, CSTRights.Params_WriteListRemiseBanque));
			Assert.True(Item.Visible);
			ParamRemiseBanque F = _P.Ouvrir<ParamRemiseBanque>();
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "remises non listées " + Poste.Journal);
			L.Selected = 0;

			Poste.Champ<Button>(F, "vButtonTemplateEdition").PerformClick();
			Form Apercu = Poste.Fenetre<LienSGBDM.Impressions.VPreviewWindow>();
			LienSGBDM.Impressions.VPreviewControl Controle = Poste.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1");
			// Printed once the preview shows its page, as the user does (the preview's pages, still
			// drawn on its worker, and the print's would fill the report's PDF fonts at once).
			Assert.True(Poste.Attendre(() => Controle.LengthPage > 0), "pas d'aperçu " + Poste.Journal);
			int Erreurs = Poste.Journal.Length;
			System.Windows.Forms.Timer Ok = Repondre(DialogResult.OK, "DialogForm");
			try
			{
				Controle.AskPrint();
			}
			finally
			{
				Ok.Stop();
			}
			Assert.True(Poste.Journal.Length == Erreurs, "impression en erreur " + Poste.Journal);
			string Pages = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Environment.GetEnvironmentVariable("CUPS_SERVER")), "page_log");
			Assert.True(Poste.Attendre(() => System.IO.File.Exists(Pages)), "rien d'imprimé");
			((ObnoTor.VForm)Apercu).Kill();

			Button Annuler = Poste.Champ<Button>(F, "vButton1");
			Assert.True(Annuler.Enabled);
			System.Windows.Forms.Timer Oui = Repondre(DialogResult.Yes);
			try
			{
				Annuler.PerformClick();
			}
			finally
			{
				Oui.Stop();
			}
			Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT quarantaine FROM entremisebanque WHERE no_entremisebanque = 5")) != 0), "remise non annulée " + Poste.Journal);
			Assert.Equal(2L, Convert.ToInt64(_P.Sql("SELECT COUNT(*) FROM remisebanque WHERE no_entremisebanque IS NULL AND notedit")));
		}
		/// <summary>
		/// Ventes|Remises en banques|Remises en banques (SaisieRemiseBanque): with its default dates
		/// (today), the cheques taken in store 1 today are listed; the one ticked, "OK" writes it as
		/// a deposited payment and opens the deposit's record (ParamRemiseBanqueModif), whose label
		/// and bank account (that its slip reads) saved create the deposit holding that cheque.
		/// </summary>
		[Fact]
		public void UneRemiseSeConstruitDesChequesCoches()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', 'E')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'SOCIETE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'lille', 1, 1)");
			_P.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, '" + DateTime.Today.ToString("yyyy-MM-dd") + "')");
			_P.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, libelle, n_debit) VALUES (1, 1, 'vente', 1001)");
			_P.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg) VALUES (21, 1, 163840, 62.5)");

			_P.Connecter(Poste.Droits(CSTRights.Connected, CSTRights.RemiseBanque_Read, CSTRights.RemiseBanque_Write));
			SaisieRemiseBanque F = _P.Ouvrir<SaisieRemiseBanque>();
			// The list is read on "Appliquer" only (no reading at each change of the dates).
			Poste.Champ<CheckBox>(F, "vCheckAuto").Checked = false;
			Poste.Champ<LanveTo.AvMultiMag>(F, "avMultiMag1").LoadListMags(new System.Collections.Generic.List<string> { "1" });
			Poste.Champ<Button>(F, "vAppliquer").PerformClick();
			BListView L = Poste.Champ<BListView>(F, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1), "chèques non listés " + Poste.Journal);

			// The line's box ticked, as the list's click does.
			L.Items[0].data[0].Check = CheckState.Checked;
			Poste.Gestionnaire(L, "BRemiseBanque_EvCheckBoxChange", L, new EventArgsCheckBox(new System.Collections.Generic.List<BListViewItem> { L.Items[0] }, L.Columns[0]));
			Poste.Champ<Button>(F, "vOk").PerformClick();

			TemplateRecord.RecordStdObjectContainer Fiche = Poste.Fenetre<TemplateRecord.RecordStdObjectContainer>();
			ParamRemiseBanqueModif Modif = Tous(Fiche).OfType<ParamRemiseBanqueModif>().Single();
			Poste.Champ<TextBox>(Modif, "vLibelle").Text = "remise du 10 mars";
			RenraLix.AvRechFile Compte = Poste.Champ<RenraLix.AvRechFile>(Modif, "avCompte");
			Compte.Choix = "1";
			Assert.True(Poste.Attendre(() => Compte.Text != ""), "compte non lu " + Poste.Journal);
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToInt64(_P.Sql("SELECT COUNT(*) FROM remisebanque AS rb JOIN entremisebanque AS e ON (e.no_entremisebanque = rb.no_entremisebanque) WHERE rb.no_modreg = 21 AND rb.montant = 62.5 AND lower(e.libelle) = 'remise du 10 mars' AND e.no_comptebanque = 1")) == 1), "remise non créée " + Poste.Journal);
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
