using System;
using Templates;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace SelectionUniversel
{
	public partial class AvSelectCritere
        : MelnoBex.VUserControl
	{
        private IContainer components;
        private MelnoBex.VLabel vLabelCodeModele;
        private MelnoBex.VButton vButtonFS;
        private MelnoBex.VButton vPrecedent;
        private MelnoBex.VButton vSuivant;
        private LectureCodeBarres.ControlCode controlCodeBarres;
        private MelnoBex.VLabel vLabelCodeBarres;
        private Browse.BrowseColumnHeader browseColumnHeaderMod1;
        private Browse.BrowseColumnHeader browseColumnHeaderMod2;
        private Browse.BrowseColumnHeader browseColumnHeaderMod3;
        private Browse.BrowseColumnHeader browseColumnHeaderMod4;
        private Browse.BrowseColumnHeader browseColumnHeaderMod5;
        private Browse.BrowseColumnHeader browseColumnHeaderMod6;
        private Browse.BrowseColumnHeader browseColumnHeaderMod7;
        private Browse.BrowseColumnHeader browseColumnHeaderMod8;
        private Browse.BrowseColumnHeader browseColumnHeaderMod9;
        private Browse.BrowseColumnHeader browseColumnHeaderMod10;
        private Browse.BrowseColumnHeader browseColumnHeaderMod11;
        private Browse.BrowseColumnHeader browseColumnHeaderMod12;
        private Browse.BrowseColumnHeader browseColumnHeaderMod13;
        private Browse.BrowseColumnHeader browseColumnHeaderMod14;
        private Browse.BrowseColumnHeader browseColumnHeaderMod15;
        private Browse.BrowseColumnHeader browseColumnHeaderMod16;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        protected RenraLix.AvRecherche avRecherche;
        protected MelnoBex.VTooltip vTooltip1;
        protected ExtractionWindow.FiltreBouton filtreBouton1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
        
            base.Dispose( disposing );
        }
		
		#region Code généré par le concepteur de composants
		
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvSelectCritere));
            this.vLabelCodeModele = new MelnoBex.VLabel();
            this.avRecherche = new RenraLix.AvRecherche();
            this.browseColumnHeaderMod1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod7 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod9 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod13 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod14 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod15 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod16 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod6 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod8 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod10 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod11 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderMod12 = new Browse.BrowseColumnHeader();
            this.vButtonFS = new MelnoBex.VButton();
            this.vPrecedent = new MelnoBex.VButton();
            this.vSuivant = new MelnoBex.VButton();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.controlCodeBarres = new LectureCodeBarres.ControlCode();
            this.vLabelCodeBarres = new MelnoBex.VLabel();
            this.filtreBouton1 = new ExtractionWindow.FiltreBouton();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.SuspendLayout();
            // 
            // vLabelCodeModele
            // 
            this.vLabelCodeModele.AutoSize = true;
            this.vLabelCodeModele.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeModele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeModele.Location = new System.Drawing.Point(-2, 10);
            this.vLabelCodeModele.Name = "vLabelCodeModele";
            this.vLabelCodeModele.Size = new System.Drawing.Size(69, 13);
            this.vLabelCodeModele.TabIndex = 1;
            this.vLabelCodeModele.Text = "Code &modèle";
            this.vTooltip1.SetToolTip(this.vLabelCodeModele, "");
            // 
            // avRecherche
            // 
            this.avRecherche.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRecherche.BackColor = System.Drawing.SystemColors.Control;
            this.avRecherche.BaseModifier = "";
            this.avRecherche.Champ = "code_modele";
            this.avRecherche.Columns.AddRange(new Listes.BColumnHeader[] {
						this.browseColumnHeaderMod1,
						this.browseColumnHeaderMod7,
						this.browseColumnHeaderMod2,
						this.browseColumnHeaderMod3,
						this.browseColumnHeaderMod4,
						this.browseColumnHeaderMod9,
						this.browseColumnHeaderMod5,
						this.browseColumnHeaderMod13,
						this.browseColumnHeaderMod14,
						this.browseColumnHeaderMod15,
						this.browseColumnHeaderMod16,
						this.browseColumnHeaderMod6,
						this.browseColumnHeaderMod8,
						this.browseColumnHeaderMod10,
						this.browseColumnHeaderMod11,
						this.browseColumnHeaderMod12});
            this.avRecherche.Distinct = true;
            this.avRecherche.FormSize = new System.Drawing.Size(400, 200);
            this.avRecherche.IgnoreRef = "";
            this.avRecherche.Location = new System.Drawing.Point(72, 6);
            this.avRecherche.ModeCreation = true;
            this.avRecherche.Name = "avRecherche";
            this.avRecherche.RefInterne = "no_modele";
            this.avRecherche.Size = new System.Drawing.Size(176, 21);
            this.avRecherche.SqlAddTable = resources.GetString("avRecherche.SqlAddTable");
            this.avRecherche.SqlChampDeReference = "m.no_modele";
            this.avRecherche.TabIndex = 2;
            this.avRecherche.Table = "modele";
            this.avRecherche.Titre = "";
            this.vTooltip1.SetToolTip(this.avRecherche, "Modèle recherché");
            this.avRecherche.ApresSelectionParBouton += new Templates.ManagingParent.SelectEventHandler(this.avRecherche_ApresSelectionParBouton);
            this.avRecherche.EvAvantAppelleFenetreSelection += new System.EventHandler(this.avRecherche_EvAvantAppelleFenetreSelection);
            this.avRecherche.Validated += new System.EventHandler(this.avRecherche_Validated);
            this.avRecherche.AvValidated += new System.EventHandler(this.avRecherche_AvValidated);
            this.avRecherche.AvNonValidated += new System.EventHandler(this.avRecherche_AvNonValidated);
            this.avRecherche.DataValidated += new System.EventHandler(this.avRecherche_DataValidated);
            this.avRecherche.DataChanged += new System.EventHandler(this.avRecherche_DataChanged);
            // 
            // browseColumnHeaderMod1
            // 
            this.browseColumnHeaderMod1.ChampSQL = "m.code_modele";
            this.browseColumnHeaderMod1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod1.IconPackImg = null;
            this.browseColumnHeaderMod1.ImageIndex = 0;
            this.browseColumnHeaderMod1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod1.Text = "Code modèle";
            this.browseColumnHeaderMod1.Width = 90;
            // 
            // browseColumnHeaderMod7
            // 
            this.browseColumnHeaderMod7.ChampSQL = "m.libelle";
            this.browseColumnHeaderMod7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod7.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod7.ColonneEdit = true;
            this.browseColumnHeaderMod7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod7.IconPackImg = null;
            this.browseColumnHeaderMod7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod7.Text = "Libellé";
            this.browseColumnHeaderMod7.Width = 100;
            // 
            // browseColumnHeaderMod2
            // 
            this.browseColumnHeaderMod2.ChampSQL = "n1.libelle";
            this.browseColumnHeaderMod2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod2.IconPackImg = null;
            this.browseColumnHeaderMod2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod2.Text = "Niveau 1";
            this.browseColumnHeaderMod2.Width = 60;
            // 
            // browseColumnHeaderMod3
            // 
            this.browseColumnHeaderMod3.ChampSQL = "n2.libelle";
            this.browseColumnHeaderMod3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod3.IconPackImg = null;
            this.browseColumnHeaderMod3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod3.Text = "Niveau 2";
            this.browseColumnHeaderMod3.Width = 60;
            // 
            // browseColumnHeaderMod4
            // 
            this.browseColumnHeaderMod4.ChampSQL = "n3.libelle";
            this.browseColumnHeaderMod4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod4.IconPackImg = null;
            this.browseColumnHeaderMod4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod4.Text = "Niveau 3";
            this.browseColumnHeaderMod4.Width = 60;
            // 
            // browseColumnHeaderMod9
            // 
            this.browseColumnHeaderMod9.ChampSQL = "n4.libelle";
            this.browseColumnHeaderMod9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod9.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod9.IconPackImg = null;
            this.browseColumnHeaderMod9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod9.Text = "Niveau 4";
            this.browseColumnHeaderMod9.Width = 60;
            // 
            // browseColumnHeaderMod5
            // 
            this.browseColumnHeaderMod5.ChampSQL = "rfs.libelle";
            this.browseColumnHeaderMod5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod5.IconPackImg = null;
            this.browseColumnHeaderMod5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod5.Text = "Sous famille";
            this.browseColumnHeaderMod5.Width = 75;
            // 
            // browseColumnHeaderMod13
            // 
            this.browseColumnHeaderMod13.ChampSQL = "c1.libelle";
            this.browseColumnHeaderMod13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod13.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod13.IconPackImg = null;
            this.browseColumnHeaderMod13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod13.Text = "Catégorie 1";
            this.browseColumnHeaderMod13.Width = 60;
            // 
            // browseColumnHeaderMod14
            // 
            this.browseColumnHeaderMod14.ChampSQL = "c2.libelle";
            this.browseColumnHeaderMod14.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod14.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod14.IconPackImg = null;
            this.browseColumnHeaderMod14.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod14.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod14.Text = "Catégorie 2";
            this.browseColumnHeaderMod14.Width = 60;
            // 
            // browseColumnHeaderMod15
            // 
            this.browseColumnHeaderMod15.ChampSQL = "c3.libelle";
            this.browseColumnHeaderMod15.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod15.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod15.IconPackImg = null;
            this.browseColumnHeaderMod15.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod15.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod15.Text = "Catégorie 3";
            this.browseColumnHeaderMod15.Width = 60;
            // 
            // browseColumnHeaderMod16
            // 
            this.browseColumnHeaderMod16.ChampSQL = "c4.libelle";
            this.browseColumnHeaderMod16.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod16.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod16.IconPackImg = null;
            this.browseColumnHeaderMod16.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod16.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod16.Text = "Catégorie 4";
            this.browseColumnHeaderMod16.Width = 60;
            // 
            // browseColumnHeaderMod6
            // 
            this.browseColumnHeaderMod6.ChampSQL = "mf.nom";
            this.browseColumnHeaderMod6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod6.IconPackImg = null;
            this.browseColumnHeaderMod6.ImageIndex = 0;
            this.browseColumnHeaderMod6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod6.Text = "Marque";
            this.browseColumnHeaderMod6.Width = 75;
            // 
            // browseColumnHeaderMod8
            // 
            this.browseColumnHeaderMod8.ChampSQL = "c.libelle";
            this.browseColumnHeaderMod8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod8.ColonneEdit = true;
            this.browseColumnHeaderMod8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod8.IconPackImg = null;
            this.browseColumnHeaderMod8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod8.Text = "Critère";
            this.browseColumnHeaderMod8.Width = 100;
            // 
            // browseColumnHeaderMod10
            // 
            this.browseColumnHeaderMod10.ChampSQL = "col.libelle";
            this.browseColumnHeaderMod10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod10.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod10.ColonneEdit = true;
            this.browseColumnHeaderMod10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod10.IconPackImg = null;
            this.browseColumnHeaderMod10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod10.Text = "Collection";
            this.browseColumnHeaderMod10.Width = 60;
            // 
            // browseColumnHeaderMod11
            // 
            this.browseColumnHeaderMod11.ChampSQL = "s.libelle";
            this.browseColumnHeaderMod11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod11.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod11.IconPackImg = null;
            this.browseColumnHeaderMod11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod11.Text = "Saison";
            this.browseColumnHeaderMod11.Width = 50;
            // 
            // browseColumnHeaderMod12
            // 
            this.browseColumnHeaderMod12.ChampSQL = "c.Derniere_Date_Liv";
            this.browseColumnHeaderMod12.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeaderMod12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMod12.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderMod12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderMod12.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeaderMod12.IconPackImg = null;
            this.browseColumnHeaderMod12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMod12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMod12.Text = "Date de dernière livraison";
            this.browseColumnHeaderMod12.Width = 90;
            // 
            // vButtonFS
            // 
            this.vButtonFS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFS.IconSize = 14;
            this.vButtonFS.ImageFromIconPack = "fstock";
            this.vButtonFS.Location = new System.Drawing.Point(395, 6);
            this.vButtonFS.MultiLineLabel = true;
            this.vButtonFS.Name = "vButtonFS";
            this.vButtonFS.Size = new System.Drawing.Size(21, 21);
            this.vButtonFS.TabIndex = 3;
            this.vButtonFS.TabStop = false;
            this.vTooltip1.SetToolTip(this.vButtonFS, "Fiche stock du modèle sélectionné");
            this.vButtonFS.UseVisualStyleBackColor = true;
            this.vButtonFS.Click += new System.EventHandler(this.vButtonFS_Click);
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPrecedent.Enabled = false;
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = "sqlpc_back";
            this.vPrecedent.Location = new System.Drawing.Point(254, 6);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(21, 21);
            this.vPrecedent.TabIndex = 4;
            this.vPrecedent.TabStop = false;
            this.vTooltip1.SetToolTip(this.vPrecedent, "Modèle précédent");
            this.vPrecedent.UseVisualStyleBackColor = true;
            this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vSuivant.Enabled = false;
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageFromIconPack = "sqlpc_play";
            this.vSuivant.Location = new System.Drawing.Point(276, 6);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(21, 21);
            this.vSuivant.TabIndex = 5;
            this.vSuivant.TabStop = false;
            this.vTooltip1.SetToolTip(this.vSuivant, "Modèle suivant");
            this.vSuivant.UseVisualStyleBackColor = true;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // controlCodeBarres
            // 
            this.controlCodeBarres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.controlCodeBarres.Champs = "code";
            this.controlCodeBarres.ForceColor = false;
            this.controlCodeBarres.KeepDisplay = false;
            this.controlCodeBarres.Location = new System.Drawing.Point(493, 6);
            this.controlCodeBarres.Name = "controlCodeBarres";
            this.controlCodeBarres.Size = new System.Drawing.Size(156, 20);
            this.controlCodeBarres.TabIndex = 9;
            this.vTooltip1.SetToolTip(this.controlCodeBarres, "");
            this.controlCodeBarres.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCodeBarres.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCodeBarres_EvRechercheTerminee);
            // 
            // vLabelCodeBarres
            // 
            this.vLabelCodeBarres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelCodeBarres.AutoSize = true;
            this.vLabelCodeBarres.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeBarres.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeBarres.Location = new System.Drawing.Point(422, 10);
            this.vLabelCodeBarres.Name = "vLabelCodeBarres";
            this.vLabelCodeBarres.Size = new System.Drawing.Size(64, 13);
            this.vLabelCodeBarres.TabIndex = 8;
            this.vLabelCodeBarres.Text = "Code &barres";
            this.vTooltip1.SetToolTip(this.vLabelCodeBarres, "");
            // 
            // filtreBouton1
            // 
            this.filtreBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filtreBouton1.BackColor = System.Drawing.SystemColors.Control;
            this.filtreBouton1.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.ModeleFilter;
            this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
            this.filtreBouton1.Location = new System.Drawing.Point(297, 0);
            this.filtreBouton1.Name = "filtreBouton1";
            this.filtreBouton1.Size = new System.Drawing.Size(97, 33);
            this.filtreBouton1.TabIndex = 10;
            this.vTooltip1.SetToolTip(this.filtreBouton1, "Filtre des modèles de la liste ci dessous");
            this.filtreBouton1.SelectedFilter += new System.EventHandler(this.filtreBouton1_SelectedFilter);
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // AvSelectCritere
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filtreBouton1);
            this.Controls.Add(this.controlCodeBarres);
            this.Controls.Add(this.vLabelCodeBarres);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Controls.Add(this.vButtonFS);
            this.Controls.Add(this.avRecherche);
            this.Controls.Add(this.vLabelCodeModele);
            this.Name = "AvSelectCritere";
            this.Size = new System.Drawing.Size(649, 33);
            this.vTooltip1.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.AvSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
				
		#endregion
	}
}
