using System;
using System.Linq;
using System.Windows.Forms;
using GestionVteBis.Reservation;
using JaldaNex;
using Listes;
using MelnoBex;
using Plugins.Tests;
using Xunit;

namespace GestionVteBis.Tests
{
	/// <summary>
	/// 014's customer reservations, quotes and orders (Ventes|Réservations/Devis/Commandes
	/// Clients): the list, a quote opened in its record, the confirmation of a reservation and the
	/// print of the selected ones.
	/// </summary>
	public class ReservationsTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginParametrage));

		public ReservationsTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'MODE')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, ville, no_monnaies, no_societe) VALUES (1, 1, 'NORD', 'LILLE', 1, 1)");
			_P.Sql("INSERT INTO adresses (no_adresses, ville, code_postal, typeadresse) VALUES (43, 'LYON', '69001', 0)");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_adresses) VALUES (42, 43)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom) VALUES (41, 42, 'MARTIN', 'ANNE')");
			_P.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (11, 'S', 1)");
			_P.Sql("INSERT INTO modele (no_modele, code_modele, libelle, flag) VALUES (10, 'M10', 'ROBE', 3)");
			_P.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (100, 10, 'ROUGE')");
			_P.Sql("INSERT INTO si_entcde_adr_liv (no_si_entcde_adr_liv, no_adresses) VALUES (44, 43)");
			// A reservation (type 1) whose confirmation is asked (flags 1), and a quote (type 3).
			_P.Sql("INSERT INTO si_entcdecli (no_si_entcdecli, date_cde, etat, no_magasin, no_membre, no_adresses, no_si_entcde_adr_liv, typecommande, code_ent, date_cde_year, flags, totalttc) VALUES "
				+ "(7, '" + DateTime.Today.ToString("yyyy-MM-dd") + "', 0, 1, 41, 43, 44, 1, 1, " + DateTime.Today.Year + ", 1, 90), "
				+ "(8, '" + DateTime.Today.ToString("yyyy-MM-dd") + "', 0, 1, 41, 43, 44, 3, 2, " + DateTime.Today.Year + ", 0, 45)");
		}

		public void Dispose()
		{
			// (an article help opened by a quote would go on answering selections in the next test)
			foreach (AideArticle Aide in Application.OpenForms.OfType<AideArticle>().ToArray())
				Aide.Close();
			_P.Dispose();
		}

		/// <summary>
		/// Answers the message boxes (MessageBox.Show runs its own modal loop) with Reponse, from a
		/// timer of the UI thread (as tests/Rensaren.Tests does).
		/// </summary>
		static Timer Repondre(DialogResult Reponse)
		{
			Timer T = new Timer { Interval = 100 };
			T.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name.Contains("MessageBox") && f.Visible)
						f.DialogResult = Reponse;
			};
			T.Start();
			return T;
		}

		ListeReservation Ouvrir(out Browse.Browse Liste)
		{
			VBaseMenuItem Item = _P.Item(typeof(ListeReservation));
			Assert.False(Item.Visible);
			_P.Connecter(Poste.Droits(CSTRights.Ventes_Read, CSTRights.Ventes_Write, CSTRights.Params_ReadReservation, CSTRights.Params_WriteReservation));
			Assert.True(Item.Visible);
			ListeReservation F = _P.Ouvrir<ListeReservation>();
			Browse.Browse L = Liste = Poste.Champ<Browse.Browse>(F, "browse");
			Assert.True(Poste.Attendre(() => L.Items.Count == 2), "liste " + L.Items.Count + Poste.Journal);
			return F;
		}

		/// <summary>Selects the entry No in the list, as a click on its row does.</summary>
		static void Choisir(ListeReservation F, Browse.Browse Liste, string No)
		{
			Liste.Selected = Enumerable.Range(0, Liste.Items.Count).Single(i => Convert.ToString(Liste.GetChampDeReference(i)) == No);
			Poste.Gestionnaire(F, "browse_SelectedIndexChanged", Liste, EventArgs.Empty);
		}

		/// <summary>
		/// The entry is hidden before the login and shown behind it with the sales rights; the list
		/// shows the store's reservation and quote; the reservation whose confirmation is asked can
		/// be confirmed (the quote cannot), and Confirmer, answered Yes, has 077's CommandeClient
		/// clear the request and save it through the server.
		/// </summary>
		[Fact]
		public void UneReservationEstConfirmee()
		{
			Browse.Browse Liste;
			ListeReservation F = Ouvrir(out Liste);
			VButton Confirmer = Poste.Champ<VButton>(F, "vButtonConfirm");
			Choisir(F, Liste, "8");
			Assert.False(Confirmer.Enabled);
			Choisir(F, Liste, "7");
			Assert.True(Confirmer.Enabled);
			using (Repondre(DialogResult.Yes))
			{
				Confirmer.PerformClick();
				Assert.True(Poste.Attendre(() => Convert.ToInt32(_P.Sql("SELECT flags FROM si_entcdecli WHERE no_si_entcdecli = 7")) == 0), "non confirmée " + Poste.Journal);
			}
		}

		/// <summary>
		/// Deleting is refused for an entry that is not cancelled: the reservation, still new, is
		/// kept.
		/// </summary>
		[Fact]
		public void UneReservationNonAnnuleeNEstPasSupprimee()
		{
			Browse.Browse Liste;
			ListeReservation F = Ouvrir(out Liste);
			Choisir(F, Liste, "7");
			BrowseEventDataArgs Args = new BrowseEventDataArgs(false, new object[] { "7" });
			Poste.Gestionnaire(F, "browse_EventSuppression", Liste, Args);
			Assert.True(Args.Cancel);
		}

		/// <summary>
		/// Modifying (a double-click in the list) is refused for an entry no longer new: the
		/// reservation awaiting payment does not open in its record.
		/// </summary>
		[Fact]
		public void UneReservationValideeNEstPasModifiee()
		{
			Browse.Browse Liste;
			ListeReservation F = Ouvrir(out Liste);
			// The reservation now awaits payment, and the list is read again until it shows so.
			_P.Sql("UPDATE si_entcdecli SET etat = " + (int)RepCommon.CdeClientState.AttentePaiement + " WHERE no_si_entcdecli = 7");
			Liste.GeneListe();
			Assert.True(Poste.Attendre(() => Liste.Items.Count == 2 && Enumerable.Range(0, 2).Any(i => Convert.ToInt32(((object[])Liste.Items[i].data[Poste.Champ<BColumnHeader>(F, "bEtat").Index].Donnees)[0]) == 1)), "liste non relue " + Poste.Journal);
			Choisir(F, Liste, "7");
			BrowseEventDataArgs Args = new BrowseEventDataArgs(false, new object[] { "7" });
			Poste.Gestionnaire(F, "browse_EventModification", Liste, Args);
			Assert.True(Args.Cancel);
		}

		/// <summary>
		/// Imprimer previews the selected entries as 077's order report (SiFacturesLike) through
		/// VReporter, in its preview window.
		/// </summary>
		[Fact]
		public void LaReservationSelectionneeEstImprimee()
		{
			Browse.Browse Liste;
			ListeReservation F = Ouvrir(out Liste);
			Choisir(F, Liste, "7");
			Poste.Champ<VButton>(F, "vEdition").PerformClick();
			LienSGBDM.Impressions.VPreviewWindow Apercu = Poste.Fenetre<LienSGBDM.Impressions.VPreviewWindow>();
			Assert.NotNull(Apercu);
		}
	
		/// <summary>A key as the keyboard gives it to the focused control (WM_KEYDOWN through ProcessCmdKey).</summary>
		static void Touche(Control Cible, Keys Touche)
		{
			Message m = Message.Create(Cible.Handle, 0x100, (IntPtr)(int)(Touche & Keys.KeyCode), IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Cible, new object[] { m, Touche });
		}

		/// <summary>
		/// Créer in the list opens the record (ModifReservation); a quote for the customer at the
		/// store, with the item scanned in its code box (priced from the default price list), is
		/// written by 077's CommandeClient through the server: the header (type quote, customer,
		/// store, text) and its line.
		/// </summary>
		[Fact]
		public void UnDevisEstSaisiEtEnregistre()
		{
			_P.Sql("INSERT INTO code (no_code, code, type) VALUES (1000, '4006381333931', " + (int)RepCommon.TTypeDeCode.Gencod + ")");
			_P.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1000, 11, 100)");
			_P.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, std) VALUES (1, 100, 1, 11, 2)");
			_P.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 16384, 1, 45)");
			Browse.Browse Liste;
			ListeReservation F = Ouvrir(out Liste);
			Poste.Champ<Button>(F, "vButtonCreate").PerformClick();
			ModifReservation Fiche = Poste.Fenetre<ModifReservation>();
			RenraLix.AvRechFile Client = Poste.Champ<RenraLix.AvRechFile>(Fiche, "avClient");
			Client.Choix = "41";
			RenraLix.AvRechFile Magasin = Poste.Champ<RenraLix.AvRechFile>(Fiche, "avRechMagasin");
			Magasin.Choix = "1";
			Assert.True(Poste.Attendre(() => Client.Text != "" && Magasin.Text != ""), "client ou magasin non lu " + Poste.Journal);
			Poste.Champ<AvComboBoxEnum>(Fiche, "avTypeCde").SelectedItem = RepCommon.TypeCdeClient.Devis;
			Poste.Champ<VTextBox>(Fiche, "vInfo").Text = "Devis robe";
			LectureCodeBarres.ControlCode Code = Poste.Champ<LectureCodeBarres.ControlCode>(Fiche, "controlCode1");
			Code.Focus();
			Code.Text = "4006381333931";
			Touche(Code, Keys.Tab);
			Listes.BListView Lignes = Poste.Champ<Listes.BListView>(Fiche, "browseReservation1");
			Assert.True(Poste.Attendre(() => Lignes.Items.Count == 1), "article non ajouté " + Poste.Journal);
			Poste.Champ<Button>(Fiche, "vOk").PerformClick();

			Assert.True(Poste.Attendre(() => Convert.ToInt64(_P.Sql("SELECT count(*) FROM si_entcdecli WHERE typecommande = 3 AND texte = 'Devis robe'")) == 1), "devis non écrit " + Poste.Journal);
			Assert.Equal(41L, Convert.ToInt64(_P.Sql("SELECT no_membre FROM si_entcdecli WHERE texte = 'Devis robe'")));
			Assert.Equal(1L, Convert.ToInt64(_P.Sql("SELECT no_magasin FROM si_entcdecli WHERE texte = 'Devis robe'")));
			Assert.Equal(100L, Convert.ToInt64(_P.Sql("SELECT l.no_critmod FROM si_ligcdecli AS l LEFT JOIN si_entcdecli AS e ON (e.no_si_entcdecli = l.no_si_entcdecli) WHERE e.texte = 'Devis robe'")));
		}
	}
}
