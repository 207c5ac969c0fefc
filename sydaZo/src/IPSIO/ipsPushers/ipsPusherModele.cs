/*
 * Pushes models from the modele table (alias t) through ipsPusherSiTable, adding tax joins so each
 * model carries the tax rate in force for the site's country.
 */
using System.Linq;
using System.Text;

namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherModele : ipsPusherSiTable
	{
        public ipsPusherModele()
            : base("modele", "modele", "t", 100, LoadResources.LoadPack.PseudoTranslate("Modèles", new object[] { }))
        {
            // tva_taux1 falls back to 0 through COALESCE when no current rate is found; tags holds
            // the model's theme numbers as text.
            this._Maps = new ipsPusherMap[] {
            ipsPusherMap.Create("t.no_modele"),
            ipsPusherMap.Create("t.no_sous_famille"),
            ipsPusherMap.Create("t.no_marque"),
            ipsPusherMap.Create("t.no_categorie1"),
            ipsPusherMap.Create("t.no_categorie2"),
            ipsPusherMap.Create("t.no_categorie3"),
            ipsPusherMap.Create("t.no_categorie4"),
            ipsPusherMap.Create("t.encombrement"),

            ipsPusherMap.Create("si.summary"),
            ipsPusherMap.Create("t.code_modele"),
            ipsPusherMap.Create("libelle", "si.libelle", "t.libelle", "t.code_modele"),
            ipsPusherMap.Create("si.description"),
            ipsPusherMap.Create("si.home_rating"),
            ipsPusherMap.Create("tva_taux1", "COALESCE(tt.taux, 0)"),
            ipsPusherMap.Create("tags", "(SELECT ARRAY_ACCUM(tm.no_theme) :: text FROM thememodele AS tm WHERE tm.no_modele = t.no_modele)")
            };
        }

        protected override void ComputeAdditionalGetDataQueryJoins(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            // The tax is chosen for the site's country, and the rate row must cover CURRENT_DATE;
            // without one, tt.taux is NULL.
            StringToComplete.AppendFormat(" LEFT JOIN taxe AS tax ON (tax.no_groupe_taxe = t.no_groupe_taxe AND tax.quarantaine = 0 AND tax.no_pays = {0})", Config.NoPays);
            StringToComplete.Append(" LEFT JOIN tauxtaxe AS tt ON (tt.no_taxe = tax.no_taxe AND CURRENT_DATE BETWEEN date_debut AND date_fin AND tt.quarantaine = 0)");
        }
    }
}
