using System;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using Listes;
using ObnoTor;
using PlugIns;
using Xunit;

namespace TemplateRecord.Tests
{
	/// <summary>
	/// The record windows as the program opens them (058 ListeAvecBouton: CreateRecordWindow on
	/// the list's window, then LoadData or DeleteRecord), logged in to the server started by the
	/// test: reads come from SGBDM.ListeConnexions, writes go to the server's WRITEBASE through
	/// SGBDM.SendToReplicateur.
	/// </summary>
	public class FichesTests : IDisposable
	{
		readonly ServeurDeTest _Serveur = new ServeurDeTest();
		readonly VForm _Principale = new VForm();
		/// <summary>Errors the windows log (a failed task is logged, not thrown).</summary>
		static readonly System.Text.StringBuilder _Journal = new System.Text.StringBuilder();

		static FichesTests()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { lock (_Journal) _Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { lock (_Journal) _Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		/// <summary>The journal so far: the server's threads log while a test reads it.</summary>
		static string Journal()
		{
			lock (_Journal) return _Journal.ToString();
		}

		public FichesTests()
		{
			lock (_Journal) _Journal.Clear();
			_Serveur.Connexion();
			// As the client does once logged in (050 formRensaren.ChangedRights).
			PluginManager.DefaultManager.Attrib(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights);
			_Principale.Show();
			WindowsManager.Manager.SetMainWindow(_Principale);
			Attendre(() => _Principale.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != _Principale && f is VForm)
					((VForm)f).Kill();
			_Principale.Kill();
			Attendre(() => false, 50);
			_Serveur.Dispose();
		}

		static bool Attendre(Func<bool> Condition, int Ms = 20000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		/// <summary>
		/// Opens the record window on Reference as the list does for "Modifier" / "Créer".
		/// </summary>
		VForm Ouvrir(IBrowseRecordFormTemplate Fiche, string Reference, object Contexte = null)
		{
			VForm Fenetre = Fiche.CreateRecordWindow(_Principale);
			Fenetre.Owner = _Principale;
			if (Contexte != null)
				Fiche.SetBrowseContext(Contexte);
			Fiche.LoadData(Reference);
			Assert.True(Attendre(() => Fenetre.Visible), "la fenêtre ne s'ouvre pas");
			return Fenetre;
		}

		static void Valider(VForm Fenetre)
		{
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();
			Assert.True(Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre ne se ferme pas après l'écriture " + Journal());
		}

		/// <summary>
		/// A size group read into its window (RecordStdObjectContainer around
		/// RecordSQLObject), changed and written back; the write is an operation of the server.
		/// </summary>
		[Fact]
		public void UneFicheLueModifieeEstRenvoyeeParWriteBase()
		{
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites')");
			GroupeTailleModif Fiche = new GroupeTailleModif();
			VForm Fenetre = Ouvrir(Fiche, "7");
			Assert.Equal("Mise à jour d'enregistrement", Fenetre.Text);
			Assert.Equal("Petites", Fiche.vTextBoxGT.Text);
			Assert.False(Fiche.ContainHasBeenModified());

			Fiche.vTextBoxGT.Text = "Grandes";
			Assert.True(Fiche.ContainHasBeenModified());
			Valider(Fenetre);

			Assert.True(Fiche.GetIfRecordValidated());
			Assert.Equal("grandes", _Serveur.Sql("SELECT libelle FROM groupe_taille WHERE no_groupe_taille = 7"));
			// One operation of the server, at the priority of the window (RecordObjectControl.GetOpPriority).
			Assert.Equal((int)RepCommon.Constantes.RepPriorities.High, _Serveur.Sql("SELECT priority FROM operations WHERE pk_id > 1"));
		}

		/// <summary>
		/// A new bank (RecordTClassWrite on 017 TBanque): the insert the TClassWrite gives is sent,
		/// and the window keeps the number the server gave the row.
		/// </summary>
		[Fact]
		public void UneCreationGardeLeNumeroDonneParLeServeur()
		{
			BanqueModif Fiche = new BanqueModif();
			VForm Fenetre = Ouvrir(Fiche, "");
			Assert.Equal("Création d'enregistrement", Fenetre.Text);
			Fiche.vTextBoxRaisonSociale.Text = "Banque du Port";
			Valider(Fenetre);

			Assert.Equal(Convert.ToString(_Serveur.Sql("SELECT no_banque FROM banque WHERE nom = 'banque du port'")), Fiche.GetActiveReference());
		}

		/// <summary>
		/// Deleting from the list puts the rows in quarantine through the server, then calls the
		/// list back.
		/// </summary>
		[Fact]
		public void LaSuppressionMetEnQuarantaineParLeServeur()
		{
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites'), (8, 'moyennes')");
			bool Rappel = false;
			IBrowseRecordFormTemplate Fiche = new GroupeTailleModif();
			Fiche.CreateRecordWindow(_Principale).Owner = _Principale;
			Fiche.DeleteRecord(new object[] { "7", "8" }, new object[] { "0", "0" }, delegate { Rappel = true; });

			Assert.True(Attendre(() => Rappel));
			Assert.Equal(2L, _Serveur.Sql("SELECT COUNT(*) FROM groupe_taille WHERE quarantaine = 1"));
		}

		/// <summary>
		/// An add-on tab of the window (TabFormInstructionsPlugin) adds its instruction to the
		/// update; both are written by the same WRITEBASE.
		/// </summary>
		[Fact]
		public void UnOngletAjouteSesInstructionsALaMiseAJour()
		{
			PluginManager.DefaultManager.AddPlugin(new PluginOnglet(), true);
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites')");
			GroupeTailleAvecOnglet Fiche = new GroupeTailleAvecOnglet();
			VForm Fenetre = Ouvrir(Fiche, "7");
			Assert.IsType<OngletTest>(Assert.Single(Fenetre.LoadedAddons));
			Assert.Single(Fiche.vContainer.TabForms);

			Fiche.vTextBoxGT.Text = "grandes";
			Valider(Fenetre);

			Assert.Equal("grandes", _Serveur.Sql("SELECT libelle FROM groupe_taille WHERE no_groupe_taille = 7"));
			Assert.Equal("7", _Serveur.Sql("SELECT params_value FROM params_base WHERE params_key = 'Onglet'"));
		}

		/// <summary>
		/// An add-on tab of a TClassWrite window (RecordTClassWriteTabFormPlugin) gets the new
		/// TBanque when the window opens in creation; what it sets is written with the bank.
		/// </summary>
		[Fact]
		public void UnOngletCompleteLaNouvelleBanque()
		{
			PluginManager.DefaultManager.AddPlugin(new PluginOnglet(), true);
			BanqueAvecOnglet Fiche = new BanqueAvecOnglet();
			VForm Fenetre = Ouvrir(Fiche, "");
			Fiche.vTextBoxRaisonSociale.Text = "Banque du Port";
			Valider(Fenetre);

			Assert.Equal("brest", _Serveur.Sql("SELECT ville FROM banque WHERE nom = 'banque du port'"));
		}

		/// <summary>
		/// A browse window (BrowseForm) deletes through the server too.
		/// </summary>
		[Fact]
		public void LaFenetreDeRechercheSupprimeParLeServeur()
		{
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites')");
			bool Rappel = false;
			IBrowseRecordFormTemplate Recherche = new GroupesTailleBrowse();
			Recherche.CreateRecordWindow(_Principale);
			Recherche.DeleteRecord(new object[] { "7" }, new object[] { "0" }, delegate { Rappel = true; });

			Assert.True(Attendre(() => Rappel));
			Assert.Equal(1, _Serveur.Sql("SELECT quarantaine FROM groupe_taille WHERE no_groupe_taille = 7"));
			Assert.True(Recherche.GetIfRecordValidated());
		}
	
		/// <summary>
		/// Valider with nothing changed sends nothing: the window closes and the server records no
		/// operation.
		/// </summary>
		[Fact]
		public void SansChangementRienNEstEnvoye()
		{
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites')");
			GroupeTailleModif Fiche = new GroupeTailleModif();
			Valider(Ouvrir(Fiche, "7"));

			Assert.False(Fiche.GetIfRecordValidated());
			// The first operation of the base is the server's own row, written at its start.
			Assert.Equal(0L, _Serveur.Sql("SELECT COUNT(*) FROM operations WHERE pk_id > 1"));
		}

		/// <summary>
		/// A write the server refuses leaves the window open on what was typed, with nothing
		/// validated; the refusal is logged.
		/// </summary>
		[Fact]
		public void UnRefusDuServeurLaisseLaFenetreOuverte()
		{
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites')");
			_Serveur.Sql("ALTER TABLE groupe_taille ADD CHECK (libelle <> 'refusee')");
			GroupeTailleModif Fiche = new GroupeTailleModif();
			VForm Fenetre = Ouvrir(Fiche, "7");
			Fiche.vTextBoxGT.Text = "refusee";
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();

			// The server logs its SQL error; the window's task logs the refusal it got back.
			Assert.True(Attendre(() => Journal().Contains("RepGestionBase.RepException")), Journal());
			Attendre(() => false, 300);
			Assert.True(Fenetre.Visible);
			Assert.True(Fiche.ContainHasBeenModified());
			Assert.False(Fiche.GetIfRecordValidated());
			Assert.Equal("petites", _Serveur.Sql("SELECT libelle FROM groupe_taille WHERE no_groupe_taille = 7"));
		}

		/// <summary>
		/// A save that fails before it is sent (its check throws) is logged and leaves the window
		/// open, without the OK that tells its caller the record was saved.
		/// </summary>
		[Fact]
		public void UneSauvegardeEnEchecNeRendPasOK()
		{
			_Serveur.Sql("INSERT INTO groupe_taille (no_groupe_taille, libelle) VALUES (7, 'petites')");
			GroupeTailleNumerote Fiche = new GroupeTailleNumerote();
			VForm Fenetre = Ouvrir(Fiche, "7");
			Fiche.vTextBoxGT.Text = "grandes";
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();

			Assert.Contains("FormatException", Journal());
			Assert.NotEqual(DialogResult.OK, Fenetre.DialogResult);
			Assert.True(Fenetre.Visible);
		}

		/// <summary>
		/// Several banks in one window (RecordTClassWrites): the instructions of the whole list go
		/// in one WRITEBASE.
		/// </summary>
		[Fact]
		public void PlusieursBanquesSontEcritesEnUneOperation()
		{
			_Serveur.Sql("INSERT INTO banque (no_banque, nom) VALUES (7, 'nord'), (8, 'sud')");
			BanquesModif Fiche = new BanquesModif();
			VForm Fenetre = Ouvrir(Fiche, "7, 8");
			Fiche.vTextBoxNom.Text = "Banque unique";
			Valider(Fenetre);

			Assert.Equal(2L, _Serveur.Sql("SELECT COUNT(*) FROM banque WHERE nom = 'banque unique'"));
			Assert.Equal(1L, _Serveur.Sql("SELECT COUNT(*) FROM operations WHERE pk_id > 1"));
		}

		/// <summary>
		/// A code typed in a window over a list kept in memory (RecordMemTClassWrite) joins the
		/// list given by the browse context; nothing is sent to the server.
		/// </summary>
		[Fact]
		public void UnCodeSaisiRejointLaListeEnMemoire()
		{
			GestionBase.ClassWrite.TCodes Codes = new GestionBase.ClassWrite.TCodes();
			CodeMemModif Fiche = new CodeMemModif();
			VForm Fenetre = Ouvrir(Fiche, "", Codes);
			Fiche.vTextBox1.Text = "2900000000017";
			Valider(Fenetre);

			Assert.Equal(1, Codes.Count);
			Assert.Equal("2900000000017", Codes[0].Code);
			Assert.Same(Codes[0], Fiche.GetActiveReference());
			Assert.Equal(0L, _Serveur.Sql("SELECT COUNT(*) FROM operations WHERE pk_id > 1"));
		}

		/// <summary>
		/// A code read from the base and opened in that window without a change is not modified:
		/// closing the window asks nothing.
		/// </summary>
		[Fact]
		public void UnCodeLuSansChangementNEstPasModifie()
		{
			_Serveur.Sql("INSERT INTO code (no_code, code, type) VALUES (5, '2900000000017', 1)");
			GestionBase.ClassWrite.TCodes Codes = new GestionBase.ClassWrite.TCodes();
			RepGestionSQL.SQLDirectReader Lecteur = new RepGestionSQL.SQLDirectReader(SGBDM.ListeConnexions);
			Lecteur.RawTraitement += delegate { Codes.Traitment = Lecteur; Codes.Read("code.no_code = 5"); };
			Lecteur.Execute();
			CodeMemModif Fiche = new CodeMemModif();
			VForm Fenetre = Fiche.CreateRecordWindow(_Principale);
			Fenetre.Owner = _Principale;
			Fiche.SetBrowseContext(Codes);
			Fiche.LoadData(Codes[0]);
			Assert.True(Attendre(() => Fenetre.Visible), "la fenêtre ne s'ouvre pas");

			Assert.Equal("2900000000017", Fiche.vTextBox1.Text);
			Assert.False(Fiche.ContainHasBeenModified());
		}
	}
}
