namespace CompteurPassage
{
    partial class ArgsCompter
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.controlParamPort1 = new Parametrage.Controls.ControlParamPort();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vNameFiles = new MelnoBex.VTextBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.ftpConfigurator1 = new CronDesigner.LocalControls.FTPConfigurator();
            this.avRepertoire1 = new RenraLix.AvRepertoire();
            this.vSupFile = new MelnoBex.VCheckBox();
            this.vArchive = new MelnoBex.VCheckBox();
            this.vPanel1 = new MelnoBex.VPanel();
            this.browseCapteur1 = new BrowseCapteur();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.avCompter1 = new AvCompter(this.components);
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlParamPort1
            // 
            this.controlParamPort1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.controlParamPort1.BackColor = System.Drawing.SystemColors.Control;
            this.controlParamPort1.Eltron = false;
            this.controlParamPort1.Info = "Port de communication du compteur de passages";
            this.controlParamPort1.Location = new System.Drawing.Point(0, 30);
            this.controlParamPort1.Name = "controlParamPort1";
            this.controlParamPort1.Size = new System.Drawing.Size(580, 44);
            this.controlParamPort1.TabIndex = 0;
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 6);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(93, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "Type de compteur";
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Action = false;
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.IsSplitterFixed = true;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 80);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.avRechFile1);
            this.vSplitContainer1.Panel1.Controls.Add(this.vLabel2);
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vNumericUpDown1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel3);
            this.vSplitContainer1.SavOrientation = false;
            this.vSplitContainer1.Size = new System.Drawing.Size(580, 23);
            this.vSplitContainer1.SplitterDistance = 290;
            this.vSplitContainer1.TabIndex = 4;
            this.vSplitContainer1.TabStop = false;
            // 
            // avRechFile1
            // 
            this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(111, 0);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.PreActiveRechereche = false;
            this.avRechFile1.Size = new System.Drawing.Size(176, 21);
            this.avRechFile1.TabIndex = 1;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechFile1.Titre = "";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(3, 0);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(100, 21);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "Magasin";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vNumericUpDown1
            // 
            this.vNumericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDown1.Location = new System.Drawing.Point(146, 0);
            this.vNumericUpDown1.Name = "vNumericUpDown1";
            this.vNumericUpDown1.Size = new System.Drawing.Size(140, 21);
            this.vNumericUpDown1.TabIndex = 2;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(3, 0);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(137, 21);
            this.vLabel3.TabIndex = 1;
            this.vLabel3.Text = "Numéro de machine";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vNameFiles
            // 
            this.vNameFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vNameFiles.ForceColor = false;
            this.vNameFiles.Location = new System.Drawing.Point(188, 0);
            this.vNameFiles.Name = "vNameFiles";
            this.vNameFiles.Size = new System.Drawing.Size(392, 20);
            this.vNameFiles.TabIndex = 6;
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(3, 3);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(139, 13);
            this.vLabel4.TabIndex = 5;
            this.vLabel4.Text = "Noms des fichiers à importer";
            // 
            // ftpConfigurator1
            // 
            this.ftpConfigurator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.ftpConfigurator1.Location = new System.Drawing.Point(188, 26);
            this.ftpConfigurator1.Name = "ftpConfigurator1";
            this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
            this.ftpConfigurator1.TabIndex = 7;
            // 
            // avRepertoire1
            // 
            this.avRepertoire1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRepertoire1.BackColor = System.Drawing.SystemColors.Control;
            this.avRepertoire1.Enabled = false;
            this.avRepertoire1.Location = new System.Drawing.Point(188, 176);
            this.avRepertoire1.Name = "avRepertoire1";
            this.avRepertoire1.Repertoire = "";
            this.avRepertoire1.Size = new System.Drawing.Size(392, 20);
            this.avRepertoire1.TabIndex = 20;
            // 
            // vSupFile
            // 
            this.vSupFile.AutoSize = true;
            this.vSupFile.BackColor = System.Drawing.Color.Transparent;
            this.vSupFile.ImageFromIconPack = null;
            this.vSupFile.Location = new System.Drawing.Point(6, 26);
            this.vSupFile.Name = "vSupFile";
            this.vSupFile.Size = new System.Drawing.Size(178, 17);
            this.vSupFile.TabIndex = 18;
            this.vSupFile.Text = "Supprimer les fichiers du serveur";
            this.vSupFile.UseVisualStyleBackColor = true;
            // 
            // vArchive
            // 
            this.vArchive.AutoSize = true;
            this.vArchive.BackColor = System.Drawing.Color.Transparent;
            this.vArchive.ImageFromIconPack = null;
            this.vArchive.Location = new System.Drawing.Point(0, 176);
            this.vArchive.Name = "vArchive";
            this.vArchive.Size = new System.Drawing.Size(65, 17);
            this.vArchive.TabIndex = 19;
            this.vArchive.Text = "Archiver";
            this.vArchive.UseVisualStyleBackColor = true;
            this.vArchive.CheckedChanged += new System.EventHandler(this.vArchive_CheckedChanged);
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.Controls.Add(this.vLabel4);
            this.vPanel1.Controls.Add(this.avRepertoire1);
            this.vPanel1.Controls.Add(this.vNameFiles);
            this.vPanel1.Controls.Add(this.vArchive);
            this.vPanel1.Controls.Add(this.vSupFile);
            this.vPanel1.Controls.Add(this.ftpConfigurator1);
            this.vPanel1.Location = new System.Drawing.Point(0, 109);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(580, 196);
            this.vPanel1.TabIndex = 21;
            // 
            // browseCapteur1
            // 
            this.browseCapteur1.ActiveLecture = false;
            this.browseCapteur1.AllowDrop = true;
            this.browseCapteur1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCapteur1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCapteur1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCapteur1.BCreer = null;
            this.browseCapteur1.BModifier = null;
            this.browseCapteur1.BSelect = null;
            this.browseCapteur1.BSupprimer = null;
            this.browseCapteur1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCapteur1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCapteur1.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCapteur1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCapteur1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCapteur1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCapteur1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCapteur1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2});
            this.browseCapteur1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCapteur1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCapteur1.Location = new System.Drawing.Point(0, 311);
            this.browseCapteur1.Name = "browseCapteur1";
            this.browseCapteur1.Quarantaine = false;
            this.browseCapteur1.SaisieBox = true;
            this.browseCapteur1.SelectNiveauTree = 0;
            this.browseCapteur1.Size = new System.Drawing.Size(580, 257);
            this.browseCapteur1.TabIndex = 3;
            this.browseCapteur1.TailleHeader = 20;
            this.browseCapteur1.Tailleligne = 18;
            this.browseCapteur1.TailleSupHeader = 20;
            this.browseCapteur1.Text = "browseCapteur1";
            this.browseCapteur1.TreeColumn = null;
            this.browseCapteur1.TypeFormSaisie = "";
            this.browseCapteur1.ValideChampSaisie += new Listes.BListView.PEdit(this.browseCapteur1_ValideChampSaisie);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageIndex = 0;
            this.bColumnHeader1.ListView = this.browseCapteur1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Capteurs";
            this.bColumnHeader1.Width = 60;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.ColonneEdit = true;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.browseCapteur1;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Sens de passages";
            this.bColumnHeader2.TypeSaisie = 1;
            this.bColumnHeader2.Width = 150;
            // 
            // avCompter1
            // 
            this.avCompter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avCompter1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avCompter1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avCompter1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avCompter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avCompter1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avCompter1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avCompter1.FormattingEnabled = true;
            this.avCompter1.Location = new System.Drawing.Point(145, 3);
            this.avCompter1.Name = "avCompter1";
            this.avCompter1.SelectedXML = null;
            this.avCompter1.Size = new System.Drawing.Size(435, 21);
            this.avCompter1.TabIndex = 1;
            this.avCompter1.SelectedIndexChanged += new System.EventHandler(this.avCompter1_SelectedIndexChanged);
            // 
            // ArgsCompter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.browseCapteur1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.avCompter1);
            this.Controls.Add(this.controlParamPort1);
            this.Name = "ArgsCompter";
            this.Size = new System.Drawing.Size(580, 568);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vPanel1.ResumeLayout(false);
            this.vPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Parametrage.Controls.ControlParamPort controlParamPort1;
        private AvCompter avCompter1;
        private MelnoBex.VLabel vLabel1;
        private BrowseCapteur browseCapteur1;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private RenraLix.AvRechFile avRechFile1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VNumericUpDown vNumericUpDown1;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VTextBox vNameFiles;
        private MelnoBex.VLabel vLabel4;
        private CronDesigner.LocalControls.FTPConfigurator ftpConfigurator1;
        private RenraLix.AvRepertoire avRepertoire1;
        private MelnoBex.VCheckBox vSupFile;
        private MelnoBex.VCheckBox vArchive;
        private MelnoBex.VPanel vPanel1;
    }
}
