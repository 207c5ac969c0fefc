/*
 * A plugin named "ClaviersPhysique" that adds a keyboard category to the hardware settings and
 * reloads the default keyboard mapping whenever settings are applied.
 */
using PlugIns;
using System.Runtime.Remoting;
using System.Windows.Forms;
using LienSGBDM;
using TemplateObjet.ParamsControl;
using LoadResources;

namespace Claviers
{
    public class PluginParametrage : Plugin
    {
        /// <summary>
        /// Renseigne les params de la session
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);
            // The category's label is the translated text for "Claviers".
            Params.AddCategory(new ParamCategory("ParamHardware", "ParamsClaviersTicket", 0, LoadPack.Translate("Claviers"), ""));
        }

        /// <summary>
        /// Applique les paramètres
        /// </summary>
        public override void ApplyParams(ParamsValues Options)
        {
            base.ApplyParams(Options);

            // The keyboard is reloaded on every apply, whichever parameter changed.
            ParamClavier.OnChangementDeClavier();
        }

        #region Plugin Abstract Members

        protected override string GetName()
        {
            return "ClaviersPhysique";
        }

        protected override PluginEntry[] GetEntries()
        {
            // The plugin exposes no entries of its own.
            return new PluginEntry[] { };
        }

        #endregion Plugin Abstract Members

    }
}
