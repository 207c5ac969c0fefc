using System;
using System.Linq;
using System.Windows.Forms;
using DesignProgress;
using JaldaNex;
using LectureCodeBarres;
using LienSGBDM;
using Referencier.Tests;
using Xunit;

namespace Private.Tests
{
	/// <summary>
	/// The till hook PluginCodePrivate, registered by the plug-in Private.PluginParametrage (found
	/// by the client's scan of its folder) through 067's hook PluginLectureCode: an EAN-13 that
	/// nothing in the base carries and that starts with the prefix of a card type of the till's
	/// store, searched as the till's search runs it (093 OVentes.Add: 067 QueVeuxTu with the
	/// till's store, over the card types the till loads when it opens, OVentes.LTypeCartes), is
	/// unknown while the licence lacks the specific "Private"; with it, the hook opens the new
	/// customer record (034 ClientsModif) pre-filled with that card type; once validated the till
	/// gets the new customer, whose card carries the scanned code.
	/// </summary>
	public class CodePrivateTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		[Fact]
		public void UneCarteDuPrefixeOuvreLaFicheClientPreRemplie()
		{
			GestionBase.Carte.TRemise Option = new GestionBase.Carte.TRemise();
			Option.EncodageDefaut = false;
			Option.FormatCode = "2712";
			string Xml = new GestionBase.Carte.SerialiseurOption(Option).ToXml().Replace("'", "''");
			_Poste.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (16384, 'privée', '" + Xml + "')");
			_Poste.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'Lyon', 1)");
			_Poste.Sql("INSERT INTO cartemagasin (no_typecarte, no_magasin) VALUES (16384, 1)");
			_Poste.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_Poste.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_Poste.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (5, 'remise', '" + new GestionBase.Carte.SerialiseurOption(new GestionBase.Carte.TRemise()).ToXml().Replace("'", "''") + "')");
			_Poste.Connecter(new Rights(true));
			// The card type of new customers (034's setting ParamsCarteDefaut): not the scanned one.
			Parametre.CurrentUser.Params["ParamsCarteDefaut"] = "5";
			// The card types of the till, as it loads them when it opens (OVentes: every typecarte
			// not in quarantine, read by TTypeCarte.CreateTypeCarte).
			RepGestionSQL.SQLDirectReader Lecture = new RepGestionSQL.SQLDirectReader(SGBDM.ListeConnexions);
			Lecture.RawTraitement += delegate (RepGestionSQL.SQLDirectReader Reader)
			{
				lock (Ventes.OVentes.LTypeCartes)
				{
					Ventes.OVentes.LTypeCartes.Clear();
					Ventes.OVentes.LTypeCartes.Add(GestionBase.ClassWrite.TTypeCarte.CreateTypeCarte("16384", Reader));
				}
			};
			Lecture.Execute(new TemplateObjet.ProgressTraitment());
			string Corps = "271200000042";
			string Code = Corps + TemplateObjet.API.Ean13.CalCulKey(Corps);

			ObnoTor.VForm Caisse = new ObnoTor.VForm();
			Caisse.Show();
			int Fins = 0;
			QueVeuxTu Recherche = null;
			Traitment.TraitmentCompleteEventHandler Fin = delegate (Traitment Source, Exception Error, ref bool Handled) { Fins++; };

			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Recherche = new QueVeuxTu(Caisse, Caisse, Fin) { No_Magasin = "1" };
			Recherche.Rechercher(Code);
			Assert.True(Poste.Attendre(() => Fins == 1), "la recherche ne finit pas " + Poste.Journal);
			Assert.Empty(Recherche.Informations);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer);

			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Private"));
			PlugIns.PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			Recherche = new QueVeuxTu(Caisse, Caisse, Fin) { No_Magasin = "1" };
			Recherche.Rechercher(Code);
			Form F = null;
			Assert.True(Poste.Attendre(() => (F = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "no customer record " + Poste.Journal);
			Clients.ClientsModif C = (Clients.ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			RenraLix.AvRechFile Carte = Poste.Champ<RenraLix.AvRechFile>(C, "avRechFileCarte");
			Assert.True(Poste.Attendre(() => Carte.Choix == "16384"), "the record is not pre-filled " + Poste.Journal);
			Assert.False(Carte.Enabled);
			Poste.Champ<MelnoBex.VTextBox>(C, "vTextBoxNom").Text = "LEROY";
			RenraLix.AvRecherche M = Poste.Champ<RenraLix.AvRecherche>(C, "avRechercheMagasin");
			M.Choix = "1";
			Assert.True(Poste.Attendre(() => M.Text != ""), "the store is not read " + Poste.Journal);
			Poste.Champ<Button>(F, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Fins == 2), "the till gets no customer " + Poste.Journal);
			string Membre = Assert.IsType<QueVeuxTu.RetourClient>(Assert.Single(Recherche.Informations)).No_Membre;
			Assert.Equal("leroy", Convert.ToString(_Poste.Sql("SELECT nom FROM membre WHERE no_membre = " + Membre)));
			Assert.Equal(Code + " 16384", Convert.ToString(_Poste.Sql("SELECT cd.code || ' ' || c.no_typecarte FROM carte AS c JOIN codecarte AS cc ON (cc.no_carte = c.no_carte) JOIN code AS cd ON (cd.no_code = cc.no_code) WHERE c.no_membre = " + Membre)));
			Caisse.Kill();
		}
	}
}
