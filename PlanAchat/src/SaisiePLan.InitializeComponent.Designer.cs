namespace PlanAchat
{
    partial class SaisiePLan
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.bArbre = new Browse.BrowseColumnHeader();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.bListInfo2 = new Listes.BListView();
            this.bPMarge = new Listes.BColumnHeader();
            this.bPRemise = new Listes.BColumnHeader();
            this.bPSolde = new Listes.BColumnHeader();
            this.bIndice = new Listes.BColumnHeader();
            this.bRotation = new Listes.BColumnHeader();
            this.bPGeneral = new Listes.BColumnHeader();
            this.bPVariation = new Listes.BColumnHeader();
            this.bListInfo1 = new Listes.BListView();
            this.bCa = new Listes.BColumnHeader();
            this.bRemise = new Listes.BColumnHeader();
            this.bSolde = new Listes.BColumnHeader();
            this.bMarge = new Listes.BColumnHeader();
            this.bCde = new Listes.BColumnHeader();
            this.bRec = new Listes.BColumnHeader();
            this.bStock = new Listes.BColumnHeader();
            this.vSplitContainer3 = new MelnoBex.VSplitContainer();
            this.vSplitContainer4 = new MelnoBex.VSplitContainer();
            this.vTabControl3 = new MelnoBex.VTabControl();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.bListDonnee = new Listes.BListView();
            this.bStat = new Listes.BColumnHeader();
            this.bPa = new Listes.BColumnHeader();
            this.bQte = new Listes.BColumnHeader();
            this.bPaMoy = new Listes.BColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.bStyle5 = new Listes.BStyle();
            this.vTabControl2 = new MelnoBex.VTabControl();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.bListDonneeT = new Listes.BListView();
            this.bStatT = new Listes.BColumnHeader();
            this.bPaT = new Listes.BColumnHeader();
            this.bQteT = new Listes.BColumnHeader();
            this.bPaMoyT = new Listes.BColumnHeader();
            this.vTabControl4 = new MelnoBex.VTabControl();
            this.vTabPage4 = new MelnoBex.VTabPage();
            this.statGraph1 = new GraphStat.Statistique();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vBAuto = new MelnoBex.VButton();
            this.vUp = new MelnoBex.BoutonSansFocus();
            this.vDown = new MelnoBex.BoutonSansFocus();
            this.vSuivant = new MelnoBex.VButton();
            this.vPrecedent = new MelnoBex.VButton();
            this.bN4 = new BrowseRetract();
            this.cN4 = new Browse.BrowseColumnHeader();
            this.bN3 = new BrowseRetract();
            this.cN3 = new Browse.BrowseColumnHeader();
            this.bN2 = new BrowseRetract();
            this.cN2 = new Browse.BrowseColumnHeader();
            this.bN1 = new BrowseRetract();
            this.cN1 = new Browse.BrowseColumnHeader();
            this.bCat4 = new BrowseRetract();
            this.cCat4 = new Browse.BrowseColumnHeader();
            this.bCat3 = new BrowseRetract();
            this.cCat3 = new Browse.BrowseColumnHeader();
            this.bCat2 = new BrowseRetract();
            this.cCat2 = new Browse.BrowseColumnHeader();
            this.bCat1 = new BrowseRetract();
            this.cCat1 = new Browse.BrowseColumnHeader();
            this.bMagasin = new BrowseRetract();
            this.cMagasin = new Browse.BrowseColumnHeader();
            this.bMarque = new BrowseRetract();
            this.cMarque = new Browse.BrowseColumnHeader();
            this.bRfs = new BrowseRetract();
            this.cRfs = new Browse.BrowseColumnHeader();
            this.bFamille = new BrowseRetract();
            this.cFamille = new Browse.BrowseColumnHeader();
            this.bRayon = new BrowseRetract();
            this.cRayon = new Browse.BrowseColumnHeader();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vSplitContainer3.Panel1.SuspendLayout();
            this.vSplitContainer3.Panel2.SuspendLayout();
            this.vSplitContainer3.SuspendLayout();
            this.vSplitContainer4.Panel1.SuspendLayout();
            this.vSplitContainer4.Panel2.SuspendLayout();
            this.vSplitContainer4.SuspendLayout();
            this.vTabControl3.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.vTabControl2.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vTabControl4.SuspendLayout();
            this.vTabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // bArbre
            // 
            this.bArbre.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bArbre.ColForeColor = System.Drawing.Color.Black;
            this.bArbre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bArbre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bArbre.IconPackImg = null;
            this.bArbre.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bArbre.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bArbre.Width = 178;
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(768, 347);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vSplitContainer1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(760, 321);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Plan d\'achats";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Action = false;
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.bN4);
            this.vSplitContainer1.Panel1.Controls.Add(this.bN3);
            this.vSplitContainer1.Panel1.Controls.Add(this.bN2);
            this.vSplitContainer1.Panel1.Controls.Add(this.bN1);
            this.vSplitContainer1.Panel1.Controls.Add(this.bCat4);
            this.vSplitContainer1.Panel1.Controls.Add(this.bCat3);
            this.vSplitContainer1.Panel1.Controls.Add(this.bCat2);
            this.vSplitContainer1.Panel1.Controls.Add(this.bCat1);
            this.vSplitContainer1.Panel1.Controls.Add(this.bMagasin);
            this.vSplitContainer1.Panel1.Controls.Add(this.bMarque);
            this.vSplitContainer1.Panel1.Controls.Add(this.bRfs);
            this.vSplitContainer1.Panel1.Controls.Add(this.bFamille);
            this.vSplitContainer1.Panel1.Controls.Add(this.bRayon);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            this.vSplitContainer1.Panel1.Resize += new System.EventHandler(this.vSplitContainer1_Panel1_Resize);
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vSplitContainer2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.SavOrientation = false;
            this.vSplitContainer1.Size = new System.Drawing.Size(760, 321);
            this.vSplitContainer1.SplitterDistance = 185;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.Action = false;
            this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.vSplitContainer2.IsSplitterFixed = true;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer2.Name = "vSplitContainer2";
            this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.bListInfo2);
            this.vSplitContainer2.Panel1.Controls.Add(this.bListInfo1);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.vSplitContainer3);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.SavOrientation = false;
            this.vSplitContainer2.Size = new System.Drawing.Size(571, 321);
            this.vSplitContainer2.SplitterDistance = 116;
            this.vSplitContainer2.TabIndex = 0;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // bListInfo2
            // 
            this.bListInfo2.AllowDrop = true;
            this.bListInfo2.BackColor_ligne1 = System.Drawing.SystemColors.Window;
            this.bListInfo2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListInfo2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListInfo2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListInfo2.ColorGrille = System.Drawing.Color.LightGray;
            this.bListInfo2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListInfo2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListInfo2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListInfo2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListInfo2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bPMarge,
            this.bPRemise,
            this.bPSolde,
            this.bIndice,
            this.bRotation,
            this.bPGeneral,
            this.bPVariation});
            this.bListInfo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bListInfo2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListInfo2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListInfo2.HeaderCliquable = false;
            this.bListInfo2.LigneColorFix = true;
            this.bListInfo2.Location = new System.Drawing.Point(0, 51);
            this.bListInfo2.Name = "bListInfo2";
            this.bListInfo2.Size = new System.Drawing.Size(571, 51);
            this.bListInfo2.TabIndex = 1;
            this.bListInfo2.TailleHeader = 20;
            this.bListInfo2.Tailleligne = 18;
            this.bListInfo2.TailleSupHeader = 20;
            this.bListInfo2.Text = "bListView1";
            this.vToolTip.SetToolTip(this.bListInfo2, "");
            this.bListInfo2.TreeColumn = null;
            this.bListInfo2.ChangeVisibleHScrollbar += new System.EventHandler(this.bListInfo2_ChangeVisibleHScrollbar);
            // 
            // bPMarge
            // 
            this.bPMarge.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPMarge.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPMarge.ColForeColor = System.Drawing.Color.Black;
            this.bPMarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPMarge.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPMarge.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPMarge.IconPackImg = null;
            this.bPMarge.ListView = this.bListInfo2;
            this.bPMarge.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPMarge.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPMarge.Text = "Marge de sortie";
            this.bPMarge.Width = 90;
            // 
            // bPRemise
            // 
            this.bPRemise.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPRemise.ColForeColor = System.Drawing.Color.Black;
            this.bPRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPRemise.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPRemise.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPRemise.IconPackImg = null;
            this.bPRemise.ListView = this.bListInfo2;
            this.bPRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPRemise.Text = "Remise";
            this.bPRemise.Width = 90;
            // 
            // bPSolde
            // 
            this.bPSolde.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPSolde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPSolde.ColForeColor = System.Drawing.Color.Black;
            this.bPSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPSolde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPSolde.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPSolde.IconPackImg = null;
            this.bPSolde.ListView = this.bListInfo2;
            this.bPSolde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPSolde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPSolde.Text = "Solde";
            this.bPSolde.Width = 90;
            // 
            // bIndice
            // 
            this.bIndice.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bIndice.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bIndice.ColForeColor = System.Drawing.Color.Black;
            this.bIndice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bIndice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bIndice.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bIndice.IconPackImg = null;
            this.bIndice.ListView = this.bListInfo2;
            this.bIndice.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bIndice.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bIndice.Text = "Indice de fin";
            this.bIndice.Width = 90;
            // 
            // bRotation
            // 
            this.bRotation.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bRotation.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRotation.ColForeColor = System.Drawing.Color.Black;
            this.bRotation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRotation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRotation.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bRotation.IconPackImg = null;
            this.bRotation.ListView = this.bListInfo2;
            this.bRotation.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRotation.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRotation.Text = "Rotations";
            this.bRotation.Width = 90;
            // 
            // bPGeneral
            // 
            this.bPGeneral.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPGeneral.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPGeneral.ColForeColor = System.Drawing.Color.Black;
            this.bPGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPGeneral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPGeneral.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPGeneral.IconPackImg = null;
            this.bPGeneral.ListView = this.bListInfo2;
            this.bPGeneral.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPGeneral.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPGeneral.Text = "Performance général";
            this.bPGeneral.Width = 90;
            // 
            // bPVariation
            // 
            this.bPVariation.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPVariation.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPVariation.ColForeColor = System.Drawing.Color.Black;
            this.bPVariation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPVariation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPVariation.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bPVariation.IconPackImg = null;
            this.bPVariation.ListView = this.bListInfo2;
            this.bPVariation.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPVariation.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPVariation.Text = "Variation du stock";
            this.bPVariation.Width = 90;
            // 
            // bListInfo1
            // 
            this.bListInfo1.AllowDrop = true;
            this.bListInfo1.BackColor_ligne1 = System.Drawing.SystemColors.Window;
            this.bListInfo1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListInfo1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListInfo1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListInfo1.ColorGrille = System.Drawing.Color.LightGray;
            this.bListInfo1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListInfo1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListInfo1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListInfo1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListInfo1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bCa,
            this.bRemise,
            this.bSolde,
            this.bMarge,
            this.bCde,
            this.bRec,
            this.bStock});
            this.bListInfo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bListInfo1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListInfo1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListInfo1.HeaderCliquable = false;
            this.bListInfo1.LigneColorFix = true;
            this.bListInfo1.Location = new System.Drawing.Point(0, 0);
            this.bListInfo1.Name = "bListInfo1";
            this.bListInfo1.Size = new System.Drawing.Size(571, 51);
            this.bListInfo1.TabIndex = 0;
            this.bListInfo1.TailleHeader = 20;
            this.bListInfo1.Tailleligne = 18;
            this.bListInfo1.TailleSupHeader = 20;
            this.bListInfo1.Text = "bListView1";
            this.vToolTip.SetToolTip(this.bListInfo1, "");
            this.bListInfo1.TreeColumn = null;
            this.bListInfo1.ChangeVisibleHScrollbar += new System.EventHandler(this.bListInfo1_ChangeVisibleHScrollbar);
            // 
            // bCa
            // 
            this.bCa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bCa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCa.ColForeColor = System.Drawing.Color.Black;
            this.bCa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCa.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bCa.IconPackImg = null;
            this.bCa.ListView = this.bListInfo1;
            this.bCa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCa.Text = "C.A.  H.T.";
            this.bCa.Width = 90;
            // 
            // bRemise
            // 
            this.bRemise.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRemise.ColForeColor = System.Drawing.Color.Black;
            this.bRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRemise.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRemise.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bRemise.IconPackImg = null;
            this.bRemise.ListView = this.bListInfo1;
            this.bRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRemise.Text = "Remise H.T.";
            this.bRemise.Width = 90;
            // 
            // bSolde
            // 
            this.bSolde.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bSolde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSolde.ColForeColor = System.Drawing.Color.Black;
            this.bSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSolde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSolde.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bSolde.IconPackImg = null;
            this.bSolde.ListView = this.bListInfo1;
            this.bSolde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bSolde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSolde.Text = "Solde H.T.";
            this.bSolde.Width = 90;
            // 
            // bMarge
            // 
            this.bMarge.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMarge.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMarge.ColForeColor = System.Drawing.Color.Black;
            this.bMarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMarge.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMarge.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bMarge.IconPackImg = null;
            this.bMarge.ListView = this.bListInfo1;
            this.bMarge.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMarge.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMarge.Text = "Marge de sortie";
            this.bMarge.Width = 90;
            // 
            // bCde
            // 
            this.bCde.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCde.ColForeColor = System.Drawing.Color.Black;
            this.bCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCde.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bCde.IconPackImg = null;
            this.bCde.ListView = this.bListInfo1;
            this.bCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCde.Text = "Commande";
            this.bCde.Width = 90;
            // 
            // bRec
            // 
            this.bRec.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bRec.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRec.ColForeColor = System.Drawing.Color.Black;
            this.bRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRec.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bRec.IconPackImg = null;
            this.bRec.ListView = this.bListInfo1;
            this.bRec.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRec.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRec.Text = "Réception + Transfert";
            this.bRec.Width = 90;
            // 
            // bStock
            // 
            this.bStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStock.ColForeColor = System.Drawing.Color.Black;
            this.bStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStock.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bStock.IconPackImg = null;
            this.bStock.ListView = this.bListInfo1;
            this.bStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStock.Text = "Valeur du stock";
            this.bStock.Width = 90;
            // 
            // vSplitContainer3
            // 
            this.vSplitContainer3.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer3.Name = "vSplitContainer3";
            this.vSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer3.Panel1
            // 
            this.vSplitContainer3.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel1.Controls.Add(this.vSplitContainer4);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel1, "");
            // 
            // vSplitContainer3.Panel2
            // 
            this.vSplitContainer3.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel2.Controls.Add(this.vTabControl4);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel2, "");
            this.vSplitContainer3.Size = new System.Drawing.Size(571, 201);
            this.vSplitContainer3.SplitterDistance = 89;
            this.vSplitContainer3.TabIndex = 1;
            this.vSplitContainer3.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer3, "");
            // 
            // vSplitContainer4
            // 
            this.vSplitContainer4.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer4.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer4.Name = "vSplitContainer4";
            // 
            // vSplitContainer4.Panel1
            // 
            this.vSplitContainer4.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer4.Panel1.Controls.Add(this.vTabControl3);
            this.vToolTip.SetToolTip(this.vSplitContainer4.Panel1, "");
            // 
            // vSplitContainer4.Panel2
            // 
            this.vSplitContainer4.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer4.Panel2.Controls.Add(this.vTabControl2);
            this.vToolTip.SetToolTip(this.vSplitContainer4.Panel2, "");
            this.vSplitContainer4.Size = new System.Drawing.Size(571, 89);
            this.vSplitContainer4.SplitterDistance = 285;
            this.vSplitContainer4.TabIndex = 1;
            this.vSplitContainer4.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer4, "");
            // 
            // vTabControl3
            // 
            this.vTabControl3.Controls.Add(this.vTabPage3);
            this.vTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl3.Location = new System.Drawing.Point(0, 0);
            this.vTabControl3.Name = "vTabControl3";
            this.vTabControl3.SelectedIndex = 0;
            this.vTabControl3.Size = new System.Drawing.Size(285, 89);
            this.vTabControl3.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTabControl3, "");
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.bListDonnee);
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(277, 63);
            this.vTabPage3.TabIndex = 0;
            this.vTabPage3.Text = "Sélection";
            this.vToolTip.SetToolTip(this.vTabPage3, "");
            // 
            // bListDonnee
            // 
            this.bListDonnee.AllowDrop = true;
            this.bListDonnee.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListDonnee.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListDonnee.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListDonnee.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListDonnee.ColorGrille = System.Drawing.Color.LightGray;
            this.bListDonnee.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListDonnee.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListDonnee.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListDonnee.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListDonnee.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bStat,
            this.bPa,
            this.bQte,
            this.bPaMoy});
            this.bListDonnee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListDonnee.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListDonnee.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListDonnee.HeaderCliquable = false;
            this.bListDonnee.Location = new System.Drawing.Point(0, 0);
            this.bListDonnee.Name = "bListDonnee";
            this.bListDonnee.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4,
            this.bStyle5});
            this.bListDonnee.Size = new System.Drawing.Size(277, 63);
            this.bListDonnee.TabIndex = 0;
            this.bListDonnee.TailleHeader = 20;
            this.bListDonnee.Tailleligne = 18;
            this.bListDonnee.TailleSupHeader = 20;
            this.bListDonnee.Text = "bListView2";
            this.vToolTip.SetToolTip(this.bListDonnee, "");
            this.bListDonnee.TreeColumn = null;
            this.bListDonnee.CanEditLine += new Listes.BListView.PEdit(this.bListDonnee_CanEditLine);
            this.bListDonnee.ValideEdit += new Listes.BListView.PEdit(this.bListDonnee_ValideEdit);
            // 
            // bStat
            // 
            this.bStat.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStat.ColForeColor = System.Drawing.Color.Black;
            this.bStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStat.IconPackImg = null;
            this.bStat.ListView = this.bListDonnee;
            this.bStat.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bStat.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStat.Text = "Statistiques";
            this.bStat.Width = 120;
            // 
            // bPa
            // 
            this.bPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.ColForeColor = System.Drawing.Color.Black;
            this.bPa.ColonneEdit = true;
            this.bPa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bPa.IconPackImg = null;
            this.bPa.InfoToolTip = "Total du prix d\'achat";
            this.bPa.ListView = this.bListDonnee;
            this.bPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.Text = "Prix d\'achat";
            this.bPa.TypeSaisie = 1;
            this.bPa.Width = 90;
            // 
            // bQte
            // 
            this.bQte.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bQte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQte.ColForeColor = System.Drawing.Color.Black;
            this.bQte.ColonneEdit = true;
            this.bQte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bQte.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bQte.IconPackImg = null;
            this.bQte.ListView = this.bListDonnee;
            this.bQte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bQte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQte.Text = "Quantités";
            this.bQte.TypeSaisie = 1;
            this.bQte.Width = 90;
            // 
            // bPaMoy
            // 
            this.bPaMoy.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPaMoy.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaMoy.ColForeColor = System.Drawing.Color.Black;
            this.bPaMoy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaMoy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPaMoy.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bPaMoy.IconPackImg = null;
            this.bPaMoy.InfoToolTip = "Prix d\'achat moyen";
            this.bPaMoy.ListView = this.bListDonnee;
            this.bPaMoy.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPaMoy.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaMoy.Text = "PA Moyen";
            this.bPaMoy.Width = 90;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.Bordure = System.Windows.Forms.AnchorStyles.Bottom;
            this.bStyle2.CadreColor = System.Drawing.Color.Silver;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.FixFont = true;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.Bordure = System.Windows.Forms.AnchorStyles.Bottom;
            this.bStyle3.CadreColor = System.Drawing.Color.Silver;
            this.bStyle3.EcritureStyleDefaut = false;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.bStyle3.IconPackImg = null;
            this.bStyle3.IconSize = 32;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.EcritureStyleDefaut = false;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.bStyle4.IconPackImg = null;
            this.bStyle4.IconSize = 32;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle5
            // 
            this.bStyle5.BackColor = System.Drawing.Color.White;
            this.bStyle5.CadreColor = System.Drawing.Color.Black;
            this.bStyle5.EcritureStyleDefaut = false;
            this.bStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle5.ForeColor = System.Drawing.Color.Brown;
            this.bStyle5.IconPackImg = null;
            this.bStyle5.IconSize = 32;
            this.bStyle5.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle5.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle5.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vTabControl2
            // 
            this.vTabControl2.Controls.Add(this.vTabPage2);
            this.vTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl2.Location = new System.Drawing.Point(0, 0);
            this.vTabControl2.Name = "vTabControl2";
            this.vTabControl2.SelectedIndex = 0;
            this.vTabControl2.Size = new System.Drawing.Size(282, 89);
            this.vTabControl2.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vTabControl2, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.bListDonneeT);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(274, 63);
            this.vTabPage2.TabIndex = 0;
            this.vTabPage2.Text = "Total du plan";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // bListDonneeT
            // 
            this.bListDonneeT.AllowDrop = true;
            this.bListDonneeT.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListDonneeT.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListDonneeT.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListDonneeT.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListDonneeT.ColorGrille = System.Drawing.Color.LightGray;
            this.bListDonneeT.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListDonneeT.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListDonneeT.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListDonneeT.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListDonneeT.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bStatT,
            this.bPaT,
            this.bQteT,
            this.bPaMoyT});
            this.bListDonneeT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListDonneeT.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListDonneeT.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListDonneeT.HeaderCliquable = false;
            this.bListDonneeT.Location = new System.Drawing.Point(0, 0);
            this.bListDonneeT.Name = "bListDonneeT";
            this.bListDonneeT.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4,
            this.bStyle5});
            this.bListDonneeT.Size = new System.Drawing.Size(274, 63);
            this.bListDonneeT.TabIndex = 1;
            this.bListDonneeT.TailleHeader = 20;
            this.bListDonneeT.Tailleligne = 18;
            this.bListDonneeT.TailleSupHeader = 20;
            this.bListDonneeT.Text = "bListView2";
            this.vToolTip.SetToolTip(this.bListDonneeT, "");
            this.bListDonneeT.TreeColumn = null;
            this.bListDonneeT.CanEditLine += new Listes.BListView.PEdit(this.bListDonnee_CanEditLine);
            this.bListDonneeT.ValideEdit += new Listes.BListView.PEdit(this.bListDonnee_ValideEdit);
            // 
            // bStatT
            // 
            this.bStatT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStatT.ColForeColor = System.Drawing.Color.Black;
            this.bStatT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStatT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStatT.IconPackImg = null;
            this.bStatT.ListView = this.bListDonneeT;
            this.bStatT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bStatT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStatT.Text = "Statistiques";
            this.bStatT.Width = 120;
            // 
            // bPaT
            // 
            this.bPaT.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPaT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaT.ColForeColor = System.Drawing.Color.Black;
            this.bPaT.ColonneEdit = true;
            this.bPaT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPaT.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bPaT.IconPackImg = null;
            this.bPaT.InfoToolTip = "Total du prix d\'achat";
            this.bPaT.ListView = this.bListDonneeT;
            this.bPaT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPaT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaT.Text = "Prix d\'achat";
            this.bPaT.TypeSaisie = 1;
            this.bPaT.Width = 90;
            // 
            // bQteT
            // 
            this.bQteT.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bQteT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQteT.ColForeColor = System.Drawing.Color.Black;
            this.bQteT.ColonneEdit = true;
            this.bQteT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQteT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bQteT.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bQteT.IconPackImg = null;
            this.bQteT.ListView = this.bListDonneeT;
            this.bQteT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bQteT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQteT.Text = "Quantités";
            this.bQteT.TypeSaisie = 1;
            this.bQteT.Width = 90;
            // 
            // bPaMoyT
            // 
            this.bPaMoyT.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPaMoyT.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaMoyT.ColForeColor = System.Drawing.Color.Black;
            this.bPaMoyT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaMoyT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPaMoyT.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bPaMoyT.IconPackImg = null;
            this.bPaMoyT.InfoToolTip = "Prix d\'achat moyen";
            this.bPaMoyT.ListView = this.bListDonneeT;
            this.bPaMoyT.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPaMoyT.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPaMoyT.Text = "PA Moyen";
            this.bPaMoyT.Width = 90;
            // 
            // vTabControl4
            // 
            this.vTabControl4.Controls.Add(this.vTabPage4);
            this.vTabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl4.Location = new System.Drawing.Point(0, 0);
            this.vTabControl4.Name = "vTabControl4";
            this.vTabControl4.SelectedIndex = 0;
            this.vTabControl4.Size = new System.Drawing.Size(571, 108);
            this.vTabControl4.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl4, "");
            // 
            // vTabPage4
            // 
            this.vTabPage4.Controls.Add(this.statGraph1);
            this.vTabPage4.Location = new System.Drawing.Point(4, 22);
            this.vTabPage4.Name = "vTabPage4";
            this.vTabPage4.Size = new System.Drawing.Size(563, 82);
            this.vTabPage4.TabIndex = 0;
            this.vTabPage4.Text = "Gestions des tailles";
            this.vToolTip.SetToolTip(this.vTabPage4, "");
            // 
            // statGraph1
            // 
            this.statGraph1.BackColor = System.Drawing.SystemColors.Control;
            this.statGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statGraph1.Location = new System.Drawing.Point(0, 0);
            this.statGraph1.Name = "statGraph1";
            this.statGraph1.Size = new System.Drawing.Size(563, 82);
            this.statGraph1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.statGraph1, "");
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(705, 365);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 7;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(624, 365);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 6;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vBAuto
            // 
            this.vBAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vBAuto.IconSize = 32;
            this.vBAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBAuto.ImageFromIconPack = "Traitement";
            this.vBAuto.Location = new System.Drawing.Point(12, 365);
            this.vBAuto.MultiLineLabel = true;
            this.vBAuto.Name = "vBAuto";
            this.vBAuto.Size = new System.Drawing.Size(144, 23);
            this.vBAuto.TabIndex = 1;
            this.vBAuto.Text = "&Saisie automatique";
            this.vToolTip.SetToolTip(this.vBAuto, "");
            this.vBAuto.UseVisualStyleBackColor = true;
            this.vBAuto.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vUp
            // 
            this.vUp.Enabled = false;
            this.vUp.IconSize = 32;
            this.vUp.ImageFromIconPack = "FlecheUp";
            this.vUp.Location = new System.Drawing.Point(125, 12);
            this.vUp.MultiLineLabel = true;
            this.vUp.Name = "vUp";
            this.vUp.Size = new System.Drawing.Size(28, 19);
            this.vUp.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vUp, "");
            this.vUp.UseVisualStyleBackColor = true;
            this.vUp.Click += new System.EventHandler(this.vUp_Click);
            // 
            // vDown
            // 
            this.vDown.Enabled = false;
            this.vDown.IconSize = 32;
            this.vDown.ImageFromIconPack = "FlecheDown";
            this.vDown.Location = new System.Drawing.Point(95, 12);
            this.vDown.MultiLineLabel = true;
            this.vDown.Name = "vDown";
            this.vDown.Size = new System.Drawing.Size(27, 19);
            this.vDown.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vDown, "");
            this.vDown.UseVisualStyleBackColor = true;
            this.vDown.Click += new System.EventHandler(this.vDown_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vSuivant.ImageFromIconPack = "export";
            this.vSuivant.Location = new System.Drawing.Point(254, 365);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(86, 23);
            this.vSuivant.TabIndex = 3;
            this.vSuivant.Text = "&Suivant (+)";
            this.vToolTip.SetToolTip(this.vSuivant, "");
            this.vSuivant.UseVisualStyleBackColor = true;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = null;
            this.vPrecedent.Location = new System.Drawing.Point(162, 365);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(86, 23);
            this.vPrecedent.TabIndex = 2;
            this.vPrecedent.Text = "&Précedent (-)";
            this.vToolTip.SetToolTip(this.vPrecedent, "");
            this.vPrecedent.UseVisualStyleBackColor = true;
            this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
            // 
            // bN4
            // 
            this.bN4.ActiveLecture = false;
            this.bN4.AllowDrop = true;
            this.bN4.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bN4.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bN4.BCreer = null;
            this.bN4.BLien = null;
            this.bN4.BModifier = null;
            this.bN4.BSelect = null;
            this.bN4.BSupprimer = null;
            this.bN4.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bN4.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bN4.ColorGrille = System.Drawing.Color.LightGray;
            this.bN4.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bN4.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bN4.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bN4.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bN4.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cN4});
            this.bN4.Dock = System.Windows.Forms.DockStyle.Top;
            this.bN4.ElementDeSaisie = RepCommon.ElementDeSaisie.Niv4;
            this.bN4.FenetrePop = false;
            this.bN4.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bN4.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bN4.LinkedTabForms = null;
            this.bN4.Location = new System.Drawing.Point(0, 276);
            this.bN4.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bN4.Name = "bN4";
            this.bN4.SelectNiveauTree = 0;
            this.bN4.Size = new System.Drawing.Size(185, 23);
            this.bN4.SqlAddTable = "niveau4 AS n4";
            this.bN4.SqlAddWhereAvancer = "";
            this.bN4.SqlChampDeReference = "n4.no_niveau4";
            this.bN4.SqlHavingFiltre = "";
            this.bN4.SQLLien = "";
            this.bN4.SupportLocalization = false;
            this.bN4.TabIndex = 10;
            this.bN4.TailleHeader = 20;
            this.bN4.Tailleligne = 18;
            this.bN4.TailleSupHeader = 20;
            this.bN4.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bN4, "");
            this.bN4.TotalList = false;
            this.bN4.TreeColumn = null;
            this.bN4.TypeFormSaisie = "";
            // 
            // cN4
            // 
            this.cN4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN4.ColForeColor = System.Drawing.Color.Black;
            this.cN4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cN4.IconPackImg = null;
            this.cN4.ListView = this.bN4;
            this.cN4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cN4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN4.Text = "N4";
            this.cN4.Width = 180;
            // 
            // bN3
            // 
            this.bN3.ActiveLecture = false;
            this.bN3.AllowDrop = true;
            this.bN3.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bN3.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bN3.BCreer = null;
            this.bN3.BLien = null;
            this.bN3.BModifier = null;
            this.bN3.BSelect = null;
            this.bN3.BSupprimer = null;
            this.bN3.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bN3.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bN3.ColorGrille = System.Drawing.Color.LightGray;
            this.bN3.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bN3.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bN3.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bN3.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bN3.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cN3});
            this.bN3.Dock = System.Windows.Forms.DockStyle.Top;
            this.bN3.ElementDeSaisie = RepCommon.ElementDeSaisie.Niv3;
            this.bN3.FenetrePop = false;
            this.bN3.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bN3.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bN3.LinkedTabForms = null;
            this.bN3.Location = new System.Drawing.Point(0, 253);
            this.bN3.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bN3.Name = "bN3";
            this.bN3.SelectNiveauTree = 0;
            this.bN3.Size = new System.Drawing.Size(185, 23);
            this.bN3.SqlAddTable = "niveau3 AS n3";
            this.bN3.SqlAddWhereAvancer = "";
            this.bN3.SqlChampDeReference = "n3.no_niveau3";
            this.bN3.SqlHavingFiltre = "";
            this.bN3.SQLLien = "";
            this.bN3.SupportLocalization = false;
            this.bN3.TabIndex = 9;
            this.bN3.TailleHeader = 20;
            this.bN3.Tailleligne = 18;
            this.bN3.TailleSupHeader = 20;
            this.bN3.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bN3, "");
            this.bN3.TotalList = false;
            this.bN3.TreeColumn = null;
            this.bN3.TypeFormSaisie = "";
            // 
            // cN3
            // 
            this.cN3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN3.ColForeColor = System.Drawing.Color.Black;
            this.cN3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cN3.IconPackImg = null;
            this.cN3.ImageIndex = 0;
            this.cN3.ListView = this.bN3;
            this.cN3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cN3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN3.Text = "N3";
            this.cN3.Width = 180;
            // 
            // bN2
            // 
            this.bN2.ActiveLecture = false;
            this.bN2.AllowDrop = true;
            this.bN2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bN2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bN2.BCreer = null;
            this.bN2.BLien = null;
            this.bN2.BModifier = null;
            this.bN2.BSelect = null;
            this.bN2.BSupprimer = null;
            this.bN2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bN2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bN2.ColorGrille = System.Drawing.Color.LightGray;
            this.bN2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bN2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bN2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bN2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bN2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cN2});
            this.bN2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bN2.ElementDeSaisie = RepCommon.ElementDeSaisie.Niv2;
            this.bN2.FenetrePop = false;
            this.bN2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bN2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bN2.LinkedTabForms = null;
            this.bN2.Location = new System.Drawing.Point(0, 230);
            this.bN2.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bN2.Name = "bN2";
            this.bN2.SelectNiveauTree = 0;
            this.bN2.Size = new System.Drawing.Size(185, 23);
            this.bN2.SqlAddTable = "niveau2 AS n2";
            this.bN2.SqlAddWhereAvancer = "";
            this.bN2.SqlChampDeReference = "n2.no_niveau2";
            this.bN2.SqlHavingFiltre = "";
            this.bN2.SQLLien = "";
            this.bN2.SupportLocalization = false;
            this.bN2.TabIndex = 8;
            this.bN2.TailleHeader = 20;
            this.bN2.Tailleligne = 18;
            this.bN2.TailleSupHeader = 20;
            this.bN2.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bN2, "");
            this.bN2.TotalList = false;
            this.bN2.TreeColumn = null;
            this.bN2.TypeFormSaisie = "";
            // 
            // cN2
            // 
            this.cN2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN2.ColForeColor = System.Drawing.Color.Black;
            this.cN2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cN2.IconPackImg = null;
            this.cN2.ListView = this.bN2;
            this.cN2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cN2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN2.Text = "N2";
            this.cN2.Width = 180;
            // 
            // bN1
            // 
            this.bN1.ActiveLecture = false;
            this.bN1.AllowDrop = true;
            this.bN1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bN1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bN1.BCreer = null;
            this.bN1.BLien = null;
            this.bN1.BModifier = null;
            this.bN1.BSelect = null;
            this.bN1.BSupprimer = null;
            this.bN1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bN1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bN1.ColorGrille = System.Drawing.Color.LightGray;
            this.bN1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bN1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bN1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bN1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bN1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cN1});
            this.bN1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bN1.ElementDeSaisie = RepCommon.ElementDeSaisie.Niv1;
            this.bN1.FenetrePop = false;
            this.bN1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bN1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bN1.LinkedTabForms = null;
            this.bN1.Location = new System.Drawing.Point(0, 207);
            this.bN1.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bN1.Name = "bN1";
            this.bN1.SelectNiveauTree = 0;
            this.bN1.Size = new System.Drawing.Size(185, 23);
            this.bN1.SqlAddTable = "niveau1 AS n1";
            this.bN1.SqlAddWhereAvancer = "";
            this.bN1.SqlChampDeReference = "n1.no_niveau1";
            this.bN1.SqlHavingFiltre = "";
            this.bN1.SQLLien = "";
            this.bN1.SupportLocalization = false;
            this.bN1.TabIndex = 7;
            this.bN1.TailleHeader = 20;
            this.bN1.Tailleligne = 18;
            this.bN1.TailleSupHeader = 20;
            this.bN1.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bN1, "");
            this.bN1.TotalList = false;
            this.bN1.TreeColumn = null;
            this.bN1.TypeFormSaisie = "";
            // 
            // cN1
            // 
            this.cN1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN1.ColForeColor = System.Drawing.Color.Black;
            this.cN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cN1.IconPackImg = null;
            this.cN1.ImageIndex = 0;
            this.cN1.ListView = this.bN1;
            this.cN1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cN1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cN1.Text = "N1";
            this.cN1.Width = 180;
            // 
            // bCat4
            // 
            this.bCat4.ActiveLecture = false;
            this.bCat4.AllowDrop = true;
            this.bCat4.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bCat4.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bCat4.BCreer = null;
            this.bCat4.BLien = null;
            this.bCat4.BModifier = null;
            this.bCat4.BSelect = null;
            this.bCat4.BSupprimer = null;
            this.bCat4.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bCat4.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bCat4.ColorGrille = System.Drawing.Color.LightGray;
            this.bCat4.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bCat4.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bCat4.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bCat4.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bCat4.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cCat4});
            this.bCat4.Dock = System.Windows.Forms.DockStyle.Top;
            this.bCat4.ElementDeSaisie = RepCommon.ElementDeSaisie.Cat4;
            this.bCat4.FenetrePop = false;
            this.bCat4.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bCat4.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bCat4.LinkedTabForms = null;
            this.bCat4.Location = new System.Drawing.Point(0, 184);
            this.bCat4.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bCat4.Name = "bCat4";
            this.bCat4.SelectNiveauTree = 0;
            this.bCat4.Size = new System.Drawing.Size(185, 23);
            this.bCat4.SqlAddTable = "categorie4 AS c4";
            this.bCat4.SqlAddWhereAvancer = "";
            this.bCat4.SqlChampDeReference = "c4.no_categorie4";
            this.bCat4.SqlHavingFiltre = "";
            this.bCat4.SQLLien = "";
            this.bCat4.SupportLocalization = false;
            this.bCat4.TabIndex = 6;
            this.bCat4.TailleHeader = 20;
            this.bCat4.Tailleligne = 18;
            this.bCat4.TailleSupHeader = 20;
            this.bCat4.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bCat4, "");
            this.bCat4.TotalList = false;
            this.bCat4.TreeColumn = null;
            this.bCat4.TypeFormSaisie = "";
            // 
            // cCat4
            // 
            this.cCat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat4.ColForeColor = System.Drawing.Color.Black;
            this.cCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cCat4.IconPackImg = null;
            this.cCat4.ImageIndex = 0;
            this.cCat4.ListView = this.bCat4;
            this.cCat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cCat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat4.Text = "Cat4";
            this.cCat4.Width = 180;
            // 
            // bCat3
            // 
            this.bCat3.ActiveLecture = false;
            this.bCat3.AllowDrop = true;
            this.bCat3.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bCat3.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bCat3.BCreer = null;
            this.bCat3.BLien = null;
            this.bCat3.BModifier = null;
            this.bCat3.BSelect = null;
            this.bCat3.BSupprimer = null;
            this.bCat3.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bCat3.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bCat3.ColorGrille = System.Drawing.Color.LightGray;
            this.bCat3.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bCat3.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bCat3.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bCat3.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bCat3.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cCat3});
            this.bCat3.Dock = System.Windows.Forms.DockStyle.Top;
            this.bCat3.ElementDeSaisie = RepCommon.ElementDeSaisie.Cat3;
            this.bCat3.FenetrePop = false;
            this.bCat3.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bCat3.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bCat3.LinkedTabForms = null;
            this.bCat3.Location = new System.Drawing.Point(0, 161);
            this.bCat3.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bCat3.Name = "bCat3";
            this.bCat3.SelectNiveauTree = 0;
            this.bCat3.Size = new System.Drawing.Size(185, 23);
            this.bCat3.SqlAddTable = "categorie3 AS c3";
            this.bCat3.SqlAddWhereAvancer = "";
            this.bCat3.SqlChampDeReference = "c3.no_categorie3";
            this.bCat3.SqlHavingFiltre = "";
            this.bCat3.SQLLien = "";
            this.bCat3.SupportLocalization = false;
            this.bCat3.TabIndex = 5;
            this.bCat3.TailleHeader = 20;
            this.bCat3.Tailleligne = 18;
            this.bCat3.TailleSupHeader = 20;
            this.bCat3.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bCat3, "");
            this.bCat3.TotalList = false;
            this.bCat3.TreeColumn = null;
            this.bCat3.TypeFormSaisie = "";
            // 
            // cCat3
            // 
            this.cCat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat3.ColForeColor = System.Drawing.Color.Black;
            this.cCat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cCat3.IconPackImg = null;
            this.cCat3.ImageIndex = 0;
            this.cCat3.ListView = this.bCat3;
            this.cCat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cCat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat3.Text = "Cat3";
            this.cCat3.Width = 180;
            // 
            // bCat2
            // 
            this.bCat2.ActiveLecture = false;
            this.bCat2.AllowDrop = true;
            this.bCat2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bCat2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bCat2.BCreer = null;
            this.bCat2.BLien = null;
            this.bCat2.BModifier = null;
            this.bCat2.BSelect = null;
            this.bCat2.BSupprimer = null;
            this.bCat2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bCat2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bCat2.ColorGrille = System.Drawing.Color.LightGray;
            this.bCat2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bCat2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bCat2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bCat2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bCat2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cCat2});
            this.bCat2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bCat2.ElementDeSaisie = RepCommon.ElementDeSaisie.Cat2;
            this.bCat2.FenetrePop = false;
            this.bCat2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bCat2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bCat2.LinkedTabForms = null;
            this.bCat2.Location = new System.Drawing.Point(0, 138);
            this.bCat2.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bCat2.Name = "bCat2";
            this.bCat2.SelectNiveauTree = 0;
            this.bCat2.Size = new System.Drawing.Size(185, 23);
            this.bCat2.SqlAddTable = "categorie2 AS c2 ";
            this.bCat2.SqlAddWhereAvancer = "";
            this.bCat2.SqlChampDeReference = "c2.no_categorie2";
            this.bCat2.SqlHavingFiltre = "";
            this.bCat2.SQLLien = "";
            this.bCat2.SupportLocalization = false;
            this.bCat2.TabIndex = 4;
            this.bCat2.TailleHeader = 20;
            this.bCat2.Tailleligne = 18;
            this.bCat2.TailleSupHeader = 20;
            this.bCat2.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bCat2, "");
            this.bCat2.TotalList = false;
            this.bCat2.TreeColumn = null;
            this.bCat2.TypeFormSaisie = "";
            // 
            // cCat2
            // 
            this.cCat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat2.ColForeColor = System.Drawing.Color.Black;
            this.cCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cCat2.IconPackImg = null;
            this.cCat2.ImageIndex = 0;
            this.cCat2.ListView = this.bCat2;
            this.cCat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cCat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat2.Text = "Cat2";
            this.cCat2.Width = 180;
            // 
            // bCat1
            // 
            this.bCat1.ActiveLecture = false;
            this.bCat1.AllowDrop = true;
            this.bCat1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bCat1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bCat1.BCreer = null;
            this.bCat1.BLien = null;
            this.bCat1.BModifier = null;
            this.bCat1.BSelect = null;
            this.bCat1.BSupprimer = null;
            this.bCat1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bCat1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bCat1.ColorGrille = System.Drawing.Color.LightGray;
            this.bCat1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bCat1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bCat1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bCat1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bCat1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cCat1});
            this.bCat1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bCat1.ElementDeSaisie = RepCommon.ElementDeSaisie.Cat1;
            this.bCat1.FenetrePop = false;
            this.bCat1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bCat1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bCat1.LinkedTabForms = null;
            this.bCat1.Location = new System.Drawing.Point(0, 115);
            this.bCat1.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bCat1.Name = "bCat1";
            this.bCat1.SelectNiveauTree = 0;
            this.bCat1.Size = new System.Drawing.Size(185, 23);
            this.bCat1.SqlAddTable = "categorie1 AS c1 ";
            this.bCat1.SqlAddWhereAvancer = "";
            this.bCat1.SqlChampDeReference = "c1.no_categorie1";
            this.bCat1.SqlHavingFiltre = "";
            this.bCat1.SQLLien = "";
            this.bCat1.SupportLocalization = false;
            this.bCat1.TabIndex = 3;
            this.bCat1.TailleHeader = 20;
            this.bCat1.Tailleligne = 18;
            this.bCat1.TailleSupHeader = 20;
            this.bCat1.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bCat1, "");
            this.bCat1.TotalList = false;
            this.bCat1.TreeColumn = null;
            this.bCat1.TypeFormSaisie = "";
            // 
            // cCat1
            // 
            this.cCat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat1.ColForeColor = System.Drawing.Color.Black;
            this.cCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cCat1.IconPackImg = null;
            this.cCat1.ImageIndex = 0;
            this.cCat1.ListView = this.bCat1;
            this.cCat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cCat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cCat1.Text = "Cat1";
            this.cCat1.Width = 180;
            // 
            // bMagasin
            // 
            this.bMagasin.ActiveLecture = false;
            this.bMagasin.AllowDrop = true;
            this.bMagasin.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bMagasin.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bMagasin.BCreer = null;
            this.bMagasin.BLien = null;
            this.bMagasin.BModifier = null;
            this.bMagasin.BSelect = null;
            this.bMagasin.BSupprimer = null;
            this.bMagasin.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bMagasin.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bMagasin.ColorGrille = System.Drawing.Color.LightGray;
            this.bMagasin.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bMagasin.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bMagasin.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bMagasin.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bMagasin.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cMagasin});
            this.bMagasin.Dock = System.Windows.Forms.DockStyle.Top;
            this.bMagasin.ElementDeSaisie = RepCommon.ElementDeSaisie.Magasin;
            this.bMagasin.FenetrePop = false;
            this.bMagasin.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bMagasin.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bMagasin.LinkedTabForms = null;
            this.bMagasin.Location = new System.Drawing.Point(0, 92);
            this.bMagasin.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bMagasin.Name = "bMagasin";
            this.bMagasin.SelectNiveauTree = 0;
            this.bMagasin.Size = new System.Drawing.Size(185, 23);
            this.bMagasin.SqlAddTable = "magasin AS mag LEFT JOIN societe AS soc ON(soc.no_societe = mag.no_magasin)";
            this.bMagasin.SqlAddWhereAvancer = "";
            this.bMagasin.SqlChampDeReference = "mag.no_magasin";
            this.bMagasin.SqlHavingFiltre = "";
            this.bMagasin.SQLLien = "";
            this.bMagasin.SupportLocalization = false;
            this.bMagasin.TabIndex = 2;
            this.bMagasin.TailleHeader = 20;
            this.bMagasin.Tailleligne = 18;
            this.bMagasin.TailleSupHeader = 20;
            this.bMagasin.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bMagasin, "");
            this.bMagasin.TotalList = false;
            this.bMagasin.TreeColumn = null;
            this.bMagasin.TypeFormSaisie = "";
            // 
            // cMagasin
            // 
            this.cMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMagasin.ColForeColor = System.Drawing.Color.Black;
            this.cMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cMagasin.IconPackImg = null;
            this.cMagasin.ImageIndex = 0;
            this.cMagasin.ListView = this.bMagasin;
            this.cMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMagasin.Text = "Magasin";
            this.cMagasin.Width = 180;
            // 
            // bMarque
            // 
            this.bMarque.ActiveLecture = false;
            this.bMarque.AllowDrop = true;
            this.bMarque.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bMarque.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bMarque.BCreer = null;
            this.bMarque.BLien = null;
            this.bMarque.BModifier = null;
            this.bMarque.BSelect = null;
            this.bMarque.BSupprimer = null;
            this.bMarque.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bMarque.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bMarque.ColorGrille = System.Drawing.Color.LightGray;
            this.bMarque.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bMarque.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bMarque.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bMarque.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bMarque.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cMarque});
            this.bMarque.Dock = System.Windows.Forms.DockStyle.Top;
            this.bMarque.ElementDeSaisie = RepCommon.ElementDeSaisie.Marque;
            this.bMarque.FenetrePop = false;
            this.bMarque.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bMarque.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bMarque.LinkedTabForms = null;
            this.bMarque.Location = new System.Drawing.Point(0, 69);
            this.bMarque.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bMarque.Name = "bMarque";
            this.bMarque.SelectNiveauTree = 0;
            this.bMarque.Size = new System.Drawing.Size(185, 23);
            this.bMarque.SqlAddTable = "marque AS ma";
            this.bMarque.SqlAddWhereAvancer = "";
            this.bMarque.SqlChampDeReference = "ma.no_marque ";
            this.bMarque.SqlHavingFiltre = "";
            this.bMarque.SQLLien = "";
            this.bMarque.SupportLocalization = false;
            this.bMarque.TabIndex = 1;
            this.bMarque.TailleHeader = 20;
            this.bMarque.Tailleligne = 18;
            this.bMarque.TailleSupHeader = 20;
            this.bMarque.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bMarque, "");
            this.bMarque.TotalList = false;
            this.bMarque.TreeColumn = null;
            this.bMarque.TypeFormSaisie = "";
            // 
            // cMarque
            // 
            this.cMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMarque.ColForeColor = System.Drawing.Color.Black;
            this.cMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cMarque.IconPackImg = null;
            this.cMarque.ImageIndex = 0;
            this.cMarque.ListView = this.bMarque;
            this.cMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cMarque.Text = "Marques";
            this.cMarque.Width = 180;
            // 
            // bRfs
            // 
            this.bRfs.ActiveLecture = false;
            this.bRfs.AllowDrop = true;
            this.bRfs.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bRfs.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bRfs.BCreer = null;
            this.bRfs.BLien = null;
            this.bRfs.BModifier = null;
            this.bRfs.BSelect = null;
            this.bRfs.BSupprimer = null;
            this.bRfs.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bRfs.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bRfs.ColorGrille = System.Drawing.Color.LightGray;
            this.bRfs.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bRfs.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bRfs.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bRfs.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bRfs.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cRfs});
            this.bRfs.Dock = System.Windows.Forms.DockStyle.Top;
            this.bRfs.ElementDeSaisie = RepCommon.ElementDeSaisie.Sous_famille;
            this.bRfs.FenetrePop = false;
            this.bRfs.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bRfs.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bRfs.LinkedTabForms = null;
            this.bRfs.Location = new System.Drawing.Point(0, 46);
            this.bRfs.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bRfs.Name = "bRfs";
            this.bRfs.SelectNiveauTree = 0;
            this.bRfs.Size = new System.Drawing.Size(185, 23);
            this.bRfs.SqlAddTable = "sous_famille AS sf LEFT JOIN famille AS f ON(sf.no_famille = f.no_famille)";
            this.bRfs.SqlAddWhereAvancer = "";
            this.bRfs.SqlChampDeReference = "sf.no_sous_famille";
            this.bRfs.SqlHavingFiltre = "";
            this.bRfs.SQLLien = "";
            this.bRfs.SupportLocalization = false;
            this.bRfs.TabIndex = 0;
            this.bRfs.TailleHeader = 20;
            this.bRfs.Tailleligne = 18;
            this.bRfs.TailleSupHeader = 20;
            this.bRfs.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bRfs, "");
            this.bRfs.TotalList = false;
            this.bRfs.TreeColumn = null;
            this.bRfs.TypeFormSaisie = "";
            // 
            // cRfs
            // 
            this.cRfs.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRfs.ColForeColor = System.Drawing.Color.Black;
            this.cRfs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRfs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cRfs.IconPackImg = null;
            this.cRfs.ImageIndex = 0;
            this.cRfs.ListView = this.bRfs;
            this.cRfs.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cRfs.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRfs.Text = "Sous-Familles";
            this.cRfs.Width = 180;
            // 
            // bFamille
            // 
            this.bFamille.ActiveLecture = false;
            this.bFamille.AllowDrop = true;
            this.bFamille.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bFamille.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bFamille.BCreer = null;
            this.bFamille.BLien = null;
            this.bFamille.BModifier = null;
            this.bFamille.BSelect = null;
            this.bFamille.BSupprimer = null;
            this.bFamille.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bFamille.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bFamille.ColorGrille = System.Drawing.Color.LightGray;
            this.bFamille.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bFamille.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bFamille.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bFamille.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bFamille.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cFamille});
            this.bFamille.Dock = System.Windows.Forms.DockStyle.Top;
            this.bFamille.ElementDeSaisie = RepCommon.ElementDeSaisie.Famille;
            this.bFamille.FenetrePop = false;
            this.bFamille.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bFamille.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bFamille.LinkedTabForms = null;
            this.bFamille.Location = new System.Drawing.Point(0, 23);
            this.bFamille.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bFamille.Name = "bFamille";
            this.bFamille.SelectNiveauTree = 0;
            this.bFamille.Size = new System.Drawing.Size(185, 23);
            this.bFamille.SqlAddTable = "famille AS f";
            this.bFamille.SqlAddWhereAvancer = "";
            this.bFamille.SqlChampDeReference = "f.no_famille";
            this.bFamille.SqlHavingFiltre = "";
            this.bFamille.SQLLien = "";
            this.bFamille.SupportLocalization = false;
            this.bFamille.TabIndex = 12;
            this.bFamille.TailleHeader = 20;
            this.bFamille.Tailleligne = 18;
            this.bFamille.TailleSupHeader = 20;
            this.bFamille.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bFamille, "");
            this.bFamille.TotalList = false;
            this.bFamille.TreeColumn = null;
            this.bFamille.TypeFormSaisie = "";
            this.bFamille.EvChangeSelection += new System.EventHandler(this.bFamille_EvChangeSelection);
            // 
            // cFamille
            // 
            this.cFamille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cFamille.ColForeColor = System.Drawing.Color.Black;
            this.cFamille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cFamille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cFamille.IconPackImg = null;
            this.cFamille.ImageIndex = 0;
            this.cFamille.ListView = this.bFamille;
            this.cFamille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cFamille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cFamille.Text = "Familles";
            this.cFamille.Width = 180;
            // 
            // bRayon
            // 
            this.bRayon.ActiveLecture = false;
            this.bRayon.AllowDrop = true;
            this.bRayon.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bRayon.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bRayon.BCreer = null;
            this.bRayon.BLien = null;
            this.bRayon.BModifier = null;
            this.bRayon.BSelect = null;
            this.bRayon.BSupprimer = null;
            this.bRayon.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bRayon.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bRayon.ColorGrille = System.Drawing.Color.LightGray;
            this.bRayon.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bRayon.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bRayon.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bRayon.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bRayon.Columns.AddRange(new Listes.BColumnHeader[] {
            this.cRayon});
            this.bRayon.Dock = System.Windows.Forms.DockStyle.Top;
            this.bRayon.ElementDeSaisie = RepCommon.ElementDeSaisie.Rayon;
            this.bRayon.FenetrePop = false;
            this.bRayon.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bRayon.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bRayon.LinkedTabForms = null;
            this.bRayon.Location = new System.Drawing.Point(0, 0);
            this.bRayon.ModeOuverture = utilitaires.ThemeRoutines.SPNP.NONE;
            this.bRayon.Name = "bRayon";
            this.bRayon.SelectNiveauTree = 0;
            this.bRayon.Size = new System.Drawing.Size(185, 23);
            this.bRayon.SqlAddTable = "rayon AS r";
            this.bRayon.SqlAddWhereAvancer = "";
            this.bRayon.SqlChampDeReference = "r.no_rayon";
            this.bRayon.SqlHavingFiltre = "";
            this.bRayon.SQLLien = "";
            this.bRayon.SupportLocalization = false;
            this.bRayon.TabIndex = 11;
            this.bRayon.TailleHeader = 20;
            this.bRayon.Tailleligne = 18;
            this.bRayon.TailleSupHeader = 20;
            this.bRayon.Text = "bRFS";
            this.vToolTip.SetToolTip(this.bRayon, "");
            this.bRayon.TotalList = false;
            this.bRayon.TreeColumn = null;
            this.bRayon.TypeFormSaisie = "";
            this.bRayon.EvChangeSelection += new System.EventHandler(this.bRayon_EvChangeSelection);
            // 
            // cRayon
            // 
            this.cRayon.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRayon.ColForeColor = System.Drawing.Color.Black;
            this.cRayon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRayon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cRayon.IconPackImg = null;
            this.cRayon.ImageIndex = 0;
            this.cRayon.ListView = this.bRayon;
            this.cRayon.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cRayon.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRayon.Text = "Rayons";
            this.cRayon.Width = 180;
            // 
            // SaisiePLan
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoVisible = false;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(792, 400);
            this.Controls.Add(this.vPrecedent);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vDown);
            this.Controls.Add(this.vUp);
            this.Controls.Add(this.vBAuto);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Controls.Add(this.vTabControl1);
            this.MinimumSize = new System.Drawing.Size(800, 434);
            this.Name = "SaisiePLan";
            this.Text = "Gestion du plan d\'achats";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.SaisiePLan_Load);
            this.ApresLectureXml += new System.EventHandler(this.SaisiePLan_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.SaisiePLan_AvantSauvegardXml);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vSplitContainer3.Panel1.ResumeLayout(false);
            this.vSplitContainer3.Panel2.ResumeLayout(false);
            this.vSplitContainer3.ResumeLayout(false);
            this.vSplitContainer4.Panel1.ResumeLayout(false);
            this.vSplitContainer4.Panel2.ResumeLayout(false);
            this.vSplitContainer4.ResumeLayout(false);
            this.vTabControl3.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.vTabControl2.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabControl4.ResumeLayout(false);
            this.vTabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
