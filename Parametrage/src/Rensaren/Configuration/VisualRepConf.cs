/*
 * Shows the replication services as a diagram (avRepView1) together with two SQL-backed lists:
 * browse1 for the services and browse2 for pending token transfers. The form also lets the user
 * edit, delete, export and import the replication schema. Selection moves both ways between the
 * diagram and browse1. Dragging a token in the diagram sends a transfer request, and an OK answer
 * rebuilds both lists. A one-second timer rebuilds browse2 at most once every 15 seconds, using
 * the _NextTransfertRefresh deadline that browse2's pre-rebuild event also moves. Export runs a
 * series of SQL reads into an ExportSchema and writes it as XML, while import loads such a file,
 * applies the chosen options and sends it to the connected service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using JaldaNex;
using NetworkLayer.Comm;
using RepClient;
using RepClient.Utilitaires;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;

namespace Rensaren.Configuration
{
    /// <summary>
    /// The create, modify and delete buttons are tied to browse1 through its BCreer, BModifier and
    /// BSupprimer properties, so the list enables and triggers them. The constructor can cut those
    /// links when the user lacks the configuration right.
    /// </summary>
    public class VisualRepConf : ObnoTor.VForm
    {
        #region Code généré par le concepteur

        /// <summary>
        /// Container for non-control components. timer1 is created with it, so the timer is
        /// disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Diagram of the services. Its TokenTransfert, DoubleClick and SelectedChange events are
        /// handled further down.
        /// </summary>
        private LanveTo.AvRepView avRepView1;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.Templates.VButtonTemplate vClose;
        private MelnoBex.VSplitContainer vSplitContainer1;
        /// <summary>
        /// Service list over rep_replicateur. Its two extra selected columns, the parent service
        /// number and the token count, are read back by index in browse1_EventSuppression.
        /// </summary>
        private Browse.Browse browse1;
        /// <summary>
        /// Delete template button, linked to browse1 as BSupprimer and disabled without the
        /// configuration right.
        /// </summary>
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate6;
        /// <summary>
        /// Modify template button, linked to browse1 as BModifier. A double-click on the diagram
        /// also triggers it.
        /// </summary>
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate5;
        private MelnoBex.Templates.VButtonTemplate vButtonCreate;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        /// <summary>
        /// List of pending transfers from rep_wanted_token, joined twice to rep_replicateur to show
        /// the sender and receiver URLs.
        /// </summary>
        private Browse.Browse browse2;
        private MelnoBex.VSplitContainer vSplitContainer2;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader browseColumnHeader5;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader browseColumnHeader7;
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VGroupBox vGroupBox1;
        /// <summary>
        /// Ticks every 1000 ms from creation. It drives the timed rebuild of browse2 and is stopped
        /// while the token planner is open.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private MelnoBex.VButton vButtonTokenPlanner;
        private MelnoBex.VButton vButtonHelp;
        private MelnoBex.VButton vButtonExport;
        private MelnoBex.VButton vButtonImport;

        /// <summary>
        /// Disposes the component container only on an explicit dispose (disposing true); the base
        /// class then releases the controls.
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
        /// Builds the layout. vSplitContainer1 splits the window horizontally, with the diagram in
        /// the top panel and vSplitContainer2 in the bottom panel holding browse1 on the left and
        /// browse2 on the right. vPanel2 docks the buttons at the bottom. Layout is suspended for
        /// every container while properties are set and resumed at the end without forcing an
        /// immediate layout pass. browse1's table clause is read from the form's resources, not
        /// written inline.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualRepConf));
            this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
            this.browse2 = new Browse.Browse();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new MelnoBex.VPanel();
            this.avRepView1 = new LanveTo.AvRepView();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vButtonImport = new MelnoBex.VButton();
            this.vButtonExport = new MelnoBex.VButton();
            this.vButtonHelp = new MelnoBex.VButton();
            this.vButtonTokenPlanner = new MelnoBex.VButton();
            this.vButtonTemplate6 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplate5 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.browse1 = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.vPanel1.SuspendLayout();
            this.vPanel2.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.ChampSQL = "UPPER(wt.date)";
            this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader7.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ImageIndex = 1;
            this.browseColumnHeader7.ListView = this.browse2;
            this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.Text = "Date de la demande de transfert";
            this.browseColumnHeader7.Width = 90;
            // 
            // browse2
            // 
            this.browse2.AllowDrop = true;
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader7,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6});
            this.browse2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(3, 16);
            this.browse2.Name = "browse2";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(249, 88);
            this.browse2.SqlAddTable = "rep_wanted_token AS wt LEFT JOIN rep_replicateur AS f ON (f.no_rep_replicateur = wt.no_rep_replicateur_from) LEFT JOIN rep_replicateur AS t ON (t.no_rep_replicateur = wt.no_rep_replicateur)";
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "wt.no_rep_wanted_token";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 1;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.browse2.Text = "browse2";
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.EventAvantGesliste += new System.EventHandler(this.browse2_EventAvantGesliste);
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "wt.type";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.ProcString;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browse2;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Type de jeton à transferer";
            this.browseColumnHeader4.Width = 90;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "f.url";
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browse2;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.Text = "Emetteur";
            this.browseColumnHeader5.Width = 90;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "t.url";
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse2;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Destinataire";
            this.browseColumnHeader6.Width = 90;
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.vPanel1.Controls.Add(this.avRepView1);
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(634, 275);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // avRepView1
            // 
            this.avRepView1.BackColor = System.Drawing.SystemColors.Control;
            this.avRepView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avRepView1.Location = new System.Drawing.Point(0, 0);
            this.avRepView1.ManageToken = true;
            this.avRepView1.Name = "avRepView1";
            this.avRepView1.ReadOnly = false;
            this.avRepView1.Size = new System.Drawing.Size(630, 271);
            this.avRepView1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avRepView1, "");
            this.avRepView1.TokenTransfert += new LanveTo.AvRepView.TokenTransfertEventHandler(this.avRepView1_TokenTransfert);
            this.avRepView1.DoubleClick += new System.EventHandler(this.avRepView1_DoubleClick);
            this.avRepView1.SelectedChange += new LanveTo.AvRepView.SelectedChangeEventHandler(this.avRepView1_SelectedChange);
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.vButtonImport);
            this.vPanel2.Controls.Add(this.vButtonExport);
            this.vPanel2.Controls.Add(this.vButtonHelp);
            this.vPanel2.Controls.Add(this.vButtonTokenPlanner);
            this.vPanel2.Controls.Add(this.vButtonTemplate6);
            this.vPanel2.Controls.Add(this.vButtonTemplate5);
            this.vPanel2.Controls.Add(this.vButtonCreate);
            this.vPanel2.Controls.Add(this.vClose);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vPanel2.Location = new System.Drawing.Point(0, 386);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(634, 37);
            this.vPanel2.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vButtonImport
            // 
            this.vButtonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonImport.IconSize = 32;
            this.vButtonImport.ImageFromIconPack = null;
            this.vButtonImport.Location = new System.Drawing.Point(258, 7);
            this.vButtonImport.MultiLineLabel = true;
            this.vButtonImport.Name = "vButtonImport";
            this.vButtonImport.Size = new System.Drawing.Size(56, 23);
            this.vButtonImport.TabIndex = 8;
            this.vButtonImport.Text = "Importer";
            this.vToolTip.SetToolTip(this.vButtonImport, "Remplace le schéma de la réplication existant par celui décrit par un fichier");
            this.vButtonImport.UseVisualStyleBackColor = true;
            this.vButtonImport.Click += new System.EventHandler(this.vButtonImport_Click);
            // 
            // vButtonExport
            // 
            this.vButtonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonExport.IconSize = 32;
            this.vButtonExport.ImageFromIconPack = null;
            this.vButtonExport.Location = new System.Drawing.Point(320, 7);
            this.vButtonExport.MultiLineLabel = true;
            this.vButtonExport.Name = "vButtonExport";
            this.vButtonExport.Size = new System.Drawing.Size(59, 23);
            this.vButtonExport.TabIndex = 7;
            this.vButtonExport.Text = "Exporter";
            this.vToolTip.SetToolTip(this.vButtonExport, "Exporte le schéma de la réplication vers un fichier");
            this.vButtonExport.UseVisualStyleBackColor = true;
            this.vButtonExport.Click += new System.EventHandler(this.vButtonExport_Click);
            // 
            // vButtonHelp
            // 
            this.vButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonHelp.IconSize = 32;
            this.vButtonHelp.ImageFromIconPack = null;
            this.vButtonHelp.Location = new System.Drawing.Point(517, 7);
            this.vButtonHelp.MultiLineLabel = true;
            this.vButtonHelp.Name = "vButtonHelp";
            this.vButtonHelp.Size = new System.Drawing.Size(28, 23);
            this.vButtonHelp.TabIndex = 6;
            this.vButtonHelp.Text = "?";
            this.vToolTip.SetToolTip(this.vButtonHelp, "");
            this.vButtonHelp.UseVisualStyleBackColor = true;
            this.vButtonHelp.Click += new System.EventHandler(this.vButtonHelp_Click);
            // 
            // vButtonTokenPlanner
            // 
            this.vButtonTokenPlanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTokenPlanner.IconSize = 32;
            this.vButtonTokenPlanner.ImageFromIconPack = null;
            this.vButtonTokenPlanner.Location = new System.Drawing.Point(385, 7);
            this.vButtonTokenPlanner.MultiLineLabel = true;
            this.vButtonTokenPlanner.Name = "vButtonTokenPlanner";
            this.vButtonTokenPlanner.Size = new System.Drawing.Size(126, 23);
            this.vButtonTokenPlanner.TabIndex = 4;
            this.vButtonTokenPlanner.Text = "Gestionnaire de jetons";
            this.vToolTip.SetToolTip(this.vButtonTokenPlanner, "Ouvre le gestionnaire de jetons");
            this.vButtonTokenPlanner.UseVisualStyleBackColor = true;
            this.vButtonTokenPlanner.Click += new System.EventHandler(this.vButtonTokenPlanner_Click);
            // 
            // vButtonTemplate6
            // 
            this.vButtonTemplate6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplate6.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonTemplate6.IconSize = 32;
            this.vButtonTemplate6.Image = null;
            this.vButtonTemplate6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate6.ImageFromIconPack = "Supprimer";
            this.vButtonTemplate6.Location = new System.Drawing.Point(171, 7);
            this.vButtonTemplate6.MultiLineLabel = true;
            this.vButtonTemplate6.Name = "vButtonTemplate6";
            this.vButtonTemplate6.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplate6.TabIndex = 2;
            this.vButtonTemplate6.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonTemplate6, "Supprime l'enregistrement actuellement sélectionné");
            this.vButtonTemplate6.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplate5
            // 
            this.vButtonTemplate5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplate5.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonTemplate5.IconSize = 32;
            this.vButtonTemplate5.Image = null;
            this.vButtonTemplate5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate5.ImageFromIconPack = "Modifier";
            this.vButtonTemplate5.Location = new System.Drawing.Point(90, 7);
            this.vButtonTemplate5.MultiLineLabel = true;
            this.vButtonTemplate5.Name = "vButtonTemplate5";
            this.vButtonTemplate5.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate5.TabIndex = 1;
            this.vButtonTemplate5.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonTemplate5, "Modifie l'enregistrement actuellement sélectionné");
            this.vButtonTemplate5.UseVisualStyleBackColor = true;
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonCreate.IconSize = 32;
            this.vButtonCreate.Image = null;
            this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreate.ImageFromIconPack = "Creer";
            this.vButtonCreate.Location = new System.Drawing.Point(9, 7);
            this.vButtonCreate.MultiLineLabel = true;
            this.vButtonCreate.Name = "vButtonCreate";
            this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
            this.vButtonCreate.TabIndex = 0;
            this.vButtonCreate.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            this.vButtonCreate.UseVisualStyleBackColor = true;
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Fermer";
            this.vClose.Location = new System.Drawing.Point(551, 7);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 5;
            this.vClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
            this.vClose.UseVisualStyleBackColor = true;
            this.vClose.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vPanel1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vSplitContainer2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(634, 386);
            this.vSplitContainer1.SplitterDistance = 275;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer2.Name = "vSplitContainer2";
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.vGroupBox2);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.vGroupBox1);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Size = new System.Drawing.Size(634, 107);
            this.vSplitContainer2.SplitterDistance = 375;
            this.vSplitContainer2.TabIndex = 0;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.browse1);
            this.vGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(375, 107);
            this.vGroupBox2.TabIndex = 1;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Liste des services de réplication";
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // browse1
            // 
            this.browse1.ActiveGroupeBy = true;
            this.browse1.AllowDrop = true;
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = this.vButtonCreate;
            this.browse1.BLien = null;
            this.browse1.BModifier = this.vButtonTemplate5;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = this.vButtonTemplate6;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.browseColumnHeader3});
            this.browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(3, 16);
            this.browse1.Name = "browse1";
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(369, 88);
            this.browse1.SqlAddColSelect = "r.no_replicateur_maitre, count(t.no_rep_token)";
            this.browse1.SqlAddTable = resources.GetString("browse1.SqlAddTable");
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "r.no_rep_replicateur";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "Parametrage.Replication.VisualRepRecord, Parametrage";
            this.browse1.EventAvantGesliste += new System.EventHandler(this.browse1_EventAvantGesliste);
            this.browse1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse1_SelectedIndexChanged);
            this.browse1.EventCreation += new Listes.EventData(this.browse1_EventCreation);
            this.browse1.EventSuppression += new Listes.EventData(this.browse1_EventSuppression);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "r.url";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse1;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Adresse/Nom d'hôte du service";
            this.browseColumnHeader1.Width = 180;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "r.port";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse1;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Port";
            this.browseColumnHeader2.Width = 60;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "m.code_mag";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.ProcString;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse1;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Magasin par défaut";
            this.browseColumnHeader3.Width = 140;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.browse2);
            this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(255, 107);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Transfert de jetons en cours...";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // VisualRepConf
            // 
            this.AcceptButton = this.vButtonCreate;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(634, 423);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vPanel2);
            this.MinimumSize = new System.Drawing.Size(642, 450);
            this.Name = "VisualRepConf";
            this.Text = "Configuration du service de réplication";
            this.vToolTip.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vPanel2.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because every later line reads or changes the
        /// controls it creates.
        /// </summary>
        public VisualRepConf()
        {
            // Designer support
            InitializeComponent();

            // Formattage de la colonne magasin par défaut
            Browse.AutoFormat.ForceFormat(browseColumnHeader3, Browse.FormatHeaderType.Magasin, "m", "s");
            // The token type column holds the raw enum value; FormatTokenKind turns it into its
            // description for display.
            browseColumnHeader4.procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatTokenKind);

            // Gestion licence
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Admin_RegenerateToken))
                vButtonTokenPlanner.Enabled = false;

            // Gestion droits
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Admin_ConfigRep))
            {
                // Without the system configuration right, the create, modify, delete and
                // token-planner buttons are disabled, and the browse links to them are cleared
                // below so the list cannot trigger them either.
                vButtonCreate.Enabled = false;
                // vButtonTemplate6 is the Delete button and vButtonTemplate5 the Modify button, as
                // set in InitializeComponent.
                vButtonTemplate6.Enabled = false;
                vButtonTemplate5.Enabled = false;
                vButtonTokenPlanner.Enabled = false;

                // With these links cleared, browse1 no longer drives the buttons it was bound to,
                // so re-enabling them by selection cannot happen.
                browse1.BModifier = null;
                browse1.BSupprimer = null;
                browse1.BCreer = null;
                // The diagram is made read-only and no longer manages tokens, so drag-and-drop
                // token transfers are also blocked for this user.
                avRepView1.ManageToken = false;
                avRepView1.ReadOnly = true;
                // Export is disabled with the other editing actions, so a user without the
                // configuration right can only view.
                vButtonExport.Enabled = false;
            }
            // L'import n'est permis qu'au profil 16384 connecté à un service superviseur
            if (Parametre.CurrentUser.Params.No_Profil != "16384" || !LienSGBDM.SGBDM.Replicateur.CurrentService.IsMasterRep) vButtonImport.Enabled = false;
        }
        /// <summary>
        /// Deadline before which timer1_Tick does not rebuild browse2. It starts at construction
        /// time, so the first tick after it may rebuild unless a browse2 rebuild has already pushed
        /// it 15 seconds ahead.
        /// </summary>
        private DateTime _NextTransfertRefresh = DateTime.Now;

        /// <summary>
        /// Formattage d'un type de jeton
        /// </summary>
        /// <param name="UserParam"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private string FormatTokenKind(TemplateObjet.ParamsControl.ParamsValues UserParam, params object[] data)
        {
            // data[0] must parse as a TokenKind name or number. Enum.Parse throws on any other
            // value, including null or an empty string.
            return EnumDescription.ReturnDescription((TokenKind)Enum.Parse(typeof(TokenKind), Convert.ToString(data[0])));
        }

        #region Actions utilisateur

        /// <summary>
        /// The diagram is saved before Close, while avRepView1 is still alive.
        /// </summary>
        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            avRepView1.SaveRepInfos();
            Close();
        }

        /// <summary>
        /// Fermeture de la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // vClose is also the form's CancelButton, so pressing Escape reaches this handler as
            // well as a click.
            Close();
        }

        /// <summary>
        /// Appliquer la configuration graphique aux services de réplication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonTemplate3_Click(object sender, EventArgs e)
        {
            // Saves the diagram's layout without closing the window.
            avRepView1.SaveRepInfos();
        }

        /// <summary>
        /// Empêcher la création de nouveaux services si la limitation est atteinte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browse1_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            // Maximum number of services allowed by the current licence.
            int maxrep = LienSGBDM.SGBDM.Replicateur.CurrentLicence.Replicateurs;
            // The limit is checked against the rows currently listed, not against the database.
            // With a licence of 3 and 3 rows shown, creation is cancelled; with 2 rows it is
            // allowed.
            if (maxrep <= browse1.Items.Count)
            {
                // Cancel is set before the message box opens. The box only informs the user, and
                // its OK answer does not change the outcome.
                e.Cancel = true;
                MessageBox.Show(this, LoadResources.LoadPack.StringFormat(
                    "Votre licence ne vous autorise pas d'avoir plus de {0} services de réplication. Vous ne pouvez donc pas en configurer de nouveaux.", maxrep), 
                    LoadResources.LoadPack.Translate("Impossible de créer de nouvelles configurations"), 
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs just before browse1 regenerates, including rebuilds started by SendedTrMsg and by
        /// the token planner's return handler.
        /// </summary>
        private void browse1_EventAvantGesliste(object sender, EventArgs e)
        {
            // The diagram is reloaded each time the service list is about to be rebuilt, so both
            // stay in sync; this is skipped in design mode, where there is no database to read
            // from.
            if (!Parametre.Params.DesignMode)
                avRepView1.LoadRepInfos();
        }

        #endregion

        #region Transferts de jetons

        /// <summary>
        /// Transfert de jeton de serveur à serveur
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="NoReplicateurFrom"></param>
        /// <param name="NoReplicateurTo"></param>
        /// <param name="Nb"></param>
        /// <param name="Type"></param>
        private void avRepView1_TokenTransfert(LanveTo.AvRepView Source, string NoReplicateurFrom, string NoReplicateurTo, int Nb, TokenKind Type)
        {
            // The Nb argument from the view is not passed on; the request is built only from the
            // source, the destination and the token type.
            LienSGBDM.SGBDM.SendToReplicateur(this,
                LoadResources.LoadPack.Translate("Transfert du jeton..."),
                RepCommon.Constantes.RepPriorities.Medium,
                SendedTrMsg,
                GestionBase.Add.TokenTransfert(NoReplicateurFrom, NoReplicateurTo, Type));
        }

        /// <summary>
        /// Callback for the transfer message. On success both lists are rebuilt so the new token
        /// counts and the pending transfer show at once. On failure only an error is logged and the
        /// lists stay as they were.
        /// </summary>
        private void SendedTrMsg(RepMessage Msg)
        {
            // Only RepProtocol.OK counts as success. Any other answer code is wrapped as a
            // RepException and written to the log.
            if (Msg.AnswerCode == RepClient.RepMessaging.RepProtocol.OK) 
            {
                // The services list is rebuilt because it carries the per-service token count, and
                // the transfer list because a new pending row may now exist.
                browse1.GeneListe();
                browse2.GeneListe();
            }
            else logger.RensarenLogs.logs.AddError(new RepException(Msg));
        }

        /// <summary>
        /// Indiquer que l'on repousse le regénération de la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browse2_EventAvantGesliste(object sender, EventArgs e)
        {
            // Each list rebuild, whoever starts it, pushes the next timed refresh 15 seconds
            // further out. This stops the timer from rebuilding a list that was just rebuilt after
            // a transfer.
            _NextTransfertRefresh = DateTime.Now.AddSeconds(15);
        }

        /// <summary>
        /// Regénérer la liste toutes les 15 secondes si elle n'est pas déjà en train de l'être
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // In design mode the timer must not query the database, so it does nothing.
            if (!Parametre.Params.DesignMode)
            {
                // The timer ticks every second but acts only once the deadline has passed, so the
                // list is rebuilt at most once every 15 seconds.
                if (DateTime.Now > _NextTransfertRefresh)
                {
                    // The deadline moves forward before the state check, so when the link state
                    // has no pending send the next check still waits another 15 seconds.
                    _NextTransfertRefresh = DateTime.Now.AddSeconds(15);
                    // The list is rebuilt only while the MustSend bit is set in the link state.
                    // When it is clear, pending transfers are left as last shown.
                    if ((LienSGBDM.SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
                        browse2.GeneListe();
                }
            }
        }
        #endregion

        /// <summary>
        /// Suppression d'un service de réplication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browse1_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            // If no valid row is selected, none of the checks below run and e.Cancel keeps
            // whatever value it arrived with.
            if (browse1.SelectValide())
            {
                // Quarantaines[0] equal to "0" appears to mean a real deletion, not a move to
                // quarantine, so the guards below only run in that case; any other value lets the
                // browse proceed without these checks.
                if (Convert.ToString(e.Quarantaines[0]) == "0")
                {
                    // On ne peut PAS supprimer un service superviseur
                    if (browse1.GetCustomData(0) is DBNull)
                    {
                        // GetCustomData(0) reads the first extra column of SqlAddColSelect,
                        // r.no_replicateur_maitre. A DBNull there means the row has no parent
                        // service and is treated as a supervisor.
                        e.Cancel = true;
                        // Refusals are written to the application log, not shown in a dialog.
                        logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Vous ne pouvez pas supprimer un service de réplication identifié comme superviseur")));
                    }
                    // Vérification de la disponibilité des jetons (il faut qu'il n'en reste pas)
                    else if (Convert.ToInt32(browse1.GetCustomData(1)) > 0)
                    {
                        // GetCustomData(1) is count(t.no_rep_token) for the row. A service holding
                        // 3 tokens is refused and the message shows 3. A count of 0 passes on to
                        // the confirmation.
                        e.Cancel = true;
                        logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.StringFormat(
                            "Il existe {0} jetons sur ce service de réplication, vous ne pouvez pas supprimer les services s'ils sont utilisés. Rapatrier d'abord tous les jetons, ou invalidez les.",
                            Convert.ToInt32(browse1.GetCustomData(1))
                            )));
                    }

                    // The confirmation is shown only when neither guard has cancelled, so the user
                    // is never asked to confirm a deletion that is already refused. Any answer
                    // other than Yes cancels.
                    if (!e.Cancel)
                    {
                        // Si le service n'est pas pris pour un superviseur, alerter sur la destruction du service
                        if (MessageBox.Show(LoadResources.LoadPack.Translate("Les services de réplication ne permettent pas la mise en quarantaine !") +
                            "\n" + LoadResources.LoadPack.Translate("Le service de réplication sera purement et simplement DETRUIT.")
                                + "\n\n" + LoadResources.LoadPack.Translate("Cette opération est irréversible et entraînera la perte définitive des tâches automatisées qui lui sont assignées. Etes-vous sûr de vouloir continuer ?"),
                                LoadResources.LoadPack.Translate("!! ATTENTION !!"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning)
                                != DialogResult.Yes)
                            e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Le service sélectionné a changé, mettre à jours les infos
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="SelectedReplicateur"></param>
        private void avRepView1_SelectedChange(LanveTo.AvRepView Source, LanveTo.AvRepView.VisualReplicateur SelectedReplicateur)
        {
            // A null selection, meaning nothing is selected in the diagram, leaves the list
            // selection unchanged.
            if (SelectedReplicateur != null)
            {
                // The loop compares each row's reference number with NoInterne and selects the
                // first row that matches. If no row matches, the list selection is left as it was.
                int index = 0;
                // index tracks the position of item in browse1.Items, because Selected is set by
                // position, not by item.
                foreach (Listes.BListViewItem item in browse1.Items)
                {
                    // The reference is converted to a string so it can be compared with the
                    // diagram's NoInterne as exact text.
                    if (Convert.ToString(browse1.GetNoReference(item)) == SelectedReplicateur.NoInterne)
                    {
                        // Only the first match is selected. The break stops the search so a later
                        // duplicate reference cannot override it.
                        browse1.Selected = index;
                        break;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Selected can be negative when no row is selected. The upper bound guards against a stale
        /// index after the list has shrunk.
        /// </summary>
        private void avRepView1_DoubleClick(object sender, EventArgs e)
        {
            // The double-click opens the edit form only when a valid row is selected, by
            // triggering the Modifier button.
            if (browse1.Selected >= 0 && browse1.Selected < browse1.Items.Count)
                vButtonTemplate5.PerformClick();
        }

        /// <summary>
        /// Same bounds check as the double-click handler, so SelectReplicateur only receives the
        /// reference of an existing row.
        /// </summary>
        private void browse1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the diagram following the list. Together with avRepView1_SelectedChange, this
            // links the two selections in both directions.
            if (browse1.Selected >= 0 && browse1.Selected < browse1.Items.Count)
                avRepView1.SelectReplicateur(Convert.ToString(browse1.GetNoReference(browse1.Items[browse1.Selected])));
        }

        /// <summary>
        /// Opening the token planner pauses the timed refresh and reloads both the diagram and the
        /// services list when the planner hands control back.
        /// </summary>
        private void vButtonTokenPlanner_Click(object sender, EventArgs e)
        {
            // The timer is stopped while the token planner is open so the transfer list does not
            // refresh behind it; only the ApresParentReactive handler starts it again.
            timer1.Stop();
            // A new planner is created on each click, so every opening subscribes its own return
            // handler.
            Parametrage.Replication.TokenPlanner tokenPlanner = new Parametrage.Replication.TokenPlanner();
            
            //On recharge les infos des services lors du retour au parent pour mettre à jours les 
            //informations souvent modifiées par celui-ci.
            tokenPlanner.ApresParentReactive += delegate(object Sender, EventArgs ea)
            {
                // The planner can change token counts and services, so the diagram and the service
                // list are both reloaded on return before the timer resumes.
                avRepView1.LoadRepInfos();
                // Rebuilding browse1 also raises its pre-rebuild event, which reloads the diagram
                // again.
                browse1.GeneListe();
                // The timer remains stopped until the planner raises ApresParentReactive, because
                // only this handler restarts it.
                timer1.Start();
            };
            
            // The planner is shown as a window owned by this form.
            tokenPlanner.ShowOwned(this);
        }

        /// <summary>
        /// Each click creates and shows a new help window without waiting for it to close.
        /// </summary>
        private void vButtonHelp_Click(object sender, EventArgs e)
        {
            Parametrage.Replication.VisualRepConfHelp help = new Parametrage.Replication.VisualRepConfHelp();
            help.Show();
        }

        #region Import / Export

        /// <summary>
        /// Extraire la conf
        /// </summary>
        /// <param name="CalculTraitment"></param>
        /// <returns></returns>
        public ExportSchema CalculExport(ProgressTraitment CalculTraitment)
        {
            // Collects the non-quarantined replication schema into one ExportSchema. Services are
            // read first into a dictionary keyed by service number, because the crontab and token
            // readers attach their rows to those entries. The other tables are read into separate
            // lists and copied into arrays at the end. Every reader is executed with the same
            // progress object passed in by the caller.
            ExportSchema engine = new ExportSchema();

            // Keyed by r.no_rep_replicateur. The crontab and token readers look up services here,
            // so they must run after sqlGetServices has filled it.
            Dictionary<string, ExpSchemaRep> servicesReplication = new Dictionary<string, ExpSchemaRep>();
            string query;

            // Services de réplication
            query = @"SELECT r.no_rep_replicateur, r.no_magasin, r.no_replicateur_maitre, r.url, r.port, r.propagate, r.pem_certificate, ";
            // Each fragment ends with a space, so the concatenated text keeps its SQL keywords
            // separated.
            query += @"r.repconf, r.extraconf, m.code_magasin, rp.url, rp.port, r.no_groupe_magasins FROM rep_replicateur AS r LEFT JOIN magasin AS m ON (r.no_magasin = m.no_magasin) ";
            // rp is rep_replicateur joined again on the parent number, giving the parent service's
            // URL and port in columns 10 and 11.
            query += @"LEFT JOIN rep_replicateur AS rp ON (rp.no_rep_replicateur = r.no_replicateur_maitre) WHERE r.quarantaine = 0";
            SQLDirectReader sqlGetServices = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            // The delegate fills servicesReplication through the closure. The reads below go by
            // column position, so their order must match the SELECT list.
            sqlGetServices.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ExpSchemaRep rep = new ExpSchemaRep();
                    string norep = SqlDataResult.DataReader.GetString(0);
                    rep.No_Rep_Replicateur = norep;
                    rep.No_Magasin = SqlDataResult.DataReader.GetString(1);
                    rep.No_Replicateur_Maitre = SqlDataResult.DataReader.GetString(2);
                    rep.URL = SqlDataResult.DataReader.GetString(3);
                    // Columns are read with typed getters. Port and code_magasin are read as
                    // Int32, and propagate as Boolean.
                    rep.Port = SqlDataResult.DataReader.GetInt32(4);
                    rep.Propagate = SqlDataResult.DataReader.GetBoolean(5);
                    rep.PEMCertificate = SqlDataResult.DataReader.GetString(6);
                    rep.RepConf = SqlDataResult.DataReader.GetString(7);
                    rep.ExtraConf = SqlDataResult.DataReader.GetString(8);
                    rep.CodeMagasin = SqlDataResult.DataReader.GetInt32(9);
                    rep.ParentServiceURL = SqlDataResult.DataReader.GetString(10);
                    rep.ParentServicePort = SqlDataResult.DataReader.GetInt32(11);
                    rep.No_Groupe_Magasins = SqlDataResult.DataReader.GetString(12);

                    // Dictionary.Add throws if a service number appears twice, so each
                    // r.no_rep_replicateur is expected to appear at most once in the result.
                    servicesReplication.Add(norep, rep);
                }

            };
            // The services query runs here, before the crontab and token queries that depend on
            // the dictionary.
            sqlGetServices.Execute(CalculTraitment);

            // CronTab
            SQLDirectReader sqlGetCrontab = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, @"SELECT no_rep_replicateur, libelle, p.utilisateur, minutes, heures, jom, mois, annee, jos, operation, args, options, lastexecution, nextexecution FROM crontab LEFT JOIN profil p ON (crontab.no_profil=p.no_profil)");
            // Crontab rows are not filtered on quarantine in SQL; only those whose service is in
            // servicesReplication are kept below.
            sqlGetCrontab.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    string norep = SqlDataResult.DataReader.GetString(0);
                    ExpSchemaCronTab cron = new ExpSchemaCronTab();
                    // The task label is passed through FormatString.Style before being stored.
                    cron.Libelle = TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(1));
                    cron.User = SqlDataResult.DataReader.GetString(2);
                    cron.Minutes = SqlDataResult.DataReader.GetString(3);
                    cron.Heures = SqlDataResult.DataReader.GetString(4);
                    cron.Jom = SqlDataResult.DataReader.GetString(5);
                    cron.Mois = SqlDataResult.DataReader.GetString(6);
                    cron.Annee = SqlDataResult.DataReader.GetString(7);
                    cron.Jos = SqlDataResult.DataReader.GetString(8);
                    cron.Operation = SqlDataResult.DataReader.GetString(9);
                    cron.Args = SqlDataResult.DataReader.GetString(10);
                    cron.Options = SqlDataResult.DataReader.GetString(11);
                    // Last and next execution times are read as DateTime values.
                    cron.Lastexecution = SqlDataResult.DataReader.GetDateTime(12);
                    cron.Nextexecution = SqlDataResult.DataReader.GetDateTime(13);
                    // A cron task whose service is quarantined or missing is dropped from the
                    // export rather than raising an error.
                    if (servicesReplication.ContainsKey(norep))
                        servicesReplication[norep].ListesCronTab.Add(cron);
                }
            };
            sqlGetCrontab.Execute(CalculTraitment);

            // JETONS
            query = @"SELECT no_rep_replicateur, COUNT(type), type FROM rep_token GROUP BY type, no_rep_replicateur";
            SQLDirectReader sqlGetTokens = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetTokens.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    string norep = SqlDataResult.DataReader.GetString(0);
                    // COUNT is read as a string and then parsed. For example, the text "4" gives
                    // NbJetons[type] = 4.
                    string nb = SqlDataResult.DataReader.GetString(1);
                    // The integer is cast to TokenKind without any check that it names a defined
                    // member.
                    TokenKind type = (TokenKind)SqlDataResult.DataReader.GetInt32(2);

                    // Like the cron reader, tokens that belong to a service that was filtered out
                    // as quarantined are dropped from the export.
                    if (!servicesReplication.ContainsKey(norep))
                        continue;
                    // Since each pair arrives once, the replace branch only runs if the same pair
                    // is read again. The add branch handles a type's first appearance for a
                    // service.
                    if (servicesReplication[norep].NbJetons.ContainsKey(type))                    
                        servicesReplication[norep].NbJetons[type] = int.Parse(nb);
                    
                    else
                        servicesReplication[norep].NbJetons.Add(type, int.Parse(nb));                    
                }
            };
            sqlGetTokens.Execute(CalculTraitment);

            /////////////////////////////////////////////////////////////////////////////////////
            // On prépare les listes car elle seront parcourues plusieurs fois, ce qui est 
            // incompatible avec l'utilisation de Dictionary qui prohibe l'énumération lorsque la
            // liste est en cours d'ajout
            List<ExpSchemaMagasin> magasins = new List<ExpSchemaMagasin>();
            // These lists are filled by the readers below in the order the queries execute, then
            // copied to arrays for the schema.
            List<ExpSchemaParamBase> paramsBase = new List<ExpSchemaParamBase>();
            List<RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasin> paramsMagasin = new List<RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasin>();
            List<RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasinProfil> paramsMagasinProfil = new List<RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasinProfil>();
            List<RepClient.Utilitaires.ExpSchema.ExpSchemaParamProfil> paramsProfil = new List<RepClient.Utilitaires.ExpSchema.ExpSchemaParamProfil>();
            List<ExpSchemaProfil> profils = new List<ExpSchemaProfil>();
            List<ExpSchemaSociete> societes = new List<ExpSchemaSociete>();
            List<RepClient.Utilitaires.ExpSchema.ExpSchemaSequencePhoto> sequencesPhoto = new List<RepClient.Utilitaires.ExpSchema.ExpSchemaSequencePhoto>();
            List<RepClient.Utilitaires.ExpSchema.ExpSchemaMonnaie> monnaies = new List<RepClient.Utilitaires.ExpSchema.ExpSchemaMonnaie>();
            List<RepClient.Utilitaires.ExpSchema.ExpSchemaGroupeMagasins> GroupesMagasins = new List<RepClient.Utilitaires.ExpSchema.ExpSchemaGroupeMagasins>();
            /////////////////////////////////////////////////////////////////////////////////////

            // Séquences photo
            query = @"SELECT no_sequencephoto, nom FROM sequencephoto WHERE quarantaine = 0";
            // Only non-quarantined photo sequences are exported.
            SQLDirectReader sqlGetSeqPhoto = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetSeqPhoto.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.ExpSchema.ExpSchemaSequencePhoto seqphoto = new RepClient.Utilitaires.ExpSchema.ExpSchemaSequencePhoto();
                    seqphoto.No_SequencePhoto = SqlDataResult.DataReader.GetString(0);
                    seqphoto.Nom = SqlDataResult.DataReader.GetString(1);
                    // Rows are added in the order the reader returns them, and no duplicate check
                    // is made.
                    sequencesPhoto.Add(seqphoto);
                }
            };
            sqlGetSeqPhoto.Execute(CalculTraitment);

            // Sociétés
            query = @"SELECT no_societe, no_pays, no_sequencephoto, nom, adresse1, adresse2, adresse3, code_postal, ville, tel1, fax, date_exercice, siret, ordrecheque, mail1, web1 FROM societe WHERE quarantaine = 0";
            // Company rows also exclude quarantined entries. Column 11 is the fiscal year date,
            // read as DateTime.
            SQLDirectReader sqlGetSocietes = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetSocietes.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ExpSchemaSociete soc = new ExpSchemaSociete();
                    soc.No_societe = SqlDataResult.DataReader.GetString(0);
                    soc.No_pays = SqlDataResult.DataReader.GetString(1);
                    soc.No_sequencephoto = SqlDataResult.DataReader.GetString(2);
                    soc.Nom = SqlDataResult.DataReader.GetString(3);
                    soc.Adresse1 = SqlDataResult.DataReader.GetString(4);
                    soc.Adresse2 = SqlDataResult.DataReader.GetString(5);
                    soc.Adresse3 = SqlDataResult.DataReader.GetString(6);
                    soc.Code_postal = SqlDataResult.DataReader.GetString(7);
                    soc.Ville = SqlDataResult.DataReader.GetString(8);
                    soc.Tel = SqlDataResult.DataReader.GetString(9);
                    soc.Fax = SqlDataResult.DataReader.GetString(10);
                    soc.Date_exercice = SqlDataResult.DataReader.GetDateTime(11);
                    soc.Siret = SqlDataResult.DataReader.GetString(12);
                    soc.Ordrecheque = SqlDataResult.DataReader.GetString(13);
                    soc.Mail = SqlDataResult.DataReader.GetString(14);
                    soc.Web = SqlDataResult.DataReader.GetString(15);
                    societes.Add(soc);
                }
            };
            sqlGetSocietes.Execute(CalculTraitment);

            // Groupes magasins
            query = @"SELECT gm.no_groupe_magasins, gm.libelle, mag.code_magasin FROM groupe_magasins AS gm LEFT JOIN magasin_groupe AS mg ON (gm.no_groupe_magasins=mg.no_groupe_magasins) LEFT JOIN magasin AS mag ON (mg.no_magasin=mag.no_magasin) WHERE gm.quarantaine = 0 AND mag.quarantaine = 0 ORDER BY gm.no_groupe_magasins";
            // Because the WHERE clause tests mag.quarantaine, rows where the left joins found no
            // shop are filtered out. A group with no non-quarantined shop therefore gives no row
            // and is absent from the export.
            SQLDirectReader sqlGetGroupeMagasins = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetGroupeMagasins.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // The rows are sorted by group number, so a group is complete as soon as the
                // number changes. For example, with rows for groups A, A, B, group A is added when
                // the first B row is read, and B is added after the loop.
                string noGroupePrecedent = "";
                // One group object is built at a time and handed to GroupesMagasins when the group
                // number changes.
                RepClient.Utilitaires.ExpSchema.ExpSchemaGroupeMagasins grp = new RepClient.Utilitaires.ExpSchema.ExpSchemaGroupeMagasins();
                while (SqlDataResult.DataReader.Read())
                {
                    string noGroupe = SqlDataResult.DataReader.GetString(0);
                    // The check on noGroupePrecedent keeps the very first row from adding the
                    // still-empty initial object.
                    if (noGroupePrecedent != "" && noGroupePrecedent != noGroupe)
                    {
                        GroupesMagasins.Add(grp);
                        grp = new RepClient.Utilitaires.ExpSchema.ExpSchemaGroupeMagasins();
                    }
                    grp.No_Groupe_Magasins = noGroupe;
                    // Each row of the same group carries the same label, so overwriting it changes
                    // nothing. The shop code added next is what accumulates per group.
                    grp.Libelle = SqlDataResult.DataReader.GetString(1);
                    // Shop codes are stored as integers in the group's Magasins list.
                    grp.Magasins.Add(SqlDataResult.DataReader.GetInt32(2));
                    noGroupePrecedent = noGroupe;
                }
                // The last group is added only if it holds at least one shop, so an empty result
                // adds no group at all.
                if (grp.Magasins.Count > 0)
                    GroupesMagasins.Add(grp);
            };
            sqlGetGroupeMagasins.Execute(CalculTraitment);

            // Magasins
            query = @"SELECT no_magasin, code_magasin, no_societe, no_pays, no_monnaies, no_double_monnaie, nom, adresse1, adresse2, adresse3, code_postal, ville, tel1, tel2, tel3, fax, mail1, web1, flag, code_depot, jourouverture ";
            query += @"FROM magasin WHERE quarantaine = 0";
            SQLDirectReader sqlGetMagasins = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetMagasins.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ExpSchemaMagasin mag = new ExpSchemaMagasin();
                    mag.No_magasin = SqlDataResult.DataReader.GetString(0);
                    mag.Code_Magasin = SqlDataResult.DataReader.GetString(1);
                    mag.No_societe = SqlDataResult.DataReader.GetString(2);
                    mag.No_pays = SqlDataResult.DataReader.GetString(3);
                    mag.No_monnaies = SqlDataResult.DataReader.GetString(4);
                    // The second currency is the only column checked for NULL. When it is NULL,
                    // No_double_monnaie keeps its default value.
                    if (!SqlDataResult.DataReader.IsDBNull(5))
                        mag.No_double_monnaie = SqlDataResult.DataReader.GetString(5);
                    mag.Nom = SqlDataResult.DataReader.GetString(6);
                    mag.Adresse1 = SqlDataResult.DataReader.GetString(7);
                    mag.Adresse2 = SqlDataResult.DataReader.GetString(8);
                    mag.Adresse3 = SqlDataResult.DataReader.GetString(9);
                    mag.Code_postal = SqlDataResult.DataReader.GetString(10);
                    mag.Ville = SqlDataResult.DataReader.GetString(11);
                    mag.Tel1 = SqlDataResult.DataReader.GetString(12);
                    mag.Tel2 = SqlDataResult.DataReader.GetString(13);
                    mag.Tel3 = SqlDataResult.DataReader.GetString(14);
                    mag.Fax = SqlDataResult.DataReader.GetString(15);
                    mag.Mail = SqlDataResult.DataReader.GetString(16);
                    mag.Web = SqlDataResult.DataReader.GetString(17);
                    // Flag is read as Int32. Every other column up to code_depot and jourouverture
                    // is read as a string.
                    mag.Flag = SqlDataResult.DataReader.GetInt32(18);
                    mag.Code_depot = SqlDataResult.DataReader.GetString(19);
                    mag.JourOuverture = SqlDataResult.DataReader.GetString(20);
                    magasins.Add(mag);
                }
            };
            sqlGetMagasins.Execute(CalculTraitment);

            // Profils
            query = @"SELECT no_profil, no_sequencephoto, no_magasin, utilisateur, password, type_prog, sqlpoint, rights, startprog, icon, flag, datafilters, tel, poste, email, work, workhourstart, workhourend, workstrdays, workstrmonths, outside_allowed FROM profil WHERE quarantaine = 0";
            SQLDirectReader sqlGetProfils = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetProfils.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ExpSchemaProfil pro = new ExpSchemaProfil();
                    pro.No_profil = SqlDataResult.DataReader.GetString(0);
                    pro.No_sequencephoto = SqlDataResult.DataReader.GetString(1);
                    pro.No_magasin = SqlDataResult.DataReader.GetString(2);
                    pro.Utilisateur = SqlDataResult.DataReader.GetString(3);
                    pro.Password = SqlDataResult.DataReader.GetString(4);
                    pro.Type_prog = SqlDataResult.DataReader.GetString(5);
                    pro.Sqlpoint = SqlDataResult.DataReader.GetString(6);
                    pro.Rights = SqlDataResult.DataReader.GetString(7);
                    pro.Startprog = SqlDataResult.DataReader.GetString(8);
                    pro.Icon = SqlDataResult.DataReader.GetString(9);
                    pro.Flag = SqlDataResult.DataReader.GetInt32(10);
                    pro.Datafilters = SqlDataResult.DataReader.GetString(11);
                    pro.Tel = SqlDataResult.DataReader.GetString(12);
                    pro.Poste = SqlDataResult.DataReader.GetString(13);
                    pro.Mail = SqlDataResult.DataReader.GetString(14);
                    pro.Work = SqlDataResult.DataReader.GetInt32(15);
                    // Work start and end hours are read as DateTime values.
                    pro.Workhourstart = SqlDataResult.DataReader.GetDateTime(16);
                    pro.Workhourend = SqlDataResult.DataReader.GetDateTime(17);
                    pro.Workstrdays = SqlDataResult.DataReader.GetString(18);
                    pro.Workstrmonths = SqlDataResult.DataReader.GetString(19);
                    pro.Outsideallowed = SqlDataResult.DataReader.GetInt32(20);
                    profils.Add(pro);
                }
            };
            sqlGetProfils.Execute(CalculTraitment);

            // Params base
            query = @"SELECT no_params_base, params_key, params_value, flag FROM params_base WHERE quarantaine = 0";
            // The params_base, params_magasin, params_magasin_profil and params_profil readers all
            // keep only non-quarantined rows and read their flag as Int32.
            SQLDirectReader sqlGetParamsBase = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetParamsBase.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ExpSchemaParamBase par = new ExpSchemaParamBase();
                    par.No_ParamsBase = SqlDataResult.DataReader.GetString(0);
                    par.Params_key = SqlDataResult.DataReader.GetString(1);
                    par.Params_value = SqlDataResult.DataReader.GetString(2);
                    par.Flag = SqlDataResult.DataReader.GetInt32(3);
                    paramsBase.Add(par);
                }
            };
            sqlGetParamsBase.Execute(CalculTraitment);

            // Params magasin
            query = @"SELECT no_params_magasin, no_magasin, params_key, params_value, flag FROM params_magasin WHERE quarantaine = 0";
            // Shop-level parameters carry the shop number alongside the key and value.
            SQLDirectReader sqlGetParamsMagasin = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetParamsMagasin.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasin par = new RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasin();
                    par.No_params_magasin = SqlDataResult.DataReader.GetString(0);
                    par.No_magasin = SqlDataResult.DataReader.GetString(1);
                    par.Params_key = SqlDataResult.DataReader.GetString(2);
                    par.Params_value = SqlDataResult.DataReader.GetString(3);
                    par.Flag = SqlDataResult.DataReader.GetInt32(4);
                    paramsMagasin.Add(par);
                }
            };
            sqlGetParamsMagasin.Execute(CalculTraitment);

            // Params magasin profil
            query = @"SELECT no_params_magasin_profil, no_magasin, no_profil, params_key, params_value, flag FROM params_magasin_profil WHERE quarantaine = 0";
            // Shop-and-profile parameters carry both the shop and the profile numbers.
            SQLDirectReader sqlGetParamsMagasinProfil = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetParamsMagasinProfil.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasinProfil par = new RepClient.Utilitaires.ExpSchema.ExpSchemaParamMagasinProfil();
                    par.No_params_magasin_profil = SqlDataResult.DataReader.GetString(0);
                    par.No_magasin = SqlDataResult.DataReader.GetString(1);
                    par.No_profil = SqlDataResult.DataReader.GetString(2);
                    par.Params_key = SqlDataResult.DataReader.GetString(3);
                    par.Params_value = SqlDataResult.DataReader.GetString(4);
                    par.Flag = SqlDataResult.DataReader.GetInt32(5);
                    paramsMagasinProfil.Add(par);
                }
            };
            sqlGetParamsMagasinProfil.Execute(CalculTraitment);

            // Params profil
            query = @"SELECT no_params_profil, no_profil, params_key, params_value, flag FROM params_profil WHERE quarantaine = 0";
            // Profile-level parameters carry the profile number alongside the key and value.
            SQLDirectReader sqlGetParamsProfil = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetParamsProfil.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.ExpSchema.ExpSchemaParamProfil par = new RepClient.Utilitaires.ExpSchema.ExpSchemaParamProfil();
                    par.No_params_profil = SqlDataResult.DataReader.GetString(0);
                    par.No_profil = SqlDataResult.DataReader.GetString(1);
                    par.Params_key = SqlDataResult.DataReader.GetString(2);
                    par.Params_value = SqlDataResult.DataReader.GetString(3);
                    par.Flag = SqlDataResult.DataReader.GetInt32(4);
                    paramsProfil.Add(par);
                }
            };
            sqlGetParamsProfil.Execute(CalculTraitment);

            // Monnaies
            query = @"SELECT no_monnaies, nom, symbole, code_int, flag FROM monnaies WHERE quarantaine = 0";
            // Currencies are exported with their name, symbol and international code. Unlike the
            // tables above, their flag is stored as a string.
            SQLDirectReader sqlGetMonnaies = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
            sqlGetMonnaies.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.ExpSchema.ExpSchemaMonnaie mnt = new RepClient.Utilitaires.ExpSchema.ExpSchemaMonnaie();
                    mnt.no_monnaie = SqlDataResult.DataReader.GetString(0);
                    mnt.nom = SqlDataResult.DataReader.GetString(1);
                    mnt.symbole = SqlDataResult.DataReader.GetString(2);
                    mnt.code_int = SqlDataResult.DataReader.GetString(3);
                    mnt.flag = SqlDataResult.DataReader.GetString(4);
                    monnaies.Add(mnt);
                }
            };
            sqlGetMonnaies.Execute(CalculTraitment);

            /////////////////////////////////////////////////////////////////////////////////////
            // Ajout des données
            /////////////////////////////////////////////////////////////////////////////////////

            engine.Services = new ExpSchemaRep[servicesReplication.Count];
            // The dictionary values are copied into an array of exactly Count items, one service
            // per slot.
            int indice = 0;
            // indice ends at servicesReplication.Count, which is exactly the length of the array
            // allocated just above.
            foreach (ExpSchemaRep rep in servicesReplication.Values)
                engine.Services[indice++] = rep;
            // ToArray copies each list into a new array, so later changes to the lists would not
            // reach the schema.
            engine.Magasins = magasins.ToArray();
            engine.ParamsBase = paramsBase.ToArray();
            engine.ParamsMagasin = paramsMagasin.ToArray();
            engine.ParamsMagasinProfil = paramsMagasinProfil.ToArray();
            engine.ParamsProfil = paramsProfil.ToArray();
            engine.Profils = profils.ToArray();
            engine.Societes = societes.ToArray();
            engine.SequencesPhoto = sequencesPhoto.ToArray();
            engine.Monnaies = monnaies.ToArray();
            engine.GroupesMagasins = GroupesMagasins.ToArray();

            // The schema is returned without being written anywhere. Saving it is left to the
            // caller, as in vButtonExport_Click.
            return engine;
        }

        private void vButtonExport_Click(object sender, EventArgs e)
        {
            // With AddExtension and the single XML filter, a name typed without an extension gets
            // .xml appended.
            SaveFileDialog saveas = new SaveFileDialog
            {
                Title = LoadResources.LoadPack.Translate("Exporter le schéma de réplication"),
                AddExtension = true,
                Filter = "Fichier XML|*.xml",
                RestoreDirectory = true
            };

            // If the dialog is cancelled, nothing is read and no file is written.
            if (saveas.ShowDialog(this) == DialogResult.OK)
            {
                DesignProgress.Traitment ExpTraitment = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Exportation en cours"));
                // The export runs inside the progress task; reading happens first and the XML file
                // is written only after every query has finished.
                ExpTraitment.TraitmentProc += delegate(
                    DesignProgress.Traitment Source,
                    ProgressStats Stats)
                {
                    // The delegate captures saveas, so the path chosen in the dialog is used when
                    // the task runs. The progress source is passed on to every query in
                    // CalculExport.
                    CalculExport(Source).SaveToXmlFile(saveas.FileName);
                };
                // The task is started with this form as its owner.
                ExpTraitment.BeginExecute(this);
            }
        }

        private void vButtonImport_Click(object sender, EventArgs e)
        {
            // The options dialog supplies the file path and the import flags read below.
            Parametrage.Replication.ConfigImportSchemaRep configImport = new Parametrage.Replication.ConfigImportSchemaRep();
            // The import needs both the options dialog and an explicit Yes, because it replaces
            // the current replication schema.
            if (configImport.ShowDialog(this) == DialogResult.OK)
            {
                // Any answer other than Yes leaves the current schema untouched and starts no
                // task.
                if (MessageBox.Show(LoadResources.LoadPack.Translate("L'importation de ce fichier modifiera profondément le schéma de réplication actuel. Etes-vous sûr de vouloir continuer ?"), LoadResources.LoadPack.Translate("Confirmation d'importation"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The progress task for the import reuses the ExpTraitment variable name from
                    // the export handler.
                    DesignProgress.Traitment ExpTraitment = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Importation en cours"));
                    // This step is shown to warn that the service gives connected terminals a
                    // grace period and that the user will then be disconnected.
                    ExpTraitment.Stats.AddStep(new ProgressStep(
                        LoadResources.LoadPack.Translate("Attente de courtoisie"),
                        LoadResources.LoadPack.Translate("Le service de réplication donne quelques secondes aux terminaux actuellement connectés pour finir leur opération en cours puis procèdera à l'importation du schéma. Vous serez alors déconnecté..."),
                        false));
                    ExpTraitment.TraitmentProc += delegate(
                        DesignProgress.Traitment Source,
                        ProgressStats Stats)
                    {
                        try
                        {
                            // The file is loaded inside the task, so a read failure is caught by
                            // the catch below instead of reaching the form.
                            ExportSchema schemaImporte = SerializableXml<ExportSchema>.LoadFromXmlFile(configImport.Path);
                            // A null load means the file could not be read as a schema. The error
                            // is logged and nothing is sent.
                            if (schemaImporte == null)
                            {
                                logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Importation du fichier XML impossible : le fichier est probablement invalide !")));
                                // return only leaves the delegate. The progress task still ends
                                // normally.
                                return;
                            }

                            // Préparer les options
                            schemaImporte.traiterMagasins = configImport.ImporterMagasins;
                            // The flags from the options dialog are copied onto the loaded schema
                            // before it is serialised again, so they travel with the request.
                            schemaImporte.traiterProfils = configImport.ImporterProfils;
                            schemaImporte.traiterServices = configImport.ImporterServices;
                            schemaImporte.DelProfils = configImport.SupprimerProfils;
                            schemaImporte.DelServices = configImport.SupprimerServices;

                            // Envoyer la requête d'import
                            RepMessage merep = LienSGBDM.SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("importschrep", schemaImporte.ToXml()));
                            // A non-Ok answer is turned into an exception so it is logged by the
                            // same catch as load errors. Failures are only logged and never shown
                            // in a dialog.
                            if (merep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK) throw new RepException(merep);
                        }
                        catch (Exception ex)
                        {
                            // Every failure is logged and none is rethrown, so the progress task
                            // does not see the error.
                            logger.RensarenLogs.logs.AddError(ex);
                        }
                    };
                    ExpTraitment.BeginExecute(this);
                }
            }
        }
        #endregion
    }
}
