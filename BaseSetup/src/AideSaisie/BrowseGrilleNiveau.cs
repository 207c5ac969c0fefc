/*
 * Shows PNiveau items in a one-column list headed "Libellé": the constructor builds that column
 * and subscribes a row handler that writes each item's label and the item itself into the row's
 * data.
 */
using Listes;
using System.Collections.Generic;

namespace BaseSetup.AideSaisie
{
    public class BrowseGrilleNiveau : BrowseMem<PNiveau>
    {
        #region Constructeur
        public BrowseGrilleNiveau() : base()
        {
            // The header is created and added to Columns before its display settings are applied.
            bColumnHeader1 = new Listes.BColumnHeader();
            Columns.AddRange(new BColumnHeader[] { bColumnHeader1 });
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.AutoTrie = false;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Text = "Libellé";
            this.bColumnHeader1.Width = 312;

            // The handler receives the full list, the current item and the row to fill.
            AppelLigneParLigne += _AppelLigneParLigne;
        }

        private void _AppelLigneParLigne(List<PNiveau> Liste, PNiveau DonneeDansListe, BListViewItem Ligne)
        {
            // Slot 0 holds the displayed label; slot 1 has no column of its own and carries the
            // PNiveau object, keeping the item with its row.
            Ligne.data[0].donnee = DonneeDansListe.Libelle;
            Ligne.data[1].donnee = DonneeDansListe;
        }
        #endregion

        #region Variables locales
        Listes.BColumnHeader bColumnHeader1;
        #endregion
    }
}
