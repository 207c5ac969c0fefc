namespace FicheStock
{
    internal partial class TabFormChangePrixSolde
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
            this.vRetractGroupFiltres = new MelnoBex.VRetractGroup2();
            this.vFlowPanelResizeFilters = new MelnoBex.VFlowPanelResize();
            this.vPanelFlowCriteres = new MelnoBex.VPanelFlow();
            this.avCritereManuelFiltre = new RenraLix.AvCritereManuel();
            this.vPanelFlowMagasins = new MelnoBex.VPanelFlow();
            this.avMagasinFiltre = new RenraLix.AvMagasin();
            this.vNumericUpDownPourcentage = new MelnoBex.VNumericUpDown();
            this.vLabelPourcentage = new MelnoBex.VLabel();
            this.vLabelPlanSolde = new MelnoBex.VLabel();
            this.avRechFilePlanSolde = new RenraLix.AvRechFile();
            this.listeDesPrix = new Listes.ListeAvecBouton();
            this.bColMagasin = new Listes.BColumnHeader();
            this.bColNiveau1 = new Listes.BColumnHeader();
            this.bColNiveau2 = new Listes.BColumnHeader();
            this.bColNiveau3 = new Listes.BColumnHeader();
            this.bColNiveau4 = new Listes.BColumnHeader();
            this.bColTaille = new Listes.BColumnHeader();
            this.bColPR = new Listes.BColumnHeader();
            this.bColPV = new Listes.BColumnHeader();
            this.bColPourcent = new Listes.BColumnHeader();
            this.bColPvSolde = new Listes.BColumnHeader();
            this.vPanelListe = new MelnoBex.VPanel();
            this.vPanelSelectPlanSolde = new MelnoBex.VPanel();
            this.vRetractGroupFiltres.vPanelContainer.SuspendLayout();
            this.vRetractGroupFiltres.SuspendLayout();
            this.vFlowPanelResizeFilters.SuspendLayout();
            this.vPanelFlowCriteres.SuspendLayout();
            this.vPanelFlowMagasins.SuspendLayout();
            this.vPanelListe.SuspendLayout();
            this.vPanelSelectPlanSolde.SuspendLayout();
            this.SuspendLayout();
            // 
            // vRetractGroupFiltres
            // 
            this.vRetractGroupFiltres.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroupFiltres.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroupFiltres.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroupFiltres.Enabled = false;
            this.vRetractGroupFiltres.Location = new System.Drawing.Point(0, 34);
            this.vRetractGroupFiltres.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroupFiltres.Name = "vRetractGroupFiltres";
            this.vRetractGroupFiltres.Size = new System.Drawing.Size(720, 89);
            this.vRetractGroupFiltres.TabIndex = 16;
            this.vRetractGroupFiltres.Title = "Filtres";
            // 
            // vRetractGroupFiltres.vPanelContainer
            // 
            this.vRetractGroupFiltres.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroupFiltres.vPanelContainer.Controls.Add(this.vFlowPanelResizeFilters);
            this.vRetractGroupFiltres.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroupFiltres.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroupFiltres.vPanelContainer.Size = new System.Drawing.Size(702, 68);
            this.vRetractGroupFiltres.vPanelContainer.TabIndex = 2;
            // 
            // vFlowPanelResizeFilters
            // 
            this.vFlowPanelResizeFilters.BackColor = System.Drawing.SystemColors.Control;
            this.vFlowPanelResizeFilters.Controls.Add(this.vPanelFlowCriteres);
            this.vFlowPanelResizeFilters.Controls.Add(this.vPanelFlowMagasins);
            this.vFlowPanelResizeFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFlowPanelResizeFilters.Location = new System.Drawing.Point(0, 0);
            this.vFlowPanelResizeFilters.Name = "vFlowPanelResizeFilters";
            this.vFlowPanelResizeFilters.Size = new System.Drawing.Size(702, 68);
            this.vFlowPanelResizeFilters.TabIndex = 5;
            this.vFlowPanelResizeFilters.EvPanelsFlottantHaveMoved += new System.EventHandler(this.vFlowPanelResizeFilters_EvPanelsFlottantHaveMoved);
            // 
            // vPanelFlowCriteres
            // 
            this.vPanelFlowCriteres.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlowCriteres.Controls.Add(this.avCritereManuelFiltre);
            this.vPanelFlowCriteres.ListPos = 2;
            this.vPanelFlowCriteres.Location = new System.Drawing.Point(3, 34);
            this.vPanelFlowCriteres.MinWidth = 345;
            this.vPanelFlowCriteres.Name = "vPanelFlowCriteres";
            this.vPanelFlowCriteres.Size = new System.Drawing.Size(345, 25);
            this.vPanelFlowCriteres.TabIndex = 1;
            // 
            // avCritereManuelFiltre
            // 
            this.avCritereManuelFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avCritereManuelFiltre.BackColor = System.Drawing.SystemColors.Control;
            this.avCritereManuelFiltre.Checked = true;
            this.avCritereManuelFiltre.HideCheckBox = false;
            this.avCritereManuelFiltre.Intitule = "Tous les critères";
            this.avCritereManuelFiltre.Location = new System.Drawing.Point(3, 0);
            this.avCritereManuelFiltre.LongueurIntitule = 124;
            this.avCritereManuelFiltre.MinimumSize = new System.Drawing.Size(178, 0);
            this.avCritereManuelFiltre.Name = "avCritereManuelFiltre";
            this.avCritereManuelFiltre.Size = new System.Drawing.Size(339, 25);
            this.avCritereManuelFiltre.TabIndex = 1;
            this.avCritereManuelFiltre.DataChanged += new System.EventHandler(this.avCritereManuelFiltre_DataChanged);
            // 
            // vPanelFlowMagasins
            // 
            this.vPanelFlowMagasins.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlowMagasins.Controls.Add(this.avMagasinFiltre);
            this.vPanelFlowMagasins.ListPos = 1;
            this.vPanelFlowMagasins.Location = new System.Drawing.Point(3, 3);
            this.vPanelFlowMagasins.MinWidth = 345;
            this.vPanelFlowMagasins.Name = "vPanelFlowMagasins";
            this.vPanelFlowMagasins.Size = new System.Drawing.Size(345, 25);
            this.vPanelFlowMagasins.TabIndex = 0;
            // 
            // avMagasinFiltre
            // 
            this.avMagasinFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avMagasinFiltre.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinFiltre.Checked = true;
            this.avMagasinFiltre.Location = new System.Drawing.Point(3, 0);
            this.avMagasinFiltre.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasinFiltre.Name = "avMagasinFiltre";
            this.avMagasinFiltre.Size = new System.Drawing.Size(339, 25);
            this.avMagasinFiltre.TabIndex = 2;
            this.avMagasinFiltre.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.avMagasinFiltre.DataChanged += new System.EventHandler(this.avMagasinFiltre_DataChanged);
            // 
            // vNumericUpDownPourcentage
            // 
            this.vNumericUpDownPourcentage.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownPourcentage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownPourcentage.Location = new System.Drawing.Point(80, 7);
            this.vNumericUpDownPourcentage.Name = "vNumericUpDownPourcentage";
            this.vNumericUpDownPourcentage.Size = new System.Drawing.Size(73, 21);
            this.vNumericUpDownPourcentage.TabIndex = 2;
            // 
            // vLabelPourcentage
            // 
            this.vLabelPourcentage.AutoSize = true;
            this.vLabelPourcentage.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPourcentage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPourcentage.Location = new System.Drawing.Point(6, 11);
            this.vLabelPourcentage.Name = "vLabelPourcentage";
            this.vLabelPourcentage.Size = new System.Drawing.Size(68, 13);
            this.vLabelPourcentage.TabIndex = 1;
            this.vLabelPourcentage.Text = "Pourcentage";
            // 
            // vLabelPlanSolde
            // 
            this.vLabelPlanSolde.AutoSize = true;
            this.vLabelPlanSolde.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPlanSolde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPlanSolde.Location = new System.Drawing.Point(3, 6);
            this.vLabelPlanSolde.Name = "vLabelPlanSolde";
            this.vLabelPlanSolde.Size = new System.Drawing.Size(71, 13);
            this.vLabelPlanSolde.TabIndex = 1;
            this.vLabelPlanSolde.Text = "Plan de solde";
            // 
            // avRechFilePlanSolde
            // 
            this.avRechFilePlanSolde.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFilePlanSolde.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFilePlanSolde.IgnoreRef = "";
            this.avRechFilePlanSolde.Location = new System.Drawing.Point(80, 3);
            this.avRechFilePlanSolde.Name = "avRechFilePlanSolde";
            this.avRechFilePlanSolde.PreActiveRechereche = false;
            this.avRechFilePlanSolde.Size = new System.Drawing.Size(216, 21);
            this.avRechFilePlanSolde.SqlAddTable = "entsol";
            this.avRechFilePlanSolde.SqlChampDeReference = "no_entsol";
            this.avRechFilePlanSolde.TabIndex = 0;
            this.avRechFilePlanSolde.TableToUse = RenraLix.AvRechFile.table.Entsol;
            this.avRechFilePlanSolde.Titre = "";
            this.avRechFilePlanSolde.DataValidated += new System.EventHandler(this.avRechFilePlanSolde_DataValidated);
            // 
            // listeDesPrix
            // 
            this.listeDesPrix.ActiveLecture = false;
            this.listeDesPrix.AllowDrop = true;
            this.listeDesPrix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listeDesPrix.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeDesPrix.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeDesPrix.BCreer = null;
            this.listeDesPrix.BModifier = null;
            this.listeDesPrix.BSelect = null;
            this.listeDesPrix.BSupprimer = null;
            this.listeDesPrix.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeDesPrix.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeDesPrix.ColorGrille = System.Drawing.Color.LightGray;
            this.listeDesPrix.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeDesPrix.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeDesPrix.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeDesPrix.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeDesPrix.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColMagasin,
            this.bColNiveau1,
            this.bColNiveau2,
            this.bColNiveau3,
            this.bColNiveau4,
            this.bColTaille,
            this.bColPR,
            this.bColPV,
            this.bColPourcent,
            this.bColPvSolde});
            this.listeDesPrix.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeDesPrix.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeDesPrix.Location = new System.Drawing.Point(6, 34);
            this.listeDesPrix.Name = "listeDesPrix";
            this.listeDesPrix.SaisieBox = true;
            this.listeDesPrix.SelectNiveauTree = 0;
            this.listeDesPrix.Size = new System.Drawing.Size(711, 260);
            this.listeDesPrix.TabIndex = 9;
            this.listeDesPrix.TailleHeader = 20;
            this.listeDesPrix.Tailleligne = 18;
            this.listeDesPrix.TailleSupHeader = 20;
            this.listeDesPrix.Text = "listeAvecBouton1";
            this.listeDesPrix.TreeColumn = null;
            this.listeDesPrix.TypeFormSaisie = "";
            this.listeDesPrix.ValideChampSaisie += new Listes.BListView.PEdit(this.listeDesPrix_ValideChampSaisie);
            this.listeDesPrix.ChangeColonneDePlace += new Listes.BListView.PChangeColonneDePlace(this.listeDesPrix_ChangeColonneDePlace);
            // 
            // bColMagasin
            // 
            this.bColMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bColMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagasin.IconPackImg = null;
            this.bColMagasin.InfoToolTip = "Prix d'achat hors taxe";
            this.bColMagasin.ListView = this.listeDesPrix;
            this.bColMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagasin.Text = "Magasin";
            this.bColMagasin.VideSiDouble = true;
            this.bColMagasin.Width = 75;
            // 
            // bColNiveau1
            // 
            this.bColNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau1.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau1.IconPackImg = null;
            this.bColNiveau1.ListView = this.listeDesPrix;
            this.bColNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau1.Text = "Niveau 1";
            this.bColNiveau1.VideSiDouble = true;
            this.bColNiveau1.Width = 75;
            // 
            // bColNiveau2
            // 
            this.bColNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau2.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau2.IconPackImg = null;
            this.bColNiveau2.ListView = this.listeDesPrix;
            this.bColNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau2.Text = "Niveau 2";
            this.bColNiveau2.VideSiDouble = true;
            this.bColNiveau2.Width = 75;
            // 
            // bColNiveau3
            // 
            this.bColNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau3.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau3.IconPackImg = null;
            this.bColNiveau3.ListView = this.listeDesPrix;
            this.bColNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau3.Text = "Niveau 3";
            this.bColNiveau3.VideSiDouble = true;
            this.bColNiveau3.Width = 75;
            // 
            // bColNiveau4
            // 
            this.bColNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau4.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau4.IconPackImg = null;
            this.bColNiveau4.ListView = this.listeDesPrix;
            this.bColNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiveau4.Text = "Niveau 4";
            this.bColNiveau4.VideSiDouble = true;
            this.bColNiveau4.Width = 75;
            // 
            // bColTaille
            // 
            this.bColTaille.AutoTrie = false;
            this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTaille.FormatChamp = Listes.ColumnCasing.Upper;
            this.bColTaille.IconPackImg = null;
            this.bColTaille.ListView = this.listeDesPrix;
            this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.Text = "Taille";
            this.bColTaille.Width = 60;
            // 
            // bColPR
            // 
            this.bColPR.AutoTrie = false;
            this.bColPR.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPR.ColForeColor = System.Drawing.Color.Black;
            this.bColPR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPR.IconPackImg = null;
            this.bColPR.InfoToolTip = "Prix d'achat avec coefficient";
            this.bColPR.ListView = this.listeDesPrix;
            this.bColPR.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPR.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPR.Text = "P.A.H.T.";
            this.bColPR.TypeSaisie = 1;
            this.bColPR.Width = 60;
            // 
            // bColPV
            // 
            this.bColPV.AutoTrie = false;
            this.bColPV.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPV.ColForeColor = System.Drawing.Color.Black;
            this.bColPV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPV.IconPackImg = null;
            this.bColPV.InfoToolTip = "Prix de vente";
            this.bColPV.ListView = this.listeDesPrix;
            this.bColPV.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPV.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPV.Text = "P.V.";
            this.bColPV.TypeSaisie = 1;
            this.bColPV.Width = 60;
            // 
            // bColPourcent
            // 
            this.bColPourcent.AutoTrie = false;
            this.bColPourcent.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPourcent.ColForeColor = System.Drawing.Color.Black;
            this.bColPourcent.ColonneEdit = true;
            this.bColPourcent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPourcent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPourcent.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bColPourcent.IconPackImg = null;
            this.bColPourcent.InfoToolTip = "Pourcentage à appliquer";
            this.bColPourcent.ListView = this.listeDesPrix;
            this.bColPourcent.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPourcent.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPourcent.Text = "%";
            this.bColPourcent.TypeSaisie = 2;
            this.bColPourcent.Width = 40;
            // 
            // bColPvSolde
            // 
            this.bColPvSolde.AutoTrie = false;
            this.bColPvSolde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPvSolde.ColForeColor = System.Drawing.Color.Black;
            this.bColPvSolde.ColonneEdit = true;
            this.bColPvSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPvSolde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPvSolde.IconPackImg = null;
            this.bColPvSolde.InfoToolTip = "Prix de vente soldée";
            this.bColPvSolde.ListView = this.listeDesPrix;
            this.bColPvSolde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPvSolde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPvSolde.Text = "P.V. Soldé";
            this.bColPvSolde.TypeSaisie = 1;
            this.bColPvSolde.Width = 60;
            // 
            // vPanelListe
            // 
            this.vPanelListe.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelListe.Controls.Add(this.vNumericUpDownPourcentage);
            this.vPanelListe.Controls.Add(this.vLabelPourcentage);
            this.vPanelListe.Controls.Add(this.listeDesPrix);
            this.vPanelListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelListe.Enabled = false;
            this.vPanelListe.Location = new System.Drawing.Point(0, 123);
            this.vPanelListe.Name = "vPanelListe";
            this.vPanelListe.Size = new System.Drawing.Size(720, 297);
            this.vPanelListe.TabIndex = 17;
            // 
            // vPanelSelectPlanSolde
            // 
            this.vPanelSelectPlanSolde.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSelectPlanSolde.Controls.Add(this.avRechFilePlanSolde);
            this.vPanelSelectPlanSolde.Controls.Add(this.vLabelPlanSolde);
            this.vPanelSelectPlanSolde.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelSelectPlanSolde.Location = new System.Drawing.Point(0, 0);
            this.vPanelSelectPlanSolde.Name = "vPanelSelectPlanSolde";
            this.vPanelSelectPlanSolde.Size = new System.Drawing.Size(720, 34);
            this.vPanelSelectPlanSolde.TabIndex = 18;
            // 
            // TabFormChangePrixSolde
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vPanelListe);
            this.Controls.Add(this.vRetractGroupFiltres);
            this.Controls.Add(this.vPanelSelectPlanSolde);
            this.Name = "TabFormChangePrixSolde";
            this.Size = new System.Drawing.Size(720, 420);
            this.vRetractGroupFiltres.vPanelContainer.ResumeLayout(false);
            this.vRetractGroupFiltres.ResumeLayout(false);
            this.vRetractGroupFiltres.PerformLayout();
            this.vFlowPanelResizeFilters.ResumeLayout(false);
            this.vPanelFlowCriteres.ResumeLayout(false);
            this.vPanelFlowMagasins.ResumeLayout(false);
            this.vPanelListe.ResumeLayout(false);
            this.vPanelListe.PerformLayout();
            this.vPanelSelectPlanSolde.ResumeLayout(false);
            this.vPanelSelectPlanSolde.PerformLayout();
            this.ResumeLayout(false);
        }

        private MelnoBex.VRetractGroup2 vRetractGroupFiltres;
        private RenraLix.AvMagasin avMagasinFiltre;
        private RenraLix.AvCritereManuel avCritereManuelFiltre;
        private Listes.ListeAvecBouton listeDesPrix;
        private Listes.BColumnHeader bColMagasin;
        private Listes.BColumnHeader bColNiveau1;
        private Listes.BColumnHeader bColNiveau2;
        private Listes.BColumnHeader bColNiveau3;
        private Listes.BColumnHeader bColNiveau4;
        private MelnoBex.VPanel vPanelListe;
        private MelnoBex.VFlowPanelResize vFlowPanelResizeFilters;
        private MelnoBex.VPanelFlow vPanelFlowCriteres;
        private MelnoBex.VPanelFlow vPanelFlowMagasins;
        private Listes.BColumnHeader bColPR;
        private Listes.BColumnHeader bColPourcent;
        private Listes.BColumnHeader bColPV;
        private Listes.BColumnHeader bColPvSolde;
        private Listes.BColumnHeader bColTaille;
        private MelnoBex.VLabel vLabelPlanSolde;
        private RenraLix.AvRechFile avRechFilePlanSolde;
        private MelnoBex.VNumericUpDown vNumericUpDownPourcentage;
        private MelnoBex.VLabel vLabelPourcentage;
        private MelnoBex.VPanel vPanelSelectPlanSolde;
    }
}
