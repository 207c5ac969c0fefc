using Listes;
namespace Pririfen
{
    partial class ArgsPririfen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.bMapp = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new MelnoBex.VPanel();
            this.avMultiMag1 = new LanveTo.AvMultiMag();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
            this.avFournisseur = new RenraLix.AvRechFile();
            this.vDate = new MelnoBex.VTextBox();
            this.vJour = new MelnoBex.VNumericUpDown();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vVente = new MelnoBex.VCheckBox();
            this.vMagasin = new MelnoBex.VCheckBox();
            this.vArticle = new MelnoBex.VCheckBox();
            this.vLabel17 = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vPanel1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 0;
            this.browseColumnHeader2.ListView = this.bMapp;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 0;
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.Text = "Magasin";
            this.browseColumnHeader2.Width = 90;
            // 
            // bMapp
            // 
            this.bMapp.ActiveLecture = false;
            this.bMapp.AllowDrop = true;
            this.bMapp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.bMapp.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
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
            this.bMapp.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bMapp.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bMapp.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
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
            this.bMapp.Size = new System.Drawing.Size(298, 169);
            this.bMapp.SqlAddTable = "magasin AS mag LEFT JOIN societe AS soc ON(soc.no_societe = mag.no_societe)";
            this.bMapp.SqlAddWhereAvancer = "";
            this.bMapp.SqlChampDeReference = "mag.no_magasin";
            this.bMapp.SqlHavingFiltre = "";
            this.bMapp.SQLLien = "";
            this.bMapp.SupportLocalization = false;
            this.bMapp.TabIndex = 23;
            this.bMapp.TailleHeader = 20;
            this.bMapp.Tailleligne = 18;
            this.bMapp.TailleSupHeader = 20;
            this.bMapp.Text = "browse1";
            this.vTooltip1.SetToolTip(this.bMapp, "");
            this.bMapp.TreeColumn = null;
            this.bMapp.TypeFormSaisie = "";
            this.bMapp.ValideEdit += new Listes.BListView.PEdit(bMapp_ValideEdit);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "\'\'";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.ColonneEdit = true;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.bMapp;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 1;
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.Text = "Numéro Pririfen";
            this.browseColumnHeader1.Width = 120;
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.avMultiMag1);
            this.vPanel1.Controls.Add(this.vGroupBox2);
            this.vPanel1.Controls.Add(this.sendWorkControl1);
            this.vPanel1.Controls.Add(this.avFournisseur);
            this.vPanel1.Controls.Add(this.vDate);
            this.vPanel1.Controls.Add(this.vJour);
            this.vPanel1.Controls.Add(this.vLabel2);
            this.vPanel1.Controls.Add(this.vLabel1);
            this.vPanel1.Controls.Add(this.vVente);
            this.vPanel1.Controls.Add(this.vMagasin);
            this.vPanel1.Controls.Add(this.vArticle);
            this.vPanel1.Controls.Add(this.vLabel17);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 781);
            this.vPanel1.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // avMultiMag1
            // 
            this.avMultiMag1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.avMultiMag1.BackColor = System.Drawing.SystemColors.Control;
            this.avMultiMag1.Location = new System.Drawing.Point(0, 343);
            this.avMultiMag1.Name = "avMultiMag1";
            this.avMultiMag1.Size = new System.Drawing.Size(685, 344);
            this.avMultiMag1.TabIndex = 22;
            this.vTooltip1.SetToolTip(this.avMultiMag1, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.bMapp);
            this.vGroupBox2.Location = new System.Drawing.Point(0, 143);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(310, 194);
            this.vGroupBox2.TabIndex = 25;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Mappage des magasins";
            this.vTooltip1.SetToolTip(this.vGroupBox2, "");
            // 
            // sendWorkControl1
            // 
            this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sendWorkControl1.AutoName = true;
            this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
            this.sendWorkControl1.Compression = true;
            this.sendWorkControl1.EMail = "";
            this.sendWorkControl1.Filename = "Automatique";
            this.sendWorkControl1.FilePath = "";
            this.sendWorkControl1.Location = new System.Drawing.Point(316, 0);
            this.sendWorkControl1.Name = "sendWorkControl1";
            this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP;
            this.sendWorkControl1.Size = new System.Drawing.Size(369, 340);
            this.sendWorkControl1.TabIndex = 27;
            this.vTooltip1.SetToolTip(this.sendWorkControl1, "");
            // 
            // avFournisseur
            // 
            this.avFournisseur.BackColor = System.Drawing.SystemColors.Control;
            this.avFournisseur.FormSize = new System.Drawing.Size(0, 0);
            this.avFournisseur.IgnoreRef = "";
            this.avFournisseur.Location = new System.Drawing.Point(146, 3);
            this.avFournisseur.Name = "avFournisseur";
            this.avFournisseur.Size = new System.Drawing.Size(164, 21);
            this.avFournisseur.TabIndex = 26;
            this.avFournisseur.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
            this.avFournisseur.Titre = "";
            this.vTooltip1.SetToolTip(this.avFournisseur, "");
            // 
            // vDate
            // 
            this.vDate.ForceColor = false;
            this.vDate.Location = new System.Drawing.Point(146, 90);
            this.vDate.Name = "vDate";
            this.vDate.Size = new System.Drawing.Size(164, 20);
            this.vDate.TabIndex = 21;
            this.vTooltip1.SetToolTip(this.vDate, "");
            // 
            // vJour
            // 
            this.vJour.BackColor = System.Drawing.SystemColors.Window;
            this.vJour.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vJour.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vJour.Location = new System.Drawing.Point(146, 116);
            this.vJour.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vJour.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vJour.Name = "vJour";
            this.vJour.SelectionLength = 0;
            this.vJour.SelectionStart = 0;
            this.vJour.Size = new System.Drawing.Size(164, 21);
            this.vJour.TabIndex = 20;
            this.vTooltip1.SetToolTip(this.vJour, "");
            this.vJour.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vJour.ValueDouble = 0;
            this.vJour.ValueInt = 0;
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(-3, 116);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(84, 13);
            this.vLabel2.TabIndex = 19;
            this.vLabel2.Text = "Nombre de jours";
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(-3, 93);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(30, 13);
            this.vLabel1.TabIndex = 18;
            this.vLabel1.Text = "Date";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // vVente
            // 
            this.vVente.AutoSize = true;
            this.vVente.BackColor = System.Drawing.Color.Transparent;
            this.vVente.ImageFromIconPack = null;
            this.vVente.Location = new System.Drawing.Point(0, 73);
            this.vVente.Name = "vVente";
            this.vVente.Size = new System.Drawing.Size(114, 17);
            this.vVente.TabIndex = 17;
            this.vVente.Text = "Exportation ventes";
            this.vTooltip1.SetToolTip(this.vVente, "");
            this.vVente.UseVisualStyleBackColor = true;
            // 
            // vMagasin
            // 
            this.vMagasin.AutoSize = true;
            this.vMagasin.BackColor = System.Drawing.Color.Transparent;
            this.vMagasin.ImageFromIconPack = null;
            this.vMagasin.Location = new System.Drawing.Point(0, 50);
            this.vMagasin.Name = "vMagasin";
            this.vMagasin.Size = new System.Drawing.Size(126, 17);
            this.vMagasin.TabIndex = 16;
            this.vMagasin.Text = "Exportation magasins";
            this.vTooltip1.SetToolTip(this.vMagasin, "");
            this.vMagasin.UseVisualStyleBackColor = true;
            // 
            // vArticle
            // 
            this.vArticle.AutoSize = true;
            this.vArticle.BackColor = System.Drawing.Color.Transparent;
            this.vArticle.ImageFromIconPack = null;
            this.vArticle.Location = new System.Drawing.Point(0, 27);
            this.vArticle.Name = "vArticle";
            this.vArticle.Size = new System.Drawing.Size(115, 17);
            this.vArticle.TabIndex = 15;
            this.vArticle.Text = "Exportation articles";
            this.vTooltip1.SetToolTip(this.vArticle, "");
            this.vArticle.UseVisualStyleBackColor = true;
            // 
            // vLabel17
            // 
            this.vLabel17.BackColor = System.Drawing.Color.Transparent;
            this.vLabel17.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel17.Location = new System.Drawing.Point(-3, 3);
            this.vLabel17.Name = "vLabel17";
            this.vLabel17.Size = new System.Drawing.Size(126, 21);
            this.vLabel17.TabIndex = 13;
            this.vLabel17.Text = "Fournisseur";
            this.vLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel17, "");
            // 
            // ArgsPririfen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsPririfen";
            this.Size = new System.Drawing.Size(707, 700);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vPanel1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.Browse bMapp;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private LanveTo.AvMultiMag avMultiMag1;
        private MelnoBex.VGroupBox vGroupBox2;
        private RenraLix.AvRechFile avFournisseur;
        private CronDesigner.LocalControls.SendWorkControl sendWorkControl1;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VTextBox vDate;
        private MelnoBex.VNumericUpDown vJour;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VCheckBox vVente;
        private MelnoBex.VCheckBox vMagasin;
        private MelnoBex.VCheckBox vArticle;
        private MelnoBex.VLabel vLabel17;
        private MelnoBex.VTooltip vTooltip1;       
    }
}
