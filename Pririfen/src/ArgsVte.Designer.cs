namespace Pririfen
{
    partial class ArgsVte
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.bMapp = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new MelnoBex.VPanel();
            this.avRepertoire1 = new RenraLix.AvRepertoire();
            this.vArchive = new MelnoBex.VCheckBox();
            this.vCheckSupp = new MelnoBex.VCheckBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avRFS = new RenraLix.AvRechFile();
            this.avVendeur = new RenraLix.AvRechFile();
            this.vForceMaj = new MelnoBex.VCheckBox();
            this.vSansStock = new MelnoBex.VCheckBox();
            this.vModifVte = new MelnoBex.VCheckBox();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.ftpConfigurator1 = new CronDesigner.LocalControls.FTPConfigurator();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vPanel1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 0;
            this.browseColumnHeader2.ListView = this.bMapp;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Magasin";
            this.browseColumnHeader2.Width = 90;
            // 
            // bMapp
            // 
            this.bMapp.ActiveLecture = false;
            this.bMapp.AllowDrop = true;
            this.bMapp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bMapp.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.bMapp.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bMapp.BCreer = null;
            this.bMapp.BLien = null;
            this.bMapp.BModifier = null;
            this.bMapp.BSelect = null;
            this.bMapp.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.browseColumnHeader2;
            oRecherche1.OrdreCroissant = false;
            this.bMapp.ColonnesRecherche.Add(oRecherche1);
            this.bMapp.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bMapp.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bMapp.ColorGrille = System.Drawing.Color.LightGray;
            this.bMapp.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            this.bMapp.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bMapp.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            this.bMapp.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bMapp.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader2,
            this.browseColumnHeader1});
            this.bMapp.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bMapp.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bMapp.LinkedTabForms = null;
            this.bMapp.Location = new System.Drawing.Point(6, 19);
            this.bMapp.Name = "bMapp";
            this.bMapp.SaisieBox = true;
            this.bMapp.SelectNiveauTree = 0;
            this.bMapp.Size = new System.Drawing.Size(269, 640);
            this.bMapp.SqlAddTable = "magasin AS mag LEFT JOIN societe AS soc ON(soc.no_societe = mag.no_societe)";
            this.bMapp.SqlAddWhereAvancer = "";
            this.bMapp.SqlChampDeReference = "mag.no_magasin";
            this.bMapp.SqlHavingFiltre = "";
            this.bMapp.SQLLien = "";
            this.bMapp.SupportLocalization = false;
            this.bMapp.TabIndex = 0;
            this.bMapp.TailleHeader = 20;
            this.bMapp.Tailleligne = 18;
            this.bMapp.TailleSupHeader = 20;
            this.bMapp.Text = "browse1";
            this.vTooltip1.SetToolTip(this.bMapp, "");
            this.bMapp.TreeColumn = null;
            this.bMapp.TypeFormSaisie = "";
            this.bMapp.ValideEdit += new Listes.BListView.PEdit(this.bMapp_ValideEdit);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "\'\'";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.ColonneEdit = true;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.bMapp;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Numéro Pririfen";
            this.browseColumnHeader1.Width = 120;
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.avRepertoire1);
            this.vPanel1.Controls.Add(this.vArchive);
            this.vPanel1.Controls.Add(this.vCheckSupp);
            this.vPanel1.Controls.Add(this.vLabel2);
            this.vPanel1.Controls.Add(this.vLabel1);
            this.vPanel1.Controls.Add(this.avRFS);
            this.vPanel1.Controls.Add(this.avVendeur);
            this.vPanel1.Controls.Add(this.vForceMaj);
            this.vPanel1.Controls.Add(this.vSansStock);
            this.vPanel1.Controls.Add(this.vModifVte);
            this.vPanel1.Controls.Add(this.vGroupBox2);
            this.vPanel1.Controls.Add(this.ftpConfigurator1);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 671);
            this.vPanel1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // avRepertoire1
            // 
            this.avRepertoire1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRepertoire1.BackColor = System.Drawing.SystemColors.Control;
            this.avRepertoire1.Enabled = false;
            this.avRepertoire1.Location = new System.Drawing.Point(30, 322);
            this.avRepertoire1.Name = "avRepertoire1";
            this.avRepertoire1.Repertoire = "";
            this.avRepertoire1.Size = new System.Drawing.Size(359, 20);
            this.avRepertoire1.TabIndex = 19;
            this.vTooltip1.SetToolTip(this.avRepertoire1, "");
            // 
            // vArchive
            // 
            this.vArchive.AutoSize = true;
            this.vArchive.BackColor = System.Drawing.Color.Transparent;
            this.vArchive.ImageFromIconPack = null;
            this.vArchive.Location = new System.Drawing.Point(3, 299);
            this.vArchive.Name = "vArchive";
            this.vArchive.Size = new System.Drawing.Size(65, 17);
            this.vArchive.TabIndex = 18;
            this.vArchive.Text = "Archiver";
            this.vTooltip1.SetToolTip(this.vArchive, "");
            this.vArchive.UseVisualStyleBackColor = true;
            this.vArchive.CheckedChanged += new System.EventHandler(this.vArchive_CheckedChanged);
            // 
            // vCheckSupp
            // 
            this.vCheckSupp.AutoSize = true;
            this.vCheckSupp.BackColor = System.Drawing.Color.Transparent;
            this.vCheckSupp.ImageFromIconPack = null;
            this.vCheckSupp.Location = new System.Drawing.Point(3, 276);
            this.vCheckSupp.Name = "vCheckSupp";
            this.vCheckSupp.Size = new System.Drawing.Size(203, 17);
            this.vCheckSupp.TabIndex = 9;
            this.vCheckSupp.Text = "Supprimer les fichiers après traitement";
            this.vTooltip1.SetToolTip(this.vCheckSupp, "");
            this.vCheckSupp.UseVisualStyleBackColor = true;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(0, 249);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(208, 21);
            this.vLabel2.TabIndex = 7;
            this.vLabel2.Text = "Sous-famille par défaut";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(0, 222);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(207, 21);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Vendeur";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // avRFS
            // 
            this.avRFS.BackColor = System.Drawing.SystemColors.Control;
            this.avRFS.FormSize = new System.Drawing.Size(0, 0);
            this.avRFS.IgnoreRef = "";
            this.avRFS.Location = new System.Drawing.Point(213, 249);
            this.avRFS.Name = "avRFS";
            this.avRFS.PreActiveRechereche = false;
            this.avRFS.Size = new System.Drawing.Size(176, 21);
            this.avRFS.TabIndex = 8;
            this.avRFS.TableToUse = RenraLix.AvRechFile.table.SousFamille;
            this.avRFS.Titre = "";
            this.vTooltip1.SetToolTip(this.avRFS, "");
            // 
            // avVendeur
            // 
            this.avVendeur.BackColor = System.Drawing.SystemColors.Control;
            this.avVendeur.FormSize = new System.Drawing.Size(0, 0);
            this.avVendeur.IgnoreRef = "";
            this.avVendeur.Location = new System.Drawing.Point(213, 222);
            this.avVendeur.Name = "avVendeur";
            this.avVendeur.PreActiveRechereche = false;
            this.avVendeur.Size = new System.Drawing.Size(176, 21);
            this.avVendeur.TabIndex = 6;
            this.avVendeur.TableToUse = RenraLix.AvRechFile.table.Vendeur;
            this.avVendeur.Titre = "";
            this.vTooltip1.SetToolTip(this.avVendeur, "");
            // 
            // vForceMaj
            // 
            this.vForceMaj.AutoSize = true;
            this.vForceMaj.BackColor = System.Drawing.Color.Transparent;
            this.vForceMaj.ImageFromIconPack = null;
            this.vForceMaj.Location = new System.Drawing.Point(3, 199);
            this.vForceMaj.Name = "vForceMaj";
            this.vForceMaj.Size = new System.Drawing.Size(262, 17);
            this.vForceMaj.TabIndex = 4;
            this.vForceMaj.Text = "Forcer la mise à jour des ventes après l\'importation";
            this.vTooltip1.SetToolTip(this.vForceMaj, "");
            this.vForceMaj.UseVisualStyleBackColor = true;
            // 
            // vSansStock
            // 
            this.vSansStock.AutoSize = true;
            this.vSansStock.BackColor = System.Drawing.Color.Transparent;
            this.vSansStock.ImageFromIconPack = null;
            this.vSansStock.Location = new System.Drawing.Point(3, 176);
            this.vSansStock.Name = "vSansStock";
            this.vSansStock.Size = new System.Drawing.Size(219, 17);
            this.vSansStock.TabIndex = 3;
            this.vSansStock.Text = "Importer les ventes sans modifier le stock";
            this.vTooltip1.SetToolTip(this.vSansStock, "");
            this.vSansStock.UseVisualStyleBackColor = true;
            // 
            // vModifVte
            // 
            this.vModifVte.AutoSize = true;
            this.vModifVte.BackColor = System.Drawing.Color.Transparent;
            this.vModifVte.ImageFromIconPack = null;
            this.vModifVte.Location = new System.Drawing.Point(3, 153);
            this.vModifVte.Name = "vModifVte";
            this.vModifVte.Size = new System.Drawing.Size(205, 17);
            this.vModifVte.TabIndex = 2;
            this.vModifVte.Text = "Modifier les ventes si elles ont changé";
            this.vTooltip1.SetToolTip(this.vModifVte, "");
            this.vModifVte.UseVisualStyleBackColor = true;
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.bMapp);
            this.vGroupBox2.Location = new System.Drawing.Point(401, 3);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(281, 665);
            this.vGroupBox2.TabIndex = 1;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Mappage des magasins";
            this.vTooltip1.SetToolTip(this.vGroupBox2, "");
            // 
            // ftpConfigurator1
            // 
            this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.ftpConfigurator1.Location = new System.Drawing.Point(3, 3);
            this.ftpConfigurator1.Name = "ftpConfigurator1";
            this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
            this.ftpConfigurator1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.ftpConfigurator1, "");
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // ArgsVte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsVte";
            this.Size = new System.Drawing.Size(707, 700);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vPanel1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VTooltip vTooltip1;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private CronDesigner.LocalControls.FTPConfigurator ftpConfigurator1;
        private Browse.Browse bMapp;
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private RenraLix.AvRechFile avRFS;
        private RenraLix.AvRechFile avVendeur;
        private MelnoBex.VCheckBox vForceMaj;
        private MelnoBex.VCheckBox vSansStock;
        private MelnoBex.VCheckBox vModifVte;
        private MelnoBex.VCheckBox vCheckSupp;
        private RenraLix.AvRepertoire avRepertoire1;
        private MelnoBex.VCheckBox vArchive;
    }
}
