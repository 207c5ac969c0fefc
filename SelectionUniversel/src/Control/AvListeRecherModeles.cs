/*
 * Sets up a model-level search list on top of the criteria list: it hides the per-criterion
 * columns, groups rows by model, and turns each model's criterion rows into aggregated order,
 * alert and stock flags. The constructor fixes the SQL pieces: the select columns, the reference
 * field and the joins from modele to its categories, brand, sub-family and critmod rows. The
 * overrides then turn a model number, a criterion number or a filter into WHERE fragments that
 * match on m.no_modele. Values spliced into these fragments go through EchappeValeur first.
 */
namespace SelectionUniversel.Control
{
    using ObnoTor;
    using TelleLio.Lieur;
    using Filters;
    using LectureCodeBarres;
    using Listes;
    using LoadResources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class AvListeRecherModeles : AvListeRecherCriteres
    {
        public AvListeRecherModeles()
        {
            // Each hidden column keeps the literal '' as its SQL, so the column still has an
            // expression in the query but returns no data.
            this.b1Collection.NonVisible = true;
            this.b1Collection.ChampSQL = "''";
            this.b1LibelleCritere.NonVisible = true;
            this.b1LibelleCritere.ChampSQL = "''";
            this.b1Niv1.NonVisible = true;
            this.b1Niv1.ChampSQL = "''";
            this.b1Niv2.NonVisible = true;
            this.b1Niv2.ChampSQL = "''";
            this.b1Niv3.NonVisible = true;
            this.b1Niv3.ChampSQL = "''";
            this.b1Niv4.NonVisible = true;
            this.b1Niv4.ChampSQL = "''";
            this.b1Saison.NonVisible = true;
            this.b1Saison.ChampSQL = "''";
            // bit_or over the model's critmod rows gives 1 if any criterion is on order.
            this.bTagCde.ChampSQL = "'', (case when bit_or(c.n_artencde) <> 0 then 1 ELSE 0 END) AS artcde";
            // Alert is bit 1 and stock-min is bit 0, so a model with both on any row gives 2 + 1 =
            // 3.
            this.bTagSTM.ChampSQL = "'', ((case when bit_or(c.n_artenalerte) <> 0 then 1 ELSE 0 END) << 1) + (case when bit_or(c.n_artavecstockmin) <> 0 then 1 ELSE 0 END) AS artalert";
            // Positive stock wins over negative: rows with stock -2 and 3 give 1, and -1 only
            // appears when no row is above zero.
            this.bTagStock.ChampSQL = "'', (case when max(c.n_artenstock) > 0 then 1 when min(c.n_artenstock) < 0 then -1 ELSE 0 END) AS artstock";
            // Grouping is needed because the tag columns above use the aggregates bit_or, max and
            // min.
            this.vListeSelect.ActiveGroupeBy = true;
            this.vListeSelect.SqlAddColSelect = "m.no_modele, m.flag, false";
            this.vListeSelect.SqlChampDeReference = "m.no_modele";
            this.vListeSelect.SqlAddTable = "modele AS m LEFT JOIN categorie1 AS c1 ON(m.no_categorie1 = c1.no_categorie1) LEFT JOIN categorie2 AS c2 ON(m.no_categorie2 = c2.no_categorie2) LEFT JOIN categorie3 AS c3 ON(m.no_categorie3 = c3.no_categorie3) LEFT JOIN categorie4 AS c4 ON(m.no_categorie4 = c4.no_categorie4) LEFT JOIN marque AS ma ON(m.no_marque= ma.no_marque) LEFT JOIN sous_famille AS sf ON(m.no_sous_famille = sf.no_sous_famille) LEFT JOIN critmod AS c ON(c.no_modele = m.no_modele)";
            // This assignment replaces the one above, and MIN(c.no_critmod) picks one criterion
            // number per grouped model.
            this.vListeSelect.SqlAddColSelect = "m.no_modele, m.flag, MIN(c.no_critmod)";
            this._GenericLieurFiche.Clean();
            // The old lieur is cleaned before being replaced by one built for the added columns of
            // vListeSelect.
            this._GenericLieurFiche = GenericLieurFiche.CreateForAddCol(this.vListeSelect, (short) 2);
        }

        protected override string ChampInterne(string No)
        {
            return string.Format("m.no_modele = '{0}'", EchappeValeur(No));
        }

        /// <summary>
        /// Null becomes empty; backslashes are doubled and single quotes become two quotes, so
        /// O'B\x gives O''B\\x inside the '...' literal.
        /// </summary>
        private static string EchappeValeur(string valeur)
        {
            return (valeur ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        protected override string GeneWhere(FilterComponent FilterComponent)
        {
            // When the base filter is not empty, it is wrapped as a subquery over critmod so that
            // a criterion-level filter keeps whole models.
            string str = base.GeneWhere(FilterComponent);
            if (str != "")
            {
                // The outer quarantine test uses alias c from the critmod join in SqlAddTable. A
                // non-quarantined model passes only with a criterion row also at 0, and a
                // quarantined model always passes.
                return string.Format("m.no_modele IN(SELECT DISTINCT c.no_modele FROM critmod AS c LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE {0}) AND ((m.quarantaine = 0 AND m.quarantaine = c.quarantaine) OR m.quarantaine = 1)", base.GeneWhere(FilterComponent));
            }
            return "((m.quarantaine = 0 AND m.quarantaine = c.quarantaine) OR m.quarantaine = 1)";
        }

        protected override void avCritModSelect1_EvRechercheTerminee(object sender, EventArgsSelect e)
        {
            // Parametre is cast straight to RetourArticle, so any other type throws, and the row
            // selected is the article's model.
            this.vListeSelect.SetSelected(((LectureCodeBarres.QueVeuxTu.RetourArticle) e.Parametre).No_Modele);
        }

        protected override string SetSelectionByNoCritmodSQL(string No_Critmod)
        {
            // Maps one criterion number to the model that owns it.
            return string.Format("m.no_modele IN(SELECT DISTINCT c.no_modele FROM critmod AS c WHERE c.no_critmod = '{0}')", EchappeValeur(No_Critmod));
        }
    }
}
