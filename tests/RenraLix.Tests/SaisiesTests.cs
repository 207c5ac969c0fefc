using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using Listes;
using LoadResources;
using MelnoBex;
using TemplateObjet.API;
using Xunit;

namespace RenraLix.Tests
{
	/// <summary>
	/// The small pickers, the criterion pickers and the grid cell editors, each in a window under
	/// Xvfb; no database.
	/// </summary>
	public class SaisiesTests : Fenetre
	{
		#region Éditeurs de cellule (AvRControl*)
		/// <summary>
		/// A number cell takes its decimals from the column's format: none for an integer column,
		/// the user's decimal size for a money column, 2 for a percentage bar; typed values reach
		/// the grid through Donnee and DataChanged.
		/// </summary>
		[Fact]
		public void LaCelluleNombrePrendLesDecimalesDeSaColonne()
		{
			AvRControlNumerique Cellule = Montre(new AvRControlNumerique());
			int Changements = 0;
			Cellule.DataChanged += (s, e) => Changements++;
			int TailleDecimal = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

			Cellule.SelectEdit(new BColumnHeader { FormatChamp = ColumnCasing.Entier }, 0);
			Assert.Equal(0, Cellule.AvNumerique.DecimalPlaces);
			Cellule.SelectEdit(new BColumnHeader { FormatChamp = ColumnCasing.Monetaire }, 0);
			Assert.Equal(TailleDecimal, Cellule.AvNumerique.DecimalPlaces);
			Cellule.SelectEdit(new BColumnHeader { FormatChamp = ColumnCasing.PERCENTBAR }, 0);
			Assert.Equal(2, Cellule.AvNumerique.DecimalPlaces);

			Cellule.Donnee = 12.5m;
			Assert.Equal(12.5, (double)Cellule.Donnee);
			Assert.True(Changements > 0);
			Assert.True(Cellule.OnValidating());
		}

		/// <summary>
		/// A money cell exchanges {amount, currency symbol}: the amount typed comes back with the
		/// symbol it was given.
		/// </summary>
		[Fact]
		public void LaCelluleMonetaireRendSonMontantEtSonSymbole()
		{
			AvRControlMonetaire Cellule = Montre(new AvRControlMonetaire());
			Cellule.Donnee = new object[] { 19.9, "€" };
			object[] Donnee = (object[])Cellule.Donnee;
			Assert.Equal(19.9, (double)Donnee[0]);
			Assert.Equal("€", Donnee[1]);
		}

		/// <summary>
		/// A percentage cell shows 12.5 for the fraction 0.125 it exchanges, and keeps to 0..100.
		/// </summary>
		[Fact]
		public void LaCellulePourcentageMontreCentFoisLaFraction()
		{
			AvRControlP100 Cellule = Montre(new AvRControlP100());
			Cellule.Donnee = 0.125;
			Assert.Equal(12.5, Cellule.AvNumerique.ValueDouble);
			Assert.Equal(0.125, (double)Cellule.Donnee, 6);
			Assert.Equal(100m, Cellule.AvNumerique.Maximum);
		}

		/// <summary>
		/// An enum cell lists the enumeration's values and exchanges the chosen value in a
		/// one-element array.
		/// </summary>
		[Fact]
		public void LaCelluleEnumRendLaValeurChoisie()
		{
			AvRControlComboBoxEnum Cellule = Montre(new AvRControlComboBoxEnum(typeof(DayOfWeek)));
			int Changements = 0;
			Cellule.DataChanged += (s, e) => Changements++;
			Cellule.Donnee = new object[] { DayOfWeek.Friday };
			Assert.Equal(DayOfWeek.Friday, ((object[])Cellule.Donnee)[0]);
			Assert.Equal(7, ((ComboBox)Cellule.AvComboBox).Items.Count);
			Assert.True(Changements > 0);
		}
		#endregion

		#region Petits sélecteurs
		/// <summary>
		/// In read mode the "?" button asks the open dialog, with the control's filter, for a file;
		/// the name accepted there fills the control. Cancelling keeps the name.
		/// </summary>
		[Fact]
		public void LeFichierChoisiDansLeDialogueRemplitLeControle()
		{
			AvFichier Fichier = Montre(new AvFichier { Mode = AvFichier.AvFichierMode.Read, Filter = "Textes|*.txt", DefaultExt = "txt" });
			int Changements = 0;
			Fichier.DataChanged += (s, e) => Changements++;
			string Nom = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "renralix-" + Guid.NewGuid().ToString("N") + ".txt");
			System.IO.File.WriteAllText(Nom, "x");
			try
			{
				Fichier.openFileDialog.FileName = Nom;
				Ferme(DialogResult.OK);
				Champ<VButton>(Fichier, "vButtonSelect").PerformClick();
				Assert.Equal("Textes|*.txt", Fichier.openFileDialog.Filter);
				Assert.Equal(Nom, Fichier.Fichier);
				Assert.True(Changements >= 2);

				Fichier.Fichier = "garde.txt";
				Ferme(DialogResult.Cancel);
				Champ<VButton>(Fichier, "vButtonSelect").PerformClick();
				Assert.Equal("garde.txt", Fichier.Fichier);
			}
			finally
			{
				System.IO.File.Delete(Nom);
			}
		}

		static Button Bouton(Control Parent, string Texte)
		{
			foreach (Control C in Parent.Controls)
			{
				if (C is Button && C.Text.Replace("&", "") == Texte)
					return (Button)C;
				Button Trouve = Bouton(C, Texte);
				if (Trouve != null)
					return Trouve;
			}
			return null;
		}

		/// <summary>
		/// Closes the next modal dialog that opens, with the given answer, as the user would.
		/// </summary>
		void Ferme(DialogResult Reponse)
		{
			Timer Minuteur = new Timer { Interval = 300 };
			Minuteur.Tick += (s, e) =>
			{
				foreach (Form F in Application.OpenForms)
					if (F != Form && F.Modal)
					{
						Minuteur.Stop();
						if (Reponse == DialogResult.OK)
							Bouton(F, "Open").PerformClick();
						else
							F.DialogResult = Reponse;
						return;
					}
			};
			Minuteur.Start();
		}

		/// <summary>
		/// The reset button is usable only while the font differs from the default one; pressing it
		/// brings the default back.
		/// </summary>
		[Fact]
		public void LaPoliceRevientALaPoliceParDefaut()
		{
			AvFont Police = Montre(new AvFont());
			Font Choisie = new Font(FontFamily.GenericSerif, 14F);
			Police.SelectFont = Choisie;
			Assert.Same(Choisie, Police.vPanel.Font);
			Assert.True(Police.vDefault.Enabled);

			Police.vDefault.PerformClick();
			Assert.Same(Police.DefaultSelectFont, Police.SelectFont);
			Assert.False(Police.vDefault.Enabled);
		}

		/// <summary>
		/// A named colour shows its name, any other its A/R/V/B values; the reset button gives the
		/// default colour back.
		/// </summary>
		[Fact]
		public void LaCouleurSAfficheParSonNomOuSesComposantes()
		{
			AvCouleurs Couleurs = Montre(new AvCouleurs());
			Label Libelle = Champ<VLabel>(Couleurs, "vLabel");
			Couleurs.DefaultColor = Color.Blue;
			Couleurs.Color = Color.Red;
			Assert.Equal("Red", Libelle.Text);
			Assert.True(Couleurs.vDefault.Enabled);

			Couleurs.Color = Color.FromArgb(255, 1, 2, 3);
			Assert.Equal("A=255, R=1, V=2, B=3", Libelle.Text);

			Couleurs.vDefault.PerformClick();
			Assert.Equal(Color.Blue, Couleurs.Color);
			Assert.False(Couleurs.vDefault.Enabled);
		}

		/// <summary>
		/// The "?" button opens the colour window; a colour chosen there and accepted becomes the
		/// control's colour.
		/// </summary>
		[Fact]
		public void LaFenetreDesCouleursDonneLaCouleurChoisie()
		{
			AvCouleurs Couleurs = Montre(new AvCouleurs());
			Couleurs.Color = Color.Red;
			Couleurs.vSelect.PerformClick();
			Pump();
			SelecteCouleur Fenetre = null;
			foreach (Form F in Application.OpenForms)
				if (F is SelecteCouleur)
					Fenetre = (SelecteCouleur)F;
			Assert.NotNull(Fenetre);
			Assert.Equal(Color.Red.ToArgb(), Fenetre.ColorSelect.ToArgb());

			VListBox Liste = Champ<VListBox>(Fenetre, "vListCouleurs");
			Liste.SelectedIndex = Liste.Items.IndexOf("Green");
			Appelle(Fenetre, "vBok_Click", Fenetre, EventArgs.Empty);
			Pump();
			Assert.Equal(Color.Green.ToArgb(), Couleurs.Color.ToArgb());
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// A language code picks its culture in the list, whatever its case; an unknown code keeps
		/// the selection.
		/// </summary>
		[Fact]
		public void LeCodeDeLangueChoisitSaCulture()
		{
			AvLangage Langage = Montre(new AvLangage { TypeList = AvLangage.AvLangageType.SystemCodesISO });
			CultureInfo Choisie = null;
			Langage.SelectedCultureChanged += (s, c) => Choisie = c;
			Langage.SelectedLangCode = "DE-de";
			Assert.Equal("de-DE", Langage.SelectedLangCode);
			Assert.Equal("de-DE", Choisie.Name);
			Langage.SelectedLangCode = "xx-XX";
			Assert.Equal("de-DE", Langage.SelectedLangCode);
		}

		/// <summary>
		/// The multilingual box keeps one text per language: switching the language shows the text
		/// typed for it.
		/// </summary>
		[Fact]
		public void LeTexteMultilingueGardeUnTexteParLangue()
		{
			AvLangage Langage = Montre(new AvLangage { TypeList = AvLangage.AvLangageType.SystemCodesISO });
			RenraLixLangue Texte = Montre(new RenraLixLangue { LangageSelector = Langage });
			LocalizableString Element = new LocalizableString();
			Texte.LangElement = Element;

			Langage.SelectedLangCode = "fr-FR";
			Texte.Text = "Robe";
			// A language without its own text shows the first one until it gets its own.
			Langage.SelectedLangCode = "en-GB";
			Assert.Equal("Robe", Texte.Text);
			Texte.Text = "Dress";
			Langage.SelectedLangCode = "fr-FR";
			Assert.Equal("Robe", Texte.Text);
			Assert.Equal("Dress", Element[CultureInfo.GetCultureInfo("en-GB")]);
		}

		/// <summary>
		/// The days ticked read as flags and as the ",1,5," list, and either form ticks them back.
		/// </summary>
		[Fact]
		public void LesJoursSeLisentEnDrapeauxEtEnListe()
		{
			AvSelectDays Jours = Montre(new AvSelectDays());
			Jours.SelectedDays = AvSelectDays.SelectableDayOfWeek.Lundi | AvSelectDays.SelectableDayOfWeek.Vendredi;
			Assert.Equal(",1,5,", Jours.DaysList);
			Jours.DaysList = ",0,6,";
			Assert.Equal(AvSelectDays.SelectableDayOfWeek.Dimanche | AvSelectDays.SelectableDayOfWeek.Samedi, Jours.SelectedDays);
		}

		/// <summary>
		/// The month is 1 to 12 (0 clears it); any other number is refused.
		/// </summary>
		[Fact]
		public void LeMoisVaDeUnADouze()
		{
			AvComboMonth Mois = Montre(new AvComboMonth());
			int Changements = 0;
			Mois.DataChanged += (s, e) => Changements++;
			Assert.Equal(1, Mois.Value);
			Mois.Value = 12;
			Assert.Equal(12, Mois.Value);
			Assert.Equal(1, Changements);
			Mois.Value = 0;
			Assert.Equal(0, Mois.Value);
			Assert.Throws<ArgumentException>(() => Mois.Value = 13);
		}

		/// <summary>
		/// A phone number typed in any form is kept in its database form and shown formatted once
		/// the box is left.
		/// </summary>
		[Fact]
		public void LeTelephoneSeRangeSousSaFormeSQL()
		{
			AvPhone Telephone = Montre(new AvPhone());
			Telephone.Text = " 01.23 45-67 89 ";
			Appelle(Telephone, "PhoneBox_Validated", Telephone, EventArgs.Empty);
			Assert.Equal("0123456789", Telephone.Number);
			Assert.Equal(RepCommon.ProcedureFormatage.DisplayNumber(Parametre.CurrentUser.Params, "0123456789").Trim(), Telephone.Text);
		}
		#endregion

		#region Critères
		static SModele Modele(params string[][] Niveaux)
		{
			SModele Modele = new SModele();
			for (int i = 0; i < Niveaux.Length; i++)
			{
				SCritMod Critere = new SCritMod();
				Critere.Niveau1.Libelle = Niveaux[i][0];
				Critere.Niveau2.Libelle = Niveaux[i][1];
				Critere.Niveau3.Libelle = "";
				Critere.Niveau4.Libelle = "";
				Modele.CritMods.Add(Critere);
			}
			return Modele;
		}

		/// <summary>
		/// Unticking "all criteria" shows the model's first criterion; next and previous go round
		/// the criteria; the search window picks one by its row.
		/// </summary>
		[Fact]
		public void LeCritereSeChoisitParmiCeuxDuModele()
		{
			AvCritere Critere = Montre(new AvCritere());
			SModele Robe = Modele(new[] { "rouge", "38" }, new[] { "bleu", "40" }, new[] { "vert", "" });
			Critere.SetModele(Robe);
			Critere.Checked = false;
			Assert.Same(Robe.CritMods[0], Critere.CritModSelected);
			Assert.Equal(FormatString.Style("rouge") + " | 38", Critere.Libelle);

			Touche(Critere, Keys.PageDown);
			Assert.Same(Robe.CritMods[2], Critere.CritModSelected);
			Assert.Equal(FormatString.Style("vert"), Critere.Libelle);
			Touche(Critere, Keys.PageUp);
			Assert.Same(Robe.CritMods[0], Critere.CritModSelected);

			Appelle(Critere, "vButtonRech_Click", Critere, EventArgs.Empty);
			Pump();
			Form Fenetre = null;
			foreach (Form F in Application.OpenForms)
				if (F.GetType().Name == "SelectCritere")
					Fenetre = F;
			Assert.NotNull(Fenetre);
			BListView Liste = Champ<BListView>(Fenetre, "BListViewListeCrit");
			Assert.Equal(3, Liste.Items.Count);
			Liste.Selected = 1;
			Pump();
			Appelle(Fenetre, "vButtonSelect_Click", Fenetre, EventArgs.Empty);
			Pump();
			Assert.Same(Robe.CritMods[1], Critere.CritModSelected);
			Assert.Empty(Erreurs);
		}

		/// <summary>
		/// Next and previous go on from the criterion shown, also when it was reached by Home or
		/// End.
		/// </summary>
		[Fact]
		public void LeCritereSuivantPartDuCritereAffiche()
		{
			AvCritere Critere = Montre(new AvCritere());
			SModele Robe = Modele(new[] { "rouge", "38" }, new[] { "bleu", "40" }, new[] { "vert", "" });
			Critere.SetModele(Robe);
			Critere.Checked = false;
			Touche(Critere, Keys.End);
			Assert.Same(Robe.CritMods[2], Critere.CritModSelected);
			Touche(Critere, Keys.PageUp);
			Assert.Same(Robe.CritMods[0], Critere.CritModSelected);
		}

		/// <summary>
		/// The hand-filled criterion list: a criterion chosen by its number is shown, next and
		/// previous go round the list, ticking "all criteria" clears the choice.
		/// </summary>
		[Fact]
		public void LeCritereManuelSeChoisitParSonNumero()
		{
			AvCritereManuel Critere = Montre(new AvCritereManuel());
			SModele Robe = Modele(new[] { "rouge", "38" }, new[] { "bleu", "40" });
			Robe.CritMods[0].SetNoInterne("11");
			Robe.CritMods[1].SetNoInterne("12");
			int Changements = 0;
			Critere.DataChanged += (s, e) => Changements++;
			Critere.ListCriteres(Robe.CritMods);

			Critere.SetCritere("12");
			Assert.Same(Robe.CritMods[1], Critere.SCritModSelected);
			Critere.Suivant.PerformClick();
			Assert.Same(Robe.CritMods[0], Critere.SCritModSelected);
			Critere.Precedent.PerformClick();
			Assert.Same(Robe.CritMods[1], Critere.SCritModSelected);
			int Avant = Changements;
			Critere.Checked = true;
			Assert.Equal(Avant + 1, Changements);
		}

		/// <summary>
		/// The model search in a tab page of a record scaled by its font, laid out as its designer
		/// does (the prepaid-card type's "Modèle"), keeps its list and its "?" inside its own
		/// width: the "?" is how a model is chosen.
		/// </summary>
		[Fact]
		public void LaRechercheDuModeleGardeSonBoutonDansSaFicheMiseALEchelle()
		{
			UserControl Fiche = new UserControl { Size = new Size(710, 310) };
			TabControl Onglets = new TabControl { Size = new Size(700, 300) };
			TabPage Page = new TabPage();
			AvCritmod Recherche = new AvCritmod { Location = new Point(427, 6), Size = new Size(203, 21) };
			Fiche.SuspendLayout();
			Onglets.Controls.Add(Page);
			Page.Controls.Add(Recherche);
			Fiche.AutoScaleDimensions = new SizeF(6F, 13F);
			Fiche.AutoScaleMode = AutoScaleMode.Font;
			Fiche.Controls.Add(Onglets);
			Fiche.ResumeLayout(false);
			Montre(Fiche);
			Control Bouton = Recherche.Controls["vBRecherche"];
			Assert.InRange(Bouton.Right, Recherche.Controls["vSaisieText"].Right, Recherche.Width);
		}
		#endregion

		/// <summary>
		/// The keypad "+" of AvRechFilePlus raises PlusPressed and is not typed into the box.
		/// </summary>
		[Fact]
		public void LePlusDuPaveNumeriqueDemandeUnAjout()
		{
			AvRechFilePlus Recherche = Montre(new AvRechFilePlus());
			int Plus = 0;
			Recherche.PlusPressed += () => Plus++;
			Assert.True(Touche(Recherche, Keys.Add));
			Assert.Equal(1, Plus);
			Assert.Equal("", Recherche.Text);
		}
	}
}
