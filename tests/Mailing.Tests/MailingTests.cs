using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Mailing.Tests
{
	/// <summary>
	/// 069's customer mailings in the client (Clients|Mailing): the list of campaigns, a campaign
	/// defined by its filters, the voucher issued to each member, the members' export, the
	/// closing with its returns, the address labels (034) and the response-rate report (029).
	/// The base holds three members (1 and 2 of family 1, 3 of family 2) and the campaign
	/// "printemps" sent ten days ago to members 1 and 3; member 1 bought 2 items for 50 since.
	/// </summary>
	public class MailingTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public MailingTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies) VALUES (1, 1, 'NORD', 'LILLE', 1)");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, flag) VALUES (1, 1, 0), (2, 1, 0)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, flag) VALUES (1, 1, 'DUPONT', 'Jean', 0), (2, 1, 'DUPONT', 'Anne', 0), (3, 2, 'MARTIN', 'Paul', 0)");
			_P.Sql("INSERT INTO entmail (no_entmail, libelle, date_exp, flag, n_cl_lus, n_cl_sel, n_fam_sel, filtres) VALUES (1, 'printemps', current_date - 10, 2, 3, 2, 2, '')");
			_P.Sql("INSERT INTO climailing (no_climailing, no_membre, no_entmail) VALUES (1, 1, 1), (2, 3, 1)");
			_P.Sql("INSERT INTO achats (no_achats, no_membre, no_magasin, date_vte, qt_vte, pvt) VALUES (1, 1, 1, current_date - 2, 2, 50), (2, 1, 1, current_date - 20, 1, 99)");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		ListeMailing Ouvrir()
		{
			_P.Connecter(Poste.Droits(CSTRights.Mailing_read, CSTRights.Mailing_write, CSTRights.Connected));
			ListeMailing Liste = _P.Ouvrir<ListeMailing>();
			Browse.Browse B = Campagnes(Liste);
			// The list may be loaded again just after opening (its rows cleared while the row chosen
			// is announced): the row is chosen again once the list stands.
			bool Permis = false;
			for (int i = 0; i < 5 && !Permis; i++)
			{
				try
				{
					Assert.True(Poste.Attendre(() => B.Items.Count == 1), "la liste ne se remplit pas " + Poste.Journal);
					B.Selected = 0;
					Permis = Poste.Attendre(() => Poste.Champ<Button>(Liste, "vGeneBon").Enabled, 5000);
					Poste.Attendre(() => false, 2000);
					Permis &= B.Items.Count == 1 && B.Selected == 0 && Poste.Champ<Button>(Liste, "vGeneBon").Enabled;
				}
				catch (ArgumentOutOfRangeException) { }
			}
			Assert.True(Permis, "actions non permises " + Poste.Journal);
			return Liste;
		}

		/// <summary>The texts one column of a list shows, row by row.</summary>
		static string[] Textes(Listes.BListView Liste, int Colonne)
		{
			string[] Lignes = new string[Liste.Items.Count];
			for (int i = 0; i < Lignes.Length; i++)
				Lignes[i] = Liste.Items[i].data[Colonne].formatText(Liste.Columns[Colonne]).Trim();
			return Lignes;
		}

		/// <summary>
		/// The window of type T once shown. The list may be loaded again meanwhile (rows cleared
		/// while its chosen row is announced, see Ouvrir): the wait is taken up again.
		/// </summary>
		static T Fenetre<T>() where T : Form
		{
			for (int i = 0; i < 5; i++)
				try { return Poste.Fenetre<T>(); }
				catch (ArgumentOutOfRangeException) { }
			return Poste.Fenetre<T>();
		}

		static Browse.Browse Campagnes(ListeMailing Liste)
		{
			return Poste.Champ<Browse.Browse>(Liste, "browse");
		}

		/// <summary>Clients|Mailing is hidden before the login and shown with the Mailing rights.</summary>
		[Fact]
		public void LEntreeDuMenuSuitLeDroitMailing()
		{
			Assert.False(_P.Item(typeof(ListeMailing)).Visible);
			_P.Connecter(Poste.Droits(CSTRights.Mailing_read, CSTRights.Mailing_write));
			Assert.True(_P.Item(typeof(ListeMailing)).Visible);
		}

		/// <summary>
		/// The list shows the campaign with its counts; a campaign whose members are selected
		/// (flag 2) allows the vouchers, export and closing, and an open one the labels.
		/// </summary>
		[Fact]
		public void LaListeMontreLaCampagneEtSesActions()
		{
			ListeMailing Liste = Ouvrir();
			Browse.Browse B = Campagnes(Liste);
			Assert.Equal("Printemps", Textes(B, 0)[0]);
			Assert.Equal(4, B.Items[0].data[0].Apparence);
			Assert.True(Poste.Champ<Button>(Liste, "vExportation").Enabled);
			Assert.True(Poste.Champ<Button>(Liste, "vCloture").Enabled);
			Assert.True(Poste.Champ<Button>(Liste, "vButtonEtq").Enabled);
		}

		/// <summary>
		/// A new campaign (the list's create button, RechercheMailing) with one line filtering on
		/// the customers: saved in entmail with its XML filters, its members written to climailing
		/// and counted, flag 2.
		/// </summary>
		[Fact]
		public void UneCampagneCreeeSelectionneSesMembres()
		{
			ListeMailing Liste = Ouvrir();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			RechercheMailing R = (RechercheMailing)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<Control>(R, "avLibelle").Text = "ete";
			Poste.Champ<CheckBox>(R, "vCheckClient").Checked = true;
			Poste.Champ<Button>(R, "vOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT flag FROM entmail WHERE libelle = 'ete'")) == "2"), "campagne non calculée " + Convert.ToString(_P.Sql("SELECT flag FROM entmail WHERE libelle = 'ete'")) + Poste.Journal);
			Assert.Equal("3 3 2", Convert.ToString(_P.Sql("SELECT n_cl_lus || ' ' || n_cl_sel || ' ' || n_fam_sel FROM entmail WHERE libelle = 'ete'")));
			Assert.Equal("3", Convert.ToString(_P.Sql("SELECT COUNT(*) FROM climailing AS cl JOIN entmail AS ma ON(ma.no_entmail = cl.no_entmail) WHERE ma.libelle = 'ete'")));
			Assert.Contains("FiltreMailing", Convert.ToString(_P.Sql("SELECT filtres FROM entmail WHERE libelle = 'ete'")));
		}

		/// <summary>
		/// The mailing line excludes the members of the other campaigns, also when one of them
		/// ("vide") has no member yet: member 2 only.
		/// </summary>
		[Fact]
		public void UneCampagneSansMembreNExclutPasTout()
		{
			ListeMailing Liste = Ouvrir();
			_P.Sql("INSERT INTO entmail (no_entmail, libelle, date_exp, flag, filtres) VALUES (2, 'vide', current_date, 0, '')");
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			RechercheMailing R = (RechercheMailing)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<Control>(R, "avLibelle").Text = "ete";
			Poste.Champ<CheckBox>(R, "vCheckClient").Checked = true;
			Poste.Champ<CheckBox>(R, "vCheckMailing").Checked = true;
			Poste.Champ<Button>(R, "vOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT flag FROM entmail WHERE libelle = 'ete'")) == "2"), "campagne non calculée " + Poste.Journal);
			Assert.Equal("2", Convert.ToString(_P.Sql("SELECT string_agg(cl.no_membre::text, ',') FROM climailing AS cl JOIN entmail AS ma ON(ma.no_entmail = cl.no_entmail) WHERE ma.libelle = 'ete'")));
		}

		/// <summary>"Bons": a voucher of 10 in euros to each member of the campaign, linked to its line.</summary>
		[Fact]
		public void UnBonEstEmisPourChaqueMembre()
		{
			ListeMailing Liste = Ouvrir();
			Poste.Champ<Button>(Liste, "vGeneBon").PerformClick();
			GenerationBon G = Fenetre<GenerationBon>();
			Poste.Champ<MelnoBex.VNumericUpDown>(G, "vMontPour").Value = 10;
			Poste.Champ<RenraLix.AvRechFile>(G, "avMonnaie").Choix = "1";
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRechFile>(G, "avMonnaie").Text != ""), "monnaie non lue " + Poste.Journal);
			Poste.Champ<Button>(G, "vOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT COUNT(*) FROM bon")) == "2" && Convert.ToString(_P.Sql("SELECT COUNT(*) FROM climailing WHERE no_bon IS NOT NULL")) == "2"), "bons non émis " + _P.Sql("SELECT COUNT(*) || ' ' || (SELECT string_agg(COALESCE(no_bon::text, '-'), ',') FROM climailing) FROM bon") + " " + Poste.Journal);
			Assert.Equal("1 10.00 printemps, 3 10.00 printemps", Convert.ToString(_P.Sql("SELECT string_agg(no_membre || ' ' || to_char(montant, 'FM990.00') || ' ' || libelle, ', ' ORDER BY no_membre) FROM bon")));
		}

		/// <summary>"Exportation" (SelectDonnee): the chosen fields of each member written to the file.</summary>
		[Fact]
		public void LesMembresSontExportes()
		{
			ListeMailing Liste = Ouvrir();
			Poste.Champ<Button>(Liste, "vExportation").PerformClick();
			SelectDonnee S = Fenetre<SelectDonnee>();
			CheckedListBox Champs = Poste.Champ<CheckedListBox>(S, "vChamps");
			for (int i = 0; i < Champs.Items.Count; i++)
				if (Champs.Items[i].ToString() == "Client : Nom" || Champs.Items[i].ToString() == "Client : Prénom")
					Champs.SetItemChecked(i, true);
			string Fichier = Path.Combine(Path.GetTempPath(), "mailing-" + Guid.NewGuid().ToString("N") + ".csv");
			Poste.Champ<Control>(S, "vFichier").Text = Fichier;
			Poste.Champ<Button>(S, "vOk").PerformClick();
			try
			{
				Assert.True(Poste.Attendre(() => S.IsDisposed && File.Exists(Fichier)), "pas d'export " + Poste.Journal);
				Assert.Equal(new[] { "Nom;Prenom", "DUPONT;Jean", "MARTIN;Paul" }, File.ReadAllLines(Fichier));
			}
			finally { File.Delete(Fichier); }
		}

		/// <summary>
		/// "Clôture" (MailingCloture): the returns since the sending (member 1, family 1, 2 items,
		/// 50) and today's date saved; the list is read again and the button becomes "Historique".
		/// </summary>
		[Fact]
		public void LaClotureCompteLesRetours()
		{
			ListeMailing Liste = Ouvrir();
			Poste.Champ<Button>(Liste, "vCloture").PerformClick();
			MailingCloture C = Fenetre<MailingCloture>();
			Poste.Champ<Button>(C, "vOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT date_clo::date = current_date FROM entmail")) == "True"), "non clôturé " + Poste.Journal);
			Assert.Equal("1 1 2 50", Convert.ToString(_P.Sql("SELECT n_cl_ret || ' ' || n_fam_ret || ' ' || n_article || ' ' || trunc(ca) FROM entmail")));
			Browse.Browse B = Campagnes(Liste);
			Assert.True(Poste.Attendre(() => B.Items.Count == 1 && B.Items[0].data[2].Text != ""), "liste non relue " + C.DialogResult + " " + B.Items.Count + " " + Poste.Journal);
			B.Selected = 0;
			Assert.True(Poste.Attendre(() => Poste.Champ<Button>(Liste, "vCloture").Text == "&Historique"));
		}

		/// <summary>"Editions|Impression des étiquettes" opens 034's labels on the campaign's members.</summary>
		[Fact]
		public void LesEtiquettesSOuvrentSurLaCampagne()
		{
			ListeMailing Liste = Ouvrir();
			Poste.Gestionnaire(Liste, "vMenuItemEtiquette_Click", null, EventArgs.Empty);
			Clients.Etiquette.EtiquetteClient E = Fenetre<Clients.Etiquette.EtiquetteClient>();
			Assert.Equal("1", E.No_EntMail);
		}

		/// <summary>"Edition du rendement" opens 029's report builder on the campaign.</summary>
		[Fact]
		public void LeRendementSOuvreDansLeGenerateurDEtats()
		{
			ListeMailing Liste = Ouvrir();
			Poste.Gestionnaire(Liste, "vMenuItemRendement_Click", null, EventArgs.Empty);
			Fenetre<MReportDesigner.UI.Manager.ReportBuilder>();
		}
	}
}
