namespace GestionVte.Tactile
{
    sealed partial class ParamsTactile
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
            vNomclaviers = new MelnoBex.VTextBox();
            vLabel1 = new MelnoBex.VLabel();
            vNBBouton = new MelnoBex.VNumericUpDown();
            vLabel2 = new MelnoBex.VLabel();
            vSupprimer = new MelnoBex.Templates.VButtonTemplate();
            vNom = new MelnoBex.VTextBox();
            vLabel3 = new MelnoBex.VLabel();
            vLabel4 = new MelnoBex.VLabel();
            vChoixImage = new MelnoBex.VButton();
            vSeparator1 = new MelnoBex.VSeparator();
            vSeparator2 = new MelnoBex.VSeparator();
            vLabel5 = new MelnoBex.VLabel();
            vLabel6 = new MelnoBex.VLabel();
            vText = new MelnoBex.VTextBox();
            vLabel7 = new MelnoBex.VLabel();
            vLabel8 = new MelnoBex.VLabel();
            vCreer = new MelnoBex.Templates.VButtonTemplate();
            vGroupBoxSequence = new MelnoBex.VGroupBox();
            vButtonDelete = new MelnoBex.VButton();
            vTxtBxSequence = new MelnoBex.VTextBox();
            vLabelAideSequence = new MelnoBex.VLabel();
            vChkArmement2 = new MelnoBex.VCheckBox();
            vLabelSequence = new MelnoBex.VLabel();
            vRadioBtSeqCode = new MelnoBex.VRadioButton();
            vRadioBtSeqClavier = new MelnoBex.VRadioButton();
            vButtonAjout = new MelnoBex.VButton();
            browseTouches = new GestionVte.Tactile.BrowseTouche();
            bColumnHeader3 = new Listes.BColumnHeader();
            vPreVue = new MelnoBex.VButton();
            ImageDialoge = new System.Windows.Forms.OpenFileDialog();
            vPanel1 = new MelnoBex.VPanel();
            vPanelImage = new GestionVte.Tactile.PanelImage();
            Swap = new Listes.DragDroppers.BoutonSwap();
            ListeBouton = new GestionVte.Tactile.BrowseTactile();
            bColumnHeader1 = new Listes.BColumnHeader();
            bColumnHeader2 = new Listes.BColumnHeader();
            bColumnHeader4 = new Listes.BColumnHeader();
            bColumnHeader5 = new Listes.BColumnHeader();
            bColumnHeader6 = new Listes.BColumnHeader();
            avAligneImage = new MelnoBex.AvComboBoxEnum();
            avAligneText = new MelnoBex.AvComboBoxEnum();
            avTaille = new MelnoBex.AvComboBoxEnum();
            DraglisteBouton = new Listes.DragDroppers.ListDragDropper();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            vImport = new MelnoBex.VButton();
            vGroupBoxSequence.SuspendLayout();
            vPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(vPanelImage)).BeginInit();
            SuspendLayout();
            // 
            // vNomclaviers
            // 
            vNomclaviers.ForceColor = false;
            vNomclaviers.Location = new System.Drawing.Point(150, 0);
            vNomclaviers.Name = "vNomclaviers";
            vNomclaviers.Size = new System.Drawing.Size(145, 20);
            vNomclaviers.TabIndex = 1;
            // 
            // vLabel1
            // 
            vLabel1.AutoSize = true;
            vLabel1.BackColor = System.Drawing.Color.Transparent;
            vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel1.Location = new System.Drawing.Point(-2, 3);
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new System.Drawing.Size(78, 13);
            vLabel1.TabIndex = 0;
            vLabel1.Text = "Nom du clavier";
            // 
            // vNBBouton
            // 
            vNBBouton.BackColor = System.Drawing.SystemColors.Window;
            vNBBouton.ForeColor = System.Drawing.SystemColors.WindowText;
            vNBBouton.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            vNBBouton.Location = new System.Drawing.Point(514, 0);
            vNBBouton.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            vNBBouton.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            vNBBouton.Name = "vNBBouton";
            vNBBouton.SelectionLength = 0;
            vNBBouton.SelectionStart = 0;
            vNBBouton.Size = new System.Drawing.Size(145, 21);
            vNBBouton.TabIndex = 3;
            vNBBouton.Value = new decimal(new int[] { 0, 0, 0, 0 });
            vNBBouton.ValueDouble = 0D;
            vNBBouton.ValueInt = 0;
            vNBBouton.DataChanged += new System.EventHandler(vNBBouton_DataChanged);
            // 
            // vLabel2
            // 
            vLabel2.BackColor = System.Drawing.Color.Transparent;
            vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel2.Location = new System.Drawing.Point(307, 0);
            vLabel2.Name = "vLabel2";
            vLabel2.Size = new System.Drawing.Size(185, 21);
            vLabel2.TabIndex = 2;
            vLabel2.Text = "Nombre de colonnes";
            vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vSupprimer
            // 
            vSupprimer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            vSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            vSupprimer.IconSize = 32;
            vSupprimer.Image = null;
            vSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vSupprimer.ImageFromIconPack = "Supprimer";
            vSupprimer.Location = new System.Drawing.Point(81, 188);
            vSupprimer.MultiLineLabel = true;
            vSupprimer.Name = "vSupprimer";
            vSupprimer.Size = new System.Drawing.Size(83, 23);
            vSupprimer.TabIndex = 6;
            vSupprimer.Text = "&Supprimer";
            vSupprimer.UseVisualStyleBackColor = true;
            // 
            // vNom
            // 
            vNom.ForceColor = false;
            vNom.Location = new System.Drawing.Point(149, 233);
            vNom.Name = "vNom";
            vNom.Size = new System.Drawing.Size(145, 20);
            vNom.TabIndex = 9;
            vNom.Leave += new System.EventHandler(vNom_Leave);
            // 
            // vLabel3
            // 
            vLabel3.AutoSize = true;
            vLabel3.BackColor = System.Drawing.Color.Transparent;
            vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel3.Location = new System.Drawing.Point(3, 236);
            vLabel3.Name = "vLabel3";
            vLabel3.Size = new System.Drawing.Size(80, 13);
            vLabel3.TabIndex = 8;
            vLabel3.Text = "Nom du bouton";
            // 
            // vLabel4
            // 
            vLabel4.AutoSize = true;
            vLabel4.BackColor = System.Drawing.Color.Transparent;
            vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel4.Location = new System.Drawing.Point(3, 262);
            vLabel4.Name = "vLabel4";
            vLabel4.Size = new System.Drawing.Size(83, 13);
            vLabel4.TabIndex = 10;
            vLabel4.Text = "Taille du bouton";
            // 
            // vChoixImage
            // 
            vChoixImage.IconSize = 32;
            vChoixImage.ImageFromIconPack = null;
            vChoixImage.Location = new System.Drawing.Point(122, 368);
            vChoixImage.MultiLineLabel = true;
            vChoixImage.Name = "vChoixImage";
            vChoixImage.Size = new System.Drawing.Size(21, 20);
            vChoixImage.TabIndex = 19;
            vChoixImage.Text = "?";
            vToolTip.SetToolTip(vChoixImage, "Choisir un fichier image a inclure comme icone");
            vChoixImage.UseVisualStyleBackColor = true;
            vChoixImage.Click += new System.EventHandler(vChoixImage_Click);
            // 
            // vSeparator1
            // 
            vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator1.Location = new System.Drawing.Point(3, 27);
            vSeparator1.Name = "vSeparator1";
            vSeparator1.Size = new System.Drawing.Size(659, 10);
            vSeparator1.TabIndex = 23;
            vSeparator1.TabStop = false;
            // 
            // vSeparator2
            // 
            vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            vSeparator2.Location = new System.Drawing.Point(0, 217);
            vSeparator2.Name = "vSeparator2";
            vSeparator2.Size = new System.Drawing.Size(659, 10);
            vSeparator2.TabIndex = 24;
            vSeparator2.TabStop = false;
            // 
            // vLabel5
            // 
            vLabel5.AutoSize = true;
            vLabel5.BackColor = System.Drawing.Color.Transparent;
            vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel5.Location = new System.Drawing.Point(3, 372);
            vLabel5.Name = "vLabel5";
            vLabel5.Size = new System.Drawing.Size(109, 13);
            vLabel5.TabIndex = 18;
            vLabel5.Text = "Image dans le bouton";
            // 
            // vLabel6
            // 
            vLabel6.AutoSize = true;
            vLabel6.BackColor = System.Drawing.Color.Transparent;
            vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel6.Location = new System.Drawing.Point(3, 289);
            vLabel6.Name = "vLabel6";
            vLabel6.Size = new System.Drawing.Size(107, 13);
            vLabel6.TabIndex = 12;
            vLabel6.Text = "Texte dans le bouton";
            // 
            // vText
            // 
            vText.ForceColor = false;
            vText.Location = new System.Drawing.Point(149, 286);
            vText.Name = "vText";
            vText.Size = new System.Drawing.Size(145, 20);
            vText.TabIndex = 13;
            vText.Leave += new System.EventHandler(vText_Leave);
            // 
            // vLabel7
            // 
            vLabel7.AutoSize = true;
            vLabel7.BackColor = System.Drawing.Color.Transparent;
            vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel7.Location = new System.Drawing.Point(3, 315);
            vLabel7.Name = "vLabel7";
            vLabel7.Size = new System.Drawing.Size(100, 13);
            vLabel7.TabIndex = 14;
            vLabel7.Text = "Alignement du texte";
            // 
            // vLabel8
            // 
            vLabel8.AutoSize = true;
            vLabel8.BackColor = System.Drawing.Color.Transparent;
            vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel8.Location = new System.Drawing.Point(3, 344);
            vLabel8.Name = "vLabel8";
            vLabel8.Size = new System.Drawing.Size(109, 13);
            vLabel8.TabIndex = 16;
            vLabel8.Text = "Alignement de l'image";
            // 
            // vCreer
            // 
            vCreer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            vCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            vCreer.IconSize = 32;
            vCreer.Image = null;
            vCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vCreer.ImageFromIconPack = "Creer";
            vCreer.Location = new System.Drawing.Point(0, 188);
            vCreer.MultiLineLabel = true;
            vCreer.Name = "vCreer";
            vCreer.Size = new System.Drawing.Size(75, 23);
            vCreer.TabIndex = 5;
            vCreer.Text = "&Créer";
            vCreer.UseVisualStyleBackColor = true;
            vCreer.Click += new System.EventHandler(vCreer_Click);
            // 
            // vGroupBoxSequence
            // 
            vGroupBoxSequence.BackColor = System.Drawing.Color.Transparent;
            vGroupBoxSequence.Controls.Add(vButtonDelete);
            vGroupBoxSequence.Controls.Add(vTxtBxSequence);
            vGroupBoxSequence.Controls.Add(vLabelAideSequence);
            vGroupBoxSequence.Controls.Add(vChkArmement2);
            vGroupBoxSequence.Controls.Add(vLabelSequence);
            vGroupBoxSequence.Controls.Add(vRadioBtSeqCode);
            vGroupBoxSequence.Controls.Add(vRadioBtSeqClavier);
            vGroupBoxSequence.Controls.Add(vButtonAjout);
            vGroupBoxSequence.Controls.Add(browseTouches);
            vGroupBoxSequence.Location = new System.Drawing.Point(309, 233);
            vGroupBoxSequence.Name = "vGroupBoxSequence";
            vGroupBoxSequence.Size = new System.Drawing.Size(350, 219);
            vGroupBoxSequence.TabIndex = 22;
            vGroupBoxSequence.TabStop = false;
            vGroupBoxSequence.Text = "Séquence de touches à déclencher";
            // 
            // vButtonDelete
            // 
            vButtonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vButtonDelete.IconSize = 32;
            vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vButtonDelete.ImageFromIconPack = null;
            vButtonDelete.Location = new System.Drawing.Point(289, 80);
            vButtonDelete.MultiLineLabel = true;
            vButtonDelete.Name = "vButtonDelete";
            vButtonDelete.Size = new System.Drawing.Size(55, 23);
            vButtonDelete.TabIndex = 7;
            vButtonDelete.Text = "Effacer";
            vToolTip.SetToolTip(vButtonDelete, "Supprime la séquence");
            vButtonDelete.UseVisualStyleBackColor = true;
            vButtonDelete.Click += new System.EventHandler(vButtonDelete_Click);
            // 
            // vTxtBxSequence
            // 
            vTxtBxSequence.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vTxtBxSequence.Enabled = false;
            vTxtBxSequence.ForceColor = false;
            vTxtBxSequence.Location = new System.Drawing.Point(112, 82);
            vTxtBxSequence.Name = "vTxtBxSequence";
            vTxtBxSequence.Size = new System.Drawing.Size(102, 20);
            vTxtBxSequence.TabIndex = 5;
            vToolTip.SetToolTip(vTxtBxSequence, "Saisit le code de la touche");
            vTxtBxSequence.TextChanged += new System.EventHandler(vTxtBxSequence_TextChanged);
            // 
            // vLabelAideSequence
            // 
            vLabelAideSequence.BackColor = System.Drawing.Color.Transparent;
            vLabelAideSequence.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelAideSequence.Location = new System.Drawing.Point(220, 16);
            vLabelAideSequence.Name = "vLabelAideSequence";
            vLabelAideSequence.Size = new System.Drawing.Size(124, 63);
            vLabelAideSequence.TabIndex = 2;
            vLabelAideSequence.Text = "Appuyer sur une touche ou combinaison de touche du clavier pour l\'ajouter à la s" +
                "équence";
            vLabelAideSequence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            vLabelAideSequence.Visible = false;
            // 
            // vChkArmement2
            // 
            vChkArmement2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vChkArmement2.Appearance = System.Windows.Forms.Appearance.Button;
            vChkArmement2.AutoSize = true;
            vChkArmement2.BackColor = System.Drawing.Color.Transparent;
            vChkArmement2.ImageFromIconPack = null;
            vChkArmement2.Location = new System.Drawing.Point(164, 19);
            vChkArmement2.Name = "vChkArmement2";
            vChkArmement2.Size = new System.Drawing.Size(50, 23);
            vChkArmement2.TabIndex = 1;
            vChkArmement2.Text = "Activer";
            vToolTip.SetToolTip(vChkArmement2, "Active la frappe clavier");
            vChkArmement2.UseVisualStyleBackColor = true;
            vChkArmement2.Click += new System.EventHandler(vChkArmement2_Click);
            // 
            // vLabelSequence
            // 
            vLabelSequence.AutoSize = true;
            vLabelSequence.BackColor = System.Drawing.Color.Transparent;
            vLabelSequence.Enabled = false;
            vLabelSequence.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelSequence.Location = new System.Drawing.Point(5, 85);
            vLabelSequence.Name = "vLabelSequence";
            vLabelSequence.Size = new System.Drawing.Size(100, 13);
            vLabelSequence.TabIndex = 4;
            vLabelSequence.Text = "Code de la touche :";
            // 
            // vRadioBtSeqCode
            // 
            vRadioBtSeqCode.AutoSize = true;
            vRadioBtSeqCode.BackColor = System.Drawing.Color.Transparent;
            vRadioBtSeqCode.Location = new System.Drawing.Point(8, 59);
            vRadioBtSeqCode.Name = "vRadioBtSeqCode";
            vRadioBtSeqCode.Size = new System.Drawing.Size(182, 17);
            vRadioBtSeqCode.TabIndex = 3;
            vRadioBtSeqCode.Text = "Saisir directement le code touche";
            vToolTip.SetToolTip(vRadioBtSeqCode, "Choisit la saisie d\' un code de touche");
            vRadioBtSeqCode.UseVisualStyleBackColor = false;
            vRadioBtSeqCode.SystemColorsChanged += new System.EventHandler(vRadioBtSeqCode_SystemColorsChanged);
            // 
            // vRadioBtSeqClavier
            // 
            vRadioBtSeqClavier.AutoSize = true;
            vRadioBtSeqClavier.BackColor = System.Drawing.Color.Transparent;
            vRadioBtSeqClavier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            vRadioBtSeqClavier.Checked = true;
            vRadioBtSeqClavier.Location = new System.Drawing.Point(8, 22);
            vRadioBtSeqClavier.Name = "vRadioBtSeqClavier";
            vRadioBtSeqClavier.Size = new System.Drawing.Size(150, 17);
            vRadioBtSeqClavier.TabIndex = 0;
            vRadioBtSeqClavier.TabStop = true;
            vRadioBtSeqClavier.Text = "Identifier par frappe clavier";
            vToolTip.SetToolTip(vRadioBtSeqClavier, "Choisit l\'appuie sur une touche ou combinasion de touche du clavier");
            vRadioBtSeqClavier.UseVisualStyleBackColor = false;
            vRadioBtSeqClavier.CheckedChanged += new System.EventHandler(vRadioBtSeqClavier_CheckedChanged);
            // 
            // vButtonAjout
            // 
            vButtonAjout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vButtonAjout.Enabled = false;
            vButtonAjout.IconSize = 32;
            vButtonAjout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vButtonAjout.ImageFromIconPack = null;
            vButtonAjout.Location = new System.Drawing.Point(220, 80);
            vButtonAjout.MultiLineLabel = true;
            vButtonAjout.Name = "vButtonAjout";
            vButtonAjout.Size = new System.Drawing.Size(31, 23);
            vButtonAjout.TabIndex = 6;
            vButtonAjout.Text = "+";
            vToolTip.SetToolTip(vButtonAjout, "Ajoute à la séquence");
            vButtonAjout.UseVisualStyleBackColor = true;
            vButtonAjout.Click += new System.EventHandler(vButtonAjout_Click);
            // 
            // browseTouches
            // 
            browseTouches.ActiveLecture = false;
            browseTouches.AllowDrop = true;
            browseTouches.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            browseTouches.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            browseTouches.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            browseTouches.BCreer = null;
            browseTouches.BModifier = null;
            browseTouches.BSelect = null;
            browseTouches.BSupprimer = null;
            browseTouches.ColorDisable = System.Drawing.SystemColors.GrayText;
            browseTouches.ColorFondTotal = System.Drawing.SystemColors.Window;
            browseTouches.ColorGrille = System.Drawing.Color.LightGray;
            browseTouches.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            browseTouches.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            browseTouches.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            browseTouches.ColorTotal = System.Drawing.SystemColors.WindowText;
            browseTouches.Columns.AddRange(new Listes.BColumnHeader[] { bColumnHeader3 });
            browseTouches.FenetrePop = false;
            browseTouches.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            browseTouches.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            browseTouches.Location = new System.Drawing.Point(8, 109);
            browseTouches.Name = "browseTouches";
            browseTouches.SelectNiveauTree = 0;
            browseTouches.SelectParClickDroit = true;
            browseTouches.Size = new System.Drawing.Size(336, 104);
            browseTouches.TabIndex = 8;
            browseTouches.TailleHeader = 20;
            browseTouches.Tailleligne = 18;
            browseTouches.TailleSupHeader = 20;
            browseTouches.Text = "browseTouche";
            vToolTip.SetToolTip(browseTouches, "Liste des touches de la séquence");
            browseTouches.TreeColumn = null;
            browseTouches.TypeFormSaisie = "";
            // 
            // bColumnHeader3
            // 
            bColumnHeader3.AutoTrie = false;
            bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader3.FormatChamp = Listes.ColumnCasing.PlainText;
            bColumnHeader3.IconPackImg = null;
            bColumnHeader3.ListView = browseTouches;
            bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader3.Text = "Touches";
            bColumnHeader3.Width = 226;
            // 
            // vPreVue
            // 
            vPreVue.IconSize = 32;
            vPreVue.ImageFromIconPack = null;
            vPreVue.Location = new System.Drawing.Point(514, 188);
            vPreVue.MultiLineLabel = true;
            vPreVue.Name = "vPreVue";
            vPreVue.Size = new System.Drawing.Size(120, 23);
            vPreVue.TabIndex = 7;
            vPreVue.Text = "Prévisualisation";
            vPreVue.UseVisualStyleBackColor = true;
            vPreVue.Click += new System.EventHandler(vPreVue_Click);
            // 
            // ImageDialoge
            // 
            ImageDialoge.Filter = "Fichier Image|*.jpg;*.gif;*.bmp;*.png|Tous fichiers|*.*";
            ImageDialoge.RestoreDirectory = true;
            ImageDialoge.Title = "Quelle image pour votre bouton";
            ImageDialoge.FileOk += new System.ComponentModel.CancelEventHandler(ImageDialoge_FileOk);
            // 
            // vPanel1
            // 
            vPanel1.BackColor = System.Drawing.SystemColors.Control;
            vPanel1.Controls.Add(vPanelImage);
            vPanel1.ExStyle = MelnoBex.PanelExStyle.LightRaise;
            vPanel1.Location = new System.Drawing.Point(149, 368);
            vPanel1.Name = "vPanel1";
            vPanel1.Padding = new System.Windows.Forms.Padding(1);
            vPanel1.Size = new System.Drawing.Size(145, 78);
            vPanel1.TabIndex = 25;
            // 
            // vPanelImage
            // 
            vPanelImage.AllowDrop = true;
            vPanelImage.BackColor = System.Drawing.SystemColors.Control;
            vPanelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            vPanelImage.ImageFromIconPack = null;
            vPanelImage.Location = new System.Drawing.Point(1, 1);
            vPanelImage.Name = "vPanelImage";
            vPanelImage.Picture = null;
            vPanelImage.Size = new System.Drawing.Size(143, 76);
            vPanelImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            vPanelImage.TabIndex = 21;
            vPanelImage.TabStop = false;
            vPanelImage.DataChanged += new System.EventHandler(vPanelImage_DataChanged);
            // 
            // Swap
            // 
            Swap.BackColor = System.Drawing.SystemColors.Control;
            Swap.Liste = ListeBouton;
            Swap.Location = new System.Drawing.Point(640, 43);
            Swap.Name = "Swap";
            Swap.Size = new System.Drawing.Size(20, 140);
            Swap.TabIndex = 24;
            Swap.EvAvantSwap += new System.EventHandler<Listes.DragDroppers.SwapEventArgs>(Swap_EvAvantSwap);
            // 
            // ListeBouton
            // 
            ListeBouton.ActiveLecture = false;
            ListeBouton.AllowDrop = true;
            ListeBouton.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            ListeBouton.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            ListeBouton.BCreer = null;
            ListeBouton.BModifier = null;
            ListeBouton.BSelect = null;
            ListeBouton.BSupprimer = vSupprimer;
            ListeBouton.ColorDisable = System.Drawing.SystemColors.GrayText;
            ListeBouton.ColorFondTotal = System.Drawing.SystemColors.Window;
            ListeBouton.ColorGrille = System.Drawing.Color.LightGray;
            ListeBouton.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            ListeBouton.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            ListeBouton.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            ListeBouton.ColorTotal = System.Drawing.SystemColors.WindowText;
            ListeBouton.Columns.AddRange(new Listes.BColumnHeader[] { bColumnHeader1, bColumnHeader2, bColumnHeader4, bColumnHeader5, bColumnHeader6 });
            ListeBouton.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            ListeBouton.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            ListeBouton.Location = new System.Drawing.Point(0, 43);
            ListeBouton.Name = "ListeBouton";
            ListeBouton.SelectNiveauTree = 0;
            ListeBouton.Size = new System.Drawing.Size(634, 140);
            ListeBouton.TabIndex = 4;
            ListeBouton.TailleHeader = 20;
            ListeBouton.Tailleligne = 18;
            ListeBouton.TailleSupHeader = 20;
            ListeBouton.Text = "bListView1";
            ListeBouton.TreeColumn = null;
            ListeBouton.TypeFormSaisie = "GestionVte.Tactile.ModifBouton, GestionVte";
            ListeBouton.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(ListeBouton_SelectedIndexChanged);
            ListeBouton.EventSuppression += new Listes.EventData(ListeBouton_EventSuppression);
            ListeBouton.ApresConstructionListe += new Listes.EventBrowse(ListeBouton_ApresConstructionListe);
            // 
            // bColumnHeader1
            // 
            bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader1.IconPackImg = null;
            bColumnHeader1.ListView = ListeBouton;
            bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader1.Text = "Nom";
            bColumnHeader1.Width = 90;
            // 
            // bColumnHeader2
            // 
            bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader2.IconPackImg = null;
            bColumnHeader2.ListView = ListeBouton;
            bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader2.Text = "Taille";
            bColumnHeader2.Width = 70;
            // 
            // bColumnHeader4
            // 
            bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader4.IconPackImg = null;
            bColumnHeader4.ListView = ListeBouton;
            bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader4.Text = "Texte du bouton";
            bColumnHeader4.Width = 90;
            // 
            // bColumnHeader5
            // 
            bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader5.IconPackImg = null;
            bColumnHeader5.ListView = ListeBouton;
            bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader5.Text = "Alignement du texte";
            bColumnHeader5.Width = 94;
            // 
            // bColumnHeader6
            // 
            bColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader6.IconPackImg = null;
            bColumnHeader6.ListView = ListeBouton;
            bColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            bColumnHeader6.Text = "Alignement de l\'image";
            bColumnHeader6.Width = 123;
            // 
            // avAligneImage
            // 
            avAligneImage.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            avAligneImage.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            avAligneImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            avAligneImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            avAligneImage.DropDownWidth = 148;
            avAligneImage.Enumeration = "GestionVte.Tactile.Alignement";
            avAligneImage.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            avAligneImage.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            avAligneImage.FormattingEnabled = true;
            avAligneImage.Location = new System.Drawing.Point(149, 341);
            avAligneImage.Name = "avAligneImage";
            avAligneImage.Size = new System.Drawing.Size(145, 21);
            avAligneImage.TabIndex = 17;
            avAligneImage.DataChanged += new System.EventHandler(avAligneImage_DataChanged);
            // 
            // avAligneText
            // 
            avAligneText.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            avAligneText.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            avAligneText.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            avAligneText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            avAligneText.DropDownWidth = 148;
            avAligneText.Enumeration = "GestionVte.Tactile.Alignement";
            avAligneText.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            avAligneText.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            avAligneText.FormattingEnabled = true;
            avAligneText.Location = new System.Drawing.Point(149, 312);
            avAligneText.Name = "avAligneText";
            avAligneText.Size = new System.Drawing.Size(145, 21);
            avAligneText.TabIndex = 15;
            avAligneText.DataChanged += new System.EventHandler(avAligneText_DataChanged);
            // 
            // avTaille
            // 
            avTaille.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            avTaille.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            avTaille.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            avTaille.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            avTaille.DropDownWidth = 86;
            avTaille.Enumeration = "GestionVte.Tactile.TailleBouton";
            avTaille.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            avTaille.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            avTaille.FormattingEnabled = true;
            avTaille.Location = new System.Drawing.Point(149, 259);
            avTaille.Name = "avTaille";
            avTaille.Size = new System.Drawing.Size(145, 21);
            avTaille.TabIndex = 11;
            avTaille.DataChanged += new System.EventHandler(avTaille_DataChanged);
            // 
            // DraglisteBouton
            // 
            DraglisteBouton.ParentListView = ListeBouton;
            DraglisteBouton.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptOnlyFromThis;
            DraglisteBouton.EvAvantSwap += new System.EventHandler<Listes.DragDroppers.SwapEventArgs>(Swap_EvAvantSwap);
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "Xml";
            openFileDialog1.Filter = "Fichier Xml|*.Xml";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(openFileDialog1_FileOk);
            // 
            // vImport
            // 
            vImport.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            vImport.IconSize = 32;
            vImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vImport.ImageFromIconPack = "import";
            vImport.Location = new System.Drawing.Point(413, 188);
            vImport.MultiLineLabel = true;
            vImport.Name = "vImport";
            vImport.Size = new System.Drawing.Size(95, 23);
            vImport.TabIndex = 26;
            vImport.Text = "&Importation";
            vImport.UseVisualStyleBackColor = true;
            vImport.Click += new System.EventHandler(vImport_Click);
            // 
            // ParamsTactile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(vImport);
            Controls.Add(vPanel1);
            Controls.Add(Swap);
            Controls.Add(vPreVue);
            Controls.Add(vGroupBoxSequence);
            Controls.Add(vCreer);
            Controls.Add(vSupprimer);
            Controls.Add(avAligneImage);
            Controls.Add(vLabel8);
            Controls.Add(avAligneText);
            Controls.Add(vLabel7);
            Controls.Add(vText);
            Controls.Add(vLabel6);
            Controls.Add(vLabel5);
            Controls.Add(vSeparator2);
            Controls.Add(vSeparator1);
            Controls.Add(vChoixImage);
            Controls.Add(vLabel4);
            Controls.Add(avTaille);
            Controls.Add(vLabel3);
            Controls.Add(vNom);
            Controls.Add(ListeBouton);
            Controls.Add(vLabel2);
            Controls.Add(vNBBouton);
            Controls.Add(vLabel1);
            Controls.Add(vNomclaviers);
            IdTable = "no_clavierstactile";
            Name = "ParamsTactile";
            Size = new System.Drawing.Size(659, 453);
            SqlSelect = "libelle,donnees FROM clavierstactile";
            Load += new System.EventHandler(ParamsTactile_Load);
            AfterEnregistrement += new System.EventHandler(ParamsTactile_AfterEnregistrement);
            vGroupBoxSequence.ResumeLayout(false);
            vGroupBoxSequence.PerformLayout();
            vPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(vPanelImage)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private MelnoBex.VTextBox vNomclaviers;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VNumericUpDown vNBBouton;
        private MelnoBex.VLabel vLabel2;
        private BrowseTactile ListeBouton;
        private MelnoBex.VTextBox vNom;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.AvComboBoxEnum avTaille;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VButton vChoixImage;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VSeparator vSeparator2;
        private MelnoBex.VLabel vLabel5;
        private MelnoBex.VLabel vLabel6;
        private MelnoBex.VTextBox vText;
        private MelnoBex.VLabel vLabel7;
        private MelnoBex.AvComboBoxEnum avAligneText;
        private MelnoBex.VLabel vLabel8;
        private MelnoBex.AvComboBoxEnum avAligneImage;
        private MelnoBex.Templates.VButtonTemplate vSupprimer;
        private MelnoBex.Templates.VButtonTemplate vCreer;
        private PanelImage vPanelImage;
        private MelnoBex.VGroupBox vGroupBoxSequence;
        private MelnoBex.VButton vButtonDelete;
        private MelnoBex.VTextBox vTxtBxSequence;
        private MelnoBex.VLabel vLabelAideSequence;
        private MelnoBex.VCheckBox vChkArmement2;
        private MelnoBex.VRadioButton vRadioBtSeqCode;
        private MelnoBex.VRadioButton vRadioBtSeqClavier;
        private MelnoBex.VButton vButtonAjout;
        private MelnoBex.VButton vPreVue;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        private Listes.BColumnHeader bColumnHeader5;
        private Listes.BColumnHeader bColumnHeader6;
        private Listes.DragDroppers.ListDragDropper DraglisteBouton;
        private Listes.DragDroppers.BoutonSwap Swap;
        private System.Windows.Forms.OpenFileDialog ImageDialoge;
        private MelnoBex.VPanel vPanel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private MelnoBex.VButton vImport;
        private MelnoBex.VLabel vLabelSequence;
        private BrowseTouche browseTouches;
    }
}
