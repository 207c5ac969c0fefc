/*
 * Declares the list window over si_site rows and their reference shop from magasin, with
 * WebsiteModif as the entry form type.
 */
namespace iCatalog.WindowsAdded
{
    /// <summary>
    /// Liste des sites Internet (menu Base de travail|Sites Internet|Gestion des sites Internet) ;
    /// la fiche d'un site est WebsiteModif.
    /// </summary>
    public class WebsitesList : Templates.ManagingWindow
    {
        private System.ComponentModel.IContainer components = null;
        private Browse.BrowseColumnHeader bColumnLibelle;
        private Browse.BrowseColumnHeader bColumnDomaine;
        private Browse.BrowseColumnHeader bColumnMagasin;

        public WebsitesList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The LEFT JOIN keeps sites that have no shop; the row key is s.no_si_site, and the rights
        /// are the same SITemplate_write as the template list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bColumnLibelle = new Browse.BrowseColumnHeader();
            this.bColumnDomaine = new Browse.BrowseColumnHeader();
            this.bColumnMagasin = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            this.vLabelTxt.Text = "Gérer dans cette fenêtre vos sites Internet.";
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnLibelle,
            this.bColumnDomaine,
            this.bColumnMagasin});
            this.browse.Rights = JaldaNex.CSTRights.SITemplate_write;
            this.browse.SqlAddTable = "si_site AS s LEFT JOIN magasin AS m ON (m.no_magasin = s.no_magasin)";
            this.browse.SqlChampDeReference = "s.no_si_site";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TypeFormSaisie = "iCatalog.ManageWebsites.WebsiteModif, iCatalog";
            // 
            // bColumnLibelle
            // 
            this.bColumnLibelle.ChampSQL = "s.libelle";
            this.bColumnLibelle.ListView = this.browse;
            this.bColumnLibelle.PosIndex = 0;
            this.bColumnLibelle.Text = "Site";
            this.bColumnLibelle.Width = 120;
            // 
            // bColumnDomaine
            // 
            this.bColumnDomaine.ChampSQL = "s.main_domain_name";
            this.bColumnDomaine.ListView = this.browse;
            this.bColumnDomaine.PosIndex = 1;
            this.bColumnDomaine.Text = "Nom de domaine";
            this.bColumnDomaine.Width = 150;
            // 
            // bColumnMagasin
            // 
            this.bColumnMagasin.ChampSQL = "m.nom";
            this.bColumnMagasin.ListView = this.browse;
            this.bColumnMagasin.PosIndex = 2;
            this.bColumnMagasin.Text = "Magasin de référence";
            this.bColumnMagasin.Width = 120;
            // 
            // WebsitesList
            // 
            this.ClientSize = new System.Drawing.Size(448, 286);
            this.Intro = "Gérer dans cette fenêtre vos sites Internet.";
            this.Name = "WebsitesList";
            this.Text = "Liste des sites Internet";
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
