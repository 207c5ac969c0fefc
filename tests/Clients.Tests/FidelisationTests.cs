using System;
using System.Linq;
using System.Windows.Forms;
using Clients.Carte;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Clients.Tests
{
	/// <summary>
	/// Clients|Fidélisation: card types, automatic gift vouchers, the card list.
	/// </summary>
	public class FidelisationTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public FidelisationTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'NORD', 1)");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin) VALUES (1, 1)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, chef) VALUES (1, 1, 'dupont', 'jean', true)");
			string Xml = new GestionBase.Carte.SerialiseurOption(new GestionBase.Carte.TRemise()).ToXml().Replace("'", "''");
			_P.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (5, 'remise', '" + Xml + "')");
			_P.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, n_point) VALUES (7, 1, 5, 12)");
			_P.Sql("INSERT INTO paramchauto (no_paramchauto, libelle, paramobject) VALUES (4, 'noel', '')");
			_P.Connecter(Poste.Droits(CSTRights.Client_ParametrageCarte, CSTRights.Client_ChequeAuto, CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte));
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		static Listes.BListView Liste(Form F, string Nom, int N)
		{
			Listes.BListView L = Poste.Champ<Listes.BListView>(F, Nom);
			Assert.True(Poste.Attendre(() => L.Items.Count == N), F.Name + " lists " + L.Items.Count + " " + Poste.Journal);
			return L;
		}

		/// <summary>Créer on a list; the record window it opens.</summary>
		static Form Creer(Form F)
		{
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(F, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "the record does not open " + Poste.Journal);
			return Fiche;
		}

		/// <summary>
		/// A rule's record: named, of the generation type picked (which opens its thresholds), with
		/// its thresholds typed in their grid ({row, column, value}).
		/// </summary>
		static ParamChAutoModif Regle(Form Fiche, string Nom, GestionBase.Carte.TypeChAuto Type, int Paliers, params int[][] Cases)
		{
			ParamChAutoModif C = (ParamChAutoModif)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<LienSGBDM.UIs.SchemaTextBox>(C, "vLibelle").Text = Nom;
			Listes.BListView Seuils = Poste.Champ<Listes.BListView>(C, "ListeChAutoSeuil");
			Assert.True(Poste.Attendre(() => Seuils.Items.Count == 1), "the record is not filled " + Poste.Journal);
			Poste.Champ<MelnoBex.AvComboBoxEnum>(C, "avAction").SelectedItem = Type;
			Assert.True(Seuils.Enabled, "the thresholds stay disabled");
			Poste.Champ<MelnoBex.VNumericUpDown>(C, "vChAutoPaliers").ValueInt = Paliers;
			System.Reflection.MethodInfo Valider = typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			foreach (int[] Case in Cases)
			{
				Seuils.EditCase(Case[0], Case[1]);
				Seuils.GetControlSaisie().Donnee = Case[2];
				Valider.Invoke(Seuils, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
			}
			return C;
		}

		/// <summary>
		/// Type des cartes lists the card types; a discount card type created there (Créer ->
		/// ParamTypeCarteModif) is written with its options.
		/// </summary>
		[Fact]
		public void UnTypeDeCarteEstCree()
		{
			ParamTypeCarte F = _P.Ouvrir<ParamTypeCarte>();
			Liste(F, "browse", 1);
			Form Fiche = Creer(F);
			ParamTypeCarteModif C = (ParamTypeCarteModif)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<LienSGBDM.UIs.SchemaTextBox>(C, "vLibelle").Text = "Or";
			Poste.Champ<MelnoBex.AvComboBoxEnum>(C, "avTypeCarte").SelectedItem = GestionBase.Carte.TypeCarte.CarteRemise;
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT count(*) FROM typecarte WHERE libelle = 'or'")) == "1"), "the card type is not written " + Poste.Journal);
			Assert.Contains("CarteRemise", Convert.ToString(_P.Sql("SELECT paramobject FROM typecarte WHERE libelle = 'or'")));
		}

		/// <summary>
		/// Chèques cadeaux en automatique → Créer opens the rule's record (its rounding read from
		/// the record's resources); the generation type picked opens its settings, and the rule
		/// named, with two thresholds typed in their grid, is written with them and the store chosen.
		/// </summary>
		[Fact]
		public void UnChequeCadeauAutomatiqueEstCree()
		{
			Form Fiche = Creer(_P.Ouvrir<ChAuto>());
			Regle(Fiche, "Fidelite", GestionBase.Carte.TypeChAuto.Montant, 2, new[] { 0, 1, 50 }, new[] { 0, 2, 5 }, new[] { 1, 1, 100 }, new[] { 1, 2, 12 });
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT count(*) FROM paramchauto AS p JOIN paramchautomagasin AS m ON (m.no_paramchauto = p.no_paramchauto) WHERE p.libelle = 'fidelite' AND m.no_magasin = 1")) == "1"), "the rule is not written " + Poste.Journal);
			GestionBase.Carte.TOptionChAuto Options = GestionBase.Carte.TOptionChAuto.LoadFromXML(Convert.ToString(_P.Sql("SELECT paramobject FROM paramchauto WHERE libelle = 'fidelite'")));
			Assert.Equal(GestionBase.Carte.TypeChAuto.Montant, Options.TypeChAuto);
			Assert.Equal("50:5 100:12", string.Join(" ", Options.Paliers.Select(p => p.Seuil.ToString("0") + ":" + p.Remise.ToString("0"))));
		}

		/// <summary>
		/// The rule's check refuses a threshold left with a voucher of zero, and two thresholds
		/// giving the same voucher, rather than failing on them.
		/// </summary>
		[Fact]
		public void UnChequeNulOuEnDoubleEstRefuse()
		{
			Form Fiche = Creer(_P.Ouvrir<ChAuto>());
			ParamChAutoModif C = Regle(Fiche, "Double", GestionBase.Carte.TypeChAuto.Montant, 2, new[] { 0, 1, 50 }, new[] { 0, 2, 5 }, new[] { 1, 1, 100 });
			System.Reflection.MethodInfo Verifier = typeof(ParamChAutoModif).GetMethod("CheckData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			Assert.False((bool)Verifier.Invoke(C, null), "a voucher of zero is accepted");
			Poste.Champ<Listes.BListView>(C, "ListeChAutoSeuil").Items[1].data[2].donnee = 5;
			Assert.False((bool)Verifier.Invoke(C, null), "the same voucher twice is accepted");
		}

		/// <summary>
		/// A rule of type "Pourcentage du débit en cours" gets its Arrondi page, whose list and
		/// Créer lie inside it; a rounding step made there (070 FromBornArrondi) is written with
		/// the rule.
		/// </summary>
		[Fact]
		public void UnPalierDArrondiSAjouteAuChequeAutomatique()
		{
			Form Fiche = Creer(_P.Ouvrir<ChAuto>());
			ParamChAutoModif C = Regle(Fiche, "Debit", GestionBase.Carte.TypeChAuto.PourcentageDebit, 1, new[] { 0, 1, 100 }, new[] { 0, 2, 5 });
			TabPage Page = Poste.Champ<TabPage>(C, "vTArrondi");
			Poste.Champ<TabControl>(C, "vTabTypeCarte").SelectedTab = Page;
			Button Nouveau = Poste.Champ<Button>(Poste.Champ<Control>(C, "controlArrondi1"), "vBCreer");
			Assert.True(Poste.Attendre(() => Nouveau.Visible && Page.RectangleToClient(Nouveau.RectangleToScreen(Nouveau.ClientRectangle)).Bottom <= Page.ClientSize.Height), "Créer lies below its page");

			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Nouveau.PerformClick();
			Form Borne = null;
			Assert.True(Poste.Attendre(() => (Borne = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f.Visible)) != null), "no rounding step window " + Poste.Journal);
			Poste.Champ<MelnoBex.VNumericUpDown>(Borne, "vNBorne").Value = 10;
			Poste.Champ<ComboBox>(Borne, "vCType").SelectedIndex = (int)TemplateObjet.ParamsControl.TypeParametre.BorneArrondi.TypeArrondi.Superieur;
			Poste.Champ<Button>(Borne, "vOk").PerformClick();
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT count(*) FROM paramchauto WHERE libelle = 'debit'")) == "1"), "the rule is not written " + Poste.Journal);
			GestionBase.Carte.TOptionChAuto Options = GestionBase.Carte.TOptionChAuto.LoadFromXML(Convert.ToString(_P.Sql("SELECT paramobject FROM paramchauto WHERE libelle = 'debit'")));
			Assert.Equal("0:Aucun 10:Superieur", string.Join(" ", Options.Arrondi.BorneArrondis.Select(b => b.BorneInferieur.ToString("0") + ":" + b.TArrondi)));
		}

		/// <summary>
		/// Chèques cadeaux en automatique lists the automatic gift voucher settings; Liste des
		/// cartes lists the customers' cards with their type and holder.
		/// </summary>
		[Fact]
		public void LesChequesAutomatiquesEtLesCartesSontListes()
		{
			Liste(_P.Ouvrir<ChAuto>(), "browse", 1);
			Listes.BListView L = Liste(_P.Ouvrir<AllCartes>(), "browse", 1);
			Assert.Equal("7", Convert.ToString(((Browse.Browse)L).GetChampDeReference(0)));
		}
	}
}
