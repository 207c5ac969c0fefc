/*
 * Registers the purchase-plan plugin: a name, a priority of 150, and two menu entries under the
 * Stock and Plans d'achats menus. One entry opens PlanDAchat and the other opens AffichagePlan,
 * and both use the same read, write and create rights. It also declares a per-profile text option
 * for the current plan, and ApplyParams copies that option's value into InfoPlan.PlanAchatDefaut.
 */
using PlugIns;
using ObnoTor;
using JaldaNex;
using LoadResources;

namespace PlanAchat
{
    public class PlugInfos : Plugin
    {
        /// <summary>
        /// Used both as the option name and as the Params_Key that PlanDAchat writes to
        /// Params_Profil.
        /// </summary>
        internal const string PlanDefaut = "PlanAchatDefaut";

        protected override string GetName()
        {
            return "Plan d'achats";
        }

        protected override PlugIns.PluginEntry[] GetEntries()
        {

            // Menu path prefix whose segments are separated by pipes; each segment is translated
            // on its own.
            string Deb = LoadResources.LoadPack.Translate("&Stock") + "|" 
                + LoadResources.LoadPack.Translate("&Plans d'achats") + "|";
            return new PlugIns.PluginEntry[] {
                new VFormPluginEntry("", Deb + LoadResources.LoadPack.Translate("&Plans d'achats"),"planachat"
                ,typeof(PlanDAchat),CSTRights.PLanAchat_read, CSTRights.PLanAchat_write, CSTRights.PLanAchat_Create),
                new VFormPluginEntry("", Deb + LoadResources.LoadPack.Translate("&Budget et Achats"),""
                ,typeof(AffichagePlan),CSTRights.PLanAchat_read, CSTRights.PLanAchat_write, CSTRights.PLanAchat_Create) 
            };
        }

        protected override int GetPriority()
        {
            return 150;
        }

        #region OPTIONS A NE PAS GERER SI LES PLUGINS NE PRENNENT PAS EN CHARGE LES OPTIONS
        public override void SetParamsList(TemplateObjet.ParamsControl.ParamsSet Params)
        {
            base.SetParamsList(Params);
            // Text option in the OptionsGeneralesSaisies group, with an empty default, stored on
            // the current profile.
            Params.AddParam(new TemplateObjet.ParamsControl.Param(
                    "OptionsGeneralesSaisies", PlugInfos.PlanDefaut,
                LoadResources.LoadPack.Translate("Plan d'achats en cours"),
                TemplateObjet.ParamsControl.ParamType.Text, ""
                , TemplateObjet.ParamsControl.ParamLocation.CurrentProfil
                , LoadResources.LoadPack.Translate("Indiquez ici le plans d'achats en cours")));
        }

        public override void ApplyParams(TemplateObjet.ParamsControl.ParamsValues Options)
        {
            InfoPlan.PlanAchatDefaut = (string)Options[PlugInfos.PlanDefaut];
        }
        #endregion


    }
}
