using System.Windows.Forms;
namespace SelectionUniversel.Filtres
{
    partial class ListeFiltre
    {
        private System.ComponentModel.IContainer components = null;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche orecherche1 = new Listes.ORecherche();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vToolTip.SetToolTip(this.vSeparator1, null);
            // 
            // vSeparator2
            // 
            this.vToolTip.SetToolTip(this.vSeparator2, null);
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Text = "Gestion des filtres. ";
            this.vToolTip.SetToolTip(this.vLabelTxt, null);
            // 
            // vButtonClose
            // 
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Enabled = false;
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            this.vButtonCreate.EnabledChanged += new System.EventHandler(this.vButtonCreate_EnabledChanged);
            // 
            // vButtonModify
            // 
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "filtre";
            this.vToolTip.SetToolTip(this.vPictureBox, null);
            // 
            // vTabControl
            // 
            this.vToolTip.SetToolTip(this.vTabControl, null);
            // 
            // vTabPageMain
            // 
            this.vToolTip.SetToolTip(this.vTabPageMain, null);
            // 
            // browse
            // 
            orecherche1.ColonneRecherche = this.browseColumnHeader1;
            orecherche1.OrdreCroissant = true;
            this.browse.ColonnesRecherche.Add(orecherche1);
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader3});
            this.browse.SqlAddTable = "mr_filtre AS f LEFT JOIN profil AS pf ON(pf.no_profil = f.no_profil)";
            this.browse.SqlChampDeReference = "f.no_mr_filtre";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, null);
            this.browse.TypeFormSaisie = "SelectionUniversel.Filtres.Modificationfiltres, SelectionUniversel";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "f.nom";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.browseColumnHeader1.Text = "Nom du filtre";
            this.browseColumnHeader1.Width = 150;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "pf.utilisateur";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
            this.browseColumnHeader3.Text = "Utilisateurs";
            this.browseColumnHeader3.Width = 90;
            // 
            // ListeFiltre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 286);
            this.Intro = "Gestion des filtres. ";
            this.Name = "ListeFiltre";
            this.Picture = "filtre";
            this.Rights = JaldaNex.CSTRights.Connected;
            this.Text = "Gestion des filtres";
            this.vToolTip.SetToolTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
