namespace Referencier.Importateur
{
    partial class ImportManuel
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
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.bTreeModele = new Listes.BColumnHeader();
            this.listeImport = new Listes.ListeAvecBouton();
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.vPanelModele = new MelnoBex.VPanel();
            this.vPanelN4 = new MelnoBex.VPanel();
            this.vLabN4 = new MelnoBex.VLabel();
            this.avNiveau4 = new RenraLix.AvRechFile();
            this.vPanelN3 = new MelnoBex.VPanel();
            this.vLabN3 = new MelnoBex.VLabel();
            this.avNiveau3 = new RenraLix.AvRechFile();
            this.vPanelN2 = new MelnoBex.VPanel();
            this.vLabN2 = new MelnoBex.VLabel();
            this.avNiveau2 = new RenraLix.AvRechFile();
            this.vPanelN1 = new MelnoBex.VPanel();
            this.vLabN1 = new MelnoBex.VLabel();
            this.avNiveau1 = new RenraLix.AvRechFile();
            this.vPanelLibCrit = new MelnoBex.VPanel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLibelleCritere = new LienSGBDM.UIs.SchemaTextBox();
            this.fileCritmod = new LienSGBDM.UIs.FileSchema(this.components);
            this.vPanelSaison = new MelnoBex.VPanel();
            this.vLabel8 = new MelnoBex.VLabel();
            this.avSaison = new RenraLix.AvRechFile();
            this.vPanelCol = new MelnoBex.VPanel();
            this.vLabel9 = new MelnoBex.VLabel();
            this.avCollection = new RenraLix.AvRechFile();
            this.vPanelCat4 = new MelnoBex.VPanel();
            this.vLabCat4 = new MelnoBex.VLabel();
            this.avCat4 = new RenraLix.AvRechFile();
            this.vPanelCat3 = new MelnoBex.VPanel();
            this.vLabCat3 = new MelnoBex.VLabel();
            this.avCat3 = new RenraLix.AvRechFile();
            this.vPanelCat2 = new MelnoBex.VPanel();
            this.vLabCat2 = new MelnoBex.VLabel();
            this.avCat2 = new RenraLix.AvRechFile();
            this.vPanelCat1 = new MelnoBex.VPanel();
            this.vLabCat1 = new MelnoBex.VLabel();
            this.avCat1 = new RenraLix.AvRechFile();
            this.schemaTextBox3 = new LienSGBDM.UIs.SchemaTextBox();
            this.vPanelMarque = new MelnoBex.VPanel();
            this.avMarque = new RenraLix.AvRechFile();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vPanelRFS = new MelnoBex.VPanel();
            this.avSousFamille = new RenraLix.AvRechFile();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vPanelLibMod = new MelnoBex.VPanel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLibelleModele = new LienSGBDM.UIs.SchemaTextBox();
            this.fileModele = new LienSGBDM.UIs.FileSchema(this.components);
            this.listePrix = new Listes.ListeAvecBouton();
            this.bTaille = new Listes.BColumnHeader();
            this.bPa = new Listes.BColumnHeader();
            this.bMulti = new Listes.BColumnHeader();
            this.bPV = new Listes.BColumnHeader();
            this.vImportation = new MelnoBex.VButton();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vPanelModele.SuspendLayout();
            this.vPanelN4.SuspendLayout();
            this.vPanelN3.SuspendLayout();
            this.vPanelN2.SuspendLayout();
            this.vPanelN1.SuspendLayout();
            this.vPanelLibCrit.SuspendLayout();
            this.vPanelSaison.SuspendLayout();
            this.vPanelCol.SuspendLayout();
            this.vPanelCat4.SuspendLayout();
            this.vPanelCat3.SuspendLayout();
            this.vPanelCat2.SuspendLayout();
            this.vPanelCat1.SuspendLayout();
            this.vPanelMarque.SuspendLayout();
            this.vPanelRFS.SuspendLayout();
            this.vPanelLibMod.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTreeModele
            // 
            this.bTreeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTreeModele.ColForeColor = System.Drawing.Color.Black;
            this.bTreeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTreeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTreeModele.FormatChamp = ((Listes.ColumnCasing)(1));
            this.bTreeModele.IconPackImg = null;
            this.bTreeModele.ListView = this.listeImport;
            this.bTreeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTreeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTreeModele.Text = "Listes des modèles à importer";
            this.bTreeModele.Width = 590;
            // 
            // listeImport
            // 
            this.listeImport.ActiveLecture = false;
            this.listeImport.AllowDrop = true;
            this.listeImport.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeImport.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeImport.BCreer = null;
            this.listeImport.BModifier = null;
            this.listeImport.BSelect = null;
            this.listeImport.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.bTreeModele;
            oRecherche1.OrdreCroissant = true;
            this.listeImport.ColonnesRecherche.Add(oRecherche1);
            this.listeImport.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeImport.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeImport.ColorGrille = System.Drawing.Color.LightGray;
            this.listeImport.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeImport.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeImport.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeImport.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeImport.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTreeModele});
            this.listeImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listeImport.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeImport.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeImport.Location = new System.Drawing.Point(0, 0);
            this.listeImport.MonoLecture = true;
            this.listeImport.MultiSelect = true;
            this.listeImport.Name = "listeImport";
            this.listeImport.Quarantaine = false;
            this.listeImport.SelectNiveauTree = 0;
            this.listeImport.Size = new System.Drawing.Size(620, 120);
            this.listeImport.TabIndex = 0;
            this.listeImport.TailleHeader = 20;
            this.listeImport.Tailleligne = 18;
            this.listeImport.TailleSupHeader = 20;
            this.listeImport.Text = "listeImport1";
            this.vToolTip.SetToolTip(this.listeImport, "");
            this.listeImport.TreeColumn = this.bTreeModele;
            this.listeImport.TypeFormSaisie = "";
            this.listeImport.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeImport_SelectedIndexChanged);
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = ((MelnoBex.Templates.VButtonTemplateType)(4));
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Fermer";
            this.vClose.Location = new System.Drawing.Point(557, 560);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 2;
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
            this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.listeImport);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vSplitContainer2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(620, 542);
            this.vSplitContainer1.SplitterDistance = 120;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.Action = false;
            this.vSplitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 3);
            this.vSplitContainer2.Name = "vSplitContainer2";
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.vPanelModele);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.listePrix);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.SavOrientation = false;
            this.vSplitContainer2.Size = new System.Drawing.Size(620, 415);
            this.vSplitContainer2.SplitterDistance = 308;
            this.vSplitContainer2.TabIndex = 1;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // vPanelModele
            // 
            this.vPanelModele.AutoScroll = true;
            this.vPanelModele.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelModele.Controls.Add(this.vPanelN4);
            this.vPanelModele.Controls.Add(this.vPanelN3);
            this.vPanelModele.Controls.Add(this.vPanelN2);
            this.vPanelModele.Controls.Add(this.vPanelN1);
            this.vPanelModele.Controls.Add(this.vPanelLibCrit);
            this.vPanelModele.Controls.Add(this.vPanelSaison);
            this.vPanelModele.Controls.Add(this.vPanelCol);
            this.vPanelModele.Controls.Add(this.vPanelCat4);
            this.vPanelModele.Controls.Add(this.vPanelCat3);
            this.vPanelModele.Controls.Add(this.vPanelCat2);
            this.vPanelModele.Controls.Add(this.vPanelCat1);
            this.vPanelModele.Controls.Add(this.vPanelMarque);
            this.vPanelModele.Controls.Add(this.vPanelRFS);
            this.vPanelModele.Controls.Add(this.vPanelLibMod);
            this.vPanelModele.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelModele.Location = new System.Drawing.Point(0, 0);
            this.vPanelModele.Name = "vPanelModele";
            this.vPanelModele.Size = new System.Drawing.Size(308, 415);
            this.vPanelModele.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelModele, "");
            // 
            // vPanelN4
            // 
            this.vPanelN4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN4.Controls.Add(this.vLabN4);
            this.vPanelN4.Controls.Add(this.avNiveau4);
            this.vPanelN4.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelN4.Location = new System.Drawing.Point(0, 338);
            this.vPanelN4.Name = "vPanelN4";
            this.vPanelN4.Size = new System.Drawing.Size(308, 26);
            this.vPanelN4.TabIndex = 13;
            this.vToolTip.SetToolTip(this.vPanelN4, "");
            // 
            // vLabN4
            // 
            this.vLabN4.BackColor = System.Drawing.Color.Transparent;
            this.vLabN4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN4.Location = new System.Drawing.Point(3, 1);
            this.vLabN4.Name = "vLabN4";
            this.vLabN4.Size = new System.Drawing.Size(74, 20);
            this.vLabN4.TabIndex = 0;
            this.vLabN4.Text = "Niveau 4";
            this.vLabN4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabN4, "");
            // 
            // avNiveau4
            // 
            this.avNiveau4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau4.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau4.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau4.IgnoreRef = "";
            this.avNiveau4.Location = new System.Drawing.Point(95, 1);
            this.avNiveau4.Name = "avNiveau4";
            this.avNiveau4.Size = new System.Drawing.Size(209, 21);
            this.avNiveau4.TabIndex = 1;
            this.avNiveau4.TableToUse = ((RenraLix.AvRechFile.table)(21));
            this.avNiveau4.Titre = "";
            this.vToolTip.SetToolTip(this.avNiveau4, "");
            this.avNiveau4.DataChanged += new System.EventHandler(this.avNiveau4_DataChanged);
            // 
            // vPanelN3
            // 
            this.vPanelN3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN3.Controls.Add(this.vLabN3);
            this.vPanelN3.Controls.Add(this.avNiveau3);
            this.vPanelN3.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelN3.Location = new System.Drawing.Point(0, 312);
            this.vPanelN3.Name = "vPanelN3";
            this.vPanelN3.Size = new System.Drawing.Size(308, 26);
            this.vPanelN3.TabIndex = 12;
            this.vToolTip.SetToolTip(this.vPanelN3, "");
            // 
            // vLabN3
            // 
            this.vLabN3.BackColor = System.Drawing.Color.Transparent;
            this.vLabN3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN3.Location = new System.Drawing.Point(3, 1);
            this.vLabN3.Name = "vLabN3";
            this.vLabN3.Size = new System.Drawing.Size(74, 20);
            this.vLabN3.TabIndex = 0;
            this.vLabN3.Text = "Niveau 3";
            this.vLabN3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabN3, "");
            // 
            // avNiveau3
            // 
            this.avNiveau3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau3.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau3.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau3.IgnoreRef = "";
            this.avNiveau3.Location = new System.Drawing.Point(95, 1);
            this.avNiveau3.Name = "avNiveau3";
            this.avNiveau3.Size = new System.Drawing.Size(209, 21);
            this.avNiveau3.TabIndex = 1;
            this.avNiveau3.TableToUse = ((RenraLix.AvRechFile.table)(20));
            this.avNiveau3.Titre = "";
            this.vToolTip.SetToolTip(this.avNiveau3, "");
            this.avNiveau3.DataChanged += new System.EventHandler(this.avNiveau3_DataChanged);
            // 
            // vPanelN2
            // 
            this.vPanelN2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN2.Controls.Add(this.vLabN2);
            this.vPanelN2.Controls.Add(this.avNiveau2);
            this.vPanelN2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelN2.Location = new System.Drawing.Point(0, 286);
            this.vPanelN2.Name = "vPanelN2";
            this.vPanelN2.Size = new System.Drawing.Size(308, 26);
            this.vPanelN2.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vPanelN2, "");
            // 
            // vLabN2
            // 
            this.vLabN2.BackColor = System.Drawing.Color.Transparent;
            this.vLabN2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN2.Location = new System.Drawing.Point(3, 1);
            this.vLabN2.Name = "vLabN2";
            this.vLabN2.Size = new System.Drawing.Size(74, 20);
            this.vLabN2.TabIndex = 0;
            this.vLabN2.Text = "Niveau 2";
            this.vLabN2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabN2, "");
            // 
            // avNiveau2
            // 
            this.avNiveau2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau2.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau2.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau2.IgnoreRef = "";
            this.avNiveau2.Location = new System.Drawing.Point(95, 1);
            this.avNiveau2.Name = "avNiveau2";
            this.avNiveau2.Size = new System.Drawing.Size(209, 21);
            this.avNiveau2.TabIndex = 1;
            this.avNiveau2.TableToUse = ((RenraLix.AvRechFile.table)(19));
            this.avNiveau2.Titre = "";
            this.vToolTip.SetToolTip(this.avNiveau2, "");
            this.avNiveau2.DataChanged += new System.EventHandler(this.avNiveau2_DataChanged);
            // 
            // vPanelN1
            // 
            this.vPanelN1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN1.Controls.Add(this.vLabN1);
            this.vPanelN1.Controls.Add(this.avNiveau1);
            this.vPanelN1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelN1.Location = new System.Drawing.Point(0, 260);
            this.vPanelN1.Name = "vPanelN1";
            this.vPanelN1.Size = new System.Drawing.Size(308, 26);
            this.vPanelN1.TabIndex = 10;
            this.vToolTip.SetToolTip(this.vPanelN1, "");
            // 
            // vLabN1
            // 
            this.vLabN1.BackColor = System.Drawing.Color.Transparent;
            this.vLabN1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN1.Location = new System.Drawing.Point(3, 1);
            this.vLabN1.Name = "vLabN1";
            this.vLabN1.Size = new System.Drawing.Size(74, 20);
            this.vLabN1.TabIndex = 0;
            this.vLabN1.Text = "Niveau 1";
            this.vLabN1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabN1, "");
            // 
            // avNiveau1
            // 
            this.avNiveau1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau1.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau1.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau1.IgnoreRef = "";
            this.avNiveau1.Location = new System.Drawing.Point(95, 1);
            this.avNiveau1.Name = "avNiveau1";
            this.avNiveau1.Size = new System.Drawing.Size(209, 21);
            this.avNiveau1.TabIndex = 1;
            this.avNiveau1.TableToUse = ((RenraLix.AvRechFile.table)(18));
            this.avNiveau1.Titre = "";
            this.vToolTip.SetToolTip(this.avNiveau1, "");
            this.avNiveau1.DataChanged += new System.EventHandler(this.avNiveau1_DataChanged);
            // 
            // vPanelLibCrit
            // 
            this.vPanelLibCrit.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelLibCrit.Controls.Add(this.vLabel1);
            this.vPanelLibCrit.Controls.Add(this.vLibelleCritere);
            this.vPanelLibCrit.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelLibCrit.Location = new System.Drawing.Point(0, 234);
            this.vPanelLibCrit.Name = "vPanelLibCrit";
            this.vPanelLibCrit.Size = new System.Drawing.Size(308, 26);
            this.vPanelLibCrit.TabIndex = 9;
            this.vToolTip.SetToolTip(this.vPanelLibCrit, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 3);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(69, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Libellé critère";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vLibelleCritere
            // 
            this.vLibelleCritere.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLibelleCritere.FileSchema = this.fileCritmod;
            this.vLibelleCritere.ForceColor = false;
            this.vLibelleCritere.Location = new System.Drawing.Point(95, 0);
            this.vLibelleCritere.Name = "vLibelleCritere";
            this.vLibelleCritere.Size = new System.Drawing.Size(209, 20);
            this.vLibelleCritere.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vLibelleCritere, "");
            this.vLibelleCritere.DataChanged += new System.EventHandler(this.vLibelleCritere_DataChanged);
            // 
            // fileCritmod
            // 
            this.fileCritmod.Table = "critmod";
            // 
            // vPanelSaison
            // 
            this.vPanelSaison.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaison.Controls.Add(this.vLabel8);
            this.vPanelSaison.Controls.Add(this.avSaison);
            this.vPanelSaison.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelSaison.Location = new System.Drawing.Point(0, 208);
            this.vPanelSaison.Name = "vPanelSaison";
            this.vPanelSaison.Size = new System.Drawing.Size(308, 26);
            this.vPanelSaison.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vPanelSaison, "");
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(3, 1);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(74, 20);
            this.vLabel8.TabIndex = 0;
            this.vLabel8.Text = "Saison";
            this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel8, "");
            // 
            // avSaison
            // 
            this.avSaison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avSaison.BackColor = System.Drawing.SystemColors.Control;
            this.avSaison.FormSize = new System.Drawing.Size(0, 0);
            this.avSaison.IgnoreRef = "";
            this.avSaison.Location = new System.Drawing.Point(95, 1);
            this.avSaison.Name = "avSaison";
            this.avSaison.Size = new System.Drawing.Size(209, 21);
            this.avSaison.TabIndex = 1;
            this.avSaison.TableToUse = ((RenraLix.AvRechFile.table)(24));
            this.avSaison.Titre = "";
            this.vToolTip.SetToolTip(this.avSaison, "");
            this.avSaison.DataValidated += new System.EventHandler(this.avSaison_DataValidated);
            // 
            // vPanelCol
            // 
            this.vPanelCol.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCol.Controls.Add(this.vLabel9);
            this.vPanelCol.Controls.Add(this.avCollection);
            this.vPanelCol.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCol.Location = new System.Drawing.Point(0, 182);
            this.vPanelCol.Name = "vPanelCol";
            this.vPanelCol.Size = new System.Drawing.Size(308, 26);
            this.vPanelCol.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vPanelCol, "");
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(3, 1);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(74, 20);
            this.vLabel9.TabIndex = 0;
            this.vLabel9.Text = "Collection";
            this.vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel9, "");
            // 
            // avCollection
            // 
            this.avCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avCollection.BackColor = System.Drawing.SystemColors.Control;
            this.avCollection.FormSize = new System.Drawing.Size(0, 0);
            this.avCollection.IgnoreRef = "";
            this.avCollection.Location = new System.Drawing.Point(95, 1);
            this.avCollection.Name = "avCollection";
            this.avCollection.Size = new System.Drawing.Size(209, 21);
            this.avCollection.TabIndex = 1;
            this.avCollection.TableToUse = ((RenraLix.AvRechFile.table)(4));
            this.avCollection.Titre = "";
            this.vToolTip.SetToolTip(this.avCollection, "");
            this.avCollection.DataValidated += new System.EventHandler(this.avCollection_DataValidated);
            // 
            // vPanelCat4
            // 
            this.vPanelCat4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat4.Controls.Add(this.vLabCat4);
            this.vPanelCat4.Controls.Add(this.avCat4);
            this.vPanelCat4.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat4.Location = new System.Drawing.Point(0, 156);
            this.vPanelCat4.Name = "vPanelCat4";
            this.vPanelCat4.Size = new System.Drawing.Size(308, 26);
            this.vPanelCat4.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vPanelCat4, "");
            // 
            // vLabCat4
            // 
            this.vLabCat4.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat4.Location = new System.Drawing.Point(3, 1);
            this.vLabCat4.Name = "vLabCat4";
            this.vLabCat4.Size = new System.Drawing.Size(74, 20);
            this.vLabCat4.TabIndex = 0;
            this.vLabCat4.Text = "Catégorie 4 ";
            this.vLabCat4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabCat4, "");
            // 
            // avCat4
            // 
            this.avCat4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat4.BackColor = System.Drawing.SystemColors.Control;
            this.avCat4.FormSize = new System.Drawing.Size(0, 0);
            this.avCat4.IgnoreRef = "";
            this.avCat4.Location = new System.Drawing.Point(95, 1);
            this.avCat4.Name = "avCat4";
            this.avCat4.Size = new System.Drawing.Size(209, 21);
            this.avCat4.TabIndex = 1;
            this.avCat4.TableToUse = ((RenraLix.AvRechFile.table)(3));
            this.avCat4.Titre = "";
            this.vToolTip.SetToolTip(this.avCat4, "");
            this.avCat4.DataValidated += new System.EventHandler(this.avCat4_DataValidated);
            // 
            // vPanelCat3
            // 
            this.vPanelCat3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat3.Controls.Add(this.vLabCat3);
            this.vPanelCat3.Controls.Add(this.avCat3);
            this.vPanelCat3.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat3.Location = new System.Drawing.Point(0, 130);
            this.vPanelCat3.Name = "vPanelCat3";
            this.vPanelCat3.Size = new System.Drawing.Size(308, 26);
            this.vPanelCat3.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vPanelCat3, "");
            // 
            // vLabCat3
            // 
            this.vLabCat3.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat3.Location = new System.Drawing.Point(3, 1);
            this.vLabCat3.Name = "vLabCat3";
            this.vLabCat3.Size = new System.Drawing.Size(74, 20);
            this.vLabCat3.TabIndex = 0;
            this.vLabCat3.Text = "Catégotie 3";
            this.vLabCat3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabCat3, "");
            // 
            // avCat3
            // 
            this.avCat3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat3.BackColor = System.Drawing.SystemColors.Control;
            this.avCat3.FormSize = new System.Drawing.Size(0, 0);
            this.avCat3.IgnoreRef = "";
            this.avCat3.Location = new System.Drawing.Point(95, 1);
            this.avCat3.Name = "avCat3";
            this.avCat3.Size = new System.Drawing.Size(209, 21);
            this.avCat3.TabIndex = 1;
            this.avCat3.TableToUse = ((RenraLix.AvRechFile.table)(2));
            this.avCat3.Titre = "";
            this.vToolTip.SetToolTip(this.avCat3, "");
            this.avCat3.DataValidated += new System.EventHandler(this.avCat3_DataValidated);
            // 
            // vPanelCat2
            // 
            this.vPanelCat2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat2.Controls.Add(this.vLabCat2);
            this.vPanelCat2.Controls.Add(this.avCat2);
            this.vPanelCat2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat2.Location = new System.Drawing.Point(0, 104);
            this.vPanelCat2.Name = "vPanelCat2";
            this.vPanelCat2.Size = new System.Drawing.Size(308, 26);
            this.vPanelCat2.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelCat2, "");
            // 
            // vLabCat2
            // 
            this.vLabCat2.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat2.Location = new System.Drawing.Point(3, 1);
            this.vLabCat2.Name = "vLabCat2";
            this.vLabCat2.Size = new System.Drawing.Size(74, 20);
            this.vLabCat2.TabIndex = 0;
            this.vLabCat2.Text = "Catégorie 2";
            this.vLabCat2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabCat2, "");
            // 
            // avCat2
            // 
            this.avCat2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat2.BackColor = System.Drawing.SystemColors.Control;
            this.avCat2.FormSize = new System.Drawing.Size(0, 0);
            this.avCat2.IgnoreRef = "";
            this.avCat2.Location = new System.Drawing.Point(95, 0);
            this.avCat2.Name = "avCat2";
            this.avCat2.Size = new System.Drawing.Size(209, 21);
            this.avCat2.TabIndex = 1;
            this.avCat2.TableToUse = ((RenraLix.AvRechFile.table)(1));
            this.avCat2.Titre = "";
            this.vToolTip.SetToolTip(this.avCat2, "");
            this.avCat2.DataValidated += new System.EventHandler(this.avCat2_DataValidated);
            // 
            // vPanelCat1
            // 
            this.vPanelCat1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat1.Controls.Add(this.vLabCat1);
            this.vPanelCat1.Controls.Add(this.avCat1);
            this.vPanelCat1.Controls.Add(this.schemaTextBox3);
            this.vPanelCat1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelCat1.Location = new System.Drawing.Point(0, 78);
            this.vPanelCat1.Name = "vPanelCat1";
            this.vPanelCat1.Size = new System.Drawing.Size(308, 26);
            this.vPanelCat1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vPanelCat1, "");
            // 
            // vLabCat1
            // 
            this.vLabCat1.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat1.Location = new System.Drawing.Point(3, 1);
            this.vLabCat1.Name = "vLabCat1";
            this.vLabCat1.Size = new System.Drawing.Size(74, 20);
            this.vLabCat1.TabIndex = 1;
            this.vLabCat1.Text = "Catégorie 1";
            this.vLabCat1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabCat1, "");
            // 
            // avCat1
            // 
            this.avCat1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat1.BackColor = System.Drawing.SystemColors.Control;
            this.avCat1.FormSize = new System.Drawing.Size(0, 0);
            this.avCat1.IgnoreRef = "";
            this.avCat1.Location = new System.Drawing.Point(95, 1);
            this.avCat1.Name = "avCat1";
            this.avCat1.Size = new System.Drawing.Size(209, 21);
            this.avCat1.TabIndex = 2;
            this.avCat1.TableToUse = ((RenraLix.AvRechFile.table)(0));
            this.avCat1.Titre = "";
            this.vToolTip.SetToolTip(this.avCat1, "");
            this.avCat1.DataValidated += new System.EventHandler(this.avCat1_DataValidated);
            // 
            // schemaTextBox3
            // 
            this.schemaTextBox3.ForceColor = false;
            this.schemaTextBox3.Location = new System.Drawing.Point(97, -53);
            this.schemaTextBox3.Name = "schemaTextBox3";
            this.schemaTextBox3.Size = new System.Drawing.Size(209, 20);
            this.schemaTextBox3.TabIndex = 0;
            this.vToolTip.SetToolTip(this.schemaTextBox3, "");
            // 
            // vPanelMarque
            // 
            this.vPanelMarque.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMarque.Controls.Add(this.avMarque);
            this.vPanelMarque.Controls.Add(this.vLabel5);
            this.vPanelMarque.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelMarque.Location = new System.Drawing.Point(0, 52);
            this.vPanelMarque.Name = "vPanelMarque";
            this.vPanelMarque.Size = new System.Drawing.Size(308, 26);
            this.vPanelMarque.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelMarque, "");
            // 
            // avMarque
            // 
            this.avMarque.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avMarque.BackColor = System.Drawing.SystemColors.Control;
            this.avMarque.FormSize = new System.Drawing.Size(0, 0);
            this.avMarque.IgnoreRef = "";
            this.avMarque.Location = new System.Drawing.Point(95, 0);
            this.avMarque.Name = "avMarque";
            this.avMarque.Size = new System.Drawing.Size(209, 21);
            this.avMarque.TabIndex = 1;
            this.avMarque.TableToUse = ((RenraLix.AvRechFile.table)(13));
            this.avMarque.Titre = "";
            this.vToolTip.SetToolTip(this.avMarque, "");
            this.avMarque.DataValidated += new System.EventHandler(this.avMarque_DataValidated);
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(3, 1);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(74, 20);
            this.vLabel5.TabIndex = 0;
            this.vLabel5.Text = "Marque";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // vPanelRFS
            // 
            this.vPanelRFS.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelRFS.Controls.Add(this.avSousFamille);
            this.vPanelRFS.Controls.Add(this.vLabel3);
            this.vPanelRFS.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelRFS.Location = new System.Drawing.Point(0, 26);
            this.vPanelRFS.Name = "vPanelRFS";
            this.vPanelRFS.Size = new System.Drawing.Size(308, 26);
            this.vPanelRFS.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vPanelRFS, "");
            // 
            // avSousFamille
            // 
            this.avSousFamille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avSousFamille.BackColor = System.Drawing.SystemColors.Control;
            this.avSousFamille.FormSize = new System.Drawing.Size(0, 0);
            this.avSousFamille.IgnoreRef = "";
            this.avSousFamille.Location = new System.Drawing.Point(95, 0);
            this.avSousFamille.Name = "avSousFamille";
            this.avSousFamille.Size = new System.Drawing.Size(209, 21);
            this.avSousFamille.TabIndex = 0;
            this.avSousFamille.TableToUse = ((RenraLix.AvRechFile.table)(27));
            this.avSousFamille.Titre = "";
            this.vToolTip.SetToolTip(this.avSousFamille, "");
            this.avSousFamille.DataValidated += new System.EventHandler(this.avSousFamille_DataValidated);
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(3, 1);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(74, 20);
            this.vLabel3.TabIndex = 1;
            this.vLabel3.Text = "Sous-Famille";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vPanelLibMod
            // 
            this.vPanelLibMod.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelLibMod.Controls.Add(this.vLabel2);
            this.vPanelLibMod.Controls.Add(this.vLibelleModele);
            this.vPanelLibMod.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelLibMod.Location = new System.Drawing.Point(0, 0);
            this.vPanelLibMod.Name = "vPanelLibMod";
            this.vPanelLibMod.Size = new System.Drawing.Size(308, 26);
            this.vPanelLibMod.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelLibMod, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(3, 3);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(74, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "Libellé modèle";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLibelleModele
            // 
            this.vLibelleModele.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLibelleModele.FileSchema = this.fileModele;
            this.vLibelleModele.ForceColor = false;
            this.vLibelleModele.Location = new System.Drawing.Point(95, 0);
            this.vLibelleModele.Name = "vLibelleModele";
            this.vLibelleModele.Size = new System.Drawing.Size(209, 20);
            this.vLibelleModele.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vLibelleModele, "");
            this.vLibelleModele.DataChanged += new System.EventHandler(this.vLibelleModele_DataChanged);
            // 
            // fileModele
            // 
            this.fileModele.Table = "modele";
            // 
            // listePrix
            // 
            this.listePrix.ActiveLecture = false;
            this.listePrix.AllowDrop = true;
            this.listePrix.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listePrix.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listePrix.BCreer = null;
            this.listePrix.BModifier = null;
            this.listePrix.BSelect = null;
            this.listePrix.BSupprimer = null;
            this.listePrix.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listePrix.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listePrix.ColorGrille = System.Drawing.Color.LightGray;
            this.listePrix.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listePrix.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listePrix.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listePrix.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listePrix.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTaille,
            this.bPa,
            this.bMulti,
            this.bPV});
            this.listePrix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listePrix.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listePrix.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listePrix.Location = new System.Drawing.Point(0, 0);
            this.listePrix.MonoLecture = true;
            this.listePrix.Name = "listePrix";
            this.listePrix.Quarantaine = false;
            this.listePrix.SaisieBox = true;
            this.listePrix.SelectNiveauTree = 0;
            this.listePrix.Size = new System.Drawing.Size(308, 415);
            this.listePrix.TabIndex = 0;
            this.listePrix.TailleHeader = 20;
            this.listePrix.Tailleligne = 18;
            this.listePrix.TailleSupHeader = 20;
            this.listePrix.Text = "listePrix";
            this.vToolTip.SetToolTip(this.listePrix, "");
            this.listePrix.TreeColumn = null;
            this.listePrix.TypeFormSaisie = "";
            this.listePrix.ValideChampSaisie += new Listes.BListView.PEdit(this.listePrix_ValideChampSaisie);
            // 
            // bTaille
            // 
            this.bTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.ColForeColor = System.Drawing.Color.Black;
            this.bTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTaille.FormatChamp = ((Listes.ColumnCasing)(2));
            this.bTaille.IconPackImg = null;
            this.bTaille.ListView = this.listePrix;
            this.bTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.Text = "Tailles";
            this.bTaille.Width = 60;
            // 
            // bPa
            // 
            this.bPa.AutoTrie = false;
            this.bPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.ColForeColor = System.Drawing.Color.Black;
            this.bPa.ColonneEdit = true;
            this.bPa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa.FormatChamp = ((Listes.ColumnCasing)(9));
            this.bPa.IconPackImg = null;
            this.bPa.InfoToolTip = "Prix d\'achats hors taxe";
            this.bPa.ListView = this.listePrix;
            this.bPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPa.Text = "P.A.";
            this.bPa.TypeSaisie = 1;
            this.bPa.Width = 90;
            // 
            // bMulti
            // 
            this.bMulti.AutoTrie = false;
            this.bMulti.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMulti.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMulti.ColForeColor = System.Drawing.Color.Black;
            this.bMulti.ColonneEdit = true;
            this.bMulti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMulti.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMulti.FormatChamp = ((Listes.ColumnCasing)(9));
            this.bMulti.IconPackImg = null;
            this.bMulti.ListView = this.listePrix;
            this.bMulti.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMulti.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMulti.Text = "Multiplicateur";
            this.bMulti.TypeSaisie = 1;
            this.bMulti.Width = 48;
            // 
            // bPV
            // 
            this.bPV.AutoTrie = false;
            this.bPV.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPV.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPV.ColForeColor = System.Drawing.Color.Black;
            this.bPV.ColonneEdit = true;
            this.bPV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPV.FormatChamp = ((Listes.ColumnCasing)(9));
            this.bPV.IconPackImg = null;
            this.bPV.InfoToolTip = "Prix de ventes toutes taxes comprises";
            this.bPV.ListView = this.listePrix;
            this.bPV.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPV.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPV.Text = "P.V.";
            this.bPV.TypeSaisie = 1;
            this.bPV.Width = 90;
            // 
            // vImportation
            // 
            this.vImportation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vImportation.IconSize = 32;
            this.vImportation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vImportation.ImageFromIconPack = "import";
            this.vImportation.Location = new System.Drawing.Point(457, 560);
            this.vImportation.MultiLineLabel = true;
            this.vImportation.Name = "vImportation";
            this.vImportation.Size = new System.Drawing.Size(94, 23);
            this.vImportation.TabIndex = 1;
            this.vImportation.Text = "&Importation";
            this.vToolTip.SetToolTip(this.vImportation, "");
            this.vImportation.UseVisualStyleBackColor = true;
            this.vImportation.Click += new System.EventHandler(this.vImportation_Click);
            // 
            // ImportManuel
            // 
            this.AcceptButton = this.vImportation;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(644, 595);
            this.Controls.Add(this.vImportation);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vClose);
            this.Name = "ImportManuel";
            this.Text = "Importation manuel des modèles";
            this.vToolTip.SetToolTip(this, "");
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vPanelModele.ResumeLayout(false);
            this.vPanelN4.ResumeLayout(false);
            this.vPanelN3.ResumeLayout(false);
            this.vPanelN2.ResumeLayout(false);
            this.vPanelN1.ResumeLayout(false);
            this.vPanelLibCrit.ResumeLayout(false);
            this.vPanelLibCrit.PerformLayout();
            this.vPanelSaison.ResumeLayout(false);
            this.vPanelCol.ResumeLayout(false);
            this.vPanelCat4.ResumeLayout(false);
            this.vPanelCat3.ResumeLayout(false);
            this.vPanelCat2.ResumeLayout(false);
            this.vPanelCat1.ResumeLayout(false);
            this.vPanelCat1.PerformLayout();
            this.vPanelMarque.ResumeLayout(false);
            this.vPanelRFS.ResumeLayout(false);
            this.vPanelLibMod.ResumeLayout(false);
            this.vPanelLibMod.PerformLayout();
            this.ResumeLayout(false);

        }

        private MelnoBex.Templates.VButtonTemplate vClose;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private Listes.ListeAvecBouton listeImport;
        private MelnoBex.VSplitContainer vSplitContainer2;
        private MelnoBex.VPanel vPanelModele;
        private MelnoBex.VPanel vPanelLibMod;
        private MelnoBex.VPanel vPanelRFS;
        private MelnoBex.VPanel vPanelCat1;
        private MelnoBex.VPanel vPanelCat2;
        private MelnoBex.VPanel vPanelCat3;
        private MelnoBex.VPanel vPanelCat4;
        private MelnoBex.VPanel vPanelLibCrit;
        private MelnoBex.VPanel vPanelSaison;
        private MelnoBex.VPanel vPanelCol;
        private MelnoBex.VPanel vPanelN1;
        private MelnoBex.VPanel vPanelN2;
        private MelnoBex.VPanel vPanelN3;
        private MelnoBex.VPanel vPanelN4;
        private MelnoBex.VLabel vLabel2;
        private LienSGBDM.UIs.SchemaTextBox vLibelleModele;
        private MelnoBex.VLabel vLabel1;
        private LienSGBDM.UIs.SchemaTextBox vLibelleCritere;
        private RenraLix.AvRechFile avSousFamille;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabCat1;
        private RenraLix.AvRechFile avCat1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBox3;
        private MelnoBex.VLabel vLabCat2;
        private RenraLix.AvRechFile avCat2;
        private MelnoBex.VLabel vLabCat3;
        private RenraLix.AvRechFile avCat3;
        private MelnoBex.VLabel vLabCat4;
        private RenraLix.AvRechFile avCat4;
        private MelnoBex.VLabel vLabel8;
        private RenraLix.AvRechFile avSaison;
        private MelnoBex.VLabel vLabel9;
        private RenraLix.AvRechFile avCollection;
        private MelnoBex.VLabel vLabN1;
        private RenraLix.AvRechFile avNiveau1;
        private MelnoBex.VLabel vLabN2;
        private RenraLix.AvRechFile avNiveau2;
        private MelnoBex.VLabel vLabN3;
        private RenraLix.AvRechFile avNiveau3;
        private MelnoBex.VLabel vLabN4;
        private RenraLix.AvRechFile avNiveau4;
        private LienSGBDM.UIs.FileSchema fileModele;
        private LienSGBDM.UIs.FileSchema fileCritmod;
        private Listes.BColumnHeader bTreeModele;
        private MelnoBex.VButton vImportation;
        private Listes.ListeAvecBouton listePrix;
        private Listes.BColumnHeader bTaille;
        private Listes.BColumnHeader bPa;
        private Listes.BColumnHeader bMulti;
        private Listes.BColumnHeader bPV;
        private MelnoBex.VPanel vPanelMarque;
        private RenraLix.AvRechFile avMarque;
        private MelnoBex.VLabel vLabel5;
    }
}
