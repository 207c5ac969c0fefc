/*
 * Declares the list window over si_template rows, with columns for the label, domain name and
 * path, and TemplateModif as the entry form type.
 */
namespace iCatalog.WindowsAdded
{
    /// <summary>
    /// Liste des canevas des sites Internet (menu Base de travail|Sites Internet|Gestion des canevas) :
    /// table si_template (libellé, nom de domaine, chemin), choisie par la fiche d'un site (WebsiteModif) ;
    /// la fiche d'un canevas est TemplateModif.
    /// </summary>
    public class TemplatesList : Templates.ManagingWindow
    {
        private System.ComponentModel.IContainer components = null;
        private Browse.BrowseColumnHeader bColumnLibelle;
        private Browse.BrowseColumnHeader bColumnDomaine;
        private Browse.BrowseColumnHeader bColumnChemin;

        public TemplatesList()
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
        /// Each column binds its header to a t.* field of SqlAddTable through ChampSQL; the row key
        /// is t.no_si_template and access depends on CSTRights.SITemplate_write.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bColumnLibelle = new Browse.BrowseColumnHeader();
            this.bColumnDomaine = new Browse.BrowseColumnHeader();
            this.bColumnChemin = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            this.vLabelTxt.Text = "Gérer dans cette fenêtre les canevas (modèles de présentation) de vos sites.";
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnLibelle,
            this.bColumnDomaine,
            this.bColumnChemin});
            this.browse.Rights = JaldaNex.CSTRights.SITemplate_write;
            this.browse.SqlAddTable = "si_template AS t";
            this.browse.SqlChampDeReference = "t.no_si_template";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TypeFormSaisie = "iCatalog.ManageWebsites.TemplateModif, iCatalog";
            // 
            // bColumnLibelle
            // 
            this.bColumnLibelle.ChampSQL = "t.libelle";
            this.bColumnLibelle.ListView = this.browse;
            this.bColumnLibelle.PosIndex = 0;
            this.bColumnLibelle.Text = "Canevas";
            this.bColumnLibelle.Width = 120;
            // 
            // bColumnDomaine
            // 
            this.bColumnDomaine.ChampSQL = "t.domain_name";
            this.bColumnDomaine.ListView = this.browse;
            this.bColumnDomaine.PosIndex = 1;
            this.bColumnDomaine.Text = "Nom de domaine";
            this.bColumnDomaine.Width = 150;
            // 
            // bColumnChemin
            // 
            this.bColumnChemin.ChampSQL = "t.path";
            this.bColumnChemin.ListView = this.browse;
            this.bColumnChemin.PosIndex = 2;
            this.bColumnChemin.Text = "Chemin";
            this.bColumnChemin.Width = 120;
            // 
            // TemplatesList
            // 
            this.ClientSize = new System.Drawing.Size(448, 286);
            this.Intro = "Gérer dans cette fenêtre les canevas (modèles de présentation) de vos sites.";
            this.Name = "TemplatesList";
            this.Text = "Liste des canevas";
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
