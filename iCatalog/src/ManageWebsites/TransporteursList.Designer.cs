namespace iCatalog.ManageWebsites
{
    partial class TransporteursList
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            this.bColumnNom = new Browse.BrowseColumnHeader();
            this.bColumnSite = new Browse.BrowseColumnHeader();
            this.bColumnPays = new Browse.BrowseColumnHeader();
            this.bColumnProvince = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(372, 40);
            this.vLabelTxt.Text = "Gérer dans cette fenêtre vos transporteurs pour chacun de vos sites.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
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
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(89, 249);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(170, 249);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.AutorisationDeModification = true;
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnSite,
            this.bColumnNom,
            this.bColumnPays,
            this.bColumnProvince});
            this.browse.Rights = JaldaNex.CSTRights.SITemplate_write;
            this.browse.SqlAddTable = "si_transporteur AS trp LEFT JOIN si_site AS s ON (s.no_si_site = trp.no_si_site)" +
                " LEFT JOIN magasin AS m ON (m.no_magasin = s.no_magasin) LEFT JOIN pays AS p ON" +
                " (p.no_pays = m.no_pays)";
            this.browse.SqlChampDeReference = "trp.no_si_transporteur";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "iCatalog.ManageWebsites.TransporteurModif, iCatalog";
            // 
            // bColumnNom
            // 
            this.bColumnNom.ChampSQL = "trp.Nom";
            this.bColumnNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNom.ColForeColor = System.Drawing.Color.Black;
            this.bColumnNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnNom.IconPackImg = null;
            this.bColumnNom.ListView = this.browse;
            this.bColumnNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnNom.PosIndex = 1;
            this.bColumnNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnNom.Text = "Transporteur";
            this.bColumnNom.Width = 120;
            // 
            // bColumnSite
            // 
            this.bColumnSite.ChampSQL = "s.Libelle";
            this.bColumnSite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnSite.ColForeColor = System.Drawing.Color.Black;
            this.bColumnSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnSite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnSite.IconPackImg = null;
            this.bColumnSite.ListView = this.browse;
            this.bColumnSite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnSite.PosIndex = 0;
            this.bColumnSite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnSite.Text = "Site";
            this.bColumnSite.Width = 90;
            // 
            // bColumnPays
            // 
            this.bColumnPays.ChampSQL = "p.pays";
            this.bColumnPays.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnPays.ColForeColor = System.Drawing.Color.Black;
            this.bColumnPays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnPays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnPays.IconPackImg = null;
            this.bColumnPays.ListView = this.browse;
            this.bColumnPays.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnPays.PosIndex = 2;
            this.bColumnPays.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnPays.Text = "Pays de départ des colis";
            this.bColumnPays.Width = 100;
            // 
            // bColumnProvince
            // 
            this.bColumnProvince.ChampSQL = "p.province";
            this.bColumnProvince.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnProvince.ColForeColor = System.Drawing.Color.Black;
            this.bColumnProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnProvince.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnProvince.IconPackImg = null;
            this.bColumnProvince.ListView = this.browse;
            this.bColumnProvince.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnProvince.PosIndex = 3;
            this.bColumnProvince.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnProvince.Text = "Province de départ des colis";
            this.bColumnProvince.Width = 120;
            // 
            // TransporteursList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 286);
            this.Intro = "Gérer dans cette fenêtre vos transporteurs pour chacun de vos sites.";
            this.Name = "TransporteursList";
            this.Text = "Liste des transporteurs";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Browse.BrowseColumnHeader bColumnNom;
        private Browse.BrowseColumnHeader bColumnSite;
        private Browse.BrowseColumnHeader bColumnPays;
        private Browse.BrowseColumnHeader bColumnProvince;
    }
}
