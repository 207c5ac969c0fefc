using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Xunit;

namespace PlanAchat.Tests
{
	/// <summary>
	/// The purchase plans in the client: the Stock menu's entries, the list of plans with the
	/// default plan, the plan's header, the plan's editor with its auto-fill and the budget
	/// against the purchases, driven through the windows' own handlers.
	/// </summary>
	public class PlansAchatTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>Logs in with the plans' rights and opens the list from its menu item.</summary>
		PlanDAchat Ouvrir()
		{
			_Poste.Connecter(new Rights(CSTRights.PLanAchat_read, CSTRights.PLanAchat_write, CSTRights.PLanAchat_Create));
			_Poste.Item(typeof(PlanDAchat)).PerformClick();
			PlanDAchat Liste = Poste.Fenetre<PlanDAchat>();
			Assert.True(Poste.Attendre(() => Plans(Liste).Items.Count == 3), "la liste ne se remplit pas " + Poste.Journal);
			return Liste;
		}

		static Browse.Browse Plans(PlanDAchat Liste)
		{
			return Poste.Champ<Browse.Browse>(Liste, "browse");
		}

		static void Choisir(PlanDAchat Liste, string Libelle)
		{
			Browse.Browse Liste2 = Plans(Liste);
			Liste2.Selected = Array.IndexOf(Poste.Textes(Liste2, 0), Libelle);
			Assert.True(Liste2.SelectValide());
		}

		/// <summary>"Plan d'achat" on the plan so named: its editor.</summary>
		static SaisiePLan OuvrirEditeur(PlanDAchat Liste, string Libelle)
		{
			Choisir(Liste, Libelle);
			Poste.Champ<Button>(Liste, "vButton1").PerformClick();
			return Poste.Fenetre<SaisiePLan>();
		}

		/// <summary>"Saisie automatique" of the editor, on last sales.</summary>
		static SaisieAuto SaisieAutomatique(SaisiePLan Editeur)
		{
			Poste.Champ<Button>(Editeur, "vBAuto").PerformClick();
			SaisieAuto Auto = Poste.Fenetre<SaisieAuto>();
			Poste.Champ<MelnoBex.AvComboBoxEnum>(Auto, "avTypeReport").SelectedItem = RepCommon.ListReport.Ventes;
			return Auto;
		}

		/// <summary>
		/// "Stock|Plans d'achats|Plans d'achats" and "Budget et Achats" are hidden before the login
		/// and shown behind it to a profile holding the right to read the plans.
		/// </summary>
		[Fact]
		public void LesEntreesDuMenuSuiventLeDroitDesPlans()
		{
			Assert.False(_Poste.Item(typeof(PlanDAchat)).Visible);
			Assert.False(_Poste.Item(typeof(AffichagePlan)).Visible);
			_Poste.Connecter(new Rights(CSTRights.PLanAchat_read));
			Assert.True(_Poste.Item(typeof(PlanDAchat)).Visible);
			Assert.True(_Poste.Item(typeof(AffichagePlan)).Visible);
		}

		/// <summary>
		/// The list marks each plan by its state (validated, draft, unavailable); "Plan par défaut"
		/// saves the chosen plan as the profile's option PlanAchatDefaut, and the list marks it.
		/// </summary>
		[Fact]
		public void LaListeMarqueLEtatEtLePlanParDefaut()
		{
			PlanDAchat Liste = Ouvrir();
			Browse.Browse Liste2 = Plans(Liste);
			Func<string, int> Etat = Libelle => Liste2.Items[Array.IndexOf(Poste.Textes(Liste2, 0), Libelle)].data[0].Apparence;
			Assert.Equal((int)EtatPlanAchat.Valide, Etat("Plan ete"));
			Assert.Equal((int)EtatPlanAchat.Provisoire, Etat("Brouillon"));
			Assert.Equal((int)EtatPlanAchat.Indisponible, Etat("Indisponible"));

			Choisir(Liste, "Plan ete");
			Poste.Champ<Button>(Liste, "vDefaut").PerformClick();
			Assert.True(Poste.Attendre(() => InfoPlan.PlanAchatDefaut == "1"), "le plan par défaut n'est pas enregistré " + Poste.Journal);
			Assert.Equal("1", Convert.ToString(_Poste.Sql("SELECT params_value FROM params_profil WHERE no_profil = '1' AND params_key = 'PlanAchatDefaut'")));
			Assert.Equal("1", Convert.ToString(Parametre.CurrentUser.Params.Options["PlanAchatDefaut"]));
			Assert.True(Poste.Attendre(() => Liste2.Items.Count == 3 && Etat("Plan ete") == (int)EtatPlanAchat.ValideDef), Poste.Journal.ToString());
		}
			/// <summary>
		/// The list's create button opens the plan's header (ParamPlanAchat, the list's
		/// TypeFormSaisie): a plan named, on this season against last year's, detailed and
		/// entered by department, is saved as a draft and listed.
		/// </summary>
		[Fact]
		public void UnEnteteSaisiEstEnregistreCommeBrouillon()
		{
			PlanDAchat Liste = Ouvrir();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			ParamPlanAchat Entete = (ParamPlanAchat)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<Control>(Entete, "vTextBoxLibelle").Text = "Plan hiver";
			Poste.Champ<RenraLix.AvCollection>(Entete, "avCollection").Choix = "1";
			Poste.Champ<RenraLix.AvCollection>(Entete, "avCollectionRef").Choix = "2";
			CheckedListBox Detail = Poste.Champ<CheckedListBox>(Entete, "vNiveauDetail");
			Detail.SetItemChecked(Detail.Items.IndexOf(RepCommon.ElementDeSaisie.Rayon), true);
			CheckedListBox Saisie = Poste.Champ<CheckedListBox>(Entete, "vNiveauSaisie");
			Saisie.SetItemChecked(Saisie.Items.IndexOf(RepCommon.ElementDeSaisie.Rayon), true);
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("1 2 2048 2048 0", Convert.ToString(_Poste.Sql("SELECT no_collection || ' ' || no_collectionref || ' ' || niveaudetail || ' ' || niveausaisie || ' ' || maj FROM entplan WHERE libelle = 'Plan hiver'")));
			Assert.True(Poste.Attendre(() => Poste.Textes(Plans(Liste), 0).Contains("Plan hiver")), string.Join(", ", Poste.Textes(Plans(Liste), 0)));
		}
			/// <summary>
		/// "Faire plan d'achat" opens the plan's editor (SaisiePLan) with the plan's figures, its
		/// budget row holding the entered 400 / 20; "Saisie automatique" (SaisieAuto) fills the
		/// budget from last sales plus 10 %: 220 / 11 written to the plan's line, the plan
		/// validated again and the editor's budget row read anew.
		/// </summary>
		[Fact]
		public void LEditeurSeRemplitParLaSaisieAutomatique()
		{
			PlanDAchat Liste = Ouvrir();
			SaisiePLan Editeur = OuvrirEditeur(Liste, "Plan ete");
			Listes.BListView Totaux = Poste.Champ<Listes.BListView>(Editeur, "bListDonneeT");
			Assert.True(Poste.Attendre(() => Totaux.Items.Count > 7 && Convert.ToString(Totaux.Items[7].data[2].donnee) == "20"), "l'éditeur ne lit pas le plan " + Poste.Journal);
			Assert.Equal(400m, Convert.ToDecimal(Totaux.Items[7].data[1].donnee));

			SaisieAuto Auto = SaisieAutomatique(Editeur);
			Poste.Champ<RadioButton>(Auto, "vPlusmoins").Checked = true;
			Poste.Champ<MelnoBex.VNumericUpDown>(Auto, "vNPlusMoins").Value = 10;
			Poste.Cliquer(Poste.Champ<Control>(Auto, "vOk"));

			Assert.True(Poste.Attendre(() => Auto.IsDisposed || !Auto.Visible), "la saisie automatique échoue " + Poste.Journal);
			Assert.Equal("11 220 2", Convert.ToString(_Poste.Sql("SELECT dp.qtesai || ' ' || round(dp.pasai) || ' ' || e.maj FROM detplan dp JOIN entplan e ON e.no_entplan = dp.no_entplan WHERE dp.no_detplan = 1")));
			Assert.True(Poste.Attendre(() => Convert.ToString(Totaux.Items[7].data[2].donnee) == "11"), "le budget de l'éditeur n'est pas relu " + Poste.Journal);
		}
		/// <summary>
		/// "Saisie automatique" on a new plan (the draft: no line yet, no entry level) validates it
		/// with nothing to copy (the update of its missing line failed: 0x01000060).
		/// </summary>
		[Fact]
		public void LaSaisieAutomatiqueValideUnNouveauPlan()
		{
			PlanDAchat Liste = Ouvrir();
			SaisiePLan Editeur = OuvrirEditeur(Liste, "Brouillon");
			Assert.True(Poste.Attendre(() => Poste.Champ<Listes.BListView>(Editeur, "bListDonneeT").Items.Count > 7), "l'éditeur ne lit pas le plan " + Poste.Journal);
			SaisieAuto Auto = SaisieAutomatique(Editeur);
			Poste.Cliquer(Poste.Champ<Control>(Auto, "vOk"));

			Assert.True(Poste.Attendre(() => Auto.IsDisposed || !Auto.Visible), "la saisie automatique échoue " + Poste.Journal);
			Assert.Equal("2", Convert.ToString(_Poste.Sql("SELECT maj FROM entplan WHERE no_entplan = 2")));
		}
			/// <summary>
		/// A plan detailed by sub-family and size: the sub-family chosen in the editor draws its
		/// sizes, the goods received and transferred of a size being its end stock plus its sales
		/// less its start stock (10 + 15 - 20 = 5, as the row "Reçus + Transférés"; it drew 25).
		/// </summary>
		[Fact]
		public void LeGraphiqueDesTaillesMontreLesRecus()
		{
			_Poste.Sql("INSERT INTO libtaille (no_libtaille, no_grille_taille, libelle, ordre) VALUES (1, 1, 'm', 1)");
			_Poste.Sql("INSERT INTO sous_famille (no_sous_famille, no_grille_taille, libelle) VALUES (1, 1, 'Chemises')");
			_Poste.Sql("UPDATE entplan SET niveaudetail = 8193, niveausaisie = 1 WHERE no_entplan = 1");
			_Poste.Sql("UPDATE detplan SET no_sous_famille = 1, no_libtaille = 1, qtestodeb = 20, qtevte = 15, qtestofin = 10 WHERE no_detplan = 1");
			SaisiePLan Editeur = OuvrirEditeur(Ouvrir(), "Plan ete");
			Browse.Browse SousFamilles = Poste.Champ<Browse.Browse>(Editeur, "bRfs");
			Assert.True(Poste.Attendre(() => SousFamilles.Items.Count == 1), "pas de sous-famille " + Poste.Journal);
			SousFamilles.Selected = 0;
			VReport.Graphs.TypeDonnees.Stat Graphique = Poste.Champ<GraphStat.Statistique>(Editeur, "statGraph1").Stat;
			Func<string> Recus = () => string.Join(" ", Graphique.Series.Where(s => s.Name == "Reçus + Transférés").SelectMany(s => s).Select(d => d.Legende + " " + d.Valeur));
			Assert.True(Poste.Attendre(() => Recus() == "M 5"), "graphique : " + Recus() + Poste.Journal);
		}
			/// <summary>
		/// "Budget et Achats" (AffichagePlan) shows the profile's current plan (option
		/// PlanAchatDefaut), of the latest collection (no next one: no end date): the budget 400 /
		/// 20, what is left of it after the goods received (120 / 6) and the orders still due
		/// (80 / 4): 200 / 10.
		/// </summary>
		[Fact]
		public void LeBudgetDuPlanCourantFaceAuxAchats()
		{
			_Poste.Sql("DELETE FROM collection WHERE no_collection = 3");
			_Poste.Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES (1, '1', 'PlanAchatDefaut', '1')");
			_Poste.Connecter(new Rights(CSTRights.PLanAchat_read));
			Assert.Equal("1", InfoPlan.PlanAchatDefaut);
			_Poste.Item(typeof(AffichagePlan)).PerformClick();
			AffichagePlan Fenetre = Poste.Fenetre<AffichagePlan>();
			Listes.BListView Budget = Poste.Champ<Listes.BListView>(Poste.Champ<InfoPlan>(Fenetre, "infoPlan1"), "bListDonnee");
			Assert.True(Poste.Attendre(() => Budget.Items.Count == 6 && Convert.ToString(Budget.Items[0].data[2].donnee) == "20"), "le budget ne s'affiche pas " + Poste.Journal);
			Func<int, string> Ligne = i => Convert.ToDecimal(Budget.Items[i].data[1].donnee) + " / " + Budget.Items[i].data[2].donnee;
			Assert.Equal("400 / 20", Ligne(0));
			Assert.Equal("200 / 10", Ligne(1));
			Assert.Equal("80 / 4", Ligne(2));
			Assert.Equal("120 / 6", Ligne(4));
			// The figures are drawn as the list formats them (its columns are Numeric).
			Assert.Equal("20", Budget.Items[0].data[2].formatText(Budget.Columns[2]));
		}
			/// <summary>
		/// "Re-calcul du plan" brings this season's purchases into the current plan: the goods
		/// received (7 for 105) of the articles bought in the season of reference and the orders
		/// still due (10 ordered, 2 received, 1 cancelled at 20: 7 for 140); the budget left is
		/// then 400 - 105 - 140 = 155 for 20 - 7 - 7 = 6.
		/// </summary>
		[Fact]
		public void LeRecalculReporteLesAchatsDeLaSaison()
		{
			_Poste.Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES (1, '1', 'PlanAchatDefaut', '1')");
			_Poste.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (301, 'TS01', 'T-shirt')");
			_Poste.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (201, 301, 'Blanc')");
			_Poste.Sql("INSERT INTO article (no_article, no_critmod, no_magasin) VALUES (101, 201, 1)");
			_Poste.Sql("INSERT INTO entmvt (no_entmvt, no_collection, date_ent, flag_type) VALUES (1, 2, current_date - 380, 1), (2, 1, current_date - 5, 1)");
			_Poste.Sql("INSERT INTO ligmvt (no_ligmvt, no_entmvt, no_critmod) VALUES (11, 1, 201), (12, 2, 201)");
			_Poste.Sql("INSERT INTO detmvt (no_detmvt, no_ligmvt, no_article, qt_liv, pa) VALUES (21, 11, 101, 3, 15), (22, 12, 101, 7, 15)");
			_Poste.Sql("INSERT INTO entcde (no_entcde, no_collection, date_ent) VALUES (1, 1, current_date - 20)");
			_Poste.Sql("INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod) VALUES (31, 1, 201)");
			_Poste.Sql("INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa) VALUES (41, 31, 101, 10, 2, 1, 20)");
			_Poste.Connecter(new Rights(CSTRights.PLanAchat_read));
			_Poste.Item(typeof(AffichagePlan)).PerformClick();
			AffichagePlan Fenetre = Poste.Fenetre<AffichagePlan>();
			Listes.BListView Budget = Poste.Champ<Listes.BListView>(Poste.Champ<InfoPlan>(Fenetre, "infoPlan1"), "bListDonnee");
			Assert.True(Poste.Attendre(() => Budget.Items.Count == 6 && Convert.ToString(Budget.Items[0].data[2].donnee) == "20"), "le budget ne s'affiche pas " + Poste.Journal);

			Poste.Champ<Button>(Fenetre, "vButton1").PerformClick();
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT qteencours || ' ' || round(paencours) || ' ' || qterestcde || ' ' || round(parestcde) FROM detplan WHERE no_detplan = 1")) == "7 105 7 140"),
				"le recalcul n'écrit pas le plan " + _Poste.Sql("SELECT qteencours || ' ' || round(paencours) || ' ' || qterestcde || ' ' || round(parestcde) FROM detplan WHERE no_detplan = 1") + Poste.Journal);
			Assert.True(Poste.Attendre(() => Convert.ToString(Budget.Items[1].data[2].donnee) == "6"), "le budget n'est pas relu " + Poste.Journal);
			Assert.Equal(155m, Convert.ToDecimal(Budget.Items[1].data[1].donnee));
		}
			/// <summary>
		/// A plan without detail levels is entered on the editor's totals (bListDonneeT, its row
		/// "Droits aux achats"): 500 typed as the amount and 25 as the quantity, each validated by
		/// the list as Tab does, are written to the plan's line by "Valider" (the totals' list had
		/// no ValideEdit handler, so what was typed there was never saved).
		/// </summary>
		[Fact]
		public void LeBudgetSaisiSurLesTotauxEstEnregistre()
		{
			PlanDAchat Liste = Ouvrir();
			SaisiePLan Editeur = OuvrirEditeur(Liste, "Plan ete");
			Listes.BListView Totaux = Poste.Champ<Listes.BListView>(Editeur, "bListDonneeT");
			Assert.True(Poste.Attendre(() => Totaux.Items.Count > 7), "l'éditeur ne lit pas le plan " + Poste.Journal);
			// Such a plan has no list to select in: its totals open to entry once the selection is
			// read again, as after an automatic entry (copy of last sales).
			SaisieAuto Auto = SaisieAutomatique(Editeur);
			Poste.Cliquer(Poste.Champ<Control>(Auto, "vOk"));
			Assert.True(Poste.Attendre(() => Totaux.SaisieBox && Convert.ToString(Totaux.Items[7].data[2].donnee) == "10"), "le plan n'est pas ouvert à la saisie " + Poste.Journal);

			Totaux.Selected = 7;
			Totaux.EditPremiereCase();
			Listes.ControlSaisie Case = Totaux.ControlSaisies[1];
			// What Tab does in a cell (BListView.ProcessCmdKey): the list validates the cell, then
			// moves to the next editable column of the row (amount, then quantity).
			System.Reflection.MethodInfo Valide = typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			foreach (var Saisie in new[] { new { Colonne = 1, Valeur = 500 }, new { Colonne = 2, Valeur = 25 } })
			{
				Totaux.ColSelect = Saisie.Colonne;
				Assert.True(Poste.Attendre(() => Totaux.CaseEditActivate), "pas de case en saisie " + Poste.Journal);
				Case.Donnee = Saisie.Valeur;
				Valide.Invoke(Totaux, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
			}
			Poste.Champ<Button>(Editeur, "vOk").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT round(pasai) || ' ' || qtesai FROM detplan WHERE no_detplan = 1")) == "500 25"),
				"le budget saisi n'est pas écrit : " + _Poste.Sql("SELECT round(pasai) || ' ' || qtesai FROM detplan WHERE no_detplan = 1") + Poste.Journal);
		}
	}
}
