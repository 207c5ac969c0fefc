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
		/// brand (the form's brand search reads the suppliers).</summary>
		const string Classement = @"
INSERT INTO saison (no_saison, libelle) VALUES (1, 'hiver');
INSERT INTO rayon (no_rayon, code_rayon, libelle) VALUES (1, '1', 'pulls');
INSERT INTO famille (no_famille, no_rayon, code_famille, code_rf, libelle) VALUES (1, 1, '1', '11', 'marins');
INSERT INTO sous_famille (no_sous_famille, no_famille, no_grille_taille, libelle, code_rfs, code_sous_famille, no_saison) VALUES (1, 1, 1, 'laine', '111', '1', 1);
INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (1, 'hauts');
UPDATE grille_taille SET no_groupe_taille = 1;
INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (1, 'normal');
INSERT INTO etiquette (no_etiquette, libelle) VALUES (1, 'standard');
INSERT INTO fournisseur (no_fournisseur, nom) VALUES (1, 'armor');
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

		/// <summary>
		/// The sheet's "Modifier" opens the model's record (ParamModeleModif) with its price tab
		/// (TabFormChangePrix), its markdown-price tab and the photo tab the plug-in adds; the
		/// public price of size S typed 30 in the price list is written to prix_tarification
		/// through the server when the record is saved (OK).
		/// </summary>
		[Fact]
		public void UnPrixChangeDansLaFicheModeleEstEnregistre()
		{
			using (Session S = new Session(Session.Modele + Classement))
			{
				FSMere Fiche = OuvrirFiche(S);
				Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
				Session.Champ<Button>(Fiche, "vButtonTemplateModif").PerformClick();
				Form Dialogue = null;
				Assert.True(Session.Attendre(() => (Dialogue = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche modèle " + Session.Journal);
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
				Session.Champ<Button>(Dialogue, "vButtonOk").PerformClick();
				Assert.True(Session.Attendre(() => Convert.ToDecimal(S.Sql("SELECT pv FROM prix_tarification WHERE no_article = 1 AND no_tarification = 16384")) == 30m), "le prix n'est pas enregistré " + Session.Journal);
			}
		}
	}
}
