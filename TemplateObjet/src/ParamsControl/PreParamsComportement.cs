/*
 * Holds default behaviour settings as public fields with inline initial values, so a new instance
 * is a complete default configuration. Translated labels and the activation date are computed when
 * each instance is built. DefautArrondi assembles a two-band rounding setup, which
 * DefDefautArrondi exposes on instances, and two nested enums carry DescriptionAttribute texts
 * that EnumDescription translates.
 */
using System;
using System.ComponentModel;
using LoadResources;

namespace TemplateObjet.ParamsControl
{
	/// <summary>
	/// Description résumée de ParamsComportement.
	/// </summary>
	public class PreParamsComportement
	{
		public bool	CreaFourMarqAssocie			= false;
		public bool ActiveLimiteDeBrowse		= false;
		/// <summary>
		/// Starts as an empty Arrondi with no bands; the populated default comes from
		/// DefautArrondi, not from this initialiser.
		/// </summary>
		public TypeParametre.Arrondi Arrondi	= new TypeParametre.Arrondi();
		public int TypeMagasin					= 0;
		public int TypeVendeur					= 0;
		public int TypeMembre					= 0;
		public int TypePhone					= 0;
		public int TypeModele					= 0;
		public int LatenceDeSaisie				= 500;
		public int LatenceDeChangementDeLigne	= 100;
		public int LimteDeBrowse				= 1000;
		public int AffJourSemaine				= 0;
		public bool ActiveRechercheAvancer		= true;
		public int LantenceRechercheAvancer		= 2000;
		public int AlertDurationSec				= 30;
		public int ErrorBullDurationSec			= 20;
		public int RefreshBrowseAuto			= 5000;
		public bool TempsReel					= false;
		/// <summary>
		/// Nb de Taille AJouter 
		/// </summary>
		public int NombreMaxTaille				= 20;
		public int TailleDefaut					= 40;
		public bool PreChargementListe				= true;
		public bool DiaporamaModificationEnLigne	= true;
		public int DiaporamaDefaultSlideTime		= 3;
		public int DiaporamaInsertPhotoMaxSize		= 1024;
		public int DiaporamaInsertClientPhotoMaxSize	= 1024;
		/// <summary>
		/// Label defaults pass through LoadPack.Translate once per instance, so their text is fixed
		/// when the instance is built and changing culture afterwards does not update them.
		/// </summary>
		public string Sous_Famille				= LoadPack.Translate("Sous-famille");
		public string Categorie1				= LoadPack.Translate("Thème");
		public string Categorie2				= LoadPack.Translate("Catégorie 2");
		public string Categorie3				= LoadPack.Translate("Catégorie 3");
		public string Categorie4				= LoadPack.Translate("Catégorie 4");
		public string Niveau1					= LoadPack.Translate("Matière");
		public string Niveau2					= LoadPack.Translate("Couleur");
		public string Niveau3					= LoadPack.Translate("Divers");
		public string Niveau4					= LoadPack.Translate("Divers 2");
		public string Theme						= LoadPack.Translate("Groupes Thème");
		/// <summary>
		/// These usage fields are plain ints; -1, 0 and 1 equal the numeric values of
		/// TypeUtilisation.NonUtiliser, Utiliser and Obligatoire.
		/// </summary>
		public int ULibModeles					= 0;
		public int ULibCritere					= 0;
		public int UNiveau1						= 0;
		public int UNiveau2						= 0;
		public int UNiveau3						= 0;
		public int UNiveau4						= 0;
		public int URayon						= 1;
		public int UFamille						= 1;
		public int USous_Famille				= 1;
		public int UCategorie1					= -1;
		public int UCategorie2					= -1;
		public int UCategorie3					= -1;
		public int UCategorie4					= -1;
		public int USaison						= 1;
		public int UCollection					= 1;
		public int UTheme						= 0;
		public int UTarification				= 0;
		public string MaskGencod				= "";
		public bool GenerationGencod			= false;
		public bool GenerationAllArticle		= false;
		public bool GenerationAllPrix			= false;
		public bool GenerationScriptGencod		= false;
		public bool CreationPrixCatalogue		= false;
		public TypeParametre.ScriptGencodParams GenerationScriptGencodParams 	= new TypeParametre.ScriptGencodParams();
		public string CollectionDefaut			= "";
		public string TarificationDefaut		= "16384";
		public string PaysDefaut				= "";
		public string DepotDefaut				= "";
		public string SocieteDefaut				= "";
		public string MonnaieDefaut				= "";
		/// <summary>
		/// The m suffix makes this a decimal literal, so 2.00 is held exactly rather than as a
		/// binary floating value.
		/// </summary>
		public decimal MultFourDefaut			= 2.00m;
		public string EvtClient1				= "Evènement 1";
		public string EvtClient2				= "Evènement 2";
		public TypeAMajClient AMajClient				= TypeAMajClient.Full;
		public bool UseChgPrixProfil			= true;
		public bool ForceNegTraProfil			= false;
		public bool UsePAMPProfil				= true;
		public bool UseCatalogueProfil			= false;
		public bool PlanAchatTempReel			= false;
		public bool DTFromReapproOnly			= true;
		public bool UseChgPrixBase				= true;
		public bool UsePAMPBase					= true;
		public bool UseCatalogueBase			= false;
		public bool ForceNegTraBase				= false;
		public bool OptionsTraBase				= false;
		public bool OptionsTraMagasin			= false;
		public bool AllowRetourNegatif			= false;
		public string EtiquetteDefault			= "16384";
		public string TaxeDefault				= "16384";
		public string GrilleTailleDefault		= "16384";
		public bool ForceEtiquette				= false;
		public bool ForceTaxe					= false;
		public bool ForceGrilleTaille			= false;
		public bool VisibleEtiquette			= true;
		public bool VisibleTaxe					= true;
		public bool VisibleGrille				= true;
		public string NoWebsiteDefaut			= "";
		public bool RbRemise					= false;
		/// <summary>
		/// DateTime.Now is read when each instance is constructed, so two instances built at
		/// different moments carry different dates.
		/// </summary>
		public DateTime DateDActivation			= DateTime.Now;
		public string MotAchatCode				= "0123456789";
		public int IdleMaxTime					= 20;
		public int TailleDecimal				= 2;
		public bool CodeFournisseur				= false;
		public bool RechercheClientAvancer		= false;

		/// <summary>
		/// Returns a newly built default on each call, so callers may alter the result without
		/// touching this instance's Arrondi field or other callers' copies.
		/// </summary>
		public TypeParametre.Arrondi DefDefautArrondi()
		{
			return DefautArrondi();
		}

		/// <summary>
		/// Creates two bands that both round to nearest: band 0 keeps its default bounds and
		/// untouched targets, while band 1 starts at 100 with two targets ending in 0 and 5 at
		/// PositionVirgule 1.
		/// </summary>
		public static TypeParametre.Arrondi DefautArrondi()
		{
			TypeParametre.Arrondi Arrondi	= new TypeParametre.Arrondi();

			// Both bands are added first because the indexed writes below address entries 0 and 1
			// directly.
			Arrondi.BorneArrondis.Add(new TypeParametre.BorneArrondi());
			Arrondi.BorneArrondis.Add(new TypeParametre.BorneArrondi());

			// Only band 1 gets an explicit lower bound; band 0 keeps whatever BorneArrondi sets by
			// default.
			Arrondi.BorneArrondis[1].BorneInferieur							= 100m;

			Arrondi.BorneArrondis[0].TArrondi								= TypeParametre.BorneArrondi.TypeArrondi.PlusProche;
			Arrondi.BorneArrondis[1].TArrondi								= TypeParametre.BorneArrondi.TypeArrondi.PlusProche;

			// Each band gets two targets; band 0's keep their constructor values, and only band
			// 1's are configured below.
			Arrondi.BorneArrondis[0].ArrondireAs.Add(new TypeParametre.ArrondireA());
			Arrondi.BorneArrondis[0].ArrondireAs.Add(new TypeParametre.ArrondireA());
			Arrondi.BorneArrondis[1].ArrondireAs.Add(new TypeParametre.ArrondireA());
			Arrondi.BorneArrondis[1].ArrondireAs.Add(new TypeParametre.ArrondireA());

			// Terminer is switched on for band 1's targets only.
			Arrondi.BorneArrondis[1].ArrondireAs[0].Terminer				= true;
			Arrondi.BorneArrondis[1].ArrondireAs[1].Terminer				= true;

			// The two targets of band 1 differ only here: FinirPar is 0 for the first and 5 for
			// the second.
			Arrondi.BorneArrondis[1].ArrondireAs[0].FinirPar				= 0;
			Arrondi.BorneArrondis[1].ArrondireAs[1].FinirPar				= 5;

			Arrondi.BorneArrondis[1].ArrondireAs[0].PositionVirgule			= 1;
			Arrondi.BorneArrondis[1].ArrondireAs[1].PositionVirgule			= 1;

			return Arrondi;
		}


		/// <summary>
		/// Explicit values are -1, 0 and 1; EnumDescription.ReturnDescription reads each
		/// Description text and passes it through LoadPack.Translate.
		/// </summary>
		public enum TypeUtilisation
		{
			/// <summary>
			/// Non Utilisé
			/// </summary>
			[Description("Non Utilisé")]
			NonUtiliser = -1,
			/// <summary>
			/// Utilisé
			/// </summary>
			[Description("Utilisé")]
			Utiliser = 0,
			/// <summary>
			/// Obligatoire
			/// </summary>
			[Description("Obligatoire")]
			Obligatoire = 1
		}

		/// <summary>
		/// Members have implicit values 0 to 3 in declaration order, so reordering them changes
		/// each member's number; AMajClient defaults to Full.
		/// </summary>
		public enum TypeAMajClient
		{	/// <summary>
			/// Mise à jour des comptes et des achats clients
			/// </summary>
			[Description("Mise à jour des comptes et des achats clients")]
			Full,	
			/// <summary>
			/// Mise à jour de tous les comptes
			/// </summary>
			[Description("Mise à jour de tous les comptes")]
			CompteFull,	
			/// <summary>
			/// Mise à jour seulement des comptes (Avoir, crédit ...)
			/// </summary>
			[Description("Mise à jour seulement des comptes (Avoir, crédit ...)")]
			Compte,
			/// <summary>
			/// Aucune mise à jour
			/// </summary>
			[Description("Aucune mise à jour")]
			Aucune
		}
	}
}
