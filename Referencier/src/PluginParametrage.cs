/*
 * Registers the Referencier module with the plugin host: a name, a priority of 10000 and the menu
 * entries that open the mapping, parameter, import and EDI forms. Menu paths are translated
 * segments joined by '|', with '&' marking each entry's access key. SetParamsList and ApplyParams
 * only defer to the base plugin. The four category entries take their titles from the current
 * user's category labels and are wired to rebuild those titles when the host asks.
 */
using PlugIns;
using ObnoTor;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using JaldaNex;

namespace Referencier
{
	/// <summary>
	/// Plugins pour les tableaux de référencier
	/// </summary>
	public class PluginParametrage : Plugin
	{
		//##############################
		//## Méthodes des plugins	  ###
		//##############################
		#region Méthodes des plugins
		/// <summary>
		/// Fonction de paramétrage des Params-clé.
		/// </summary>
		public override void SetParamsList(ParamsSet Params)
		{
			base.SetParamsList (Params);
		}

		/// <summary>
		/// Applique les paramètres par des méthodes personnalisées.
		/// Les paramètres non clés seront automatiquement récupérés en fonction du nom de leur clé.
		/// </summary>
		/// <param name="Options">Les options du Plugin</param>
		public override void ApplyParams(ParamsValues Options)
		{
			base.ApplyParams (Options);
		}

		protected override int GetPriority()
		{
			return 10000;
		}

		protected override string GetName()
		{
			return "Referencier";
		}

		#region Liste des exécutables
		protected override PluginEntry[] GetEntries()
		{
            // Base and Sous_Menu each end with '|', so appending a title yields a full path: base
            // menu, sub-menu, entry.
            string Base = LoadResources.LoadPack.Translate("&Base de travail") + "|" + LoadResources.LoadPack.Translate("&Référencier et importation") + "|";
            string Sous_Menu = LoadResources.LoadPack.Translate("&Gestion des mappages de référence et importation") + "|";

			// Nine entries sit under the mapping sub-menu and three directly under Base. All pass
			// CSTRights.RightReferencierMappageEcritue1, and all but the last two also pass
			// Ecritue2 and Ecritue3. The four category titles put '&' on a different letter, so
			// each keeps its own access key even though their text starts the same.
			PluginEntry[] Pe = new PluginEntry[] {
				new VFormPluginEntry("", Base + Sous_Menu 
                    + LoadResources.LoadPack.StringFormat("&Mappage {0}", Parametre.CurrentUser.Params.Comportement.Categorie1), "",
					typeof(TableRef.RefCategorie1), CSTRights.RightReferencierMappageEcritue1,
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu 
                    + LoadResources.LoadPack.StringFormat("M&appage {0}", Parametre.CurrentUser.Params.Comportement.Categorie2), "",
					typeof(TableRef.RefCategorie2), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu
                    + LoadResources.LoadPack.StringFormat("Ma&ppage {0}", Parametre.CurrentUser.Params.Comportement.Categorie3), "",
					typeof(TableRef.RefCategorie3), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu
                    + LoadResources.LoadPack.StringFormat("Mappa&ge {0}", Parametre.CurrentUser.Params.Comportement.Categorie4), "",
					typeof(TableRef.RefCategorie4), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu + LoadResources.LoadPack.Translate("Mappage &collection"), "",
					typeof(TableRef.RefCollection), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu + LoadResources.LoadPack.Translate("Mappage maga&sin"), "",
					typeof(TableRef.RefMagasin), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu + LoadResources.LoadPack.Translate("Mappage ma&rque"), "",
					typeof(TableRef.RefMarque), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + Sous_Menu + LoadResources.LoadPack.Translate("Mappage sous-&famille"), "",
					typeof(TableRef.RefRFS), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

                new VFormPluginEntry("", Base + Sous_Menu + LoadResources.LoadPack.Translate("Mappage sai&son"), "",
					typeof(TableRef.RefSaison), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

				new VFormPluginEntry("", Base + LoadResources.LoadPack.Translate("&Paramétrage des référenciers et importation"), "Referencier",
					typeof(Parametrages.ListeReferencier), CSTRights.RightReferencierMappageEcritue1, 
                    CSTRights.RightReferencierMappageEcritue2, CSTRights.RightReferencierMappageEcritue3),

                new VFormPluginEntry("", Base + LoadResources.LoadPack.Translate("&Importation de référenciers et importation"), "Referencier",
					typeof(Importateur.InterfaceImportation), CSTRights.RightReferencierMappageEcritue1),

				new VFormPluginEntry("", Base + LoadResources.LoadPack.Translate("&Analyseur EDI"), "Referencier",
					typeof(EDI.ParametrageEDI), CSTRights.RightReferencierMappageEcritue1)
			};

			// Indexes 0 to 3 must stay the four category entries in this order; moving an entry in
			// the array would attach a title handler to the wrong form.
			Pe[0].ReloadTitle += new PluginEntryAskNameDelegate(ReloadTitleCat1);
			Pe[1].ReloadTitle += new PluginEntryAskNameDelegate(ReloadTitleCat2);
			Pe[2].ReloadTitle += new PluginEntryAskNameDelegate(ReloadTitleCat3);
			Pe[3].ReloadTitle += new PluginEntryAskNameDelegate(ReloadTitleCat4);

			return Pe;
		}

		/// <summary>
		/// Rebuilds the title from the current Categorie1 label with the same format string as the
		/// initial entry, so a renamed category shows up and the access key stays on the same
		/// letter.
		/// </summary>
		void ReloadTitleCat1(PluginEntry Source, out string Title)
		{
            Title = LoadResources.LoadPack.StringFormat("&Mappage {0}", Parametre.CurrentUser.Params.Comportement.Categorie1);
		}

		/// <summary>
		/// Same rebuild for Categorie2; the format must match the second entry.
		/// </summary>
		void ReloadTitleCat2(PluginEntry Source, out string Title)
		{
            Title = LoadResources.LoadPack.StringFormat("M&appage {0}", Parametre.CurrentUser.Params.Comportement.Categorie2);
		}

		/// <summary>
		/// Same rebuild for Categorie3; the format must match the third entry.
		/// </summary>
		void ReloadTitleCat3(PluginEntry Source, out string Title)
		{
            Title = LoadResources.LoadPack.StringFormat("Ma&ppage {0}", Parametre.CurrentUser.Params.Comportement.Categorie3);
		}

		/// <summary>
		/// Same rebuild for Categorie4; the format must match the fourth entry.
		/// </summary>
		void ReloadTitleCat4(PluginEntry Source, out string Title)
		{
            Title = LoadResources.LoadPack.StringFormat("Mappa&ge {0}", Parametre.CurrentUser.Params.Comportement.Categorie4);
		}
		#endregion

		#endregion
	}
}
