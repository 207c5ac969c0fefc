namespace LanveTo
{
    partial class ListeCDE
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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanveTo.ListeCDE));
            this.vTabControlCde = new MelnoBex.VTabControl();
            this.vTabPageCde0 = new MelnoBex.VTabPage();
            this.browseCde = new Browse.Browse();
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.bColumnCdeCol = new Browse.BrowseColumnHeader();
            this.bColumnCdeDate = new Browse.BrowseColumnHeader();
            this.bColumnCdeNoCom = new Browse.BrowseColumnHeader();
            this.bColumnCdeMag = new Browse.BrowseColumnHeader();
            this.bColumnCdeFourn = new Browse.BrowseColumnHeader();
            this.bColumnCdeType = new Browse.BrowseColumnHeader();
            this.bColumnCdeLib = new Browse.BrowseColumnHeader();
            this.bColumnCdeQtCom = new Browse.BrowseColumnHeader();
            this.bColumnCdeQtRest = new Browse.BrowseColumnHeader();
            this.bColumnCdeQtRec = new Browse.BrowseColumnHeader();
            this.bColumnCdeQtAnn = new Browse.BrowseColumnHeader();
            this.bColumnCdePa = new Browse.BrowseColumnHeader();
            this.bColumnCdePaRest = new Browse.BrowseColumnHeader();
            this.bColumnCdePaTheo = new Browse.BrowseColumnHeader();
            this.bColumnCdePvTheo = new Browse.BrowseColumnHeader();
            this.bColumnCdeSymb2 = new Browse.BrowseColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bStyleCdeAucun = new Listes.BStyle();
            this.bStyleCdePartiel = new Listes.BStyle();
            this.bStyleCdeTotal = new Listes.BStyle();
            this.vTabPageCde1 = new MelnoBex.VTabPage();
            this.vTabPageCde2 = new MelnoBex.VTabPage();
            this.vTabPageCde3 = new MelnoBex.VTabPage();
            this.vTabPageCde4 = new MelnoBex.VTabPage();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControlCde.SuspendLayout();
            this.vTabPageCde0.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTabControlCde
            // 
            this.vTabControlCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlCde.Controls.Add(this.vTabPageCde0);
            this.vTabControlCde.Controls.Add(this.vTabPageCde1);
            this.vTabControlCde.Controls.Add(this.vTabPageCde2);
            this.vTabControlCde.Controls.Add(this.vTabPageCde3);
            this.vTabControlCde.Controls.Add(this.vTabPageCde4);
            this.vTabControlCde.Location = new System.Drawing.Point(12, 12);
            this.vTabControlCde.Name = "vTabControlCde";
            this.vTabControlCde.SelectedIndex = 0;
            this.vTabControlCde.Size = new System.Drawing.Size(587, 334);
            this.vTabControlCde.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControlCde, "");
            this.vTabControlCde.SelectedIndexChanged += new System.EventHandler(this.vTabControlCde_SelectedIndexChanged);
            // 
            // vTabPageCde0
            // 
            this.vTabPageCde0.Controls.Add(this.browseCde);
            this.vTabPageCde0.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCde0.Name = "vTabPageCde0";
            this.vTabPageCde0.Size = new System.Drawing.Size(579, 308);
            this.vTabPageCde0.TabIndex = 4;
            this.vTabPageCde0.Text = "Par défaut";
            this.vToolTip.SetToolTip(this.vTabPageCde0, "");
            // 
            // browseCde
            // 
            this.browseCde.ActiveGroupeBy = true;
            this.browseCde.AllowDrop = true;
            this.browseCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCde.BCreer = null;
            this.browseCde.BLien = null;
            this.browseCde.BModifier = null;
            this.browseCde.BSelect = this.vButtonTemplate1;
            this.browseCde.BSupprimer = null;
            this.browseCde.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCde.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCde.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCde.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCde.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCde.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCde.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCde.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.bColumnCdeCol,
            this.bColumnCdeDate,
            this.bColumnCdeNoCom,
            this.bColumnCdeMag,
            this.bColumnCdeFourn,
            this.bColumnCdeType,
            this.bColumnCdeLib,
            this.bColumnCdeQtCom,
            this.bColumnCdeQtRest,
            this.bColumnCdeQtRec,
            this.bColumnCdeQtAnn,
            this.bColumnCdePa,
            this.bColumnCdePaRest,
            this.bColumnCdePaTheo,
            this.bColumnCdePvTheo,
            this.bColumnCdeSymb2});
            this.browseCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCde.LinkedTabForms = null;
            this.browseCde.Location = new System.Drawing.Point(3, 3);
            this.browseCde.Name = "browseCde";
            this.browseCde.SelectNiveauTree = 0;
            this.browseCde.Size = new System.Drawing.Size(573, 302);
            this.browseCde.SmallImageList = this.imageList1;
            this.browseCde.SqlAddColSelect = "e.entmulti, e.maj";
            this.browseCde.SqlAddTable = resources.GetString("browseCde.SqlAddTable");
            this.browseCde.SqlAddWhereAvancer = "";
            this.browseCde.SqlChampDeReference = "e.no_entcde";
            this.browseCde.SqlHavingFiltre = "";
            this.browseCde.SQLLien = "";
            this.browseCde.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleCdeAucun,
            this.bStyleCdePartiel,
            this.bStyleCdeTotal});
            this.browseCde.SupportLocalization = false;
            this.browseCde.TabIndex = 0;
            this.browseCde.TailleHeader = 20;
            this.browseCde.Tailleligne = 18;
            this.browseCde.TailleSupHeader = 20;
            this.browseCde.Text = "browse2";
            this.vToolTip.SetToolTip(this.browseCde, "");
            this.browseCde.TreeColumn = null;
            this.browseCde.TypeFormSaisie = "Mouvements.EnteteCommande, Mouvements";
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonTemplate1.IconSize = 8;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Ok";
            this.vButtonTemplate1.Location = new System.Drawing.Point(427, 352);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(91, 23);
            this.vButtonTemplate1.TabIndex = 1;
            this.vButtonTemplate1.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Sélectionne l\'élément");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // bColumnCdeCol
            // 
            this.bColumnCdeCol.ChampSQL = "c.libelle";
            this.bColumnCdeCol.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeCol.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeCol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeCol.IconPackImg = null;
            this.bColumnCdeCol.ListView = this.browseCde;
            this.bColumnCdeCol.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeCol.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeCol.Text = "Collection";
            this.bColumnCdeCol.Width = 75;
            // 
            // bColumnCdeDate
            // 
            this.bColumnCdeDate.ChampSQL = "e.date_ent";
            this.bColumnCdeDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeDate.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnCdeDate.IconPackImg = null;
            this.bColumnCdeDate.ImageIndex = 1;
            this.bColumnCdeDate.ListView = this.browseCde;
            this.bColumnCdeDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeDate.Text = "Date de commande";
            this.bColumnCdeDate.Width = 75;
            // 
            // bColumnCdeNoCom
            // 
            this.bColumnCdeNoCom.ChampSQL = "e.code_ent";
            this.bColumnCdeNoCom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeNoCom.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeNoCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeNoCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeNoCom.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnCdeNoCom.IconPackImg = null;
            this.bColumnCdeNoCom.ImageIndex = 0;
            this.bColumnCdeNoCom.ListView = this.browseCde;
            this.bColumnCdeNoCom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeNoCom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeNoCom.Text = "N° de commande";
            this.bColumnCdeNoCom.Width = 75;
            // 
            // bColumnCdeMag
            // 
            this.bColumnCdeMag.ChampSQL = "m.nom";
            this.bColumnCdeMag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeMag.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeMag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeMag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeMag.IconPackImg = null;
            this.bColumnCdeMag.ListView = this.browseCde;
            this.bColumnCdeMag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeMag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeMag.Text = "Magasin";
            this.bColumnCdeMag.Width = 75;
            // 
            // bColumnCdeFourn
            // 
            this.bColumnCdeFourn.ChampSQL = "f.nom";
            this.bColumnCdeFourn.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeFourn.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeFourn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeFourn.IconPackImg = null;
            this.bColumnCdeFourn.ImageIndex = 0;
            this.bColumnCdeFourn.ListView = this.browseCde;
            this.bColumnCdeFourn.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeFourn.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeFourn.Text = "Fournisseur";
            this.bColumnCdeFourn.Width = 75;
            // 
            // bColumnCdeType
            // 
            this.bColumnCdeType.ChampSQL = "e.flag_type";
            this.bColumnCdeType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeType.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeType.IconPackImg = null;
            this.bColumnCdeType.ListView = this.browseCde;
            this.bColumnCdeType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeType.Text = "Type";
            this.bColumnCdeType.Width = 55;
            // 
            // bColumnCdeLib
            // 
            this.bColumnCdeLib.ChampSQL = "e.libelle";
            this.bColumnCdeLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeLib.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeLib.IconPackImg = null;
            this.bColumnCdeLib.ListView = this.browseCde;
            this.bColumnCdeLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeLib.Text = "Libellé";
            this.bColumnCdeLib.Width = 75;
            // 
            // bColumnCdeQtCom
            // 
            this.bColumnCdeQtCom.ChampSQL = "e.qt_cde";
            this.bColumnCdeQtCom.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdeQtCom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtCom.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeQtCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeQtCom.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnCdeQtCom.IconPackImg = null;
            this.bColumnCdeQtCom.ListView = this.browseCde;
            this.bColumnCdeQtCom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeQtCom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtCom.Text = "Qté commandée";
            this.bColumnCdeQtCom.Width = 75;
            // 
            // bColumnCdeQtRest
            // 
            this.bColumnCdeQtRest.ChampSQL = "e.qt_cde - e.qt_liv - e.qt_ann";
            this.bColumnCdeQtRest.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdeQtRest.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtRest.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeQtRest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtRest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeQtRest.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnCdeQtRest.IconPackImg = null;
            this.bColumnCdeQtRest.ListView = this.browseCde;
            this.bColumnCdeQtRest.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeQtRest.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtRest.Text = "Qté restante";
            this.bColumnCdeQtRest.Width = 75;
            // 
            // bColumnCdeQtRec
            // 
            this.bColumnCdeQtRec.ChampSQL = "e.qt_liv";
            this.bColumnCdeQtRec.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdeQtRec.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtRec.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeQtRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeQtRec.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnCdeQtRec.IconPackImg = null;
            this.bColumnCdeQtRec.ListView = this.browseCde;
            this.bColumnCdeQtRec.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeQtRec.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtRec.Text = "Qté reçue totale";
            this.bColumnCdeQtRec.Width = 75;
            // 
            // bColumnCdeQtAnn
            // 
            this.bColumnCdeQtAnn.ChampSQL = "e.qt_ann";
            this.bColumnCdeQtAnn.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdeQtAnn.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtAnn.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeQtAnn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtAnn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeQtAnn.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnCdeQtAnn.IconPackImg = null;
            this.bColumnCdeQtAnn.ListView = this.browseCde;
            this.bColumnCdeQtAnn.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeQtAnn.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeQtAnn.Text = "Qté annulée";
            this.bColumnCdeQtAnn.Width = 75;
            // 
            // bColumnCdePa
            // 
            this.bColumnCdePa.ChampSQL = "e.pa";
            this.bColumnCdePa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdePa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePa.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdePa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdePa.IconPackImg = null;
            this.bColumnCdePa.ListView = this.browseCde;
            this.bColumnCdePa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdePa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePa.Text = "PA HT commandé";
            this.bColumnCdePa.Width = 75;
            // 
            // bColumnCdePaRest
            // 
            this.bColumnCdePaRest.ChampSQL = "e.pa - e.patheo_liv - e.patheo_ann";
            this.bColumnCdePaRest.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdePaRest.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePaRest.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdePaRest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePaRest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdePaRest.IconPackImg = null;
            this.bColumnCdePaRest.ListView = this.browseCde;
            this.bColumnCdePaRest.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdePaRest.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePaRest.Text = "PA HT restant";
            this.bColumnCdePaRest.Width = 75;
            // 
            // bColumnCdePaTheo
            // 
            this.bColumnCdePaTheo.ChampSQL = "e.patheo_liv";
            this.bColumnCdePaTheo.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdePaTheo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePaTheo.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdePaTheo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePaTheo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdePaTheo.IconPackImg = null;
            this.bColumnCdePaTheo.InfoToolTip = "Prix d\'achat HT théorique reçu total";
            this.bColumnCdePaTheo.ListView = this.browseCde;
            this.bColumnCdePaTheo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdePaTheo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePaTheo.Text = "PA HT reçu théorique";
            this.bColumnCdePaTheo.Width = 75;
            // 
            // bColumnCdePvTheo
            // 
            this.bColumnCdePvTheo.ChampSQL = "e.pv";
            this.bColumnCdePvTheo.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnCdePvTheo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePvTheo.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdePvTheo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePvTheo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdePvTheo.IconPackImg = null;
            this.bColumnCdePvTheo.InfoToolTip = "Prix de vente théorique";
            this.bColumnCdePvTheo.ListView = this.browseCde;
            this.bColumnCdePvTheo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdePvTheo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdePvTheo.Text = "PV théorique";
            this.bColumnCdePvTheo.Width = 55;
            // 
            // bColumnCdeSymb2
            // 
            this.bColumnCdeSymb2.ChampSQL = "mon2.symbole";
            this.bColumnCdeSymb2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeSymb2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnCdeSymb2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeSymb2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnCdeSymb2.IconPackImg = null;
            this.bColumnCdeSymb2.ListView = this.browseCde;
            this.bColumnCdeSymb2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnCdeSymb2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnCdeSymb2.Text = "Seconde monnaie";
            this.bColumnCdeSymb2.Width = 75;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "MajAucun.png");
            this.imageList1.Images.SetKeyName(1, "MajPartielle.png");
            this.imageList1.Images.SetKeyName(2, "MajTotale.png");
            // 
            // bStyleCdeAucun
            // 
            this.bStyleCdeAucun.BackColor = System.Drawing.Color.White;
            this.bStyleCdeAucun.CadreColor = System.Drawing.Color.Black;
            this.bStyleCdeAucun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCdeAucun.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleCdeAucun.IconPackImg = null;
            this.bStyleCdeAucun.IconSize = 32;
            this.bStyleCdeAucun.ImageIndex = 0;
            this.bStyleCdeAucun.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleCdeAucun.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCdeAucun.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleCdePartiel
            // 
            this.bStyleCdePartiel.BackColor = System.Drawing.Color.White;
            this.bStyleCdePartiel.CadreColor = System.Drawing.Color.Black;
            this.bStyleCdePartiel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCdePartiel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleCdePartiel.IconPackImg = null;
            this.bStyleCdePartiel.IconSize = 32;
            this.bStyleCdePartiel.ImageIndex = 1;
            this.bStyleCdePartiel.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleCdePartiel.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCdePartiel.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleCdeTotal
            // 
            this.bStyleCdeTotal.BackColor = System.Drawing.Color.White;
            this.bStyleCdeTotal.CadreColor = System.Drawing.Color.Black;
            this.bStyleCdeTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCdeTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleCdeTotal.IconPackImg = null;
            this.bStyleCdeTotal.IconSize = 32;
            this.bStyleCdeTotal.ImageIndex = 2;
            this.bStyleCdeTotal.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleCdeTotal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCdeTotal.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vTabPageCde1
            // 
            this.vTabPageCde1.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCde1.Name = "vTabPageCde1";
            this.vTabPageCde1.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageCde1.Size = new System.Drawing.Size(579, 308);
            this.vTabPageCde1.TabIndex = 0;
            this.vTabPageCde1.Text = "Par collection / n° de commande";
            this.vToolTip.SetToolTip(this.vTabPageCde1, "");
            this.vTabPageCde1.UseVisualStyleBackColor = true;
            // 
            // vTabPageCde2
            // 
            this.vTabPageCde2.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCde2.Name = "vTabPageCde2";
            this.vTabPageCde2.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageCde2.Size = new System.Drawing.Size(579, 308);
            this.vTabPageCde2.TabIndex = 1;
            this.vTabPageCde2.Text = "Par date / magasin";
            this.vToolTip.SetToolTip(this.vTabPageCde2, "");
            this.vTabPageCde2.UseVisualStyleBackColor = true;
            // 
            // vTabPageCde3
            // 
            this.vTabPageCde3.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCde3.Name = "vTabPageCde3";
            this.vTabPageCde3.Size = new System.Drawing.Size(579, 308);
            this.vTabPageCde3.TabIndex = 2;
            this.vTabPageCde3.Text = "Par fournisseur / date";
            this.vToolTip.SetToolTip(this.vTabPageCde3, "");
            // 
            // vTabPageCde4
            // 
            this.vTabPageCde4.Location = new System.Drawing.Point(4, 22);
            this.vTabPageCde4.Name = "vTabPageCde4";
            this.vTabPageCde4.Size = new System.Drawing.Size(579, 308);
            this.vTabPageCde4.TabIndex = 3;
            this.vTabPageCde4.Text = "Par libellé";
            this.vToolTip.SetToolTip(this.vTabPageCde4, "");
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(524, 352);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 2;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // ListeCDE
            // 
            this.AcceptButton = this.vButtonTemplate1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(611, 387);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.vTabControlCde);
            this.Controls.Add(this.vButtonFermer);
            this.MinimumSize = new System.Drawing.Size(406, 317);
            this.Name = "ListeCDE";
            this.Text = "Liste des commandes";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControlCde.ResumeLayout(false);
            this.vTabPageCde0.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
