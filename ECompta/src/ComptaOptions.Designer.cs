namespace ECompta
{
    partial class ComptaOptions
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            Listes.ORecherche oRecherche2 = new Listes.ORecherche();
            Listes.ORecherche oRecherche3 = new Listes.ORecherche();
            Listes.ORecherche oRecherche4 = new Listes.ORecherche();
            Listes.ORecherche oRecherche5 = new Listes.ORecherche();
            Listes.ORecherche oRecherche6 = new Listes.ORecherche();
            Listes.ORecherche oRecherche7 = new Listes.ORecherche();
            Listes.ORecherche oRecherche8 = new Listes.ORecherche();
            Listes.ORecherche oRecherche9 = new Listes.ORecherche();
            Listes.ORecherche oRecherche10 = new Listes.ORecherche();
            Listes.ORecherche oRecherche11 = new Listes.ORecherche();
            Listes.ORecherche oRecherche12 = new Listes.ORecherche();
            Listes.ORecherche oRecherche13 = new Listes.ORecherche();
            Listes.ORecherche oRecherche14 = new Listes.ORecherche();
            Listes.ORecherche oRecherche15 = new Listes.ORecherche();
            Listes.ORecherche oRecherche16 = new Listes.ORecherche();
            Listes.ORecherche oRecherche17 = new Listes.ORecherche();
            Listes.ORecherche oRecherche18 = new Listes.ORecherche();
            Listes.ORecherche oRecherche19 = new Listes.ORecherche();
            Listes.ORecherche oRecherche20 = new Listes.ORecherche();
            Listes.ORecherche oRecherche21 = new Listes.ORecherche();
            Listes.ORecherche oRecherche22 = new Listes.ORecherche();
            this.avMultiMag1 = new LanveTo.AvMultiMag();
            this.avListEnum1 = new RenraLix.AvListEnum();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vTabControl2 = new MelnoBex.VTabControl();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vForce = new MelnoBex.VCheckBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avDateDeb = new ObnoTor.AvDate();
            this.avDateFin = new ObnoTor.AvDate();
            this.vEntête = new MelnoBex.VCheckBox();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vEntVte = new MelnoBex.VCheckBox();
            this.vUTF8 = new MelnoBex.VCheckBox();
            this.vCheckBoxIncludeFCRegl = new MelnoBex.VCheckBox();
            this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            this.vLabel4 = new MelnoBex.VLabel();
            this.lMonnaie = new MelnoBex.VLabel();
            this.vMonnaies = new MelnoBex.VTextBox();
            this.vExtension = new MelnoBex.VTextBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vDecimal = new MelnoBex.VTextBox();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vScripteVte = new MelnoBex.VTextBox();
            this.vLabel7 = new MelnoBex.VLabel();
            this.vScripteBon = new MelnoBex.VTextBox();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vRemiseReg = new MelnoBex.VCheckBox();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabControl2.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // avMultiMag1
            // 
            this.avMultiMag1.BackColor = System.Drawing.SystemColors.Control;
            this.avMultiMag1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avMultiMag1.Location = new System.Drawing.Point(0, 0);
            this.avMultiMag1.Name = "avMultiMag1";
            this.avMultiMag1.Size = new System.Drawing.Size(646, 220);
            this.avMultiMag1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.avMultiMag1, "");
            // 
            // avListEnum1
            // 
            this.avListEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avListEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            oRecherche1.OrdreCroissant = true;
            oRecherche2.ColonneRecherche = null;
            oRecherche2.OrdreCroissant = true;
            oRecherche3.ColonneRecherche = null;
            oRecherche3.OrdreCroissant = true;
            oRecherche4.ColonneRecherche = null;
            oRecherche4.OrdreCroissant = true;
            oRecherche5.ColonneRecherche = null;
            oRecherche5.OrdreCroissant = true;
            oRecherche6.ColonneRecherche = null;
            oRecherche6.OrdreCroissant = true;
            oRecherche7.ColonneRecherche = null;
            oRecherche7.OrdreCroissant = true;
            oRecherche8.ColonneRecherche = null;
            oRecherche8.OrdreCroissant = true;
            oRecherche9.ColonneRecherche = null;
            oRecherche9.OrdreCroissant = true;
            oRecherche10.ColonneRecherche = null;
            oRecherche10.OrdreCroissant = true;
            oRecherche11.ColonneRecherche = null;
            oRecherche11.OrdreCroissant = true;
            oRecherche12.ColonneRecherche = null;
            oRecherche12.OrdreCroissant = true;
            oRecherche13.ColonneRecherche = null;
            oRecherche13.OrdreCroissant = true;
            oRecherche14.ColonneRecherche = null;
            oRecherche14.OrdreCroissant = true;
            oRecherche15.ColonneRecherche = null;
            oRecherche15.OrdreCroissant = true;
            oRecherche16.ColonneRecherche = null;
            oRecherche16.OrdreCroissant = true;
            oRecherche17.ColonneRecherche = null;
            oRecherche17.OrdreCroissant = true;
            oRecherche18.ColonneRecherche = null;
            oRecherche18.OrdreCroissant = true;
            oRecherche19.ColonneRecherche = null;
            oRecherche19.OrdreCroissant = true;
            oRecherche20.ColonneRecherche = null;
            oRecherche20.OrdreCroissant = true;
            oRecherche21.ColonneRecherche = null;
            oRecherche21.OrdreCroissant = true;
            oRecherche22.ColonneRecherche = null;
            oRecherche22.OrdreCroissant = true;
            this.avListEnum1.ColonnesRecherche.Add(oRecherche1);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche2);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche3);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche4);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche5);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche6);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche7);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche8);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche9);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche10);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche11);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche12);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche13);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche14);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche15);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche16);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche17);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche18);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche19);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche20);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche21);
            this.avListEnum1.ColonnesRecherche.Add(oRecherche22);
            this.avListEnum1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.avListEnum1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.avListEnum1.ColorGrille = System.Drawing.Color.LightGray;
            this.avListEnum1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.avListEnum1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.avListEnum1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.avListEnum1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.avListEnum1.ColumnMove = false;
            this.avListEnum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avListEnum1.DoubleClic = null;
            this.avListEnum1.Enumeration = "RepCommon.JournauxCompta, RepCommon";
            this.avListEnum1.FenetrePop = false;
            this.avListEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avListEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avListEnum1.GrillVertical = false;
            this.avListEnum1.HeaderCliquable = false;
            this.avListEnum1.HeaderVisible = false;
            this.avListEnum1.Location = new System.Drawing.Point(0, 0);
            this.avListEnum1.Name = "avListEnum1";
            this.avListEnum1.SelectedItem = default(RepCommon.JournauxCompta);
            this.avListEnum1.Size = new System.Drawing.Size(263, 101);
            this.avListEnum1.TabIndex = 1;
            this.avListEnum1.TailleHeader = 20;
            this.avListEnum1.Tailleligne = 18;
            this.avListEnum1.TailleSupHeader = 20;
            this.avListEnum1.Text = "avListEnum1";
            this.vTooltip1.SetToolTip(this.avListEnum1, "");
            this.avListEnum1.TreeColumn = null;
            this.avListEnum1.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.avListEnum1_EvCheckBoxChange);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(271, 127);
            this.vTabControl1.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.avListEnum1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(263, 101);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Journaux à exporter";
            this.vTooltip1.SetToolTip(this.vTabPage1, "");
            // 
            // vTabControl2
            // 
            this.vTabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl2.Controls.Add(this.vTabPage2);
            this.vTabControl2.Location = new System.Drawing.Point(0, 417);
            this.vTabControl2.Name = "vTabControl2";
            this.vTabControl2.SelectedIndex = 0;
            this.vTabControl2.Size = new System.Drawing.Size(654, 246);
            this.vTabControl2.TabIndex = 4;
            this.vTooltip1.SetToolTip(this.vTabControl2, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.avMultiMag1);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(646, 220);
            this.vTabPage2.TabIndex = 0;
            this.vTabPage2.Text = "Magasin d\'exportation";
            this.vTooltip1.SetToolTip(this.vTabPage2, "");
            // 
            // sendWorkControl1
            // 
            this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sendWorkControl1.AutoName = true;
            this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
            this.sendWorkControl1.Compression = true;
            this.sendWorkControl1.Destinataires = "";
            this.sendWorkControl1.EMail = "";
            this.sendWorkControl1.Filename = "Automatique";
            this.sendWorkControl1.FilePath = "";
            this.sendWorkControl1.Location = new System.Drawing.Point(277, 0);
            this.sendWorkControl1.Name = "sendWorkControl1";
            this.sendWorkControl1.SaisieFilename = false;
            this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP;
            this.sendWorkControl1.Size = new System.Drawing.Size(377, 350);
            this.sendWorkControl1.Subject = "";
            this.sendWorkControl1.TabIndex = 28;
            this.vTooltip1.SetToolTip(this.sendWorkControl1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(-3, 394);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(140, 21);
            this.vLabel1.TabIndex = 29;
            this.vLabel1.Text = "Date début";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // vForce
            // 
            this.vForce.AutoSize = true;
            this.vForce.BackColor = System.Drawing.SystemColors.Control;
            this.vForce.ImageFromIconPack = null;
            this.vForce.Location = new System.Drawing.Point(0, 374);
            this.vForce.Name = "vForce";
            this.vForce.Size = new System.Drawing.Size(115, 17);
            this.vForce.TabIndex = 30;
            this.vForce.Text = "Forcer l\'exportation";
            this.vTooltip1.SetToolTip(this.vForce, "");
            this.vForce.UseVisualStyleBackColor = true;
            this.vForce.CheckedChanged += new System.EventHandler(this.vForce_CheckedChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(277, 394);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(157, 21);
            this.vLabel2.TabIndex = 31;
            this.vLabel2.Text = "Date de fin";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // avDateDeb
            // 
            this.avDateDeb.BackColor = System.Drawing.SystemColors.Control;
            this.avDateDeb.DateMin = null;
            this.avDateDeb.Enabled = false;
            this.avDateDeb.Location = new System.Drawing.Point(170, 394);
            this.avDateDeb.Name = "avDateDeb";
            this.avDateDeb.Size = new System.Drawing.Size(101, 21);
            this.avDateDeb.TabIndex = 32;
            this.vTooltip1.SetToolTip(this.avDateDeb, "");
            // 
            // avDateFin
            // 
            this.avDateFin.BackColor = System.Drawing.SystemColors.Control;
            this.avDateFin.DateMin = this.avDateDeb;
            this.avDateFin.Enabled = false;
            this.avDateFin.Location = new System.Drawing.Point(473, 394);
            this.avDateFin.Name = "avDateFin";
            this.avDateFin.Size = new System.Drawing.Size(101, 21);
            this.avDateFin.TabIndex = 33;
            this.vTooltip1.SetToolTip(this.avDateFin, "");
            // 
            // vEntête
            // 
            this.vEntête.AutoSize = true;
            this.vEntête.BackColor = System.Drawing.SystemColors.Control;
            this.vEntête.ImageFromIconPack = null;
            this.vEntête.Location = new System.Drawing.Point(168, 133);
            this.vEntête.Name = "vEntête";
            this.vEntête.Size = new System.Drawing.Size(103, 17);
            this.vEntête.TabIndex = 34;
            this.vEntête.Text = "Entête de fichier";
            this.vTooltip1.SetToolTip(this.vEntête, "");
            this.vEntête.UseVisualStyleBackColor = true;
            // 
            // vTextBox1
            // 
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(171, 179);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(100, 20);
            this.vTextBox1.TabIndex = 35;
            this.vTooltip1.SetToolTip(this.vTextBox1, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-3, 179);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(157, 21);
            this.vLabel3.TabIndex = 36;
            this.vLabel3.Text = "Format de la date";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel3, "");
            // 
            // vEntVte
            // 
            this.vEntVte.AutoSize = true;
            this.vEntVte.BackColor = System.Drawing.SystemColors.Control;
            this.vEntVte.ImageFromIconPack = null;
            this.vEntVte.Location = new System.Drawing.Point(0, 156);
            this.vEntVte.Name = "vEntVte";
            this.vEntVte.Size = new System.Drawing.Size(156, 17);
            this.vEntVte.TabIndex = 37;
            this.vEntVte.Text = "Cumul par entête de ventes";
            this.vTooltip1.SetToolTip(this.vEntVte, "");
            this.vEntVte.UseVisualStyleBackColor = true;
            // 
            // vUTF8
            // 
            this.vUTF8.AutoSize = true;
            this.vUTF8.BackColor = System.Drawing.SystemColors.Control;
            this.vUTF8.ImageFromIconPack = null;
            this.vUTF8.Location = new System.Drawing.Point(0, 133);
            this.vUTF8.Name = "vUTF8";
            this.vUTF8.Size = new System.Drawing.Size(124, 17);
            this.vUTF8.TabIndex = 38;
            this.vUTF8.Text = "Exportation en UTF8";
            this.vTooltip1.SetToolTip(this.vUTF8, "");
            this.vUTF8.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxIncludeFCRegl
            // 
            this.vCheckBoxIncludeFCRegl.AutoSize = true;
            this.vCheckBoxIncludeFCRegl.BackColor = System.Drawing.SystemColors.Control;
            this.vCheckBoxIncludeFCRegl.ImageFromIconPack = null;
            this.vCheckBoxIncludeFCRegl.Location = new System.Drawing.Point(277, 340);
            this.vCheckBoxIncludeFCRegl.Name = "vCheckBoxIncludeFCRegl";
            this.vCheckBoxIncludeFCRegl.Size = new System.Drawing.Size(241, 17);
            this.vCheckBoxIncludeFCRegl.TabIndex = 39;
            this.vCheckBoxIncludeFCRegl.Text = "Inclure les frais de caisse avec les règlements";
            this.vTooltip1.SetToolTip(this.vCheckBoxIncludeFCRegl, "");
            this.vCheckBoxIncludeFCRegl.UseVisualStyleBackColor = true;
            // 
            // avComboBoxEnum1
            // 
            this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum1.DropDownWidth = 75;
            this.avComboBoxEnum1.Enumeration = "valsaNo.FormatCompta,piu-ECompta";
            this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.FormattingEnabled = true;
            this.avComboBoxEnum1.Location = new System.Drawing.Point(171, 205);
            this.avComboBoxEnum1.Name = "avComboBoxEnum1";
            this.avComboBoxEnum1.Size = new System.Drawing.Size(100, 21);
            this.avComboBoxEnum1.TabIndex = 40;
            this.vTooltip1.SetToolTip(this.avComboBoxEnum1, "");
            this.avComboBoxEnum1.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedIndexChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(-3, 205);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(118, 21);
            this.vLabel4.TabIndex = 41;
            this.vLabel4.Text = "Format de l\'export";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel4, "");
            // 
            // lMonnaie
            // 
            this.lMonnaie.BackColor = System.Drawing.SystemColors.Control;
            this.lMonnaie.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lMonnaie.Location = new System.Drawing.Point(-3, 232);
            this.lMonnaie.Name = "lMonnaie";
            this.lMonnaie.Size = new System.Drawing.Size(118, 21);
            this.lMonnaie.TabIndex = 42;
            this.lMonnaie.Text = "Monnaie";
            this.lMonnaie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.lMonnaie, "");
            // 
            // vMonnaies
            // 
            this.vMonnaies.ForceColor = false;
            this.vMonnaies.Location = new System.Drawing.Point(171, 232);
            this.vMonnaies.Name = "vMonnaies";
            this.vMonnaies.Size = new System.Drawing.Size(100, 20);
            this.vMonnaies.TabIndex = 43;
            this.vTooltip1.SetToolTip(this.vMonnaies, "");
            // 
            // vExtension
            // 
            this.vExtension.ForceColor = false;
            this.vExtension.Location = new System.Drawing.Point(171, 258);
            this.vExtension.Name = "vExtension";
            this.vExtension.Size = new System.Drawing.Size(100, 20);
            this.vExtension.TabIndex = 45;
            this.vTooltip1.SetToolTip(this.vExtension, "");
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(-3, 257);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(149, 21);
            this.vLabel5.TabIndex = 44;
            this.vLabel5.Text = "Extension de fin de fichier";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel5, "");
            // 
            // vDecimal
            // 
            this.vDecimal.ForceColor = false;
            this.vDecimal.Location = new System.Drawing.Point(171, 286);
            this.vDecimal.Name = "vDecimal";
            this.vDecimal.Size = new System.Drawing.Size(100, 20);
            this.vDecimal.TabIndex = 47;
            this.vTooltip1.SetToolTip(this.vDecimal, "");
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(-3, 286);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(118, 21);
            this.vLabel6.TabIndex = 46;
            this.vLabel6.Text = "Séparateur décimal";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel6, "");
            // 
            // vScripteVte
            // 
            this.vScripteVte.ForceColor = false;
            this.vScripteVte.Location = new System.Drawing.Point(171, 312);
            this.vScripteVte.Name = "vScripteVte";
            this.vScripteVte.Size = new System.Drawing.Size(100, 20);
            this.vScripteVte.TabIndex = 49;
            this.vTooltip1.SetToolTip(this.vScripteVte, "Balises supportées <Magasin>, <Caisse>, <Debit> , <TypeReg> et  <LibReg>");
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(-3, 312);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(118, 21);
            this.vLabel7.TabIndex = 48;
            this.vLabel7.Text = "Scripte du libelle vente";
            this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel7, "");
            // 
            // vScripteBon
            // 
            this.vScripteBon.ForceColor = false;
            this.vScripteBon.Location = new System.Drawing.Point(171, 338);
            this.vScripteBon.Name = "vScripteBon";
            this.vScripteBon.Size = new System.Drawing.Size(100, 20);
            this.vScripteBon.TabIndex = 51;
            this.vTooltip1.SetToolTip(this.vScripteBon, "Balises supportées <Magasin>, <Collection> et <Bon> ");
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.SystemColors.Control;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(-3, 337);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(118, 21);
            this.vLabel8.TabIndex = 50;
            this.vLabel8.Text = "Scripte du libelle bon";
            this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel8, "");
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // vRemiseReg
            // 
            this.vRemiseReg.AutoSize = true;
            this.vRemiseReg.BackColor = System.Drawing.SystemColors.Control;
            this.vRemiseReg.ImageFromIconPack = null;
            this.vRemiseReg.Location = new System.Drawing.Point(277, 363);
            this.vRemiseReg.Name = "vRemiseReg";
            this.vRemiseReg.Size = new System.Drawing.Size(150, 17);
            this.vRemiseReg.TabIndex = 52;
            this.vRemiseReg.Text = "Inclure les comptes remise";
            this.vTooltip1.SetToolTip(this.vRemiseReg, "");
            this.vRemiseReg.UseVisualStyleBackColor = true;
            // 
            // ComptaOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vRemiseReg);
            this.Controls.Add(this.vScripteBon);
            this.Controls.Add(this.vLabel8);
            this.Controls.Add(this.vScripteVte);
            this.Controls.Add(this.vLabel7);
            this.Controls.Add(this.vDecimal);
            this.Controls.Add(this.vLabel6);
            this.Controls.Add(this.vExtension);
            this.Controls.Add(this.vLabel5);
            this.Controls.Add(this.vMonnaies);
            this.Controls.Add(this.lMonnaie);
            this.Controls.Add(this.vLabel4);
            this.Controls.Add(this.avComboBoxEnum1);
            this.Controls.Add(this.vCheckBoxIncludeFCRegl);
            this.Controls.Add(this.vUTF8);
            this.Controls.Add(this.vEntVte);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vTextBox1);
            this.Controls.Add(this.vEntête);
            this.Controls.Add(this.avDateFin);
            this.Controls.Add(this.avDateDeb);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vForce);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.sendWorkControl1);
            this.Controls.Add(this.vTabControl2);
            this.Controls.Add(this.vTabControl1);
            this.Name = "ComptaOptions";
            this.Size = new System.Drawing.Size(654, 663);
            this.vTooltip1.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabControl2.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private LanveTo.AvMultiMag avMultiMag1;
        private RenraLix.AvListEnum avListEnum1;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VTabControl vTabControl2;
        private MelnoBex.VTabPage vTabPage2;
        private CronDesigner.LocalControls.SendWorkControl sendWorkControl1;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VCheckBox vForce;
        private MelnoBex.VLabel vLabel2;
        private ObnoTor.AvDate avDateDeb;
        private ObnoTor.AvDate avDateFin;
        private MelnoBex.VCheckBox vEntête;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VCheckBox vEntVte;
        private MelnoBex.VCheckBox vUTF8;
        private MelnoBex.VCheckBox vCheckBoxIncludeFCRegl;
        private MelnoBex.AvComboBoxEnum avComboBoxEnum1;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VLabel lMonnaie;
        private MelnoBex.VTextBox vMonnaies;
        private MelnoBex.VLabel vLabel5;
        private MelnoBex.VTextBox vDecimal;
        private MelnoBex.VLabel vLabel6;
        public MelnoBex.VTextBox vExtension;
        private MelnoBex.VTextBox vScripteVte;
        private MelnoBex.VLabel vLabel7;
        private MelnoBex.VTextBox vScripteBon;
        private MelnoBex.VLabel vLabel8;
        private MelnoBex.VTooltip vTooltip1;
        private MelnoBex.VCheckBox vRemiseReg;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot2;
    }
}
