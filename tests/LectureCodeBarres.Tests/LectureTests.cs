using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Listes;
using ObnoTor;
using PlugIns;
using Xunit;
using static PlugIns.Addons.PluginComportement;

namespace LectureCodeBarres.Tests
{
	/// <summary>
	/// 067 LectureCodeBarres: a code typed or scanned in the barcode box (ControlCode) is resolved
	/// by QueVeuxTu in the background into what it stands for; several matches open the chooser
	/// (Ambiguite); none leaves a warning on the box, after the plug-ins' hooks (PluginLectureCode)
	/// had their turn; the settings (check digit, alphanumeric codes, partial match) that the
	/// plug-in declares.
	/// </summary>
	public class LectureTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public LectureTests()
		{
			// An item (model M10 in red, size S) with its barcode; a voucher of 15 €; an internal
			// card of 50 € sold for store 1; a customer card of Anne Martin of Lyon; the payment
			// "esp"; the sub-family "jup"; the salesperson 7 with his card. The cards' codes are of
			// the types the program writes them with: a prepaid card's (017 PCode, 11), a customer
			// card's own (a new TCode's, 23).
			_Poste.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_monnaies, nom) VALUES (1, 1, 1, 'lyon')");
			_Poste.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (11, 'S', 1)");
			_Poste.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (10, 'M10', 'robe')");
			_Poste.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (100, 10, 'rouge')");
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '4006381333931', 1), (2000, '2000000000015', 9), "
				+ "(3000, '3000000000014', 11), (4000, '4000000000013', 23), (7000, '7000000000017', 21)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 11, 100)");
			_Poste.Sql("INSERT INTO bon (no_bon, no_code, no_monnaies, montant, type_bon, date_validite) VALUES (20, 2000, 1, 15, 1, '2030-06-30')");
			_Poste.Sql("INSERT INTO cp_carte (no_cp_carte, no_code, no_cp_param, valeur, code, vendue, verrou, date_validite, date_depart) "
				+ "VALUES (30, 3000, 5, 50, '1234', true, false, '2030-06-30', '2024-01-01')");
			_Poste.Sql("INSERT INTO cp_param (no_cp_param, libelle) VALUES (5, 'carte')");
			_Poste.Sql("INSERT INTO cp_magasin (no_cp_param, no_magasin) VALUES (5, 1)");
			_Poste.Sql("INSERT INTO adresses (no_adresses, ville) VALUES (43, 'lyon')");
			_Poste.Sql("INSERT INTO familleclient (no_familleclient, no_adresses) VALUES (42, 43)");
			_Poste.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom) VALUES (41, 42, 'martin', 'anne')");
			_Poste.Sql("INSERT INTO carte (no_carte, no_membre) VALUES (40, 41)");
			_Poste.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (4000, 40)");
			_Poste.Sql("INSERT INTO reglement (no_reglement, type_reg, libelle) VALUES (50, 'esp', 'espèces')");
			_Poste.Sql("INSERT INTO sous_famille (no_sous_famille, code_rfs, libelle) VALUES (60, 'jup', 'jupes')");
			_Poste.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_code) VALUES (70, 7, 'durand', 'luc', 7000)");
		}

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>What the box resolved, in the fields each kind carries.</summary>
		static string Decrire(QueVeuxTu.RetourRecherche R)
		{
			if (R is QueVeuxTu.RetourArticle)
			{
				QueVeuxTu.RetourArticle A = (QueVeuxTu.RetourArticle)R;
				return "article " + A.No_CritMod + "/" + A.No_LibTaille + "/" + A.Code_Modele + "/" + A.LibelleCrit + "/" + A.Code;
			}
			if (R is QueVeuxTu.RetourBon)
			{
				QueVeuxTu.RetourBon B = (QueVeuxTu.RetourBon)R;
				return "bon " + B.No_Bon + "/" + B.Montant.ToString(CultureInfo.InvariantCulture) + "/" + B.Symbole + "/" + B.Date_Validite.ToString("yyyy-MM-dd");
			}
			if (R is QueVeuxTu.RetourCarteInterne)
			{
				QueVeuxTu.RetourCarteInterne C = (QueVeuxTu.RetourCarteInterne)R;
				return "carte " + C.No_CP_Carte + "/" + C.Valeur.ToString(CultureInfo.InvariantCulture) + "/" + C.SymboleMonataire + "/" + string.Join(",", C.No_Magasins);
			}
			if (R is QueVeuxTu.RetourClient)
			{
				QueVeuxTu.RetourClient C = (QueVeuxTu.RetourClient)R;
				return "client " + C.No_Membre + "/" + C.No_Carte + "/" + C.Nom + "/" + C.Ville;
			}
			if (R is QueVeuxTu.RetourReglement)
			{
				QueVeuxTu.RetourReglement G = (QueVeuxTu.RetourReglement)R;
				return "reglement " + G.No_Reglement + "/" + G.Libelle;
			}
			if (R is QueVeuxTu.RetourSousFamille)
			{
				QueVeuxTu.RetourSousFamille S = (QueVeuxTu.RetourSousFamille)R;
				return "sous-famille " + S.No_Sous_Famille + "/" + S.Libelle;
			}
			if (R is QueVeuxTu.RetourVendeur)
			{
				QueVeuxTu.RetourVendeur V = (QueVeuxTu.RetourVendeur)R;
				return "vendeur " + V.No_Vendeur + "/" + V.Code_Vendeur + "/" + V.Nom;
			}
			if (R is QueVeuxTu.RetourMultiplicateur)
				return "multiplicateur " + ((QueVeuxTu.RetourMultiplicateur)R).Facteur;
			return R.GetType().Name;
		}

		QueVeuxTu.RetourRecherche Resoudre(string Texte)
		{
			_Poste.Lire(Texte);
			Assert.True(Poste.Attendre(() => _Poste.Choix.Count > 0 || Poste.Ouverte<VCtrlHotSpot>() != null || Poste.Ouverte<Ambiguite>() != null),
				"nothing resolved for " + Texte);
			Assert.Single(_Poste.Choix);
			return _Poste.Choix[0];
		}

		/// <summary>
		/// Each kind of code the box reads, as the cashier types or scans it: an item, voucher,
		/// internal card, customer card or salesperson card by its barcode, a payment or a
		/// sub-family by its code, a customer by a word of his name, the multiplier as "*" and the
		/// factor. One match is handed to the window (EvRechercheTerminee).
		/// </summary>
		[Theory]
		[InlineData("4006381333931", "article 100/11/M10/rouge/4006381333931")]
		[InlineData("2000000000015", "bon 20/15.00/€/2030-06-30")]
		[InlineData("3000000000014", "carte 30/50.00/€/1")]
		[InlineData("4000000000013", "client 41/40/martin/lyon")]
		[InlineData("esp", "reglement 50/espèces")]
		[InlineData("jup", "sous-famille 60/jupes")]
		[InlineData("7000000000017", "vendeur 70/7/durand")]
		[InlineData("Anne", "client 41/40/martin/lyon")]
		[InlineData("*3", "multiplicateur 3")]
		public void UnCodeLuDonneCeQuIlDesigne(string Texte, string Attendu)
		{
			Assert.Equal(Attendu, Decrire(Resoudre(Texte)));
			Assert.Null(Poste.Ouverte<Ambiguite>());
		}

		/// <summary>
		/// A word of a model's label finds its item by its own barcode (type 0, as Fiche Stock makes
		/// it): after the model is renamed, by a word of the new label and no more by the old.
		/// </summary>
		[Fact]
		public void UnMotDuLibelleTrouveLeModeleRenomme()
		{
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1003, '2000000001005', 0)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1003, 11, 100)");
			_Poste.Sql("UPDATE modele SET libelle = 'pull marin' WHERE no_modele = 10");
			Assert.Equal("article 100/11/M10/rouge/2000000001005", Decrire(Resoudre("Marin")));
			_Poste.Lire("robe");
			Assert.True(Poste.Attendre(() => Poste.Ouverte<VCtrlHotSpot>() != null), "found by the old label " + Poste.Journal);
			Assert.Single(_Poste.Choix);
		}

		/// <summary>
		/// A code that both an item and a customer card carry: the chooser lists the two, and the
		/// one the user selects is handed to the window.
		/// </summary>
		[Fact]
		public void PlusieursCorrespondancesOuvrentLeChoix()
		{
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (5000, '5000000000018', 1), (5001, '5000000000018', 17)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (5000, 11, 100)");
			_Poste.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (5001, 40)");

			_Poste.Lire("5000000000018");
			Ambiguite Choix = null;
			Assert.True(Poste.Attendre(() => (Choix = Poste.Ouverte<Ambiguite>()) != null), "no chooser");
			Assert.Empty(_Poste.Choix);
			BListView Liste = (BListView)Choix.Controls.Find("bList", true)[0];
			Assert.True(Poste.Attendre(() => Liste.Items.Count == 2), "the chooser lists " + Liste.Items.Count);
			int Client = -1;
			for (int i = 0; i < Liste.Items.Count; i++)
				if (Liste.Items[i].data[Liste.Columns.Count].donnee is QueVeuxTu.RetourClient)
					Client = i;
			Assert.True(Client >= 0);
			Liste.Selected = Client;
			((Button)Choix.Controls.Find("vSelect", true)[0]).PerformClick();

			Assert.Single(_Poste.Choix);
			Assert.Equal("client 41/40/martin/lyon", Decrire(_Poste.Choix[0]));
			Assert.True(Poste.Attendre(() => Choix.IsDisposed || !Choix.Visible), "the chooser stays open");
		}

		/// <summary>
		/// A code that nothing carries and no plug-in claims: the box shows the "unknown code"
		/// warning, keeps the code and does not let the user leave it with it.
		/// </summary>
		[Fact]
		public void UnCodeInconnuEstSignaleSurLaCase()
		{
			_Poste.Lire("5901234123457");
			VCtrlHotSpot Bulle = null;
			Assert.True(Poste.Attendre(() => (Bulle = Poste.Ouverte<VCtrlHotSpot>()) != null), "no warning " + Poste.Journal);
			Assert.StartsWith("Erreur 0x0900000F", Poste.Avertissement(Bulle));
			Assert.Empty(_Poste.Choix);
			Assert.Equal("5901234123457", _Poste.Code.Text);

			CancelEventArgs Sortie = new CancelEventArgs();
			typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Poste.Code, new object[] { Sortie });
			Assert.True(Sortie.Cancel);
		}

		/// <summary>
		/// An unknown numeric code whose check digit is wrong: with the check on (the default),
		/// the warning gives the key it should have; with the setting off, it is only unknown.
		/// </summary>
		[Fact]
		public void LaCleDeControleEstVerifieeSelonLeReglage()
		{
			_Poste.Lire("5901234123458");
			VCtrlHotSpot Bulle = null;
			Assert.True(Poste.Attendre(() => (Bulle = Poste.Ouverte<VCtrlHotSpot>()) != null), "no warning " + Poste.Journal);
			Assert.Equal("Erreur 0x09000010 / 7", Poste.Avertissement(Bulle));
			Bulle.Close();
			Poste.Attendre(() => Bulle.IsDisposed, 2000);

			Parametre.CurrentUser.Params["ParamsVerifeCle"] = false;
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			_Poste.Lire("5901234123458");
			Assert.True(Poste.Attendre(() => (Bulle = Poste.Ouverte<VCtrlHotSpot>()) != null), "no warning " + Poste.Journal);
			Assert.StartsWith("Erreur 0x0900000F", Poste.Avertissement(Bulle));
		}

		/// <summary>
		/// A scanned code made of a generic code and one more digit: found only when the partial
		/// match is set, as the item of the generic code (its barcode shown).
		/// </summary>
		[Fact]
		public void LaRecherchePartielleTrouveLeCodeGenerique()
		{
			_Poste.Sql("INSERT INTO code (no_code, code, type) VALUES (1001, '2012345', 31), (1002, '4006381333948', 0)");
			_Poste.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1001, 11, 100), (1002, 11, 100)");

			_Poste.Lire("20123459");
			Assert.True(Poste.Attendre(() => Poste.Ouverte<VCtrlHotSpot>() != null), "found without the partial match " + Poste.Journal);
			Assert.Empty(_Poste.Choix);
			Poste.Ouverte<VCtrlHotSpot>().Close();

			Parametre.CurrentUser.Params["ParamsCodeBarresparciel"] = true;
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			Assert.Equal("article 100/11/M10/rouge/4006381333948", Decrire(Resoudre("20123459")));
			Assert.Equal(RepCommon.TTypeDeCode.Generique, ((QueVeuxTu.RetourArticle)_Poste.Choix[0]).TypeCode);
		}

		/// <summary>
		/// A code that nothing in the base carries is offered to the plug-ins' hooks
		/// (PluginLectureCode) as their licence allows: the hook of the plug-in of the program's
		/// folder that needs its client specific does not run while the licence lacks it (the code
		/// stays unknown); behind the login with the licence carrying it, it recognises the code and
		/// answers with its customer, which the box hands to the window.
		/// </summary>
		[Fact]
		public void UnPluginReclameLeCodeSelonSaLicence()
		{
			_Poste.Lire("990000000019");
			VCtrlHotSpot Bulle = null;
			Assert.True(Poste.Attendre(() => (Bulle = Poste.Ouverte<VCtrlHotSpot>()) != null), "no warning " + Poste.Journal);
			Assert.DoesNotContain("990000000019", CodeDuTest.Lus);
			Bulle.Close();
			Poste.Attendre(() => Bulle.IsDisposed, 2000);

			_Poste.Licence("LectureTest");
			_Poste.Lire("990000000019");
			Assert.True(Poste.Attendre(() => _Poste.Choix.Count > 0 || Poste.Ouverte<VCtrlHotSpot>() != null), "nothing " + Poste.Journal);
			Assert.Null(Poste.Ouverte<VCtrlHotSpot>());
			Assert.Equal("client 41//martin/", Decrire(_Poste.Choix[0]));
			Assert.Equal("990000000019", CodeDuTest.Lus[CodeDuTest.Lus.Count - 1]);
		}

		/// <summary>
		/// The plug-in's settings stand in the client's parameters under System with their
		/// defaults (check digit on, alphanumeric codes and partial match off); the alphanumeric
		/// setting, which only the sales window (093) reads, is applied to the options as saved
		/// (the other two are shown at work above).
		/// </summary>
		[Fact]
		public void LesReglagesSontDeclaresEtAppliques()
		{
			TemplateObjet.ParamsControl.ParamsSet Set = Parametre.Params.Set;
			Assert.Equal("system", Set["ParamsVerifeCle"].Category);
			Assert.Equal(true, Set["ParamsVerifeCle"].DefaultValue);
			Assert.Equal(false, Set["ParamsVerifeAlpha"].DefaultValue);
			Assert.Equal(false, Set["ParamsCodeBarresparciel"].DefaultValue);
			Assert.False(ParamCodeBarres.OptionCodeBarres.VerifeAlpha);

			Parametre.CurrentUser.Params["ParamsVerifeAlpha"] = true;
			PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			Assert.True(ParamCodeBarres.OptionCodeBarres.VerifeAlpha);
		}
	}

	/// <summary>
	/// A plug-in of the program's folder with a barcode hook, as 061 Ralvemex or 083 Private have
	/// one behind their client specific: it recognises the customer codes of its own numbering ("99" and ten digits) and
	/// answers with the customer they stand for.
	/// </summary>
	public class PluginDuTest : Plugin
	{
		protected override string GetName()
		{
			return "LectureCodeBarres.Tests";
		}

		protected override string GetSpecificsNeed()
		{
			return "LectureTest";
		}

		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[] { new PluginLectureCode(typeof(CodeDuTest)) };
		}
	}

	public class CodeDuTest : IPluggable
	{
		public static readonly System.Collections.Generic.List<string> Lus = new System.Collections.Generic.List<string>();
		public event EventHandler EvPlugIn;

		public void RunPlug(PluginEntry Options, object Param)
		{
			PluginComportementEnvironment Env = (PluginComportementEnvironment)Param;
			QueVeuxTu Recherche = (QueVeuxTu)Env.Context[0];
			Lus.Add(Recherche.ChampRecherche);
			if (Recherche.ChampRecherche.Length == 12 && Recherche.ChampRecherche.StartsWith("99"))
			{
				QueVeuxTu.RetourClient Client = new QueVeuxTu.RetourClient();
				Client.TypeInformation = QueVeuxTu.TypeInformation.Client;
				Client.No_Membre = "41";
				Client.Nom = "martin";
				Recherche.Informations.Add(Client);
			}
			if (EvPlugIn != null)
				EvPlugIn(this, EventArgs.Empty);
		}
	}
}
