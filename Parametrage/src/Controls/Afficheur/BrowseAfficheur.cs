/*
 * Fills each row of a browser over CommandeAffichage items by registering a per-line callback that
 * shows the first line of the item's text.
 */
using System;
using System.Collections.Generic;
using Listes;

namespace Parametrage.Controls.Afficheur
{
    public class BrowseAfficheur : BrowseMem<CommandeAffichage>
    {
        public BrowseAfficheur()
        {
            AppelLigneParLigne += new Listes.BrowseMem<CommandeAffichage>.TAppelLigneParLigne(_AfficheLigne);
        }

        private void _AfficheLigne(List<CommandeAffichage> Liste, CommandeAffichage DonneeDansListe, Listes.BListViewItem Ligne)
        {
            // StringSplitOptions.None always yields at least one element, so an empty Text shows
            // an empty cell.
            Ligne.data[0].donnee = DonneeDansListe.Text.Split(new String[] { System.Environment.NewLine }, StringSplitOptions.None)[0];
            // Columns.Count is one past the last column index (Count - 1), so the item itself is
            // kept with the row.
            Ligne.data[Columns.Count].donnee = DonneeDansListe;
        }
    }
}
