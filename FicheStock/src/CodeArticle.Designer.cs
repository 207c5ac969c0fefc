namespace FicheStock
{
    partial class CodeArticle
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			Listes.ORecherche oRecherche1 = new Listes.ORecherche();
			this.bCode = new Browse.BrowseColumnHeader();
			this.browse2 = new Browse.Browse();
			this.bTaille = new Browse.BrowseColumnHeader();
			this.bStock = new Browse.BrowseColumnHeader();
			this.bPa_HC = new Browse.BrowseColumnHeader();
			this.bPA = new Browse.BrowseColumnHeader();
			this.bPV = new Browse.BrowseColumnHeader();
			this.bPVS = new Browse.BrowseColumnHeader();
			this.bPAMP = new Browse.BrowseColumnHeader();
			this.bPre_pa = new Browse.BrowseColumnHeader();
			this.bPre_Pa2 = new Browse.BrowseColumnHeader();
			this.bPa2 = new Browse.BrowseColumnHeader();
			this.bPamp2 = new Browse.BrowseColumnHeader();
			this.bStyle1 = new Listes.BStyle();
			this.bStyle2 = new Listes.BStyle();
			this.avMagasin1 = new RenraLix.AvMagasin();
			this.avRechFileTarification = new RenraLix.AvRechFile();
			this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
			this.vPanel1 = new MelnoBex.VPanel();
			this.vPanel2 = new MelnoBex.VPanel();
			this.monnaiesAchat1 = new FicheStock.TabForms.MonnaiesAchat();
			this.vButtonEtq = new MelnoBex.VButton();
			this.vLabelTarification = new MelnoBex.VLabel();
			this.vPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// bCode
			// 
			this.bCode.AutoTrie = false;
			this.bCode.ChampSQL = "COALESCE(c.code, \'\')";
			this.bCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ColForeColor = System.Drawing.Color.Black;
			this.bCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCode.IconPackImg = null;
			this.bCode.ListView = this.browse2;
			this.bCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.Text = "Code";
			this.bCode.VideSiDouble = true;
			this.bCode.Width = 100;
			// 
			// browse2
			// 
			this.browse2.ActiveGroupeBy = true;
			this.browse2.ActiveLecture = false;
			this.browse2.AllowDrop = true;
			this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse2.BCreer = null;
			this.browse2.BLien = null;
			this.browse2.BModifier = null;
			this.browse2.BSelect = null;
			this.browse2.BSupprimer = null;
			oRecherche1.ColonneRecherche = this.bCode;
			oRecherche1.OrdreCroissant = true;
			this.browse2.ColonnesRecherche.Add(oRecherche1);
			this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse2.ColorGrille = System.Drawing.Color.LightGray;
			this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTaille,
            this.bCode,
            this.bStock,
            this.bPa_HC,
            this.bPA,
            this.bPV,
            this.bPVS,
            this.bPAMP,
            this.bPre_pa,
            this.bPre_Pa2,
            this.bPa2,
            this.bPamp2});
			this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse2.LinkedTabForms = null;
			this.browse2.Location = new System.Drawing.Point(0, 0);
			this.browse2.Name = "browse2";
			this.browse2.SelectNiveauTree = 0;
			this.browse2.Size = new System.Drawing.Size(905, 164);
			this.browse2.SqlAddColSelect = "l.ordre, c.type, MIN(a.no_article)";
			this.browse2.SqlAddOrder = "l.ordre, mon.symbole,  c.type, COALESCE(c.code,\'\')";
			this.browse2.SqlAddWhereAvancer = "";
			this.browse2.SqlChampDeReference = "l.no_libtaille";
			this.browse2.SqlHavingFiltre = "";
			this.browse2.SQLLien = "";
			this.browse2.SqlUseDistinct = true;
			this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
			this.browse2.SupportLocalization = false;
			this.browse2.TabIndex = 1;
			this.browse2.TailleHeader = 20;
			this.browse2.Tailleligne = 18;
			this.browse2.TailleSupHeader = 20;
			this.browse2.Text = "browse2";
			this.vToolTip.SetToolTip(this.browse2, "");
			this.browse2.TreeColumn = this.bCode;
			this.browse2.TypeFormSaisie = "";
			this.browse2.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse2_SelectedIndexChanged);
			// 
			// bTaille
			// 
			this.bTaille.ChampSQL = "l.libelle, l.ordre";
			this.bTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTaille.ColForeColor = System.Drawing.Color.Black;
			this.bTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTaille.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bTaille.FormatChamp = Listes.ColumnCasing.Upper;
			this.bTaille.IconPackImg = null;
			this.bTaille.ListView = this.browse2;
			this.bTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTaille.Text = "Tailles";
			this.bTaille.VideSiDouble = true;
			this.bTaille.Width = 90;
			// 
			// bStock
			// 
			this.bStock.ChampSQL = "SUM(a.stock)";
			this.bStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStock.ColForeColor = System.Drawing.Color.Black;
			this.bStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStock.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStock.FormatChamp = Listes.ColumnCasing.Numeric0;
			this.bStock.IconPackImg = null;
			this.bStock.ListView = this.browse2;
			this.bStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStock.Text = "Stock";
			this.bStock.Width = 60;
			// 
			// bPa_HC
			// 
			this.bPa_HC.ChampSQL = "AVG(a.pa_hc)";
			this.bPa_HC.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPa_HC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPa_HC.ColForeColor = System.Drawing.Color.Black;
			this.bPa_HC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPa_HC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPa_HC.FormatChamp = Listes.ColumnCasing.Prix;
			this.bPa_HC.IconPackImg = null;
			this.bPa_HC.InfoToolTip = "Prix catalogue fournisseur";
			this.bPa_HC.ListView = this.browse2;
			this.bPa_HC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPa_HC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPa_HC.Text = "P.C.F.H.T.";
			this.bPa_HC.Width = 60;
			// 
			// bPA
			// 
			this.bPA.ChampSQL = "AVG(a.pa)";
			this.bPA.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPA.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPA.ColForeColor = System.Drawing.Color.Black;
			this.bPA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPA.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPA.FormatChamp = Listes.ColumnCasing.Prix;
			this.bPA.IconPackImg = null;
			this.bPA.InfoToolTip = "Prix d\'achat avec coefficient";
			this.bPA.ListView = this.browse2;
			this.bPA.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPA.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPA.Text = "P.A.H.T.";
			this.bPA.Width = 60;
			// 
			// bPV
			// 
			this.bPV.ChampSQL = "AVG(pt.pv)";
			this.bPV.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPV.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPV.ColForeColor = System.Drawing.Color.Black;
			this.bPV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPV.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPV.FormatChamp = Listes.ColumnCasing.Prix;
			this.bPV.IconPackImg = null;
			this.bPV.ListView = this.browse2;
			this.bPV.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPV.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPV.Text = "P.V. TTC";
			this.bPV.Width = 60;
			// 
			// bPVS
			// 
			this.bPVS.ChampSQL = "AVG(COALESCE(es.pvs, 0)) AS pvs";
			this.bPVS.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPVS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPVS.ColForeColor = System.Drawing.Color.Black;
			this.bPVS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPVS.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPVS.FormatChamp = Listes.ColumnCasing.Prix;
			this.bPVS.IconPackImg = null;
			this.bPVS.InfoToolTip = "Prix de vente soldé en cours";
			this.bPVS.ListView = this.browse2;
			this.bPVS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPVS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPVS.Text = "P.V. soldé";
			this.bPVS.Width = 70;
			// 
			// bPAMP
			// 
			this.bPAMP.ChampSQL = "AVG(a.pamp)";
			this.bPAMP.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPAMP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPAMP.ColForeColor = System.Drawing.Color.Black;
			this.bPAMP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPAMP.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPAMP.FormatChamp = Listes.ColumnCasing.Prix;
			this.bPAMP.IconPackImg = null;
			this.bPAMP.ListView = this.browse2;
			this.bPAMP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPAMP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPAMP.Text = "PAMP";
			this.bPAMP.Width = 60;
			// 
			// bPre_pa
			// 
			this.bPre_pa.ChampSQL = "AVG(a.premier_pa)";
			this.bPre_pa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPre_pa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPre_pa.ColForeColor = System.Drawing.Color.Black;
			this.bPre_pa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPre_pa.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPre_pa.FormatChamp = Listes.ColumnCasing.Prix;
			this.bPre_pa.IconPackImg = null;
			this.bPre_pa.ListView = this.browse2;
			this.bPre_pa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPre_pa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPre_pa.Text = "Premier PA";
			this.bPre_pa.Width = 75;
			// 
			// bPre_Pa2
			// 
			this.bPre_Pa2.ChampSQL = "AVG(COALESCE(pa.premier_pa, 0)), MIN(COALESCE(mo.symbole , \'\'))";
			this.bPre_Pa2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPre_Pa2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPre_Pa2.ColForeColor = System.Drawing.Color.Black;
			this.bPre_Pa2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPre_Pa2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPre_Pa2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
			this.bPre_Pa2.IconPackImg = null;
			this.bPre_Pa2.InfoToolTip = "Premier prix d\'achat en monnaie d\'achat";
			this.bPre_Pa2.ListView = this.browse2;
			this.bPre_Pa2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPre_Pa2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPre_Pa2.Text = "Premier prix d\'achat";
			this.bPre_Pa2.Width = 90;
			// 
			// bPa2
			// 
			this.bPa2.ChampSQL = "AVG(COALESCE(pa.pa_hc, 0)), MIN(COALESCE(mo.symbole , \'\'))";
			this.bPa2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPa2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPa2.ColForeColor = System.Drawing.Color.Black;
			this.bPa2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPa2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPa2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
			this.bPa2.IconPackImg = null;
			this.bPa2.InfoToolTip = "Prix d\'achat en cours en monnaie d\'achat";
			this.bPa2.ListView = this.browse2;
			this.bPa2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPa2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPa2.Text = "Prix d\'achat en cours";
			this.bPa2.Width = 90;
			// 
			// bPamp2
			// 
			this.bPamp2.ChampSQL = "AVG(COALESCE(pa.pamp, 0)), MIN(COALESCE(mo.symbole , \'\'))";
			this.bPamp2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bPamp2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPamp2.ColForeColor = System.Drawing.Color.Black;
			this.bPamp2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPamp2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPamp2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
			this.bPamp2.IconPackImg = null;
			this.bPamp2.InfoToolTip = "Prix d\'achat moyen pondéré H.T. Calcul sur le prix d\'achat hors coefficient de la m" +
    "onnaie d\'achat";
			this.bPamp2.ListView = this.browse2;
			this.bPamp2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPamp2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPamp2.Text = "PA.Moy";
			this.bPamp2.Width = 90;
			// 
			// bStyle1
			// 
			this.bStyle1.BackColor = System.Drawing.Color.White;
			this.bStyle1.CadreColor = System.Drawing.Color.Black;
			this.bStyle1.EcritureStyleDefaut = false;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.Color.Brown;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bStyle2
			// 
			this.bStyle2.BackColor = System.Drawing.Color.White;
			this.bStyle2.CadreColor = System.Drawing.Color.Black;
			this.bStyle2.EcritureStyleDefaut = false;
			this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.ForeColor = System.Drawing.Color.Coral;
			this.bStyle2.IconPackImg = null;
			this.bStyle2.IconSize = 32;
			this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// avMagasin1
			// 
			this.avMagasin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasin1.Intitule = "T&ous les magasins";
			this.avMagasin1.Location = new System.Drawing.Point(0, 173);
			this.avMagasin1.MinimumSize = new System.Drawing.Size(178, 0);
			this.avMagasin1.Name = "avMagasin1";
			this.avMagasin1.Size = new System.Drawing.Size(347, 21);
			this.avMagasin1.TabIndex = 2;
			this.avMagasin1.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
			this.vToolTip.SetToolTip(this.avMagasin1, "");
			// 
			// avRechFileTarification
			// 
			this.avRechFileTarification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.avRechFileTarification.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileTarification.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileTarification.IgnoreRef = "";
			this.avRechFileTarification.Location = new System.Drawing.Point(683, 170);
			this.avRechFileTarification.Name = "avRechFileTarification";
			this.avRechFileTarification.PreActiveRechereche = false;
			this.avRechFileTarification.Size = new System.Drawing.Size(142, 21);
			this.avRechFileTarification.TabIndex = 3;
			this.avRechFileTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
			this.avRechFileTarification.Titre = "";
			this.vToolTip.SetToolTip(this.avRechFileTarification, "");
			this.avRechFileTarification.Visible = false;
			// 
			// vButton1
			// 
			this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButton1.IconSize = 32;
			this.vButton1.Image = null;
			this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButton1.ImageFromIconPack = "Fermer";
			this.vButton1.Location = new System.Drawing.Point(830, 171);
			this.vButton1.MultiLineLabel = true;
			this.vButton1.Name = "vButton1";
			this.vButton1.Size = new System.Drawing.Size(75, 23);
			this.vButton1.TabIndex = 2;
			this.vButton1.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
			this.vButton1.UseVisualStyleBackColor = false;
			this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
			// 
			// vPanel1
			// 
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.vPanel1.Location = new System.Drawing.Point(0, 0);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(905, 35);
			this.vPanel1.TabIndex = 4;
			this.vToolTip.SetToolTip(this.vPanel1, "");
			// 
			// vPanel2
			// 
			this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel2.Controls.Add(this.monnaiesAchat1);
			this.vPanel2.Controls.Add(this.vButtonEtq);
			this.vPanel2.Controls.Add(this.vLabelTarification);
			this.vPanel2.Controls.Add(this.browse2);
			this.vPanel2.Controls.Add(this.avMagasin1);
			this.vPanel2.Controls.Add(this.vButton1);
			this.vPanel2.Controls.Add(this.avRechFileTarification);
			this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vPanel2.Location = new System.Drawing.Point(0, 35);
			this.vPanel2.Name = "vPanel2";
			this.vPanel2.Size = new System.Drawing.Size(905, 194);
			this.vPanel2.TabIndex = 5;
			this.vToolTip.SetToolTip(this.vPanel2, "");
			// 
			// monnaiesAchat1
			// 
			this.monnaiesAchat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.monnaiesAchat1.BackColor = System.Drawing.SystemColors.Control;
			this.monnaiesAchat1.Check = false;
			this.monnaiesAchat1.Choix = "";
			this.monnaiesAchat1.Location = new System.Drawing.Point(353, 173);
			this.monnaiesAchat1.Name = "monnaiesAchat1";
			this.monnaiesAchat1.Size = new System.Drawing.Size(305, 21);
			this.monnaiesAchat1.TabIndex = 6;
			this.vToolTip.SetToolTip(this.monnaiesAchat1, "");
			this.monnaiesAchat1.EvChangement += new System.EventHandler(this.monnaiesAchat1_EvChangement);
			// 
			// vButtonEtq
			// 
			this.vButtonEtq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonEtq.BackColor = System.Drawing.SystemColors.Control;
			this.vButtonEtq.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vButtonEtq.IconSize = 32;
			this.vButtonEtq.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonEtq.ImageFromIconPack = "imprimer";
			this.vButtonEtq.Location = new System.Drawing.Point(664, 171);
			this.vButtonEtq.MultiLineLabel = true;
			this.vButtonEtq.Name = "vButtonEtq";
			this.vButtonEtq.Size = new System.Drawing.Size(82, 23);
			this.vButtonEtq.TabIndex = 5;
			this.vButtonEtq.Text = "Etiquette";
			this.vToolTip.SetToolTip(this.vButtonEtq, "");
			this.vButtonEtq.UseVisualStyleBackColor = false;
			this.vButtonEtq.Click += new System.EventHandler(this.vButton2_Click);
			// 
			// vLabelTarification
			// 
			this.vLabelTarification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vLabelTarification.AutoSize = true;
			this.vLabelTarification.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTarification.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelTarification.Location = new System.Drawing.Point(618, 173);
			this.vLabelTarification.Name = "vLabelTarification";
			this.vLabelTarification.Size = new System.Drawing.Size(59, 13);
			this.vLabelTarification.TabIndex = 4;
			this.vLabelTarification.Text = "Tarificati&on";
			this.vToolTip.SetToolTip(this.vLabelTarification, "");
			this.vLabelTarification.Visible = false;
			// 
			// CodeArticle
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vPanel2);
			this.Controls.Add(this.vPanel1);
			this.FormHeight = 300;
			this.FormMinimumSize = new System.Drawing.Size(750, 300);
			this.FormSize = new System.Drawing.Size(750, 300);
			this.FormWidth = 750;
			this.Name = "CodeArticle";
			this.NomDeSauveGarde = "";
			this.Size = new System.Drawing.Size(905, 229);
			this.Titre = "Code article";
			this.vToolTip.SetToolTip(this, "");
			this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.CodeArticle_EventFlotant);
			this.EvLoadConteneur += new System.EventHandler(this.CodeArticle_Load);
			this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.CodeArticle_EventEncrage);
			this.vPanel2.ResumeLayout(false);
			this.vPanel2.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private Browse.Browse browse2;
        private Browse.BrowseColumnHeader bTaille;
        private Browse.BrowseColumnHeader bStock;
        private Browse.BrowseColumnHeader bPA;
        private Browse.BrowseColumnHeader bPV;
        private Browse.BrowseColumnHeader bPVS;
        private Browse.BrowseColumnHeader bPAMP;
        private Browse.BrowseColumnHeader bPre_pa;
        public MelnoBex.Templates.VButtonTemplate vButton1;
        internal RenraLix.AvMagasin avMagasin1;
        internal RenraLix.AvRechFile avRechFileTarification;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Browse.BrowseColumnHeader bCode;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.VLabel vLabelTarification;
        private MelnoBex.VButton vButtonEtq;
        private Browse.BrowseColumnHeader bPa_HC;
        private FicheStock.TabForms.MonnaiesAchat monnaiesAchat1;
        private Browse.BrowseColumnHeader bPre_Pa2;
        private Browse.BrowseColumnHeader bPa2;
        private Browse.BrowseColumnHeader bPamp2;

    }
}
