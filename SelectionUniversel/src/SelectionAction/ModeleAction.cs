/*
 * Adapts SAction to models: the constructor sets the list type, the base FROM clause and the model
 * tab, and the overrides filter and return the bModeles browse.
 */
using Filters;
using Listes;
using PlugIns;
using SelectionUniversel.SelectionAction;
using Templates;
using Browse;
using LoadResources; 

namespace SelectionUniversel.SelectionAction
{
	public class ModeleAction : SAction
	{
        public ModeleAction()
        {
            listeAction1.TypeParam = PluginSelectList.TypeParam.ListCrit;
            // The LEFT JOIN keeps criteria rows that have no matching modele row.
            frontEndFilterComponent1.FilterQuery("FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)");
            SelecteurDeTabPage(vTabModele);
            this.Text = LoadPack.Translate("Sélection des actions sur filtres modèles");
        }

        protected override void SelectListe()
        {
            // Copy the filter before GeneListe so the list is rebuilt with the current criteria.
            bModeles.SqlAddWhere = frontEndFilterComponent1.SQLFilter;
            bModeles.GeneListe();
        }

        protected override Browse.Browse RetourBrowse()
        {
            return bModeles;
        }
	}
}
