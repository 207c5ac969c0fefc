using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using Listes;
using PlugIns;
using Xunit;

namespace BaseSetup.Tests
{
	/// <summary>
	/// The 004 windows whose record path differs from a plain list + record pair: taxes (a tax
	/// belongs to the group chosen in the list), price lists (only updated here), size grids (the
	/// sizes typed in the grid's row), label templates (created from the type menu).
	/// </summary>
	public class FenetresParticulieresTests : IDisposable
	{
		readonly Session _S = new Session();

		public void Dispose()
		{
			_S.Dispose();
		}

		/// <summary>
		/// A tax group created with the list's first create button, then a tax of that group with
		/// the taxes' create button: the tax is written in the group and read back.
		/// </summary>
		[Fact]
		public void UneTaxeEstCreeeDansSonGroupe()
		{
			_S.Sql("INSERT INTO pays (no_pays, pays) VALUES (33, 'france')");
			// The default country of the user's settings: a new group gets its default tax there.
			Parametre.CurrentUser.Params.Comportement.PaysDefaut = "33";
			Form Liste = _S.Ouvrir(typeof(ParamTaxes));
			IBrowseRecordFormTemplateContainer Groupe = _S.Creer(Liste);
			Session.Champ<TextBox>(Groupe.GetContain(), "vTextBoxLibelle").Text = "Taux normal";
			Session.Valider(Groupe);
			string NoGroupe = Convert.ToString(_S.Sql("SELECT no_groupe_taxe FROM groupe_taxe"));
			Browse.Browse Groupes = Session.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Session.Attendre(() => Groupes.Items.Count == 1 && Convert.ToString(Groupes.ChampDeReference) == NoGroupe), "le groupe n'est pas choisi dans la liste " + Session.Journal);

			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(Liste, "vButtonCreateSD");
			ParamTaxesModif Taxe = (ParamTaxesModif)Fenetre.GetContain();
			Assert.True(Session.Attendre(() => Session.Champ<RenraLix.AvRechFile>(Taxe, "avRechFileGTaxe").Text != ""), "le groupe n'est pas repris " + Session.Journal);
			Session.Champ<TextBox>(Taxe, "schemaLibelle").Text = "TVA";
			Session.Choisir(Session.Champ<RenraLix.AvRechFile>(Taxe, "avPays1"), "33");
			Session.Valider(Fenetre);

			Assert.Equal(NoGroupe, Convert.ToString(_S.Sql("SELECT no_groupe_taxe FROM taxe WHERE libelle = 'tva' AND no_pays = 33")));
			Assert.Equal(1L, _S.Sql("SELECT count(*) FROM taxe WHERE no_groupe_taxe = " + NoGroupe + " AND libelle <> 'tva'"));
			ParamTaxesModif Relue = _S.Relire<ParamTaxesModif>(_S.Sql("SELECT no_taxe FROM taxe WHERE libelle = 'tva'"));
			Assert.Equal("tva", Session.Champ<TextBox>(Relue, "schemaLibelle").Text.ToLower());
		}

		/// <summary>
		/// A rate is made on a tax of the country, not on the country's row: with the country row
		/// chosen the rates' create button is off; with the tax chosen, the rate window takes the
		/// tax and the rate typed with decimals (5,5 %: the scale db/schema.sql gives it) is
		/// written on it as a fraction and read back as typed.
		/// </summary>
		[Fact]
		public void UnTauxEstCreeSurLaTaxeDuPays()
		{
			_S.Sql("INSERT INTO pays (no_pays, pays) VALUES (33, 'france')");
			_S.Sql("INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (2, 'taux normal')");
			_S.Sql("INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (7, 2, 33, 'tva', 1)");
			Form Liste = _S.Ouvrir(typeof(ParamTaxes));
			Browse.Browse Groupes = Session.Champ<Browse.Browse>(Liste, "browse"), Taxes = Session.Champ<Browse.Browse>(Liste, "browseSD");
			Assert.True(Session.Attendre(() => Groupes.Items.Count == 1), "pas de groupe " + Session.Journal);
			Groupes.Selected = 0;
			Assert.True(Session.Attendre(() => Taxes.Items.Count == 2), "pas de taxe " + Session.Journal);
			Button Creer = Session.Champ<Button>(Liste, "vButtonCreate3");
			Taxes.Selected = 0;
			Session.Attendre(() => false, 500);
			Assert.Equal("P33", Convert.ToString(Taxes.ChampDeReference));
			Assert.False(Creer.Enabled, "un taux se crée sur la ligne du pays");
			Taxes.Selected = 1;
			Assert.True(Session.Attendre(() => Creer.Enabled), "création refusée sur la taxe " + Session.Journal);

			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(Liste, "vButtonCreate3");
			RenraLix.AvRecherche Taxe = Session.Champ<RenraLix.AvRecherche>(Fenetre.GetContain(), "avRechercheTaxe");
			Assert.True(Session.Attendre(() => Taxe.Text != ""), "la taxe n'est pas reprise " + Session.Journal);
			Assert.Equal("7", Taxe.Choix);
			MelnoBex.VNumericUpDown Taux = Session.Champ<MelnoBex.VNumericUpDown>(Fenetre.GetContain(), "schemaNumericUpDown1");
			string Tape = 5.5m.ToString("N2", System.Globalization.CultureInfo.CurrentCulture);
			Session.Champ<TextBox>(Taux, "vTextBox1").Text = Tape;
			Taux.ForceSaisie();
			Session.Valider(Fenetre);
			Assert.Equal(0.055m, _S.Sql("SELECT taux FROM tauxtaxe WHERE no_taxe = 7"));
			ParamTauxTaxeModif Relue = _S.Relire<ParamTauxTaxeModif>(_S.Sql("SELECT no_tauxtaxe FROM tauxtaxe WHERE no_taxe = 7"));
			Assert.Equal(Tape, Session.Champ<TextBox>(Session.Champ<MelnoBex.VNumericUpDown>(Relue, "schemaNumericUpDown1"), "vTextBox1").Text);
		}

		/// <summary>
		/// Price lists are not created from this window (its create button stays off); one is
		/// changed in its record window and the change written and read back.
		/// </summary>
		[Fact]
		public void UneTarificationEstModifieeEtRelue()
		{
			_S.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'magasin')");
			Form Liste = _S.Ouvrir(typeof(ParamTarifications));
			Assert.False(Session.Champ<Button>(Liste, "vButtonCreate").Enabled);

			ParamTarificationsModif Tarif = _S.Relire<ParamTarificationsModif>("16384");
			Session.Champ<TextBox>(Tarif, "vTextBoxLibelle").Text = "Grossistes";
			Session.Valider((IBrowseRecordFormTemplateContainer)Tarif.GetWindow());

			Assert.Equal("grossistes", _S.Sql("SELECT libelle FROM tarification WHERE no_tarification = 16384"));
			ParamTarificationsModif Relue = _S.Relire<ParamTarificationsModif>("16384");
			Assert.Equal("grossistes", Session.Champ<TextBox>(Relue, "vTextBoxLibelle").Text.ToLower());
		}

		/// <summary>
		/// A size grid of a size group: its sizes, typed in the row of the grid, are written in
		/// their order and read back.
		/// </summary>
		[Fact]
		public void UneGrilleDeTaillesEstCreeeAvecSesTailles()
		{
			_S.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (5, 'vêtements')");
			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(_S.Ouvrir(typeof(ParamGT)));
			ParamGTModif Grille = (ParamGTModif)Fenetre.GetContain();
			Browse.Browse Tailles = Session.Champ<Browse.Browse>(Grille, "browse1");
			Assert.True(Session.Attendre(() => Tailles.Items.Count == 1), "pas de ligne de saisie " + Session.Journal);
			Session.Champ<TextBox>(Grille, "vTextBoxGT").Text = "Adultes";
			Session.Choisir(Session.Champ<RenraLix.AvRechFile>(Grille, "avRecherche1"), "5");
			Tailles.Items[0].data[0].donnee = "S";
			Tailles.Items[0].data[1].donnee = "M";
			Tailles.Items[0].data[2].donnee = "L";
			Session.Valider(Fenetre);

			string No = Convert.ToString(_S.Sql("SELECT no_grille_taille FROM grille_taille WHERE libelle = 'adultes' AND no_groupe_taille = 5"));
			Assert.Equal("s,m,l", _S.Sql("SELECT string_agg(libelle, ',' ORDER BY ordre) FROM libtaille WHERE no_grille_taille = " + No));
			ParamGTModif Relue = _S.Relire<ParamGTModif>(No);
			Browse.Browse Relues = Session.Champ<Browse.Browse>(Relue, "browse1");
			Assert.True(Session.Attendre(() => Relues.Items.Count == 1), "les tailles ne se relisent pas " + Session.Journal);
			Assert.Equal("M", Relues.Items[0].data[1].Text.ToUpper());
		}

		/// <summary>
		/// The quantities of a size grid: once the grid is chosen its size columns are as wide as
		/// the setting of the size columns, and a quantity typed in a size is written in its order.
		/// </summary>
		[Fact]
		public void UneGestionDeQuantitesEstSaisieDansSesTailles()
		{
			_S.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (5, 'vêtements')");
			_S.Sql("INSERT INTO grille_taille (no_grille_taille, libelle, no_groupe_taille) VALUES (6, 's-m-l', 5)");
			_S.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (61, 's', 1, 6), (62, 'm', 2, 6), (63, 'l', 3, 6)");
			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(_S.Ouvrir(typeof(ParamGestionQtes)));
			ParamGestionQtesModif Qtes = (ParamGestionQtesModif)Fenetre.GetContain();
			Session.Champ<TextBox>(Qtes, "vTextBoxLibelle").Text = "Assortiment";
			Session.Choisir(Session.Champ<RenraLix.AvRechFile>(Qtes, "avRechercheGroupeGT"), "5");
			ListeAvecBouton Liste = Session.Champ<ListeAvecBouton>(Qtes, "listeAvecBouton1");
			Assert.True(Session.Attendre(() => Liste.Items.Count == 1 && Liste.Columns[1].Text == "M"), "la grille n'est pas montrée " + Session.Journal);
			Assert.Equal(Parametre.CurrentUser.Params.Comportement.TailleDefaut, Liste.Columns[1].Width);

			// The user types 5 in the size M and validates it (Enter).
			Liste.Focus();
			Liste.EditCase(0, 1);
			Assert.True(Session.Attendre(() => Liste.GetControlSaisie().Visible), "la case ne s'ouvre pas à la saisie " + Session.Journal);
			Liste.GetControlSaisie().Controls[0].Text = "5";
			Liste.AnnuleSaisie();
			Session.Valider(Fenetre);
			Assert.Equal("0,5,0", _S.Sql("SELECT string_agg(l.qt_liv::text, ',' ORDER BY l.ordre) FROM liste_grille_qte AS l JOIN grille_qte AS g USING (no_grille_qte) WHERE g.libelle = 'assortiment' AND g.no_groupe_taille = 5"));
		}

		/// <summary>
		/// A label template created from the type menu of the labels' create button (article
		/// labels): written with its type and read back.
		/// </summary>
		[Fact]
		public void UnModeleDEtiquettesEstCree()
		{
			Form Liste = _S.Ouvrir(typeof(ParamEtiquettes));
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Session.Champ<MenuItem>(Liste, "vMenuItemEtqArticle").PerformClick();
			IBrowseRecordFormTemplateContainer Fenetre = _S.Fiche(Avant);
			Session.Champ<TextBox>(Fenetre.GetContain(), "vTextBoxLibelle").Text = "Etiquettes rayon";
			Session.Valider(Fenetre);

			Assert.Equal((int)RepCommon.TypeEtiquette.Article, Convert.ToInt32(_S.Sql("SELECT typeetiquette FROM etiquette WHERE libelle = 'etiquettes rayon'")));
			ParamEtiquettesModif Relue = _S.Relire<ParamEtiquettesModif>(_S.Sql("SELECT no_etiquette FROM etiquette"));
			Assert.Equal("etiquettes rayon", Session.Champ<TextBox>(Relue, "vTextBoxLibelle").Text.ToLower());
		}
	}
}
