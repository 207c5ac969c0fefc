/*
 * Registers the EditionsSpec plug-in with the host by overriding the Plugin hooks: a fixed name,
 * five scheduled report tasks returned as menu entries, and the settings tree the host shows for
 * this plug-in. Each task pairs a translated title with the type that runs it, the name of its
 * configuration control and a translated menu group, and the balance and photo export tasks also
 * pass a rights constant. SetParamsList builds categories and parameters for invoices, stock slips
 * and loyalty card printing, each with a default value and a storage scope. ApplyParams reads
 * nothing itself and only hands the values on to the base class.
 */
using System;
using System.Drawing.Printing;

using PlugIns;
using LoadResources;
using RepCommon;
using Formats = RepCommon.Formats;
using TemplateObjet.ParamsControl;
using JaldaNex;

namespace EditionsSpec.Common
{
	/// <summary>
	/// Décrit les valeurs exportées par l'assembly plugin
	/// </summary>
	public class PlugInfos : Plugin
	{
		/// <summary>
		/// Nom du Plugin
		/// </summary>
		/// <returns></returns>
		protected override string GetName()
		{
			// A constant, untranslated string, so the plug-in name stays the same whatever the
			// interface language, unlike the translated labels used everywhere else here.
			return "EditionsSpec";
		}

		/// <summary>
		/// Obtient les entrées de menu pour le Plugin
		/// </summary>
		/// <returns></returns>
		protected override PluginEntry[] GetEntries()
		{
			//Cron feuille de journée
			PluginCronTache cron = new PluginCronTache(LoadPack.Translate("Brouillard/Feuille de journée"),
				typeof(EditionsSpec.Cron.EditBrouillard),
				"CronDesigner.CronTabConfControls.ArgsBrouillardConf",
				LoadPack.Translate("Editions")
				);

			//Cron bons de mouvements
			PluginCronTache cron2 = new PluginCronTache(LoadPack.Translate("Générer des bons de mouvements de stock"),
				typeof(EditionsSpec.Cron.EditBon),
				"CronDesigner.CronTabConfControls.ArgsBonsConf",
				LoadPack.Translate("Editions")
				);

			//Cron factures transferts cumulés
			PluginCronTache cron3 = new PluginCronTache(LoadPack.Translate("Générer des factures de transferts cumulés"),
				typeof(EditionsSpec.Cron.EditFactureTraCumulee),
				"CronDesigner.CronTabConfControls.ArgsFactureTraConf",
				LoadPack.Translate("Editions")
				);

			//Cron balance clients
			PluginCronTache cron4 = new PluginCronTache(LoadPack.Translate("Générer la balance clients"),
				typeof(EditionsSpec.Cron.EditBalanceClients),
				"CronDesigner.CronTabConfControls.ArgsBalanceClientsConf",
				LoadPack.Translate("Editions"),
				CSTRights.Client_Balance
				);

            //Cron photos modele
            PluginCronTache cron5 = new PluginCronTache(LoadPack.Translate("Exportation des photos des modeles"),
                typeof(EditionsSpec.Cron.ExportPhotosModele),
                "CronDesigner.CronTabConfControls.ArgsExportPhotosModeleConf",
                LoadPack.Translate("Import - Export"),
                CSTRights.DataExport
                );

			//Return all cron
			return new PluginCronTache[] { cron, cron2, cron3, cron4, cron5 };
		}

		//Specific params
		public override void SetParamsList(ParamsSet Params)
		{
			// The base class adds its own parameters first, and the entries below go into the same
			// ParamsSet. Some categories here attach under parents such as "Client" and
			// "OptionsGenerales" that this method never creates.
			base.SetParamsList(Params);

			//Options des factures
			Params.AddCategory(new ParamCategory("Client", "Factures", LoadPack.Translate("Edition des factures"), ""));
			// Nests "Facturateur" under "Factures", which itself sits under "Client". Every Param
			// below names its category with the same string key, so a key changed here must also
			// be changed in each Param that uses it.
			Params.AddCategory(new ParamCategory("Factures", "Facturateur", 1, LoadPack.Translate("Emetteur par défaut des factures"), ""));

			// Every "Facturateur" entry is stored per store (ParamLocation.CurrentSite), so each store
			// can issue invoices under its own issuer. This flag defaults to true, which puts the
			// company name on invoices instead of the store name.
			Params.AddParam(
				new Param("Facturateur", "FacturesC_Emetteur", LoadPack.Translate("Emettre les factures via la société plutôt que par le magasin"),
					ParamType.Bool, true, ParamLocation.CurrentSite,
					LoadPack.Translate("Spécifie que le programme doit émettre les factures avec le nom de la société et non celui du magasin")));
			// The custom issuer fields, from the company name here down to the RCS/Siret number,
			// are all free text. Each one defaults to an empty string and is stored per store,
			// like the flag above.
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_RS", LoadPack.Translate("Emission perso., raison sociale"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec la raison sociale si vous souhaitez émettre vos factures par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_ADR1", LoadPack.Translate("Emission perso., adresse 1"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec l'adresse dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_ADR2", LoadPack.Translate("Emission perso., adresse 2"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec l'adresse dans le cas de facturation par un organisme tiers")));
			// Postal code, city and country are kept as separate text keys rather than as one
			// address block.
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_CP", LoadPack.Translate("Emission perso., code postal"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec le code postal dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_VILLE", LoadPack.Translate("Emission perso., ville"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec la ville dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_PAYS", LoadPack.Translate("Emission perso., pays"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec le pays dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_TEL", LoadPack.Translate("Emission perso., téléphone"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec le numéro de téléphone dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_FAX", LoadPack.Translate("Emission perso., fax"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec le numéro de fax dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_EMAIL", LoadPack.Translate("Emission perso., Email"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec l'email de contact dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_SITE", LoadPack.Translate("Emission perso., Site internet"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec le site internet dans le cas de facturation par un organisme tiers")));
			Params.AddParam(
				new Param("Facturateur", "FacturesC_EmetteurC_RCS", LoadPack.Translate("Emission perso., RCS/Siret"),
					ParamType.Text, "", ParamLocation.CurrentSite,
					LoadPack.Translate("Renseignez ce champ avec le numéro de siret ou rcs dans le cas de facturation par un organisme tiers")));

			// Defaults to true, so when the recipient's title is unknown the invoice addresses
			// them with M./Mme, as the help text states.
			Params.AddParam(
				new Param("Factures", "FacturesC_Mixte", LoadPack.Translate("Titre inconnu mixte"),
					ParamType.Bool, true, ParamLocation.CurrentSite,
					LoadPack.Translate("Utilise M./Mme dans le cas où le titre du destinataire est inconnu")));

			// Defaults to true. Per its help text, the invoice is translated only when the
			// recipient's language is known.
			Params.AddParam(
				new Param("Factures", "FacturesC_Trad", LoadPack.Translate("Facture dans la langue du destinataire"),
					ParamType.Bool, true, ParamLocation.CurrentSite,
					LoadPack.Translate("Le programme traduira la facture dans la langue de son destinataire, si l'information est disponible")));


			// Unlike most invoice flags this one defaults to false. The second-currency equivalent
			// therefore shows only once a store turns it on, and per the help text only if that
			// store has a second currency.
			Params.AddParam(
				new Param("Factures", "FacturesC_EqSM", LoadPack.Translate("Faire figurer l'équivalence 2nde monnaie"),
					ParamType.Bool, false, ParamLocation.CurrentSite,
					LoadPack.Translate("Si le magasin dispose d'une seconde monnaie, sortir une équivalence dans cette monnaie")));
			// Defaults to true, so invoices for private customers come out tax-inclusive with the
			// VAT shown.
			Params.AddParam(
				new Param("Factures", "FacturesC_ttc", LoadPack.Translate("Sortir une facture TTC"),
					ParamType.Bool, true, ParamLocation.CurrentSite,
					LoadPack.Translate("Sortir les factures pour particulier en TTC, y faire figurer la TVA")));
			// An enum parameter whose default is a Formats.TypeModele value, reached through the
			// Formats alias declared among the using directives.
			Params.AddParam(
				new Param("Factures", "FacturesC_Design", LoadPack.Translate("Designation des articles"),
					ParamType.Enum, Formats.TypeModele.ModeleLibModele, ParamLocation.CurrentSite,
					LoadPack.Translate("Format des désignations pour les références articles")));
			// Defaults to false, so the shelving (RFS) column is added to customer invoices only
			// on request.
			Params.AddParam(
				new Param("Factures", "FacturesC_RFS", LoadPack.Translate("Présenter la RFS sur les factures clients"),
					ParamType.Bool, false, ParamLocation.CurrentSite,
					LoadPack.Translate("Ajoute une colonne de rayonnage sur les factures")));

			//Options des bons de transfert
			Params.AddCategory(new ParamCategory("OptionsGenerales", "Bons", LoadPack.Translate("Edition des bons"), ""));
			// Both slip categories hang under "Bons". BonsInfos holds the general display options
			// and BonsTInfos holds those specific to transfer slips.
			Params.AddCategory(new ParamCategory("Bons", "BonsInfos", LoadPack.Translate("Informations présentées"), ""));
			Params.AddCategory(new ParamCategory("Bons", "BonsTInfos", LoadPack.Translate("Informations des bons de transfert"), ""));
			// The BI_* and BTI_* display options use ParamLocation.CurrentProfil, unlike the per-store
			// invoice options. The comment-zone and header entries further down use
			// ParamLocation.CurrentBase.
			Params.AddParam(
				new Param("BonsInfos", "BI_PAUHT", LoadPack.Translate("Afficher le prix d'achat unitaire"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_PVUHT", LoadPack.Translate("Afficher le prix de vente unitaire"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_PAHT", LoadPack.Translate("Présenter le total d'achat"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_PVTTC", LoadPack.Translate("Présenter le total vente théorique"),
					ParamType.Bool, false, ParamLocation.CurrentProfil, ""));
			// Off by default. Per its label, turning it on makes slips use the weighted average
			// purchase price instead of the plain purchase price.
			Params.AddParam(
				new Param("BonsInfos", "BI_PAMP", LoadPack.Translate("Utiliser le prix d'achat moyen pondéré au lieu du prix d'achat"),
					ParamType.Bool, false, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_DateLiv", LoadPack.Translate("Afficher les dates de livraisons"),
					ParamType.Bool, false, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_Mult", LoadPack.Translate("Présenter le coefficient multiplicateur"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_LibMod", LoadPack.Translate("Inclure le libellé modèle dans la présentation"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_LibCrit", LoadPack.Translate("Inclure le libellé critère dans la présentation"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_LibCats", LoadPack.Translate("Inclure les libellés des catégories si existants"),
					ParamType.Bool, false, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_Marque", LoadPack.Translate("Inclure les informations fournisseur"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			Params.AddParam(
				new Param("BonsInfos", "BI_FullRFS", LoadPack.Translate("Utiliser le libellé complet des sous-familles"),
					ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
			// When checked, prices on transfer slips are taken from the receiving store instead of
			// the sending one. It is off by default.
			Params.AddParam(
				new Param("BonsTInfos", "BTI_PrixRec", LoadPack.Translate("Considérer le prix du récepteur au lieu de l'émetteur"),
					ParamType.Bool, false, ParamLocation.CurrentProfil, "Les prix présentés sont ceux du magasin qui réceptionne la marchandise quand cette case est cochée"));
			// Off by default, so transfer slips show tax-inclusive selling prices unless the
			// profile switches them to pre-tax prices.
			Params.AddParam(
				new Param("BonsTInfos", "BTI_MPPV", LoadPack.Translate("Utiliser les PVHT au lieu de PVTTC"),
					ParamType.Bool, false, ParamLocation.CurrentProfil,
					LoadPack.Translate("Lorsque sélectionné, les bons de transfert afficheront leur prix de vente en hors-taxe au lieu de toutes taxes")));
			// Unlike the other BonsTInfos entries, this one is stored per store
			// (ParamLocation.CurrentSite). It defaults to true, so transfer proofs show purchase
			// prices unless a store turns that off.
			Params.AddParam(
				new Param("BonsTInfos", "BTI_PAsurPreuve", LoadPack.Translate("Faire figurer les PA sur les preuves de transfert"),
					ParamType.Bool, true, ParamLocation.CurrentSite,
					LoadPack.Translate("Lorsque sélectionné, les preuves de transfert afficheront les informations relatives aux prix d'achats des marchandises")));

			//Ajout bons de transfert
			Params.AddParam(
				new Param("BonsInfos", "BI_COMMENTS", LoadPack.Translate("Zone de commentaire sur les bons"),
					ParamType.Bool, false, ParamLocation.CurrentBase, ""));
			// Size of the slip comment zone, counted in lines, with a default of 10. It sits next
			// to the BI_COMMENTS switch, which defaults to false.
			Params.AddParam(
				new Param("BonsInfos", "BI_COMMENTS_SIZE", LoadPack.Translate("Zone de commentaire : taille (en lignes)"),
					ParamType.Integer, 10, ParamLocation.CurrentBase, ""));
			// Character size for the slip header information, stored as an integer with a default
			// of 8.
			Params.AddParam(
				new Param("BonsInfos", "BI_ADRESSE_FONTSIZE", LoadPack.Translate("Taille des caractères pour les informations de l'entête"),
					ParamType.Integer, 8, ParamLocation.CurrentBase, ""));

			#region Cartes PEEBLE
			//Cartes Peeble
			Params.AddCategory(new ParamCategory("Client", "Cartes PEEBLE", 1, LoadPack.Translate("Configuration des cartes de fidélité PEEBLE"), ""));

			// The printer switch and the printer name are stored per workstation, because each
			// station may have its own card printer. The layout and font entries after them are
			// stored with ParamLocation.CurrentBase.
			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-use-printer",
				LoadPack.Translate("Sortir les cartes de fidélité sur imprimante Peeble"),
				ParamType.Bool, false, ParamLocation.CurrentMachine,
				""
			));

			// Defaults to an empty string, so no card printer is named until each workstation sets
			// one.
			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-printer",
				LoadPack.Translate("Nom de l'imprimante sur laquelle sortir les cartes"),
				ParamType.Text, "", ParamLocation.CurrentMachine,
				""
			));

			// Defaults to false. Per its label, measurements are then counted in thousandths of an
			// inch rather than in millimetres.
			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-use-mm",
				LoadPack.Translate("Les mesures sont en mm. plutôt qu'en 1/1000 de pouces"),
				ParamType.Bool, false, ParamLocation.CurrentBase,
				""
			));

			// The four show flags (client name, validity date, warning text and card code) all
			// default to true. Each one has a matching font entry and position entry below.
			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-nom-show",
				LoadPack.Translate("Afficher nom client"),
				ParamType.Bool, true, ParamLocation.CurrentBase,
				LoadPack.Translate("Afficher le nom du client sur la carte")
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-valid-show",
				LoadPack.Translate("Afficher date de validité"),
				ParamType.Bool, true, ParamLocation.CurrentBase,
				LoadPack.Translate("Afficher la date de validité sur la carte")
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-avert-show",
				LoadPack.Translate("Afficher texte d'avertissement"),
				ParamType.Bool, true, ParamLocation.CurrentBase,
				LoadPack.Translate("Afficher le texte d'avertissement")
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-codecarte-show",
				LoadPack.Translate("Afficher code carte"),
				ParamType.Bool, true, ParamLocation.CurrentBase,
				LoadPack.Translate("Afficher le code de la carte")
			));

			// Each font entry gets its own new Font as its default value, a generic sans-serif at
			// size 12.
			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-nom-font",
				LoadPack.Translate("Police pour le nom du client"),
				ParamType.Font, new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12), ParamLocation.CurrentBase,
				""
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-valid-font",
				LoadPack.Translate("Police pour la date de validité"),
				ParamType.Font, new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12), ParamLocation.CurrentBase,
				""
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-avert-font",
				LoadPack.Translate("Police pour l'avertissement"),
				ParamType.Font, new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12), ParamLocation.CurrentBase,
				""
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-codecarte-font",
				LoadPack.Translate("Police pour le code carte"),
				ParamType.Font, new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12), ParamLocation.CurrentBase,
				""
			));

			// Positions are stored as free text holding four comma-separated numbers each, rather
			// than as a structured value.
			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-nom-pos",
				LoadPack.Translate("Position du nom du client"),
				ParamType.Text, "21, 500, 3286, 271", ParamLocation.CurrentBase,
				""
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-valid-pos",
				LoadPack.Translate("Position de la date de validité"),
				ParamType.Text, "104, 1583, 3104, 208", ParamLocation.CurrentBase,
				""
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-avert-pos",
				LoadPack.Translate("Position de l'avertissement"),
				ParamType.Text, "21, 333,3286, 260", ParamLocation.CurrentBase,
				""
			));

			Params.AddParam(new Param(
				"Cartes PEEBLE",
				"cf-peeble-codecarte-pos",
				LoadPack.Translate("Position du code de la carte"),
				ParamType.Text, "21, 896, 3286, 583", ParamLocation.CurrentBase,
				""
			));
			#endregion
		}

		/// <summary>
		/// Chargement des paramètres de fonctionnement
		/// </summary>
		/// <param name="Options"></param>
		public override void ApplyParams(ParamsValues Options)
		{
			// Only forwards the loaded values to the base class; none of the settings declared
			// above is read here.
			base.ApplyParams(Options);
		}
	}
}
