/*
 * Declares the iCatalog plugin: its name, priority and the licence option it needs, the menu
 * entries, window tabs and browse extension it adds, and the user parameters it defines. The host
 * reads these through the overridden members. SetParamsList declares the parameters, and
 * ApplyParams later receives their values. ApplyParams copies the default website number into the
 * current user's behaviour settings, where VisioSiteInternetCritere reads it to preselect a site.
 */
using System.Text;
using System.Windows.Forms;
using JaldaNex;
using PlugIns;

using LienSGBDM;
using ObnoTor;
using DesignProgress;
using TemplateObjet;
using RepGestionBase;
using RepGestionSQL;
using RepClient;

using TemplateObjet.ParamsControl;
using Parametre;
using iCatalog.ManageWebsites;
using iCatalog.WindowsAdded;
using iCatalog.UserInterface;
using iCatalog.PluginsBaseSetup;
using FicheStock;
using LoadResources;

namespace iCatalog
{
    public class PluginInfos : Plugin
    {
        #region Informations de base

        protected override string GetName()
        {
            return "iCatalog";
        }
        protected override int GetPriority()
        {
            return 7001;
        }
        protected override JaldaNexOptions[] GetLicenceNeed()
        {
            return new JaldaNexOptions[] { JaldaNexOptions.OptionSiteInternet };
        }
        #endregion


        /// <summary>
        /// Menu paths are built by joining translated levels with a trailing pipe. MenuVente is one
        /// level, and MenuRacine nests Sites Internet under Base de travail. Each entry appends its
        /// own translated label to one of these prefixes.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // --------------------------------------
            //  Gestion
            // --------------------------------------
            string MenuVente = LoadPack.Translate("&Ventes") + "|";
            string MenuRacine = LoadPack.Translate("&Base de travail") + "|" + LoadPack.Translate("&Sites Internet") + "|";

            // Entries come in this order: a separator and three sales forms, then a separator and
            // four website forms under MenuRacine, then addon tabs that inject controls into
            // existing windows named by string, then a browse extension. Most addon tabs require
            // SICatalogue_write. The FSMere tab requires CSTRights.Connected and takes its window
            // key from typeof(FSMere).ToString(), the full type name. FicheStock.ParamModeleModif
            // appears twice with the containers vContainerModele and vContainerInfoComp, so Modele
            // and Critmod land in separate places of the same window.
            return new PluginEntry[]{
				new ObnoTor.PluginMenuSeparator(MenuVente,
					CSTRights.Connected),
                new ObnoTor.VFormPluginEntry("", 
                    MenuVente + LoadPack.Translate("Gestion des commandes internet"),
                    "", 
					typeof(ListeCdeInternet),
					CSTRights.SIListeCommandesClient, CSTRights.SIListeCommandesClient, CSTRights.SIListeCommandesClient), 
                
                new ObnoTor.VFormPluginEntry("", 
                    MenuVente + LoadPack.Translate("Gestion des commentaires internet"),
                    "", 
					typeof(ListeUserRating),
					CSTRights.SIListeCommandesClient, CSTRights.SIListeCommandesClient, CSTRights.SIListeCommandesClient),

                new ObnoTor.VFormPluginEntry("", 
                    MenuVente + LoadPack.Translate("Gestion des c&olis internet"),
                    "", 
					typeof(SendColis),
					CSTRights.SIListeColisClient, CSTRights.SIListeColisClient, CSTRights.SIListeColisClient), 
                
				
                new ObnoTor.PluginMenuSeparator(LoadPack.Translate("&Base de travail") + "|",
					CSTRights.SITemplate_read),


                
				new ObnoTor.VFormPluginEntry("", 
					MenuRacine + LoadPack.Translate("Gestion des &canevas"),
					"", 
					typeof(TemplatesList),
					CSTRights.SITemplate_read),
                

				new ObnoTor.VFormPluginEntry("", 
					MenuRacine + LoadPack.Translate("Gestion des sites &Internet"),
					"", 
					typeof(WebsitesList),
					CSTRights.SITemplate_read), 

                
				new ObnoTor.VFormPluginEntry("", 
					MenuRacine + LoadPack.Translate("Gestion des &transporteurs"),
					"", 
					typeof(TransporteursList),
					CSTRights.SITemplate_read), 

                new ObnoTor.VFormPluginEntry("", 
					MenuRacine + LoadPack.Translate("Publication en masse des &produits"),
					"", 
					typeof(PublishCritmod),
					CSTRights.SICatalogue_write), 

                // Fonctions supplémentaires
                new PluginWindowsAddonTab( "BaseSetup.ParamCategorie1Modif", "vContainer", "-", "", typeof(Categorie1), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamCategorie2Modif", "vContainer", "-", "", typeof(Categorie2), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamCategorie3Modif", "vContainer", "-", "", typeof(Categorie3), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamCategorie4Modif", "vContainer", "-", "", typeof(Categorie4), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamMagasinsModif", "vContainer", "-", "", typeof(Magasin), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamMarquesModif", "vContainer", "-", "", typeof(Marque), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamRFSRayonModif", "vContainer", "-", "", typeof(Rayon), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamRFSFamilleModif", "vContainer", "-", "", typeof(Famille), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamRFSRFSModif", "vContainer", "-", "", typeof(SousFamille), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "BaseSetup.ParamThemesModif", "vContainer", "-", "", typeof(Theme), CSTRights.SICatalogue_write),

                new PluginWindowsAddonTab( "FicheStock.ParamModeleModif", "vContainerModele", "-", "", typeof(Modele), CSTRights.SICatalogue_write),
                new PluginWindowsAddonTab( "FicheStock.ParamModeleModif", "vContainerInfoComp", "-", "", typeof(Critmod), CSTRights.SICatalogue_write),

				new PluginWindowsAddonTab( typeof(FSMere).ToString(), "conteneurTabForm1", "-", "", typeof(VisioSiteInternetCritere), CSTRights.Connected),

                // Extension de Browse pour la publication directe
                new PluginSelectModele( LoadPack.Translate("Publication en masse des produits"), 
                    typeof(PublishCritmodDirect), 
                    CSTRights.SICatalogue_write)
                
            };
        }

        /// <summary>
        /// The base call runs first so its parameters are declared. Then two categories are added
        /// under OptionsGenerales, each followed by one parameter whose first argument repeats that
        /// category's key to attach to it.
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);

            Params.AddCategory(new ParamCategory("OptionsGenerales", "OptionsGeneralesSaisies", 1, LoadPack.Translate("Options de saisie par défaut"), ""));
            // The site number is chosen per profile and defaults to an empty string. An empty
            // value leaves avRechFile1 in VisioSiteInternetCritere with an empty choice, so
            // UpdateData shows no page.
            Params.AddParam(new Param("OptionsGeneralesSaisies", "ParamsWebsiteDefaut", LoadPack.Translate("Site Internet par défaut"),
				ParamType.SiteInternet,
                "", 
                ParamLocation.CurrentProfil,
                LoadPack.Translate("Site Internet par défaut")));


            Params.AddCategory(new ParamCategory("OptionsGenerales", "OptionsSitesInternet", 0, LoadPack.Translate("Options des sites Internet"), ""));
            // Boolean flag stored per profile, checked by default.
            Params.AddParam(new Param("OptionsSitesInternet", "ParamsShowIPSIndicator", LoadPack.Translate("Indicateur de progression d'envoi"),
                ParamType.Bool,
                true,
                ParamLocation.CurrentProfil,
                LoadPack.Translate("Cochez pour afficher un indicateur de progression de l'envoi sur les sites internet")));
        }

        public override void ApplyParams(ParamsValues Options)
        {
            base.ApplyParams(Options);
            // Only ParamsWebsiteDefaut is read back here. It is stored as a string, and
            // avRechFile1_DataValidated parses the chosen value as a long, so a non-numeric value
            // loads no site.
            CurrentUser.Params.Comportement.NoWebsiteDefaut = Options.GetString("ParamsWebsiteDefaut");
        }
    }
}
