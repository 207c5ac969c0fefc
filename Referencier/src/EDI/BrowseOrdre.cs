/*
 * Shows a list of string arrays in a browse control with one column titled "Eléments", filling
 * each row from the first two entries of its array through a per-line callback.
 */
using System;
using System.Collections.Generic;
using Listes;
using System.Drawing;

namespace Referencier.EDI
{
    class BrowseOrdre : BrowseMem<String []>
    {
        #region Composant graphique
        private BColumnHeader bTestOrdre;
        #endregion
        public BrowseOrdre()
        {
            InitializeComponent();

            // Starts with an empty list of rows.
            Liste = new List<string[]> ();

            // Each displayed row is filled by BrowseOrdre_AppelLigneParLigne below.
            AppelLigneParLigne += new TAppelLigneParLigne(BrowseOrdre_AppelLigneParLigne);
        }

        void BrowseOrdre_AppelLigneParLigne(List<string[]> Liste, string[] DonneeDansListe, BListViewItem Ligne)
        {
            // Each string[] needs at least two entries: element 0 fills the first cell and element
            // 1 fills the cell at index Columns.Count.
            Ligne.data[0].donnee = DonneeDansListe[0];
            Ligne.data[Columns.Count].donnee = DonneeDansListe[1];
        }

        private void InitializeComponent()
        {
            this.bTestOrdre = new Listes.BColumnHeader();
            this.SuspendLayout();
            // 
            // BrowseOrdre
            // 
            this.ActiveColleEntete = true;
            this.AllowDrop = true;

            this.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.BCreer = null;
            this.BModifier = null;
            this.BSelect = null;
            this.BSupprimer = null;
            this.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.ColorGrille = System.Drawing.Color.LightGray;
            this.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.ColumnMove = false;
            this.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTestOrdre});
            this.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.HeaderCliquable = false;
            this.SelectNiveauTree = 0;
            this.TailleHeader = 20;
            this.Tailleligne = 18;
            this.TailleSupHeader = 20;
            this.TreeColumn = null;
            this.TypeFormSaisie = "";
            // 
            // bTestOrdre
            // 
            this.bTestOrdre.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTestOrdre.ColForeColor = System.Drawing.Color.Black;
            this.bTestOrdre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTestOrdre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTestOrdre.FormatChamp = Listes.ColumnCasing.Normal;
            this.bTestOrdre.IconPackImg = null;
            this.bTestOrdre.ListView = this;
            this.bTestOrdre.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTestOrdre.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTestOrdre.Text = "Eléments";
            this.bTestOrdre.Width = 335;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
