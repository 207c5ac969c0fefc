namespace FicheStock
{
    partial class VisioCdesClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisioCdesClient));
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.browse2 = new Browse.Browse();
            this.bColCdeNoCde = new Browse.BrowseColumnHeader();
            this.bColCdeSite = new Browse.BrowseColumnHeader();
            this.bColCdeClient = new Browse.BrowseColumnHeader();
            this.bColCdeDateCde = new Browse.BrowseColumnHeader();
            this.bColCdeEtatCde = new Browse.BrowseColumnHeader();
            this.bColCdeRemise = new Browse.BrowseColumnHeader();
            this.bColCdeFdP = new Browse.BrowseColumnHeader();
            this.bColCdeTotalTTC = new Browse.BrowseColumnHeader();
            this.bColCdeProfil = new Browse.BrowseColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.vPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(545, 25);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Controls.Add(this.browse2);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 25);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(545, 182);
            this.vPanel2.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(470, 158);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // browse2
            // 
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCdeNoCde,
            this.bColCdeSite,
            this.bColCdeClient,
            this.bColCdeDateCde,
            this.bColCdeEtatCde,
            this.bColCdeRemise,
            this.bColCdeFdP,
            this.bColCdeTotalTTC,
            this.bColCdeProfil});
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.LigneTotal = true;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(545, 152);
            this.browse2.SmallImageList = this.imageList1;
            this.browse2.SqlAddColSelect = "COALESCE(entete.no_profil,\'0\'), entete.typecommande";
            this.browse2.SqlAddTable = ((string)(resources.GetObject("browse2.SqlAddTable")));
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "entete.no_si_entcdecli";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 0;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browse2_AvantAddColonneTaille);
            // 
            // bColCdeNoCde
            // 
            this.bColCdeNoCde.ChampSQL = "entete.no_si_entcdecli, entete.code_ent, entete.date_cde, entete.typecommande, ent" +
                "ete.no_external";
            this.bColCdeNoCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeNoCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeNoCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeNoCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeNoCde.FormatChamp = Listes.ColumnCasing.Code;
            this.bColCdeNoCde.IconPackImg = null;
            this.bColCdeNoCde.ListView = this.browse2;
            this.bColCdeNoCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeNoCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeNoCde.Text = "Numéro";
            this.bColCdeNoCde.Width = 70;
            // 
            // bColCdeSite
            // 
            this.bColCdeSite.ChampSQL = "site.libelle";
            this.bColCdeSite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeSite.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeSite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeSite.IconPackImg = null;
            this.bColCdeSite.ListView = this.browse2;
            this.bColCdeSite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeSite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeSite.Text = "Site Internet";
            this.bColCdeSite.Width = 90;
            // 
            // bColCdeClient
            // 
            this.bColCdeClient.ChampSQL = "membre.nom";
            this.bColCdeClient.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeClient.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeClient.FormatChamp = Listes.ColumnCasing.Nom;
            this.bColCdeClient.IconPackImg = null;
            this.bColCdeClient.ListView = this.browse2;
            this.bColCdeClient.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeClient.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeClient.Text = "Client";
            this.bColCdeClient.Width = 90;
            // 
            // bColCdeDateCde
            // 
            this.bColCdeDateCde.ChampSQL = "UPPER(entete.date_cde)";
            this.bColCdeDateCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeDateCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeDateCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeDateCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeDateCde.FormatChamp = Listes.ColumnCasing.Date;
            this.bColCdeDateCde.IconPackImg = null;
            this.bColCdeDateCde.ListView = this.browse2;
            this.bColCdeDateCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeDateCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeDateCde.Text = "Date de commande";
            this.bColCdeDateCde.Width = 90;
            // 
            // bColCdeEtatCde
            // 
            this.bColCdeEtatCde.ChampSQL = "entete.etat";
            this.bColCdeEtatCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeEtatCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeEtatCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeEtatCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeEtatCde.FormatChamp = Listes.ColumnCasing.Code;
            this.bColCdeEtatCde.IconPackImg = null;
            this.bColCdeEtatCde.ImageIndex = 0;
            this.bColCdeEtatCde.ListView = this.browse2;
            this.bColCdeEtatCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeEtatCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeEtatCde.Text = "Etat";
            this.bColCdeEtatCde.Width = 50;
            // 
            // bColCdeRemise
            // 
            this.bColCdeRemise.ChampSQL = "entete.remise_client";
            this.bColCdeRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeRemise.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeRemise.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeRemise.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeRemise.IconPackImg = null;
            this.bColCdeRemise.ListView = this.browse2;
            this.bColCdeRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeRemise.Text = "Remise client";
            this.bColCdeRemise.Width = 70;
            // 
            // bColCdeFdP
            // 
            this.bColCdeFdP.ChampSQL = "entete.frais_de_port";
            this.bColCdeFdP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeFdP.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeFdP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeFdP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeFdP.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeFdP.IconPackImg = null;
            this.bColCdeFdP.ListView = this.browse2;
            this.bColCdeFdP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeFdP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeFdP.Text = "Frais de port";
            this.bColCdeFdP.Width = 70;
            // 
            // bColCdeTotalTTC
            // 
            this.bColCdeTotalTTC.ChampSQL = "entete.totalttc";
            this.bColCdeTotalTTC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeTotalTTC.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeTotalTTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeTotalTTC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeTotalTTC.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeTotalTTC.IconPackImg = null;
            this.bColCdeTotalTTC.ListView = this.browse2;
            this.bColCdeTotalTTC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeTotalTTC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeTotalTTC.Text = "Total TTC";
            this.bColCdeTotalTTC.Width = 70;
            // 
            // bColCdeProfil
            // 
            this.bColCdeProfil.ChampSQL = "p.utilisateur";
            this.bColCdeProfil.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeProfil.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeProfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeProfil.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeProfil.FormatChamp = Listes.ColumnCasing.Nom;
            this.bColCdeProfil.IconPackImg = null;
            this.bColCdeProfil.ListView = this.browse2;
            this.bColCdeProfil.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeProfil.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColCdeProfil.Text = "Préparateur";
            this.bColCdeProfil.Width = 90;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.ImageIndex = 0;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.ImageIndex = 1;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle3.IconPackImg = null;
            this.bStyle3.IconSize = 32;
            this.bStyle3.ImageIndex = 2;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle4.IconPackImg = null;
            this.bStyle4.IconSize = 32;
            this.bStyle4.ImageIndex = 3;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // VisioCdesClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(200, 200);
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(624, 300);
            this.FormSize = new System.Drawing.Size(624, 300);
            this.FormWidth = 624;
            this.Name = "VisioCdesClient";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(545, 207);
            this.Titre = "Commandes clients";
            this.vToolTip.SetToolTip(this, "Commandes internet/ Réservations/Commandes clients/Devis  ");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventFlotant);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private Browse.Browse browse2;
        private Browse.BrowseColumnHeader bColCdeSite;
        private Browse.BrowseColumnHeader bColCdeClient;
        private Browse.BrowseColumnHeader bColCdeDateCde;
        private Browse.BrowseColumnHeader bColCdeEtatCde;
        private Browse.BrowseColumnHeader bColCdeRemise;
        private Browse.BrowseColumnHeader bColCdeFdP;
        private Browse.BrowseColumnHeader bColCdeTotalTTC;
        private Browse.BrowseColumnHeader bColCdeNoCde;
        private Browse.BrowseColumnHeader bColCdeProfil;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        private System.Windows.Forms.ImageList imageList1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        private Listes.BStyle bStyle4;
    }
}
