/*
 * Each test starts from the rows the constructor inserts: store 1, country 33, address 10, family
 * 1 and its head member 1. It then logs in and drives the customer list through the UI. Fiche
 * clicks a button and returns the new record window it opens. ListeDesClients opens the list and
 * selects its only customer. Brique writes a report element that the label template refers to by
 * UID. The address test checks the row written in adresses, and the label test reads the first
 * label of the previewed sheet.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Plugins.Tests;
using Xunit;

namespace Clients.Tests
{
	/// <summary>
	/// The addresses of a customer (the address tab of his record, ModifAdresses) and the customer
	/// label sheet (EtiquetteClient, reading the billing-address view), behind the login.
	/// </summary>
	public class AdressesTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own Poste, released by
		/// Dispose.
		/// </summary>
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public AdressesTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			// The store uses currency 1 inserted just above, so the currency row goes first.
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'NORD', 1)");
			_P.Sql("INSERT INTO pays (no_pays, pays) VALUES (33, 'france')");
			_P.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, code_postal, ville, no_pays) VALUES (10, 1, '3 rue haute', '59000', 'lille', 33)");
			// Family 1 takes address 10 as its main address, and member 1 below is its head (chef
			// true). These are the only rows the list and the address tab show before a test adds
			// any.
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses) VALUES (1, 1, 10)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, chef) VALUES (1, 1, 'DUPONT', 'jean', true)");
			// The login runs after the rows exist, with only the rights to read and write
			// customers.
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		static Form Fiche(Control Fenetre, string Bouton)
		{
			// Open forms are captured before the click, so a window that was already open is not
			// taken for the new record.
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Fenetre, Bouton).PerformClick();
			Form F = null;
			// F is assigned inside the lambda, so the form that satisfies the wait is the one
			// returned. It must be new, a record container and visible.
			Assert.True(Poste.Attendre(() => (F = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "the record does not open " + Poste.Journal);
			return F;
		}

		Browse.Browse ListeDesClients(out ListeClients L)
		{
			L = _P.Ouvrir<ListeClients>();
			Browse.Browse B = Poste.Champ<Browse.Browse>(L, "browse1");
			// Exactly one row is expected, the seeded head of family. Selecting row 0 lets the
			// list's buttons act on him.
			Assert.True(Poste.Attendre(() => B.Items.Count == 1), "the customer is not listed " + Poste.Journal);
			B.Selected = 0;
			return B;
		}

		/// <summary>
		/// The address tab of the customer record: "Créer" opens ModifAdresses (its TypeFormSaisie)
		/// for that customer; a delivery address typed and validated is written through the server
		/// for him, and the tab lists it beside his main address.
		/// </summary>
		[Fact]
		public void UneAdresseDeLivraisonEstAjouteeAuClient()
		{
			// The customer record needs the card type of new customers (ParamsCarteDefaut).
			string Xml = new GestionBase.Carte.SerialiseurOption(new GestionBase.Carte.TRemise()).ToXml().Replace("'", "''");
			// Card type 5 carries serialized discount options; quotes are doubled because the XML
			// goes into an SQL literal.
			_P.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (5, 'remise', '" + Xml + "')");
			Parametre.CurrentUser.Params["ParamsCarteDefaut"] = "5";
			// ApplyOptions hands the new ParamsCarteDefaut value to the plug-ins before the
			// customer record is opened.
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			ListeClients L;
			ListeDesClients(out L);
			ClientsModif C = (ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)Fiche(L, "vButtonModify")).GetContain();
			ObnoTor.FormFlottante.ConteneurTabForm Onglets = Poste.Champ<ObnoTor.FormFlottante.ConteneurTabForm>(C, "vTabFormConteneur");
			ObnoTor.FormFlottante.TabForm Onglet = null;
			// The wait needs both the address tab and its docked page (TabPageInsert), since the
			// page is what gets selected.
			Assert.True(Poste.Attendre(() => (Onglet = Onglets.TabForms.FirstOrDefault(t => t is ListeAdresses)) != null && Onglet.TabPageInsert != null), "no address tab");
			Onglets.SelectedTab = Onglet.TabPageInsert;
			TabForms.BrowseAdresses Adresses = Poste.Champ<TabForms.BrowseAdresses>(Onglet, "browseAdresses1");
			Listes.BListView Liste = Poste.Champ<Listes.BListView>(Adresses, "browse1");
			// Before anything is created, the list holds only main address 10.
			Assert.True(Poste.Attendre(() => Liste.Items.Count == 1), "addresses " + Poste.Journal);

			Form F = Fiche(Adresses, "vButtonCreate");
			ModifAdresses A = (ModifAdresses)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			Poste.Champ<MelnoBex.AvComboBoxEnum>(A, "avType").SelectedItem = RepCommon.TypeAdresses.Livraison;
			Poste.Champ<TextBox>(A, "vLibelle").Text = "entrepot";
			Poste.Champ<TextBox>(A, "vAdresse1").Text = "12 quai nord";
			Poste.Champ<TextBox>(A, "vCodePostal").Text = "59100";
			Poste.Champ<TextBox>(A, "vVille").Text = "Roubaix";
			RenraLix.AvRechFile Pays = Poste.Champ<RenraLix.AvRechFile>(A, "avRechPays");
			// 33 is the seeded country's number. The wait lets the lookup read it before OK is
			// pressed.
			Pays.Choix = "33";
			Assert.True(Poste.Attendre(() => Pays.Text != ""), "the country is not read " + Poste.Journal);
			Poste.Champ<Button>(F, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => F.IsDisposed || !F.Visible), "the address is not saved " + Poste.Journal);
			// The row is read back as text: member 1, typeadresse 1, then the typed fields. The
			// town is expected in lower case although "Roubaix" was typed. no_adresses <> 10
			// leaves out the seeded main address.
			Assert.Equal("1/1/entrepot/12 quai nord/59100/roubaix/33", Convert.ToString(_P.Sql("SELECT no_membre || '/' || typeadresse || '/' || libelle || '/' || adresse1 || '/' || code_postal || '/' || ville || '/' || no_pays FROM adresses WHERE no_adresses <> 10")));
			// Two rows are now listed: main address 10 and the new delivery address.
			Assert.True(Poste.Attendre(() => Liste.Items.Count == 2), "the address is not listed " + Poste.Journal);
		}

		/// <summary>
		/// "Etiquette" of the customer list: the label window (EtiquetteClient) builds the sheet of
		/// the chosen template for the selected customer, sorted by place (the billing-address view
		/// _view_u_adresses_facturation), and previews it: the label holds his billing town.
		/// </summary>
		[Fact]
		public void LaPlancheDEtiquettesPorteLAdresseDeFacturation()
		{
			// The brick's field is the ville column of the billing-address view. Its returned UID
			// is what the label field below points at.
			ManagedReports.Elements.EMSQLElement Ville = Brique(1, "{e7170034-0000-4000-8000-000000000001}", "_view_u_adresses_facturation.ville", VReport.Constantes.ElementFieldType.Texte);
			// The customer column every customer sheet adds ships with the program.
			_P.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(LienSGBDM.Tests.ServeurDeTest.Racine, "db/mr_element.sql")));
			VReport.Etiquette.Etiquettes Modele = new VReport.Etiquette.Etiquettes();
			Modele.Normal.EtiquetteSize = new System.Drawing.SizeF(70, 35);
			VReport.Etiquette.EtiquetteField Champ = new VReport.Etiquette.EtiquetteField();
			Champ.Name = "Ville";
			Champ.Bounds = new System.Drawing.RectangleF(2, 2, 60, 10);
			Champ.FieldUID = Ville.UID;
			// This is the template's only field, so it becomes Fields[0] of each label read later.
			Modele.Normal.AddField(Champ);
			// Label template 1 is stored with typeetiquette 1; the number 1 is what the template
			// lookup picks below.
			_P.Sql("INSERT INTO etiquette (no_etiquette, libelle, xml_def, typeetiquette) VALUES (1, 'adresse', '" + Modele.ToXml().Replace("'", "''") + "', 1)");

			ListeClients L;
			ListeDesClients(out L);
			Poste.Champ<Button>(L, "vButtonEtq").PerformClick();
			Etiquette.EtiquetteClient E = Poste.Fenetre<Etiquette.EtiquetteClient>();
			RenraLix.AvRechFile Format = Poste.Champ<RenraLix.AvRechFile>(E, "avRechFile2");
			// Choix "1" selects the template inserted above, and the wait lets the lookup read it.
			Format.Choix = "1";
			Assert.True(Poste.Attendre(() => Format.Text != ""), "the template is not read " + Poste.Journal);
			Poste.Champ<MelnoBex.AvComboBoxEnum>(E, "avComboBoxEnumSort").SelectedItem = EditionsSpec.Etiquettes.SortEtiquettesClient.CodePostalVille;
			Poste.Champ<Button>(E, "vButtonEtq").PerformClick();

			// Exactly one preview window must open.
			Assert.True(Poste.Attendre(() => ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Length == 1), "no preview " + Poste.Journal);
			LienSGBDM.Impressions.VPreviewWindow Apercu = (LienSGBDM.Impressions.VPreviewWindow)ObnoTor.WindowsManager.Manager.Search(typeof(LienSGBDM.Impressions.VPreviewWindow)).Single();
			VReport.Formaters.PrintableFormater Planche = null;
			// The preview's formatter is waited for, since it is set only once the sheet has been
			// built.
			Assert.True(Poste.Attendre(() => (Planche = Poste.Champ<LienSGBDM.Impressions.VPreviewControl>(Apercu, "vPreviewControl1").Formater) != null), "no sheet " + Poste.Journal);
			// The sheet is read from its first label: the preview's pages may have read it already.
			VReport.Etiquette.PlancheEtiquettesDataSet Feuille = (VReport.Etiquette.PlancheEtiquettesDataSet)Planche.BaseDataSet;
			Feuille.Rewind();
			VReport.Etiquette.PlancheEtiquettesDataSet.CoupleEtiquetteData Lue = Feuille.Read();
			// The single field's data is compared in lower case with the seeded town "lille".
			Assert.Equal("lille", Convert.ToString(Lue.Data.GetData(Lue.Etiquette.Fields[0].ID)).ToLower());
		}

		/// <summary>A report brick (mr_element, as 029 writes it) that profile 1 may use.</summary>
		ManagedReports.Elements.EMSQLElement Brique(int No, string Uid, string Champ, VReport.Constantes.ElementFieldType Type)
		{
			ManagedReports.Elements.EMSQLElement E = new ManagedReports.Elements.EMSQLElement();
			E.UID = Uid;
			// Name and Title are set only for the current culture, both to the UID.
			E.Name[LoadResources.LoadPack.CurrentCulture] = E.Title[LoadResources.LoadPack.CurrentCulture] = Uid;
			E.SQLField.SQLField = Champ;
			E.Type = Type;
			// type_element 0 with the element exported as XML, quotes doubled for the SQL literal.
			_P.Sql(string.Format("INSERT INTO mr_element (no_mr_element, uid, type_element, xml_def) VALUES ({0}, '{1}', 0, '{2}')", No, Uid, E.ExportToXml().Replace("'", "''")));
			// The right row reuses No as its own key and as the element key, granting profile 1.
			_P.Sql(string.Format("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) VALUES ({0}, {0}, 1, 1)", No));
			return E;
		}
	}
}
