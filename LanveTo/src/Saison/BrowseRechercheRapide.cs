/*
 * Shows GrilleSaison entries in an in-memory list view for the season lookup search, with one
 * "Saison" column that is 200 wide. The constructor builds and styles that column and then
 * subscribes a per-row callback. That callback fills each row from its season.
 */
using System.Collections.Generic;

namespace LanveTo.Saison
{
    #region BrowseRechercheRapide
    /// <summary>
    /// Browse pour la recherche dans la lookup des saisons
    /// </summary>
    public class BrowseRechercheRapide : Listes.BrowseMem<GrilleSaison>
    {
        private Listes.BColumnHeader bColumnHeader1;

        public BrowseRechercheRapide()
            : base()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.bColumnHeader1.AutoTrie = false;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Text = "Saison";
            this.bColumnHeader1.Width = 200;
            // Row contents are filled by _AppelLigneParLigne through this event rather than in the
            // constructor.
            this.AppelLigneParLigne += new TAppelLigneParLigne(_AppelLigneParLigne);
        }

        /// <summary>
        /// Puts the season's Libelle in the first cell, which is shown under the Saison column, and
        /// keeps the GrilleSaison object itself in the second slot, so each row carries the object
        /// it came from. The Liste argument is not used.
        /// </summary>
        void _AppelLigneParLigne(List<GrilleSaison> Liste, GrilleSaison DonneeDansListe, Listes.BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.Libelle;
            Ligne.data[1].donnee = DonneeDansListe;
        }
    }
    #endregion
}
