using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Xunit;

namespace StockIdeal.Tests
{
	/// <summary>
	/// The alert stocks in the client: the entries of "Stock|Stock d'alerte", the manual entry of
	/// the ideal stocks, the replenishment launched on the server with its panel, the dynamic
	/// alerts with their edit form and the alert log, driven through the windows' own handlers.
	/// </summary>
	public class StockIdealTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		void Connecter()
		{
			_Poste.Connecter(new Rights(CSTRights.StockIdeal));
		}

		/// <summary>
		/// The four entries of "Stock|Stock d'alerte" are hidden before the login and shown behind
		/// it to a profile holding the alert stocks' right.
		/// </summary>
		[Fact]
		public void LesEntreesDuMenuSuiventLeDroitDesStocksDAlerte()
		{
			Type[] Fenetres = { typeof(SaisieManuelle), typeof(SaisieReappro), typeof(Alertes), typeof(StockAlerte.JournalAlertes) };
			foreach (Type T in Fenetres)
				Assert.False(_Poste.Item(T).Visible, T.Name);
			Connecter();
			foreach (Type T in Fenetres)
				Assert.True(_Poste.Item(T).Visible, T.Name);
		}

		/// <summary>
		/// The manual entry opened on model M1 (its entry launched with the model, as the model
		/// lists do) lists the model's stores; "Appliquer" at 25 % of the stock gives each size its
		/// share rounded up (0 of 0, 3 of 10), "Valider" writes it as the articles' alert stock (qsm).
		/// </summary>
		[Fact]
		public void LaSaisieManuelleEcritLeStockDAlerte()
		{
			Connecter();
			_Poste.Item(typeof(SaisieManuelle)).PluginEntry.Launch("1");
			SaisieManuelle Saisie = Poste.Fenetre<SaisieManuelle>();
			BrowseStockIdeal Grille = Poste.Champ<BrowseStockIdeal>(Saisie, "browseStockI");
			Listes.BListView Qte = Poste.Champ<Listes.BListView>(Grille, "browseQte");
			Assert.True(Poste.Attendre(() => Qte.Items.Count == 2), "la grille ne se remplit pas " + Poste.Journal);

			Poste.Champ<RadioButton>(Grille, "vRadioButtonPercentStock").Checked = true;
			Poste.Champ<MelnoBex.VNumericUpDown>(Grille, "vNumericUpDownQteAuto").Value = 25;
			Poste.Cliquer(Poste.Champ<Control>(Grille, "vButtonSaisieAuto"));
			Poste.Cliquer(Poste.Champ<Control>(Saisie, "vButtonValider"));

			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT string_agg(no_article || ':' || qsm, ' ' ORDER BY no_article) FROM article")) == "11:0 12:3"),
				Convert.ToString(_Poste.Sql("SELECT string_agg(no_article || ':' || qsm, ' ' ORDER BY no_article) FROM article")) + Poste.Journal);
		}

		/// <summary>
		/// A bulk change of the manual entry (Ctrl+F6: the chosen line copied to every store) marks
		/// the entry modified, as a typed value does, so that leaving the model asks first.
		/// </summary>
		[Fact]
		public void UneCopieDeLigneMarqueLaSaisieModifiee()
		{
			Connecter();
			_Poste.Item(typeof(SaisieManuelle)).PluginEntry.Launch("1");
			BrowseStockIdeal Grille = Poste.Champ<BrowseStockIdeal>(Poste.Fenetre<SaisieManuelle>(), "browseStockI");
			Listes.BListView Qte = Poste.Champ<Listes.BListView>(Grille, "browseQte");
			Assert.True(Poste.Attendre(() => Qte.Items.Count == 2), "la grille ne se remplit pas " + Poste.Journal);

			Qte.Selected = 0;
			Poste.Champ<MelnoBex.VMenuItem>(Grille, "vMenuItemQtesOneCritInEachMag").PerformClick();
			Assert.True(Poste.Attendre(() => Grille.HasBeenAModification), "la copie ne marque pas la saisie modifiée " + Poste.Journal);
		}

		/// <summary>
		/// "Réapprovisionnement": the panel (saved priorities, the default) lists the stores as
		/// senders and receivers, all checked by the user, and their order when the user forces
		/// it; "Valider" saves them as the profile's priorities, one row a store however often the
		/// window saves them (it saves on Valider and on closing: a row each time, with no task cancelled), and sends
		/// 076's TacheCronReappro to the server (LAUNCHCRON new), which transfers to store 1 the 3
		/// it lacks from store 2, and the window closes.
		/// </summary>
		[Fact]
		public void LeReapproEstLanceSurLeServeur()
		{
			Connecter();
			_Poste.Item(typeof(SaisieReappro)).PerformClick();
			SaisieReappro Fenetre = Poste.Fenetre<SaisieReappro>();
			Reappro Panneau = Poste.Champ<Reappro>(Fenetre, "reappro1");
			Listes.BListView Emetteurs = Poste.Champ<Listes.BListView>(Panneau, "browseMagE");
			Listes.BListView Recepteurs = Poste.Champ<Listes.BListView>(Panneau, "browseMagR");
			Assert.True(Poste.Attendre(() => Emetteurs.Items.Count == 2 && Recepteurs.Items.Count == 2), "les magasins ne sont pas listés " + Poste.Journal);
			// The stores' tab, which takes the place of the manual order's, is shown (Mono left it hidden).
			Assert.True(Emetteurs.Visible, "l'onglet des magasins n'est pas montré");
			Emetteurs.CheckBoxAll(Emetteurs.Columns[0]);
			Recepteurs.CheckBoxAll(Recepteurs.Columns[0]);

			// The user orders the stores himself: the panel shows the senders' and receivers' order.
			Poste.Champ<RadioButton>(Panneau, "vRadioButtonForcePrioMag").Checked = true;
			Listes.BListView Ordre = Poste.Champ<Listes.BListView>(Panneau, "listeAvecBoutonPrioMagsE");
			Assert.True(Poste.Attendre(() => Ordre.Enabled && Ordre.Items.Count == 2), "l'ordre des magasins n'est pas proposé " + Poste.Journal);
			Poste.Cliquer(Poste.Champ<Control>(Fenetre, "vButtonValider"));

			Assert.True(Poste.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre reste ouverte " + Poste.Journal);
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT string_agg(no_articled || '>' || no_articlec || ':' || qt_d, ' ') FROM dettra")) == "12>11:3"),
				Convert.ToString(_Poste.Sql("SELECT string_agg(no_articled || '>' || no_articlec || ':' || qt_d, ' ') FROM dettra")) + Poste.Journal);
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT string_agg(no_magasin || ':' || flag, ' ' ORDER BY no_magasin) FROM priomagasin")) == "1:3 2:3"),
				Convert.ToString(_Poste.Sql("SELECT string_agg(no_magasin || ':' || flag, ' ' ORDER BY no_magasin) FROM priomagasin")) + Poste.Journal);
			// The priorities the window saves as it closes run on its owner: no task is cancelled by the close.
			Poste.Attendre(() => false, 2000);
			Assert.DoesNotContain("CancelException", Poste.Journal.ToString());
		}

		/// <summary>
		/// The panel given settings that order for a delivery date (LoadFromString), then shown
		/// (its Load): it keeps that date, and the movements' reference date, as the sales', is
		/// three months ago.
		/// </summary>
		[Fact]
		public void LePanneauGardeLaDateDeLivraisonChargee()
		{
			Connecter();
			Reappro Panneau = new Reappro();
			Panneau.LoadFromString(new norteRo.StockMini.ReapproArgs { MethodeReappro = norteRo.StockMini.ManageReappro.MethReappro.Cde, DatePrevLivraison = DateTime.Today.AddDays(10) }.ToXml());
			Form Hote = new Form();
			Hote.Controls.Add(Panneau);
			Hote.Show();
			Assert.True(Poste.Attendre(() => Panneau.IsHandleCreated));
			Assert.Equal(DateTime.Today.AddDays(10), Poste.Champ<ObnoTor.AvDate>(Panneau, "avDatePrev").Date.Date);
			Assert.Equal(DateTime.Today.AddMonths(-3), Poste.Champ<ObnoTor.AvDate>(Panneau, "avDateMvt").Date.Date);
		}

		/// <summary>
		/// "Saisie dynamique": the list's create button opens AlertesModif (the list's
		/// TypeFormSaisie); an alert named, on 25 % of the stock, is saved with its settings as
		/// ScanStockIdealAlerts reads them and listed.
		/// </summary>
		[Fact]
		public void UneAlerteSaisieEstEnregistreeEtListee()
		{
			Connecter();
			_Poste.Item(typeof(Alertes)).PerformClick();
			Alertes Liste = Poste.Fenetre<Alertes>();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Liste, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			AlertesModif Alerte = (AlertesModif)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<Control>(Alerte, "vTextBoxLibelle").Text = "Ventes fortes";
			Poste.Champ<MelnoBex.VNumericUpDown>(Alerte, "vNumericUpDownCoef").Value = 25;
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("0", Convert.ToString(_Poste.Sql("SELECT type_alerte FROM alerte WHERE libelle = 'Ventes fortes'")));
			Assert.Equal(0.25m, norteRo.StockMini.ParamsAlerte.LoadFromXML(Convert.ToString(_Poste.Sql("SELECT valeur FROM alerte"))).Coefficient);
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Liste, "browse");
			Assert.True(Poste.Attendre(() => Poste.Textes(Lignes, 0).Contains("Ventes fortes")), string.Join(", ", Poste.Textes(Lignes, 0)));
		}

		/// <summary>
		/// "Journal des alertes" lists the articles the server's scan puts in alert: an alert on
		/// 25 % of the stock dated two days ago (as AlertesModif saves it); store 2 sold 4 of its
		/// article since then, over a quarter of its stock before them (10 + 4), store 1 sold
		/// nothing. The server's hourly top (RepDaemon.TopHoraire, from its planner) ticks 076's
		/// ScanStockIdealAlerts, which scans once the count reaches IntervalleVerifAlertesStock
		/// (3 hours by default); the journal then lists store 2's article.
		/// </summary>
		[Fact]
		public void LeJournalListeLesArticlesQueLeServeurMetEnAlerte()
		{
			_Poste.Sql("INSERT INTO alerte (no_alerte, libelle, date, type_alerte, valeur) VALUES (1, 'Ventes fortes', current_date - 2, 0, '"
				+ new norteRo.StockMini.ParamsAlerte { Coefficient = 0.25m }.ToXml().Replace("'", "''") + "')");
			_Poste.Sql("INSERT INTO detvte (no_detvte, no_article, qt_vte, maj, date_vte) VALUES (1, 12, 4, 2, now())");
			for (int Heure = 1; Heure <= 3; Heure++)
			{
				Assert.Equal(0L, _Poste.Sql("SELECT COUNT(*) FROM alerte_article"));
				_Poste.Serveur.Daemon.TopHoraire();
			}
			Assert.True(Poste.Attendre(() => Convert.ToString(_Poste.Sql("SELECT string_agg(no_article || ':' || enalerte, ' ') FROM alerte_article")) == "12:true"),
				Convert.ToString(_Poste.Sql("SELECT string_agg(no_article || ':' || enalerte, ' ') FROM alerte_article")) + Poste.Journal);
			Connecter();
			_Poste.Item(typeof(StockAlerte.JournalAlertes)).PerformClick();
			StockAlerte.JournalAlertes Journal = Poste.Fenetre<StockAlerte.JournalAlertes>();
			Browse.Browse Lignes = Poste.Champ<Browse.Browse>(Journal, "browse");

			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "le journal ne se remplit pas " + Poste.Journal);
			Assert.Equal("Ventes fortes", Poste.Textes(Lignes, 0)[0]);
			Assert.Equal("M1", Poste.Textes(Lignes, 1)[0]);
			Assert.Equal("Nord", Poste.Textes(Lignes, 3)[0]);
		}
	}
}
