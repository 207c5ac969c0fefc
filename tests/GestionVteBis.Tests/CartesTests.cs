using System;
using System.Linq;
using System.Windows.Forms;
using GestionVteBis.Cartepaiement;
using JaldaNex;
using MelnoBex;
using Plugins.Tests;
using Listes;
using Xunit;

namespace GestionVteBis.Tests
{
	/// <summary>
	/// 014's prepaid (internal) cards in the client: the card types (Ventes|Cartes pré-payées|
	/// Paramétrage), the list of cards, a card record and its print on the card printer, the till's
	/// barcode hook.
	/// </summary>
	public class CartesTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public CartesTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies) VALUES (1, 1, 'NORD', 'LILLE', 1)");
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, flag) VALUES (1, 'CARTE', 'Carte cadeau', 2)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (1, 1, 'Carte')");
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>Clicks a list's create button and returns the record window it opens.</summary>
		public static Form Creer(Form Liste)
		{
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Button Creer = Poste.Champ<Button>(Liste, "vButtonCreate");
			Assert.True(Creer.Enabled, "création refusée");
			Creer.PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is IBrowseRecordFormTemplateContainer)) != null && Fiche.Visible), "la fiche ne s'ouvre pas " + Poste.Journal);
			return Fiche;
		}

		/// <summary>Clicks OK on a record window and waits for it to close (the write done).</summary>
		public static void Valider(Form Fiche)
		{
			IBrowseRecordFormTemplate Contenu = ((IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();
			Assert.True(Poste.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "la fiche ne se ferme pas après l'écriture " + Poste.Journal);
			Assert.True(Contenu.GetIfRecordValidated(), "non validée " + Poste.Journal);
		}

		/// <summary>
		/// Paramétrage des cartes pré-payées is hidden before the login and shown behind it with the
		/// right to read the prepaid cards; a card type created in its list (name, sold model,
		/// validity of 30 days from the sale, store) is written by the server in cp_param with its
		/// options and in cp_magasin.
		/// </summary>
		[Fact]
		public void UnTypeDeCarteEstCreeDepuisLeParametrage()
		{
			VBaseMenuItem Item = _P.Item(typeof(TCartePaiement));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie));
			Assert.True(Item.Visible);

			TCartePaiement Liste = _P.Ouvrir<TCartePaiement>();
			Form Fiche = Creer(Liste);
			ModifTCartePaiement Type = (ModifTCartePaiement)((IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<TextBox>(Type, "vLibelleCarte").Text = "Carte cadeau";
			RenraLix.AvCritmod Modele = Poste.Champ<RenraLix.AvCritmod>(Type, "avModele");
			Modele.Choix = "1";
			Assert.True(Poste.Attendre(() => Modele.Text != ""), "modèle non lu " + Poste.Journal);
			Poste.Champ<AvComboBoxEnum>(Type, "avComboDateValidite").SelectedItem = GestionBase.Carte.Validite.RelativeCreation;
			Poste.Champ<VNumericUpDown>(Type, "vJours").ValueInt = 30;
			Valider(Fiche);

			Assert.Equal("Carte cadeau", _P.Sql("SELECT libelle FROM cp_param WHERE no_critmod = 1"));
			string Options = (string)_P.Sql("SELECT paramobject FROM cp_param WHERE no_critmod = 1");
			Assert.Contains("<TypeValidite>RelativeCreation</TypeValidite>", Options);
			Assert.Contains("<NombreDeJour>30</NombreDeJour>", Options);
		}

		/// <summary>The card type 5 (its options as the settings window writes them), sold in store 1.</summary>
		void TypeDeCarte(bool ImprimeLeCode, string CodeDeReconnaissance)
		{
			GestionBase.ClassWrite.OptionCPXml Xml = new GestionBase.ClassWrite.OptionCPXml();
			Xml.OptionCP.ImprimeLeCode = ImprimeLeCode;
			Xml.OptionCP.TextCarte = "CARTE CADEAU";
			Xml.OptionCP.ValeurMax = false;
			Xml.OptionCP.CodePre = CodeDeReconnaissance != "";
			Xml.OptionCP.CodeDeReconnaissance = CodeDeReconnaissance;
			_P.Sql("INSERT INTO cp_param (no_cp_param, no_critmod, libelle, paramobject) VALUES (5, 1, 'Carte cadeau', '" + Xml.ToXml().Replace("'", "''") + "')");
			_P.Sql("INSERT INTO cp_magasin (no_cp_param, no_magasin) VALUES (5, 1)");
		}

		/// <summary>
		/// Liste des cartes pré-payées shows the name of the card's client in its Client column.
		/// </summary>
		[Fact]
		public void LaListeDesCartesMontreLeNomDuClient()
		{
			TypeDeCarte(true, "");
			_P.Sql("INSERT INTO membre (no_membre, nom, prenom) VALUES (3, 'dupont', 'jean')");
			_P.Sql("INSERT INTO cp_carte (no_cp_carte, no_cp_param, no_membre, valeur) VALUES (1, 5, 3, 50)");
			_P.Connecter(Poste.Droits(CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie));
			Browse.Browse Cartes = Poste.Champ<Browse.Browse>(_P.Ouvrir<ListCarteInterne>(), "browse");
			Assert.True(Poste.Attendre(() => Cartes.Items.Count == 1), "liste " + Poste.Journal);
			Assert.Equal("DUPONT Jean", Cartes.Items[0].data[2].formatText((Listes.BColumnHeader)Cartes.Columns[2]).Trim());
		}

		/// <summary>
		/// Liste des cartes pré-payées (ListCarteInterne, written for the menu entry) lists the
		/// cards; a card created from it in ModifCartePaiement (type, amount, start date) is written
		/// by the server in cp_carte with a barcode of the default mask (27...), shown in the list,
		/// and, the card printer being set (066: Eltron card labels on the parallel port, 082 writes
		/// the port to the file its setting names), printed there with its text and barcode.
		/// </summary>
		[Fact]
		public void UneCarteCreeeDepuisLaListeEstImprimee()
		{
			TypeDeCarte(true, "");
			string Port = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "h014-" + Guid.NewGuid().ToString("N") + "-LPT1");
			VBaseMenuItem Item = _P.Item(typeof(ListCarteInterne));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie));
			Assert.True(Item.Visible);
			Port.TOptionLPT Lpt = new Port.TOptionLPT();
			Lpt.PortName = Port;
			Parametre.CurrentUser.Params["ParamsIEltronEtiqueCarte"] = true;
			Parametre.CurrentUser.Params["ParamsIEltronCarte"] = new Port.SerialiseurOption(Lpt);
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			try
			{
				ListCarteInterne Liste = _P.Ouvrir<ListCarteInterne>();
				Form Fiche = Creer(Liste);
				ModifCartePaiement Carte = (ModifCartePaiement)((IBrowseRecordFormTemplateContainer)Fiche).GetContain();
				RenraLix.AvRechFile Type = Poste.Champ<RenraLix.AvRechFile>(Carte, "avRechTypeCarte");
				Type.Choix = "5";
				Poste.Gestionnaire(Carte, "avRechTypeCarte_DataValidated", Type, EventArgs.Empty);
				Assert.True(Poste.Attendre(() => Poste.Champ<object>(Carte, "_CP_Param") != null), "type non lu " + Poste.Journal);
				Poste.Champ<LienSGBDM.UIs.SchemaNumericUpDown>(Carte, "vMontant").Value = 50;
				Valider(Fiche);

				Assert.Equal(50m, Convert.ToDecimal(_P.Sql("SELECT valeur FROM cp_carte WHERE no_cp_param = 5")));
				// Valid from today (the window's start date, taken when it opened): the till, which
				// compares it with the day's date, takes the card today.
				Assert.Equal(true, _P.Sql("SELECT date_depart = CURRENT_DATE FROM cp_carte WHERE no_cp_param = 5"));
				string Code = (string)_P.Sql("SELECT c.code FROM cp_carte AS cp LEFT JOIN code AS c ON (c.no_code = cp.no_code)");
				Assert.StartsWith("27", Code);
				Browse.Browse Cartes = Poste.Champ<Browse.Browse>(Liste, "browse");
				Assert.True(Poste.Attendre(() => Cartes.Items.Count == 1), "liste " + Poste.Journal);

				string Imprime = "";
				// The printing task may still hold the port open (Mono opens a write-only file without sharing).
				Assert.True(Poste.Attendre(() => { try { return System.IO.File.Exists(Port) && (Imprime = System.IO.File.ReadAllText(Port)).EndsWith("P1\n"); } catch (System.IO.IOException) { return false; } }), "rien sur l'imprimante de cartes " + Poste.Journal);
				Assert.StartsWith("N\nD15\n", Imprime);
				Assert.Contains("N,\"CARTE CADEAU        \"\n", Imprime);
				Assert.Contains(",E30,2,1,80,B,\"" + Code.PadLeft(13, '0') + "\"", Imprime);
			}
			finally
			{
				System.IO.File.Delete(Port);
			}
		}
	
		/// <summary>
		/// The till's barcode hook (PluginCodeCarteInterne, a PluginLectureCode entry of the
		/// plug-in): the till (093 OVentes.Add) hands the code search the recognition codes of the
		/// store's card types (CartePrePayee.ReturnParamPlug); a scanned code that stands nowhere in
		/// the base but starts with a card type's code ("21", then the size order - 1 on two
		/// digits) is taken by the hook, which answers with the card type's item in that size,
		/// tagged with the code and the card type for the sale.
		/// </summary>
		[Fact]
		public void UnCodeDeCartePrePayeeDonneLArticleDeLaCarte()
		{
			TypeDeCarte(false, "21");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (11, 'UNIQUE', 1)");
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '3000000000014', " + (int)RepCommon.TTypeDeCode.Gencod + ")");
			_P.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 11, 1)");
			_P.Connecter(Poste.Droits(CSTRights.Params_ReadCartePaie));

			CartePrePayee Cartes = new CartePrePayee(new TemplateObjet.ProgressTraitment(), LienSGBDM.SGBDM.ListeConnexions, "1");
			string Code = "2100" + "0001234";
			Code += TemplateObjet.API.Ean13.CalCulKey(Code);
			TextBox Saisie = new TextBox();
			_P.Principale.Controls.Add(Saisie);
			LectureCodeBarres.QueVeuxTu Trouve = null;
			LectureCodeBarres.QueVeuxTu Recherche = new LectureCodeBarres.QueVeuxTu(Saisie, _P.Principale,
				delegate (DesignProgress.Traitment Source, Exception Error, ref bool Traite) { Trouve = (LectureCodeBarres.QueVeuxTu)Source.ContextReturnData; });
			Recherche.No_Magasin = "1";
			Recherche.ParamsPlug.AddRange(Cartes.ReturnParamPlug());
			Recherche.Rechercher(Code);

			Assert.True(Poste.Attendre(() => Recherche.Informations.Count > 0), "le code n'est pas reconnu " + Poste.Journal);
			LectureCodeBarres.QueVeuxTu.RetourArticle Article = Assert.IsType<LectureCodeBarres.QueVeuxTu.RetourArticle>(Recherche.Informations[0]);
			Assert.Equal("1", Article.No_CritMod);
			Assert.Equal("11", Article.No_LibTaille);
			Assert.Equal("CARTE", Article.Code_Modele);
			RechercheCode Carte = Assert.IsType<RechercheCode>(Article.Tag);
			Assert.Equal(Code, Carte.RCode);
			Assert.Equal("5", Carte.No_CP_Param);
		}
	}
}
