namespace iCatalog
{
    partial class VisioSiteInternetCritere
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
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vPanel3 = new MelnoBex.VPanel();
            this.vWebBrowser = new MelnoBex.VWebBrowser();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.bColumnHeader14 = new Listes.BColumnHeader();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle1 = new Listes.BStyle();
            this.vPanel2.SuspendLayout();
            this.vPanel3.SuspendLayout();
            this.SuspendLayout();

            #region vPanel1

            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(932, 25);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");

            #endregion

            #region vPanel2

            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.vPanel3);
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 25);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(932, 288);
            this.vPanel2.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanel2, "");

            #endregion

            #region vPanel3

            this.vPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel3.Controls.Add(this.vWebBrowser);
            this.vPanel3.Controls.Add(this.avRechFile1);
            this.vPanel3.Controls.Add(this.vLabel1);
            this.vPanel3.Location = new System.Drawing.Point(0, 0);
            this.vPanel3.Name = "vPanel3";
            this.vPanel3.Size = new System.Drawing.Size(932, 258);
            this.vPanel3.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanel3, "");

            #endregion

            #region vWebBrowser

            this.vWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.vWebBrowser.Location = new System.Drawing.Point(3, 45);
            this.vWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.vWebBrowser.Name = "vWebBrowser";
            this.vWebBrowser.ScriptErrorsSuppressed = true;
            this.vWebBrowser.Size = new System.Drawing.Size(926, 210);
            this.vWebBrowser.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vWebBrowser, "");
            this.vWebBrowser.WebBrowserShortcutsEnabled = false;

            #endregion

            #region avRechFile1

            this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(753, 6);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.PreActiveRechereche = false;
            this.avRechFile1.Size = new System.Drawing.Size(176, 21);
            this.avRechFile1.SqlAddTable = "si_site";
            this.avRechFile1.SqlChampDeReference = "no_si_site";
            this.avRechFile1.TabIndex = 1;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avRechFile1.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFile1, "");
            this.avRechFile1.DataValidated += new System.EventHandler(this.avRechFile1_DataValidated);

            #endregion

            #region vLabel1

            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(622, 10);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(125, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Site Internet à visualiser :";
            this.vToolTip.SetToolTip(this.vLabel1, "");

            #endregion

            #region vButton1

            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(857, 264);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);

            #endregion

            #region bColumnHeader14

            this.bColumnHeader14.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader14.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader14.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader14.IconPackImg = null;
            this.bColumnHeader14.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader14.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader14.Width = 100;

            #endregion

            #region bStyle2

            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.FixFont = true;
            this.bStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic);
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;

            #endregion

            #region bStyle1

            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.Bordure = System.Windows.Forms.AnchorStyles.Top;
            this.bStyle1.CadreColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;

            #endregion

            #region Configuration Control

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(200, 200);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormMinimumSize = new System.Drawing.Size(624, 300);
            this.FormSize = new System.Drawing.Size(624, 300);
            this.FormWidth = 624;
            this.Name = "VisioSiteInternetCritere";
            this.Size = new System.Drawing.Size(932, 313);
            this.Titre = "Internet";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.VisioSiteInternetCritere_EventFlotant);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.VisioSiteInternetCritere_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.vPanel3.ResumeLayout(false);
            this.vPanel3.PerformLayout();
            this.ResumeLayout(false);

            #endregion
        }

        #endregion

        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private MelnoBex.VPanel vPanel3;
        private RenraLix.AvRechFile avRechFile1;
        private MelnoBex.VLabel vLabel1;
        private Listes.BColumnHeader bColumnHeader14;
        private MelnoBex.VWebBrowser vWebBrowser;

    }
}
