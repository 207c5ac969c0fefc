namespace IMailer
{
    partial class MsgReceiptBox
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MsgReceiptBox ) );
            this.bStyle1 = new Listes.BStyle();
            this.listeBox = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vSplitContainerListMsg = new MelnoBex.VSplitContainer();
            this.vTextBoxSearch = new MelnoBex.VTextBox();
            this.browseListMsg = new Browse.Browse();
            this.browseColumnHeaderPrio = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderSujet = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderExpediteur = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderDateSent = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderNoIMessageProfil = new Browse.BrowseColumnHeader();
            this.vLabelSearch = new MelnoBex.VLabel();
            this.ctrlIMailReader = new CtrlIMailReader();
            this.vSplitContainerBoxList = new MelnoBex.VSplitContainer();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vContextMenu1 = new MelnoBex.VContextMenu();
            this.vMenuItemRemoveCompleted = new MelnoBex.VMenuItem();
            this.attachmentsStatus1 = new AttachmentsStatus();
            this.fillSearchTimer = new System.Windows.Forms.Timer( this.components );
            this.vToolStrip = new MelnoBex.VToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAnswer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAnswerAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonResend = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveToTrash = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonEmptyTrash = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonListeDiffusion = new System.Windows.Forms.ToolStripButton();
            this.listDragDropper = new Listes.DragDroppers.ListDragDropper2();
            this.vSplitContainerListMsg.Panel1.SuspendLayout();
            this.vSplitContainerListMsg.Panel2.SuspendLayout();
            this.vSplitContainerListMsg.SuspendLayout();
            this.vSplitContainerBoxList.Panel1.SuspendLayout();
            this.vSplitContainerBoxList.Panel2.SuspendLayout();
            this.vSplitContainerBoxList.SuspendLayout();
            this.vPanel2.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.EcritureStyleDefaut = false;
            this.bStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // listeBox
            // 
            this.listeBox.ActiveColleEntete = true;
            this.listeBox.AllowDrop = true;
            this.listeBox.BackColor_ligne1 = System.Drawing.Color.FromArgb( 220, 232, 255 );
            this.listeBox.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeBox.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeBox.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeBox.ColorGrille = System.Drawing.Color.LightGray;
            this.listeBox.ColorPreSelectFond = System.Drawing.Color.FromArgb( 233, 242, 250 );
            this.listeBox.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeBox.ColorSelectFond = System.Drawing.Color.FromArgb( 189, 219, 248 );
            this.listeBox.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeBox.ColumnMove = false;
            this.listeBox.Columns.AddRange( new Listes.BColumnHeader[] {
            this.bColumnHeader1} );
            this.listeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listeBox.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeBox.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeBox.HeaderVisible = false;
            this.listeBox.Location = new System.Drawing.Point( 0, 26 );
            this.listeBox.Name = "listeBox";
            this.listeBox.Size = new System.Drawing.Size( 160, 80 );
            this.listeBox.TabIndex = 4;
            this.listeBox.TailleHeader = 20;
            this.listeBox.Tailleligne = 18;
            this.listeBox.TailleSupHeader = 20;
            this.vToolTip.SetToolTip( this.listeBox, "" );
            this.listeBox.TreeColumn = null;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.listeBox;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            this.bColumnHeader1.SFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.bColumnHeader1.Text = "Vos dossiers";
            this.bColumnHeader1.Width = 155;
            // 
            // vSplitContainerListMsg
            // 
            this.vSplitContainerListMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerListMsg.Location = new System.Drawing.Point( 0, 0 );
            this.vSplitContainerListMsg.Name = "vSplitContainerListMsg";
            this.vSplitContainerListMsg.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainerListMsg.Panel1
            // 
            this.vSplitContainerListMsg.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerListMsg.Panel1.Controls.Add( this.vTextBoxSearch );
            this.vSplitContainerListMsg.Panel1.Controls.Add( this.browseListMsg );
            this.vSplitContainerListMsg.Panel1.Controls.Add( this.vLabelSearch );
            this.vToolTip.SetToolTip( this.vSplitContainerListMsg.Panel1, "" );
            // 
            // vSplitContainerListMsg.Panel2
            // 
            this.vSplitContainerListMsg.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerListMsg.Panel2.Controls.Add( this.ctrlIMailReader );
            this.vToolTip.SetToolTip( this.vSplitContainerListMsg.Panel2, "" );
            this.vSplitContainerListMsg.Size = new System.Drawing.Size( 686, 356 );
            this.vSplitContainerListMsg.SplitterDistance = 157;
            this.vSplitContainerListMsg.TabIndex = 6;
            this.vSplitContainerListMsg.TabStop = false;
            this.vToolTip.SetToolTip( this.vSplitContainerListMsg, "" );
            // 
            // vTextBoxSearch
            // 
            this.vTextBoxSearch.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.vTextBoxSearch.ForceColor = false;
            this.vTextBoxSearch.Location = new System.Drawing.Point( 69, 6 );
            this.vTextBoxSearch.Name = "vTextBoxSearch";
            this.vTextBoxSearch.Size = new System.Drawing.Size( 614, 20 );
            this.vTextBoxSearch.TabIndex = 2;
            this.vToolTip.SetToolTip( this.vTextBoxSearch, "" );
            this.vTextBoxSearch.Leave += new System.EventHandler( this.vTextBoxSearch_Leave );
            this.vTextBoxSearch.TextChanged += new System.EventHandler( this.vTextBoxSearch_TextChanged );
            // 
            // browseListMsg
            // 
            this.browseListMsg.ActiveLecture = false;
            this.browseListMsg.AllowDrop = true;
            this.browseListMsg.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.browseListMsg.BackColor_ligne1 = System.Drawing.Color.FromArgb( 220, 232, 255 );
            this.browseListMsg.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseListMsg.BCreer = null;
            this.browseListMsg.BLien = null;
            this.browseListMsg.BModifier = null;
            this.browseListMsg.BSelect = null;
            this.browseListMsg.BSupprimer = null;
            this.browseListMsg.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseListMsg.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseListMsg.ColorGrille = System.Drawing.Color.LightGray;
            this.browseListMsg.ColorPreSelectFond = System.Drawing.Color.FromArgb( 233, 242, 250 );
            this.browseListMsg.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseListMsg.ColorSelectFond = System.Drawing.Color.FromArgb( 189, 219, 248 );
            this.browseListMsg.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseListMsg.Columns.AddRange( new Listes.BColumnHeader[] {
            this.browseColumnHeaderPrio,
            this.browseColumnHeaderSujet,
            this.browseColumnHeaderExpediteur,
            this.browseColumnHeaderDateSent,
            this.browseColumnHeaderNoIMessageProfil} );
            this.browseListMsg.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseListMsg.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseListMsg.LinkedTabForms = null;
            this.browseListMsg.Location = new System.Drawing.Point( 3, 32 );
            this.browseListMsg.MultiSelect = true;
            this.browseListMsg.Name = "browseListMsg";
            this.browseListMsg.SelectNiveauTree = 0;
            this.browseListMsg.Size = new System.Drawing.Size( 680, 122 );
            this.browseListMsg.SqlAddColSelect = "mp.shown, m.havepj";
            this.browseListMsg.SqlAddTable = "imessageprofil AS mp LEFT JOIN imessage AS m ON (m.no_imessage = mp.no_imessage) LEFT JOIN profil AS d ON (d.no_profil = mp.no_profil)";
            this.browseListMsg.SqlAddWhere = "false";
            this.browseListMsg.SqlAddWhereAvancer = "";
            this.browseListMsg.SqlChampDeReference = "m.no_imessage";
            this.browseListMsg.SqlHavingFiltre = "";
            this.browseListMsg.SQLLien = "";
            this.browseListMsg.SupportLocalization = false;
            this.browseListMsg.TabIndex = 1;
            this.browseListMsg.TailleHeader = 20;
            this.browseListMsg.Tailleligne = 18;
            this.browseListMsg.TailleSupHeader = 20;
            this.vToolTip.SetToolTip( this.browseListMsg, "" );
            this.browseListMsg.TreeColumn = null;
            this.browseListMsg.TypeFormSaisie = "";
            this.browseListMsg.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged( this.browseListMsg_SelectedIndexChanged );
            this.browseListMsg.DoubleClick += new System.EventHandler( this.browseListMsg_DoubleClick );
            this.browseListMsg.KeyDown += new System.Windows.Forms.KeyEventHandler( this.browseListMsg_KeyDown );
            this.browseListMsg.ApresConstructionListe += new Listes.EventBrowse( this.browseListMsg_ApresConstructionListe );
            // 
            // browseColumnHeaderPrio
            // 
            this.browseColumnHeaderPrio.ChampSQL = "(CASE WHEN m.priority = 90 THEN '0' WHEN m.priority = 50 THEN '1' WHEN m.priority = 10 THEN '2' ELSE '-1' END), ''";
            this.browseColumnHeaderPrio.ColFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderPrio.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderPrio.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderPrio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderPrio.FormatChamp = Listes.ColumnCasing.Icone;
            this.browseColumnHeaderPrio.IconPackImg = null;
            this.browseColumnHeaderPrio.ListView = this.browseListMsg;
            this.browseColumnHeaderPrio.MargeColumn = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            this.browseColumnHeaderPrio.SFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderPrio.Text = "Priorité";
            this.browseColumnHeaderPrio.Width = 18;
            // 
            // browseColumnHeaderSujet
            // 
            this.browseColumnHeaderSujet.ChampSQL = "m.subject";
            this.browseColumnHeaderSujet.ColFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderSujet.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderSujet.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderSujet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderSujet.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeaderSujet.IconPackImg = null;
            this.browseColumnHeaderSujet.ListView = this.browseListMsg;
            this.browseColumnHeaderSujet.MargeColumn = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            this.browseColumnHeaderSujet.SFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderSujet.Text = "Sujet";
            this.browseColumnHeaderSujet.Width = 300;
            // 
            // browseColumnHeaderExpediteur
            // 
            this.browseColumnHeaderExpediteur.ChampSQL = "m.fromname";
            this.browseColumnHeaderExpediteur.ColFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderExpediteur.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderExpediteur.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderExpediteur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderExpediteur.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeaderExpediteur.IconPackImg = null;
            this.browseColumnHeaderExpediteur.ListView = this.browseListMsg;
            this.browseColumnHeaderExpediteur.MargeColumn = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            this.browseColumnHeaderExpediteur.SFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderExpediteur.Text = "Expéditeur";
            this.browseColumnHeaderExpediteur.Width = 160;
            // 
            // browseColumnHeaderDateSent
            // 
            this.browseColumnHeaderDateSent.ChampSQL = "m.dateposted";
            this.browseColumnHeaderDateSent.ColFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderDateSent.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderDateSent.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderDateSent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderDateSent.FormatChamp = Listes.ColumnCasing.LocalizedDateTime;
            this.browseColumnHeaderDateSent.IconPackImg = null;
            this.browseColumnHeaderDateSent.ImageIndex = 1;
            this.browseColumnHeaderDateSent.ListView = this.browseListMsg;
            this.browseColumnHeaderDateSent.MargeColumn = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            this.browseColumnHeaderDateSent.SFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderDateSent.Text = "Date";
            this.browseColumnHeaderDateSent.Width = 120;
            // 
            // browseColumnHeaderNoIMessageProfil
            // 
            this.browseColumnHeaderNoIMessageProfil.ChampSQL = "mp.no_imessageprofil";
            this.browseColumnHeaderNoIMessageProfil.ColFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderNoIMessageProfil.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderNoIMessageProfil.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderNoIMessageProfil.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderNoIMessageProfil.IconPackImg = null;
            this.browseColumnHeaderNoIMessageProfil.ListView = this.browseListMsg;
            this.browseColumnHeaderNoIMessageProfil.MargeColumn = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            this.browseColumnHeaderNoIMessageProfil.NonVisible = true;
            this.browseColumnHeaderNoIMessageProfil.SFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.browseColumnHeaderNoIMessageProfil.Width = 0;
            // 
            // vLabelSearch
            // 
            this.vLabelSearch.AutoSize = true;
            this.vLabelSearch.BackColor = System.Drawing.Color.Transparent;
            this.vLabelSearch.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelSearch.Location = new System.Drawing.Point( 13, 9 );
            this.vLabelSearch.Name = "vLabelSearch";
            this.vLabelSearch.Size = new System.Drawing.Size( 50, 13 );
            this.vLabelSearch.TabIndex = 0;
            this.vLabelSearch.Text = "Chercher";
            this.vToolTip.SetToolTip( this.vLabelSearch, "" );
            // 
            // ctrlIMailReader
            // 
            this.ctrlIMailReader.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlIMailReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlIMailReader.Location = new System.Drawing.Point( 0, 0 );
            this.ctrlIMailReader.MinimumSize = new System.Drawing.Size( 335, 231 );
            this.ctrlIMailReader.Name = "ctrlIMailReader";
            this.ctrlIMailReader.Size = new System.Drawing.Size( 686, 231 );
            this.ctrlIMailReader.TabIndex = 0;
            this.vToolTip.SetToolTip( this.ctrlIMailReader, "" );
            // 
            // vSplitContainerBoxList
            // 
            this.vSplitContainerBoxList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerBoxList.Location = new System.Drawing.Point( 0, 46 );
            this.vSplitContainerBoxList.Name = "vSplitContainerBoxList";
            // 
            // vSplitContainerBoxList.Panel1
            // 
            this.vSplitContainerBoxList.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerBoxList.Panel1.Controls.Add( this.listeBox );
            this.vSplitContainerBoxList.Panel1.Controls.Add( this.vPanel2 );
            this.vSplitContainerBoxList.Panel1.Controls.Add( this.vRetractGroup21 );
            this.vToolTip.SetToolTip( this.vSplitContainerBoxList.Panel1, "" );
            this.vSplitContainerBoxList.Panel1MinSize = 160;
            // 
            // vSplitContainerBoxList.Panel2
            // 
            this.vSplitContainerBoxList.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerBoxList.Panel2.Controls.Add( this.vSplitContainerListMsg );
            this.vToolTip.SetToolTip( this.vSplitContainerBoxList.Panel2, "" );
            this.vSplitContainerBoxList.Size = new System.Drawing.Size( 850, 356 );
            this.vSplitContainerBoxList.SplitterDistance = 160;
            this.vSplitContainerBoxList.TabIndex = 7;
            this.vSplitContainerBoxList.TabStop = false;
            this.vToolTip.SetToolTip( this.vSplitContainerBoxList, "" );
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add( this.vLabel1 );
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel2.Location = new System.Drawing.Point( 0, 0 );
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size( 160, 26 );
            this.vPanel2.TabIndex = 12;
            this.vToolTip.SetToolTip( this.vPanel2, "" );
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point( 9, 7 );
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size( 72, 13 );
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Vos dossiers :";
            this.vToolTip.SetToolTip( this.vLabel1, "" );
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoSize = true;
            this.vRetractGroup21.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.ContextMenu = this.vContextMenu1;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vRetractGroup21.Location = new System.Drawing.Point( 0, 106 );
            this.vRetractGroup21.MaximumSize = new System.Drawing.Size( 0, 250 );
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size( 142, 0 );
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size( 160, 250 );
            this.vRetractGroup21.TabIndex = 9;
            this.vRetractGroup21.Title = "Pièces jointes";
            this.vToolTip.SetToolTip( this.vRetractGroup21, "" );
            this.vRetractGroup21.Visible = false;
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add( this.attachmentsStatus1 );
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point( 18, 21 );
            this.vRetractGroup21.vPanelContainer.MinimumSize = new System.Drawing.Size( 142, 53 );
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size( 142, 229 );
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip( this.vRetractGroup21.vPanelContainer, "" );
            // 
            // vContextMenu1
            // 
            this.vContextMenu1.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenu1.IconMenu = null;
            this.vContextMenu1.MenuItems.AddRange( new MelnoBex.VMenuItem[] {
            this.vMenuItemRemoveCompleted} );
            // 
            // vMenuItemRemoveCompleted
            // 
            this.vMenuItemRemoveCompleted.Image = null;
            this.vMenuItemRemoveCompleted.ImageFromIconPack = null;
            this.vMenuItemRemoveCompleted.Index = 0;
            this.vMenuItemRemoveCompleted.OwnerDraw = true;
            this.vMenuItemRemoveCompleted.Text = "Retirer les téléchargements terminés";
            this.vMenuItemRemoveCompleted.Click += new System.EventHandler( this.vMenuItemRemoveCompleted_Click );
            // 
            // attachmentsStatus1
            // 
            this.attachmentsStatus1.AutoScroll = true;
            this.attachmentsStatus1.BackColor = System.Drawing.SystemColors.Control;
            this.attachmentsStatus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentsStatus1.Location = new System.Drawing.Point( 0, 0 );
            this.attachmentsStatus1.MinimumSize = new System.Drawing.Size( 142, 53 );
            this.attachmentsStatus1.Name = "attachmentsStatus1";
            this.attachmentsStatus1.Size = new System.Drawing.Size( 142, 229 );
            this.attachmentsStatus1.TabIndex = 0;
            this.vToolTip.SetToolTip( this.attachmentsStatus1, "" );
            // 
            // fillSearchTimer
            // 
            this.fillSearchTimer.Interval = 1000;
            this.fillSearchTimer.Tick += new System.EventHandler( this.fillSearchTimer_Tick );
            // 
            // vToolStrip
            // 
            this.vToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.vToolStrip.ImageScalingSize = new System.Drawing.Size( 24, 24 );
            this.vToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripSeparator1,
            this.toolStripButtonAnswer,
            this.toolStripButtonAnswerAll,
            this.toolStripButtonResend,
            this.toolStripSeparator3,
            this.toolStripButtonMove,
            this.toolStripButtonPrint,
            this.toolStripButtonMoveToTrash,
            this.toolStripSeparator2,
            this.toolStripButtonEmptyTrash,
            this.toolStripSeparator4,
            this.toolStripButtonListeDiffusion} );
            this.vToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.vToolStrip.Location = new System.Drawing.Point( 0, 0 );
            this.vToolStrip.Name = "vToolStrip";
            this.vToolStrip.Size = new System.Drawing.Size( 850, 46 );
            this.vToolStrip.TabIndex = 8;
            this.vToolStrip.Text = "Contrôle des messages";
            this.vToolTip.SetToolTip( this.vToolStrip, "Nouveau message" );
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonNew.Image" ) ) );
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size( 108, 43 );
            this.toolStripButtonNew.Text = "Nouveau message";
            this.toolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonNew.Click += new System.EventHandler( this.toolStripButtonNew_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 46 );
            // 
            // toolStripButtonAnswer
            // 
            this.toolStripButtonAnswer.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonAnswer.Image" ) ) );
            this.toolStripButtonAnswer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAnswer.Name = "toolStripButtonAnswer";
            this.toolStripButtonAnswer.Size = new System.Drawing.Size( 62, 43 );
            this.toolStripButtonAnswer.Text = "Répondre";
            this.toolStripButtonAnswer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonAnswer.ToolTipText = "Répondre à l'expéditeur";
            this.toolStripButtonAnswer.Click += new System.EventHandler( this.toolStripButtonAnswer_Click );
            // 
            // toolStripButtonAnswerAll
            // 
            this.toolStripButtonAnswerAll.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonAnswerAll.Image" ) ) );
            this.toolStripButtonAnswerAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAnswerAll.Name = "toolStripButtonAnswerAll";
            this.toolStripButtonAnswerAll.Size = new System.Drawing.Size( 122, 43 );
            this.toolStripButtonAnswerAll.Text = "Continuer discussion";
            this.toolStripButtonAnswerAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonAnswerAll.ToolTipText = "Répondre à tous les intervenants";
            this.toolStripButtonAnswerAll.Click += new System.EventHandler( this.toolStripButtonAnswerAll_Click );
            // 
            // toolStripButtonResend
            // 
            this.toolStripButtonResend.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonResend.Image" ) ) );
            this.toolStripButtonResend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonResend.Name = "toolStripButtonResend";
            this.toolStripButtonResend.Size = new System.Drawing.Size( 68, 43 );
            this.toolStripButtonResend.Text = "Réexpédier";
            this.toolStripButtonResend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonResend.ToolTipText = "Réexpédier le message à un destinataire au choix";
            this.toolStripButtonResend.Click += new System.EventHandler( this.toolStripButtonResend_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 46 );
            // 
            // toolStripButtonMove
            // 
            this.toolStripButtonMove.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonMove.Image" ) ) );
            this.toolStripButtonMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMove.Name = "toolStripButtonMove";
            this.toolStripButtonMove.Size = new System.Drawing.Size( 57, 43 );
            this.toolStripButtonMove.Text = "Déplacer";
            this.toolStripButtonMove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonMove.ToolTipText = "Déplacer le message";
            this.toolStripButtonMove.Click += new System.EventHandler( this.toolStripButtonMove_Click );
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonPrint.Image" ) ) );
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size( 60, 43 );
            this.toolStripButtonPrint.Text = "Imprimer";
            this.toolStripButtonPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonPrint.ToolTipText = "Imprime le message";
            this.toolStripButtonPrint.Click += new System.EventHandler( this.toolStripButtonPrint_Click );
            // 
            // toolStripButtonMoveToTrash
            // 
            this.toolStripButtonMoveToTrash.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonMoveToTrash.Image" ) ) );
            this.toolStripButtonMoveToTrash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveToTrash.Name = "toolStripButtonMoveToTrash";
            this.toolStripButtonMoveToTrash.Size = new System.Drawing.Size( 66, 43 );
            this.toolStripButtonMoveToTrash.Text = "Supprimer";
            this.toolStripButtonMoveToTrash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonMoveToTrash.ToolTipText = "Déplace le message dans la corbeille";
            this.toolStripButtonMoveToTrash.Click += new System.EventHandler( this.toolStripButtonMoveToTrash_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 46 );
            // 
            // toolStripButtonEmptyTrash
            // 
            this.toolStripButtonEmptyTrash.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonEmptyTrash.Image" ) ) );
            this.toolStripButtonEmptyTrash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEmptyTrash.Name = "toolStripButtonEmptyTrash";
            this.toolStripButtonEmptyTrash.Size = new System.Drawing.Size( 98, 43 );
            this.toolStripButtonEmptyTrash.Text = "Vider la corbeille";
            this.toolStripButtonEmptyTrash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonEmptyTrash.Click += new System.EventHandler( this.toolStripButtonEmptyTrash_Click );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 46 );
            // 
            // toolStripButtonListeDiffusion
            // 
            this.toolStripButtonListeDiffusion.Image = ( (System.Drawing.Image)( resources.GetObject( "toolStripButtonListeDiffusion.Image" ) ) );
            this.toolStripButtonListeDiffusion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonListeDiffusion.Name = "toolStripButtonListeDiffusion";
            this.toolStripButtonListeDiffusion.Size = new System.Drawing.Size( 106, 43 );
            this.toolStripButtonListeDiffusion.Text = "Listes de diffusion";
            this.toolStripButtonListeDiffusion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonListeDiffusion.Click += new System.EventHandler( this.toolStripButtonListeDiffusion_Click );
            // 
            // listDragDropper
            // 
            this.listDragDropper.ListFrom = this.browseListMsg;
            this.listDragDropper.ListTo = this.listeBox;
            this.listDragDropper.ListDragDropDone += new Listes.DragDroppers.ListDragDropper2.ListDragDropDoneEventHandler( this.listDragDropper_ListDragDropDone );
            // 
            // MsgReceiptBox
            // 
            this.AuthorizePlugin = false;
            this.ClientSize = new System.Drawing.Size( 850, 402 );
            this.Controls.Add( this.vSplitContainerBoxList );
            this.Controls.Add( this.vToolStrip );
            this.MinimumSize = new System.Drawing.Size( 800, 400 );
            this.Name = "MsgReceiptBox";
            this.Text = "Messagerie Interne";
            this.vToolTip.SetToolTip( this, "" );
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.MsgReceiptBox_FormClosed );
            this.Load += new System.EventHandler( this.MsgReceiptBox_Load );
            this.vSplitContainerListMsg.Panel1.ResumeLayout( false );
            this.vSplitContainerListMsg.Panel1.PerformLayout();
            this.vSplitContainerListMsg.Panel2.ResumeLayout( false );
            this.vSplitContainerListMsg.ResumeLayout( false );
            this.vSplitContainerBoxList.Panel1.ResumeLayout( false );
            this.vSplitContainerBoxList.Panel1.PerformLayout();
            this.vSplitContainerBoxList.Panel2.ResumeLayout( false );
            this.vSplitContainerBoxList.ResumeLayout( false );
            this.vPanel2.ResumeLayout( false );
            this.vPanel2.PerformLayout();
            this.vRetractGroup21.vPanelContainer.ResumeLayout( false );
            this.vRetractGroup21.ResumeLayout( false );
            this.vRetractGroup21.PerformLayout();
            this.vToolStrip.ResumeLayout( false );
            this.vToolStrip.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private Listes.BStyle bStyle1;
        private Listes.BListView listeBox;
        private Listes.BColumnHeader bColumnHeader1;
        private MelnoBex.VSplitContainer vSplitContainerListMsg;
        private MelnoBex.VSplitContainer vSplitContainerBoxList;
        private MelnoBex.VLabel vLabelSearch;
        private Browse.Browse browseListMsg;
        private MelnoBex.VTextBox vTextBoxSearch;
        private CtrlIMailReader ctrlIMailReader;
        private Browse.BrowseColumnHeader browseColumnHeaderExpediteur;
        private Browse.BrowseColumnHeader browseColumnHeaderSujet;
        private Browse.BrowseColumnHeader browseColumnHeaderDateSent;
        private MelnoBex.VLabel vLabel1;
        private System.Windows.Forms.Timer fillSearchTimer;
        private MelnoBex.VToolStrip vToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveToTrash;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmptyTrash;
        private System.Windows.Forms.ToolStripButton toolStripButtonAnswer;
        private System.Windows.Forms.ToolStripButton toolStripButtonAnswerAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonResend;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonMove;
        private Listes.DragDroppers.ListDragDropper2 listDragDropper;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonListeDiffusion;
        private Browse.BrowseColumnHeader browseColumnHeaderPrio;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private MelnoBex.VPanel vPanel2;
        private AttachmentsStatus attachmentsStatus1;
        private MelnoBex.VContextMenu vContextMenu1;
        private MelnoBex.VMenuItem vMenuItemRemoveCompleted;
        private Browse.BrowseColumnHeader browseColumnHeaderNoIMessageProfil;
    }
}
