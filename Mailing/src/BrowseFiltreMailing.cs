/*
 * Displays mailing filters in a single "Libellé" column, with two 32-pixel icon styles backed by a
 * 32-bit image list. The constructor registers a row callback that fills each row from one filter
 * and picks its appearance from the filter's mode.
 */
namespace Mailing
{
    public class BrowseFiltreMailing : Listes.BrowseMem<FiltreMailing>
    {
        public BrowseFiltreMailing()
        {
            InitializeComponent();
            SmallImageList = _ImageList;
            _ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // Order matters: the plus icon becomes index 0 and the minus icon index 1, which are
            // the ImageIndex values of bStyle1 and bStyle2.
            _ImageList.Images.Add(LoadResources.LoadPack.GetImage("IPlus"));
            _ImageList.Images.Add(LoadResources.LoadPack.GetImage("IMoins"));
            _ImageList.ImageSize = new System.Drawing.Size(32, 32);
            AppelLigneParLigne += new Listes.BrowseMem<FiltreMailing>.TAppelLigneParLigne(_AppelLigneParLigne);
        }
        #region Variables Globales
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private System.Windows.Forms.ImageList _ImageList = new System.Windows.Forms.ImageList();
        #endregion
        private void InitializeComponent()
        {
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.Columns.AddRange(new Listes.BColumnHeader[] { this.bColumnHeader1 });
            this.StyleCase.AddRange(new Listes.BStyle[] { this.bStyle1, this.bStyle2 });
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
            this.bColumnHeader1.Width = 231;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.ImageIndex = 0;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.ImageIndex = 1;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
        }
        public void _AppelLigneParLigne(System.Collections.Generic.List<FiltreMailing> Liste, FiltreMailing DonneeDansListe, Listes.BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.Libelle;
            // Keeps the filter object itself in the row beside its label.
            Ligne.data[1].donnee = DonneeDansListe;
            // Include filters get appearance 2; any other mode gets 3.
            if (DonneeDansListe.FilterMode == Filters.Extractor.Filter.FilterMode.Include)
            {
                Ligne.data[0].Apparence = 2;
            }
            else
            {
                Ligne.data[0].Apparence = 3;
            }
        }
    }
}
