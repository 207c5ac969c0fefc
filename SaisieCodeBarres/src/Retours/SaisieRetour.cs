/*
 * Lets a user build a supplier return slip by scanning barcodes: a header (type, date, collection,
 * label, store) above a list of scanned lines with quantities. The constructor loads the slip data
 * into the header and points the list at the slip's lines. Each scan goes through CheckDatas and
 * RecordCB, which send an add, an insert or an update to the replicator; ApresSauvegardeCB then
 * takes the new slip number, reloads the list and clears the entry fields. _DatasRet,
 * _RefCodeBarres and _Valide are shared by these handlers and decide between adding and updating,
 * and when a manual quantity may be recorded. Closing the form sends a background update on the
 * slip header and refreshes the parent list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObnoTor;
using LectureCodeBarres;
using static LectureCodeBarres.QueVeuxTu;
using MelnoBex;

using RepCommon;
using RepClient;
using RepGestionBase.Replication;
using RepGestionBase;
using GestionBase;
using Listes;
using RenraLix;
using TemplateObjet;
using LoadResources;
using DesignProgress;

using TypeColonne = Browse.BrowseColumnHeader;
using MelnoBex.Templates;
using Filters;
using LienSGBDM;
using LienSGBDM.UIs;
using Browse;


namespace SaisieCodeBarres.Retours
{
    /// <summary>
    /// Entry form for one return slip; the caller supplies the slip data, and the form keeps it up
    /// to date as lines and header changes are saved.
    /// </summary>
    public class SaisieRetour : VForm
    {
        /// <summary>
        /// Holds components that have no window, such as fileSchemaCode, so that Dispose can
        /// release them together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private VSeparator vSeparator1;
        private VLabel vLabelMag;
        private VLabel vLabelColl;
        private VLabel vLabelType;
        private VLabel vLabelLib;
        private VLabel vLabelDate;
        private VGroupBox vGroupBoxNewCB;
        private VGroupBox vGroupBoxListCB;
        private BrowseColumnHeader bColCode;
        private BrowseColumnHeader bColQteD;
        private BrowseColumnHeader bColCodeModele;
        private BrowseColumnHeader bColLibModele;
        private BrowseColumnHeader bColLibCritere;
        private BrowseColumnHeader bColNiv1;
        private BrowseColumnHeader bColNiv2;
        private BrowseColumnHeader bColNiv3;
        private BrowseColumnHeader bColNiv4;
        private BrowseColumnHeader bColTaille;
        private BrowseColumnHeader bColMarque;
        private BrowseColumnHeader bColRFS;
        private BrowseColumnHeader bColCat1;
        private BrowseColumnHeader bColCat2;
        private BrowseColumnHeader bColCat3;
        private BrowseColumnHeader bColCat4;
        private VRetractGroup2 vRetractGroup21;
        private AvComboBoxEnum vComboBoxTypeRec;
        private AvDate avDate;
        private SchemaTextBox schemaTextBoxLib;
        private AvRechFile AvRechFileCollection;
        private AvRechFile AvRechFileMagasin;
        private SchemaNumericUpDown schemaNumSaisieQte;
        private VButtonTemplate vButtonBrowseModif;
        private VButtonTemplate vButtonBrowseDel;
        private Browse.Browse browseCb;
        private VLabel vLabelCB;
        private VCheckBox vCheckBoxQteAuto;
        private VLabel vLabelQte;
        private VPanel vPanelSaisieCB;
        private VButton vButtonEntSave;
        private ControlCode controlCodeBarres;
        private VButton vButtonEntModif;
        private VPanel vPanelEnteteFields;
        private VButtonTemplate vButtonFermer;
        private FileSchema fileSchemaCode;
        private VPanel vPanelMain;

        /// <summary>
        /// Releases the component container only on an explicit dispose; the base class then
        /// disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The start state matches automatic quantity mode:
        /// the box is checked and the quantity is disabled at 1. The header fields and both header
        /// buttons start disabled. The list's Modifier and Supprimer buttons raise
        /// EventModification and EventSuppression. The column order matters elsewhere: data[0] is
        /// the code and data[1] the quantity in browseCb_EventModification. Fermer is also the
        /// cancel button, so the Escape key closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieRetour));
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vGroupBoxNewCB = new MelnoBex.VGroupBox();
            this.controlCodeBarres = new LectureCodeBarres.ControlCode();
            this.fileSchemaCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vCheckBoxQteAuto = new MelnoBex.VCheckBox();
            this.schemaNumSaisieQte = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelQte = new MelnoBex.VLabel();
            this.vLabelCB = new MelnoBex.VLabel();
            this.vButtonBrowseModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonBrowseDel = new MelnoBex.Templates.VButtonTemplate();
            this.browseCb = new Browse.Browse();
            this.bColCode = new Browse.BrowseColumnHeader();
            this.bColQteD = new Browse.BrowseColumnHeader();
            this.bColCodeModele = new Browse.BrowseColumnHeader();
            this.bColLibModele = new Browse.BrowseColumnHeader();
            this.bColLibCritere = new Browse.BrowseColumnHeader();
            this.bColNiv1 = new Browse.BrowseColumnHeader();
            this.bColNiv2 = new Browse.BrowseColumnHeader();
            this.bColNiv3 = new Browse.BrowseColumnHeader();
            this.bColNiv4 = new Browse.BrowseColumnHeader();
            this.bColTaille = new Browse.BrowseColumnHeader();
            this.bColMarque = new Browse.BrowseColumnHeader();
            this.bColRFS = new Browse.BrowseColumnHeader();
            this.bColCat1 = new Browse.BrowseColumnHeader();
            this.bColCat2 = new Browse.BrowseColumnHeader();
            this.bColCat3 = new Browse.BrowseColumnHeader();
            this.bColCat4 = new Browse.BrowseColumnHeader();
            this.vGroupBoxListCB = new MelnoBex.VGroupBox();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vPanelEnteteFields = new MelnoBex.VPanel();
            this.vComboBoxTypeRec = new MelnoBex.AvComboBoxEnum();
            this.vLabelDate = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vLabelType = new MelnoBex.VLabel();
            this.avDate = new ObnoTor.AvDate();
            this.vLabelColl = new MelnoBex.VLabel();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.AvRechFileCollection = new RenraLix.AvRechFile();
            this.vLabelMag = new MelnoBex.VLabel();
            this.AvRechFileMagasin = new RenraLix.AvRechFile();
            this.vButtonEntModif = new MelnoBex.VButton();
            this.vButtonEntSave = new MelnoBex.VButton();
            this.vPanelSaisieCB = new MelnoBex.VPanel();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vPanelMain = new MelnoBex.VPanel();
            this.vGroupBoxNewCB.SuspendLayout();
            this.vGroupBoxListCB.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vPanelEnteteFields.SuspendLayout();
            this.vPanelSaisieCB.SuspendLayout();
            this.vPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vSeparator1.Location = new System.Drawing.Point(0, 139);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(552, 10);
            this.vSeparator1.TabIndex = 1;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vGroupBoxNewCB
            // 
            this.vGroupBoxNewCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxNewCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxNewCB.Controls.Add(this.controlCodeBarres);
            this.vGroupBoxNewCB.Controls.Add(this.vCheckBoxQteAuto);
            this.vGroupBoxNewCB.Controls.Add(this.schemaNumSaisieQte);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelQte);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelCB);
            this.vGroupBoxNewCB.Location = new System.Drawing.Point(0, 185);
            this.vGroupBoxNewCB.Name = "vGroupBoxNewCB";
            this.vGroupBoxNewCB.Size = new System.Drawing.Size(552, 53);
            this.vGroupBoxNewCB.TabIndex = 0;
            this.vGroupBoxNewCB.TabStop = false;
            this.vGroupBoxNewCB.Text = "Nouveau code barres";
            this.vToolTip.SetToolTip(this.vGroupBoxNewCB, "");
            // 
            // controlCodeBarres
            // 
            this.controlCodeBarres.Champs = "code";
            this.controlCodeBarres.FileSchema = this.fileSchemaCode;
            this.controlCodeBarres.ForceColor = false;
            this.controlCodeBarres.KeepDisplay = true;
            this.controlCodeBarres.Location = new System.Drawing.Point(76, 25);
            this.controlCodeBarres.Name = "controlCodeBarres";
            this.controlCodeBarres.Size = new System.Drawing.Size(151, 20);
            this.controlCodeBarres.TabIndex = 1;
            this.vToolTip.SetToolTip(this.controlCodeBarres, "");
            this.controlCodeBarres.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCodeBarres.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCodeBarres_EvRechercheTerminee);
            // 
            // fileSchemaCode
            // 
            this.fileSchemaCode.Table = "code";
            // 
            // vCheckBoxQteAuto
            // 
            this.vCheckBoxQteAuto.AutoSize = true;
            this.vCheckBoxQteAuto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxQteAuto.Checked = true;
            this.vCheckBoxQteAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxQteAuto.ImageFromIconPack = null;
            this.vCheckBoxQteAuto.Location = new System.Drawing.Point(367, 27);
            this.vCheckBoxQteAuto.Name = "vCheckBoxQteAuto";
            this.vCheckBoxQteAuto.Size = new System.Drawing.Size(73, 17);
            this.vCheckBoxQteAuto.TabIndex = 4;
            this.vCheckBoxQteAuto.TabStop = false;
            this.vCheckBoxQteAuto.Text = "Qté. &auto.";
            this.vToolTip.SetToolTip(this.vCheckBoxQteAuto, "Cocher pour appliquer automatiquement une quantité au code barres");
            this.vCheckBoxQteAuto.UseVisualStyleBackColor = true;
            this.vCheckBoxQteAuto.CheckedChanged += new System.EventHandler(this.vChkBxAuto_CheckedChanged);
            // 
            // schemaNumSaisieQte
            // 
            this.schemaNumSaisieQte.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumSaisieQte.Enabled = false;
            this.schemaNumSaisieQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumSaisieQte.Location = new System.Drawing.Point(303, 24);
            this.schemaNumSaisieQte.Name = "schemaNumSaisieQte";
            this.schemaNumSaisieQte.Size = new System.Drawing.Size(58, 20);
            this.schemaNumSaisieQte.TabIndex = 3;
            this.vToolTip.SetToolTip(this.schemaNumSaisieQte, "");
            this.schemaNumSaisieQte.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.schemaNumSaisieQte.Validated += new System.EventHandler(this.schemaNumSaisieQte_Validated);
            // 
            // vLabelQte
            // 
            this.vLabelQte.AutoSize = true;
            this.vLabelQte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelQte.Enabled = false;
            this.vLabelQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelQte.Location = new System.Drawing.Point(250, 27);
            this.vLabelQte.Name = "vLabelQte";
            this.vLabelQte.Size = new System.Drawing.Size(47, 13);
            this.vLabelQte.TabIndex = 2;
            this.vLabelQte.Text = "&Quantité";
            this.vToolTip.SetToolTip(this.vLabelQte, "");
            // 
            // vLabelCB
            // 
            this.vLabelCB.AutoSize = true;
            this.vLabelCB.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCB.Location = new System.Drawing.Point(6, 28);
            this.vLabelCB.Name = "vLabelCB";
            this.vLabelCB.Size = new System.Drawing.Size(64, 13);
            this.vLabelCB.TabIndex = 0;
            this.vLabelCB.Text = "Code &barres";
            this.vToolTip.SetToolTip(this.vLabelCB, "");
            // 
            // vButtonBrowseModif
            // 
            this.vButtonBrowseModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonBrowseModif.IconSize = 32;
            this.vButtonBrowseModif.Image = null;
            this.vButtonBrowseModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseModif.ImageFromIconPack = "Modifier";
            this.vButtonBrowseModif.Location = new System.Drawing.Point(6, 150);
            this.vButtonBrowseModif.MultiLineLabel = true;
            this.vButtonBrowseModif.Name = "vButtonBrowseModif";
            this.vButtonBrowseModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonBrowseModif.TabIndex = 1;
            this.vButtonBrowseModif.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonBrowseModif, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonBrowseModif.UseVisualStyleBackColor = true;
            // 
            // vButtonBrowseDel
            // 
            this.vButtonBrowseDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseDel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonBrowseDel.IconSize = 32;
            this.vButtonBrowseDel.Image = null;
            this.vButtonBrowseDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseDel.ImageFromIconPack = "Supprimer";
            this.vButtonBrowseDel.Location = new System.Drawing.Point(87, 150);
            this.vButtonBrowseDel.MultiLineLabel = true;
            this.vButtonBrowseDel.Name = "vButtonBrowseDel";
            this.vButtonBrowseDel.Size = new System.Drawing.Size(83, 23);
            this.vButtonBrowseDel.TabIndex = 2;
            this.vButtonBrowseDel.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonBrowseDel, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonBrowseDel.UseVisualStyleBackColor = true;
            // 
            // browseCb
            // 
            this.browseCb.ActiveLecture = false;
            this.browseCb.AllowDrop = true;
            this.browseCb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCb.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCb.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCb.BCreer = null;
            this.browseCb.BLien = null;
            this.browseCb.BModifier = this.vButtonBrowseModif;
            this.browseCb.BSelect = null;
            this.browseCb.BSupprimer = this.vButtonBrowseDel;
            this.browseCb.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCb.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCb.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCb.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCb.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCb.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCb.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCb.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCode,
            this.bColQteD,
            this.bColCodeModele,
            this.bColLibModele,
            this.bColLibCritere,
            this.bColNiv1,
            this.bColNiv2,
            this.bColNiv3,
            this.bColNiv4,
            this.bColTaille,
            this.bColMarque,
            this.bColRFS,
            this.bColCat1,
            this.bColCat2,
            this.bColCat3,
            this.bColCat4});
            this.browseCb.DesActiveFiltre = true;
            this.browseCb.FenetrePop = false;
            this.browseCb.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCb.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCb.LigneTotal = true;
            this.browseCb.LinkedTabForms = null;
            this.browseCb.Location = new System.Drawing.Point(9, 19);
            this.browseCb.Name = "browseCb";
            this.browseCb.SelectNiveauTree = ((byte)(0));
            this.browseCb.SelectParClickDroit = true;
            this.browseCb.Size = new System.Drawing.Size(537, 125);
            this.browseCb.SqlAddOrder = "mvt.no_mvtcode";
            this.browseCb.SqlAddTable = resources.GetString("browseCb.SqlAddTable");
            this.browseCb.SqlAddWhereAvancer = "";
            this.browseCb.SqlChampDeReference = "mvt.no_mvtcode";
            this.browseCb.SqlHavingFiltre = "";
            this.browseCb.SQLLien = "";
            this.browseCb.SupportLocalization = false;
            this.browseCb.TabIndex = 0;
            this.browseCb.TailleHeader = 20;
            this.browseCb.Tailleligne = 18;
            this.browseCb.TailleSupHeader = 20;
            this.browseCb.Text = "browseCb";
            this.vToolTip.SetToolTip(this.browseCb, "");
            this.browseCb.TreeColumn = null;
            this.browseCb.TypeFormSaisie = "";
            this.browseCb.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCb_SelectedIndexChanged);
            this.browseCb.EventModification += new Listes.EventData(this.browseCb_EventModification);
            this.browseCb.EventSuppression += new Listes.EventData(this.browseCb_EventSuppression);
            // 
            // bColCode
            // 
            this.bColCode.ChampSQL = "mvt.code";
            this.bColCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ColForeColor = System.Drawing.Color.Black;
            this.bColCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCode.FormatChamp = Listes.ColumnCasing.Code;
            this.bColCode.IconPackImg = null;
            this.bColCode.ListView = this.browseCb;
            this.bColCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.Text = "Codes barres";
            this.bColCode.Width = 150;
            // 
            // bColQteD
            // 
            this.bColQteD.AutoTotal = true;
            this.bColQteD.ChampSQL = "mvt.qte_d";
            this.bColQteD.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColQteD.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.ColForeColor = System.Drawing.Color.Black;
            this.bColQteD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColQteD.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColQteD.IconPackImg = null;
            this.bColQteD.ListView = this.browseCb;
            this.bColQteD.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColQteD.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.Text = "Quantité";
            this.bColQteD.Width = 60;
            // 
            // bColCodeModele
            // 
            this.bColCodeModele.ChampSQL = "mod.code_modele";
            this.bColCodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ColForeColor = System.Drawing.Color.Black;
            this.bColCodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCodeModele.IconPackImg = null;
            this.bColCodeModele.ListView = this.browseCb;
            this.bColCodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.Text = "Code modèle";
            this.bColCodeModele.Width = 70;
            // 
            // bColLibModele
            // 
            this.bColLibModele.ChampSQL = "mod.libelle";
            this.bColLibModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ColForeColor = System.Drawing.Color.Black;
            this.bColLibModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibModele.IconPackImg = null;
            this.bColLibModele.ListView = this.browseCb;
            this.bColLibModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.Text = "Libellé modèle";
            this.bColLibModele.Width = 70;
            // 
            // bColLibCritere
            // 
            this.bColLibCritere.ChampSQL = "crit.libelle";
            this.bColLibCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ColForeColor = System.Drawing.Color.Black;
            this.bColLibCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibCritere.IconPackImg = null;
            this.bColLibCritere.ListView = this.browseCb;
            this.bColLibCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.Text = "Libellé critère";
            this.bColLibCritere.Width = 70;
            // 
            // bColNiv1
            // 
            this.bColNiv1.ChampSQL = "n1.libelle";
            this.bColNiv1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv1.IconPackImg = null;
            this.bColNiv1.ListView = this.browseCb;
            this.bColNiv1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.Text = "Niveau 1";
            this.bColNiv1.Width = 60;
            // 
            // bColNiv2
            // 
            this.bColNiv2.ChampSQL = "n2.libelle";
            this.bColNiv2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv2.IconPackImg = null;
            this.bColNiv2.ListView = this.browseCb;
            this.bColNiv2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.Text = "Niveau 2";
            this.bColNiv2.Width = 60;
            // 
            // bColNiv3
            // 
            this.bColNiv3.ChampSQL = "n3.libelle";
            this.bColNiv3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv3.IconPackImg = null;
            this.bColNiv3.ListView = this.browseCb;
            this.bColNiv3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.Text = "Niveau 3";
            this.bColNiv3.Width = 60;
            // 
            // bColNiv4
            // 
            this.bColNiv4.ChampSQL = "n4.libelle";
            this.bColNiv4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv4.IconPackImg = null;
            this.bColNiv4.ListView = this.browseCb;
            this.bColNiv4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.Text = "Niveau 4";
            this.bColNiv4.Width = 60;
            // 
            // bColTaille
            // 
            this.bColTaille.ChampSQL = "lt.libelle";
            this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTaille.IconPackImg = null;
            this.bColTaille.ListView = this.browseCb;
            this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.Text = "Taille";
            this.bColTaille.Width = 50;
            // 
            // bColMarque
            // 
            this.bColMarque.ChampSQL = "marq.nom";
            this.bColMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ColForeColor = System.Drawing.Color.Black;
            this.bColMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMarque.IconPackImg = null;
            this.bColMarque.ListView = this.browseCb;
            this.bColMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.Text = "Marque";
            this.bColMarque.Width = 60;
            //
            // bColRFS
            // 
            this.bColRFS.ChampSQL = "rfs.libelle";
            this.bColRFS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ColForeColor = System.Drawing.Color.Black;
            this.bColRFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColRFS.IconPackImg = null;
            this.bColRFS.ListView = this.browseCb;
            this.bColRFS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColRFS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.Text = "Sous famille";
            this.bColRFS.Width = 60;
            // 
            // bColCat1
            // 
            this.bColCat1.ChampSQL = "c1.libelle";
            this.bColCat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ColForeColor = System.Drawing.Color.Black;
            this.bColCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat1.IconPackImg = null;
            this.bColCat1.ListView = this.browseCb;
            this.bColCat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.Text = "Catégorie 1";
            this.bColCat1.Width = 60;
            // 
            // bColCat2
            // 
            this.bColCat2.ChampSQL = "c2.libelle";
            this.bColCat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ColForeColor = System.Drawing.Color.Black;
            this.bColCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat2.IconPackImg = null;
            this.bColCat2.ListView = this.browseCb;
            this.bColCat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.Text = "Catégorie 2";
            this.bColCat2.Width = 60;
            // 
            // bColCat3
            // 
            this.bColCat3.ChampSQL = "c3.libelle";
            this.bColCat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ColForeColor = System.Drawing.Color.Black;
            this.bColCat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat3.IconPackImg = null;
            this.bColCat3.ListView = this.browseCb;
            this.bColCat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.Text = "Catégorie 3";
            this.bColCat3.Width = 60;
            // 
            // bColCat4
            // 
            this.bColCat4.ChampSQL = "c4.libelle";
            this.bColCat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ColForeColor = System.Drawing.Color.Black;
            this.bColCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat4.IconPackImg = null;
            this.bColCat4.ListView = this.browseCb;
            this.bColCat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.Text = "Catégorie 4";
            this.bColCat4.Width = 60;
            // 
            // vGroupBoxListCB
            // 
            this.vGroupBoxListCB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxListCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxListCB.Controls.Add(this.browseCb);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseDel);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseModif);
            this.vGroupBoxListCB.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxListCB.Name = "vGroupBoxListCB";
            this.vGroupBoxListCB.Size = new System.Drawing.Size(552, 179);
            this.vGroupBoxListCB.TabIndex = 1;
            this.vGroupBoxListCB.TabStop = false;
            this.vGroupBoxListCB.Text = "Codes barres déjà saisis";
            this.vToolTip.SetToolTip(this.vGroupBoxListCB, "");
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(552, 139);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Entête de la saisie";
            this.vToolTip.SetToolTip(this.vRetractGroup21, "");
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vPanelEnteteFields);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntModif);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntSave);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(534, 118);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            // 
            // vPanelEnteteFields
            // 
            this.vPanelEnteteFields.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelEnteteFields.Controls.Add(this.vComboBoxTypeRec);
            this.vPanelEnteteFields.Controls.Add(this.vLabelDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelLib);
            this.vPanelEnteteFields.Controls.Add(this.vLabelType);
            this.vPanelEnteteFields.Controls.Add(this.avDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelColl);
            this.vPanelEnteteFields.Controls.Add(this.schemaTextBoxLib);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileCollection);
            this.vPanelEnteteFields.Controls.Add(this.vLabelMag);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileMagasin);
            this.vPanelEnteteFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelEnteteFields.Enabled = false;
            this.vPanelEnteteFields.Location = new System.Drawing.Point(0, 0);
            this.vPanelEnteteFields.Name = "vPanelEnteteFields";
            this.vPanelEnteteFields.Size = new System.Drawing.Size(534, 85);
            this.vPanelEnteteFields.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelEnteteFields, "");
            // 
            // vComboBoxTypeRec
            // 
            this.vComboBoxTypeRec.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxTypeRec.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxTypeRec.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxTypeRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxTypeRec.DropDownWidth = 175;
            this.vComboBoxTypeRec.Enumeration = "RepCommon.OpMvt, RepCommon";
            this.vComboBoxTypeRec.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeRec.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeRec.FormattingEnabled = true;
            this.vComboBoxTypeRec.Location = new System.Drawing.Point(0, 17);
            this.vComboBoxTypeRec.Name = "vComboBoxTypeRec";
            this.vComboBoxTypeRec.Size = new System.Drawing.Size(160, 21);
            this.vComboBoxTypeRec.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vComboBoxTypeRec, "");
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(181, 0);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 2;
            this.vLabelDate.Text = "&Date";
            this.vToolTip.SetToolTip(this.vLabelDate, "");
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(-3, 43);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 6;
            this.vLabelLib.Text = "&Libellé";
            this.vToolTip.SetToolTip(this.vLabelLib, "");
            // 
            // vLabelType
            // 
            this.vLabelType.AutoSize = true;
            this.vLabelType.BackColor = System.Drawing.Color.Transparent;
            this.vLabelType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelType.Location = new System.Drawing.Point(-3, 0);
            this.vLabelType.Name = "vLabelType";
            this.vLabelType.Size = new System.Drawing.Size(31, 13);
            this.vLabelType.TabIndex = 0;
            this.vLabelType.Text = "&Type";
            this.vToolTip.SetToolTip(this.vLabelType, "");
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(184, 17);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDate, "");
            // 
            // vLabelColl
            // 
            this.vLabelColl.AutoSize = true;
            this.vLabelColl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelColl.Location = new System.Drawing.Point(365, 0);
            this.vLabelColl.Name = "vLabelColl";
            this.vLabelColl.Size = new System.Drawing.Size(53, 13);
            this.vLabelColl.TabIndex = 4;
            this.vLabelColl.Text = "&Collection";
            this.vToolTip.SetToolTip(this.vLabelColl, "");
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(0, 60);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 7;
            this.vToolTip.SetToolTip(this.schemaTextBoxLib, "");
            // 
            // AvRechFileCollection
            // 
            this.AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileCollection.IgnoreRef = "";
            this.AvRechFileCollection.Location = new System.Drawing.Point(368, 17);
            this.AvRechFileCollection.Name = "AvRechFileCollection";
            this.AvRechFileCollection.PreActiveRechereche = false;
            this.AvRechFileCollection.Size = new System.Drawing.Size(164, 21);
            this.AvRechFileCollection.TabIndex = 5;
            this.AvRechFileCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.AvRechFileCollection.Titre = "";
            this.vToolTip.SetToolTip(this.AvRechFileCollection, "");
            // 
            // vLabelMag
            // 
            this.vLabelMag.AutoSize = true;
            this.vLabelMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMag.Location = new System.Drawing.Point(181, 43);
            this.vLabelMag.Name = "vLabelMag";
            this.vLabelMag.Size = new System.Drawing.Size(47, 13);
            this.vLabelMag.TabIndex = 8;
            this.vLabelMag.Text = "Ma&gasin";
            this.vToolTip.SetToolTip(this.vLabelMag, "");
            // 
            // AvRechFileMagasin
            // 
            this.AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileMagasin.IgnoreRef = "";
            this.AvRechFileMagasin.Location = new System.Drawing.Point(184, 60);
            this.AvRechFileMagasin.Name = "AvRechFileMagasin";
            this.AvRechFileMagasin.PreActiveRechereche = false;
            this.AvRechFileMagasin.Size = new System.Drawing.Size(160, 21);
            this.AvRechFileMagasin.TabIndex = 9;
            this.AvRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.AvRechFileMagasin.Titre = "";
            this.vToolTip.SetToolTip(this.AvRechFileMagasin, "");
            // 
            // vButtonEntModif
            // 
            this.vButtonEntModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntModif.Enabled = false;
            this.vButtonEntModif.IconSize = 32;
            this.vButtonEntModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntModif.ImageFromIconPack = "Modifier";
            this.vButtonEntModif.Location = new System.Drawing.Point(331, 92);
            this.vButtonEntModif.MultiLineLabel = true;
            this.vButtonEntModif.Name = "vButtonEntModif";
            this.vButtonEntModif.Size = new System.Drawing.Size(108, 23);
            this.vButtonEntModif.TabIndex = 1;
            this.vButtonEntModif.Text = "M&odifier l\'entête";
            this.vToolTip.SetToolTip(this.vButtonEntModif, "");
            this.vButtonEntModif.UseVisualStyleBackColor = true;
            this.vButtonEntModif.Click += new System.EventHandler(this.vButtonEntModif_Click);
            // 
            // vButtonEntSave
            // 
            this.vButtonEntSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntSave.Enabled = false;
            this.vButtonEntSave.IconSize = 32;
            this.vButtonEntSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntSave.ImageFromIconPack = "Ok";
            this.vButtonEntSave.Location = new System.Drawing.Point(445, 92);
            this.vButtonEntSave.MultiLineLabel = true;
            this.vButtonEntSave.Name = "vButtonEntSave";
            this.vButtonEntSave.Size = new System.Drawing.Size(87, 23);
            this.vButtonEntSave.TabIndex = 2;
            this.vButtonEntSave.Text = "&Enregistrer";
            this.vToolTip.SetToolTip(this.vButtonEntSave, "");
            this.vButtonEntSave.UseVisualStyleBackColor = true;
            this.vButtonEntSave.Click += new System.EventHandler(this.vButtonEntSave_Click);
            // 
            // vPanelSaisieCB
            // 
            this.vPanelSaisieCB.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxListCB);
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxNewCB);
            this.vPanelSaisieCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelSaisieCB.Location = new System.Drawing.Point(0, 149);
            this.vPanelSaisieCB.Name = "vPanelSaisieCB";
            this.vPanelSaisieCB.Size = new System.Drawing.Size(552, 238);
            this.vPanelSaisieCB.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelSaisieCB, "");
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(489, 405);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 3;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vPanelMain
            // 
            this.vPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelMain.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMain.Controls.Add(this.vPanelSaisieCB);
            this.vPanelMain.Controls.Add(this.vSeparator1);
            this.vPanelMain.Controls.Add(this.vRetractGroup21);
            this.vPanelMain.Location = new System.Drawing.Point(12, 12);
            this.vPanelMain.Name = "vPanelMain";
            this.vPanelMain.Size = new System.Drawing.Size(552, 387);
            this.vPanelMain.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelMain, "");
            // 
            // SaisieRetour
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(576, 442);
            this.Controls.Add(this.vPanelMain);
            this.Controls.Add(this.vButtonFermer);
            this.MinimumSize = new System.Drawing.Size(592, 478);
            this.Name = "SaisieRetour";
            this.Text = "Saisie des codes barres de retours fournisseur";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaisieRetour_FormClosing);
            this.vGroupBoxNewCB.ResumeLayout(false);
            this.vGroupBoxNewCB.PerformLayout();
            this.vGroupBoxListCB.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.vPanelEnteteFields.ResumeLayout(false);
            this.vPanelEnteteFields.PerformLayout();
            this.vPanelSaisieCB.ResumeLayout(false);
            this.vPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Current slip. The constructor replaces this default with the caller's object, and the
        /// same object is updated by the header save and by the first line save.
        /// </summary>
        DatasRet _DatasRet = new DatasRet();
        /// <summary>
        /// Internal reference of the list line being edited; while it is empty, RecordCB adds a new
        /// line instead of updating one.
        /// </summary>
        String _RefCodeBarres = "";

        /// <summary>
        /// Takes the slip to edit and shows its header before the list filter is chosen, because
        /// the filter depends on whether the slip already has a reference.
        /// </summary>
        public SaisieRetour(DatasRet datas)
        {
            InitializeComponent();
            _DatasRet = datas;
            RefreshEntete();
            // An empty reference means a slip not yet saved. The filter '0' keeps the list empty
            // until the first line creates the slip.
            if (_DatasRet.Reference == "")
                browseCb.SqlAddWhere = "no_entmvtbar = '0'";
            else
                browseCb.SqlAddWhere = String.Format("no_entmvtbar = '{0}' AND ({1} OR c.type IS NULL) AND mvt.quarantaine = 0", (datas.Reference ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));
            // The list is loaded only once the form is shown, not in the constructor.
            this.Shown += new EventHandler(SaisieReception_Shown);

            // Each column is formatted with the same table alias as the one in its ChampSQL, for
            // example "mod" for mod.code_modele.
            Browse.AutoFormat.ForceFormat(bColCodeModele, FormatHeaderType.Code_Modele, "mod");
            Browse.AutoFormat.ForceFormat(bColLibModele, FormatHeaderType.Modele, "mod");
            Browse.AutoFormat.ForceFormat(bColLibCritere, FormatHeaderType.Critere, "crit");
            Browse.AutoFormat.ForceFormat(bColRFS, FormatHeaderType.Sous_famille, "rfs");
            Browse.AutoFormat.ForceFormat(bColMarque, FormatHeaderType.Marque, "marq");
            Browse.AutoFormat.ForceFormat(bColNiv1, FormatHeaderType.Niveau1, "n1");
            Browse.AutoFormat.ForceFormat(bColNiv2, FormatHeaderType.Niveau2, "n2");
            Browse.AutoFormat.ForceFormat(bColNiv3, FormatHeaderType.Niveau3, "n3");
            Browse.AutoFormat.ForceFormat(bColNiv4, FormatHeaderType.Niveau4, "n4");
            Browse.AutoFormat.ForceFormat(bColCat1, FormatHeaderType.Categorie1, "c1");
            Browse.AutoFormat.ForceFormat(bColCat2, FormatHeaderType.Categorie2, "c2");
            Browse.AutoFormat.ForceFormat(bColCat3, FormatHeaderType.Categorie3, "c3");
            Browse.AutoFormat.ForceFormat(bColCat4, FormatHeaderType.Categorie4, "c4");
        }

        /// <summary>
        /// Loads the list with the filter set in the constructor and puts the cursor in the barcode
        /// field, ready for the first scan.
        /// </summary>
        void SaisieReception_Shown(object sender, EventArgs e)
        {
            browseCb.GeneListe();
            controlCodeBarres.Focus();
        }

        /// <summary>
        /// End handler for the header update, and the failure path of ApresSauvegardeCB.
        /// </summary>
        void WritingResult(RepClient.RepMessage Message)
        {
            // Any answer code other than 250 is raised as an exception; 250 is the only code
            // treated as success in this form.
            if ((int)Message.AnswerCode != 250)
                throw new RepGestionBase.RepException(Message);
        }

        /// <summary>
        /// Copies the slip data into the header controls. An empty collection number resets the
        /// collection picker rather than giving it an empty choice.
        /// </summary>
        private void RefreshEntete()
        {
            vComboBoxTypeRec.SelectedItem = _DatasRet.Type;
            avDate.Date = _DatasRet.Date;
            if (_DatasRet.No_Collection == "")
                 AvRechFileCollection.ResetObject();
            else AvRechFileCollection.Choix = _DatasRet.No_Collection;
            schemaTextBoxLib.Text = _DatasRet.Libelle;
            AvRechFileMagasin.Choix = _DatasRet.No_Magasin;
            controlCodeBarres.Focus();
        }

        /// <summary>
        /// Switches between automatic mode, which locks the quantity at 1, and manual mode, where
        /// the user types the quantity before scanning. Focus goes back to the barcode field either
        /// way.
        /// </summary>
        private void vChkBxAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (vCheckBoxQteAuto.Checked)
            {
                vLabelQte.Enabled = false;
                schemaNumSaisieQte.Enabled = false;
                schemaNumSaisieQte.Value = 1;
            }
            else
            {
                vLabelQte.Enabled = true;
                schemaNumSaisieQte.Enabled = true;
            }
            controlCodeBarres.Focus();
        }

        /// <summary>
        /// Choosing another row drops any edit in progress, so the next scan adds a new line.
        /// </summary>
        private void browseCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReInitCBFields();
        }

        /// <summary>
        /// Loads the selected row into the entry fields. Setting _RefCodeBarres makes the next
        /// RecordCB send an update for this row instead of an insert.
        /// </summary>
        private void browseCb_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
            BListViewItem itemCB = browseCb.Items[browseCb.Selected];
            controlCodeBarres.Text = itemCB.data[0].donnee.ToString();
            // The quantity is shown in the second column and converted to an integer to fill the
            // quantity box.
            schemaNumSaisieQte.Value = Convert.ToInt32(itemCB.data[1].donnee);
            _RefCodeBarres = Convert.ToString(browseCb.ChampDeReference);
        }

        /// <summary>
        /// Builds one delete instruction for each selected row, pairing its internal number with
        /// its movement number.
        /// </summary>
        private void browseCb_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            Instructions lInstructions = new Instructions();
            string strNointMvt;
            Instruction instr;
            foreach (string noint in browseCb.GetSelectedNoInterne())
            {
                // Reset for each selected number, so a row that is not found is deleted with an
                // empty movement number rather than the previous one.
                strNointMvt = "";
                // The list rows carry two hidden values after the visible columns: the internal
                // number at index Columns.Count and the movement number just after it. Removing or
                // adding a column in the designer keeps this working, but changing what the list
                // query returns beyond the columns does not.
                for (int i = 0; i < browseCb.Items.Count; i++)
                    if (browseCb.Items[i].data[browseCb.Columns.Count].donnee.ToString() == noint)
                    {
                        strNointMvt = Convert.ToString(browseCb.Items[i].data[browseCb.Columns.Count + 1].donnee);
                        break;
                    }
                instr = Delete.MvtCode(noint, strNointMvt);
                lInstructions.Add(instr);
            }

            // All deletes go out as a single batch, and ApresSauvegardeCB reloads the list
            // afterwards.
            LienSGBDM.SGBDM.SendToReplicateur(this, LoadPack.Translate("Suppression de codes barres"), new LienSGBDM.SGBDM.SendToReplicateurEndOperationHandler(ApresSauvegardeCB), lInstructions);
        }

        /// <summary>
        /// Runs when the barcode control has finished looking up a code, whether from a scan or
        /// from schemaNumSaisieQte_Validated.
        /// </summary>
        private void controlCodeBarres_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
        {
            if (e.Parametre.TypeInformation == LectureCodeBarres.QueVeuxTu.TypeInformation.Article)
            {
                RetourArticle qvt = (RetourArticle)e.Parametre;
                // Going back, partial article codes, or the partial option make the field show the
                // code with leading zeros and spaces removed, and that trimmed text is what gets
                // recorded.
                if (qvt.Action == TAction.Modification || qvt.TypeCode == RepCommon.TTypeDeCode.PARTIELARTICLE || ParamCodeBarres.OptionCodeBarres.Partiel == true)
                    controlCodeBarres.Text = qvt.Code.TrimStart('0').Trim();
            }
            // A scan records at once in automatic mode. In manual mode it records only when the
            // quantity box was validated first, which sets _Valide and starts the search again.
            if (vCheckBoxQteAuto.Checked || _Valide)
            {
                if(CheckDatas())
                    RecordCB();
            }
            // Reset after every search, so one quantity validation allows only one record.
            _Valide = false;
        }

        /// <summary>
        /// In manual mode this is the path that records a line: once the quantity is valid, the
        /// code is looked up again so that EvRechercheTerminee runs with _Valide set.
        /// </summary>
        private void schemaNumSaisieQte_Validated(object sender, EventArgs e)
        {
            if (CheckDatas())
            {
                _Valide = true;
                controlCodeBarres.RechercheParCode(controlCodeBarres.Text);
            }
        }

        /// <summary>
        /// Lets a single search record a line in manual mode. It is set only by
        /// schemaNumSaisieQte_Validated and cleared after every check and search.
        /// </summary>
        bool _Valide = false;
        /// <summary>
        /// Marks the first faulty control and returns false when the barcode is blank, or when the
        /// quantity is below 1 in manual mode. A code of only spaces counts as blank.
        /// </summary>
        private bool CheckDatas()
        {
            bool valide = true;
            if (controlCodeBarres.Text.Trim().Length > 0)
            {
                // In automatic mode the quantity is held at 1 by vChkBxAuto_CheckedChanged, so
                // only a manual quantity is checked. Zero or a negative value is refused.
                if (!vCheckBoxQteAuto.Checked && schemaNumSaisieQte.Value < 1)
                {
                    new VCtrlHotSpot(schemaNumSaisieQte, 150994946);
                    valide = false;
                }
            }
            else
            {
                new VCtrlHotSpot(controlCodeBarres, 150994945);
                valide = false;
            }
            // CheckDatas always clears _Valide. schemaNumSaisieQte_Validated therefore sets it
            // after the check, never before.
            _Valide = false;
            return valide;
        }

        /// <summary>
        /// Picks one of three instructions: an add that also creates the slip, an insert into the
        /// existing slip, or an update of the line being edited. The quantity is converted to an
        /// integer in each case.
        /// </summary>
        private void RecordCB()
        {
            Instruction instr;
            // An empty _RefCodeBarres means a new line; browseCb_EventModification sets it to edit
            // an existing line. With no slip reference yet, the slip data builds the add, so the
            // first scan also creates the header.
            if (_RefCodeBarres == "")
                if (_DatasRet.Reference == "")
                    instr = _DatasRet.GetInstructionAdd(controlCodeBarres.Text, Convert.ToInt32(schemaNumSaisieQte.Value));
                else
                    instr = Add.MvtCode(controlCodeBarres.Text, Convert.ToInt32(schemaNumSaisieQte.Value), _DatasRet.Reference);
            else
                instr = GestionBase.Update.MvtCode(controlCodeBarres.Text, Convert.ToInt32(schemaNumSaisieQte.Value), _DatasRet.Reference, _RefCodeBarres);

            // The result comes back in ApresSauvegardeCB, which reloads the list and clears the
            // entry fields.
            LienSGBDM.SGBDM.SendToReplicateur(this, LoadPack.Translate("Ajout du code barres à la réception"), new LienSGBDM.SGBDM.SendToReplicateurEndOperationHandler(ApresSauvegardeCB), instr);
        }

        /// <summary>
        /// On answer code 250, StrErr holds an XML list of the numbers the server created, and it
        /// is read as NoReturns. Any other code is raised as an exception by WritingResult.
        /// </summary>
        private void ApresSauvegardeCB(RepClient.RepMessage Message)
        {
            if ((int)Message.AnswerCode == 250)
            {
                NoReturns l = SerializableXml<NoReturns>.LoadFromXML(Message.StrErr);
                // Only a slip with no reference yet takes the number returned for "entmvtbar"; an
                // existing slip keeps its reference even if the reply lists numbers.
                if (_DatasRet.Reference == "" && l.ListReturn.Count > 0)
                    _DatasRet.Reference = l.ReturnNo_Interne("entmvtbar");

                // After the first successful save of a new slip, Reference has just been filled
                // from the server reply, so the filter is rebuilt here to switch the list from the
                // empty '0' slip to the real one. Quotes in the reference are doubled because it
                // is pasted into the SQL text.
                browseCb.SqlAddWhere = String.Format("no_entmvtbar = '{0}' AND ({1} OR c.type IS NULL) AND mvt.quarantaine = 0", (_DatasRet.Reference ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));
                browseCb.GeneListe();
                // Cleared so the next scan adds a new line instead of updating the line that was
                // just edited.
                _RefCodeBarres = "";

                // The header can be edited from now on, since the slip exists on the server after
                // a successful save.
                vButtonEntModif.Enabled = true;
                ReInitCBFields();
            }
            else
                WritingResult(Message);
        }

        /// <summary>
        /// Returns the entry area to a new line: no line in edit, empty code, quantity 1 and focus
        /// on the barcode field. The quantity goes back to 1 in manual mode too.
        /// </summary>
        private void ReInitCBFields()
        {
            _RefCodeBarres = "";
            controlCodeBarres.Text = "";
            controlCodeBarres.Focus();
            schemaNumSaisieQte.Value = 1;
        }

        // Saisie entête
        private void vButtonEntModif_Click(object sender, EventArgs e)
        {
            // Unlocks the header fields and enables the save button; both are locked again by
            // vButtonEntSave_Click.
            vPanelEnteteFields.Enabled = true;
            vButtonEntSave.Enabled = true;
            // Scanning is blocked while the header is edited, so no line is recorded against
            // header values that have not been saved yet.
            vPanelSaisieCB.Enabled = false;
        }

        /// <summary>
        /// Every check runs, even after one fails, so all faulty fields are marked together: an
        /// empty label, a date before 1800, or a store that fails the picker's existence check.
        /// </summary>
        private void vButtonEntSave_Click(object sender, EventArgs e)
        {
            bool valide = true;
            if (schemaTextBoxLib.Text == "")
            {
                new VCtrlHotSpot(schemaTextBoxLib, 150994945);
                valide = false;
            }
            // Years before 1800 are taken as an empty or unset date.
            if (avDate.Date.Year < 1800)
            {
                new VCtrlHotSpot(avDate, 150994945);
                valide = false;
            }
            // The store picker runs its own existence check; no marker is added here.
            if (AvRechFileMagasin.CheckMustExist(true) == false)
            {
                valide = false;
            }

            if (valide)
            {
                // The fields are locked again before the update is sent. ModifEntete copies the
                // fields into _DatasRet before sending, so a failed update leaves local data that
                // differs from the server.
                vPanelEnteteFields.Enabled = false;
                vButtonEntSave.Enabled = false;

                ModifEntete();
            }
        }

        /// <summary>
        /// Copies the header controls into _DatasRet and sends one update built from that data. The
        /// type box must hold an OpMvt value for the cast to work.
        /// </summary>
        private void ModifEntete()
        {
            _DatasRet.Date = avDate.Date;
            _DatasRet.Libelle = schemaTextBoxLib.Text;
            _DatasRet.No_Collection = AvRechFileCollection.Choix;
            _DatasRet.No_Magasin = AvRechFileMagasin.Choix;
            _DatasRet.Type = (OpMvt)vComboBoxTypeRec.SelectedItem;

            // Scanning is unlocked as soon as the update is sent, before the server has answered.
            vPanelSaisieCB.Enabled = true;
            controlCodeBarres.Focus();
            Instruction instr = _DatasRet.GetInstructionUpdate();

            // WritingResult raises an exception unless the answer code is 250.
            LienSGBDM.SGBDM.SendToReplicateur(this, LoadPack.Translate("Mise à jour de l'entête"), new LienSGBDM.SGBDM.SendToReplicateurEndOperationHandler(WritingResult), instr);

        }

        /// <summary>
        /// Called from FormClosing, which also runs when the form is closed by the cancel key or
        /// the window button, not only by the close button.
        /// </summary>
        private void AskMaJRetour()
        {
            // A slip that was never saved has nothing to flag, so closing it sends nothing and
            // does not refresh the parent list.
            if (_DatasRet.Reference != "")
            {
                // Runs the header update as a background task, so it does not depend on this form
                // staying open.
                Traitment traitment = new Traitment();
                traitment.TraitmentProc += new Traitment.TraitmentEventHandler(updateEntete_TraitmentProc);
                traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(updateEntete_TraitmentComplete);
                // On the window that stays open (the list): this one closes, which would cancel it.
                traitment.BeginExecute(Owner ?? this);
            }
        }

        /// <summary>
        /// Runs in the background task. The update addresses the slip header by its internal
        /// number, _DatasRet.Reference.
        /// </summary>
        void updateEntete_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // The "maj" field on the slip header is set to 0 in the background while the form
            // closes.
            LienSGBDM.SGBDM.SendToReplicateur(Source, new InstUpdateNoInterne("entmvtbar", new Field[] { new Field("maj", 0) }, _DatasRet.Reference));
        }

        /// <summary>
        /// AskForMAJ is passed the return slip type and this slip's reference after the parent list
        /// has been reloaded.
        /// </summary>
        void updateEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The parent list is refreshed only when the update succeeded and a parent was given.
            if (Error == null && _DatasRet.ToRefresh != null)
            {
                _DatasRet.ToRefresh.browseRet.GeneListe();
                _DatasRet.ToRefresh.AskForMAJ(ListeSaisie.ListeSaisieType.RetourFournisseur, _DatasRet.Reference);
            }
        }
        
        /// <summary>
        /// Closing through this button also runs SaisieRetour_FormClosing.
        /// </summary>
        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Never cancels the close; it only starts the header flag update when the slip has been
        /// saved at least once.
        /// </summary>
        private void SaisieRetour_FormClosing(object sender, FormClosingEventArgs e)
        {
            AskMaJRetour();
        }
    }
}
