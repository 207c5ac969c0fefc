/*
 * Declares the sales settings of a plugin and copies their values into ParamVente.OptionVente.
 * SetParamsList adds categories, typed parameters with defaults and storage locations, and
 * dependencies between parameters to a ParamsSet. ApplyParams later reads each value back by the
 * same string key and assigns it, with a cast, to a field of ParamVente.OptionVente. Both methods
 * call their base implementation first. GetName returns a fixed name, and GetEntries exposes one
 * scheduled task for checking sales.
 */
using System;

using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;
using LoadResources;
using InfosReaders;
using GestionBase;
using RepGestionBase;
using RepCommon;
using JaldaNex;
using PlugIns;

namespace quaveZa
{
	/// <summary>
	/// Settings are linked only by string literals. A key added in SetParamsList and read in
	/// ApplyParams must be spelled identically in both places, and each default must have the type
	/// that ApplyParams casts to. Only labels and help texts go through LoadPack.Translate; keys
	/// and category identifiers stay plain literals.
	/// </summary>
	public class PlugInfos : Plugin
	{
        #region Fonctions publiques
        //*******************************************************************
        /// <summary>
        /// Constructeur
        /// </summary>
        //******************************************************************* 
		public PlugInfos()
			: base()
		{
		}

        //*******************************************************************
        /// <summary>
        /// Paramètres liés aux ventes
        /// </summary>
        /// <param name="Params">Liste des paramètres actuels</param>
        //*******************************************************************     
		public override void SetParamsList(ParamsSet Params)
		{
			// Methode de base
			base.SetParamsList(Params);
			
			// This is the only category here passing an empty first argument and a non-empty last
			// argument, with no numeric argument. The later calls pass a category key such as
			// "Magasins" or "OptionsVente" as their first argument, which for Param calls is the
			// category the entry is filed under.
			Params.AddCategory(new ParamCategory("", "Magasins", LoadPack.Translate("Gestion des ventes"), "paramMagasin"));
			// This is the store-level cashier group; its switch and cashier use
			// ParamLocation.CurrentSite. The matching profile group further down has the same
			// shape but uses ParamLocation.CurrentProfil.
			Params.AddCategory(new ParamCategory("OptionsGeneralesSaisies", "ParamsCassierMag", 0, LoadPack.Translate("Caissier au niveau magasin"), ""));
			// ApplyParams tests ParamsCassierMagasin first. When it is true, the store cashier is
			// used and the profile pair is not read. It defaults to false, so a fresh setup falls
			// through to the profile setting.
			Params.AddParam(new Param("ParamsCassierMag", "ParamsCassierMagasin", 5000, LoadPack.Translate("Utiliser un caissier par défaut"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Cochez cette case pour utiliser un caissier par défaut lors des ventes")));
			// This is a Caissier-typed parameter with an empty string default. ApplyParams reads
			// it with a string cast into No_Caissier.
			Params.AddParam(new Param("ParamsCassierMag", "CassierDefautMagasin", 5001, LoadPack.Translate("Caissier"), ParamType.Caissier, "", ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici le caissier par défaut utilisé dans les saisies")));
			// The cashier depends on its switch. This pattern of value key, switch key and true is
			// used by all but one dependency in this method.
			Params.AddDependency(new ParamDependency("CassierDefautMagasin", "ParamsCassierMagasin", true));

			// Mirrors the store group, and both groups use the numbers 5000 and 5001, so those
			// numbers repeat across categories.
			Params.AddCategory(new ParamCategory("OptionsGeneralesSaisies", "ParamsCassierPf", 0, LoadPack.Translate("Caissier au niveau profil"), ""));
			Params.AddParam(new Param("ParamsCassierPf", "ParamsCassierProfil", 5000, LoadPack.Translate("Utiliser un caissier par défaut au niveau du profil"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Cochez cette case pour utiliser un caissier par défaut lors des ventes. Le paramètre au niveau du magasin est prioritaire sur celui-ci")));
			Params.AddParam(new Param("ParamsCassierPf", "CassierDefautProfile", 5001, LoadPack.Translate("Caissier"), ParamType.Caissier, "", ParamLocation.CurrentProfil, LoadPack.Translate("Indiquez ici le caissier par défaut utilisé dans les saisies")));
			// iParamsAutoVendeur shares the profile cashier group but gets no dependency, so it
			// stands apart from ParamsCassierProfil. It defaults to true, unlike the two cashier
			// switches, and ApplyParams copies it to AutoVendeur.
			Params.AddParam(new Param("ParamsCassierPf", "iParamsAutoVendeur", 5010, LoadPack.Translate("Rappel du caissier"), ParamType.Bool, true, ParamLocation.CurrentProfil, LoadPack.Translate("Rappel à chaque nouvelle vente le caissier de la vente précédente")));
			Params.AddDependency(new ParamDependency("CassierDefautProfile", "ParamsCassierProfil", true));

			// Both of these OptionsVente entries pass 5020 as their numeric argument, so that
			// number does not tell them apart. ApplyParams reads ParamsValiderLeCodeDebit into
			// ValiderLeCodeDebit and RefuserLesArticleInexistant into the field of the same name.
			Params.AddParam(new Param("OptionsVente", "ParamsValiderLeCodeDebit", 5020, LoadPack.Translate("Valider automatiquement le numéro de débit"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Cochez cette case pour valider automatiquement le numéro de débit lors d'un vente automatiquement")));
            Params.AddParam(new Param("OptionsVente", "RefuserLesArticleInexistant", 5020, LoadPack.Translate("Interdire les codes articles inexistants"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Cochez cette case pour interdire les codes articles inexistants")));

            // The article-search display switches are all stored per site and default to true.
            Params.AddCategory(new ParamCategory("OptionsVente", "ParamsRechercheArticle", 0, LoadPack.Translate("Options pour la recherche d'un article"), ""));
            Params.AddParam(new Param("ParamsRechercheArticle", "ParamsListeDesMagasin", 5000, LoadPack.Translate("Afficher le stock par magasin"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Cochez cette case pour afficher le stock dans tous les magasins")));
            Params.AddParam(new Param("ParamsRechercheArticle", "ParamsLigneCommande", 5001, LoadPack.Translate("Afficher la ligne de commande"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Cochez cette case pour afficher une ligne pour les commandes")));
            Params.AddParam(new Param("ParamsRechercheArticle", "ParamsLigneDateCommande", 5002, LoadPack.Translate("Afficher la date de la première commande"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Cochez cette case pour afficher la date de la première commande")));

            // Both order lines depend on the per-store stock switch, not on each other. The
            // first-order-date line is therefore not tied to the order line.
            Params.AddDependency(new ParamDependency("ParamsLigneCommande", "ParamsListeDesMagasin", true));
            Params.AddDependency(new ParamDependency("ParamsLigneDateCommande", "ParamsListeDesMagasin", true));

			// There are two rounding settings, for discounts and for markdowns, each in its own
			// sub-category of ArrondiMagasins.
			Params.AddCategory(new ParamCategory("Magasins", "ArrondiMagasins", 0, LoadPack.Translate("Arrondi sur les ventes"), ""));
			Params.AddCategory(new ParamCategory("ArrondiMagasins", "GroupeArrondiRemise", 0, LoadPack.Translate("Type d'arrondi à appliquer sur le calcul des remises pendant les ventes"), ""));
			// No numeric argument is passed here. The default comes from
			// ParamVente.DefDefautArrondi(), which is called separately for each of the two
			// rounding parameters. ApplyParams casts the stored value back to Arrondi, so the
			// stored value must keep that type.
			Params.AddParam(new Param("GroupeArrondiRemise", "ParamsArrondiRemise", LoadPack.Translate("Gestion des arrondis"), ParamType.Arrondi, ParamVente.DefDefautArrondi(), ParamLocation.CurrentSite, LoadPack.Translate("Gestion des arrondis pour le calcul des remises pendant les ventes")));
			Params.AddCategory(new ParamCategory("ArrondiMagasins", "GroupeArrondiSolde", 0, LoadPack.Translate("Type d'arrondi à appliquer sur le calcul des soldes pendant les ventes"), ""));
			Params.AddParam(new Param("GroupeArrondiSolde", "ParamsArrondiSolde", LoadPack.Translate("Gestion des arrondis"), ParamType.Arrondi, ParamVente.DefDefautArrondi(), ParamLocation.CurrentSite, LoadPack.Translate("Gestion des arrondis pour le calcul des soldes pendant les ventes")));

            // OptionsVente is created here, although calls above already pass it as their first
            // argument.
            Params.AddCategory(new ParamCategory("Magasins", "OptionsVente", 0, LoadPack.Translate("Options de ventes"), ""));
            // The default tax is a Taxe-typed parameter whose default is a string literal.
            // ApplyParams reads it with a string cast into TaxeVenteDefaut, so the default must
            // stay a string rather than become a number.
            Params.AddParam(new Param("OptionsVente", "ParamsTaxeVenteDefaut", LoadPack.Translate("Taxe par défaut"), ParamType.Taxe, "16384", ParamLocation.CurrentSite, LoadPack.Translate("Détermine la taxe par défaut utilisée pour les articles inexistant")));

            // No entry in this method is filed under OptionsMAJ.
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsMAJ", 0, LoadPack.Translate("Gestion des mises à jour"), ""));
            #region Gestion du fond de caisse
			// The float group comes before the drawer, discount, localisation and end-of-day
			// groups, which are all filed under OptionsVente.
			Params.AddCategory(new ParamCategory("OptionsVente", "OptionsFondCaisse", 0, LoadPack.Translate("Gestion du fond de caisse"), ""));
			// The float options use ParamLocation.CurrentBase, as do the end-of-day options further down.
			Params.AddParam(new Param("OptionsFondCaisse", "ParamsGestionFondCaisse", LoadPack.Translate("Calculer le fond de caisse automatiquement"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Calcule automatiquement le fond de caisse à la création d'une journée de vente en fonction de la journée de vente précédente")));
			// Keeping the same float defaults to false, while automatic calculation defaults to
			// true.
			Params.AddParam(new Param("OptionsFondCaisse", "ParamsIdentFondCaisse", LoadPack.Translate("Conserver le même fond de caisse"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Propose de conserver le même fond de caisse d'un jour à l'autre")));
			// This is the only dependency in this method created with false as its last argument;
			// every other one passes true.
			Params.AddDependency(new ParamDependency("ParamsIdentFondCaisse", "ParamsGestionFondCaisse", false));
			#endregion

            // Options d'ouverture du tiroir
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsTiroir", 0, LoadPack.Translate("Ouverture du tiroir automatique"), ""));
            // The drawer options carry the numbers 401 and 402 and default to true. ApplyParams
            // copies them to OpenTiroir and OpenTiroirES separately, without combining them.
            Params.AddParam(new Param("OptionsTiroir", "ParamsOuvrirLeTiroir", 401, LoadPack.Translate("Ouvrir le tiroir pour tout type de règlements"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Ouvrir le tiroir pour tous types de règlements (sinon le tiroir ne s'ouvira seulement pour les règlements numéraires)")));
            Params.AddParam(new Param("OptionsTiroir", "ParamsOuvrirLeTiroirES", 402, LoadPack.Translate("Ouvrir le tiroir pour tout type de règlements espèces"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Ouvrir le tiroir pour tous types de règlements espècse)")));
            // The maximum-discount group is stored per profile, unlike the drawer options above,
            // which are per site.
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsMaxRemise", 0, LoadPack.Translate("Gestion du maximum de remise"), ""));
            // The numbers alternate between switch and percentage: iParamsP100Solde 1,
            // ParamsP100Solde 2, iParamsP100Remise 3, ParamsP100Remise 4. The switches start with
            // a lowercase i. The percentages are Integer parameters defaulting to 0 and are read
            // back with int casts.
            Params.AddParam(new Param("OptionsMaxRemise", "iParamsP100Solde", 1, LoadPack.Translate("Contrôler le pourcentage solde maximum"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Contrôler le pourcentage solde maximum")));
            Params.AddParam(new Param("OptionsMaxRemise", "iParamsP100Remise", 3, LoadPack.Translate("Contrôler le pourcentage de remise maximum"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Contrôler le pourcentage de remise maximum")));
            Params.AddParam(new Param("OptionsMaxRemise", "ParamsP100Solde", 2, LoadPack.Translate("Pourcentage de solde maximum"), ParamType.Integer, 0, ParamLocation.CurrentProfil, LoadPack.Translate("Pourcentage de solde maximum")));
            Params.AddParam(new Param("OptionsMaxRemise", "ParamsP100Remise", 4, LoadPack.Translate("Pourcentage de remise maximum"), ParamType.Integer, 0, ParamLocation.CurrentProfil, LoadPack.Translate("Pourcentage de remise maximum")));
            // Each percentage depends on its own i-prefixed switch.
            Params.AddDependency(new ParamDependency("ParamsP100Solde", "iParamsP100Solde", true));
            Params.AddDependency(new ParamDependency("ParamsP100Remise", "iParamsP100Remise", true));

            #region Gestion Localisée des ventes
            // In sales localisation, the postcode-forcing switch depends on the activation switch.
            // Both are per site, default to false and pass 0 as their numeric argument.
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsLocalisationVentes", 0, LoadPack.Translate("Gestion localisée des ventes"), ""));
            Params.AddParam(new Param("OptionsLocalisationVentes", "ParamActiveLocalisation", 0, LoadPack.Translate("Activer la localisation des ventes"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Activer la localisation des ventes")));
            Params.AddParam(new Param("OptionsLocalisationVentes", "ParamForceLocalisation", 0, LoadPack.Translate("Forcer la saisie du code postal"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Forcer la saisie du code postal")));
            Params.AddDependency(new ParamDependency("ParamForceLocalisation", "ParamActiveLocalisation", true));
            #endregion

            // The numeric arguments of this group's direct children run 500, 750 (category
            // OptionsRemiseBanque), 2000, 2250 (category OptionsZ), 3000, 3100, 3250 (category
            // OptionsClientBrouillard). Each sub-category's number therefore sits just after the
            // switch it relates to.
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsFinJournee", 0, LoadPack.Translate("Gestion de la fin de journée"), ""));
			// gestion des remises en banque
			Params.AddParam(new Param("OptionsFinJournee", "ParamsGestionRemiseBanque", 500, LoadPack.Translate("Faire une remise en banque"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Faire une remise en banque en fin de journée")));
			Params.AddCategory(new ParamCategory("OptionsFinJournee", "OptionsRemiseBanque", 750, LoadPack.Translate("Options remise en banque"), ""));
			Params.AddParam(new Param("OptionsRemiseBanque", "ParamsEnAveugle", 1000, LoadPack.Translate("Remise en banque en aveugle"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Remise en banque en aveugle")));
			// The blind-entry error count is an Integer defaulting to 3. ApplyParams reads it into
			// ErreurAveugle with an int cast, so the stored value must be an int.
			Params.AddParam(new Param("OptionsRemiseBanque", "ParamsErreurAveugle", 1500, LoadPack.Translate("Nombre d'erreurs en saisie en aveugle"), ParamType.Integer, 3, ParamLocation.CurrentBase, LoadPack.Translate("Nombre d'erreurs en saisie en aveugle avant de valider quand même")));
			// This forms a two-level chain: the error count depends on blind entry, which in turn
			// depends on the bank deposit switch.
			Params.AddDependency(new ParamDependency("ParamsEnAveugle", "ParamsGestionRemiseBanque", true));
			Params.AddDependency(new ParamDependency("ParamsErreurAveugle", "ParamsEnAveugle", true));
			// sortie du Z
			Params.AddParam(new Param("OptionsFinJournee", "ParamsSortieZ", 2000, LoadPack.Translate("Sortie du Z"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Sortie du Z")));
			// The Z options sub-category is numbered 2250, between ParamsSortieZ at 2000 and
			// ParamsSortieBouillard at 3000.
			Params.AddCategory(new ParamCategory("OptionsFinJournee", "OptionsZ", 2250, LoadPack.Translate("Options du Z"), ""));
			Params.AddParam(new Param("OptionsZ", "ParamsSortieBanque", 2500, LoadPack.Translate("Remise en banque sur le Z"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Remise en banque de chèque et des cartes de crédit sur le Z")));
			// ParamsSortieBons gets no dependency and defaults to false. ParamsSortieBanque, by
			// contrast, depends on ParamsSortieZ.
			Params.AddParam(new Param("OptionsZ", "ParamsSortieBons", 2700, LoadPack.Translate("Avoir, acompte et arrhes émis sur le Z"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Avoir, acompte et arrhes émis sur le Z")));
			Params.AddDependency(new ParamDependency("ParamsSortieBanque", "ParamsSortieZ", true));
			// Sortie du brouillard
			Params.AddParam(new Param("OptionsFinJournee", "ParamsSortieBouillard", 3000, LoadPack.Translate("Sortie du brouillard"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Sortie du brouillard")));
			// ParamsSortieFeuilleJournee has no dependency, even though it sits next to
			// ParamsSortieBouillard.
			Params.AddParam(new Param("OptionsFinJournee", "ParamsSortieFeuilleJournee", 3100, LoadPack.Translate("Sortie de la feuille de journée"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Sortie de la feuille de journées")));
			Params.AddCategory(new ParamCategory("OptionsFinJournee", "OptionsClientBrouillard", 3250, LoadPack.Translate("Options du brouillard"), ""));
			Params.AddParam(new Param("OptionsClientBrouillard", "ParamsDetailcaisse", 3500, LoadPack.Translate("Obtenir le détail des débits de la caisse"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Obtenir le détail des débits de la caisse")));
			Params.AddParam(new Param("OptionsClientBrouillard", "ParamsClientBrouillard", 4000, LoadPack.Translate("Faire apparaître les clients sur le détail des débits"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Faire apparaître les clients sur le détaille des débits")));
			Params.AddParam(new Param("OptionsClientBrouillard", "ParamsSortieZA4", 4500, LoadPack.Translate("Obtenir le Z de caisse au format A4"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Obtenir le Z de Caisse au format A4")));
			Params.AddParam(new Param("OptionsClientBrouillard", "ParamsDetailVendeur", 5000, LoadPack.Translate("Obtenir un détail par vendeur"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Obtenir un détail par vendeur")));
			Params.AddParam(new Param("OptionsClientBrouillard", "ParamsDocComptable", 5500, LoadPack.Translate("Obtenir le document comptable"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Obtenir le document comptable")));
			// There are five dependencies, one for each option in OptionsClientBrouillard. All
			// point at ParamsSortieBouillard directly rather than being chained.
			Params.AddDependency(new ParamDependency("ParamsDetailcaisse", "ParamsSortieBouillard", true));
			Params.AddDependency(new ParamDependency("ParamsClientBrouillard", "ParamsSortieBouillard", true));
			Params.AddDependency(new ParamDependency("ParamsSortieZA4", "ParamsSortieBouillard", true));
			Params.AddDependency(new ParamDependency("ParamsDetailVendeur", "ParamsSortieBouillard", true));
			Params.AddDependency(new ParamDependency("ParamsDocComptable", "ParamsSortieBouillard", true));

            // The currency and tax-refund switches are per site, default to false, pass no numeric
            // argument and have no dependencies.
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsDevise", 0, LoadPack.Translate("Gestion des devises et détaxe"), ""));
            Params.AddParam(new Param("OptionsDevise", "ParamsDeviseSup", LoadPack.Translate("Arrondir la devise à l'entier supérieur"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Arrondi la devise à l'entier supérieur")));
            Params.AddParam(new Param("OptionsDevise", "ParamsTauxFlottant", LoadPack.Translate("Taux flottant sur les devises"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Taux flottant sur les devises")));
            // This key starts with "Paramsdetaxe" with a lowercase d. ApplyParams reads it with
            // that same spelling.
            Params.AddParam(new Param("OptionsDevise", "ParamsdetaxeFlottant", LoadPack.Translate("Autorisé la modification de la détaxe"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Autorisé la modification de la détaxe")));
            Params.AddParam(new Param("OptionsDevise", "ParamsDetaxeSup", LoadPack.Translate("Arrondir la détaxe à l'entier supérieur"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Arrondi la détaxe à l'entier supérieur")));

            // This is an Enum parameter whose default is TypeAffichageVte.ModeleCritereTaille.
            // ApplyParams casts the stored value back to TypeAffichageVte as its final assignment.
            Params.AddParam(new Param("OptionsVente", "ParamsTypeAffichageVte", LoadPack.Translate("Libellé d'affichage dans les ventes"), ParamType.Enum, TypeAffichageVte.ModeleCritereTaille, ParamLocation.CurrentSite, LoadPack.Translate("Détermine le libellé d'affichage dans les ventes")));

            #region Gestion des boutons tactiles
            // ParamsOpenClavier is stored per profile, whereas the keyboard selections below are
            // stored per machine.
            Params.AddCategory(new ParamCategory("Magasins", "ParamsOptionTactile", 0, LoadPack.Translate("Écrans tactiles"), ""));
			Params.AddParam(new Param("ParamsOptionTactile", "ParamsOpenClavier", LoadPack.Translate("Ouvrir le clavier tactile"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Ouvrir le clavier tactile standard à l'ouverture du programme de vente")));

			// The touch keyboard category is filed under ParamHardware rather than under Magasins
			// or OptionsVente.
			Params.AddCategory(new ParamCategory("ParamHardware", "ParamsClavierTactile", 0, LoadPack.Translate("Claviers tactiles"), ""));
			// These keyboard options use ParamLocation.CurrentMachine, whereas most options here use DB, Inf
			// or CPT. Each location determines where a value is kept, so moving one to another
			// location changes who shares it.
			Params.AddParam(new Param("ParamsClavierTactile", "ParamsCTActiveBas", 5000, LoadPack.Translate("Afficher le clavier tactile en bas"), ParamType.Bool, false, ParamLocation.CurrentMachine, LoadPack.Translate("Cochez cette case pour utiliser un clavier tactile")));
			// The keyboard choice is a ClaviersTactile parameter with the string default "0",
			// which matches the string cast in ApplyParams.
			Params.AddParam(new Param("ParamsClavierTactile", "ClavierBas", 5001, LoadPack.Translate("Clavier tactile en bas"), ParamType.ClaviersTactile, "0", ParamLocation.CurrentMachine, LoadPack.Translate("Définit le clavier tactile affiché en bas de l'écran de vente")));
			// Each keyboard selection depends on its own display switch, so the bottom and right
			// keyboards are independent of each other.
			Params.AddDependency(new ParamDependency("ClavierBas", "ParamsCTActiveBas", true));
			Params.AddParam(new Param("ParamsClavierTactile", "ParamsCTActiveDroit", 5002, LoadPack.Translate("Afficher le clavier tactile à droite"), ParamType.Bool, false, ParamLocation.CurrentMachine, LoadPack.Translate("Cochez cette case pour utiliser un clavier tactile")));
			Params.AddParam(new Param("ParamsClavierTactile", "ClavierDroit", 5003, LoadPack.Translate("Clavier tactile à droite"), ParamType.ClaviersTactile, "0", ParamLocation.CurrentMachine, LoadPack.Translate("Définit le clavier tactile affiché à de droite de l'écran de vente")));
			Params.AddDependency(new ParamDependency("ClavierDroit", "ParamsCTActiveDroit", true));
            #endregion

            #region Gestion des promotions
            // The promotion group is the last category added by this method and holds a single
            // switch.
            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsPromo", 0, LoadPack.Translate("Gestion des promotions par ensemble"), ""));
            // The key OptionsPromoEnsemble names a parameter, not a category, despite its Options
            // prefix. ApplyParams copies it to Promotion.
            Params.AddParam(new Param("OptionsPromo", "OptionsPromoEnsemble", LoadPack.Translate("Calculer des promotions articles au lieu de remise caisse"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Calculer des promotions articles au lieu de remise caisse")));
            #endregion
		}

        //*******************************************************************
        /// <summary>
        /// Applique les paramètres
        /// ATTENTION tous les paramètres doivent être initialisés
        /// </summary>
        /// <param name="Options"></param>
        //*******************************************************************   
		public override void ApplyParams(ParamsValues Options)
		{
			// The base settings are applied first, and then every value is copied from Options
			// into ParamVente.OptionVente with an explicit cast. An unboxing cast such as (bool)
			// or (int) throws if the stored object is null or of a different type, so the
			// summary's requirement that all parameters be initialised is a precondition of every
			// line below.
			base.ApplyParams(Options);

			// ventes
			ParamVente.OptionVente.AutoCaissier = (bool)Options["ParamsCassierMagasin"];
            // The store setting takes priority, as the profile help text states. Tracing the
            // cases: store true reads CassierDefautMagasin and skips the profile keys. Store false
            // with profile true sets AutoCaissier true and No_Caissier from CassierDefautProfile.
            // With both false, AutoCaissier is false and No_Caissier is not assigned, so it keeps
            // whatever it held.
            if (ParamVente.OptionVente.AutoCaissier)
            {
                ParamVente.OptionVente.No_Caissier = (string)Options["CassierDefautMagasin"];
            }
            else
            {
                // AutoCaissier is overwritten here, so after this block it reflects whichever
                // level was consulted last.
                ParamVente.OptionVente.AutoCaissier = (bool)Options["ParamsCassierProfil"];
                if (ParamVente.OptionVente.AutoCaissier)
                {
                    ParamVente.OptionVente.No_Caissier = (string)Options["CassierDefautProfile"];
                }
            }
            
            // The order-line flags are copied whether or not ListeDesMagasin is true; the
            // dependency between them appears only in SetParamsList.
            ParamVente.OptionVente.ListeDesMagasin = (bool)Options["ParamsListeDesMagasin"];
            ParamVente.OptionVente.LigneCommande = (bool)Options["ParamsLigneCommande"];
            ParamVente.OptionVente.LigneDateCommande = (bool)Options["ParamsLigneDateCommande"];
			ParamVente.OptionVente.ArrondiRemise = (Arrondi)Options["ParamsArrondiRemise"];
			ParamVente.OptionVente.ArrondiSolde = (Arrondi)Options["ParamsArrondiSolde"];
			ParamVente.OptionVente.TaxeVenteDefaut = (string)Options["ParamsTaxeVenteDefaut"];
			// ParamsMajVenteAuto, ParamsMajNegatif and the voucher keys further down are not added
			// by this class's own lines in SetParamsList. Each cast still needs a value of the
			// matching type in Options.
			ParamVente.OptionVente.MajAuto = (bool)Options["ParamsMajVenteAuto"];
			ParamVente.OptionVente.Negatif = (bool)Options["ParamsMajNegatif"];	
			// gestion du clavier tactile
			ParamVente.OptionVente.OpenClavier = (bool)Options["ParamsOpenClavier"];
			// ouvrir automatiquement le tiroir-caisse
			ParamVente.OptionVente.OpenTiroir = (bool)Options["ParamsOuvrirLeTiroir"];
			ParamVente.OptionVente.OpenTiroirES = (bool)Options["ParamsOuvrirLeTiroirES"];
			// gestion du maximum de remise
			ParamVente.OptionVente.P100Solde = (int)Options["ParamsP100Solde"];
			ParamVente.OptionVente.P100Remise = (int)Options["ParamsP100Remise"];
			ParamVente.OptionVente.BP100Solde = (bool)Options["iParamsP100Solde"];
			ParamVente.OptionVente.BP100Remise = (bool)Options["iParamsP100Remise"];
            ParamVente.OptionVente.AutoVendeur = (bool)Options["iParamsAutoVendeur"];
            ParamVente.OptionVente.Promotion = (bool)Options["OptionsPromoEnsemble"];
            // gestion localisée de la gestion des ventes
            ParamVente.OptionVente.Localisation = (bool)Options["ParamActiveLocalisation"];
            ParamVente.OptionVente.ForceSaisieLocalisation = (bool)Options["ParamForceLocalisation"];
			ParamVente.OptionVente.RefuserLesArticleInexistant = (bool)Options["RefuserLesArticleInexistant"];
			// Both keys that share the number 5020 in SetParamsList are read here independently.
			ParamVente.OptionVente.ValiderLeCodeDebit = (bool)Options["ParamsValiderLeCodeDebit"];
			// gestion des claviers tactiles
			ParamVente.OptionVente.TactileBas = (bool)Options["ParamsCTActiveBas"];
			// Keyboard numbers are strings, as their "0" defaults are in SetParamsList.
			ParamVente.OptionVente.No_TactileBas = (string)Options["ClavierBas"];
			ParamVente.OptionVente.TactileDroite = (bool)Options["ParamsCTActiveDroit"];
			ParamVente.OptionVente.No_TactileDroite = (string)Options["ClavierDroit"];
			// gestion du fond de caisse
			ParamVente.OptionVente.GestionFondCaisse = (bool)Options["ParamsGestionFondCaisse"];
			// IdentFondCaisse is copied as stored, regardless of GestionFondCaisse.
			ParamVente.OptionVente.IdentFondCaisse = (bool)Options["ParamsIdentFondCaisse"];
			// gestion des remises en banque
			ParamVente.OptionVente.GestionRemiseBanque = (bool)Options["ParamsGestionRemiseBanque"];
			// EnAveugle and ErreurAveugle are copied even when GestionRemiseBanque is false.
			ParamVente.OptionVente.EnAveugle = (bool)Options["ParamsEnAveugle"];
			ParamVente.OptionVente.ErreurAveugle = (int)Options["ParamsErreurAveugle"];
			// sortie du Z
			ParamVente.OptionVente.SortieZ = (bool)Options["ParamsSortieZ"];
			// SortieBanque is copied regardless of SortieZ, in the same way as the other dependent
			// values above.
			ParamVente.OptionVente.SortieBanque = (bool)Options["ParamsSortieBanque"];
			ParamVente.OptionVente.Bons = (bool)Options["ParamsSortieBons"];
			// sortie du brouillard
			ParamVente.OptionVente.SortieBouillard = (bool)Options["ParamsSortieBouillard"];
			ParamVente.OptionVente.SortieFeuilleJournee = (bool)Options["ParamsSortieFeuilleJournee"];
			// These five brouillard options are copied even when SortieBouillard is false.
			ParamVente.OptionVente.Detailcaisse = (bool)Options["ParamsDetailcaisse"];
			ParamVente.OptionVente.ClientBrouillard = (bool)Options["ParamsClientBrouillard"];
			ParamVente.OptionVente.ZA4 = (bool)Options["ParamsSortieZA4"];
			ParamVente.OptionVente.DetailVendeur = (bool)Options["ParamsDetailVendeur"];
			ParamVente.OptionVente.DocComptable = (bool)Options["ParamsDocComptable"];
			// gestion des devises
			ParamVente.OptionVente.DeviseSup = (bool)Options["ParamsDeviseSup"];
			ParamVente.OptionVente.TauxFlottant = (bool)Options["ParamsTauxFlottant"];
			ParamVente.OptionVente.DetaxeFlottant = (bool)Options["ParamsdetaxeFlottant"];
			ParamVente.OptionVente.DetaxeSup = (bool)Options["ParamsDetaxeSup"];
			// gestion des bons
			// chèque cadeaux
			ParamVente.OptionVente.ChequeCadeaux.TextDebutTicket = (string)Options["ParamsChequecadeauTextdebut"];
			ParamVente.OptionVente.ChequeCadeaux.TextFinTicket = (string)Options["ParamsChequecadeauTextfin"];
			ParamVente.OptionVente.ChequeCadeaux.NombreJours = (int)Options["ParamsChequecadeauJour"];
			ParamVente.OptionVente.ChequeCadeaux.Support = (OptionsBon.TSupport)Options["ParamsChequecadeauSupport"];
			ParamVente.OptionVente.ChequeCadeaux.Titre = (string)Options["ParamsChequecadeauTitre"];
			// avoirs
			ParamVente.OptionVente.Avoirs.TextDebutTicket = (string)Options["ParamsAvoirsTextdebut"];
			ParamVente.OptionVente.Avoirs.TextFinTicket = (string)Options["ParamsAvoirsTextfin"];
			ParamVente.OptionVente.Avoirs.NombreJours = (int)Options["ParamsAvoirsJour"];
			ParamVente.OptionVente.Avoirs.Support = (OptionsBon.TSupport)Options["ParamsAvoirsSupport"];
			ParamVente.OptionVente.Avoirs.Titre = (string)Options["ParamsAvoirsTitre"];
			// Arrhes
			ParamVente.OptionVente.Arrhes.TextDebutTicket = (string)Options["ParamsArrhesTextdebut"];
			ParamVente.OptionVente.Arrhes.TextFinTicket = (string)Options["ParamsArrhesTextfin"];
			ParamVente.OptionVente.Arrhes.NombreJours = (int)Options["ParamsArrhesJour"];
			ParamVente.OptionVente.Arrhes.Support = (OptionsBon.TSupport)Options["ParamsArrhesSupport"];
			ParamVente.OptionVente.Arrhes.Titre = (string)Options["ParamsArrhesTitre"];
			// acompte
			ParamVente.OptionVente.Acomptes.TextDebutTicket = (string)Options["ParamsAcomptesTextdebut"];
			ParamVente.OptionVente.Acomptes.TextFinTicket = (string)Options["ParamsAcomptesTextfin"];
			ParamVente.OptionVente.Acomptes.NombreJours = (int)Options["ParamsAcomptesJour"];
			ParamVente.OptionVente.Acomptes.Support = (OptionsBon.TSupport)Options["ParamsAcomptesSupport"];
			ParamVente.OptionVente.Acomptes.Titre = (string)Options["ParamsAcomptesTitre"];
			// bons cadeaux
			ParamVente.OptionVente.BonsCadeaux.TextDebutTicket = (string)Options["ParamsBonscadeauxTextdebut"];
			ParamVente.OptionVente.BonsCadeaux.TextFinTicket = (string)Options["ParamsBonscadeauxTextfin"];
			ParamVente.OptionVente.BonsCadeaux.NombreJours = (int)Options["ParamsBonscadeauxJour"];
			ParamVente.OptionVente.BonsCadeaux.Support = (OptionsBon.TSupport)Options["ParamsBonscadeauxSupport"];
			ParamVente.OptionVente.BonsCadeaux.Titre = (string)Options["ParamsBonscadeauxTitre"];
            // Type d'affichage dans les ventes
            ParamVente.OptionVente.TypeAffichageVte = (TypeAffichageVte)Options["ParamsTypeAffichageVte"];
		}
        #endregion
        #region Fonctions privées
        //*******************************************************************
        /// <summary>
        /// Retourne le nom du plugin
        /// </summary>
        /// <returns></returns>
        //*******************************************************************   
		protected override string GetName()
		{
            // Returns a constant literal on every call, independent of the parameters handled
            // above.
            return "ralrifen-ChangePrices";
		}
		        
        //*******************************************************************
        /// <summary>
        /// Retourne les points d'entrées
        /// </summary>
        /// <returns></returns>
        //*******************************************************************   
		protected override PluginEntry[] GetEntries()
		{
			// A new array is built on each call. It holds one scheduled-task entry whose label and
			// group pass through LoadPack.Translate. The task is given as
			// typeof(TacheCronControleVentes) rather than as an instance, the third argument is
			// empty, and CSTRights.Admin_TacheCron_Write is its only right.
			PluginEntry[] Entries = new PluginEntry[]
			{		                
				new PluginCronTache(LoadPack.Translate("Contrôle des ventes"), typeof(TacheCronControleVentes), "", LoadPack.Translate("Système"), new CSTRights[] { CSTRights.Admin_TacheCron_Write }),
			};

			return Entries;
		}
        #endregion
	}
}
