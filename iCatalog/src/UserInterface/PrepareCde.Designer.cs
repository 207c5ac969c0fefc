namespace iCatalog.UserInterface
{
    public partial class PrepareCde
    {
        private System.ComponentModel.IContainer components;

        #region Code généré par le Concepteur Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.browseCde = new Listes.ListeAvecBouton();
            this.bColCdeCritmod = new global::Browse.BrowseColumnHeader();
            this.bColCdeTaille = new global::Browse.BrowseColumnHeader();
            this.bColCdePrix = new global::Listes.BColumnHeader();
            this.bColCdeQteCde = new global::Browse.BrowseColumnHeader();
            this.bColCdeQteExp = new global::Browse.BrowseColumnHeader();
            this.bColCdeMontant = new global::Listes.BColumnHeader();
            this.browseColis = new Listes.ListeAvecBouton();
            this.bColumnColisIdColis = new global::Browse.BrowseColumnHeader();
            this.bColumnColisProfil = new global::Browse.BrowseColumnHeader();
            this.bColumnColisDateEnvoi = new global::Browse.BrowseColumnHeader();
            this.bColumnColisDateRec = new global::Browse.BrowseColumnHeader();
            this.bColumnColisTransporteur = new global::Browse.BrowseColumnHeader();
            this.vButtonBL = new MelnoBex.VButton();
            this.vGroupBoxColis = new MelnoBex.VGroupBox();
            this.vButtonModifierColis = new MelnoBex.VButton();
            this.vButtonAnnulColis = new MelnoBex.VButton();
            this.vButtonEnvoiColis = new MelnoBex.VButton();
            this.vButtonCreerColis = new MelnoBex.VButton();
            this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControlCde = new MelnoBex.VTabControl();
            this.vTabPageCde = new System.Windows.Forms.TabPage();
            this.vTabPageReste = new System.Windows.Forms.TabPage();
            this.vGroupBoxReglements = new MelnoBex.VGroupBox();
            this.vLabelResteAPayer = new MelnoBex.VLabel();
            this.browseRegl = new Listes.ListeAvecBouton();
            this.bColReglType = new global::Browse.BrowseColumnHeader();
            this.bColReglDate = new global::Browse.BrowseColumnHeader();
            this.bColReglMontant = new global::Browse.BrowseColumnHeader();
            this.bColReglTransacId = new global::Listes.BColumnHeader();
            this.vButtonNewRegl = new MelnoBex.VButton();
            this.vButtonModifCde = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonAnnulationTotale = new MelnoBex.VButton();
            this.vButtonChgAdresse = new MelnoBex.VButton();
            this.vGroupBoxCde = new MelnoBex.VGroupBox();
            this.vButtonEditionBons = new MelnoBex.VButton();
            this.diaporama1 = new SqlPhotosCollection.Diaporama();
            this.vSplitContainerMain = new MelnoBex.VSplitContainer();
            this.vSplitContainerCde = new MelnoBex.VSplitContainer();
            this.vSplitContainerColisRegl = new MelnoBex.VSplitContainer();
            this.vContextMenuChgAdresse = new MelnoBex.VContextMenu();
            this.vMenuItemChgLivraison = new MelnoBex.VMenuItem();
            this.vMenuItemChgFacturation = new MelnoBex.VMenuItem();
            this.vContextMenuReceptionColis = new MelnoBex.VContextMenu();
            this.vMenuItemColisRecu = new MelnoBex.VMenuItem();
            this.vMenuItemColisNonRecu = new MelnoBex.VMenuItem();
            this.avRechFileProfil = new RenraLix.AvRechFile();
            this.vButtonAffecter = new MelnoBex.VButton();
            this.vContextMenuEditionBons = new MelnoBex.VContextMenu();
            this.vMenuItemEditionBonPrepa = new MelnoBex.VMenuItem();
            this.vMenuItemEditionBonCde = new MelnoBex.VMenuItem();
            this.vMenuItemEditionFacture = new MelnoBex.VMenuItem();
            this.fiaNetSACResult1 = new FIANetSACResult();
            this.vGroupBoxColis.SuspendLayout();
            this.vTabControlCde.SuspendLayout();
            this.vTabPageCde.SuspendLayout();
            this.vGroupBoxReglements.SuspendLayout();
            this.vGroupBoxCde.SuspendLayout();
            this.vSplitContainerMain.Panel1.SuspendLayout();
            this.vSplitContainerMain.Panel2.SuspendLayout();
            this.vSplitContainerMain.SuspendLayout();
            this.vSplitContainerCde.Panel1.SuspendLayout();
            this.vSplitContainerCde.Panel2.SuspendLayout();
            this.vSplitContainerCde.SuspendLayout();
            this.vSplitContainerColisRegl.Panel1.SuspendLayout();
            this.vSplitContainerColisRegl.Panel2.SuspendLayout();
            this.vSplitContainerColisRegl.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseCde
            // 
            this.browseCde.ActiveLecture = false;
            this.browseCde.AllowDrop = true;
            this.browseCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCde.BCreer = null;
            this.browseCde.BModifier = null;
            this.browseCde.BSelect = null;
            this.browseCde.BSupprimer = null;
            this.browseCde.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCde.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCde.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCde.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseCde.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCde.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseCde.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCde.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCdeCritmod,
            this.bColCdeTaille,
            this.bColCdePrix,
            this.bColCdeQteCde,
            this.bColCdeQteExp,
            this.bColCdeMontant});
            this.browseCde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCde.Location = new System.Drawing.Point(3, 3);
            this.browseCde.Name = "browseCde";
            this.browseCde.SelectNiveauTree = 0;
            this.browseCde.Size = new System.Drawing.Size(537, 109);
            this.browseCde.TabIndex = 0;
            this.browseCde.TailleHeader = 20;
            this.browseCde.Tailleligne = 18;
            this.browseCde.TailleSupHeader = 20;
            this.browseCde.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseCde, "");
            this.browseCde.TreeColumn = null;
            this.browseCde.TypeFormSaisie = "";
            this.browseCde.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCde_SelectedIndexChanged);
            // 
            // bColCdeCritmod
            // 
            this.bColCdeCritmod.ChampSQL = "mod.code_modele";
            this.bColCdeCritmod.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeCritmod.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeCritmod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeCritmod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeCritmod.IconPackImg = null;
            this.bColCdeCritmod.ListView = this.browseCde;
            this.bColCdeCritmod.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeCritmod.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeCritmod.Text = "Produit";
            this.bColCdeCritmod.Width = 120;
            // 
            // bColCdeTaille
            // 
            this.bColCdeTaille.ChampSQL = "taille.libelle";
            this.bColCdeTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeTaille.FormatChamp = Listes.ColumnCasing.Style;
            this.bColCdeTaille.IconPackImg = null;
            this.bColCdeTaille.ListView = this.browseCde;
            this.bColCdeTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTaille.Text = "Taille";
            this.bColCdeTaille.Width = 70;
            // 
            // bColCdePrix
            // 
            this.bColCdePrix.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColCdePrix.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdePrix.ColForeColor = System.Drawing.Color.Black;
            this.bColCdePrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdePrix.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdePrix.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdePrix.IconPackImg = null;
            this.bColCdePrix.ListView = this.browseCde;
            this.bColCdePrix.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdePrix.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdePrix.Text = "PVUTTC";
            this.bColCdePrix.Width = 90;
            // 
            // bColCdeQteCde
            // 
            this.bColCdeQteCde.ChampSQL = "det.qte_cde";
            this.bColCdeQteCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeQteCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeQteCde.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColCdeQteCde.IconPackImg = null;
            this.bColCdeQteCde.ListView = this.browseCde;
            this.bColCdeQteCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeQteCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteCde.Text = "Qté. commandée";
            this.bColCdeQteCde.Width = 70;
            // 
            // bColCdeQteExp
            // 
            this.bColCdeQteExp.ChampSQL = "det.qte_exp";
            this.bColCdeQteExp.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteExp.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeQteExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteExp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeQteExp.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColCdeQteExp.IconPackImg = null;
            this.bColCdeQteExp.ListView = this.browseCde;
            this.bColCdeQteExp.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeQteExp.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteExp.Text = "Qté. expédiée";
            this.bColCdeQteExp.Width = 70;
            // 
            // bColCdeMontant
            // 
            this.bColCdeMontant.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColCdeMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeMontant.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeMontant.IconPackImg = null;
            this.bColCdeMontant.ListView = this.browseCde;
            this.bColCdeMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeMontant.Text = "Montant TTC";
            this.bColCdeMontant.Width = 90;
            // 
            // browseColis
            // 
            this.browseColis.ActiveLecture = false;
            this.browseColis.AllowDrop = true;
            this.browseColis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseColis.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseColis.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseColis.BCreer = null;
            this.browseColis.BModifier = null;
            this.browseColis.BSelect = null;
            this.browseColis.BSupprimer = null;
            this.browseColis.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseColis.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseColis.ColorGrille = System.Drawing.Color.LightGray;
            this.browseColis.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseColis.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseColis.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseColis.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseColis.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnColisIdColis,
            this.bColumnColisProfil,
            this.bColumnColisDateEnvoi,
            this.bColumnColisDateRec,
            this.bColumnColisTransporteur});
            this.browseColis.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseColis.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseColis.Location = new System.Drawing.Point(6, 19);
            this.browseColis.MultiSelect = true;
            this.browseColis.Name = "browseColis";
            this.browseColis.SelectNiveauTree = 0;
            this.browseColis.Size = new System.Drawing.Size(482, 88);
            this.browseColis.TabIndex = 1;
            this.browseColis.TailleHeader = 20;
            this.browseColis.Tailleligne = 18;
            this.browseColis.TailleSupHeader = 20;
            this.browseColis.Text = "browse2";
            this.vToolTip.SetToolTip(this.browseColis, "");
            this.browseColis.TreeColumn = null;
            this.browseColis.TypeFormSaisie = "";
            this.browseColis.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseColis_SelectedIndexChanged);
            // 
            // bColumnColisIdColis
            // 
            this.bColumnColisIdColis.ChampSQL = "colis.id_colis";
            this.bColumnColisIdColis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisIdColis.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisIdColis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisIdColis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisIdColis.IconPackImg = null;
            this.bColumnColisIdColis.ListView = this.browseColis;
            this.bColumnColisIdColis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisIdColis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisIdColis.Text = "ID Colis";
            this.bColumnColisIdColis.Width = 70;
            // 
            // bColumnColisProfil
            // 
            this.bColumnColisProfil.ChampSQL = "profil.utilisateur";
            this.bColumnColisProfil.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisProfil.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisProfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisProfil.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisProfil.IconPackImg = null;
            this.bColumnColisProfil.ListView = this.browseColis;
            this.bColumnColisProfil.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisProfil.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisProfil.Text = "Préparateur";
            this.bColumnColisProfil.Width = 70;
            // 
            // bColumnColisDateEnvoi
            // 
            this.bColumnColisDateEnvoi.ChampSQL = "colis.date_envoi";
            this.bColumnColisDateEnvoi.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateEnvoi.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisDateEnvoi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateEnvoi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisDateEnvoi.FormatChamp = Listes.ColumnCasing.DateTime;
            this.bColumnColisDateEnvoi.IconPackImg = null;
            this.bColumnColisDateEnvoi.ListView = this.browseColis;
            this.bColumnColisDateEnvoi.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisDateEnvoi.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateEnvoi.Text = "Date d\'envoi";
            this.bColumnColisDateEnvoi.Width = 90;
            // 
            // bColumnColisDateRec
            // 
            this.bColumnColisDateRec.ChampSQL = "colis.date_recu";
            this.bColumnColisDateRec.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateRec.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisDateRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisDateRec.FormatChamp = Listes.ColumnCasing.DateTime;
            this.bColumnColisDateRec.IconPackImg = null;
            this.bColumnColisDateRec.ListView = this.browseColis;
            this.bColumnColisDateRec.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisDateRec.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateRec.Text = "Date de réception";
            this.bColumnColisDateRec.Width = 90;
            // 
            // bColumnColisTransporteur
            // 
            this.bColumnColisTransporteur.ChampSQL = "colis.transporteur";
            this.bColumnColisTransporteur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisTransporteur.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisTransporteur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisTransporteur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisTransporteur.IconPackImg = null;
            this.bColumnColisTransporteur.ListView = this.browseColis;
            this.bColumnColisTransporteur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisTransporteur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisTransporteur.Text = "Transporteur";
            this.bColumnColisTransporteur.Width = 70;
            // 
            // vButtonBL
            // 
            this.vButtonBL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonBL.Enabled = false;
            this.vButtonBL.IconSize = 32;
            this.vButtonBL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBL.ImageFromIconPack = "imprimer";
            this.vButtonBL.Location = new System.Drawing.Point(393, 113);
            this.vButtonBL.MultiLineLabel = true;
            this.vButtonBL.Name = "vButtonBL";
            this.vButtonBL.Size = new System.Drawing.Size(95, 23);
            this.vButtonBL.TabIndex = 6;
            this.vButtonBL.Text = "E&dition du BL";
            this.vToolTip.SetToolTip(this.vButtonBL, "");
            this.vButtonBL.UseVisualStyleBackColor = true;
            this.vButtonBL.Click += new System.EventHandler(this.vButtonBL_Click);
            // 
            // vGroupBoxColis
            // 
            this.vGroupBoxColis.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxColis.Controls.Add(this.vButtonModifierColis);
            this.vGroupBoxColis.Controls.Add(this.vButtonAnnulColis);
            this.vGroupBoxColis.Controls.Add(this.vButtonEnvoiColis);
            this.vGroupBoxColis.Controls.Add(this.vButtonCreerColis);
            this.vGroupBoxColis.Controls.Add(this.browseColis);
            this.vGroupBoxColis.Controls.Add(this.vButtonBL);
            this.vGroupBoxColis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxColis.Location = new System.Drawing.Point(0, 52);
            this.vGroupBoxColis.Name = "vGroupBoxColis";
            this.vGroupBoxColis.Size = new System.Drawing.Size(494, 142);
            this.vGroupBoxColis.TabIndex = 12;
            this.vGroupBoxColis.TabStop = false;
            this.vGroupBoxColis.Text = "Colis envoyés";
            this.vToolTip.SetToolTip(this.vGroupBoxColis, "");
            // 
            // vButtonModifierColis
            // 
            this.vButtonModifierColis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonModifierColis.Enabled = false;
            this.vButtonModifierColis.IconSize = 16;
            this.vButtonModifierColis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonModifierColis.ImageFromIconPack = "Modifier";
            this.vButtonModifierColis.Location = new System.Drawing.Point(87, 113);
            this.vButtonModifierColis.MultiLineLabel = true;
            this.vButtonModifierColis.Name = "vButtonModifierColis";
            this.vButtonModifierColis.Size = new System.Drawing.Size(75, 23);
            this.vButtonModifierColis.TabIndex = 21;
            this.vButtonModifierColis.Text = "M&odifier";
            this.vToolTip.SetToolTip(this.vButtonModifierColis, "");
            this.vButtonModifierColis.UseVisualStyleBackColor = true;
            this.vButtonModifierColis.Click += new System.EventHandler(this.vButtonModifierColis_Click);
            // 
            // vButtonAnnulColis
            // 
            this.vButtonAnnulColis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonAnnulColis.Enabled = false;
            this.vButtonAnnulColis.IconSize = 32;
            this.vButtonAnnulColis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnulColis.ImageFromIconPack = "Annuler";
            this.vButtonAnnulColis.Location = new System.Drawing.Point(168, 113);
            this.vButtonAnnulColis.MultiLineLabel = true;
            this.vButtonAnnulColis.Name = "vButtonAnnulColis";
            this.vButtonAnnulColis.Size = new System.Drawing.Size(75, 23);
            this.vButtonAnnulColis.TabIndex = 20;
            this.vButtonAnnulColis.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonAnnulColis, "");
            this.vButtonAnnulColis.UseVisualStyleBackColor = true;
            this.vButtonAnnulColis.Click += new System.EventHandler(this.vButtonAnnulColis_Click);
            // 
            // vButtonEnvoiColis
            // 
            this.vButtonEnvoiColis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEnvoiColis.Enabled = false;
            this.vButtonEnvoiColis.IconSize = 32;
            this.vButtonEnvoiColis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEnvoiColis.ImageFromIconPack = "export";
            this.vButtonEnvoiColis.Location = new System.Drawing.Point(249, 113);
            this.vButtonEnvoiColis.MultiLineLabel = true;
            this.vButtonEnvoiColis.Name = "vButtonEnvoiColis";
            this.vButtonEnvoiColis.Size = new System.Drawing.Size(75, 23);
            this.vButtonEnvoiColis.TabIndex = 19;
            this.vButtonEnvoiColis.Text = "&Envoyer";
            this.vToolTip.SetToolTip(this.vButtonEnvoiColis, "");
            this.vButtonEnvoiColis.UseVisualStyleBackColor = true;
            this.vButtonEnvoiColis.Click += new System.EventHandler(this.vButtonEnvoiColis_Click);
            // 
            // vButtonCreerColis
            // 
            this.vButtonCreerColis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreerColis.IconSize = 16;
            this.vButtonCreerColis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreerColis.ImageFromIconPack = "livraison";
            this.vButtonCreerColis.Location = new System.Drawing.Point(6, 113);
            this.vButtonCreerColis.MultiLineLabel = true;
            this.vButtonCreerColis.Name = "vButtonCreerColis";
            this.vButtonCreerColis.Size = new System.Drawing.Size(75, 23);
            this.vButtonCreerColis.TabIndex = 18;
            this.vButtonCreerColis.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonCreerColis, "");
            this.vButtonCreerColis.UseVisualStyleBackColor = true;
            this.vButtonCreerColis.Click += new System.EventHandler(this.vButtonCreerColis_Click);
            // 
            // vButtonClose
            // 
            this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonClose.IconSize = 32;
            this.vButtonClose.Image = null;
            this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonClose.ImageFromIconPack = "Fermer";
            this.vButtonClose.Location = new System.Drawing.Point(674, 411);
            this.vButtonClose.MultiLineLabel = true;
            this.vButtonClose.Name = "vButtonClose";
            this.vButtonClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonClose.TabIndex = 13;
            this.vButtonClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            this.vButtonClose.UseVisualStyleBackColor = true;
            this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
            // 
            // vTabControlCde
            // 
            this.vTabControlCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlCde.Controls.Add(this.vTabPageCde);
            this.vTabControlCde.Controls.Add(this.vTabPageReste);
            this.vTabControlCde.Location = new System.Drawing.Point(6, 19);
            this.vTabControlCde.Name = "vTabControlCde";
            this.vTabControlCde.SelectedIndex = 0;
            this.vTabControlCde.Size = new System.Drawing.Size(551, 141);
            this.vTabControlCde.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTabControlCde, "");
            this.vTabControlCde.SelectedIndexChanged += new System.EventHandler(this.vTabControlCde_SelectedIndexChanged);
            // 
            // vTabPageCde
            // 
            this.vTabPageCde.Controls.Add(this.browseCde);
            this.vTabPageCde.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCde.Name = "vTabPageCde";
            this.vTabPageCde.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageCde.Size = new System.Drawing.Size(543, 115);
            this.vTabPageCde.TabIndex = 0;
            this.vTabPageCde.Text = "Commande";
            this.vToolTip.SetToolTip(this.vTabPageCde, "");
            this.vTabPageCde.UseVisualStyleBackColor = true;
            // 
            // vTabPageReste
            // 
            this.vTabPageReste.Location = new System.Drawing.Point(4, 22);
            this.vTabPageReste.Name = "vTabPageReste";
            this.vTabPageReste.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageReste.Size = new System.Drawing.Size(543, 115);
            this.vTabPageReste.TabIndex = 1;
            this.vTabPageReste.Text = "Reste à préparer";
            this.vToolTip.SetToolTip(this.vTabPageReste, "");
            this.vTabPageReste.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxReglements
            // 
            this.vGroupBoxReglements.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxReglements.Controls.Add(this.vLabelResteAPayer);
            this.vGroupBoxReglements.Controls.Add(this.browseRegl);
            this.vGroupBoxReglements.Controls.Add(this.vButtonNewRegl);
            this.vGroupBoxReglements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxReglements.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxReglements.Name = "vGroupBoxReglements";
            this.vGroupBoxReglements.Size = new System.Drawing.Size(239, 194);
            this.vGroupBoxReglements.TabIndex = 14;
            this.vGroupBoxReglements.TabStop = false;
            this.vGroupBoxReglements.Text = "Règlements";
            this.vToolTip.SetToolTip(this.vGroupBoxReglements, "");
            // 
            // vLabelResteAPayer
            // 
            this.vLabelResteAPayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelResteAPayer.BackColor = System.Drawing.Color.Transparent;
            this.vLabelResteAPayer.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelResteAPayer.Location = new System.Drawing.Point(88, 170);
            this.vLabelResteAPayer.Name = "vLabelResteAPayer";
            this.vLabelResteAPayer.Size = new System.Drawing.Size(145, 21);
            this.vLabelResteAPayer.TabIndex = 0;
            this.vLabelResteAPayer.Text = "Reste à payer :";
            this.vLabelResteAPayer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabelResteAPayer, "");
            // 
            // browseRegl
            // 
            this.browseRegl.ActiveLecture = false;
            this.browseRegl.AllowDrop = true;
            this.browseRegl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseRegl.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseRegl.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseRegl.BCreer = null;
            this.browseRegl.BModifier = null;
            this.browseRegl.BSelect = null;
            this.browseRegl.BSupprimer = null;
            this.browseRegl.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseRegl.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseRegl.ColorGrille = System.Drawing.Color.LightGray;
            this.browseRegl.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseRegl.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseRegl.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseRegl.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseRegl.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColReglType,
            this.bColReglDate,
            this.bColReglMontant,
            this.bColReglTransacId});
            this.browseRegl.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseRegl.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseRegl.Location = new System.Drawing.Point(7, 19);
            this.browseRegl.Name = "browseRegl";
            this.browseRegl.SelectNiveauTree = 0;
            this.browseRegl.Size = new System.Drawing.Size(226, 140);
            this.browseRegl.TabIndex = 22;
            this.browseRegl.TailleHeader = 20;
            this.browseRegl.Tailleligne = 18;
            this.browseRegl.TailleSupHeader = 20;
            this.browseRegl.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseRegl, "");
            this.browseRegl.TreeColumn = null;
            this.browseRegl.TypeFormSaisie = "";
            // 
            // bColReglType
            // 
            this.bColReglType.ChampSQL = "re.type_reg";
            this.bColReglType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglType.ColForeColor = System.Drawing.Color.Black;
            this.bColReglType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColReglType.FormatChamp = Listes.ColumnCasing.Style;
            this.bColReglType.IconPackImg = null;
            this.bColReglType.ListView = this.browseRegl;
            this.bColReglType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColReglType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglType.Text = "Type";
            this.bColReglType.Width = 50;
            // 
            // bColReglDate
            // 
            this.bColReglDate.ChampSQL = "regl.date_regl";
            this.bColReglDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglDate.ColForeColor = System.Drawing.Color.Black;
            this.bColReglDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColReglDate.FormatChamp = Listes.ColumnCasing.DateTime;
            this.bColReglDate.IconPackImg = null;
            this.bColReglDate.ListView = this.browseRegl;
            this.bColReglDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColReglDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglDate.Text = "Date";
            this.bColReglDate.Width = 90;
            // 
            // bColReglMontant
            // 
            this.bColReglMontant.ChampSQL = "regl.montant";
            this.bColReglMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglMontant.ColForeColor = System.Drawing.Color.Black;
            this.bColReglMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColReglMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColReglMontant.IconPackImg = null;
            this.bColReglMontant.ListView = this.browseRegl;
            this.bColReglMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColReglMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglMontant.Text = "Montant";
            this.bColReglMontant.Width = 70;
            // 
            // bColReglTransacId
            // 
            this.bColReglTransacId.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglTransacId.ColForeColor = System.Drawing.Color.Black;
            this.bColReglTransacId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglTransacId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColReglTransacId.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColReglTransacId.IconPackImg = null;
            this.bColReglTransacId.ListView = this.browseRegl;
            this.bColReglTransacId.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColReglTransacId.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColReglTransacId.Text = "ID Transaction";
            this.bColReglTransacId.Width = 90;
            // 
            // vButtonNewRegl
            // 
            this.vButtonNewRegl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonNewRegl.IconSize = 32;
            this.vButtonNewRegl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonNewRegl.ImageFromIconPack = "VReglement";
            this.vButtonNewRegl.Location = new System.Drawing.Point(7, 165);
            this.vButtonNewRegl.MultiLineLabel = true;
            this.vButtonNewRegl.Name = "vButtonNewRegl";
            this.vButtonNewRegl.Size = new System.Drawing.Size(75, 23);
            this.vButtonNewRegl.TabIndex = 21;
            this.vButtonNewRegl.Text = "&Nouveau";
            this.vToolTip.SetToolTip(this.vButtonNewRegl, "");
            this.vButtonNewRegl.UseVisualStyleBackColor = true;
            this.vButtonNewRegl.Click += new System.EventHandler(this.vButtonNewRegl_Click);
            // 
            // vButtonModifCde
            // 
            this.vButtonModifCde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonModifCde.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonModifCde.IconSize = 32;
            this.vButtonModifCde.Image = null;
            this.vButtonModifCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonModifCde.ImageFromIconPack = "Modifier";
            this.vButtonModifCde.Location = new System.Drawing.Point(6, 166);
            this.vButtonModifCde.MultiLineLabel = true;
            this.vButtonModifCde.Name = "vButtonModifCde";
            this.vButtonModifCde.Size = new System.Drawing.Size(75, 23);
            this.vButtonModifCde.TabIndex = 11;
            this.vButtonModifCde.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonModifCde, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonModifCde.UseVisualStyleBackColor = true;
            this.vButtonModifCde.Click += new System.EventHandler(this.vButtonModifCde_Click);
            // 
            // vButtonAnnulationTotale
            // 
            this.vButtonAnnulationTotale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAnnulationTotale.IconSize = 32;
            this.vButtonAnnulationTotale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnulationTotale.ImageFromIconPack = "Annuler";
            this.vButtonAnnulationTotale.Location = new System.Drawing.Point(434, 166);
            this.vButtonAnnulationTotale.MultiLineLabel = true;
            this.vButtonAnnulationTotale.Name = "vButtonAnnulationTotale";
            this.vButtonAnnulationTotale.Size = new System.Drawing.Size(123, 23);
            this.vButtonAnnulationTotale.TabIndex = 15;
            this.vButtonAnnulationTotale.Text = "Annulation &totale";
            this.vToolTip.SetToolTip(this.vButtonAnnulationTotale, "");
            this.vButtonAnnulationTotale.UseVisualStyleBackColor = true;
            this.vButtonAnnulationTotale.Click += new System.EventHandler(this.vButtonAnnulationTotale_Click);
            // 
            // vButtonChgAdresse
            // 
            this.vButtonChgAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonChgAdresse.IconSize = 32;
            this.vButtonChgAdresse.ImageFromIconPack = null;
            this.vButtonChgAdresse.Location = new System.Drawing.Point(305, 166);
            this.vButtonChgAdresse.MultiLineLabel = true;
            this.vButtonChgAdresse.Name = "vButtonChgAdresse";
            this.vButtonChgAdresse.Size = new System.Drawing.Size(123, 23);
            this.vButtonChgAdresse.TabIndex = 16;
            this.vButtonChgAdresse.Text = "Chan&gement adresse";
            this.vToolTip.SetToolTip(this.vButtonChgAdresse, "");
            this.vButtonChgAdresse.UseVisualStyleBackColor = true;
            this.vButtonChgAdresse.Click += new System.EventHandler(this.vButtonChgAdresse_Click);
            // 
            // vGroupBoxCde
            // 
            this.vGroupBoxCde.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCde.Controls.Add(this.vButtonEditionBons);
            this.vGroupBoxCde.Controls.Add(this.vTabControlCde);
            this.vGroupBoxCde.Controls.Add(this.vButtonChgAdresse);
            this.vGroupBoxCde.Controls.Add(this.vButtonModifCde);
            this.vGroupBoxCde.Controls.Add(this.vButtonAnnulationTotale);
            this.vGroupBoxCde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxCde.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxCde.Name = "vGroupBoxCde";
            this.vGroupBoxCde.Size = new System.Drawing.Size(563, 195);
            this.vGroupBoxCde.TabIndex = 15;
            this.vGroupBoxCde.TabStop = false;
            this.vGroupBoxCde.Text = "Gestion de la commande";
            this.vToolTip.SetToolTip(this.vGroupBoxCde, "");
            // 
            // vButtonEditionBons
            // 
            this.vButtonEditionBons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEditionBons.IconSize = 16;
            this.vButtonEditionBons.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEditionBons.ImageFromIconPack = "listeventes";
            this.vButtonEditionBons.Location = new System.Drawing.Point(87, 166);
            this.vButtonEditionBons.MultiLineLabel = true;
            this.vButtonEditionBons.Name = "vButtonEditionBons";
            this.vButtonEditionBons.Size = new System.Drawing.Size(113, 23);
            this.vButtonEditionBons.TabIndex = 17;
            this.vButtonEditionBons.Text = "Edition des &bons";
            this.vToolTip.SetToolTip(this.vButtonEditionBons, "");
            this.vButtonEditionBons.UseVisualStyleBackColor = true;
            this.vButtonEditionBons.Click += new System.EventHandler(this.vButtonEditionBons_Click);
            // 
            // diaporama1
            // 
            this.diaporama1.AllowDrop = true;
            this.diaporama1.BackColor = System.Drawing.SystemColors.Window;
            this.diaporama1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diaporama1.Location = new System.Drawing.Point(0, 0);
            this.diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Never;
            this.diaporama1.Name = "diaporama1";
            this.diaporama1.OnePictureOnly = false;
            this.diaporama1.PhotosSizeMax = 0;
            this.diaporama1.Size = new System.Drawing.Size(170, 195);
            this.diaporama1.SlideTime = 2000;
            this.diaporama1.TabIndex = 18;
            this.diaporama1.TitleDiaporamaByDefault = "Diaporama";
            this.vToolTip.SetToolTip(this.diaporama1, "");
            // 
            // vSplitContainerMain
            // 
            this.vSplitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainerMain.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainerMain.Name = "vSplitContainerMain";
            this.vSplitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainerMain.Panel1
            // 
            this.vSplitContainerMain.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Panel1.Controls.Add(this.vSplitContainerCde);
            this.vToolTip.SetToolTip(this.vSplitContainerMain.Panel1, "");
            // 
            // vSplitContainerMain.Panel2
            // 
            this.vSplitContainerMain.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Panel2.Controls.Add(this.vSplitContainerColisRegl);
            this.vToolTip.SetToolTip(this.vSplitContainerMain.Panel2, "");
            this.vSplitContainerMain.Size = new System.Drawing.Size(737, 393);
            this.vSplitContainerMain.SplitterDistance = 195;
            this.vSplitContainerMain.TabIndex = 19;
            this.vSplitContainerMain.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerMain, "");
            // 
            // vSplitContainerCde
            // 
            this.vSplitContainerCde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerCde.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainerCde.Name = "vSplitContainerCde";
            // 
            // vSplitContainerCde.Panel1
            // 
            this.vSplitContainerCde.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerCde.Panel1.Controls.Add(this.vGroupBoxCde);
            this.vToolTip.SetToolTip(this.vSplitContainerCde.Panel1, "");
            // 
            // vSplitContainerCde.Panel2
            // 
            this.vSplitContainerCde.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerCde.Panel2.Controls.Add(this.diaporama1);
            this.vToolTip.SetToolTip(this.vSplitContainerCde.Panel2, "");
            this.vSplitContainerCde.Size = new System.Drawing.Size(737, 195);
            this.vSplitContainerCde.SplitterDistance = 563;
            this.vSplitContainerCde.TabIndex = 0;
            this.vSplitContainerCde.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerCde, "");
            // 
            // vSplitContainerColisRegl
            // 
            this.vSplitContainerColisRegl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerColisRegl.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainerColisRegl.Name = "vSplitContainerColisRegl";
            // 
            // vSplitContainerColisRegl.Panel1
            // 
            this.vSplitContainerColisRegl.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerColisRegl.Panel1.Controls.Add(this.vGroupBoxColis);
            this.vSplitContainerColisRegl.Panel1.Controls.Add(this.fiaNetSACResult1);
            this.vToolTip.SetToolTip(this.vSplitContainerColisRegl.Panel1, "");
            // 
            // vSplitContainerColisRegl.Panel2
            // 
            this.vSplitContainerColisRegl.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerColisRegl.Panel2.Controls.Add(this.vGroupBoxReglements);
            this.vToolTip.SetToolTip(this.vSplitContainerColisRegl.Panel2, "");
            this.vSplitContainerColisRegl.Size = new System.Drawing.Size(737, 194);
            this.vSplitContainerColisRegl.SplitterDistance = 494;
            this.vSplitContainerColisRegl.TabIndex = 0;
            this.vSplitContainerColisRegl.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerColisRegl, "");
            // 
            // vContextMenuChgAdresse
            // 
            this.vContextMenuChgAdresse.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuChgAdresse.IconMenu = null;
            this.vContextMenuChgAdresse.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemChgLivraison,
            this.vMenuItemChgFacturation});
            // 
            // vMenuItemChgLivraison
            // 
            this.vMenuItemChgLivraison.Image = null;
            this.vMenuItemChgLivraison.ImageFromIconPack = null;
            this.vMenuItemChgLivraison.Index = 0;
            this.vMenuItemChgLivraison.OwnerDraw = true;
            this.vMenuItemChgLivraison.Text = "Adresse de livraison";
            // 
            // vMenuItemChgFacturation
            // 
            this.vMenuItemChgFacturation.Image = null;
            this.vMenuItemChgFacturation.ImageFromIconPack = null;
            this.vMenuItemChgFacturation.Index = 1;
            this.vMenuItemChgFacturation.OwnerDraw = true;
            this.vMenuItemChgFacturation.Text = "Adresse de facturation";
            // 
            // vContextMenuReceptionColis
            // 
            this.vContextMenuReceptionColis.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuReceptionColis.IconMenu = null;
            this.vContextMenuReceptionColis.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemColisRecu,
            this.vMenuItemColisNonRecu});
            // 
            // vMenuItemColisRecu
            // 
            this.vMenuItemColisRecu.Image = null;
            this.vMenuItemColisRecu.ImageFromIconPack = null;
            this.vMenuItemColisRecu.Index = 0;
            this.vMenuItemColisRecu.OwnerDraw = true;
            this.vMenuItemColisRecu.Text = "Reçu";
            // 
            // vMenuItemColisNonRecu
            // 
            this.vMenuItemColisNonRecu.Image = null;
            this.vMenuItemColisNonRecu.ImageFromIconPack = null;
            this.vMenuItemColisNonRecu.Index = 1;
            this.vMenuItemColisNonRecu.OwnerDraw = true;
            this.vMenuItemColisNonRecu.Text = "Non Reçu";
            // 
            // avRechFileProfil
            // 
            this.avRechFileProfil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avRechFileProfil.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileProfil.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileProfil.IgnoreRef = "";
            this.avRechFileProfil.Location = new System.Drawing.Point(12, 411);
            this.avRechFileProfil.Name = "avRechFileProfil";
            this.avRechFileProfil.PreActiveRechereche = false;
            this.avRechFileProfil.Size = new System.Drawing.Size(121, 21);
            this.avRechFileProfil.SqlAddTable = "profil";
            this.avRechFileProfil.SqlChampDeReference = "no_profil";
            this.avRechFileProfil.TabIndex = 22;
            this.avRechFileProfil.TableToUse = RenraLix.AvRechFile.table.PROFIL;
            this.avRechFileProfil.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileProfil, "");
            // 
            // vButtonAffecter
            // 
            this.vButtonAffecter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonAffecter.IconSize = 32;
            this.vButtonAffecter.ImageFromIconPack = null;
            this.vButtonAffecter.Location = new System.Drawing.Point(139, 409);
            this.vButtonAffecter.MultiLineLabel = true;
            this.vButtonAffecter.Name = "vButtonAffecter";
            this.vButtonAffecter.Size = new System.Drawing.Size(75, 23);
            this.vButtonAffecter.TabIndex = 21;
            this.vButtonAffecter.Text = "Affecter";
            this.vToolTip.SetToolTip(this.vButtonAffecter, "Affecter la commande au profil sélectionné");
            this.vButtonAffecter.UseVisualStyleBackColor = true;
            this.vButtonAffecter.Click += new System.EventHandler(this.vButtonAffecter_Click);
            // 
            // vContextMenuEditionBons
            // 
            this.vContextMenuEditionBons.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuEditionBons.IconMenu = null;
            this.vContextMenuEditionBons.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemEditionBonPrepa,
            this.vMenuItemEditionBonCde,
            this.vMenuItemEditionFacture});
            // 
            // vMenuItemEditionBonPrepa
            // 
            this.vMenuItemEditionBonPrepa.Image = null;
            this.vMenuItemEditionBonPrepa.ImageFromIconPack = null;
            this.vMenuItemEditionBonPrepa.Index = 0;
            this.vMenuItemEditionBonPrepa.OwnerDraw = true;
            this.vMenuItemEditionBonPrepa.Text = "Bon de &préparation";
            // 
            // vMenuItemEditionBonCde
            // 
            this.vMenuItemEditionBonCde.Image = null;
            this.vMenuItemEditionBonCde.ImageFromIconPack = null;
            this.vMenuItemEditionBonCde.Index = 1;
            this.vMenuItemEditionBonCde.OwnerDraw = true;
            this.vMenuItemEditionBonCde.Text = "Bon de &commande";
            // 
            // vMenuItemEditionFacture
            // 
            this.vMenuItemEditionFacture.Enabled = false;
            this.vMenuItemEditionFacture.Image = null;
            this.vMenuItemEditionFacture.ImageFromIconPack = null;
            this.vMenuItemEditionFacture.Index = 2;
            this.vMenuItemEditionFacture.OwnerDraw = true;
            this.vMenuItemEditionFacture.Text = "&Facture";
            // 
            // fiaNetSACResult1
            // 
            this.fiaNetSACResult1.Dock = System.Windows.Forms.DockStyle.Top;
            this.fiaNetSACResult1.Location = new System.Drawing.Point(0, 0);
            this.fiaNetSACResult1.Name = "fiaNetSACResult1";
            this.fiaNetSACResult1.Size = new System.Drawing.Size(494, 52);
            this.fiaNetSACResult1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.fiaNetSACResult1, "");
            // 
            // PrepareCde
            // 
            this.AcceptButton = this.vButtonCreerColis;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonClose;
            this.ClientSize = new System.Drawing.Size(761, 446);
            this.Controls.Add(this.avRechFileProfil);
            this.Controls.Add(this.vButtonAffecter);
            this.Controls.Add(this.vSplitContainerMain);
            this.Controls.Add(this.vButtonClose);
            this.Name = "PrepareCde";
            this.Text = "Préparation de la commande :";
            this.vToolTip.SetToolTip(this, "");
            this.Shown += new System.EventHandler(this.PrepareCde_Shown);
            this.vGroupBoxColis.ResumeLayout(false);
            this.vTabControlCde.ResumeLayout(false);
            this.vTabPageCde.ResumeLayout(false);
            this.vGroupBoxReglements.ResumeLayout(false);
            this.vGroupBoxCde.ResumeLayout(false);
            this.vSplitContainerMain.Panel1.ResumeLayout(false);
            this.vSplitContainerMain.Panel2.ResumeLayout(false);
            this.vSplitContainerMain.ResumeLayout(false);
            this.vSplitContainerCde.Panel1.ResumeLayout(false);
            this.vSplitContainerCde.Panel2.ResumeLayout(false);
            this.vSplitContainerCde.ResumeLayout(false);
            this.vSplitContainerColisRegl.Panel1.ResumeLayout(false);
            this.vSplitContainerColisRegl.Panel2.ResumeLayout(false);
            this.vSplitContainerColisRegl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Listes.ListeAvecBouton browseCde;
        private Listes.ListeAvecBouton browseColis;
        private Listes.ListeAvecBouton browseRegl;
        private MelnoBex.VButton vButtonBL;
        private MelnoBex.VGroupBox vGroupBoxColis;
        private global::Browse.BrowseColumnHeader bColCdeCritmod;
        private global::Browse.BrowseColumnHeader bColCdeTaille;
        private global::Browse.BrowseColumnHeader bColCdeQteCde;
        private global::Browse.BrowseColumnHeader bColCdeQteExp;
        private global::Browse.BrowseColumnHeader bColumnColisIdColis;
        private global::Browse.BrowseColumnHeader bColumnColisProfil;
        private global::Browse.BrowseColumnHeader bColumnColisDateEnvoi;
        private global::Browse.BrowseColumnHeader bColumnColisDateRec;
        private global::Browse.BrowseColumnHeader bColumnColisTransporteur;
        private MelnoBex.Templates.VButtonTemplate vButtonClose;
        private MelnoBex.VTabControl vTabControlCde;
        private System.Windows.Forms.TabPage vTabPageCde;
        private System.Windows.Forms.TabPage vTabPageReste;
        private MelnoBex.VGroupBox vGroupBoxReglements;
        private MelnoBex.Templates.VButtonTemplate vButtonModifCde;
        private MelnoBex.VButton vButtonAnnulationTotale;
        private MelnoBex.VButton vButtonChgAdresse;
        private MelnoBex.VButton vButtonEnvoiColis;
        private MelnoBex.VButton vButtonCreerColis;
        private MelnoBex.VButton vButtonAnnulColis;
        private MelnoBex.VGroupBox vGroupBoxCde;
        private SqlPhotosCollection.Diaporama diaporama1;
        private MelnoBex.VSplitContainer vSplitContainerMain;
        private MelnoBex.VSplitContainer vSplitContainerCde;
        private MelnoBex.VSplitContainer vSplitContainerColisRegl;
        private MelnoBex.VButton vButtonNewRegl;
        private MelnoBex.VLabel vLabelResteAPayer;
        private global::Browse.BrowseColumnHeader bColReglDate;
        private global::Browse.BrowseColumnHeader bColReglMontant;
        private global::Browse.BrowseColumnHeader bColReglType;
        private MelnoBex.VContextMenu vContextMenuChgAdresse;
        private MelnoBex.VMenuItem vMenuItemChgLivraison;
        private MelnoBex.VMenuItem vMenuItemChgFacturation;
        private MelnoBex.VButton vButtonEditionBons;
        private MelnoBex.VContextMenu vContextMenuReceptionColis;
        private MelnoBex.VMenuItem vMenuItemColisRecu;
        private MelnoBex.VMenuItem vMenuItemColisNonRecu;
        private RenraLix.AvRechFile avRechFileProfil;
        private MelnoBex.VButton vButtonAffecter;
        private MelnoBex.VContextMenu vContextMenuEditionBons;
        private MelnoBex.VMenuItem vMenuItemEditionBonPrepa;
        private MelnoBex.VMenuItem vMenuItemEditionBonCde;
        private MelnoBex.VMenuItem vMenuItemEditionFacture;
        private Listes.BColumnHeader bColCdePrix;
        private Listes.BColumnHeader bColCdeMontant;
        private Listes.BColumnHeader bColReglTransacId;
        private MelnoBex.VButton vButtonModifierColis;
        private FIANetSACResult fiaNetSACResult1;
    }
}
