/*
 * Plugs the sales module into the host application: it declares its settings, applies them, and
 * lists its menu entries. SetParamsList registers an "OptionsCA" category under "OptionsVente"
 * with three parameters for the revenue-analysis window. ApplyParams reads those same keys back
 * into static fields of Statistiques.AnalyseCA and then calls its Config. GetEntries returns the
 * four forms that the menu can open, each with the rights it lists.
 */
using Listes;
using GestionBase;
using TemplateObjet.ParamsControl;
using PlugIns;
using TemplateObjet;
using ObnoTor;

namespace Ventes
{
    public class PluginParametrage : Plugin
    {
        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);

            Params.AddCategory(new ParamCategory("OptionsVente", "OptionsCA", 0, LoadResources.LoadPack.Translate("Analyse C.A."), ""));
            // The keys registered here must match the ones read in ApplyParams. The defaults are
            // true, 2000 (ms) and 80 (percent).
            Params.AddParam(new Param("OptionsCA", "ParamsCATjsVisible", LoadResources.LoadPack.Translate("Toujours visible"), 0, true, 0, LoadResources.LoadPack.Translate("La fenêtre est toujours visible")));
            Params.AddParam(new Param("OptionsCA", "ParamsCATime", LoadResources.LoadPack.Translate("Rafraichir tous les "), ParamType.Integer, 2000, 0, LoadResources.LoadPack.Translate("Temps entre de analyse (en ms)")));
            Params.AddParam(new Param("OptionsCA", "ParamsCATransparance", LoadResources.LoadPack.Translate("Transparence"), ParamType.Integer, 80, 0, LoadResources.LoadPack.Translate("Transparence de la fenêtre (en pourcentage)")));
        }

        public override void ApplyParams(ParamsValues Options)
        {
            base.ApplyParams(Options);

            // The casts assume the stored values keep the types of their defaults: an int for the
            // interval and the transparency, a bool for visibility. Config is called only after
            // all three fields are set.
            Statistiques.AnalyseCA.Delay = (int)Options["ParamsCATime"];
            Statistiques.AnalyseCA.TjsVisible = (bool)Options["ParamsCATjsVisible"];
            Statistiques.AnalyseCA.P100Visible = (int)Options["ParamsCATransparance"];
            Statistiques.AnalyseCA.Config();
        }

        protected override string GetName()
        {
            return "Ventes";
        }

        protected override PluginEntry[] GetEntries()
        {
            // Each entry label is this translated prefix, then '|', then the translated item
            // label, giving for example "&Ventes|&Vendre" in the untranslated text.
            string strVentes = LoadResources.LoadPack.Translate("&Ventes") + '|';

            // The revenue analysis entry lists only the Ventes_CA right and has an empty third
            // argument. The three other entries list both Ventes_Write and Ventes_Read.
            return new PluginEntry[]{
				new VFormPluginEntry("",
									 strVentes + LoadResources.LoadPack.Translate("&Vendre"),
									 "ventes",
									 typeof(AutoVente),
									 new JaldaNex.CSTRights[]{
																  JaldaNex.CSTRights.Ventes_Write,
																  JaldaNex.CSTRights.Ventes_Read
															  }),
				new VFormPluginEntry("",
									 strVentes + LoadResources.LoadPack.Translate("&Liste des ventes"),
									 "listeventes",
									 typeof(ListeVentes),
									 new JaldaNex.CSTRights[]{
																  JaldaNex.CSTRights.Ventes_Write,
																  JaldaNex.CSTRights.Ventes_Read
															  }),
				new VFormPluginEntry("",
									 strVentes + LoadResources.LoadPack.Translate("&Analyse du C.A."),
									 "",
									 typeof(Ventes.Statistiques.AnalyseCA),
									 new JaldaNex.CSTRights[]{
																  JaldaNex.CSTRights.Ventes_CA
															  }),
				// The bulk sale (rétrocession) had no entry: nothing opened VenteNegoce.
				new VFormPluginEntry("",
									 strVentes + LoadResources.LoadPack.Translate("&Rétrocession à un confrère"),
									 "ventes",
									 typeof(Ventes.VenteMassive.VenteNegoce),
									 new JaldaNex.CSTRights[]{
																  JaldaNex.CSTRights.Ventes_Write,
																  JaldaNex.CSTRights.Ventes_Read
															  })
			};
        }
    }
}
