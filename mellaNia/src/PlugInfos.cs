/*
 * Describes the plugin to its host. It gives the plugin name and the licence option it needs,
 * registers an import options category with three per-profile parameters, and declares four
 * scheduled tasks grouped under "Import - Export". The class is split into two partial parts: one
 * for the parameters and one for identity and entries.
 */
using GestionBase;
using JaldaNex;
using PlugIns;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using LoadResources;
using TemplateObjet.ParamsControl;

namespace mellaNia
{
    public partial class PlugInfos : Plugin
    {
        /// <summary>
        /// Calls the base first so its own parameters stay registered. It then adds an
        /// OptionImportation category under OptionsGenerales and three parameters stored per
        /// current profile. These parameters cover a size grid, labels and a season for sub-family
        /// imports, with default value "".
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);

            Params.AddCategory(new ParamCategory("OptionsGenerales", "OptionImportation", LoadPack.Translate("Options Importation"), ""));
            Params.AddParam(new Param("OptionImportation", "ParamsGTSousFamille", 5020,
                LoadPack.Translate("Grille de taille pour l'importation des sous-familles"),
                TemplateObjet.ParamsControl.ParamType.GrilleTaille,
                "",
                ParamLocation.CurrentProfil,
                LoadPack.Translate("Grille de taille pour l'importation des sous-familles")));
            Params.AddParam(new Param("OptionImportation", "ParamsEtipSousFamille", 5030,
                LoadPack.Translate("Etiquettes pour l'importation des sous-familles"),
                TemplateObjet.ParamsControl.ParamType.Etiquette,
                "",
                ParamLocation.CurrentProfil,
                LoadPack.Translate("Etiquettes pour l'importation des sous-familles")));
            Params.AddParam(new Param("OptionImportation", "ParamsSaisonSousFamille", 5040,
                LoadPack.Translate("Saison pour l'importation des sous-familles"),
                TemplateObjet.ParamsControl.ParamType.Saison,
                "",
                ParamLocation.CurrentProfil,
                LoadPack.Translate("Saison pour l'importation des sous-familles")));
        }
    }
    public partial class PlugInfos
    {
        /// <summary>
        /// Fixed plugin name returned to the host.
        /// </summary>
        protected override string GetName() { return "ralrifen-Referencier"; }
        /// <summary>
        /// The plugin requires the PluginDataImport licence option.
        /// </summary>
        protected override JaldaNexOptions[] GetLicenceNeed() { return new[] { JaldaNexOptions.PluginDataImport }; }
        /// <summary>
        /// Each entry gives a translated label, the task class, an argument type given as a name
        /// string, the "Import - Export" group, and required rights. All four entries require both
        /// Photo_Write and Photo_Read.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            return new PluginEntry[]
                       {
                           new PluginCronTache(LoadPack.Translate("Importations"), typeof(TacheCron.TacheCronImportation), "Referencier.Utilitaires.ArgsImportations, Referencier", LoadPack.Translate("Import - Export"),
                               new CSTRights[] { CSTRights.Photo_Write, CSTRights.Photo_Read }),
                               
                           new PluginCronTache(LoadPack.Translate("Exportation EDI"), typeof(TacheCron.TacheCronExportEDI), "Referencier.Utilitaires.ArgsExportationEDI, Referencier", LoadPack.Translate("Import - Export"),
                               new CSTRights[] { CSTRights.Photo_Write, CSTRights.Photo_Read }),
                               
                           new PluginCronTache(LoadPack.Translate("Importation de photos"), typeof(TacheCron.TacheCronPhotoParDossier), "Referencier.Utilitaires.ArgsPhotoParDossier, Referencier", LoadPack.Translate("Import - Export"),
                               new CSTRights[] { CSTRights.Photo_Write, CSTRights.Photo_Read }),

                           new PluginCronTache(LoadPack.Translate("Retaillage des photos"), typeof(TacheCron.TacheCronPhotoReTaille), "Referencier.Utilitaires.ArgsPhotoReTaille, Referencier", LoadPack.Translate("Import - Export"),
                               new CSTRights[] { CSTRights.Photo_Write, CSTRights.Photo_Read }),
                       };
        }
    }
}
