using System.Collections.Generic;
using Listes;

namespace LanveTo.GrilleNiveau
{
    public class BrowseRechercheRapide : BrowseMem<GrilleNiveau>
    {
        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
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
            this.bColumnHeader1.Text = "Grille de niveau";
            this.bColumnHeader1.Width = 200;
            // 
            // BrowseRechercheRapide
            // 
            this.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.AppelLigneParLigne += new Listes.BrowseMem<GrilleNiveau>.TAppelLigneParLigne(this._AppelLigneParLigne);

        }

        #endregion

        public BrowseRechercheRapide()
            : base()
        {
            InitializeComponent();
        }
        private Listes.BColumnHeader bColumnHeader1;

        private void _AppelLigneParLigne(List<GrilleNiveau> Liste, GrilleNiveau DonneeDansListe, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.Libelle;
            Ligne.data[1].donnee = DonneeDansListe;
        }

    }
}
