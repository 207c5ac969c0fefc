/*
 * Exposes the barcode options as plugin settings. SetParamsList registers three boolean parameters
 * in the System group, stored in the current base with translated labels. ApplyParams copies the
 * chosen values into ParamCodeBarres.OptionCodeBarres, whose VerifeCle flag ControlCode reads when
 * a search finds nothing. The plugin adds no entries of its own.
 */
using PlugIns;

namespace LectureCodeBarres
{
    /// <summary>
    /// Description résumée de PluginParametrage.
    /// </summary>
    public class PluginParametrage : Plugin
    {
        public override void SetParamsList(TemplateObjet.ParamsControl.ParamsSet Params)
        {
            base.SetParamsList(Params);
            // Defaults: key checking is on, while alphanumeric codes and partial search are off.
            Params.AddParam(new TemplateObjet.ParamsControl.Param("System", "ParamsVerifeCle",LoadResources.LoadPack.Translate("Vérifier la clé des codes barres"), TemplateObjet.ParamsControl.ParamType.Bool, true, TemplateObjet.ParamsControl.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Vérifie la clé de contôle lors de la lecture d'un code barres")));
            Params.AddParam(new TemplateObjet.ParamsControl.Param("System", "ParamsVerifeAlpha", LoadResources.LoadPack.Translate("Autorise les codes barres alpha-numériques"), TemplateObjet.ParamsControl.ParamType.Bool, false, TemplateObjet.ParamsControl.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Autorise les codes barres alpha-numériques lors des ventes")));
            Params.AddParam(new TemplateObjet.ParamsControl.Param("System", "ParamsCodeBarresparciel", LoadResources.LoadPack.Translate("Recherche de codes barres partiel"), TemplateObjet.ParamsControl.ParamType.Bool, false, TemplateObjet.ParamsControl.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Recherche de codes barres partiel")));
        }

        public override void ApplyParams(TemplateObjet.ParamsControl.ParamsValues Options)
        {
            base.ApplyParams(Options);
            // Each key must match the name given in SetParamsList, and the value is unboxed to
            // bool.
            ParamCodeBarres.OptionCodeBarres.VerifeCle = (bool)Options["ParamsVerifeCle"];
            ParamCodeBarres.OptionCodeBarres.VerifeAlpha = (bool)Options["ParamsVerifeAlpha"];
            ParamCodeBarres.OptionCodeBarres.Partiel = (bool)Options["ParamsCodeBarresparciel"];
        }

        protected override string GetName()
        {
            return "LectureCodeBarres";
        }

        protected override PluginEntry[] GetEntries()
        {
            // An empty array, so the plugin contributes only settings.
            return new PluginEntry[]{};
        }
    }
}
