using System;
using System.Windows.Forms;
using Listes;
using Xunit;

namespace BaseSetup.Tests
{
	/// <summary>
	/// 004 Work base, its list windows and their record windows: each list
	/// opens from its menu entry, its create button opens the record window, the record is written
	/// through the server's WRITEBASE (behind the login) and read back into its window.
	/// </summary>
	public class FichesTests : IDisposable
	{
		readonly Session _S = new Session();

		public void Dispose()
		{
			_S.Dispose();
		}

		static TextBox Texte(object Fiche, string Nom)
		{
			return Session.Champ<TextBox>(Fiche, Nom);
		}

		static RenraLix.AvRechFile Recherche(object Fiche, string Nom)
		{
			return Session.Champ<RenraLix.AvRechFile>(Fiche, Nom);
		}

		/// <summary>
		/// One record of each kind whose window is a plain list + record pair: the label (or name)
		/// typed in the record window is the one the table holds and the one read back.
		/// </summary>
		[Theory]
		[InlineData("societe")]
		[InlineData("fournisseur")]
		[InlineData("categorie")]
		[InlineData("niveau")]
		[InlineData("collection")]
		[InlineData("saison")]
		[InlineData("monnaie")]
		[InlineData("reglement")]
		[InlineData("compte")]
		[InlineData("journal")]
		[InlineData("codepostal")]
		[InlineData("secteur")]
		[InlineData("gestionqtes")]
		public void UnEnregistrementEstCreeEtRelu(string Sorte)
		{
			_S.Sql("INSERT INTO pays (no_pays, pays) VALUES (33, 'france')");
			_S.Sql("INSERT INTO societe (no_societe, nom, no_pays) VALUES (7, 'textiles du nord', 33)");
			_S.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom) VALUES (9, 1, 'martin', 'paul')");
			_S.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (5, 'vêtements')");
			Type Liste = null;
			string Champ = "vTextBoxLibelle", Requete = null;
			Action<object> Remplir = null;
			switch (Sorte)
			{
				case "societe":
					Liste = typeof(ParamSocietes); Champ = "vTextBoxRaisonSociale"; Requete = "SELECT nom FROM societe WHERE no_societe <> 7";
					Remplir = f => Session.Choisir(Recherche(f, "avPays1"), "33");
					break;
				case "fournisseur":
					Liste = typeof(ParamFournisseurs); Champ = "vTextBoxRaisonSociale"; Requete = "SELECT nom FROM fournisseur";
					// "Créer automatiquement la marque associée": the supplier gets its brand.
					Remplir = f => { Session.Choisir(Recherche(f, "avPays1"), "33"); Session.Champ<CheckBox>(f, "vCheckBoxAsso").Checked = true; };
					break;
				case "categorie":
					Liste = typeof(PlugInfos).Assembly.GetType("BaseSetup.ParamCategorie1"); Requete = "SELECT libelle FROM categorie1";
					break;
				case "niveau":
					Liste = typeof(ParamNiveau1); Requete = "SELECT libelle FROM niveau1";
					break;
				case "collection":
					Liste = typeof(ParamCollections); Requete = "SELECT libelle FROM collection";
					break;
				case "saison":
					Liste = typeof(ParamSaisons); Requete = "SELECT libelle FROM saison";
					break;
				case "monnaie":
					Liste = typeof(ParamMonnaies); Champ = "vTextMonnaies"; Requete = "SELECT nom FROM monnaies";
					Remplir = f => { Texte(f, "vTextSymbole").Text = "€"; Texte(f, "vTextBoxCodeInt").Text = "978"; };
					break;
				case "reglement":
					Liste = typeof(ParamModeRegl); Champ = "schemaTextBoxLibelle"; Requete = "SELECT libelle FROM reglement WHERE no_reglement & 16383 <> 0"; // not the modes the base ships (NUR 0)
					Remplir = f => { Texte(f, "schemaTextBoxAbrev").Text = "CB"; Texte(f, "schemaTextBoxCourt").Text = "Carte"; };
					break;
				case "compte":
					Liste = typeof(ParamCompta); Champ = "slibelle"; Requete = "SELECT libelle FROM cpt_compte WHERE no_societe = 7";
					Remplir = f => { Texte(f, "vCompte").Text = "411000"; Session.Champ<CheckBox>(f, "vGenerique").Checked = true; Session.Choisir(Recherche(f, "avRechNiveaux"), "7"); };
					break;
				case "journal":
					Liste = typeof(ParamJournal); Champ = "vCodeJournal"; Requete = "SELECT codejournal FROM cpt_journal WHERE no_societe = 7";
					Remplir = f => Session.Choisir(Recherche(f, "avRechNiveaux"), "7");
					break;
				case "codepostal":
					Liste = typeof(ParamCP); Champ = "vTextBoxVille"; Requete = "SELECT ville FROM code_postal WHERE code_poste = '59000'";
					Remplir = f => { Texte(f, "vTextBoxCP").Text = "59000"; Session.Choisir(Recherche(f, "AvRechFilePays"), "33"); };
					break;
				case "secteur":
					Liste = typeof(ParamSecteurCom); Requete = "SELECT libelle FROM secteurcom WHERE no_vendeur = 9";
					Remplir = f => Session.Choisir(Recherche(f, "avRechFileVendeur"), "9");
					break;
				case "gestionqtes":
					Liste = typeof(ParamGestionQtes); Requete = "SELECT libelle FROM grille_qte WHERE no_groupe_taille = 5";
					Remplir = f => Session.Choisir(Recherche(f, "avRechercheGroupeGT"), "5");
					break;
			}
			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(_S.Ouvrir(Liste));
			IBrowseRecordFormTemplate Fiche = Fenetre.GetContain();
			Texte(Fiche, Champ).Text = "Lille " + Sorte;
			if (Remplir != null)
				Remplir(Fiche);
			Session.Valider(Fenetre);

			Assert.Equal("lille " + Sorte, Convert.ToString(_S.Sql(Requete)).ToLower());
			IBrowseRecordFormTemplate Relue = (IBrowseRecordFormTemplate)Activator.CreateInstance(Fiche.GetType());
			_S.Relire(Relue, Fiche.GetActiveReference());
			Assert.Equal("lille " + Sorte, Texte(Relue, Champ).Text.ToLower());
		}

		/// <summary>
		/// A payment mode without currency whose flag holds a payment type and behaviour bits (cash
		/// that can only be positive, a credit note that can only be negative) keeps them when its
		/// label is changed: the card box is off for the credit note, and only the label changes.
		/// </summary>
		[Fact]
		public void UnModeDeReglementModifieGardeSonComportement()
		{
			_S.Sql("INSERT INTO reglement (no_reglement, type_reg, libelle, libellecourt, flag) VALUES (16385, 'es2', 'espèces 2', 'esp 2', 2097152 | 1), (16386, 'av2', 'avoir 2', 'avoir 2', 3670016 | 2)");
			foreach (int No in new int[] { 16385, 16386 })
			{
				ParamModeReglModif Relue = _S.Relire<ParamModeReglModif>(No);
				Assert.False(Session.Champ<CheckBox>(Relue, "vCarte").Checked);
				Texte(Relue, "schemaTextBoxLibelle").Text = "Lille " + No;
				Session.Valider((IBrowseRecordFormTemplateContainer)Relue.FindForm());
			}
			Assert.Equal("lille 16385:2097153,lille 16386:3670018", Convert.ToString(_S.Sql("SELECT string_agg(libelle || ':' || flag, ',' ORDER BY no_reglement) FROM reglement WHERE no_reglement IN (16385, 16386)")));
		}

		/// <summary>
		/// A payment mode in a currency made a card mode: the card box clears the currency, and the
		/// mode is saved as a card mode without currency.
		/// </summary>
		[Fact]
		public void UnModeDeReglementEnDevisePasseALaCarte()
		{
			_S.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (16385, 'dollar', '$', '840')");
			_S.Sql("INSERT INTO reglement (no_reglement, no_monnaies, type_reg, libelle, libellecourt, flag) VALUES (16385, 16385, 'usd', 'dollars', 'usd', 32)");
			ParamModeReglModif Relue = _S.Relire<ParamModeReglModif>(16385);
			Session.Champ<CheckBox>(Relue, "vCarte").Checked = true;
			Assert.False(Session.Champ<CheckBox>(Relue, "vCheckBoxMonnaie").Checked);
			Session.Valider((IBrowseRecordFormTemplateContainer)Relue.FindForm());
			Assert.Equal("3145728:", Convert.ToString(_S.Sql("SELECT flag || ':' || coalesce(no_monnaies::text, '') FROM reglement WHERE no_reglement = 16385")));
		}

		/// <summary>
		/// A stored quantity grid that has no quantities yet opens with "Modifier" on its row of
		/// quantities.
		/// </summary>
		[Fact]
		public void UneGrilleDeQuantitesSansQuantiteSeRelit()
		{
			_S.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (5, 'vêtements')");
			_S.Sql("INSERT INTO grille_taille (no_grille_taille, libelle, no_groupe_taille) VALUES (50, 'tailles', 5)");
			_S.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (501, 's', 1, 50)");
			_S.Sql("INSERT INTO grille_qte (no_grille_qte, no_groupe_taille, libelle) VALUES (60, 5, 'lot')");
			Form Liste = _S.Ouvrir(typeof(ParamGestionQtes));
			Browse.Browse b = Session.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Session.Attendre(() => b.Items.Count == 1), "liste " + Session.Journal);
			b.Selected = 0;
			Assert.True(Session.Attendre(() => Session.Champ<Button>(Liste, "vButtonModify").Enabled), "liste " + Session.Journal);
			object Fiche = _S.Creer(Liste, "vButtonModify").GetContain();
			// Its row of quantities is shown.
			BListView Grille = Session.Champ<BListView>(Fiche, "listeAvecBouton1");
			Assert.True(Session.Attendre(() => Grille.Items.Count == 1), "grille " + Session.Journal);
		}
	}
}
