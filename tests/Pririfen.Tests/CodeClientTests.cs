using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LectureCodeBarres;
using LienSGBDM;
using Referencier.Tests;
using Xunit;

namespace Pririfen.Tests
{
	/// <summary>
	/// The till hook PluginCodeClient, registered by the plug-in Pririfen.PluginParametrage (found
	/// by the client's scan of its folder) through 067's hook PluginLectureCode: an EAN-13 "9999…"
	/// that no card type claims and nothing in the base carries, scanned in the barcode box (067
	/// ControlCode), is unknown while the licence lacks the specific "Pririfen"; with it, the hook
	/// opens a new customer record (034 ClientsModif) for that card; once validated the box gets
	/// the new customer, whose card carries the scanned code.
	/// </summary>
	public class CodeClientTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// The licence of the login replaced by one carrying the specific "Pririfen", handed to the
		/// plug-ins with the user's parameters, as after the client's login.
		/// </summary>
		internal static void LicencePririfen()
		{
			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Pririfen"));
			PlugIns.PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
		}

		/// <summary>A code scanned in the box (the scanner types it), then Tab, which starts the box's search.</summary>
		static void Lire(ControlCode Boite, string Code)
		{
			Boite.Focus();
			Boite.Text = Code;
			Message m = Message.Create(Boite.Handle, 0x100, (IntPtr)(int)Keys.Tab, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Boite, new object[] { m, Keys.Tab });
		}

		[Fact]
		public void UneCarte9999InconnueOuvreUnNouveauClient()
		{
			string Xml = new GestionBase.Carte.SerialiseurOption(new GestionBase.Carte.TRemise()).ToXml().Replace("'", "''");
			_Poste.Sql("INSERT INTO typecarte (no_typecarte, libelle, paramobject) VALUES (16384, 'fidélité', '" + Xml + "')");
			_Poste.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_Poste.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'Lyon', 1)");
			_Poste.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_Poste.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (16384, 'normal')");
			_Poste.Connecter(new Rights(true));
			// The card type of new customers (034's setting ParamsCarteDefaut).
			Parametre.CurrentUser.Params["ParamsCarteDefaut"] = "16384";
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
			string Corps = "999912345678";
			string Code = Corps + TemplateObjet.API.Ean13.CalCulKey(Corps);

			ObnoTor.VForm Caisse = new ObnoTor.VForm();
			ControlCode Boite = new ControlCode();
			List<QueVeuxTu.RetourRecherche> Choix = new List<QueVeuxTu.RetourRecherche>();
			Boite.EvRechercheTerminee += delegate (object sender, EventArgsSelect e) { Choix.Add(e.Parametre); };
			Caisse.Controls.Add(Boite);
			Caisse.Controls.Add(new MelnoBex.VTextBox { TabIndex = 1 });
			Caisse.Show();

			// Without the specific the code is unknown: the box warns, no record opens.
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Lire(Boite, Code);
			ObnoTor.VCtrlHotSpot Bulle = null;
			Assert.True(Poste.Attendre(() => (Bulle = Application.OpenForms.OfType<ObnoTor.VCtrlHotSpot>().FirstOrDefault(f => !f.IsDisposed)) != null), "no warning " + Poste.Journal);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer);
			Bulle.Close();
			Poste.Attendre(() => Bulle.IsDisposed, 2000);

			LicencePririfen();
			Avant = Application.OpenForms.Cast<Form>().ToArray();
			Lire(Boite, Code);
			Form F = null;
			Assert.True(Poste.Attendre(() => (F = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "no customer record " + Poste.Journal);
			Clients.ClientsModif C = (Clients.ClientsModif)((Listes.IBrowseRecordFormTemplateContainer)F).GetContain();
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRechFile>(C, "avRechFileCarte").Choix == "16384"), "the new record is not prepared " + Poste.Journal);
			Poste.Champ<MelnoBex.VTextBox>(C, "vTextBoxNom").Text = "LEROY";
			RenraLix.AvRecherche M = Poste.Champ<RenraLix.AvRecherche>(C, "avRechercheMagasin");
			M.Choix = "1";
			Assert.True(Poste.Attendre(() => M.Text != ""), "the store is not read " + Poste.Journal);
			Poste.Champ<Button>(F, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Choix.Count == 1), "the box gets no customer " + Poste.Journal);
			string Membre = ((QueVeuxTu.RetourClient)Choix[0]).No_Membre;
			Assert.Equal("leroy", Convert.ToString(_Poste.Sql("SELECT nom FROM membre WHERE no_membre = " + Membre)));
			Assert.Equal(Code + " 16384", Convert.ToString(_Poste.Sql("SELECT cd.code || ' ' || c.no_typecarte FROM carte AS c JOIN codecarte AS cc ON (cc.no_carte = c.no_carte) JOIN code AS cd ON (cd.no_code = cc.no_code) WHERE c.no_membre = " + Membre)));
			Caisse.Kill();
		}
	}
}
