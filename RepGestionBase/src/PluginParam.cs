/*
 * Declares the plugin's configuration and copies it into runtime settings. GetEntries registers
 * one scheduled inventory-preparation task. SetParamsList builds a tree of categories and typed
 * parameters, each with a default value, a storage location and help text, and adds boolean links
 * between pairs of parameter keys. ApplyParams reads those values back by the same string keys,
 * casts each one and stores it in fields of Options.Comportement. Keys and types must therefore
 * stay in step between the two methods. Two values get extra handling when applied: the coded
 * purchase word is length-checked, and the gencod script settings are parsed from XML only when
 * script generation is switched on.
 */
using System;
using JaldaNex;
using LoadResources;
using PlugIns;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;
using RepGestionBase.Utilitaire.Inventaires;
using RepCommon.Formats;

namespace RepGestionBase
{
	/// <summary>
	/// Description résumée de PluginParam.
	/// </summary>
	public class PluginParam : Plugin
	{
		/// <summary>
		/// Returns this plugin's identifier as a fixed literal, so anything that looks the plugin
		/// up by this name stops matching if the string is changed.
		/// </summary>
		protected override string GetName()
		{
			// The identifier is lowercase and has no separators; it must be kept exactly as
			// written.
			return "repgestionbase";
		}

		/// <summary>
		/// Builds a new one-element array on each call, so callers never share an array instance
		/// between calls.
		/// </summary>
		protected override PluginEntry[] GetEntries()
		{
			// The single entry is a PluginCronTache. It pairs the translated label for inventory
			// preparation with the task type TacheCronPrepInv, a control named by the text
			// "Inventaires.InvPreparationCtrl" and a rights array holding only
			// CSTRights.Inventaire_write. The control is named by a string rather than a type, so
			// renaming it is not caught by the compiler here.
			return new PluginEntry[] 
			{
				new PluginCronTache(LoadPack.Translate("Préparation d'inventaire"),typeof(TacheCronPrepInv),"Inventaires.InvPreparationCtrl",new CSTRights[] { CSTRights.Inventaire_write})
			};
		}

		#region Application des paramètres
		/// <summary>
		/// Categories are added before the parameters that name them. A ParamCategory takes a
		/// parent key and then its own key, and an empty parent places it at the top level. Each
		/// Param names its category, its key, its label, its ParamType, its default, its
		/// ParamLocation and its help text. Each ParamDependency pairs a first key with a second
		/// key and a boolean. The keys declared here are the ones ApplyParams looks up.
		/// </summary>
		public override void SetParamsList(ParamsSet Params)
		{
			// Runs before any addition below, so whatever the base class puts into Params is
			// already there when these categories, parameters and links are appended.
			base.SetParamsList(Params);
			// First top-level category, with an empty parent and "paramSaisie" as its last
			// argument. Many of the categories below hang from it, directly or through a
			// subcategory.
			Params.AddCategory(new ParamCategory("","OptionsGenerales",LoadPack.Translate("Options générales"),"paramSaisie"));

			// Mot d'achat codé --------------------------------------------------------------
			Params.AddParam(new Param("OptionsGenerales","MotPACode",LoadPack.Translate("Mot d'achat codé (10caractères)"),ParamType.Text, "ABCDEFGHIJ", ParamLocation.CurrentBase, LoadPack.Translate("Indiquez ici 10 caractères de substitution pour 0 à 9")));

			#region Les options de critères de recherches
			// Options de recherche 
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsRecherche",LoadPack.Translate("Options de recherche"),"paramSaisie"));

			// Boolean stored per base, default false, copied by ApplyParams into
			// RechercheClientAvancer. The key is spelled "ParamRechercheClientAvancer", and the
			// lookup must use that exact spelling.
			Params.AddParam(new Param("OptionsRecherche","ParamRechercheClientAvancer",LoadPack.Translate("Recherche clients en mode avancé"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Recherche clients en mode avancé")));
			
			#endregion

			// Stock-alert subcategory under OptionsGenerales. Its single parameter is an Integer
			// whose default of 3 is, according to its label and help text, a number of hours.
			Params.AddCategory(new ParamCategory("OptionsGenerales","AlertesStock",LoadPack.Translate("Alertes de stock"),""));
			Params.AddParam(new Param("AlertesStock","IntervalleVerifAlertesStock",LoadPack.Translate("Fréquence de vérification des alertes de stocks (heures)"),ParamType.Integer, 3,ParamLocation.CurrentBase, LoadPack.Translate("Indiquez ici une fréquence en heures")));

			#region Les options de classification
			// Options de classification 
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsGeneralesClassif",LoadPack.Translate("Champs de catégorisation"),""));
			// Four sibling subcategories, one per classification field. The digit in each category
			// key is reused in the ParamsClassUseCatN and ParamsClassNameCatN keys and in the
			// UCategorieN and CategorieN fields set by ApplyParams, so the numbering has to stay
			// aligned across both methods.
			Params.AddCategory(new ParamCategory("OptionsGeneralesClassif","OptionsGeneralesCat1",LoadPack.Translate("Catégorie n°1"),""));
			Params.AddCategory(new ParamCategory("OptionsGeneralesClassif","OptionsGeneralesCat2",LoadPack.Translate("Catégorie n°2"),""));
			Params.AddCategory(new ParamCategory("OptionsGeneralesClassif","OptionsGeneralesCat3",LoadPack.Translate("Catégorie n°3"),""));
			Params.AddCategory(new ParamCategory("OptionsGeneralesClassif","OptionsGeneralesCat4",LoadPack.Translate("Catégorie n°4"),""));

			// Each usage switch is an Enum parameter whose default is
			// PreParamsComportement.TypeUtilisation.Utiliser. ApplyParams reads it back with an
			// (int) cast, so consumers see the enum's integer value rather than the enum type.
			Params.AddParam(new Param("OptionsGeneralesCat1","ParamsClassUseCat1", LoadPack.Translate("Utiliser cette catégorie"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette catégorie")));
			Params.AddParam(new Param("OptionsGeneralesCat2","ParamsClassUseCat2", LoadPack.Translate("Utiliser cette catégorie"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette catégorie")));
			Params.AddParam(new Param("OptionsGeneralesCat3","ParamsClassUseCat3", LoadPack.Translate("Utiliser cette catégorie"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette catégorie")));
			Params.AddParam(new Param("OptionsGeneralesCat4","ParamsClassUseCat4", LoadPack.Translate("Utiliser cette catégorie"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette catégorie")));

			// The default titles themselves go through LoadPack.Translate, so a fresh base gets a
			// localized name for "Catégorie n°1" and so on. ApplyParams then copies whatever text
			// is stored into CategorieN without any check.
			Params.AddParam(new Param("OptionsGeneralesCat1","ParamsClassNameCat1",LoadPack.Translate("Titre de la catégorie"), ParamType.Text, LoadPack.Translate("Catégorie n°1"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la catégorie n°1")));
			Params.AddParam(new Param("OptionsGeneralesCat2","ParamsClassNameCat2",LoadPack.Translate("Titre de la catégorie"), ParamType.Text, LoadPack.Translate("Catégorie n°2"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la catégorie n°2")));
			Params.AddParam(new Param("OptionsGeneralesCat3","ParamsClassNameCat3",LoadPack.Translate("Titre de la catégorie"), ParamType.Text, LoadPack.Translate("Catégorie n°3"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la catégorie n°3")));
			Params.AddParam(new Param("OptionsGeneralesCat4","ParamsClassNameCat4",LoadPack.Translate("Titre de la catégorie"), ParamType.Text, LoadPack.Translate("Catégorie n°4"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la catégorie n°4")));
			#endregion

			#region Options par défaut lors de la saisie d'articles
			// Options de saisie par défaut 
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsGeneralesETT",LoadPack.Translate("Saisie automatique des étiquettes, grille de tailles et TVA"),""));
			// Labels, tax and size grid each get a subcategory of OptionsGeneralesETT, built on
			// the same three parameters: a force flag, a default value and a visibility flag.
			Params.AddCategory(new ParamCategory("OptionsGeneralesETT","OptionsEtiquette",LoadPack.Translate("Etiquettes"),""));
			// This Param overload takes an extra integer right after the key. In each of the three
			// groups the values run 500, 1000 and 1500 for the force flag, the default and the
			// visibility flag.
			Params.AddParam(new Param("OptionsEtiquette","ParamForceEtiquette", 500, LoadPack.Translate("Forcer le type d'étiquette"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Forcer le type d'étiquette lors de la création d'un modèle") ));
			// The default is the text form of 16384 rather than an int. That matches ApplyParams,
			// which reads ParamEtiquetteDefault back with a (string) cast; an int default here
			// would not match that cast.
			Params.AddParam(new Param("OptionsEtiquette","ParamEtiquetteDefault", 1000, LoadPack.Translate("Type d'étiquette par défaut"),ParamType.Etiquette,16384.ToString(),ParamLocation.CurrentBase, LoadPack.Translate("Type de d'étiquette par défaut") ));
			Params.AddParam(new Param("OptionsEtiquette","ParamVisibleEtiquette", 1500, LoadPack.Translate("Afficher la saisie du type d'étiquette"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("Afficher la saisie du type d'étiquette lors de la création d'un modèle") ));
			// Links ParamEtiquetteDefault to ParamForceEtiquette with the value true, tying the
			// default label type to the force flag being set. The tax and size-grid groups repeat
			// the same pairing.
			Params.AddDependency(new ParamDependency("ParamEtiquetteDefault","ParamForceEtiquette",true));
			#endregion

			#region Options par défaut lors de la saisie d'articles
			// Options de saisie par défaut 
			Params.AddCategory(new ParamCategory("OptionsGeneralesETT","OptionsTaxe",LoadPack.Translate("TVA"),""));
			// Same layout as the label group, with ParamType.Taxe for the default. The three keys
			// are read back into ForceTaxe, TaxeDefault and VisibleTaxe.
			Params.AddParam(new Param("OptionsTaxe","ParamForceTaxe", 500, LoadPack.Translate("Forcer le type de la taxe"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Forcer le type d'étiquette lors de la création d'un modéle") ));
			Params.AddParam(new Param("OptionsTaxe","ParamTaxeDefault", 1000, LoadPack.Translate("Type de la taxe par défaut"),ParamType.Taxe,16384.ToString(),ParamLocation.CurrentBase, LoadPack.Translate("Type de la taxe par défaut") ));
			Params.AddParam(new Param("OptionsTaxe","ParamVisibleTaxe", 1500, LoadPack.Translate("Afficher la saisie de la taxe"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("Afficher la saisie de la taxe lors de la création d'un modéle") ));
			// Ties the default tax to ParamForceTaxe being true, as for labels.
			Params.AddDependency(new ParamDependency("ParamTaxeDefault","ParamForceTaxe",true));
			#endregion

			#region Options par défaut lors de la saisie d'articles
			// Options de saisie par défaut 
			Params.AddCategory(new ParamCategory("OptionsGeneralesETT","OptionsGrilleTaille",LoadPack.Translate("Grille de tailles"),""));
			// Same layout again, with ParamType.GrilleTaille. ParamVisibleGrilleTaille is read
			// back into a field named VisibleGrille, whose name is shorter than its key.
			Params.AddParam(new Param("OptionsGrilleTaille","ParamForceGrilleTaille", 500, LoadPack.Translate("Forcer la grille de tailles"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Forcer la grille de tailles lors de la création d'un modèle") ));
			Params.AddParam(new Param("OptionsGrilleTaille","ParamGrilleTailleDefault", 1000, LoadPack.Translate("Grille de tailles par défaut"),ParamType.GrilleTaille,16384.ToString(),ParamLocation.CurrentBase, LoadPack.Translate("Grilles de taille par défaut") ));
			Params.AddParam(new Param("OptionsGrilleTaille","ParamVisibleGrilleTaille", 1500, LoadPack.Translate("Afficher la saisie de la grille de tailles"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("Afficher la saisie de la grille de tailles lors de la création d'un modéle") ));
			// Ties the default size grid to ParamForceGrilleTaille being true.
			Params.AddDependency(new ParamDependency("ParamGrilleTailleDefault","ParamForceGrilleTaille",true));
			#endregion

			#region Options de la génération des gencods
			// Options de génération de gencodes
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsGencod",LoadPack.Translate("Gestion des articles"),""));
			// Boolean switch, default false, copied into GenerationGencod. Its label tells users
			// to restart their replicators after changing it.
			Params.AddParam(new Param("OptionsGencod","ParamGenerationGencod", 500, LoadPack.Translate("Générer un gencod(si vous changez ce paramètre vous devez redémarrer vos réplicateurs)"),ParamType.Bool,false,ParamLocation.CurrentBase,LoadPack.Translate("Générer un gencod à chaque création d'article") ));
			// The default mask is the literal text shown. It is stored as Text and copied
			// unchanged into MaskGencod, with no parsing or validation of the mask in this file.
			// The link below ties the mask to ParamGenerationGencod being true.
			Params.AddParam(new Param("OptionsGencod","ParamMaskGencod",600, LoadPack.Translate("Format du gencod"), ParamType.Text, "20<id>______<key>", ParamLocation.CurrentBase, LoadPack.Translate("Format du gencod") ));
			Params.AddDependency(new ParamDependency("ParamMaskGencod","ParamGenerationGencod",true));
			// These three flags all default to false and are copied into GenerationAllArticle,
			// GenerationAllPrix and CreationPrixCatalogue. Their help texts warn that enabling
			// them makes the database heavier.
			Params.AddParam(new Param("OptionsGencod","ParamGenerationAllArticle", 700, LoadPack.Translate("Générer les articles dans tous les magasins"),ParamType.Bool,false,ParamLocation.CurrentBase,LoadPack.Translate("Générer les articles dans tous les magasins lors de leur création.\nAttention, cette option alourdit la base") ));
			Params.AddParam(new Param("OptionsGencod","ParamGenerationAllPrix", 800, LoadPack.Translate("Générer les prix dans tous les magasins"),ParamType.Bool,false,ParamLocation.CurrentBase,LoadPack.Translate("Générer les prix dans tous les magasins lors de leur création.\nAttention, cette option alourdit la base") ));
			Params.AddParam(new Param("OptionsGencod","ParamCreationPrixCatalogue", 900, LoadPack.Translate("Créer les prix d'achats au prix catalogue"),ParamType.Bool,false,ParamLocation.CurrentBase,LoadPack.Translate("Créer les prix d'achats au prix catalogue lors de leur création automatique.\nAttention, cette option alourdit la base") ));
			
			//options De gencod par le script
			Params.AddParam(new Param("OptionsGencod","ParamGenerationScriptGencod", 1000, LoadPack.Translate("Générer un gencod par Script(si vous changez ce paramètre vous devez redémarrer vos réplicateurs)"),ParamType.Bool,false,ParamLocation.CurrentBase,LoadPack.Translate("Générer un gencod à chaque création d'article selon les paramètres") ));
			// Memo holding the XML fragment that ApplyParams wraps into a ScriptGencodParams
			// document. It defaults to an empty string and is linked to
			// ParamGenerationScriptGencod being true. That same flag decides whether ApplyParams
			// parses this memo at all.
			Params.AddParam(new Param("OptionsGencod","ParamGenerationScriptGencodParams", 1100,LoadPack.Translate("Paramètres Script"), ParamType.Memo, "",ParamLocation.CurrentBase,LoadPack.Translate("Générer un gencod à chaque création d’article selon les paramètres")));
			Params.AddDependency(new ParamDependency("ParamGenerationScriptGencodParams","ParamGenerationScriptGencod",true));
			#endregion
						
			#region Valeurs prises en compte dans la saisie du coefficient sur prix d'achats
			// Options de coefficient d'achat 
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsCoefPA",LoadPack.Translate("Élément pour calculer le coefficient sur prix d'achats "),""));
			// Four input-field subcategories whose keys run OptionsCoefPA1 to OptionsCoefPA4,
			// while their parameter keys run Valeur2 to Valeur5, so field n uses suffix n+1. For
			// example, "Champ de saisie 3" is configured through ParamUtiliserValeur4,
			// ParamNomValeur4 and ParamNegatifValeur4.
			Params.AddCategory(new ParamCategory("OptionsCoefPA","OptionsCoefPA1",LoadPack.Translate("Champ de saisie 1"),""));
			// Field 1 is on by default, named "Frais de port" and not negated. Its name and its
			// negation flag are both linked to ParamUtiliserValeur2 being true.
			Params.AddParam(new Param("OptionsCoefPA1","ParamUtiliserValeur2", 600, LoadPack.Translate("Utiliser ce champ"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("utiliser ce champ dans l'aide au calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA1","ParamNomValeur2", 625, LoadPack.Translate("Nom du champ"),ParamType.Text,"Frais de port",ParamLocation.CurrentBase, LoadPack.Translate("Nom du champ dans la fenêtre de saisie des éléments du calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA1","ParamNegatifValeur2", 650, LoadPack.Translate("Valeur négative"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Inverse automatiquement la valeur saisie ") ));
			Params.AddDependency(new ParamDependency("ParamNomValeur2","ParamUtiliserValeur2",true));
			Params.AddDependency(new ParamDependency("ParamNegatifValeur2","ParamUtiliserValeur2",true));

			Params.AddCategory(new ParamCategory("OptionsCoefPA","OptionsCoefPA2",LoadPack.Translate("Champ de saisie 2"),""));
			// Field 2 defaults to off, unlike field 1, with the default name "Frais d'octroi de
			// mer". Its two dependent settings are linked to ParamUtiliserValeur3 in the same way.
			Params.AddParam(new Param("OptionsCoefPA2","ParamUtiliserValeur3", 700, LoadPack.Translate("Utiliser ce champ"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("utiliser ce champ dans l'aide au calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA2","ParamNomValeur3", 725, LoadPack.Translate("Nom du champ"), ParamType.Text, "Frais d'octroi de mer", ParamLocation.CurrentBase, LoadPack.Translate("Nom du champ dans la fenêtre de saisie des éléments du calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA2","ParamNegatifValeur3", 750, LoadPack.Translate("Valeur négative"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Inverse automatiquement la valeur saisie ") ));
			Params.AddDependency(new ParamDependency("ParamNomValeur3","ParamUtiliserValeur3",true));
			Params.AddDependency(new ParamDependency("ParamNegatifValeur3","ParamUtiliserValeur3",true));
			
			Params.AddCategory(new ParamCategory("OptionsCoefPA","OptionsCoefPA3",LoadPack.Translate("Champ de saisie 3"),""));
			// Field 3 is on by default and, unlike fields 1 and 2, negated by default. With the
			// default settings, a value entered under "Remise" is inverted, according to its help
			// text.
			Params.AddParam(new Param("OptionsCoefPA3","ParamUtiliserValeur4", 800, LoadPack.Translate("Utiliser ce champ"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("utiliser ce champ dans l'aide au calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA3","ParamNomValeur4", 825, LoadPack.Translate("Nom du champ"), ParamType.Text, "Remise", ParamLocation.CurrentBase, LoadPack.Translate("Nom du champ dans la fenêtre de saisie des éléments du calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA3","ParamNegatifValeur4", 850, LoadPack.Translate("Valeur négative"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("Inverse automatiquement la valeur saisie ") ));
			Params.AddDependency(new ParamDependency("ParamNomValeur4","ParamUtiliserValeur4",true));
			Params.AddDependency(new ParamDependency("ParamNegatifValeur4","ParamUtiliserValeur4",true));
			
			Params.AddCategory(new ParamCategory("OptionsCoefPA","OptionsCoefPA4",LoadPack.Translate("Champ de saisie 4"),""));
			// Field 4 defaults to off but negated, with the default name "Escompte". Its name and
			// negation flag are linked to ParamUtiliserValeur5 being true.
			Params.AddParam(new Param("OptionsCoefPA4","ParamUtiliserValeur5", 900, LoadPack.Translate("Utiliser ce champ"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("utiliser ce champ dans l'aide au calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA4","ParamNomValeur5", 925, LoadPack.Translate("Nom du champ"), ParamType.Text, "Escompte", ParamLocation.CurrentBase, LoadPack.Translate("Nom du champ dans la fenêtre de saisie des éléments du calcul du coefficient sur prix d'achats") ));
			Params.AddParam(new Param("OptionsCoefPA4","ParamNegatifValeur5", 950, LoadPack.Translate("Valeur négative"),ParamType.Bool,true,ParamLocation.CurrentBase, LoadPack.Translate("Inverse automatiquement la valeur saisie ") ));
			Params.AddDependency(new ParamDependency("ParamNomValeur5","ParamUtiliserValeur5",true));
			Params.AddDependency(new ParamDependency("ParamNegatifValeur5","ParamUtiliserValeur5",true));
			#endregion

			#region Les options de déclinaison
			// Options de déclinaison
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsGeneralesDeclin",LoadPack.Translate("Champs de déclinaison"),""));
			// Four declination levels mirror the classification block, with one Enum usage switch
			// and one Text title per level. The keys ParamsClassUseNivN and ParamsClassNameNivN
			// are read back into UNiveauN and NiveauN.
			Params.AddCategory(new ParamCategory("OptionsGeneralesDeclin","OptionsGeneralesCrit1",LoadPack.Translate("Déclinaison/Niveau n°1"),""));
			Params.AddCategory(new ParamCategory("OptionsGeneralesDeclin","OptionsGeneralesCrit2",LoadPack.Translate("Déclinaison/Niveau n°2"),""));
			Params.AddCategory(new ParamCategory("OptionsGeneralesDeclin","OptionsGeneralesCrit3",LoadPack.Translate("Déclinaison/Niveau n°3"),""));
			Params.AddCategory(new ParamCategory("OptionsGeneralesDeclin","OptionsGeneralesCrit4",LoadPack.Translate("Déclinaison/Niveau n°4"),""));

			Params.AddParam(new Param("OptionsGeneralesCrit1","ParamsClassUseNiv1", LoadPack.Translate("Utiliser cette déclinaison"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette déclinaison")));
			Params.AddParam(new Param("OptionsGeneralesCrit2","ParamsClassUseNiv2", LoadPack.Translate("Utiliser cette déclinaison"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette déclinaison")));
			Params.AddParam(new Param("OptionsGeneralesCrit3","ParamsClassUseNiv3", LoadPack.Translate("Utiliser cette déclinaison"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette déclinaison")));
			Params.AddParam(new Param("OptionsGeneralesCrit4","ParamsClassUseNiv4", LoadPack.Translate("Utiliser cette déclinaison"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser cette déclinaison")));

			// Unlike the classification titles, each level has its own translated default name:
			// Matière, Couleur, Divers and Divers bis for levels 1 to 4.
			Params.AddParam(new Param("OptionsGeneralesCrit1","ParamsClassNameNiv1",LoadPack.Translate("Titre de la déclinaison"), ParamType.Text, LoadPack.Translate("Matière"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la déclinaison n°1")));
			Params.AddParam(new Param("OptionsGeneralesCrit2","ParamsClassNameNiv2",LoadPack.Translate("Titre de la déclinaison"), ParamType.Text, LoadPack.Translate("Couleur"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la déclinaison n°2")));
			Params.AddParam(new Param("OptionsGeneralesCrit3","ParamsClassNameNiv3",LoadPack.Translate("Titre de la déclinaison"), ParamType.Text, LoadPack.Translate("Divers"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la déclinaison n°3")));
			Params.AddParam(new Param("OptionsGeneralesCrit4","ParamsClassNameNiv4",LoadPack.Translate("Titre de la déclinaison"), ParamType.Text, LoadPack.Translate("Divers bis"), ParamLocation.CurrentBase, LoadPack.Translate("Définit une appellation pour la déclinaison n°4")));
			#endregion

			#region Options de saisi par défaults
			// Uses the ParamCategory overload with an integer after the key: 1 here, and 0 for the
			// rounding, update and voucher categories. The parameters of this group mix three
			// storage locations: site, base and profile.
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsGeneralesSaisies",1,LoadPack.Translate("Options de saisie par défaut"),""));
			// Decimal default of 2.00m, stored per site. ApplyParams reads it with a (decimal)
			// cast into MultFourDefaut, so the stored value has to come back as a decimal.
			Params.AddParam(new Param("OptionsGeneralesSaisies","MultFourDefaut", LoadPack.Translate("Multiplicateur usuel d'un fournisseur"),ParamType.Decimal, 2.00m, ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici le multiplicateur usuel des fournisseurs")));
			// Collection, country, company, depot and currency all default to the text form of
			// 16384 and are stored per site. ApplyParams reads back four of them (collection,
			// country, company and currency) and the depot as strings.
			Params.AddParam(new Param("OptionsGeneralesSaisies","CollectionDefaut", LoadPack.Translate("Collection en cours"), ParamType.Collection, 16384.ToString(), ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici la collection en cours")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","PaysDefaut", LoadPack.Translate("Pays"), ParamType.Pays, 16384.ToString(), ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici le pays par défaut utilisé dans les saisies")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","SocieteDefaut", LoadPack.Translate("Société"), ParamType.Societe, 16384.ToString(), ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici la société par défaut utilisée dans les saisies")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","DepotDefaut", LoadPack.Translate("Dépôt"), ParamType.Depot, 16384.ToString(), ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici le dépôt par défaut utilisé dans les saisies")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","MonnaieDefaut", LoadPack.Translate("Monnaie"), ParamType.Monnaie, 16384.ToString(), ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici la monnaie par défaut utilisée dans les saisies")));
			// Client-label default with an empty string default, stored per site.
			Params.AddParam(new Param("OptionsGeneralesSaisies","EtqClientDefaut", LoadPack.Translate("Etiquette client par défaut"), ParamType.EtiquetteClient, "", ParamLocation.CurrentSite, LoadPack.Translate("Indiquez ici l'étiquette à proposer par défaut lors d'une sortie d'étiquette client")));
			// Four Enum usage switches follow, for tariffs, RFS, criterion label and model label,
			// each defaulting to Utiliser and stored per base. RFSUse feeds a field named
			// USous_Famille, so that field name does not follow the key.
			Params.AddParam(new Param("OptionsGeneralesSaisies","TarificationDefautUse",LoadPack.Translate("Utiliser la tarification"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser la tarification")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","RFSUse", LoadPack.Translate("Utiliser les RFS"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser les RFS")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","LibCritereUse",LoadPack.Translate("Utiliser le libellé critère"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser le libellé critère")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","LibModeleUse", LoadPack.Translate("Utiliser le libellé modèle"), ParamType.Enum, PreParamsComportement.TypeUtilisation.Utiliser, ParamLocation.CurrentBase, LoadPack.Translate("Précise au logiciel que vous souhaitez utiliser le libellé modèle")));
			// Two client event titles with translated defaults, copied as strings into EvtClient1
			// and EvtClient2.
			Params.AddParam(new Param("OptionsGeneralesSaisies","EvenementClient1",LoadPack.Translate("Evènement client 1"), ParamType.Text, LoadPack.Translate("Evènement 1"), ParamLocation.CurrentBase, LoadPack.Translate("Définit un intitulé pour le premier évènement client")));
			Params.AddParam(new Param("OptionsGeneralesSaisies","EvenementClient2",LoadPack.Translate("Evènement client 2"), ParamType.Text, LoadPack.Translate("Evènement 2"), ParamLocation.CurrentBase, LoadPack.Translate("Définit un intitulé pour le deuxième évènement client")));
			// Boolean default false, copied into CreaFourMarqAssocie. The help text says the
			// supplier and its brand are then created together, in either direction.
			Params.AddParam(new Param("OptionsGeneralesSaisies","MarqFournAssocies", LoadPack.Translate("Création fournisseur et marque associés"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Crée automatiquement le fournisseur et sa marque associée et vice-versa")));
			// Integer number of decimal places, default 2, copied into TailleDecimal near the end
			// of ApplyParams.
			Params.AddParam(new Param("OptionsGeneralesSaisies","ParamTailleDecimal", LoadPack.Translate("Nombre de chiffres après la virgule"), ParamType.Integer, 2, ParamLocation.CurrentBase, LoadPack.Translate("Nombre de chiffres après la virgule")));
			// Stored per profile, unlike its neighbours, which are stored per base or per site. It
			// is read back into CodeFournisseur.
			Params.AddParam(new Param("OptionsGeneralesSaisies","ParamCodeFournisseur", LoadPack.Translate("Seulement le code fournisseur"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Seulement le code fournisseur")));
			// Placed under the Client category key even though it sits in this region, and stored
			// per site. Its default TypeMembre.NomPrenom is read back with an (int) cast into
			// TypeMembre.
			Params.AddParam(new Param("Client","ParamsTypeMembre",LoadPack.Translate("Nom et prénom"), ParamType.Enum, TypeMembre.NomPrenom, ParamLocation.CurrentSite, LoadPack.Translate("Ordre de l'affichage de nom et de prénom dans la recherche d'un client")));
			#endregion

			#region Les options sur l'arrondi
			// Rounding uses a category and a subcategory, both created with 0 as the integer
			// argument, which hold a single Arrondi-typed parameter.
			Params.AddCategory(new ParamCategory("OptionsGenerales","Arrondi", 0, LoadPack.Translate("Options sur l'arrondi"),""));
			Params.AddCategory(new ParamCategory("Arrondi","GroupeArrondi", 0, LoadPack.Translate("Type d'arrondi à appliquer en fonction de la valeur de vente"),""));
			
			// The default is a new Arrondi object rather than a scalar. ApplyParams casts the
			// stored value back to Arrondi and assigns it to Comportement.Arrondi.
			Params.AddParam(new Param("GroupeArrondi","ParamsArrondi",LoadPack.Translate("Gestion des arrondis"), ParamType.Arrondi, new Arrondi(), ParamLocation.CurrentBase, LoadPack.Translate("Gestion des arrondis pour les réceptions, commandes et autres...")));
			#endregion

			#region Les options sur les transferts
			// Transfer options come in three groups of the same four settings: per profile, per
			// base and per site. Two switches and the links below decide which group is tied to
			// the current switch values.
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsTransferts",LoadPack.Translate("Gestion des transferts"),""));

			// OptionsTraBase selects one shared set for everyone, and OptionsTraMagasin selects
			// per-store options. Both default to false, and with both false the links below tie
			// the per-profile group to those values.
			Params.AddParam(new Param("OptionsTransferts","OptionsTraBase", LoadPack.Translate("Les options de transferts sont les mêmes pour tout le monde"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Les options de transferts sont les mêmes quelque soit le profil ou le magasin")));
			Params.AddParam(new Param("OptionsTransferts","OptionsTraMagasin", LoadPack.Translate("Les options de transferts sont au magasin"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Les options de transferts sont en fonction du magasin")));
			
			// These links name parameters that are only added further down in this method. Read
			// together, the profile keys are tied to OptionsTraBase false and OptionsTraMagasin
			// false. The base keys are tied to OptionsTraBase true, and the site keys to
			// OptionsTraBase false and OptionsTraMagasin true.
			Params.AddDependency(new ParamDependency("ChgPrix", "OptionsTraBase", false));
			Params.AddDependency(new ParamDependency("UsePAMP", "OptionsTraBase", false));
			Params.AddDependency(new ParamDependency("UseCatalogue", "OptionsTraBase", false));
			Params.AddDependency(new ParamDependency("ForceNegTra", "OptionsTraBase", false));
			
			// The base group is tied to OptionsTraBase true, the opposite value of the profile
			// links just above.
			Params.AddDependency(new ParamDependency("ChgPrixBase", "OptionsTraBase", true));
			Params.AddDependency(new ParamDependency("UsePAMPBase", "OptionsTraBase", true));
			Params.AddDependency(new ParamDependency("UseCatalogueBase", "OptionsTraBase", true));
			Params.AddDependency(new ParamDependency("ForceNegTraBase", "OptionsTraBase", true));
			
			// The site group is tied to OptionsTraBase false here and to OptionsTraMagasin true
			// further down.
			Params.AddDependency(new ParamDependency("ChgPrixMagasin", "OptionsTraBase", false));
			Params.AddDependency(new ParamDependency("UsePAMPMagasin", "OptionsTraBase", false));
			Params.AddDependency(new ParamDependency("UseCatalogueMagasin", "OptionsTraBase", false));
			Params.AddDependency(new ParamDependency("ForceNegTraMagasin", "OptionsTraBase", false));
			
			// Chains the two switches: OptionsTraMagasin itself is linked to OptionsTraBase being
			// false.
			Params.AddDependency(new ParamDependency("OptionsTraMagasin", "OptionsTraBase", false));
			
			// The profile group is also tied to OptionsTraMagasin false, so it carries one link to
			// each switch.
			Params.AddDependency(new ParamDependency("ChgPrix", "OptionsTraMagasin", false));
			Params.AddDependency(new ParamDependency("UsePAMP", "OptionsTraMagasin", false));
			Params.AddDependency(new ParamDependency("UseCatalogue", "OptionsTraMagasin", false));
			Params.AddDependency(new ParamDependency("ForceNegTra", "OptionsTraMagasin", false));
			
			// The site group is tied to OptionsTraMagasin true, completing the three-way split.
			Params.AddDependency(new ParamDependency("ChgPrixMagasin", "OptionsTraMagasin", true));
			Params.AddDependency(new ParamDependency("UsePAMPMagasin", "OptionsTraMagasin", true));
			Params.AddDependency(new ParamDependency("UseCatalogueMagasin", "OptionsTraMagasin", true));
			Params.AddDependency(new ParamDependency("ForceNegTraMagasin", "OptionsTraMagasin", true));
			
			#region Options sur les transferts vers un profil
			// Per-profile transfer options, stored with ParamLocation.CurrentProfil. Price change,
			// PAMP and negative transfers default to true, and catalogue price defaults to false.
			Params.AddCategory(new ParamCategory("OptionsTransferts","OptionsTransfertsProfil",LoadPack.Translate("Gestion des transferts sur le profil"),""));
			Params.AddParam(new Param("OptionsTransfertsProfil","ChgPrix", LoadPack.Translate("Transferts avec changement de prix"), ParamType.Bool, true, ParamLocation.CurrentProfil, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent en appliquant le changement de prix.")));
			Params.AddParam(new Param("OptionsTransfertsProfil","UsePAMP", LoadPack.Translate("Transferts sur le PAMP"), ParamType.Bool, true, ParamLocation.CurrentProfil, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent sur le PAMP.")));
			Params.AddParam(new Param("OptionsTransfertsProfil","UseCatalogue", LoadPack.Translate("Transferts sur le prix catalogue"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent sur le prix catalogue(PCF) entre le dépôt et ses magasins")));
			// Price change and PAMP are linked to UseCatalogue being false. The same pair of links
			// is repeated for the base group and for the site group.
			Params.AddDependency(new ParamDependency("ChgPrix", "UseCatalogue", false));
			Params.AddDependency(new ParamDependency("UsePAMP", "UseCatalogue", false));
			Params.AddParam(new Param("OptionsTransfertsProfil","ForceNegTra", LoadPack.Translate("Autorise les transferts négatifs"), ParamType.Bool, true, ParamLocation.CurrentProfil, LoadPack.Translate("Quand cette option est cochée, les transferts négatifs sont possibles.")));
			// Attached to OptionsTransferts directly rather than to the profile subcategory, yet
			// still stored per profile with a default of true. It is copied into
			// DTFromReapproOnly.
			Params.AddParam(new Param("OptionsTransferts","DTFromReapproOnly", LoadPack.Translate("Lors du calcul de réapprovisionnement du stock d'alerte, ne prendre en compte que les demandes de transferts créées par le moteur de réapprovisionnement."), ParamType.Bool, true, ParamLocation.CurrentProfil, LoadPack.Translate("Quand cette option est cochée, le moteur de réapprovisionnement ne tient pas compte des demandes de transferts créées manuellement.")));

			#endregion
			#region Options sur les transferts vers sur la base
			// Per-base transfer options, stored with ParamLocation.CurrentBase, with the same
			// defaults as the profile group. They are read back into UseChgPrixBase, UsePAMPBase,
			// UseCatalogueBase and ForceNegTraBase.
			Params.AddCategory(new ParamCategory("OptionsTransferts","OptionsTransfertsBase",LoadPack.Translate("Gestion des transferts sur la base"),""));
			Params.AddParam(new Param("OptionsTransfertsBase","ChgPrixBase", LoadPack.Translate("Transferts avec changement de prix"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent en appliquant le changement de prix.")));
			Params.AddParam(new Param("OptionsTransfertsBase","UsePAMPBase", LoadPack.Translate("Transferts sur le PAMP"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent sur le PAMP.")));
			Params.AddParam(new Param("OptionsTransfertsBase","UseCatalogueBase", LoadPack.Translate("Transferts sur le prix catalogue"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent sur le prix catalogue(PCF) entre le dépôt et ses magasins")));
			// Same pair of links as the profile group, keyed on UseCatalogueBase being false.
			Params.AddDependency(new ParamDependency("ChgPrixBase", "UseCatalogueBase", false));
			Params.AddDependency(new ParamDependency("UsePAMPBase", "UseCatalogueBase", false));
			Params.AddParam(new Param("OptionsTransfertsBase","ForceNegTraBase", LoadPack.Translate("Autorise les transferts négatifs"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadPack.Translate("Quand cette option est cochée, les transferts négatifs sont possibles.")));
			#endregion
			#region Options sur les transferts vers un magasin
			// Per-site transfer options, stored with ParamLocation.CurrentSite, with the same four
			// settings and defaults as the other two groups.
			Params.AddCategory(new ParamCategory("OptionsTransferts","OptionsTransfertsMagasin",LoadPack.Translate("Gestion des transferts sur le magasin"),""));
			Params.AddParam(new Param("OptionsTransfertsMagasin","ChgPrixMagasin", LoadPack.Translate("Transferts avec changement de prix"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent en appliquant le changement de prix.")));
			Params.AddParam(new Param("OptionsTransfertsMagasin","UsePAMPMagasin", LoadPack.Translate("Transferts sur le PAMP"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent sur le PAMP.")));
			Params.AddParam(new Param("OptionsTransfertsMagasin","UseCatalogueMagasin", LoadPack.Translate("Transferts sur le prix catalogue"), ParamType.Bool, false, ParamLocation.CurrentSite, LoadPack.Translate("Quand cette option est cochée, les transferts s'effectuent sur le prix catalogue(PCF) entre le dépôt et ses magasins")));
			// Same pair of links, keyed on UseCatalogueMagasin being false.
			Params.AddDependency(new ParamDependency("ChgPrixMagasin", "UseCatalogueMagasin", false));
			Params.AddDependency(new ParamDependency("UsePAMPMagasin", "UseCatalogueMagasin", false));
			Params.AddParam(new Param("OptionsTransfertsMagasin","ForceNegTraMagasin", LoadPack.Translate("Autorise les transferts négatifs"), ParamType.Bool, true, ParamLocation.CurrentSite, LoadPack.Translate("Quand cette option est cochée, les transferts négatifs sont possibles.")));
			#endregion

			#endregion
			
			#region Les options sur les retours magasins
			// Store-return subcategory under OptionsGenerales, holding one boolean.
			Params.AddCategory(new ParamCategory("OptionsGenerales","OptionsRetours",LoadPack.Translate("Gestion des retours magasin"),""));
			// Defaults to false and is stored per base. It is copied into AllowRetourNegatif,
			// which by its help text covers returns made by barcode.
			Params.AddParam(new Param("OptionsRetours","AllowRetourNegatif", LoadPack.Translate("Autorise le passage du stock en négatif suite à un retour magasins par code barres"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Quand cette option est cochée, le programme autorise les retours magasin par code barres à passer le stock en négatif.")));
			#endregion

			#region Gestion monétaire
			// Second top-level category, with an empty parent and "paramMonnaies" as its last
			// argument instead of "paramSaisie".
			Params.AddCategory(new ParamCategory("","OptionsGenMonnaies", LoadPack.Translate("Gestion monétaire"),"paramMonnaies"));

			// Boolean per base, default false. Its help text says to leave it off when all stores
			// use the same currency.
			Params.AddParam(new Param("OptionsGenMonnaies","ParamsMultiMonnaiesActif",LoadPack.Translate("Gestion multi-monnaies"),ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Si cette option est cochée, le système autorise d’allouer une monnaie différente par magasins.\nVous ne devez pas activer cette option si tous vos magasins utilisent la même monnaie")));

			#endregion

			#region Options sur les Listes
			// Five list-display parameters under the OptionsListes key, each defaulting to an enum
			// member. Four are stored per profile; ParamsPhoneDefaut is stored per site.
			Params.AddParam(new Param("OptionsListes", "TypeModele", LoadPack.Translate("Type d'affichage des modèles"), ParamType.Enum, TypeModele.ModeleLibModele, ParamLocation.CurrentProfil, LoadPack.Translate("Type d'affichage des modèles dans les listes adaptées")));
			Params.AddParam(new Param("OptionsListes", "TypeMagasin", LoadPack.Translate("Type d'affichage des magasins"), ParamType.Enum, TypeMagasin.CodeMag, ParamLocation.CurrentProfil, LoadPack.Translate("Type d'affichage des magasins dans les listes")));
			Params.AddParam(new Param("OptionsListes", "TypeVendeur", LoadPack.Translate("Type d'affichage des vendeurs"), ParamType.Enum, TypeVendeur.Code, ParamLocation.CurrentProfil, LoadPack.Translate("Type d'affichage des vendeurs dans les listes")));
			Params.AddParam(new Param("OptionsListes", "ParamsPhoneDefaut",LoadPack.Translate("Type d'affichage des numéros de téléphone"), ParamType.Enum, TypePhone.Francais, ParamLocation.CurrentSite, LoadPack.Translate("Définit le type d'affichage des numéros de téléphone et fax")));
			// ApplyParams reads all five with (int) casts. ParamsPhoneDefaut feeds TypePhone and
			// TypeJdS feeds AffJourSemaine, while the other three keys match their field names.
			Params.AddParam(new Param("OptionsListes","TypeJdS",LoadPack.Translate("Format d'affichage des jours de la semaine"), ParamType.Enum, TypeJourSemaine.Court, ParamLocation.CurrentProfil, LoadPack.Translate("Format d'affichage des jours de la semaine")));
			
			#endregion
	
			#region Gestion des mises à jour
			// The update category hangs under the OptionsVente key with 0 as the integer argument.
			// ParamsRbRemise and ParamsRbRemiseDate are added to it later, in the voucher region.
			Params.AddCategory(new ParamCategory("OptionsVente", "OptionsMAJ", 0, LoadPack.Translate("Gestion des mises à jour"),""));
			// Real-time sales update, default true, stored per site.
			Params.AddParam(new Param("OptionsMAJ", "ParamsMajVenteAuto", LoadPack.Translate("Vente en temps réel"), ParamType.Bool, true, ParamLocation.CurrentSite,LoadPack.Translate("Détermine si les ventes seront mises à jour en temps réel")));
			// Negative stock during updates, default false, stored per base.
			Params.AddParam(new Param("OptionsMAJ", "ParamsMajNegatif", LoadPack.Translate("Stock négatif autorisé"), ParamType.Bool, false, ParamLocation.CurrentBase, LoadPack.Translate("Détermine si les stocks négatifs sont autorisés lors des mises à jour")));
			// Enum default TypeAMajClient.Full. Unlike the other enum parameters, ApplyParams
			// casts this one straight to PreParamsComportement.TypeAMajClient rather than to int.
			Params.AddParam(new Param("OptionsMAJ", "ParamsMajClient", LoadPack.Translate("Type de mise à jour client"), ParamType.Enum, PreParamsComportement.TypeAMajClient.Full, ParamLocation.CurrentSite, LoadPack.Translate("Définit le type de mise à jour client")));
			
			#endregion
			
			#region Gestion des bons cadeaux
			// Voucher management sits under the Magasins key and holds five subcategories: gift
			// cheques, deposits, advances, gift vouchers and credit notes. Each one has a validity
			// in days defaulting to 30, an Enum print support defaulting to
			// OptionsBon.TSupport.Chéque, start and end ticket memos and a title, all stored per
			// site.
			Params.AddCategory(new ParamCategory("Magasins","GestionBon",LoadPack.Translate("Gestion des bons"),""));
			Params.AddCategory(new ParamCategory("GestionBon","ParamsChequecadeau", 0,LoadPack.Translate("Gestion des chèques cadeaux"),""));
			// Keys are formed from the subcategory key plus a suffix; for example, ParamsArrhes
			// plus Jour gives ParamsArrhesJour. The suffixes Textdebut and TextFin differ in
			// casing (lowercase d, uppercase F), so lookups must use that exact form.
			Params.AddParam(new Param("ParamsChequecadeau","ParamsChequecadeauJour", LoadPack.Translate("Nombre de jours de validité"), ParamType.Integer, 30, ParamLocation.CurrentSite, LoadPack.Translate("Nombre de jours de validité")));
			Params.AddParam(new Param("ParamsChequecadeau","ParamsChequecadeauSupport", LoadPack.Translate("Support d'impression"), ParamType.Enum, OptionsBon.TSupport.Chéque, ParamLocation.CurrentSite, LoadPack.Translate("Support d'impression du bon")));
			Params.AddParam(new Param("ParamsChequecadeau","ParamsChequecadeauTextdebut", LoadPack.Translate("Message du début du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant au début du ticket")));
			Params.AddParam(new Param("ParamsChequecadeau","ParamsChequecadeauTextFin", LoadPack.Translate("Message de la fin du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant à la fin du ticket")));
			Params.AddParam(new Param("ParamsChequecadeau","ParamsChequecadeauTitre", LoadPack.Translate("Titre du bon"), ParamType.Text, "", ParamLocation.CurrentSite, LoadPack.Translate("Nom du bon")));

			// Deposit subcategory, with the same five parameters as the gift-cheque group.
			Params.AddCategory(new ParamCategory("GestionBon","ParamsArrhes", 0,LoadPack.Translate("Gestion des arrhes"),""));
			Params.AddParam(new Param("ParamsArrhes","ParamsArrhesJour", LoadPack.Translate("Nombre de jours de validité"), ParamType.Integer, 30, ParamLocation.CurrentSite, LoadPack.Translate("Nombre de jours de validité")));
			Params.AddParam(new Param("ParamsArrhes","ParamsArrhesSupport", LoadPack.Translate("Support d'impression"), ParamType.Enum, OptionsBon.TSupport.Chéque, ParamLocation.CurrentSite, LoadPack.Translate("Support d'impression du bon")));
			Params.AddParam(new Param("ParamsArrhes","ParamsArrhesTextdebut", LoadPack.Translate("Message du début du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant au début du ticket")));
			Params.AddParam(new Param("ParamsArrhes","ParamsArrhesTextFin", LoadPack.Translate("Message de la fin du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant à la fin du ticket")));
			Params.AddParam(new Param("ParamsArrhes","ParamsArrhesTitre", LoadPack.Translate("Titre du bon"), ParamType.Text, "", ParamLocation.CurrentSite, LoadPack.Translate("Nom du bon")));

			// Advance-payment subcategory, with the same five parameters.
			Params.AddCategory(new ParamCategory("GestionBon","ParamsAcomptes", 0,LoadPack.Translate("Gestion des acomptes"),""));
			Params.AddParam(new Param("ParamsAcomptes","ParamsAcomptesJour", LoadPack.Translate("Nombre de jours de validité"), ParamType.Integer, 30, ParamLocation.CurrentSite, LoadPack.Translate("Nombre de jours de validité")));
			Params.AddParam(new Param("ParamsAcomptes","ParamsAcomptesSupport", LoadPack.Translate("Support d'impression"), ParamType.Enum, OptionsBon.TSupport.Chéque, ParamLocation.CurrentSite, LoadPack.Translate("Support d'impression du bon")));
			Params.AddParam(new Param("ParamsAcomptes","ParamsAcomptesTextdebut", LoadPack.Translate("Message du début du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant au début du ticket")));
			Params.AddParam(new Param("ParamsAcomptes","ParamsAcomptesTextFin", LoadPack.Translate("Message de la fin du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant à la fin du ticket")));
			Params.AddParam(new Param("ParamsAcomptes","ParamsAcomptesTitre", LoadPack.Translate("Titre du bon"), ParamType.Text, "", ParamLocation.CurrentSite, LoadPack.Translate("Nom du bon")));

			// Gift-voucher subcategory, with the same five parameters.
			Params.AddCategory(new ParamCategory("GestionBon","ParamsBonscadeaux", 0,LoadPack.Translate("Gestion des bons cadeaux"),""));
			Params.AddParam(new Param("ParamsBonscadeaux","ParamsBonscadeauxJour", LoadPack.Translate("Nombre de jours de validité"), ParamType.Integer, 30, ParamLocation.CurrentSite, LoadPack.Translate("Nombre de jours de validité")));
			Params.AddParam(new Param("ParamsBonscadeaux","ParamsBonscadeauxSupport", LoadPack.Translate("Support d'impression"), ParamType.Enum, OptionsBon.TSupport.Chéque, ParamLocation.CurrentSite, LoadPack.Translate("Support d'impression du bon")));
			Params.AddParam(new Param("ParamsBonscadeaux","ParamsBonscadeauxTextdebut", LoadPack.Translate("Message du début du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant au début du ticket")));
			Params.AddParam(new Param("ParamsBonscadeaux","ParamsBonscadeauxTextFin", LoadPack.Translate("Message de la fin du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant à la fin du ticket")));
			Params.AddParam(new Param("ParamsBonscadeaux","ParamsBonscadeauxTitre", LoadPack.Translate("Titre du bon"), ParamType.Text, "", ParamLocation.CurrentSite, LoadPack.Translate("Nom du bon")));

			// Credit-note subcategory, the fifth and last one built on this layout.
			Params.AddCategory(new ParamCategory("GestionBon","ParamsAvoirs", 0,LoadPack.Translate("Gestion des avoirs"),""));
			Params.AddParam(new Param("ParamsAvoirs","ParamsAvoirsJour", LoadPack.Translate("Nombre de jours de validité"), ParamType.Integer, 30, ParamLocation.CurrentSite, LoadPack.Translate("Nombre de jours de validité")));
			Params.AddParam(new Param("ParamsAvoirs","ParamsAvoirsSupport", LoadPack.Translate("Support d'impression"), ParamType.Enum, OptionsBon.TSupport.Chéque, ParamLocation.CurrentSite, LoadPack.Translate("Support d'impression du bon")));
			Params.AddParam(new Param("ParamsAvoirs","ParamsAvoirsTextdebut", LoadPack.Translate("Message du début du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant au début du ticket")));
			Params.AddParam(new Param("ParamsAvoirs","ParamsAvoirsTextFin", LoadPack.Translate("Message de la fin du ticket"), ParamType.Memo, "", ParamLocation.CurrentSite, LoadPack.Translate("Texte figurant à la fin du ticket")));
			Params.AddParam(new Param("ParamsAvoirs","ParamsAvoirsTitre", LoadPack.Translate("Titre du bon"), ParamType.Text, "", ParamLocation.CurrentSite, LoadPack.Translate("Nom du bon")));

			// Added to OptionsMAJ rather than to a voucher subcategory. Its label advises enabling
			// it at the start of a day and filling in the activation date, which is
			// ParamsRbRemiseDate just below.
			Params.AddParam(new Param("OptionsMAJ","ParamsRbRemise",LoadPack.Translate("Considérer les retours des bons cadeaux comme des remises.\nIl est préférable d'activé cette option en début de journée.\nRenségner bien la date du début d'activité"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Considérer les retours des bons cadeaux comme des remises")));
			// Date parameter with a fixed DateTime default, stored per base. ApplyParams reads it
			// with a (DateTime) cast into DateDActivation.
			Params.AddParam(new Param("OptionsMAJ","ParamsRbRemiseDate",LoadPack.Translate("Date d'activation de retours de bons en cadeaux"),ParamType.Date,new DateTime(2000,1,1), ParamLocation.CurrentBase, LoadPack.Translate("Date d'activation de retours de bons en cadeaux.\nIl est préférable d'activé cette option en début de journée.")));

			#endregion
			
			// Attached directly to OptionsGenerales after every other section. It is a boolean per
			// base, default false, copied into PlanAchatTempReel in the final step of ApplyParams.
			Params.AddParam(new Param("OptionsGenerales","ParamsPlanAchatTempReel",LoadPack.Translate("Calcul des valeurs du plan d'achat en temps réel"),ParamType.Bool,false,ParamLocation.CurrentBase, LoadPack.Translate("Calcul des valeurs du plan d'achat en temps réel")));
			
		}
		
			/// <summary>
			/// Each value is looked up with the same string key used in SetParamsList and then cast
			/// directly, so the two methods must share keys and the casts must match the declared
			/// types. Enum parameters are read as int, except ParamsMajClient, which is cast to its
			/// enum. The coded purchase word and the gencod script settings get extra handling
			/// after they are read.
			/// </summary>
			public override void ApplyParams(ParamsValues Options)
		{

			// Runs before the assignments below, so if the base class sets any of these same
			// fields, the values assigned here are the ones that remain.
			base.ApplyParams(Options);
			
			// Display settings taken from the OptionsListes parameters and from ParamsTypeMembre,
			// each read as an int.
			Options.Comportement.TypeMagasin = (int) Options["TypeMagasin"];
			Options.Comportement.TypeVendeur = (int) Options["TypeVendeur"];
			Options.Comportement.TypePhone = (int) Options["ParamsPhoneDefaut"];
			Options.Comportement.TypeMembre = (int) Options["ParamsTypeMembre"];
			Options.Comportement.TypeModele = (int) Options["TypeModele"];
			Options.Comportement.AffJourSemaine = (int) Options["TypeJdS"];
			
			
			// Classification usage switches go into UCategorie1 to UCategorie4 as ints, and titles
			// into Categorie1 to Categorie4 as strings, matching the Cat1 to Cat4 keys.
			Options.Comportement.UCategorie1 = (int) Options["ParamsClassUseCat1"];
			Options.Comportement.UCategorie2 = (int) Options["ParamsClassUseCat2"];
			Options.Comportement.UCategorie3 = (int) Options["ParamsClassUseCat3"];
			Options.Comportement.UCategorie4 = (int) Options["ParamsClassUseCat4"];
			Options.Comportement.Categorie1 = (string) Options["ParamsClassNameCat1"];
			Options.Comportement.Categorie2 = (string) Options["ParamsClassNameCat2"];
			Options.Comportement.Categorie3 = (string) Options["ParamsClassNameCat3"];
			Options.Comportement.Categorie4 = (string) Options["ParamsClassNameCat4"];
			
			// Declination levels follow the same scheme: usage switches go into UNiveau1 to
			// UNiveau4 as ints, and titles into Niveau1 to Niveau4 as strings.
			Options.Comportement.UNiveau1 = (int) Options["ParamsClassUseNiv1"];
			Options.Comportement.UNiveau2 = (int) Options["ParamsClassUseNiv2"];
			Options.Comportement.UNiveau3 = (int) Options["ParamsClassUseNiv3"];
			Options.Comportement.UNiveau4 = (int) Options["ParamsClassUseNiv4"];
			Options.Comportement.Niveau1 = (string) Options["ParamsClassNameNiv1"];
			Options.Comportement.Niveau2 = (string) Options["ParamsClassNameNiv2"];
			Options.Comportement.Niveau3 = (string) Options["ParamsClassNameNiv3"];
			Options.Comportement.Niveau4 = (string) Options["ParamsClassNameNiv4"];
			
			// Default references are read as strings, matching the text defaults declared for
			// them. MultFourDefaut is read as decimal, TarificationDefautUse as int and
			// MarqFournAssocies as bool.
			Options.Comportement.PaysDefaut = (string) Options["PaysDefaut"];
			Options.Comportement.MonnaieDefaut = (string) Options["MonnaieDefaut"];
			Options.Comportement.CollectionDefaut = (string) Options["CollectionDefaut"];
			Options.Comportement.MultFourDefaut = (decimal) Options["MultFourDefaut"];
			Options.Comportement.SocieteDefaut = (string) Options["SocieteDefaut"];
			Options.Comportement.DepotDefaut = (string) Options["DepotDefaut"];
			Options.Comportement.UTarification = (int) Options["TarificationDefautUse"];
			Options.Comportement.CreaFourMarqAssocie = (bool) Options["MarqFournAssocies"];
			Options.Comportement.EvtClient1 = (string) Options["EvenementClient1"];
			Options.Comportement.EvtClient2 = (string) Options["EvenementClient2"];

			// The profile and base transfer groups are copied into separate fields regardless of
			// the two switches. Nothing in this method selects one group over another.
			Options.Comportement.UseChgPrixProfil = (bool) Options["ChgPrix"];
			Options.Comportement.UsePAMPProfil = (bool) Options["UsePAMP"];
			Options.Comportement.UseCatalogueProfil = (bool) Options["UseCatalogue"];
			Options.Comportement.ForceNegTraProfil = (bool) Options["ForceNegTra"];
			Options.Comportement.DTFromReapproOnly = (bool) Options["DTFromReapproOnly"];
			
			Options.Comportement.UseChgPrixBase = (bool) Options["ChgPrixBase"];
			Options.Comportement.UsePAMPBase = (bool) Options["UsePAMPBase"];
			Options.Comportement.UseCatalogueBase = (bool) Options["UseCatalogueBase"];
			Options.Comportement.ForceNegTraBase = (bool) Options["ForceNegTraBase"];
			
			// The two switches are copied as plain booleans next to the groups they govern.
			Options.Comportement.OptionsTraBase = (bool) Options["OptionsTraBase"];
			Options.Comportement.OptionsTraMagasin = (bool) Options["OptionsTraMagasin"];

			// Cast back to Arrondi, the type of the default declared for ParamsArrondi.
			Options.Comportement.Arrondi = (Arrondi) Options["ParamsArrondi"];
			// RFSUse feeds USous_Famille, and LibCritereUse and LibModeleUse feed ULibCritere and
			// ULibModeles, all as ints.
			Options.Comportement.USous_Famille = (int) Options["RFSUse"];
			Options.Comportement.ULibCritere = (int) Options["LibCritereUse"];
			Options.Comportement.ULibModeles = (int) Options["LibModeleUse"];
			Options.Comportement.CodeFournisseur = (bool) Options["ParamCodeFournisseur"];
			
			// Return rule read as a boolean from the OptionsRetours parameter.
			Options.Comportement.AllowRetourNegatif = (bool) Options["AllowRetourNegatif"];

			// Read through GetString rather than through the indexer with a cast, then checked on
			// the next lines before it is kept.
			Options.Comportement.MotAchatCode = Options.GetString("MotPACode");
			
			// Accepts any length from 1 to 10 characters; an empty value, or one longer than 10,
			// is replaced. Example: "ABCDEFGHIJ" (10 characters) and "ABCDE" (5) are both kept,
			// while "ABCDEFGHIJK" (11) becomes ten question marks.
			if (Options.Comportement.MotAchatCode.Length<1 || Options.Comportement.MotAchatCode.Length>10)
			{
				// The fallback is ten characters long, like the default "ABCDEFGHIJ", which the
				// help text describes as one substitution character for each digit from 0 to 9.
				Options.Comportement.MotAchatCode = "??????????";
			}

			// options par défaut sur les étiqettes
			Options.Comportement.ForceEtiquette = (bool)Options["ParamForceEtiquette"];
			// Force flags, defaults and visibility flags for labels, tax and size grid. The three
			// defaults are read as strings to match their text defaults.
			Options.Comportement.ForceTaxe = (bool)Options["ParamForceTaxe"];
			Options.Comportement.ForceGrilleTaille = (bool)Options["ParamForceGrilleTaille"];
			Options.Comportement.EtiquetteDefault = (string)Options["ParamEtiquetteDefault"];
			Options.Comportement.TaxeDefault = (string)Options["ParamTaxeDefault"];
			Options.Comportement.GrilleTailleDefault = (string)Options["ParamGrilleTailleDefault"];
			// The visibility flags are read as booleans, each with a default of true.
			Options.Comportement.VisibleEtiquette = (bool)Options["ParamVisibleEtiquette"];
			Options.Comportement.VisibleTaxe = (bool)Options["ParamVisibleTaxe"];
			Options.Comportement.VisibleGrille = (bool)Options["ParamVisibleGrilleTaille"];

			// options sur les gencod
			Options.Comportement.GenerationGencod = (bool)Options["ParamGenerationGencod"];
			// Article and price generation flags, the catalogue-price flag and the mask are copied
			// as declared: three booleans and the mask as the raw string.
			Options.Comportement.GenerationAllArticle = (bool)Options["ParamGenerationAllArticle"];
			Options.Comportement.GenerationAllPrix = (bool)Options["ParamGenerationAllPrix"];
			Options.Comportement.CreationPrixCatalogue = (bool)Options["ParamCreationPrixCatalogue"];
			Options.Comportement.MaskGencod = (string)Options["ParamMaskGencod"];

			//options sur le gencod par le script
			Options.Comportement.GenerationScriptGencod = (bool) Options["ParamGenerationScriptGencod"];

			//recherche client avancée
			Options.Comportement.RechercheClientAvancer = (bool) Options["ParamRechercheClientAvancer"];
			
			// Script settings are parsed only while script generation is on. When it is off,
			// GenerationScriptGencodParams is not assigned here and keeps whatever value it
			// already held.
			if (Options.Comportement.GenerationScriptGencod)
			{
				//param deserialise
				ScriptGencodParams sgp = SerializableXml<ScriptGencodParams>.LoadFromXML(
					"<?xml version=\"1.0\" encoding=\"utf-16\" ?>\n" +
					"<ScriptGencodParams xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n" +
					"<ScriptGencods>" + (string)Options["ParamGenerationScriptGencodParams"] + "</ScriptGencods>" +
					"</ScriptGencodParams>"
					);

				// The memo text is spliced raw between ScriptGencods tags inside a
				// ScriptGencodParams root carrying the xsi and xsd namespace declarations, so it
				// must be a well-formed fragment of child elements. An empty memo gives
				// "<ScriptGencods></ScriptGencods>". A null result from LoadFromXML is the case
				// treated as a read failure.
				if (sgp != null)
					Options.Comportement.GenerationScriptGencodParams = sgp;
				else
				{
					// Falls back to a newly constructed ScriptGencodParams, so the field is not
					// left null by this branch. The failure is recorded as a translated warning in
					// the log rather than thrown.
					Options.Comportement.GenerationScriptGencodParams = new ScriptGencodParams();
					// The warning text is translated through LoadPack like the labels declared in
					// SetParamsList.
					logger.RensarenLogs.logs.AddWarning(LoadPack.Translate("Problème de lecture sur GenerationScriptGencodParams"));
				}
			}

			// options sur le nombres de chiffres après la virgule
			Options.Comportement.TailleDecimal = (int)Options["ParamTailleDecimal"];
			
			// options sur le retour de bon en remise
			Options.Comportement.RbRemise = (bool)Options["ParamsRbRemise"];
			// Read alongside RbRemise; both values come from the OptionsMAJ category.
			Options.Comportement.DateDActivation = (DateTime)Options["ParamsRbRemiseDate"];
			
			// Cast straight to the enum type, unlike the other Enum parameters in this method,
			// which are read as int.
			Options.Comportement.AMajClient = (PreParamsComportement.TypeAMajClient) Options["ParamsMajClient"];
			// Final assignment, taken from the last parameter declared in SetParamsList.
			Options.Comportement.PlanAchatTempReel = (bool)Options["ParamsPlanAchatTempReel"];
		}
		#endregion
	}
}
