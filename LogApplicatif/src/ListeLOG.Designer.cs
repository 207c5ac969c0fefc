namespace LogApplicatif
{
    partial class ListeLog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vSupp = new MelnoBex.Templates.VButtonTemplate();
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.browse1 = new Browse.Browse();
            this.bdate = new Browse.BrowseColumnHeader();
            this.btype = new Browse.BrowseColumnHeader();
            this.bTitre = new Browse.BrowseColumnHeader();
            this.bDatelog = new Browse.BrowseColumnHeader();
            this.bMagasin = new Browse.BrowseColumnHeader();
            this.bCaisse = new Browse.BrowseColumnHeader();
            this.ListeImage = new System.Windows.Forms.ImageList(this.components);
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vWebBrowser1 = new MelnoBex.VWebBrowser();
            this.vMenu = new MelnoBex.VContextMenu();
            this.vMenuItemPrint = new MelnoBex.VMenuItem();
            this.vMenuItemFaxPrint = new MelnoBex.VMenuItem();
            this.vMenuSeparator = new MelnoBex.VMenuItem();
            this.vMenuItemToHTML = new MelnoBex.VMenuItem();
            this.vMenuItemToMail = new MelnoBex.VMenuItem();
            this.vMenuAllExport = new MelnoBex.VMenuItem();
            this.vButton1 = new MelnoBex.VButton();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSupp
            // 
            this.vSupp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSupp.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupp.IconSize = 32;
            this.vSupp.Image = null;
            this.vSupp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vSupp.ImageFromIconPack = "Supprimer";
            this.vSupp.Location = new System.Drawing.Point(12, 273);
            this.vSupp.MultiLineLabel = true;
            this.vSupp.Name = "vSupp";
            this.vSupp.Size = new System.Drawing.Size(83, 23);
            this.vSupp.TabIndex = 1;
            this.vSupp.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vSupp, "Supprime l'enregistrement actuellement sélectionné");
            this.vSupp.UseVisualStyleBackColor = true;
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Fermer";
            this.vClose.Location = new System.Drawing.Point(658, 273);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 3;
            this.vClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
            this.vClose.UseVisualStyleBackColor = true;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.browse1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vPanel1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(721, 255);
            this.vSplitContainer1.SplitterDistance = 239;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // browse1
            // 
            this.browse1.AllowDrop = true;
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = null;
            this.browse1.BLien = null;
            this.browse1.BModifier = null;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = this.vSupp;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bdate,
            this.btype,
            this.bTitre,
            this.bDatelog,
            this.bMagasin,
            this.bCaisse});
            this.browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(0, 0);
            this.browse1.MultiSelect = true;
            this.browse1.Name = "browse1";
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(239, 255);
            this.browse1.SmallImageList = this.ListeImage;
            this.browse1.SqlAddColSelect = "l.flag";
            this.browse1.SqlAddTable = "logapplicatif AS l LEFT JOIN magasin AS m ON (m.no_magasin = l.no_magasin) LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "l.no_logapplicatif";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4});
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleEspace = 4;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 22;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "LogApplicatif.SuppLog,LogApplicatif";
            this.browse1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse1_SelectedIndexChanged);
            // 
            // bdate
            // 
            this.bdate.ChampSQL = "UPPER(l.datetime)";
            this.bdate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bdate.ColForeColor = System.Drawing.Color.Black;
            this.bdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bdate.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bdate.IconPackImg = null;
            this.bdate.ListView = this.browse1;
            this.bdate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bdate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bdate.Text = "Dates et heures";
            this.bdate.Width = 92;
            // 
            // btype
            // 
            this.btype.ChampSQL = "l.type";
            this.btype.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btype.ColForeColor = System.Drawing.Color.Black;
            this.btype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btype.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btype.FormatChamp = Listes.ColumnCasing.ProcString;
            this.btype.IconPackImg = null;
            this.btype.ListView = this.browse1;
            this.btype.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.btype.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btype.Text = "Type";
            this.btype.Width = 83;
            // 
            // bTitre
            // 
            this.bTitre.ChampSQL = "l.titre";
            this.bTitre.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTitre.ColForeColor = System.Drawing.Color.Black;
            this.bTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTitre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTitre.IconPackImg = null;
            this.bTitre.ListView = this.browse1;
            this.bTitre.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTitre.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTitre.Text = "Titre";
            this.bTitre.Width = 90;
            // 
            // bDatelog
            // 
            this.bDatelog.ChampSQL = "l.date";
            this.bDatelog.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDatelog.ColForeColor = System.Drawing.Color.Black;
            this.bDatelog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDatelog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDatelog.FormatChamp = Listes.ColumnCasing.Date;
            this.bDatelog.IconPackImg = null;
            this.bDatelog.ListView = this.browse1;
            this.bDatelog.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDatelog.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDatelog.Text = "Dates de travail";
            this.bDatelog.Width = 60;
            // 
            // bMagasin
            // 
            this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMagasin.IconPackImg = null;
            this.bMagasin.ListView = this.browse1;
            this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMagasin.Text = "Magasins";
            this.bMagasin.Width = 90;
            // 
            // bCaisse
            // 
            this.bCaisse.ChampSQL = "l.caisse";
            this.bCaisse.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCaisse.ColForeColor = System.Drawing.Color.Black;
            this.bCaisse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCaisse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCaisse.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bCaisse.IconPackImg = null;
            this.bCaisse.ListView = this.browse1;
            this.bCaisse.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCaisse.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCaisse.Text = "Caisses";
            // 
            // ListeImage
            // 
            this.ListeImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ListeImage.ImageSize = new System.Drawing.Size(32, 32);
            this.ListeImage.TransparentColor = System.Drawing.Color.Transparent;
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
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle3.IconPackImg = null;
            this.bStyle3.IconSize = 32;
            this.bStyle3.ImageIndex = 2;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle4.IconPackImg = null;
            this.bStyle4.IconSize = 32;
            this.bStyle4.ImageIndex = 3;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vWebBrowser1);
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel1.ExStyle = MelnoBex.PanelExStyle.LightRaise;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.vPanel1.Size = new System.Drawing.Size(478, 255);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vWebBrowser1
            // 
            this.vWebBrowser1.AllowWebBrowserDrop = false;
            this.vWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vWebBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.vWebBrowser1.Location = new System.Drawing.Point(1, 1);
            this.vWebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.vWebBrowser1.Name = "vWebBrowser1";
            this.vWebBrowser1.Size = new System.Drawing.Size(476, 253);
            this.vWebBrowser1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vWebBrowser1, "");
            this.vWebBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.vWebBrowser1_Navigating);
            // 
            // vMenu
            // 
            this.vMenu.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vMenu.IconMenu = null;
            this.vMenu.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemPrint,
            this.vMenuItemFaxPrint,
            this.vMenuSeparator,
            this.vMenuItemToHTML,
            this.vMenuItemToMail,
            this.vMenuAllExport});
            // 
            // vMenuItemPrint
            // 
            this.vMenuItemPrint.Image = null;
            this.vMenuItemPrint.ImageFromIconPack = null;
            this.vMenuItemPrint.Index = 0;
            this.vMenuItemPrint.OwnerDraw = true;
            this.vMenuItemPrint.Text = "Impression";
            this.vMenuItemPrint.Click += new System.EventHandler(this.vMenuItemPrint_Click);
            // 
            // vMenuItemFaxPrint
            // 
            this.vMenuItemFaxPrint.Image = null;
            this.vMenuItemFaxPrint.ImageFromIconPack = null;
            this.vMenuItemFaxPrint.Index = 1;
            this.vMenuItemFaxPrint.OwnerDraw = true;
            this.vMenuItemFaxPrint.Text = "Impression pour Fax";
            this.vMenuItemFaxPrint.Click += new System.EventHandler(this.vMenuItemFaxPrint_Click);
            // 
            // vMenuSeparator
            // 
            this.vMenuSeparator.Image = null;
            this.vMenuSeparator.ImageFromIconPack = null;
            this.vMenuSeparator.Index = 2;
            this.vMenuSeparator.OwnerDraw = true;
            this.vMenuSeparator.Text = "-";
            // 
            // vMenuItemToHTML
            // 
            this.vMenuItemToHTML.Image = null;
            this.vMenuItemToHTML.ImageFromIconPack = null;
            this.vMenuItemToHTML.Index = 3;
            this.vMenuItemToHTML.OwnerDraw = true;
            this.vMenuItemToHTML.Text = "Exportation vers un fichier Html";
            this.vMenuItemToHTML.Click += new System.EventHandler(this.vMenuItemToHTML_Click);
            // 
            // vMenuItemToMail
            // 
            this.vMenuItemToMail.Image = null;
            this.vMenuItemToMail.ImageFromIconPack = null;
            this.vMenuItemToMail.Index = 4;
            this.vMenuItemToMail.OwnerDraw = true;
            this.vMenuItemToMail.Text = "Envoi par courrier électronique";
            this.vMenuItemToMail.Click += new System.EventHandler(this.vMenuItemToMail_Click);
            // 
            // vMenuAllExport
            // 
            this.vMenuAllExport.Image = null;
            this.vMenuAllExport.ImageFromIconPack = null;
            this.vMenuAllExport.Index = 5;
            this.vMenuAllExport.OwnerDraw = true;
            this.vMenuAllExport.Text = "Exportation en CSV de tous les journaux sélectionné";
            this.vMenuAllExport.Click += new System.EventHandler(this.vMenuAllExport_Click);
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vButton1.ImageFromIconPack = "downmenu";
            this.vButton1.Location = new System.Drawing.Point(101, 273);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(81, 23);
            this.vButton1.TabIndex = 2;
            this.vButton1.Text = "&Utilitaires";
            this.vToolTip.SetToolTip(this.vButton1, "");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.html;*.htm";
            this.saveFileDialog1.Filter = "HTML|*.html;*.htm";
            this.saveFileDialog1.Title = "Sauvegarde de la page en Html";
            // 
            // ListeLog
            // 
            this.AcceptButton = this.vButton1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(745, 308);
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.vSupp);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vClose);
            this.MinimumSize = new System.Drawing.Size(428, 342);
            this.Name = "ListeLog";
            this.Text = "Informations sur les opérations de maintenance";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.ListeLog_Load);
            this.Shown += new System.EventHandler(this.ListeLog_Shown);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Browse.Browse browse1;
        private MelnoBex.Templates.VButtonTemplate vClose;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VWebBrowser vWebBrowser1;
        private MelnoBex.Templates.VButtonTemplate vSupp;
        private Browse.BrowseColumnHeader bTitre;
        private MelnoBex.VContextMenu vMenu;
        private MelnoBex.VMenuItem vMenuItemPrint;
        private MelnoBex.VMenuItem vMenuItemFaxPrint;
        private MelnoBex.VMenuItem vMenuItemToHTML;
        private MelnoBex.VMenuItem vMenuItemToMail;
        private MelnoBex.VMenuItem vMenuSeparator;
        private MelnoBex.VMenuItem vMenuAllExport;
        private MelnoBex.VButton vButton1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ImageList ListeImage;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        private Listes.BStyle bStyle4;
        private Browse.BrowseColumnHeader bDatelog;
        private Browse.BrowseColumnHeader bMagasin;
        private Browse.BrowseColumnHeader bCaisse;
    }
}
