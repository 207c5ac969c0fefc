namespace FicheStock {
    using RenraLix;
    using Browse;
    using GestionBase;
    using InfosReaders;
    using RepCommon;
    using RepGestionBase;
    using RepGestionSQL;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using LoadResources;
    using Listes;
    using logger;
    using MelnoBex;
    using MelnoBex.Templates;
    using LienSGBDM;
    using RepMetier;
    using quaveZa;
    using JaldaNex;
    using ObnoTor;
    using DesignProgress;
    using Parametre;
    using TemplateObjet;
    
    public partial class TabFormChangePrix {
        
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.vRetractGroupFiltres = new MelnoBex.VRetractGroup2();
            this.vFlowPanelResizeFilters = new MelnoBex.VFlowPanelResize();
            this.vPanelFlowTarifications = new MelnoBex.VPanelFlow();
            this.avTarifications = new RenraLix.AvTarification();
            this.vPanelFlowCriteres = new MelnoBex.VPanelFlow();
            this.avCritereManuelFiltre = new RenraLix.AvCritereManuel();
            this.vPanelFlowMagasins = new MelnoBex.VPanelFlow();
            this.avMagasinFiltre = new RenraLix.AvMagasin();
            this.vButtonAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vLabelMultiplicateur = new MelnoBex.VLabel();
            this.vNumericUpDownMultiplicateur = new MelnoBex.VNumericUpDown();
            this.listeDesPrix = new Listes.ListeAvecBouton();
            this.bColMagasin = new Listes.BColumnHeader();
            this.bColNiveau1 = new Listes.BColumnHeader();
            this.bColNiveau2 = new Listes.BColumnHeader();
            this.bColNiveau3 = new Listes.BColumnHeader();
            this.bColNiveau4 = new Listes.BColumnHeader();
            this.bColTarification = new Listes.BColumnHeader();
            this.bColTaille = new Listes.BColumnHeader();
            this.bColPCF = new Listes.BColumnHeader();
            this.bColPA = new Listes.BColumnHeader();
            this.bColPAMP = new Listes.BColumnHeader();
            this.bColMultiplicateur = new Listes.BColumnHeader();
            this.bColPV = new Listes.BColumnHeader();
            this.vPanelListe = new MelnoBex.VPanel();
            this.vCheckBoxModifPR = new MelnoBex.VCheckBox();
            this.vCheckBoxModifPAMP = new MelnoBex.VCheckBox();
            this.vRetractGroupFiltres.vPanelContainer.SuspendLayout();
            this.vRetractGroupFiltres.SuspendLayout();
            this.vFlowPanelResizeFilters.SuspendLayout();
            this.vPanelFlowTarifications.SuspendLayout();
            this.vPanelFlowCriteres.SuspendLayout();
            this.vPanelFlowMagasins.SuspendLayout();
            this.vPanelListe.SuspendLayout();
            this.SuspendLayout();
            // 
            // vRetractGroupFiltres
            // 
            this.vRetractGroupFiltres.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroupFiltres.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroupFiltres.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroupFiltres.Enabled = false;
            this.vRetractGroupFiltres.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroupFiltres.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroupFiltres.Name = "vRetractGroupFiltres";
            this.vRetractGroupFiltres.Size = new System.Drawing.Size(720, 116);
            this.vRetractGroupFiltres.TabIndex = 16;
            this.vRetractGroupFiltres.Title = "Filtres";
            // 
            // vRetractGroupFiltres.vPanelContainer
            // 
            this.vRetractGroupFiltres.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroupFiltres.vPanelContainer.Controls.Add(this.vFlowPanelResizeFilters);
            this.vRetractGroupFiltres.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroupFiltres.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroupFiltres.vPanelContainer.Size = new System.Drawing.Size(702, 95);
            this.vRetractGroupFiltres.vPanelContainer.TabIndex = 2;
            // 
            // vFlowPanelResizeFilters
            // 
            this.vFlowPanelResizeFilters.BackColor = System.Drawing.SystemColors.Control;
            this.vFlowPanelResizeFilters.Controls.Add(this.vPanelFlowTarifications);
            this.vFlowPanelResizeFilters.Controls.Add(this.vPanelFlowCriteres);
            this.vFlowPanelResizeFilters.Controls.Add(this.vPanelFlowMagasins);
            this.vFlowPanelResizeFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFlowPanelResizeFilters.Location = new System.Drawing.Point(0, 0);
            this.vFlowPanelResizeFilters.Name = "vFlowPanelResizeFilters";
            this.vFlowPanelResizeFilters.Size = new System.Drawing.Size(702, 95);
            this.vFlowPanelResizeFilters.TabIndex = 5;
            this.vFlowPanelResizeFilters.EvPanelsFlottantHaveMoved += new System.EventHandler(this.vFlowPanelResizeFilters_EvPanelsFlottantHaveMoved);
            // 
            // vPanelFlowTarifications
            // 
            this.vPanelFlowTarifications.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlowTarifications.Controls.Add(this.avTarifications);
            this.vPanelFlowTarifications.ListPos = 2;
            this.vPanelFlowTarifications.Location = new System.Drawing.Point(3, 65);
            this.vPanelFlowTarifications.MinWidth = 345;
            this.vPanelFlowTarifications.Name = "vPanelFlowTarifications";
            this.vPanelFlowTarifications.Size = new System.Drawing.Size(345, 25);
            this.vPanelFlowTarifications.TabIndex = 2;
            // 
            // avTarifications
            // 
            this.avTarifications.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avTarifications.BackColor = System.Drawing.SystemColors.Control;
            this.avTarifications.Checked = true;
            this.avTarifications.HideCheckBox = false;
            this.avTarifications.Intitule = "Toutes les tarifications";
            this.avTarifications.Location = new System.Drawing.Point(3, 2);
            this.avTarifications.LongueurIntitule = 131;
            this.avTarifications.MinimumSize = new System.Drawing.Size(188, 0);
            this.avTarifications.Name = "avTarifications";
            this.avTarifications.Size = new System.Drawing.Size(339, 24);
            this.avTarifications.TabIndex = 18;
            this.avTarifications.DataChanged += new System.EventHandler(this.avTarifications_DataChanged);
            // 
            // vPanelFlowCriteres
            // 
            this.vPanelFlowCriteres.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlowCriteres.Controls.Add(this.avCritereManuelFiltre);
            this.vPanelFlowCriteres.ListPos = 1;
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
            this.avCritereManuelFiltre.Location = new System.Drawing.Point(3, 2);
            this.avCritereManuelFiltre.LongueurIntitule = 131;
            this.avCritereManuelFiltre.MinimumSize = new System.Drawing.Size(185, 0);
            this.avCritereManuelFiltre.Name = "avCritereManuelFiltre";
            this.avCritereManuelFiltre.Size = new System.Drawing.Size(339, 25);
            this.avCritereManuelFiltre.TabIndex = 1;
            this.avCritereManuelFiltre.DataChanged += new System.EventHandler(this.avCritereManuelFiltre_DataChanged);
            // 
            // vPanelFlowMagasins
            // 
            this.vPanelFlowMagasins.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlowMagasins.Controls.Add(this.avMagasinFiltre);
            this.vPanelFlowMagasins.ListPos = 0;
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
            this.avMagasinFiltre.Location = new System.Drawing.Point(3, 2);
            this.avMagasinFiltre.LongueurIntitule = 131;
            this.avMagasinFiltre.MinimumSize = new System.Drawing.Size(185, 0);
            this.avMagasinFiltre.Name = "avMagasinFiltre";
            this.avMagasinFiltre.Size = new System.Drawing.Size(339, 25);
            this.avMagasinFiltre.TabIndex = 2;
            this.avMagasinFiltre.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.avMagasinFiltre.DataChanged += new System.EventHandler(this.avMagasinFiltre_DataChanged);
            // 
            // vButtonAnnuler
            // 
            this.vButtonAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonAnnuler.IconSize = 32;
            this.vButtonAnnuler.Image = null;
            this.vButtonAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnuler.ImageFromIconPack = "Annuler";
            this.vButtonAnnuler.Location = new System.Drawing.Point(631, 278);
            this.vButtonAnnuler.MultiLineLabel = true;
            this.vButtonAnnuler.Name = "vButtonAnnuler";
            this.vButtonAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vButtonAnnuler.TabIndex = 14;
            this.vButtonAnnuler.Text = "&Annuler";
            this.vButtonAnnuler.UseVisualStyleBackColor = true;
            this.vButtonAnnuler.Visible = false;
            this.vButtonAnnuler.Click += new System.EventHandler(this.vButtonAnnuler_Click);
            // 
            // vLabelMultiplicateur
            // 
            this.vLabelMultiplicateur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelMultiplicateur.AutoSize = true;
            this.vLabelMultiplicateur.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMultiplicateur.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMultiplicateur.Location = new System.Drawing.Point(580, 7);
            this.vLabelMultiplicateur.Name = "vLabelMultiplicateur";
            this.vLabelMultiplicateur.Size = new System.Drawing.Size(69, 13);
            this.vLabelMultiplicateur.TabIndex = 13;
            this.vLabelMultiplicateur.Text = "Multiplicateur";
            // 
            // vNumericUpDownMultiplicateur
            // 
            this.vNumericUpDownMultiplicateur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownMultiplicateur.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownMultiplicateur.DecimalPlaces = 2;
            this.vNumericUpDownMultiplicateur.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownMultiplicateur.Location = new System.Drawing.Point(655, 2);
            this.vNumericUpDownMultiplicateur.Name = "vNumericUpDownMultiplicateur";
            this.vNumericUpDownMultiplicateur.Size = new System.Drawing.Size(62, 21);
            this.vNumericUpDownMultiplicateur.TabIndex = 12;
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
            this.bColTarification,
            this.bColTaille,
            this.bColPCF,
            this.bColPA,
            this.bColPAMP,
            this.bColMultiplicateur,
            this.bColPV});
            this.listeDesPrix.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeDesPrix.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeDesPrix.Location = new System.Drawing.Point(6, 29);
            this.listeDesPrix.Name = "listeDesPrix";
            this.listeDesPrix.SaisieBox = true;
            this.listeDesPrix.SelectNiveauTree = 0;
            this.listeDesPrix.Size = new System.Drawing.Size(711, 272);
            this.listeDesPrix.TabIndex = 9;
            this.listeDesPrix.TailleHeader = 20;
            this.listeDesPrix.Tailleligne = 18;
            this.listeDesPrix.TailleSupHeader = 20;
            this.listeDesPrix.Text = "listeAvecBouton1";
            this.listeDesPrix.TreeColumn = null;
            this.listeDesPrix.TypeFormSaisie = "";
            this.listeDesPrix.SelectEdit += new Listes.BListView.PEdit(this.listeDesPrix_SelectEdit);
            this.listeDesPrix.ValideEdit += new Listes.BListView.PEdit(this.listeDesPrix_ValideEdit);
            this.listeDesPrix.ChangeColonneDePlace += new Listes.BListView.PChangeColonneDePlace(this.listeDesPrix_ChangeColonneDePlace);
            // 
            // bColMagasin
            // 
            this.bColMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bColMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagasin.IconPackImg = null;
            this.bColMagasin.InfoToolTip = "Prix d\'achat hors taxe";
            this.bColMagasin.ListView = this.listeDesPrix;
            this.bColMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColMagasin.Text = "Magasin";
            this.bColMagasin.VideSiDouble = true;
            this.bColMagasin.Width = 75;
            // 
            // bColNiveau1
            // 
            this.bColNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau1.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau1.IconPackImg = null;
            this.bColNiveau1.ListView = this.listeDesPrix;
            this.bColNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau1.Text = "Niveau 1";
            this.bColNiveau1.VideSiDouble = true;
            this.bColNiveau1.Width = 75;
            // 
            // bColNiveau2
            // 
            this.bColNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau2.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau2.IconPackImg = null;
            this.bColNiveau2.ListView = this.listeDesPrix;
            this.bColNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau2.Text = "Niveau 2";
            this.bColNiveau2.VideSiDouble = true;
            this.bColNiveau2.Width = 75;
            // 
            // bColNiveau3
            // 
            this.bColNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau3.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau3.IconPackImg = null;
            this.bColNiveau3.ListView = this.listeDesPrix;
            this.bColNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau3.Text = "Niveau 3";
            this.bColNiveau3.VideSiDouble = true;
            this.bColNiveau3.Width = 75;
            // 
            // bColNiveau4
            // 
            this.bColNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau4.ColForeColor = System.Drawing.Color.Black;
            this.bColNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiveau4.IconPackImg = null;
            this.bColNiveau4.ListView = this.listeDesPrix;
            this.bColNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColNiveau4.Text = "Niveau 4";
            this.bColNiveau4.VideSiDouble = true;
            this.bColNiveau4.Width = 75;
            // 
            // bColTarification
            // 
            this.bColTarification.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColTarification.ColForeColor = System.Drawing.Color.Black;
            this.bColTarification.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColTarification.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTarification.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColTarification.IconPackImg = null;
            this.bColTarification.ListView = this.listeDesPrix;
            this.bColTarification.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTarification.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColTarification.Text = "Tarification";
            this.bColTarification.TypeSaisie = 3;
            this.bColTarification.Width = 75;
            // 
            // bColTaille
            // 
            this.bColTaille.AutoTrie = false;
            this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTaille.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColTaille.IconPackImg = null;
            this.bColTaille.ListView = this.listeDesPrix;
            this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColTaille.Text = "Taille";
            this.bColTaille.Width = 60;
            // 
            // bColPCF
            // 
            this.bColPCF.AutoTrie = false;
            this.bColPCF.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPCF.ColForeColor = System.Drawing.Color.Black;
            this.bColPCF.ColonneEdit = true;
            this.bColPCF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPCF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPCF.IconPackImg = null;
            this.bColPCF.InfoToolTip = "Prix catalogue fournisseur";
            this.bColPCF.ListView = this.listeDesPrix;
            this.bColPCF.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPCF.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPCF.Text = "P.C.F.H.T.";
            this.bColPCF.TypeSaisie = 1;
            this.bColPCF.Width = 60;
            // 
            // bColPA
            // 
            this.bColPA.AutoTrie = false;
            this.bColPA.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPA.ColForeColor = System.Drawing.Color.Black;
            this.bColPA.ColonneEdit = true;
            this.bColPA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPA.IconPackImg = null;
            this.bColPA.InfoToolTip = "Prix d\'achat avec coefficient";
            this.bColPA.ListView = this.listeDesPrix;
            this.bColPA.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPA.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPA.Text = "P.A.H.T.";
            this.bColPA.TypeSaisie = 1;
            this.bColPA.Width = 60;
            // 
            // bColPAMP
            // 
            this.bColPAMP.AutoTrie = false;
            this.bColPAMP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPAMP.ColForeColor = System.Drawing.Color.Black;
            this.bColPAMP.ColonneEdit = true;
            this.bColPAMP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPAMP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPAMP.IconPackImg = null;
            this.bColPAMP.InfoToolTip = "Prix d\'achat moyen pondéré";
            this.bColPAMP.ListView = this.listeDesPrix;
            this.bColPAMP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPAMP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPAMP.Text = "PAMP";
            this.bColPAMP.TypeSaisie = 1;
            this.bColPAMP.Width = 60;
            // 
            // bColMultiplicateur
            // 
            this.bColMultiplicateur.AutoTrie = false;
            this.bColMultiplicateur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColMultiplicateur.ColForeColor = System.Drawing.Color.Black;
            this.bColMultiplicateur.ColonneEdit = true;
            this.bColMultiplicateur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColMultiplicateur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMultiplicateur.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColMultiplicateur.IconPackImg = null;
            this.bColMultiplicateur.InfoToolTip = "Coefficient multiplicateur";
            this.bColMultiplicateur.ListView = this.listeDesPrix;
            this.bColMultiplicateur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMultiplicateur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColMultiplicateur.Text = "Multiplicateur";
            this.bColMultiplicateur.TypeSaisie = 2;
            this.bColMultiplicateur.Width = 60;
            // 
            // bColPV
            // 
            this.bColPV.AutoTrie = false;
            this.bColPV.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPV.ColForeColor = System.Drawing.Color.Black;
            this.bColPV.ColonneEdit = true;
            this.bColPV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPV.IconPackImg = null;
            this.bColPV.InfoToolTip = "Prix de vente";
            this.bColPV.ListView = this.listeDesPrix;
            this.bColPV.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPV.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColPV.Text = "PV";
            this.bColPV.TypeSaisie = 1;
            this.bColPV.Width = 60;
            // 
            // vPanelListe
            // 
            this.vPanelListe.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelListe.Controls.Add(this.vCheckBoxModifPR);
            this.vPanelListe.Controls.Add(this.vCheckBoxModifPAMP);
            this.vPanelListe.Controls.Add(this.listeDesPrix);
            this.vPanelListe.Controls.Add(this.vLabelMultiplicateur);
            this.vPanelListe.Controls.Add(this.vNumericUpDownMultiplicateur);
            this.vPanelListe.Controls.Add(this.vButtonAnnuler);
            this.vPanelListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelListe.Enabled = false;
            this.vPanelListe.Location = new System.Drawing.Point(0, 116);
            this.vPanelListe.Name = "vPanelListe";
            this.vPanelListe.Size = new System.Drawing.Size(720, 304);
            this.vPanelListe.TabIndex = 17;
            // 
            // vCheckBoxModifPR
            // 
            this.vCheckBoxModifPR.AutoSize = true;
            this.vCheckBoxModifPR.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxModifPR.ImageFromIconPack = null;
            this.vCheckBoxModifPR.Location = new System.Drawing.Point(119, 6);
            this.vCheckBoxModifPR.Name = "vCheckBoxModifPR";
            this.vCheckBoxModifPR.Size = new System.Drawing.Size(118, 17);
            this.vCheckBoxModifPR.TabIndex = 17;
            this.vCheckBoxModifPR.Text = "Modifier le P.A.H.T.";
            this.vCheckBoxModifPR.UseVisualStyleBackColor = true;
            this.vCheckBoxModifPR.CheckedChanged += new System.EventHandler(this.vCheckBoxModifPR_CheckedChanged);
            // 
            // vCheckBoxModifPAMP
            // 
            this.vCheckBoxModifPAMP.AutoSize = true;
            this.vCheckBoxModifPAMP.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxModifPAMP.ImageFromIconPack = null;
            this.vCheckBoxModifPAMP.Location = new System.Drawing.Point(6, 6);
            this.vCheckBoxModifPAMP.Name = "vCheckBoxModifPAMP";
            this.vCheckBoxModifPAMP.Size = new System.Drawing.Size(107, 17);
            this.vCheckBoxModifPAMP.TabIndex = 16;
            this.vCheckBoxModifPAMP.Text = "Modifier le PAMP";
            this.vCheckBoxModifPAMP.UseVisualStyleBackColor = true;
            this.vCheckBoxModifPAMP.CheckedChanged += new System.EventHandler(this.vCheckBoxModifPAMP_CheckedChanged);
            // 
            // TabFormChangePrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanelListe);
            this.Controls.Add(this.vRetractGroupFiltres);
            this.Name = "TabFormChangePrix";
            this.Size = new System.Drawing.Size(720, 420);
            this.vRetractGroupFiltres.vPanelContainer.ResumeLayout(false);
            this.vRetractGroupFiltres.ResumeLayout(false);
            this.vRetractGroupFiltres.PerformLayout();
            this.vFlowPanelResizeFilters.ResumeLayout(false);
            this.vPanelFlowTarifications.ResumeLayout(false);
            this.vPanelFlowCriteres.ResumeLayout(false);
            this.vPanelFlowMagasins.ResumeLayout(false);
            this.vPanelListe.ResumeLayout(false);
            this.vPanelListe.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #endregion

        private MelnoBex.VLabel vLabelMultiplicateur;
        private MelnoBex.VNumericUpDown vNumericUpDownMultiplicateur;
        private Listes.ListeAvecBouton listeDesPrix;
        private Listes.BColumnHeader bColMagasin;
        private Listes.BColumnHeader bColNiveau1;
        private Listes.BColumnHeader bColNiveau2;
        private Listes.BColumnHeader bColNiveau3;
        private Listes.BColumnHeader bColNiveau4;
        private Listes.BColumnHeader bColTarification;
        private MelnoBex.VPanel vPanelListe;
        private MelnoBex.VCheckBox vCheckBoxModifPR;
        private MelnoBex.VCheckBox vCheckBoxModifPAMP;
        private MelnoBex.VFlowPanelResize vFlowPanelResizeFilters;
        private MelnoBex.VPanelFlow vPanelFlowCriteres;
        private MelnoBex.VPanelFlow vPanelFlowMagasins;
        private MelnoBex.VPanelFlow vPanelFlowTarifications;
        private Listes.BColumnHeader bColPCF;
        private Listes.BColumnHeader bColMultiplicateur;
        private Listes.BColumnHeader bColPV;
        private Listes.BColumnHeader bColPAMP;
        private Listes.BColumnHeader bColPA;
        private Listes.BColumnHeader bColTaille;
        private RenraLix.AvTarification avTarifications;
    }
}
