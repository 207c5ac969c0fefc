/*
 * Configures a single-model picker. The search control looks up code_modele with distinct results,
 * returns no_modele as the internal reference, and joins through critmod, brand, supplier link,
 * sub-family, collection, season, level and category tables. SQLRecherche builds the list query
 * from a fixed SELECT. It applies the filter button's condition, falls back to non-quarantined
 * models when there is none, and can narrow the list to one supplier through lienfourmarque.
 * ReturneFicheStock reads the chosen model from a stock sheet.
 */
namespace SelectionUniversel.Control
{
    using LoadResources;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class AvSelectModele : AvSelectCritere
    {
        public AvSelectModele()
        {
            this.avRecherche.Champ = "code_modele";
            this.avRecherche.ProStyle = null;
            this.avRecherche.Distinct = true;
            this.avRecherche.IgnoreRef = "";
            this.avRecherche.ModeCreation = true;
            this.avRecherche.RefInterne = "no_modele";
            this.avRecherche.SQLAddJointure = "LEFT JOIN lienfourmarque AS lfm ON(modele.no_marque = lfm.no_marque)";
            this.avRecherche.SqlAddTable = "modele AS m LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele) LEFT JOIN marque AS mf ON mf.no_marque = m.no_marque LEFT JOIN lienfourmarque AS lfm ON (mf.no_marque = lfm.no_marque) LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = m.no_sous_famille) LEFT JOIN collection AS col ON (col.no_collection = c.no_collection) LEFT JOIN saison s ON (s.no_saison = c.no_saison) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) LEFT JOIN categorie1 AS c1 ON (c1.no_categorie1 = m.no_categorie1) LEFT JOIN categorie2 AS c2 ON (c2.no_categorie2 = m.no_categorie2) LEFT JOIN categorie3 AS c3 ON (c3.no_categorie3 = m.no_categorie3) LEFT JOIN categorie4 AS c4 ON (c4.no_categorie4 = m.no_categorie4)";
            this.avRecherche.SqlChampDeReference = "m.no_modele";
            this.avRecherche.Table = "modele";
            this.avRecherche.Titre = LoadPack.Translate("Sélection d'un modèle");
            this.vTooltip1.SetToolTip(this.avRecherche, LoadPack.Translate("Modèle recherché"));
        }

        public override string ReturneFicheStock(FicheStock.FSMere FSMere)
        {
            // Returns the model number currently selected on the given stock sheet.
            return FSMere.NoModeleSelected;
        }

        public override string SQLRecherche()
        {
            // The trailing space lets "WHERE" be appended directly. Joining critmod can repeat a
            // model, which DISTINCT removes.
            string str = "SELECT DISTINCT c.no_modele, m.code_modele FROM modele AS m LEFT JOIN critmod AS c ON(c.no_modele = m.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) LEFT JOIN lienfourmarque AS lfm ON(lfm.no_marque = m.no_marque) ";
            // The filter component is given the base query before its SQLFilter is read.
            this.filtreBouton1.FilterComponent.FilterQuery(str);
            string sQLFilter = this.filtreBouton1.FilterComponent.SQLFilter;
            if (sQLFilter == "")
            {
                // The quarantine default is used only when the filter is empty; a user filter
                // replaces it.
                sQLFilter = "m.quarantaine = 0";
            }
            // A null supplier passes this test and is escaped to "", giving lfm.no_fournisseur =
            // ''.
            if (this._No_Fournisseur != "")
            {
                // Quotes are doubled and backslashes escaped before the value goes inside the
                // '...' literal.
                string noFournisseur = (this._No_Fournisseur ?? "").Replace("\\", "\\\\").Replace("'", "''");
                sQLFilter = sQLFilter + string.Format(" AND lfm.no_fournisseur = '{0}'", noFournisseur);
            }
            return (str + string.Format("WHERE {0} ORDER BY m.code_modele", sQLFilter));
        }
    }
}
