using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using PlugIns;
using Xunit;

namespace FicheStock.Tests
{
	/// <summary>
	/// 009's other windows behind the login: its menu entries as the licence and rights allow,
	/// the model record with its price tabs, the bulk model edit, the labels and the photo sheets.
	/// </summary>
	[Collection("Fenetres")]
	public class FenetresTests
	{
		static IEnumerable<VBaseMenuItem> Items(Menu.MenuItemCollection Liste)
		{
			foreach (MenuItem Item in Liste)
			{
				if (Item is VBaseMenuItem)
					yield return (VBaseMenuItem)Item;
				foreach (VBaseMenuItem Enfant in Items(Item.MenuItems))
					yield return Enfant;
			}
		}

		/// <summary>009's internal classes (the plug-in's windows are internal).</summary>
		static Type Classe(string Nom)
		{
			return typeof(FSMere).Assembly.GetType("FicheStock." + Nom, true);
		}

		/// <summary>
		/// The main window's menus built from the plug-ins (AlterMenuUI): Analyses|Fiche Stock,
		/// Editions photos and Modification modèles are hidden with no licence nor rights, and to a
		/// profile without the stock sheet's rights; shown behind the login to a profile holding them.
		/// </summary>
		[Fact]
		public void LesEntreesDuMenuSuiventLaLicenceEtLesDroits()
		{
			using (Session S = new Session())
			{
				VMainMenu Menu = new VMainMenu();
				PluginMenuEntry.AlterMenuUI(PluginManager.DefaultManager, Menu.MenuItems);
				Type[] Fenetres = { typeof(FSMere), Classe("FichesPhoto.EditionsPhotoMenu"), Classe("Masse.ModificationMassif") };
				Func<Type, bool> Visible = T => Items(((MainMenu)Menu).MenuItems).Single(i => i.PluginEntry is PluginMenuEntry && i.PluginEntry.CallEntry == T).Visible;

				PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, null, null);
				Assert.False(Fenetres.Any(Visible));
				PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, LienSGBDM.SGBDM.Replicateur.CurrentLicence, new JaldaNex.Rights(JaldaNex.CSTRights.PLanAchat_read));
				Assert.False(Fenetres.Any(Visible));
				PluginMenuEntry.SecurityRecurCheckMenuItem(Menu.MenuItems, LienSGBDM.SGBDM.Replicateur.CurrentLicence, new JaldaNex.Rights(JaldaNex.CSTRights.Params_ReadFicheStock, JaldaNex.CSTRights.Params_WriteFicheStock));
				Assert.All(Fenetres, T => Assert.True(Visible(T), T.Name));
			}
		}

		/// <summary>What the model's record requires: its subfamily (season, size group), tax group, label and
		/// brand.</summary>
		const string Classement = @"
INSERT INTO saison (no_saison, libelle) VALUES (1, 'hiver');
INSERT INTO rayon (no_rayon, code_rayon, libelle) VALUES (1, '1', 'pulls');
INSERT INTO famille (no_famille, no_rayon, code_famille, code_rf, libelle) VALUES (1, 1, '1', '11', 'marins');
INSERT INTO sous_famille (no_sous_famille, no_famille, no_grille_taille, libelle, code_rfs, code_sous_famille, no_saison) VALUES (1, 1, 1, 'laine', '111', '1', 1);
INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (1, 'hauts');
UPDATE grille_taille SET no_groupe_taille = 1;
INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (1, 'normal');
INSERT INTO etiquette (no_etiquette, libelle) VALUES (1, 'standard');
INSERT INTO marque (no_marque, nom) VALUES (1, 'armor');
UPDATE modele SET no_sous_famille = 1, no_groupe_taxe = 1, no_etiquette = 1, no_marque = 1;";

		/// <summary>Opens FSMere from its menu entry and picks the model M001 in its list.</summary>
		static FSMere OuvrirFiche(Session S)
		{
			FSMere Fiche = (FSMere)S.Ouvrir(typeof(FSMere));
			Browse.Browse Liste = Session.Champ<Browse.Browse>(Fiche, "browse1");
			Assert.True(Session.Attendre(() => Liste.Items.Count > 0), "la liste des modèles reste vide " + Session.Journal);
			Liste.Selected = 0;
			Assert.True(Session.Attendre(() => Fiche.InfoCurrentModele[(int)InfoModele.NoModele] == "M001"), "le modèle n'est pas choisi " + Session.Journal);
			return Fiche;
		}

		/// <summary>The model's record that the sheet's button opens.</summary>
		static Form OuvrirModele(FSMere Fiche, string Bouton)
		{
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Session.Champ<Button>(Fiche, Bouton).PerformClick();
			Form Dialogue = null;
			Assert.True(Session.Attendre(() => (Dialogue = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche modèle " + Session.Journal);
			return Dialogue;
		}

		/// <summary>
		/// The sheet's "Modifier" opens the model's record (ParamModeleModif) with its price tab
		/// (TabFormChangePrix), its markdown-price tab and the photo tab the plug-in adds; the
		/// public price of size S typed 30 in the price list is written to prix_tarification
		/// through the server when the record is saved (OK), with the theme added in its themes.
		/// </summary>
		[Fact]
		public void UnPrixChangeDansLaFicheModeleEstEnregistre()
		{
			using (Session S = new Session(Session.Modele + Classement + "INSERT INTO theme (no_theme, libelle) VALUES (1, 'mer');"))
			{
				Form Dialogue = OuvrirModele(OuvrirFiche(S), "vButtonTemplateModif");
				ParamModeleModif Modele = (ParamModeleModif)((Listes.IBrowseRecordFormTemplateContainer)Dialogue).GetContain();
				TabControl Onglets = Session.Champ<TabControl>(Modele, "vTabControlMain");
				Assert.Contains(Onglets.TabPages.Cast<TabPage>(), p => p.Controls.Cast<Control>().Any(c => c.GetType().Name == "TabFormChangePrixSolde"));
				Assert.Contains(Onglets.TabPages.Cast<TabPage>(), p => p.Controls.Cast<Control>().Any(c => c.GetType().Name == "TabFormPhoto"));

				TabFormChangePrix Prix = Session.Champ<TabFormChangePrix>(Modele, "tabFormChangePrix1");
				Listes.ListeAvecBouton Liste = Session.Champ<Listes.ListeAvecBouton>(Prix, "listeDesPrix");
				Assert.True(Session.Attendre(() => Liste.Items.Count > 0), "la liste des prix reste vide " + Session.Journal);
				Listes.BColumnHeader PV = Session.Champ<Listes.BColumnHeader>(Prix, "bColPV");
				Liste.EditCase(0, PV.Index);
				Liste.GetControlSaisie().Donnee = new object[] { 30m, "" };
				Assert.True(Liste.CaseEditActivate, "la case du prix ne s'ouvre pas");
				// The list's validation of the cell, as Tab/Enter in its editor run it.
				typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Liste, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
				Assert.True(Prix.BHasBeenModification, "le prix n'est pas pris " + Session.Journal);
				RenraLix.AvRecherche Theme = Session.Champ<RenraLix.AvRecherche>(Modele, "avRechFileTheme");
				Theme.RechercheParRef("1");
				Assert.True(Session.Attendre(() => Theme.Choix == "1"), "le thème n'est pas choisi " + Session.Journal);
				Session.Champ<Button>(Modele, "vButtonAddTheme").PerformClick();
				Session.Champ<Button>(Dialogue, "vButtonOk").PerformClick();
				Assert.True(Session.Attendre(() => Convert.ToDecimal(S.Sql("SELECT pv FROM prix_tarification WHERE no_article = 1 AND no_tarification = 16384")) == 30m), "le prix n'est pas enregistré " + Session.Journal);
				Assert.True(Session.Attendre(() => Convert.ToInt32(S.Sql("SELECT count(*) FROM thememodele WHERE no_modele = 1 AND no_theme = 1")) == 1), "le thème n'est pas enregistré " + Session.Journal);
			}
		}

		/// <summary>
		/// A model with no sub-family (NULL, as the lot plan's model tab writes it) opens in the
		/// sheet's "Modifier" with no error (its criteria list looked up the season of sub-family
		/// '%nil%'); the sub-family chosen is read (its search is filtered on sf) and OK writes it.
		/// </summary>
		[Fact]
		public void UnModeleSansSousFamilleSOuvreEtPrendUneSousFamille()
		{
			using (Session S = new Session(Session.Modele + Classement + "UPDATE modele SET no_sous_famille = NULL;"))
			{
				Form Dialogue = OuvrirModele(OuvrirFiche(S), "vButtonTemplateModif");
				ParamModeleModif Modele = (ParamModeleModif)((Listes.IBrowseRecordFormTemplateContainer)Dialogue).GetContain();
				RenraLix.AvRecherche Rfs = Session.Champ<RenraLix.AvRecherche>(Modele, "avRechercheCodeRFS");
				Rfs.RechercheParRef("1");
				Assert.True(Session.Attendre(() => Rfs.Text != "" && Rfs.Choix == "1"), "la sous-famille n'est pas lue " + Session.Journal);
				Session.Champ<Button>(Dialogue, "vButtonOk").PerformClick();
				Assert.True(Session.Attendre(() => Convert.ToString(S.Sql("SELECT no_sous_famille FROM modele")) == "1"), "la sous-famille n'est pas enregistrée " + Session.Journal);
				Assert.Equal("", Session.Journal.ToString());
			}
		}

		/// <summary>
		/// The sheet's "Créer" opens an empty model record; its subfamily fills the size grid, and
		/// its brand is found among the brands. The criteria list's "Créer", with no
		/// default collection in the settings (a new base), adds a criterion with the subfamily's
		/// season; its label and collection typed, OK writes the model and its criterion.
		/// </summary>
		[Fact]
		public void UnModeleCreeDansSaFicheEstEnregistreAvecSonCritere()
		{
			using (Session S = new Session(Session.Modele + Classement))
			{
				Form Dialogue = OuvrirModele(OuvrirFiche(S), "vButtonTemplateCreate");
				ParamModeleModif Modele = (ParamModeleModif)((Listes.IBrowseRecordFormTemplateContainer)Dialogue).GetContain();
				Session.Champ<Control>(Modele, "vTextBoxCodeModele").Text = "M002";
				Session.Champ<Control>(Modele, "vTextBoxLibModele").Text = "pull rayé";
				Session.Champ<RenraLix.AvRecherche>(Modele, "avRechercheCodeRFS").RechercheParRef("1");
				foreach (string Choix in new[] { "avRechFileTaxe", "avRechFileEtiquette" })
					Session.Champ<RenraLix.AvRecherche>(Modele, Choix).RechercheParRef("1");
				RenraLix.AvRecherche Marque = Session.Champ<RenraLix.AvRecherche>(Modele, "avRechFileMarque");
				Marque.RechercheParRef("1");
				Assert.True(Session.Attendre(() => Session.Champ<RenraLix.AvRecherche>(Modele, "avRechFileGrilleTailles").Choix == "1" && Marque.Text == "Armor"), "les choix restent vides " + Session.Journal);

				object Criteres = Session.Champ<object>(Session.Champ<object[]>(Modele, "FChild")[0], "avListeCriteres1");
				Listes.BListView Liste = Session.Champ<Listes.BListView>(Criteres, "browseCriteres");
				Session.Champ<Button>(Criteres, "vButtonCreer").PerformClick();
				Assert.True(Session.Attendre(() => Liste.Items.Count == 1), "pas de critère " + Session.Journal);
				System.Reflection.MethodInfo Valider = typeof(Listes.BListView).GetMethod("ValidetedEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				Liste.EditCase(0, 0);
				Liste.GetControlSaisie().Donnee = "rouge";
				Valider.Invoke(Liste, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
				Liste.EditCase(0, 5);
				Liste.GetControlSaisie().Donnee = new object[] { "hiver", "1" };
				Valider.Invoke(Liste, new object[] { Listes.EventArgsEdit.SensValidation.Suivant });
				Session.Champ<Button>(Dialogue, "vButtonOk").PerformClick();
				Assert.True(Session.Attendre(() => Convert.ToInt32(S.Sql("SELECT count(*) FROM critmod c JOIN modele m ON (m.no_modele = c.no_modele) WHERE m.code_modele = 'm002' AND m.no_marque = 1 AND m.no_grille_taille = 1 AND c.libelle = 'rouge' AND c.no_collection = 1 AND c.no_saison = 1")) == 1), "le modèle n'est pas enregistré " + Session.Journal);
			}
		}

		/// <summary>Answers OK to the message boxes (MessageBox.Show runs its own modal loop).</summary>
		static Timer RepondreOk()
		{
			Timer T = new Timer();
			T.Interval = 100;
			T.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = DialogResult.OK;
			};
			T.Start();
			return T;
		}

		/// <summary>
		/// "Modification modèles" (ModificationMassif, opened from its menu entry) on the models of
		/// its filter (brand 1: M001 only): the collection chosen is written to M001's criterion
		/// through the server, not to M002's.
		/// </summary>
		[Fact]
		public void LaModificationMassiveChangeLesModelesDuFiltre()
		{
			using (Session S = new Session(Session.Modele + @"
INSERT INTO marque (no_marque, nom) VALUES (1, 'alpha'), (2, 'beta');
INSERT INTO collection (no_collection, libelle) VALUES (2, 'ete');
INSERT INTO modele (no_modele, code_modele, libelle, no_grille_taille, no_marque, flag) VALUES (2, 'M002', 'pull rayé', 1, 2, 0);
INSERT INTO critmod (no_critmod, no_modele, libelle, no_collection) VALUES (2, 2, 'rouge', 1);
UPDATE modele SET no_marque = 1 WHERE no_modele = 1;"))
			{
				Form F = S.Ouvrir(Classe("Masse.ModificationMassif"));
				Session.Champ<CheckBox>(F, "vCheckCollection").Checked = true;
				RenraLix.AvRechFile Collection = Session.Champ<RenraLix.AvRechFile>(F, "avRechCollection");
				Collection.Choix = "2";
				Assert.True(Session.Attendre(() => Collection.Text != ""), "la collection n'est pas lue " + Session.Journal);
				ExtractionWindow.FrontEndFilterComponent Filtre = Session.Champ<ExtractionWindow.FrontEndFilterComponent>(F, "frontEndFilterComponent1");
				Filtre.ExcludeAll("Marque");
				Filtre.Include("Marque", "1");
				// As the filter's menu reads it once chosen (the filter's SQL, computed on demand).
				Assert.Contains("no_marque", Filtre.SQLFilter);
				using (Timer T = RepondreOk())
				{
					F.GetType().GetMethod("vOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(F, new object[] { null, EventArgs.Empty });
					Assert.True(Session.Attendre(() => Convert.ToString(S.Sql("SELECT string_agg(no_collection::text, ',' ORDER BY no_critmod) FROM critmod")) == "2,1"), "les modèles ne sont pas changés " + S.Sql("SELECT string_agg(no_collection::text, ',' ORDER BY no_critmod) FROM critmod") + Session.Journal);
				}
			}
		}

		/// <summary>
		/// The sheet's "Codes articles" tab: its label button (vButtonEtq) on size S opens the label
		/// window (EditEtiquette), which reads the model's label format; with the Eltron label printer
		/// set (066's settings: labels on the Eltron, its port the parallel port TOptionLPT, which
		/// writes to the file its setting names), "Editer" prints 2 labels of the article there.
		/// </summary>
		[Fact]
		public void LEditionDEtiquettesSortSurLEtiqueteuseEltron()
		{
			string Port = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fichestock-" + Guid.NewGuid().ToString("N") + "-LPT1");
			using (Session S = new Session(Session.Modele + Classement + @"
INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 1);
INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1);
INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'col rond');
INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, 'laine');
UPDATE critmod SET no_niveau2 = 1, no_niveau3 = 1;"))
			{
				// The model's label format: the Eltron's layout "type 6" (an empty sheet label).
				S.Sql("UPDATE etiquette SET libelle = 'Type 6', xml_def = '" + new VReport.Etiquette.Etiquettes().ToXml().Replace("'", "''") + "'");
				FSMere Fiche = OuvrirFiche(S);
				ObnoTor.FormFlottante.ConteneurTabForm Conteneur = Session.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(Fiche, "conteneurTabForm1");
				ObnoTor.FormFlottante.TabForm Codes = Conteneur.TabForms.Cast<ObnoTor.FormFlottante.TabForm>().First(t => t.GetType().Name == "CodeArticle");
				Conteneur.SelectedTab = (TabPage)Codes.Parent;
				Listes.BListView Liste = Session.Champ<Listes.BListView>(Codes, "browse2");
				Assert.True(Session.Attendre(() => Liste.Items.Count > 0), "les codes articles restent vides " + Session.Journal);
				Session.Attendre(() => false, 300);
				Liste.Selected = 0;
				Button Etiquettes = Session.Champ<Button>(Codes, "vButtonEtq");
				Assert.True(Session.Attendre(() => Etiquettes.Enabled), "le bouton étiquettes reste grisé " + Session.Journal);

				Port.TOptionLPT Lpt = new Port.TOptionLPT();
				Lpt.PortName = Port;
				ImpressionDirect.ParamIDirect.OptionIDirect.EltronBon = true;
				ImpressionDirect.ParamIDirect.OptionIDirect.PortEltron = Lpt;
				try
				{
					Etiquettes.PerformClick();
					Form Fenetre = null;
					Assert.True(Session.Attendre(() => (Fenetre = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "EditEtiquette" && f.Visible)) != null), "la fenêtre des étiquettes ne s'ouvre pas " + Session.Journal);
					Button Editer = Session.Champ<Button>(Fenetre, "vEdition");
					Assert.True(Session.Attendre(() => Editer.Enabled), "le format d'étiquette n'est pas lu " + Session.Journal);
					Session.Champ<MelnoBex.VNumericUpDown>(Fenetre, "vNumericUpDown1").ValueInt = 2;
					Editer.PerformClick();
					string Imprime = "";
					Assert.True(Session.Attendre(() => (Imprime = Lu(Port)).EndsWith("P2\n")), "rien sur l'étiqueteuse " + Lu(Port) + Session.Journal);
					Assert.Contains("\"3000000000017\"", Imprime);
				}
				finally
				{
					ImpressionDirect.ParamIDirect.OptionIDirect.EltronBon = false;
					try { System.IO.File.Delete(Port); } catch { }
				}
			}
		}

		static string Lu(string Port)
		{
			try
			{
				return System.IO.File.Exists(Port) ? System.Text.Encoding.GetEncoding(28591).GetString(System.IO.File.ReadAllBytes(Port)) : "";
			}
			catch (System.IO.IOException)
			{
				// The job still has the port open.
				return "";
			}
		}
	}
}
