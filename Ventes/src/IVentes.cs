using System;
using System.Windows.Forms;
using Browse;
using GestionVte.Tactile;
using LanveTo;
using Listes;
using MelnoBex;
using ObnoTor;
using RenraLix;

namespace Ventes
{
	/// <summary>
	/// The sale window that OVentes drives (StandardVentes for selling, ModificationVte for a
	/// sale opened from the list), loaded by type name (OVentes.PluginVente): its controls, the
	/// columns of its two grids, and what OVentes writes into it.
	/// </summary>
	public interface IVentes
	{
		event EventHandler<EventArgProcessCmdKey> EventProcessCmdKey;

		bool IsDisposed { get; }
		bool Facture { get; set; }
		bool CanFacture { set; }
		bool Ticket { get; set; }
		bool Photo { get; set; }
		string Titre { set; }
		string Note { get; set; }
		string ValeurRecherche { get; set; }
		string ValeurCaissier { get; set; }
		long ValeurNDebit { get; set; }
		string InfoHtml { set; }
		string TotalDebit { set; }

		VTextBox ControlNote { get; }
		VCheckBox ActivationCarte { get; }
		Control RechercheParListeDebit { get; }
		Control ControlTicket { get; }
		VTextBox ControlRecherche { get; }
		AvRecherche ControlCaissier { get; }
		ControlCode ControlNDebit { get; }
		BrowseClassWrites ListDetvte { get; }
		BrowseClassWrites ListReglement { get; }

		BColumnHeader Montant { get; }
		BColumnHeader DonneeReg { get; }
		BColumnHeader Vendeur { get; }
		BColumnHeader PVT { get; }
		BColumnHeader Qte { get; }
		BColumnHeader PVTHS { get; }
		BColumnHeader RemSolde { get; }
		BColumnHeader PVU { get; }
		BColumnHeader Statut { get; }
		BColumnHeader Defectueux { get; }

		ControleTactile TactileBas { get; }
		ControleTactile TactileDroite { get; }
		SplitContainer SplitContainerDroite { get; }
		SplitContainer SplitContainerBas { get; }
		SqlPhotosCollection.Diaporama Diaporama { get; }

		VForm GetForm();
		void ShowOwned(Form Owner);
		void SetOVentes(OVentes OVentes);
		void InitNewDebit(long MaxNDebit);
		void SelectAllRecherche();
		void ChangementDePhase(OVentes.PhaseDeVente PhaseDeVente);
		/// <summary>Seller tool of the cashier (OVentes.InitNewDebit with BoutiqueActive).</summary>
		TOutilVendeur OutilVendeur { get; set; }
		/// <summary>An article found by the scan (OVentes.AddArticle) goes into the sale.</summary>
		void ValiderArticle(GestionBase.ClassWrite.TarificationArticle Article, GestionBase.ClassWrite.LCritmod Critmod, string Code, LectureCodeBarres.QueVeuxTu.TAction Action, int Qte, decimal Pv, object Tag);
	}

	/// <summary>
	/// What the till start (OVentes.InitNewDebit) shows in the sale window, through its
	/// IVentes members.
	/// </summary>
	public static class IVentesCaisse
	{
		/// <summary>
		/// The shop of the till (called from the till start's background read): the sale window
		/// has no place that shows it; the note belongs to the sale.
		/// </summary>
		public static void SetBoutique(this IVentes Fenetre, TBoutique Boutique)
		{
		}

		/// <summary>The cashier's full name in the cashier box (called from a background read).</summary>
		public static void SetOutilVendeur(this IVentes Fenetre, TOutilVendeur OutilVendeur)
		{
			Fenetre.GetForm().BeginInvoke((MethodInvoker)delegate { Fenetre.ControlCaissier.Text = OutilVendeur.NomCompletDuVendeur; });
		}

		/// <summary>The cashier's name in the cashier box (no seller: left as it is).</summary>
		public static void SetMagasinVendeur(this IVentes Fenetre, TMagasin Magasin, GestionBase.ClassWrite.LVendeur Vendeur)
		{
			if (Vendeur != null) Fenetre.ControlCaissier.Text = Vendeur.Nom;
		}

		public static void SetNoVendeur(this IVentes Fenetre, string No_Vendeur)
		{
			Fenetre.ValeurCaissier = No_Vendeur;
		}

		/// <summary>Input goes back to the search box, its text selected.</summary>
		public static void FirebirdFocus(this IVentes Fenetre)
		{
			Fenetre.ControlRecherche.Focus();
			Fenetre.SelectAllRecherche();
		}

		/// <summary>The sub-family chosen: its code and label in the search box.</summary>
		public static void SelectSousFamille(this VTextBox Recherche, GestionBase.ClassWrite.VSous_Famille SousFamille)
		{
			if (SousFamille != null) Recherche.Text = SousFamille.Code_Rfs + " " + SousFamille.Libelle;
		}
	}
}
