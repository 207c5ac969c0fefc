/*
 * Shows a statistics object as a table with one row per series, a legend and total column, then
 * one column per legend value. ConstructionColonne rebuilds the columns from the Stat's legend
 * map, stores that map, assigns the series list and regenerates the rows. The per-row handler
 * reads the stored map, so rows can only be filled after ConstructionColonne has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using VReport.Graphs.TypeDonnees;
using Listes;
using LoadResources;

namespace GraphStat
{
    class BrowseStat : BrowseMem<Serie>
    {
        #region Variables
        /// <summary>
        /// Maps each legend text to a column offset; the cell index is that offset plus 2, because
        /// cells 0 and 1 hold the name and the total.
        /// </summary>
        Dictionary<string, int> _DicLegende;
        #endregion

        #region Constructeur
        public BrowseStat()
        {
            AppelLigneParLigne += BrowseStat_AppelLigneParLigne;
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Fills one row: zero totals and zero values show as empty cells, and values whose legend
        /// is not in the map are skipped.
        /// </summary>
        void BrowseStat_AppelLigneParLigne(List<Serie> Liste, Serie DonneeDansListe, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = Graph.RetournLegende(DonneeDansListe.Name);
            decimal total = DonneeDansListe.Total();
            if (total != 0)
                Ligne.data[1].donnee = total.ToString(DonneeDansListe.FormatText);
            else
                Ligne.data[1].donnee = "";
            foreach (Donnee donnee in DonneeDansListe)
                if (_DicLegende.ContainsKey(donnee.Legende))
                {
                    if (donnee.Valeur != 0)
                        Ligne.data[_DicLegende[donnee.Legende] + 2].donnee = donnee.Valeur.ToString(DonneeDansListe.FormatText);
                    else
                        Ligne.data[_DicLegende[donnee.Legende] + 2].donnee = "";
                }
            // The slot just past the last column holds the series object itself.
            Ligne.data[Columns.Count].donnee = DonneeDansListe;
        }
        #endregion

        #region Méthodes publiques
        public void ConstructionColonne(Stat Stat)
        {
            BeginUpdate();

            try
            {
                // Old widths are kept by position, so with five old columns the new column 3
                // reuses width 3, and any further column gets the default.
                int[] larg = new int[Columns.Count];
                foreach (BColumnHeader colonne in Columns)
                    larg[colonne.Index] = colonne.Width;

                Columns.Clear();

                BColumnHeader Col = new BColumnHeader();
                Col.Text = LoadPack.Translate("Légendes");
                Col.FormatChamp = ColumnCasing.StringOrdre;
                if (larg.Length > 0)
                    Col.Width = larg[0];
                else
                    Col.Width = 90;
                Columns.Add(Col);

                Col = new BColumnHeader();
                Col.Text = LoadPack.Translate("Total");
                Col.FormatChamp = ColumnCasing.StringOrdre;
                if (larg.Length > 1)
                    Col.Width = larg[1];
                else
                    Col.Width = 90;
                Columns.Add(Col);

                _DicLegende = Stat.RetourneLegende();

                for (int i = 0; i < _DicLegende.Count; i++)
                {
                    Col = new BColumnHeader();
                    Col.ColAlign = ContentAlignment.MiddleRight;
                    Col.FormatChamp = ColumnCasing.StringOrdre;
                    if (larg.Length > i + 2)
                        Col.Width = larg[i + 2];
                    else
                        Col.Width = 60;
                    Columns.Add(Col);
                }

                // Headers are named after all columns exist, since the map's offsets may not
                // follow enumeration order.
                foreach (KeyValuePair<string, int> valeur in _DicLegende)
                    Columns[valeur.Value + 2].Text = valeur.Key;

                Liste = Stat.Series;
            }
            finally
            {
                // EndUpdate and row regeneration run even when building the columns fails.
                EndUpdate();

                GeneListeNonThread();
            }
        }
        #endregion
    }
}
