namespace SaisieCodeBarres.Receptions
{
    using ObnoTor;
    using RenraLix;
    using Browse;
    using Browse = global::Browse; // Browse.Browse names the control class, not a nested type of it
    using DesignProgress;
    using LienSGBDM;
    using LienSGBDM.UIs;
    using LoadResources;
    using logger;
    using Mouvements.ReceptionSurCommande;
    using Mouvements.Utilitaires;
    using RepClient;
    using RepCommon;
    using RepGestionBase;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using TemplateObjet;
    using MelnoBex;

    public class EnteteRec : TemplateRecord.RecordObjectControl, IEntBar
    {
        private IContainer components;
        private DatasRec _LocalDatas = new DatasRec();
        private List<string> _LignesCde = new List<string>();
        private string _Entmulti = "";
        private bool _OpenSaisie = true;
        private VLabel vLabelCoef;
        private VLabel vLabelMag;
        private VLabel vLabelColl;
        private VLabel vLabelLib;
        private VLabel vLabelDate;
        private VLabel vLabelType;
        private MelnoBex.AvComboBoxEnum vComboBoxTypeRec;
        private SchemaNumericUpDown schemaNumUpDownCoef;
        private AvRechFile AvRechFileMagasin;
        private AvRechFile AvRechFileCollection;
        private SchemaTextBox schemaTextBoxLib;
        private ObnoTor.AvDate avDate;
        private VGroupBox vGroupBoxEntete;
        private VTabControl vTabCtrlCde;
        private VTabPage tabPage1;
        private MelnoBex.Templates.VButtonTemplate buttonRemoveCde;
        private MelnoBex.Templates.VButtonTemplate buttonAddCde;
        private Browse.Browse browseCdeLiees;
        private BrowseColumnHeader bColumnCodeEnt;
        private BrowseColumnHeader bColumnDate;
        private BrowseColumnHeader bColumnLib;
        private BrowseColumnHeader bColumnMag;
        private BrowseColumnHeader bColumnColl;
        private VCheckBox vCheckBox1;
        private VButton vCal;
        private DatasRec _DatasRec;
        private ListeSaisie _ToRefresh;
        private decimal[] _Values;
        private int _TagValues;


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
            vLabelCoef = new MelnoBex.VLabel();
            vLabelMag = new MelnoBex.VLabel();
            vLabelColl = new MelnoBex.VLabel();
            vLabelLib = new MelnoBex.VLabel();
            vLabelDate = new MelnoBex.VLabel();
            vLabelType = new MelnoBex.VLabel();
            vComboBoxTypeRec = new MelnoBex.AvComboBoxEnum();
            schemaNumUpDownCoef = new LienSGBDM.UIs.SchemaNumericUpDown();
            AvRechFileMagasin = new RenraLix.AvRechFile();
            AvRechFileCollection = new RenraLix.AvRechFile();
            schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            avDate = new ObnoTor.AvDate();
            vGroupBoxEntete = new MelnoBex.VGroupBox();
            vCal = new MelnoBex.VButton();
            vCheckBox1 = new MelnoBex.VCheckBox();
            vTabCtrlCde = new MelnoBex.VTabControl();
            tabPage1 = new MelnoBex.VTabPage();
            buttonRemoveCde = new MelnoBex.Templates.VButtonTemplate();
            buttonAddCde = new MelnoBex.Templates.VButtonTemplate();
            browseCdeLiees = new Browse.Browse();
            bColumnCodeEnt = new Browse.BrowseColumnHeader();
            bColumnDate = new Browse.BrowseColumnHeader();
            bColumnLib = new Browse.BrowseColumnHeader();
            bColumnMag = new Browse.BrowseColumnHeader();
            bColumnColl = new Browse.BrowseColumnHeader();
            vGroupBoxEntete.SuspendLayout();
            vTabCtrlCde.SuspendLayout();
            tabPage1.SuspendLayout();
            SuspendLayout();
            // 
            // TableSchema
            // 
            TableSchema.Table = "entrecbar";
            // 
            // vLabelCoef
            // 
            vLabelCoef.AutoSize = true;
            vLabelCoef.BackColor = System.Drawing.Color.Transparent;
            vLabelCoef.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelCoef.Location = new System.Drawing.Point(184, 111);
            vLabelCoef.Name = "vLabelCoef";
            vLabelCoef.Size = new System.Drawing.Size(57, 13);
            vLabelCoef.TabIndex = 10;
            vLabelCoef.Text = "Coe&fficient";
            // 
            // vLabelMag
            // 
            vLabelMag.AutoSize = true;
            vLabelMag.BackColor = System.Drawing.Color.Transparent;
            vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelMag.Location = new System.Drawing.Point(3, 112);
            vLabelMag.Name = "vLabelMag";
            vLabelMag.Size = new System.Drawing.Size(47, 13);
            vLabelMag.TabIndex = 8;
            vLabelMag.Text = "&Magasin";
            // 
            // vLabelColl
            // 
            vLabelColl.AutoSize = true;
            vLabelColl.BackColor = System.Drawing.Color.Transparent;
            vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelColl.Location = new System.Drawing.Point(3, 68);
            vLabelColl.Name = "vLabelColl";
            vLabelColl.Size = new System.Drawing.Size(53, 13);
            vLabelColl.TabIndex = 4;
            vLabelColl.Text = "&Collection";
            // 
            // vLabelLib
            // 
            vLabelLib.AutoSize = true;
            vLabelLib.BackColor = System.Drawing.Color.Transparent;
            vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelLib.Location = new System.Drawing.Point(184, 68);
            vLabelLib.Name = "vLabelLib";
            vLabelLib.Size = new System.Drawing.Size(37, 13);
            vLabelLib.TabIndex = 6;
            vLabelLib.Text = "&Libellé";
            // 
            // vLabelDate
            // 
            vLabelDate.AutoSize = true;
            vLabelDate.BackColor = System.Drawing.Color.Transparent;
            vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelDate.Location = new System.Drawing.Point(184, 22);
            vLabelDate.Name = "vLabelDate";
            vLabelDate.Size = new System.Drawing.Size(30, 13);
            vLabelDate.TabIndex = 2;
            vLabelDate.Text = "&Date";
            // 
            // vLabelType
            // 
            vLabelType.AutoSize = true;
            vLabelType.BackColor = System.Drawing.Color.Transparent;
            vLabelType.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelType.Location = new System.Drawing.Point(3, 22);
            vLabelType.Name = "vLabelType";
            vLabelType.Size = new System.Drawing.Size(31, 13);
            vLabelType.TabIndex = 0;
            vLabelType.Text = "&Type";
            // 
            // vComboBoxTypeRec
            // 
            vComboBoxTypeRec.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            vComboBoxTypeRec.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            vComboBoxTypeRec.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            vComboBoxTypeRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            vComboBoxTypeRec.DropDownWidth = 196;
            vComboBoxTypeRec.Enumeration = "RepCommon.OpRec, RepCommon";
            vComboBoxTypeRec.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            vComboBoxTypeRec.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            vComboBoxTypeRec.FormattingEnabled = true;
            vComboBoxTypeRec.Location = new System.Drawing.Point(6, 38);
            vComboBoxTypeRec.Name = "vComboBoxTypeRec";
            vComboBoxTypeRec.Size = new System.Drawing.Size(160, 21);
            vComboBoxTypeRec.TabIndex = 1;
            vComboBoxTypeRec.SelectedIndexChanged += new System.EventHandler(vCboBxTypeRec_SelectedIndexChanged);
            // 
            // schemaNumUpDownCoef
            // 
            schemaNumUpDownCoef.BackColor = System.Drawing.SystemColors.Window;
            schemaNumUpDownCoef.Champs = "coef_pa ";
            schemaNumUpDownCoef.FileSchema = TableSchema;
            schemaNumUpDownCoef.ForeColor = System.Drawing.SystemColors.WindowText;
            schemaNumUpDownCoef.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            schemaNumUpDownCoef.Location = new System.Drawing.Point(187, 128);
            schemaNumUpDownCoef.Name = "schemaNumUpDownCoef";
            schemaNumUpDownCoef.Size = new System.Drawing.Size(83, 20);
            schemaNumUpDownCoef.TabIndex = 11;
            schemaNumUpDownCoef.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // AvRechFileMagasin
            // 
            AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            AvRechFileMagasin.IgnoreRef = "";
            AvRechFileMagasin.Location = new System.Drawing.Point(6, 128);
            AvRechFileMagasin.Name = "AvRechFileMagasin";
            AvRechFileMagasin.PreActiveRechereche = false;
            AvRechFileMagasin.Size = new System.Drawing.Size(160, 21);
            AvRechFileMagasin.TabIndex = 9;
            AvRechFileMagasin.TableToUse = AvRechFile.table.Magasin;
            AvRechFileMagasin.Titre = "";
            // 
            // AvRechFileCollection
            // 
            AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            AvRechFileCollection.IgnoreRef = "";
            AvRechFileCollection.Location = new System.Drawing.Point(6, 84);
            AvRechFileCollection.Name = "AvRechFileCollection";
            AvRechFileCollection.PreActiveRechereche = false;
            AvRechFileCollection.Size = new System.Drawing.Size(160, 21);
            AvRechFileCollection.TabIndex = 5;
            AvRechFileCollection.TableToUse = AvRechFile.table.Collection;
            AvRechFileCollection.Titre = "";
            // 
            // schemaTextBoxLib
            // 
            schemaTextBoxLib.Champs = "libelle";
            schemaTextBoxLib.FileSchema = TableSchema;
            schemaTextBoxLib.ForceColor = false;
            schemaTextBoxLib.Location = new System.Drawing.Point(187, 84);
            schemaTextBoxLib.Name = "schemaTextBoxLib";
            schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            schemaTextBoxLib.TabIndex = 7;
            // 
            // avDate
            // 
            avDate.BackColor = System.Drawing.SystemColors.Control;
            avDate.DateMin = null;
            avDate.Location = new System.Drawing.Point(187, 38);
            avDate.Name = "avDate";
            avDate.Size = new System.Drawing.Size(160, 21);
            avDate.TabIndex = 3;
            // 
            // vGroupBoxEntete
            // 
            vGroupBoxEntete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vGroupBoxEntete.BackColor = System.Drawing.Color.Transparent;
            vGroupBoxEntete.Controls.Add(vCal);
            vGroupBoxEntete.Controls.Add(vCheckBox1);
            vGroupBoxEntete.Controls.Add(vComboBoxTypeRec);
            vGroupBoxEntete.Controls.Add(avDate);
            vGroupBoxEntete.Controls.Add(schemaTextBoxLib);
            vGroupBoxEntete.Controls.Add(AvRechFileCollection);
            vGroupBoxEntete.Controls.Add(vLabelCoef);
            vGroupBoxEntete.Controls.Add(AvRechFileMagasin);
            vGroupBoxEntete.Controls.Add(vLabelMag);
            vGroupBoxEntete.Controls.Add(schemaNumUpDownCoef);
            vGroupBoxEntete.Controls.Add(vLabelColl);
            vGroupBoxEntete.Controls.Add(vLabelType);
            vGroupBoxEntete.Controls.Add(vLabelLib);
            vGroupBoxEntete.Controls.Add(vLabelDate);
            vGroupBoxEntete.Location = new System.Drawing.Point(0, 0);
            vGroupBoxEntete.Name = "vGroupBoxEntete";
            vGroupBoxEntete.Size = new System.Drawing.Size(355, 182);
            vGroupBoxEntete.TabIndex = 0;
            vGroupBoxEntete.TabStop = false;
            vGroupBoxEntete.Text = "Saisie de l'entête";
            // 
            // vCal
            // 
            vCal.IconSize = 32;
            vCal.ImageFromIconPack = "paramCalc16";
            vCal.Location = new System.Drawing.Point(276, 128);
            vCal.MultiLineLabel = true;
            vCal.Name = "vCal";
            vCal.Size = new System.Drawing.Size(21, 21);
            vCal.TabIndex = 16;
            vToolTip.SetToolTip(vCal, "Calcul du coefficient sur prix d'achat");
            vCal.UseVisualStyleBackColor = true;
            vCal.Click += new System.EventHandler(vCal_Click);
            // 
            // vCheckBox1
            // 
            vCheckBox1.AutoSize = true;
            vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            vCheckBox1.Enabled = false;
            vCheckBox1.ImageFromIconPack = null;
            vCheckBox1.Location = new System.Drawing.Point(6, 155);
            vCheckBox1.Name = "vCheckBox1";
            vCheckBox1.Size = new System.Drawing.Size(300, 17);
            vCheckBox1.TabIndex = 2;
            vCheckBox1.Text = "Utiliser les magasins renseignés dans les commandes liées";
            vCheckBox1.UseVisualStyleBackColor = true;
            vCheckBox1.CheckedChanged += new System.EventHandler(vCheckBox1_CheckedChanged);
            // 
            // vTabCtrlCde
            // 
            vTabCtrlCde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vTabCtrlCde.Controls.Add(tabPage1);
            vTabCtrlCde.Enabled = false;
            vTabCtrlCde.Location = new System.Drawing.Point(0, 188);
            vTabCtrlCde.Name = "vTabCtrlCde";
            vTabCtrlCde.SelectedIndex = 0;
            vTabCtrlCde.Size = new System.Drawing.Size(355, 202);
            vTabCtrlCde.TabIndex = 0;
            vToolTip.SetToolTip(vTabCtrlCde, "Liste des commandes liées");
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(buttonRemoveCde);
            tabPage1.Controls.Add(buttonAddCde);
            tabPage1.Controls.Add(browseCdeLiees);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(347, 176);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Commandes liées";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonRemoveCde
            // 
            buttonRemoveCde.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonRemoveCde.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            buttonRemoveCde.IconSize = 32;
            buttonRemoveCde.Image = null;
            buttonRemoveCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonRemoveCde.ImageFromIconPack = "Supprimer";
            buttonRemoveCde.Location = new System.Drawing.Point(83, 153);
            buttonRemoveCde.MultiLineLabel = true;
            buttonRemoveCde.Name = "buttonRemoveCde";
            buttonRemoveCde.Size = new System.Drawing.Size(83, 23);
            buttonRemoveCde.TabIndex = 2;
            buttonRemoveCde.Text = "&Supprimer";
            vToolTip.SetToolTip(buttonRemoveCde, "Supprime une commande");
            buttonRemoveCde.UseVisualStyleBackColor = true;
            buttonRemoveCde.Click += new System.EventHandler(buttonRemoveCde_Click);
            // 
            // buttonAddCde
            // 
            buttonAddCde.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonAddCde.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            buttonAddCde.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonAddCde.IconSize = 32;
            buttonAddCde.Image = null;
            buttonAddCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonAddCde.ImageFromIconPack = "Modifier";
            buttonAddCde.Location = new System.Drawing.Point(2, 153);
            buttonAddCde.MultiLineLabel = true;
            buttonAddCde.Name = "buttonAddCde";
            buttonAddCde.Size = new System.Drawing.Size(75, 23);
            buttonAddCde.TabIndex = 1;
            buttonAddCde.Text = "A&jouter";
            vToolTip.SetToolTip(buttonAddCde, "Ajoute une commande");
            buttonAddCde.UseVisualStyleBackColor = true;
            buttonAddCde.Click += new System.EventHandler(buttonAddCde_Click);
            // 
            // browseCdeLiees
            // 
            browseCdeLiees.ActiveLecture = false;
            browseCdeLiees.AllowDrop = true;
            browseCdeLiees.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            browseCdeLiees.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            browseCdeLiees.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            browseCdeLiees.BCreer = null;
            browseCdeLiees.BLien = null;
            browseCdeLiees.BModifier = null;
            browseCdeLiees.BSelect = null;
            browseCdeLiees.BSupprimer = null;
            browseCdeLiees.ColorDisable = System.Drawing.SystemColors.GrayText;
            browseCdeLiees.ColorFondTotal = System.Drawing.SystemColors.Window;
            browseCdeLiees.ColorGrille = System.Drawing.Color.LightGray;
            browseCdeLiees.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            browseCdeLiees.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            browseCdeLiees.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            browseCdeLiees.ColorTotal = System.Drawing.SystemColors.WindowText;
            browseCdeLiees.Columns.AddRange(new BrowseColumnHeader[] {
            bColumnCodeEnt,
            bColumnDate,
            bColumnLib,
            bColumnMag,
            bColumnColl});
            browseCdeLiees.DesActiveFiltre = true;
            browseCdeLiees.FenetrePop = false;
            browseCdeLiees.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            browseCdeLiees.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            browseCdeLiees.LinkedTabForms = null;
            browseCdeLiees.Location = new System.Drawing.Point(2, 0);
            browseCdeLiees.Name = "browseCdeLiees";
            browseCdeLiees.SelectNiveauTree = 0;
            browseCdeLiees.Size = new System.Drawing.Size(345, 147);
            browseCdeLiees.SqlAddTable = "entcde AS e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) " +
    "LEFT JOIN societe AS so ON (so.no_societe = m.no_societe) LEFT JOIN collection AS" +
    " c ON (c.no_collection = e.no_collection)";
            browseCdeLiees.SqlAddWhereAvancer = "";
            browseCdeLiees.SqlChampDeReference = "e.no_entcde";
            browseCdeLiees.SqlHavingFiltre = "";
            browseCdeLiees.SQLLien = "";
            browseCdeLiees.SupportLocalization = false;
            browseCdeLiees.TabIndex = 0;
            browseCdeLiees.TailleHeader = 20;
            browseCdeLiees.Tailleligne = 18;
            browseCdeLiees.TailleSupHeader = 20;
            browseCdeLiees.Text = "browse2";
            browseCdeLiees.TreeColumn = null;
            browseCdeLiees.TypeFormSaisie = "";
            // 
            // bColumnCodeEnt
            // 
            bColumnCodeEnt.ChampSQL = "e.code_ent";
            bColumnCodeEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnCodeEnt.ColForeColor = System.Drawing.Color.Black;
            bColumnCodeEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnCodeEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnCodeEnt.FormatChamp = Listes.ColumnCasing.Upper;
            bColumnCodeEnt.IconPackImg = null;
            bColumnCodeEnt.ImageIndex = 0;
            bColumnCodeEnt.InfoToolTip = "Code entête";
            bColumnCodeEnt.ListView = browseCdeLiees;
            bColumnCodeEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnCodeEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnCodeEnt.Text = "Code entête";
            bColumnCodeEnt.Width = 75;
            // 
            // bColumnDate
            // 
            bColumnDate.ChampSQL = "e.date_ent";
            bColumnDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnDate.ColForeColor = System.Drawing.Color.Black;
            bColumnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnDate.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnDate.FormatChamp = Listes.ColumnCasing.Date;
            bColumnDate.IconPackImg = null;
            bColumnDate.ListView = browseCdeLiees;
            bColumnDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnDate.Text = "Date";
            bColumnDate.Width = 90;
            // 
            // bColumnLib
            // 
            bColumnLib.ChampSQL = "e.libelle";
            bColumnLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnLib.ColForeColor = System.Drawing.Color.Black;
            bColumnLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnLib.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnLib.IconPackImg = null;
            bColumnLib.ListView = browseCdeLiees;
            bColumnLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnLib.Text = "Libellé";
            bColumnLib.Width = 90;
            // 
            // bColumnMag
            // 
            bColumnMag.ChampSQL = "m.nom";
            bColumnMag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnMag.ColForeColor = System.Drawing.Color.Black;
            bColumnMag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnMag.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnMag.IconPackImg = null;
            bColumnMag.ListView = browseCdeLiees;
            bColumnMag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnMag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnMag.Text = "Magasin";
            bColumnMag.Width = 75;
            // 
            // bColumnColl
            // 
            bColumnColl.ChampSQL = "c.libelle";
            bColumnColl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnColl.ColForeColor = System.Drawing.Color.Black;
            bColumnColl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnColl.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnColl.IconPackImg = null;
            bColumnColl.ListView = browseCdeLiees;
            bColumnColl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnColl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bColumnColl.Text = "Collection";
            bColumnColl.Width = 75;
            // 
            // EnteteRec
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(vTabCtrlCde);
            Controls.Add(vGroupBoxEntete);
            MinimumSize = new System.Drawing.Size(355, 390);
            Name = "EnteteRec";
            Size = new System.Drawing.Size(355, 390);
            ApresLectureXml += new System.EventHandler(EnteteRec_ApresLectureXml);
            AvantSauvegardXml += new System.EventHandler(EnteteRec_AvantSauvegardXml);
            vGroupBoxEntete.ResumeLayout(false);
            vGroupBoxEntete.PerformLayout();
            vTabCtrlCde.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ResumeLayout(false);

        }



        public EnteteRec()
        {
            InitializeComponent();
            _DatasRec = new DatasRec();
            this.vComboBoxTypeRec.SelectedItem = this._DatasRec.Type;
            this.avDate.Date = this._DatasRec.Date;
            this.schemaTextBoxLib.Text = this._DatasRec.Libelle;
            this.AvRechFileCollection.Choix = this._DatasRec.No_Collection;
            this.AvRechFileMagasin.Choix = this._DatasRec.No_Magasin;
            this.schemaNumUpDownCoef.Value = this._DatasRec.Coeff;
            Browse.AutoFormat.ForceFormat(this.bColumnMag, FormatHeaderType.Magasin, "m", "so");
            Browse.AutoFormat.ForceFormat(this.bColumnColl, FormatHeaderType.Collection, "c");
            Browse.AutoFormat.ForceFormat(this.bColumnCodeEnt, FormatHeaderType.Code_Ent, "e");
        }

        public bool OpenSaisie
        {
            get { return _OpenSaisie; }
            set { _OpenSaisie = value; }
        }
        protected override string GetSQLTableName()
        {
            return "entrecbar";
        }

        private void EnteteRec_AvantSauvegardXml(object sender, System.EventArgs e)
        {

            Parametre.CurrentUser.ConfortParams.SetParam("Entête de réceptions CB", "Type Rec",
            this.vComboBoxTypeRec.SelectedIndex);
        }

        private void EnteteRec_ApresLectureXml(object sender, System.EventArgs e)
        {

            this.vComboBoxTypeRec.SelectedIndex = (int)Parametre.CurrentUser.ConfortParams.GetParam("Entête de réceptions CB", "Type Rec", 0);
        }

        protected override string GetTitleOnCreate()
        {
            return "Création d'une saisie de codes barres";
        }

        protected override string GetTitleOnUpdate()
        {
            return "Modification d'une saisie de codes barres";
        }

        public override void SetBrowseContext(object Data)
        {
            this._ToRefresh = (ListeSaisie)Data;
        }

        public override void LoadData(object Ref)
        {
            base.LoadData(Ref);

            if (Ref.ToString() != "")
            {
                Traitment Traitement = new Traitment();
                Traitement.ContextData = Ref.ToString();
                Traitement.TraitmentProc += new Traitment.TraitmentEventHandler(loadEntete_TraitmentProc);
                Traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadEntete_TraitmentComplete);

                Traitement.BeginExecute(this.FindForm());
            }
        }

        private void loadEntete_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            string NoEntRec = Convert.ToString(Source.ContextData);
            string NoEntRecSql = NoEntRec.Replace("'", "''");
            StringBuilder sbEntRec = new StringBuilder();
            sbEntRec.Append("SELECT e.no_entrecbar, e.no_magasin, e.no_collection, e.date, e.libelle, e.flag, e.coef_pa, e.maj ");
            sbEntRec.Append("FROM entrecbar AS e ");
            sbEntRec.AppendFormat("WHERE e.no_entrecbar = '{0}'", NoEntRecSql);

            StringBuilder sbEntCde = new StringBuilder();
            sbEntCde.AppendFormat("SELECT no_entcde FROM lienrecbar WHERE no_entrecbar = '{0}'", NoEntRecSql);

            IDbConnection Cnx = SGBDM.ListeConnexions.GetConnection(Source);
            try
            {
                InstUpdateNoInterne updateCbOnRec = new InstUpdateNoInterne("entrecbar", new Field[] { new Field("maj", -1) }, NoEntRec);

                SGBDM.SendToReplicateur(base.FindForm(), LoadPack.Translate("Utilisation de l'entête"), ApresUpdateCB, updateCbOnRec);

                SQLQuery sqlEntEnt = new SQLQuery(1, sbEntRec.ToString());
                SQLQuery sqlEntCde = new SQLQuery(2, sbEntCde.ToString());

                SQLDirectReader reader = new SQLDirectReader(Cnx, new SQLQuery[] { sqlEntEnt, sqlEntCde });
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
                reader.Execute(Source);

            }
            finally
            {
                SGBDM.ListeConnexions.Delock(Cnx);
            }

        }

        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {

            switch (SqlDataResult.Query.UID)
            {
                default: break;

                case 1:

                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        _DatasRec.Reference = SqlDataResult.DataReader.GetString(0);
                        if (!SqlDataResult.DataReader.IsDBNull(1))
                        {
                            _DatasRec.No_Magasin = SqlDataResult.DataReader.GetString(1);
                        }
                        if (!SqlDataResult.DataReader.IsDBNull(2))
                        {
                            _DatasRec.No_Collection = SqlDataResult.DataReader.GetString(2);
                        }

                        _DatasRec.Date = SqlDataResult.DataReader.GetDateTime(3);
                        _DatasRec.Libelle = SqlDataResult.DataReader.GetString(4);
                        _DatasRec.Type = (OpRec)SqlDataResult.DataReader.GetInt32(5);
                        _DatasRec.Coeff = SqlDataResult.DataReader.GetDecimal(6);
                        _DatasRec.MAJ = (OpMaj)SqlDataResult.DataReader.GetInt32(7);
                    }

                    break;

                case 2:

                    if (_DatasRec.Type == OpRec.RC)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            _LignesCde.Add(SqlDataResult.DataReader.GetString(0));
                        }
                    }
                    break;
            }
        }


        private void loadEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error != null) return;

            if (_DatasRec.No_Collection == null)
            {
                _DatasRec.No_Collection = "";
                AvRechFileCollection.ResetObject();
            }
            else
            {
                AvRechFileCollection.Choix = _DatasRec.No_Collection;
            }

            if (_DatasRec.No_Magasin != null)
            {
                AvRechFileMagasin.Choix = _DatasRec.No_Magasin;
            }
            else
            {
                AvRechFileMagasin.Choix = "";
                vCheckBox1.Checked = true;
            }
            this.avDate.Date = this._DatasRec.Date;
            this.schemaTextBoxLib.Text = this._DatasRec.Libelle;
            this.vComboBoxTypeRec.SelectedItem = this._DatasRec.Type;
            this.schemaNumUpDownCoef.Value = this._DatasRec.Coeff;

            if (_LignesCde.Count > 0) UpdateBrowseCde();
            vCal.Enabled = false;

        }

        private void UpdateBrowseCde()
        {
            if (_LignesCde.Count == 0)
            {
                this.browseCdeLiees.SqlAddWhere = "e.no_entcde = -1";
                _Entmulti = "";
            }
            else
            {
                this.browseCdeLiees.SqlAddWhere = string.Format("e.no_entcde IN ({0})", StringSQL.GenerationIN(_LignesCde));
            }

            this.browseCdeLiees.GeneListe();
        }

        private void vCboBxTypeRec_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (this.vComboBoxTypeRec.SelectedIndex != 0) //"sur commande" sélectionnée (dernier élement de la combobox) ?
            {
                this.vCheckBox1.Enabled = true;
                this.vTabCtrlCde.Enabled = true;

                if (_LignesCde.Count > 0)
                {
                    browseCdeLiees.GeneListe();
                }
            }
            else
            {
                this.vTabCtrlCde.Enabled = false;
                this.vCheckBox1.Enabled = false;
            }
        }
        private void vCheckBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.vCheckBox1.Checked == true)
            { this.AvRechFileMagasin.Enabled = false; }
            else
            { this.AvRechFileMagasin.Enabled = true; }
        }

        private void buttonAddCde_Click(object sender, EventArgs e)
        {
            SelectionCde selectCdeForm = new SelectionCde(_Entmulti);
            selectCdeForm.Show(this);
            selectCdeForm.Closing += new CancelEventHandler(selectCde_Closing);
        }

        private void selectCde_Closing(object sender, CancelEventArgs e)
        {
            string NoEntCde = ((SelectionCde)sender).No_EntCde;

            if (NoEntCde != "" && _LignesCde.Contains(NoEntCde) == false)
            {
                _Entmulti = ((SelectionCde)sender).Entmulti;
                _LignesCde.Add(NoEntCde);
                UpdateBrowseCde();
            }
        }

        private void buttonRemoveCde_Click(object sender, EventArgs e)
        {
            if (this.browseCdeLiees.SelectValide() == true)
            {
                _LignesCde.Remove(Convert.ToString(this.browseCdeLiees.ChampDeReference));
                UpdateBrowseCde();
            }
        }

        protected override bool CheckData()
        {
            bool ret = true;

            // ajout de la prise en compte de la connaissance etat_maj
            if ((this._DatasRec.MAJ >= OpMaj.Partielle) && (this._DatasRec.Type != (OpRec)vComboBoxTypeRec.SelectedItem))
            {
                ret = MessageBox.Show(this.FindForm(), LoadPack.Translate("Vous avez changé le type d'un bon qui a précédemment été mis à jour. Souhaitez-vous conserver ce choix et continuer ?"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

            if (this.schemaTextBoxLib.Text == "" == true)
            {
                new VCtrlHotSpot(this.schemaTextBoxLib, 150994945);
                ret = false;
            }

            if (this.avDate.Date.Year < 1800 == true)
            {
                new VCtrlHotSpot(this.avDate, 150994945);
                ret = false;
            }

            if ((this.vCheckBox1.Checked == false) && (!AvRechFileMagasin.CheckMustExist(true)))
            {
                ret = false;
            }

            if (this.schemaNumUpDownCoef.Value <= 0 == true)
            {
                new VCtrlHotSpot(this.schemaNumUpDownCoef, 150994946);
                ret = false;
            }

            if ((this.vComboBoxTypeRec.SelectedIndex == 1)
            && ((this.browseCdeLiees.Items.Count == 0)))
            {
                new VCtrlHotSpot(this.browseCdeLiees, 150994945);
                ret = false;
            }
            return ret;
        }

        public override void SaveData()
        {
            if (CheckData() == false) return;

            this._LocalDatas.Reference = this._Reference.ToString();
            this._LocalDatas.Type = (OpRec)this.vComboBoxTypeRec.SelectedItem;
            this._LocalDatas.Date = this.avDate.Date;
            this._LocalDatas.Libelle = this.schemaTextBoxLib.Text;
            this._LocalDatas.No_Collection = this.AvRechFileCollection.Choix;
            if (this.AvRechFileMagasin.Choix != "")
            {
                this._LocalDatas.No_Magasin = this.AvRechFileMagasin.Choix;
            }
            else
            {
                this._LocalDatas.No_Magasin = "%nil%";
            }
            this._LocalDatas.Coeff = this.schemaNumUpDownCoef.Value;
            this._LocalDatas.ToRefresh = this._ToRefresh;
            this._LocalDatas.CdesLiees = this._LignesCde;

            Instruction instruction;
            if ((this._Reference.ToString() != "") && !_DatasRec.IsSame(_LocalDatas))
            {
                _DatasRec.bHasBeenModified = true;
                _DatasRec = _LocalDatas;

                instruction = this._DatasRec.GetInstructionUpdate();

                if (_OpenSaisie == false)
                {
                    ((InstructionIU)instruction).Fields.Add(new Field("maj", 0));
                }

                SGBDM.SendToReplicateur(base.FindForm(), LoadPack.Translate("Modification de l'entête"), ApresUpdateCBFin, instruction);
            }
            else
            {
                Form OldParent = GetWindow().Owner;

                _ValidatedRecord = false;

                GetWindow().Visible = (this._Reference.ToString() != "");
                VForm Saisie = new SaisieReception(_LocalDatas);
                Saisie.ApresParentReactive += new EventHandler(SaisieRec_ApresParentReactive);
                Saisie.ShowOwned(OldParent);
            }
        }

        private void SaisieRec_ApresParentReactive(object sender, System.EventArgs e)
        {
            if (_LocalDatas.Reference != "")
            {
                _ValidatedRecord = true;
                _Reference = _LocalDatas.Reference;
            }

            if (GetWindow() != null)
                GetWindow().Close();
        }

        private void ApresUpdateCB(RepMessage Message)
        {
            if ((int)Message.AnswerCode != 250)
            {
                throw new UEG_Exception(16777246, new object[] { Message.StrErr });
            }
        }

        private void ApresUpdateCBFin(RepMessage Message)
        {
            if ((int)Message.AnswerCode != 250)
            {
                throw new UEG_Exception(16777246, new object[] { Message.StrErr });
            }

            Form OldParent = this.GetWindow().Owner;
            _ValidatedRecord = true;

            this.GetWindow().Visible = false;

            VForm Saisie = new SaisieReception(_LocalDatas);
            Saisie.ApresParentReactive += new EventHandler(SaisieRec_ApresParentReactive2);

            if (this._OpenSaisie == true)
            {
                Saisie.ShowOwned(OldParent);
            }
            else
            {
                if (this.GetWindow() != null)
                    this.GetWindow().Close();
            }
        }

        private void SaisieRec_ApresParentReactive2(object sender, System.EventArgs e)
        {
            if (this.GetWindow() != null)
                this.GetWindow().Close();
        }

		#region calcul coef sur prix d'achat
		private void vCal_Click(object sender, System.EventArgs e)
        {
            // Gestion de la saisie du calcul du coef sur prix d'achat
            CalCulCoef CalCoef = new CalCulCoef();

            CalCoef.ApresParentReactive += new EventHandler(CalCulCoef_ApresParentReactive);
			CalCoef.SetValues(this._Values);
			CalCoef.ShowOwned(FindForm());
        }
        void CalCulCoef_ApresParentReactive(object sender, System.EventArgs e)
        {
            CalCulCoef Saisie = (CalCulCoef)sender;

            if (Saisie.DialogResult == DialogResult.OK)
            {
                this.schemaNumUpDownCoef.Value = Saisie.Coef;
				this._Values		= Saisie.GetValues(ref this._TagValues);
            }
        }
        #endregion
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Instructions instructions = new Instructions();
            for (int index = 0; index < reference.Length; index++)
            {
                instructions.Add(InstructionsDelete(Convert.ToString(reference[index]), Convert.ToString(Quarantaine[index])));
            }
            foreach (object addon in (object[])base.GetWindow().LoadedAddons)
            {
                if (addon is TemplateRecord.IRecordInstructionsPlugin)
                    ((TemplateRecord.IRecordInstructionsPlugin)addon).OnInstructionsDelete(this, DeleteTraitment, reference, instructions);
            }

            RepMessage Answer = SGBDM.SendToReplicateur(DeleteTraitment, instructions, No_Magasins);
            if ((int)Answer.AnswerCode != 250)
                throw new RepException(Answer);
        }


        public Instruction InstructionsDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.EntRecBar(reference, Quarantaine);
        }



    }
}
