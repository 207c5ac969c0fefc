/*
 * Shows the print preparations stored in the prepaimpression table, joined with store, company and
 * label tables, and lets the user print them, allow them to be printed again, quarantine them or
 * restore them. The constructor reads the current rights once. It may narrow the list to the
 * user's own store, and it sets which buttons and columns are available. Selection events then
 * re-evaluate the print button and switch the delete button between quarantine and restore mode.
 * Each action collects keys from the selected rows on the UI thread and hands them to a Traitment
 * delegate, which talks to the database or replicator in the background. Printing reads each job's
 * serialized parameters back from the database and sends the job either to a configured label port
 * or, as a temporary PDF, to a desktop reader whose registry print settings are rewritten first.
 */
using Listes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RepCommon;
using LienSGBDM;
using Parametre;
using JaldaNex;
using DesignProgress;
using TemplateObjet;
using LoadResources;
using RepClient;
using RepGestionBase;
using Templates;
using Browse;
using ObnoTor;
using EditionsSpec;
using TravailPrepare = EditionsSpec.TravailPrepare;
using MelnoBex;
using MelnoBex.Templates;

namespace CronDesigner.PreparationImpression
{
	/// <summary>
	/// Window listing prepared print jobs. Printing, reprint permission and quarantine all run as a
	/// background Traitment, and the list is rebuilt by a timer and after some actions.
	/// </summary>
	public class PrepasImpression : VForm
	{
        /// <summary>
        /// Container that owns timer1, so disposing it also stops and releases the refresh timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set only when the user holds CAddPrepaImpressionToOthers. When it is true,
        /// CheckPrepasSelect never touches the print button.
        /// </summary>
        private bool _Rights;

        /// <summary>
        /// Releases the designer container, and with it the timer, only on an explicit dispose;
        /// base disposal runs in both cases.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.listeAvecBouton1 = new Browse.Browse();
            this.bColNoPrepa = new Browse.BrowseColumnHeader();
            this.bColStatut = new Browse.BrowseColumnHeader();
            this.bColMagDest = new Browse.BrowseColumnHeader();
            this.bColDatePrepa = new Browse.BrowseColumnHeader();
            this.bColLibelle = new Browse.BrowseColumnHeader();
            this.bColTypeImpression = new Browse.BrowseColumnHeader();
            this.browseColTypeEti = new Browse.BrowseColumnHeader();
            this.bColDateLastImpr = new Browse.BrowseColumnHeader();
            this.bColNbPages = new Browse.BrowseColumnHeader();
            this.bColNbEti = new Browse.BrowseColumnHeader();
            this.vButtonImprimer = new MelnoBex.VButton();
            this.vButtonReImpression = new MelnoBex.VButton();
            this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.vButtonDelete = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // listeAvecBouton1
            // 
            this.listeAvecBouton1.AllowDrop = true;
            this.listeAvecBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.BCreer = null;
            this.listeAvecBouton1.BLien = null;
            this.listeAvecBouton1.BModifier = null;
            this.listeAvecBouton1.BSelect = null;
            this.listeAvecBouton1.BSupprimer = null;
            this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColNoPrepa,
            this.bColStatut,
            this.bColMagDest,
            this.bColDatePrepa,
            this.bColLibelle,
            this.bColTypeImpression,
            this.browseColTypeEti,
            this.bColDateLastImpr,
            this.bColNbPages,
            this.bColNbEti});
            this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.LinkedTabForms = null;
            this.listeAvecBouton1.Location = new System.Drawing.Point(12, 12);
            this.listeAvecBouton1.MultiSelect = true;
            this.listeAvecBouton1.Name = "listeAvecBouton1";
            this.listeAvecBouton1.SelectNiveauTree = 0;
            this.listeAvecBouton1.Size = new System.Drawing.Size(643, 326);
            this.listeAvecBouton1.SqlAddColSelect = "p.quarantaine";
            this.listeAvecBouton1.SqlAddTable = "prepaimpression AS p "
                + "LEFT JOIN magasin AS m ON (p.no_magasin = m.no_magasin) "
                + "LEFT JOIN societe AS s ON (m.no_societe = s.no_societe) "
                + "LEFT JOIN etiquette AS eti ON (p.no_etiquette=eti.no_etiquette)";
            this.listeAvecBouton1.SqlAddWhereAvancer = "";
            this.listeAvecBouton1.SqlChampDeReference = "no_prepaimpression";
            this.listeAvecBouton1.SqlHavingFiltre = "";
            this.listeAvecBouton1.SQLLien = "";
            this.listeAvecBouton1.SupportLocalization = false;
            this.listeAvecBouton1.TabIndex = 0;
            this.listeAvecBouton1.TailleHeader = 20;
            this.listeAvecBouton1.Tailleligne = 18;
            this.listeAvecBouton1.TailleSupHeader = 20;
            this.listeAvecBouton1.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.listeAvecBouton1, "");
            this.listeAvecBouton1.TreeColumn = null;
            this.listeAvecBouton1.TypeFormSaisie = "";
            this.listeAvecBouton1.EvMultiSelectChange += new System.EventHandler(this.listeAvecBouton1_EvMultiSelectChange);
            this.listeAvecBouton1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeAvecBouton1_SelectedIndexChanged);
            this.listeAvecBouton1.EvMultiSelectCheckChange += new System.EventHandler(this.listeAvecBouton1_EvMultiSelectCheckChange);
            // 
            // bColNoPrepa
            // 
            this.bColNoPrepa.ChampSQL = "no_prepaimpression";
            this.bColNoPrepa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNoPrepa.ColForeColor = System.Drawing.Color.Black;
            this.bColNoPrepa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNoPrepa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNoPrepa.FormatChamp = Listes.ColumnCasing.Code;
            this.bColNoPrepa.IconPackImg = null;
            this.bColNoPrepa.ListView = this.listeAvecBouton1;
            this.bColNoPrepa.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColNoPrepa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNoPrepa.Text = "N° préparation impression";
            this.bColNoPrepa.Width = 75;
            // 
            // bColStatut
            // 
            this.bColStatut.ChampSQL = "statut";
            this.bColStatut.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColStatut.ColForeColor = System.Drawing.Color.Black;
            this.bColStatut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColStatut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColStatut.FormatChamp = Listes.ColumnCasing.Code;
            this.bColStatut.IconPackImg = null;
            this.bColStatut.ListView = this.listeAvecBouton1;
            this.bColStatut.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColStatut.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColStatut.Text = "Statut";
            this.bColStatut.Width = 75;
            // 
            // bColMagDest
            // 
            this.bColMagDest.ChampSQL = "no_magasin";
            this.bColMagDest.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagDest.ColForeColor = System.Drawing.Color.Black;
            this.bColMagDest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagDest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagDest.IconPackImg = null;
            this.bColMagDest.ListView = this.listeAvecBouton1;
            this.bColMagDest.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColMagDest.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagDest.Text = "Magasin destinataire";
            this.bColMagDest.Width = 75;
            // 
            // bColDatePrepa
            // 
            this.bColDatePrepa.ChampSQL = "datepreparation";
            this.bColDatePrepa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDatePrepa.ColForeColor = System.Drawing.Color.Black;
            this.bColDatePrepa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDatePrepa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColDatePrepa.FormatChamp = Listes.ColumnCasing.Date;
            this.bColDatePrepa.IconPackImg = null;
            this.bColDatePrepa.ListView = this.listeAvecBouton1;
            this.bColDatePrepa.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColDatePrepa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDatePrepa.Text = "Date de préparation";
            this.bColDatePrepa.Width = 75;
            // 
            // bColLibelle
            // 
            this.bColLibelle.ChampSQL = "p.libelle";
            this.bColLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibelle.IconPackImg = null;
            this.bColLibelle.ListView = this.listeAvecBouton1;
            this.bColLibelle.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibelle.Text = "Libellé";
            this.bColLibelle.Width = 75;
            // 
            // bColTypeImpression
            // 
            this.bColTypeImpression.ChampSQL = "typeimpression";
            this.bColTypeImpression.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTypeImpression.ColForeColor = System.Drawing.Color.Black;
            this.bColTypeImpression.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTypeImpression.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTypeImpression.FormatChamp = Listes.ColumnCasing.Code;
            this.bColTypeImpression.IconPackImg = null;
            this.bColTypeImpression.ListView = this.listeAvecBouton1;
            this.bColTypeImpression.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColTypeImpression.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTypeImpression.Text = "Type d\'impression";
            this.bColTypeImpression.Width = 75;
            // 
            // browseColTypeEti
            // 
            this.browseColTypeEti.ChampSQL = "eti.libelle";
            this.browseColTypeEti.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColTypeEti.ColForeColor = System.Drawing.Color.Black;
            this.browseColTypeEti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColTypeEti.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColTypeEti.IconPackImg = null;
            this.browseColTypeEti.ListView = this.listeAvecBouton1;
            this.browseColTypeEti.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.browseColTypeEti.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColTypeEti.Text = "Type d\'étiquettes";
            // 
            // bColDateLastImpr
            // 
            this.bColDateLastImpr.ChampSQL = "dateimpression";
            this.bColDateLastImpr.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDateLastImpr.ColForeColor = System.Drawing.Color.Black;
            this.bColDateLastImpr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDateLastImpr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColDateLastImpr.FormatChamp = Listes.ColumnCasing.Date;
            this.bColDateLastImpr.IconPackImg = null;
            this.bColDateLastImpr.InfoToolTip = "Date de la dernière impression";
            this.bColDateLastImpr.ListView = this.listeAvecBouton1;
            this.bColDateLastImpr.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColDateLastImpr.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColDateLastImpr.Text = "Date d\'impression";
            this.bColDateLastImpr.Width = 75;
            // 
            // bColNbPages
            // 
            this.bColNbPages.ChampSQL = "nbpages";
            this.bColNbPages.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNbPages.ColForeColor = System.Drawing.Color.Black;
            this.bColNbPages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNbPages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNbPages.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColNbPages.IconPackImg = null;
            this.bColNbPages.ListView = this.listeAvecBouton1;
            this.bColNbPages.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColNbPages.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNbPages.Text = "Nombre de pages";
            this.bColNbPages.Width = 75;
            // 
            // bColNbEti
            // 
            this.bColNbEti.ChampSQL = "nbetiquettes";
            this.bColNbEti.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNbEti.ColForeColor = System.Drawing.Color.Black;
            this.bColNbEti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNbEti.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNbEti.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColNbEti.IconPackImg = null;
            this.bColNbEti.ListView = this.listeAvecBouton1;
            this.bColNbEti.MargeColumn = new System.Drawing.Rectangle(((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))), ((int)(((short)(0)))));
            this.bColNbEti.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNbEti.Text = "Nombre d\'étiquettes";
            this.bColNbEti.Width = 75;
            // 
            // vButtonImprimer
            // 
            this.vButtonImprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonImprimer.IconSize = 32;
            this.vButtonImprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonImprimer.ImageFromIconPack = "imprimer";
            this.vButtonImprimer.Location = new System.Drawing.Point(499, 344);
            this.vButtonImprimer.MultiLineLabel = true;
            this.vButtonImprimer.Name = "vButtonImprimer";
            this.vButtonImprimer.Size = new System.Drawing.Size(75, 23);
            this.vButtonImprimer.TabIndex = 1;
            this.vButtonImprimer.Text = "Imprimer";
            this.vToolTip.SetToolTip(this.vButtonImprimer, "");
            this.vButtonImprimer.UseVisualStyleBackColor = true;
            this.vButtonImprimer.Click += new System.EventHandler(this.vButtonImprimer_Click);
            // 
            // vButtonReImpression
            // 
            this.vButtonReImpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonReImpression.IconSize = 32;
            this.vButtonReImpression.ImageFromIconPack = null;
            this.vButtonReImpression.Location = new System.Drawing.Point(315, 344);
            this.vButtonReImpression.MultiLineLabel = true;
            this.vButtonReImpression.Name = "vButtonReImpression";
            this.vButtonReImpression.Size = new System.Drawing.Size(178, 23);
            this.vButtonReImpression.TabIndex = 2;
            this.vButtonReImpression.Text = "Permettre la réimpression";
            this.vToolTip.SetToolTip(this.vButtonReImpression, "");
            this.vButtonReImpression.UseVisualStyleBackColor = true;
            this.vButtonReImpression.Click += new System.EventHandler(this.vButtonReImpression_Click);
            // 
            // vButtonClose
            // 
            this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonClose.IconSize = 32;
            this.vButtonClose.Image = null;
            this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonClose.ImageFromIconPack = "Fermer";
            this.vButtonClose.Location = new System.Drawing.Point(580, 344);
            this.vButtonClose.MultiLineLabel = true;
            this.vButtonClose.Name = "vButtonClose";
            this.vButtonClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonClose.TabIndex = 3;
            this.vButtonClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            this.vButtonClose.UseVisualStyleBackColor = true;
            this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.refresh_Tick);
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonDelete.IconSize = 32;
            this.vButtonDelete.Image = null;
            this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonDelete.ImageFromIconPack = "Supprimer";
            this.vButtonDelete.Location = new System.Drawing.Point(12, 344);
            this.vButtonDelete.MultiLineLabel = true;
            this.vButtonDelete.Name = "vButtonDelete";
            this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
            this.vButtonDelete.TabIndex = 4;
            this.vButtonDelete.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonDelete.UseVisualStyleBackColor = true;
            this.vButtonDelete.Click += new System.EventHandler(this.vButtonDelete_Click);
            // 
            // PrepasImpression
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(667, 379);
            this.Controls.Add(this.vButtonDelete);
            this.Controls.Add(this.vButtonClose);
            this.Controls.Add(this.vButtonReImpression);
            this.Controls.Add(this.vButtonImprimer);
            this.Controls.Add(this.listeAvecBouton1);
            this.Name = "PrepasImpression";
            this.Text = "Impressions préparées";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Several handlers read this list's row data arrays by position. Visible columns come
        /// first, then the SqlChampDeReference key, then the SqlAddColSelect quarantine flag, so
        /// changing these properties or the column list shifts those indexes.
        /// </summary>
        Browse.Browse listeAvecBouton1;
        MelnoBex.VButton vButtonImprimer;
        MelnoBex.VButton vButtonReImpression;
        /// <summary>
        /// Handlers read cells through these headers' Index values, so each header must stay in the
        /// list's Columns collection.
        /// </summary>
        Browse.BrowseColumnHeader bColNoPrepa;
        Browse.BrowseColumnHeader bColStatut;
        Browse.BrowseColumnHeader bColMagDest;
        Browse.BrowseColumnHeader bColDatePrepa;
        Browse.BrowseColumnHeader bColLibelle;
        private Browse.BrowseColumnHeader bColTypeImpression;
        private Browse.BrowseColumnHeader bColDateLastImpr;
        private MelnoBex.Templates.VButtonTemplate vButtonClose;
        private Browse.BrowseColumnHeader bColNbPages;
        private Browse.BrowseColumnHeader bColNbEti;
        /// <summary>
        /// Enabled by the designer with a 30 000 ms interval, so periodic rebuilding starts as soon
        /// as the form is constructed.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Its ButtonTemplate doubles as state: Delete means the click quarantines the selection,
        /// and Restauration means it restores it.
        /// </summary>
        private MelnoBex.Templates.VButtonTemplate vButtonDelete;
        private Browse.BrowseColumnHeader browseColTypeEti;
        #endregion

        #region Constructeur

        /// <summary>
        /// Rights are read once here. Losing or gaining a right while the window is open has no
        /// effect on the filter, hidden columns or button states set below.
        /// </summary>
        public PrepasImpression()
        {
            // Must run first, because every following line touches controls that
            // InitializeComponent creates.
            InitializeComponent();

            // The aliases "m" and "s" match the magasin and societe aliases in the list's
            // SqlAddTable join.
            AutoFormat.ForceFormat(this.bColMagDest, FormatHeaderType.Magasin, new string[] { "m", "s" });

            // These formatting procedures turn the stored type and status codes into displayed
            // values.
            this.bColTypeImpression.procStyle = ManagePrepaImpression.PTypeImpression;
            this.bColStatut.procStyle = ManagePrepaImpression.PStatutImpression;

            // The preparation number is displayed with the shared code formatter.
            this.bColNoPrepa.procStyle = ProcedureFormatage.PCode;

            // Sécurité afin que le magasin ne puisse pas voir la préparation des autres magasins
            if (!SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.PrepaImpression_Gestion))
            {
                // Users without the wider right only see their own store's rows. The store number
                // is embedded in SQL text, so single quotes are doubled to keep the literal
                // closed.
                this.listeAvecBouton1.SqlAddWhere = string.Format("p.no_magasin = '{0}'", Convert.ToString((object)Parametre.CurrentUser.Params.No_Magasin).Replace("'", "''"));
                // These columns and the delete and reprint buttons are only meaningful across
                // stores, so they are hidden or disabled together with the filter.
                this.bColMagDest.Cacher();
                this.bColDateLastImpr.Cacher();
                this.vButtonDelete.Enabled = false;
                this.vButtonReImpression.Enabled = false;
            }
            else
            {
                // This is the only assignment. Users without the management right keep the default
                // false, so CheckPrepasSelect governs their print button.
                _Rights = true;
            }

            // A separate right governs printing. Without it the button starts disabled, but for
            // users without _Rights, CheckPrepasSelect can enable it again on the next selection
            // change.
            if (!SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.PrepaImpression_Impression))
            {
                this.vButtonImprimer.Enabled = false;
            }

        }

        #endregion

        private void refresh_Tick(object sender, EventArgs e)
        {
            // Fires every 30 000 ms. It rebuilds the list while a print job may be running, which
            // is why the print handler copies the keys under a lock first.
            this.listeAvecBouton1.GeneListe();
        }

        /// <summary>
        /// Collects the selected rows whose status is Printed, keyed by preparation number. In the
        /// background, one mass update resets their status and a reprint log entry is written for
        /// them. ReImpression_Complete rebuilds the list only on success.
        /// </summary>
        private void vButtonReImpression_Click(object sender, EventArgs e)
        {
            // Keys become the ID list of the mass update, and values become the log entries.
            Dictionary<string, ParamsImpression> nos_prepa = new Dictionary<string, ParamsImpression>();

            // Without a valid selection nothing is collected or sent.
            if (!this.listeAvecBouton1.SelectValide())
            {
                return;
            }

            StatutImpression statut;
            string noPrepa;
            int nbPages;
            int nbEti;
            ParamsImpression param;
            foreach (BListViewItem item in this.listeAvecBouton1.GetMultiSelect())
            {
                // The status cell holds an object[] rather than a plain value; its first element
                // is the numeric status code.
                statut = (StatutImpression)Convert.ToInt32(((object[])item.data[this.bColStatut.Index].donnee)[0]);
                // Only rows already printed are reset. Other selected rows are ignored silently,
                // and if none qualify nothing is sent.
                if (statut == StatutImpression.Printed)
                {
                    // Slots past the visible columns carry extra row values. Index Columns.Count
                    // is the preparation number and Columns.Count + 1 is p.quarantaine from
                    // SqlAddColSelect.
                    noPrepa = item.data[this.listeAvecBouton1.Columns.Count].donnee.ToString(); //NoPrepa
                    // An empty or non-numeric page or label cell makes int.Parse throw here, on
                    // the UI thread, before any background work starts.
                    nbPages = int.Parse(item.data[this.bColNbPages.Index].donnee.ToString());
                    nbEti = int.Parse(item.data[this.bColNbEti.Index].donnee.ToString());
                    // Reprint logging uses the stored page count as is. The print path passes
                    // pages plus labels instead.
                    param = new ParamsImpression(noPrepa,
                        TypeImpression.Etiquettes,
                        string.Empty,
                        item.data[this.bColLibelle.Index].donnee.ToString(),
                        nbPages,
                        nbEti,
                        string.Empty,
                        string.Empty);
                    // Dictionary.Add throws on a duplicate key, so each preparation number must
                    // appear once in the selection.
                    nos_prepa.Add(noPrepa, param);
                }
            }

            // If no selected row was Printed, no Traitment is created and the list is not rebuilt.
            if (nos_prepa.Count > 0)
            {
                // The delegate captures nos_prepa, so the dictionary must not change after
                // BeginExecute is called.
                Traitment traitment = new Traitment();
                traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    // A single mass update puts every collected job back to Prepared, so they can
                    // be printed again.
                    RepMessage rep = SGBDM.SendToReplicateur(Source,
                        new RepGestionBase.Replication.InstructionUpdateMasse("prepaimpression",
                        new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("statut", (int)StatutImpression.ToPrint) },
                        new List<string>(nos_prepa.Keys)));

                    // A non-OK answer becomes a RepException. It reaches ReImpression_Complete as
                    // Error, which skips the rebuild.
                    if (rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepGestionBase.RepException(rep);
                    }

                    // The log is written only after the replicator accepted the update; a failed
                    // answer throws first.
                    ManagePrepaImpression.Log(Source, TypeAction.ReImpression, nos_prepa.Values);

                };
                // The completion handler is attached before BeginExecute, so it is in place when
                // the work ends.
                traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.ReImpression_Complete);
                traitment.BeginExecute(this);
            }
        }

        /// <summary>
        /// Fct interne pour se simplifier la vie
        /// </summary>
        private string DetectFoxitReader(ref bool ok)
        {
            // Returns the quoted reader executable path, or "" when the file is absent. ok becomes
            // true only when the print settings were written to the current-user key.
            Microsoft.Win32.RegistryKey RKey = Microsoft.Win32.Registry.LocalMachine;
            // Both keys are opened read-only under the machine-wide SOFTWARE hive. Only lookups
            // inside the try below are covered by its catch.
            Microsoft.Win32.RegistryKey RKey2 = RKey.OpenSubKey("SOFTWARE", false);
            Microsoft.Win32.RegistryKey RKeyNew = RKey2.OpenSubKey("Foxit Software", false);
            // Ends up as a folder with a trailing backslash, an install path, or "". The
            // executable name is appended after the try in every case.
            string Path2App = "";
            try
            {
                // A missing key anywhere in this chain yields null, and the next OpenSubKey call
                // throws. The outer catch turns that into an empty path.
                Microsoft.Win32.RegistryKey Update = RKeyNew.OpenSubKey("Foxit Update", false);
                Microsoft.Win32.RegistryKey Reader = Update.OpenSubKey("Foxit Reader", false);
                Microsoft.Win32.RegistryKey ShellExt = Reader.OpenSubKey("ShellExtensions", false);
                // A trailing backslash is added so the executable name can be appended below.
                Path2App = ShellExt.GetValue("SetupPath", "").ToString() + @"\";
                // A lone backslash means SetupPath was absent or empty (default ""), so the
                // fallback lookup in the else branch is used instead.
                if (Path2App != @"\")
                {
                    try
                    {
                        #region Mise en place de Foxit pour l'impression direct
                        // The print settings are written under the current user's hive, so they
                        // only affect the Windows user running this program.
                        Microsoft.Win32.RegistryKey HKCU = Microsoft.Win32.Registry.CurrentUser;
                        Microsoft.Win32.RegistryKey Software = HKCU.OpenSubKey("SOFTWARE", false);
                        Microsoft.Win32.RegistryKey FSoftware = Software.OpenSubKey("Foxit Software", false);
                        // This subkey is opened writable because the printer settings below are
                        // written into it.
                        Microsoft.Win32.RegistryKey FReader = FSoftware.OpenSubKey("Foxit Reader 5.0", true);
                        // Opened writable because the four SetValue calls below write into it.
                        Microsoft.Win32.RegistryKey FPrinter = FReader.OpenSubKey("printer", true);
                        // OpenSubKey returns null for a missing key, so the printer key is created
                        // on first use.
                        if (FPrinter == null)
                        {
                            FPrinter = FReader.CreateSubKey("printer");
                        }

                        // Zoom, scale 1.0, no centring and no rotation are forced so the PDF
                        // prints at its own size.
                        FPrinter.SetValue("ZoomMode", "0", Microsoft.Win32.RegistryValueKind.String);
                        FPrinter.SetValue("LayoutScale", "1.000000", Microsoft.Win32.RegistryValueKind.String);
                        FPrinter.SetValue("AutoCenter", "0", Microsoft.Win32.RegistryValueKind.String);
                        FPrinter.SetValue("AutoRotate", "0", Microsoft.Win32.RegistryValueKind.String);

                        // The keys are closed after writing so the values are flushed before the
                        // reader is started.
                        FPrinter.Close();
                        FReader.Close();

                        // Set only after all four values are written. An exception anywhere before
                        // this leaves ok false and shows the message below.
                        ok = true;

                        #endregion
                    }
                    catch (Exception e)
                    {
                        // The error is shown but not rethrown. The caller then sees ok false with
                        // a non-empty path and offers the update prompt instead of printing.
                        MessageBox.Show(this.FindForm(), "Impossible de définir les paramètres d'impression de Foxit Reader ! Erreur renvoyée : " + e.Message);
                    }
                }
                else
                {
                    try
                    {
                        // The fallback InstallPath gets no trailing backslash. It must already end
                        // with one for the executable name appended below to form a valid path.
                        Reader = RKeyNew.OpenSubKey("Foxit Reader", false);
                        Path2App = Reader.GetValue("InstallPath", "").ToString();
                    }
                    catch
                    {
                        Path2App = "";
                    }
                }
            }
            catch
            {
                Path2App = "";
            }

            // The path is only returned when the file exists. The quotes keep paths containing
            // spaces as one argument for Process.Start.
            Path2App = Path2App + @"Foxit Reader.exe";
            // For example, a folder of C:\Apps\Reader\ gives C:\Apps\Reader\ plus the executable
            // name. If that file is missing, the result is "" even when ok was set to true.
            if (!File.Exists(Path2App))
            {
                Path2App = "";
            }
            else
            {
                Path2App = @"""" + Path2App + @"""";
            }

            // Callers need both a non-empty path and ok true before printing.
            return Path2App;
        }

        /// <summary>
        /// Copies the selected keys under a lock, then runs the printing in the background, one job
        /// at a time. Each job is marked Printed as it completes. A print log entry is written only
        /// if the whole loop finishes.
        /// </summary>
        private void vButtonImprimer_Click(object sender, EventArgs e)
        {
            // The keys are copied here so the background delegate never touches list items that a
            // timer rebuild may replace.
            List<string> nos_prepa = new List<string>();
            lock (this.listeAvecBouton1) // Pour ne pas modifier de nouvelles données avec les items (géré grace à listeAvecBouton1.ClearItemsForUpdate() dans le ManageBrowse).
            {
                // Returning inside the lock block releases the lock.
                if (!this.listeAvecBouton1.SelectValide())
                {
                    return;
                }

                foreach (BListViewItem item in this.listeAvecBouton1.GetMultiSelect())
                {
                    // The reference field is no_prepaimpression, so the keys match the IN clause
                    // below.
                    nos_prepa.Add(this.listeAvecBouton1.GetChampDeReference(item).ToString());
                }
            }

            // impressions is filled by the reader delegate and consumed by the loop below, both on
            // the worker.
            Traitment traitment = new Traitment();
            Dictionary<string, ParamsImpression> impressions = new Dictionary<string, ParamsImpression>();
            traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Status and parameters are read again from the database, not from the list, so a
                // job printed meanwhile by someone else is detected.
                StringBuilder sql = new StringBuilder("SELECT no_prepaimpression, statut, typeimpression, paramsxml, libelle, nbpages, nbetiquettes ");
                // The copied keys become the IN list, so each preparation number appears once in
                // the result and Dictionary.Add below cannot meet a duplicate.
                sql.AppendFormat("FROM prepaimpression WHERE no_prepaimpression IN ({0})", StringSQL.GenerationIN(nos_prepa));

                RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(SGBDM.ListeConnexions, sql.ToString());
                Reader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader1, RepGestionSQL.SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // Lets the user cancel between rows of a large selection.
                        Reader1.CancelCheck();
                        // Columns are read by ordinal, so the SELECT list order must stay: key,
                        // status, type, params, label, pages, labels.
                        string noPrepa = SqlDataResult.DataReader.GetString(0);
                        StatutImpression statut = (StatutImpression)SqlDataResult.DataReader.GetInt32(1);

                        // A job already printed stops the whole run for users without the wider
                        // right. The run throws before any job is printed.
                        if (statut == StatutImpression.Printed && /* Vérif que la personne est pas habilité à re-imprimer */ !SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.PrepaImpression_Gestion))
                        {
                            throw new Exception(LoadPack.Translate("La préparation vient d'être imprimée par un autre utilisateur !"));
                        }

                        int nbEti = SqlDataResult.DataReader.GetInt32(6);
                        // Direct printing records pages plus labels as the page count. For
                        // example, 2 pages and 40 labels give 42.
                        int nbPage = SqlDataResult.DataReader.GetInt32(5);
                        // The type code is read from ordinal 2. Every value other than Etiquettes
                        // reaches the default branch below and aborts the run.
                        TypeImpression typeImpression = (TypeImpression)SqlDataResult.DataReader.GetInt32(2);
                        impressions.Add(noPrepa, new ParamsImpression(
                            noPrepa,
                            typeImpression,
                            SqlDataResult.DataReader.GetString(3),
                            SqlDataResult.DataReader.GetString(4),
                            nbPage + nbEti,
                            nbEti,
                            "",
                            ""));
                    }
                };
                // The loop below relies on impressions being complete once Execute returns.
                Reader.Execute(Source);


                // Each job that finishes is marked Printed before the next one starts. An
                // exception on a later job leaves earlier jobs Printed, with no log entry for any
                // of them.
                foreach (KeyValuePair<string, ParamsImpression> item in impressions)
                {
                    // A null parameter blob means the job cannot be rebuilt, and the whole
                    // remaining run is aborted.
                    if (item.Value.XmlParams == null)
                    {
                        throw new Exception(LoadPack.Translate("Travail d'impression introuvable !"));
                    }
                    TypeImpression typeImpression = item.Value.typeImpression;
                    switch (typeImpression)
                    {
                        case TypeImpression.Etiquettes:

                            // A null result is treated as a failed load and handled below.
                            TravailPrepare.TravailImpressionPreparee travail = SerializableXml<TravailPrepare.TravailImpressionPreparee>.LoadFromXML(item.Value.XmlParams);
                            if (travail == null)
                            {
                                // A failed load of an XML blob with this header is reported as an
                                // unsupported older format. Any other failure is loaded again with
                                // error reporting.
                                if (item.Value.XmlParams.StartsWith("<?xml version=\"1.0\" encoding=\"utf-16\"?><TravailImpressionPlanche"))
                                {
                                    throw new Exception(LoadPack.Translate("Les travaux d'impression générés avec une ancienne version ne sont plus supportés par cette version de Rensaren."));
                                }
                                // Blobs without the legacy header get a second load that reports
                                // its own error.
                                travail = SerializableXml<TravailPrepare.TravailImpressionPreparee>.LoadFromXMLWithError(item.Value.XmlParams);
                            }
                            // When this option is set, jobs go to the configured label port;
                            // otherwise they go through the PDF reader branch.
                            if (ImpressionDirect.ParamIDirect.OptionIDirect.EltronBon) // on a eltron, on imprime en dir
                            {
                                // With no port configured the run stops before the status is
                                // changed.
                                if (ImpressionDirect.ParamIDirect.OptionIDirect.PortEltron.TypeDePort == Port.TypeDePort.Aucun)
                                {
                                    throw new Exception(LoadPack.Translate("Aucun port d'imprimante paramétré"));
                                }

                                // The status is set to Printed before the label printer is called.
                                // If the printing call throws, the row stays marked as printed.
                                RepMessage rep = SGBDM.SendToReplicateur(Source,
                           new RepGestionBase.Replication.InstructionUpdate("prepaimpression",
                           new RepGestionBase.Replication.Field[] {
                            new RepGestionBase.Replication.Field("statut", (int)StatutImpression.Printed),
                            new RepGestionBase.Replication.Field("dateimpression", DateTime.Now)},
                           item.Key));

                                if (rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                                {
                                    throw new RepGestionBase.RepException(rep);
                                }

                                // The prepared job is converted into the port's own options object
                                // before printing.
                                ImpressionDirect.ParamIDirect.OptionIDirect.PortEltron.PrintEtiquetteBon(Port.OptionBons.CreateFromTravailImpressionPreparee(travail), Source);
                            }
                            else // on va demander a Foxit d'imprimer tout ca
                            {
                                // Jobs without an embedded PDF cannot go through the desktop
                                // reader.
                                if (travail.b64PDF == "")
                                {
                                    throw new Exception(LoadPack.Translate("L'impression A4 n'est pas disponible pour ce travail d'impression !"));
                                }

                                // Set by DetectFoxitReader only when the reader's print settings
                                // were written.
                                bool o = false;
                                // The registry lookup and settings rewrite run again for every job
                                // in the loop.
                                string Path2App_Foxit = DetectFoxitReader(ref o);

                                // Both are needed: the settings must be in place, and the
                                // executable must have been found.
                                if (o && Path2App_Foxit != "")
                                {
                                    // créer un nom aléatoire pour éviter d'effacer un fichier avec le même nom utilisé par un autre programme ou l'utilisateur
                                    string Nomfic = Path.GetRandomFileName();
                                    // GetRandomFileName returns an 8.3 name such as
                                    // "abcd1234.xyz". Cutting the last three characters keeps the
                                    // dot, giving "abcd1234.pdf".
                                    Nomfic = Nomfic.Remove(Nomfic.Length - 3) + "pdf";
                                    // récupérer base 64 dans le fichier
                                    Byte[] bytes = System.Convert.FromBase64String(travail.b64PDF);
                                    //écrire le fichier pdf correspondant au code b64
                                    string Path2Temp = Path.GetTempPath() + Nomfic;
                                    // CreateNew throws instead of overwriting if a file of that
                                    // name already exists.
                                    FileStream fichierpdf = new FileStream(Path2Temp, FileMode.CreateNew);
                                    // The whole decoded PDF is written in one call and closed
                                    // before the reader is started, so the reader sees a complete
                                    // file.
                                    fichierpdf.Write(bytes, 0, bytes.Length);
                                    fichierpdf.Close();
                                    // Appel du reader en passant en arguement le pdf dans un dos "ouvert" pour la liaison avec la ligne de commande de foxit
                                    string grgtpdf = '"' + Path2Temp + '"';
                                    // The reader is asked to print the file. WaitForExit then
                                    // blocks this worker thread until the reader closes.
                                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(Path2App_Foxit, " /p " + grgtpdf + " -z 3 ");

                                    #region Tentative de destruction du fichier
                                    proc.WaitForExit();
                                    // ok2 records a successful delete, and n counts failed
                                    // attempts.
                                    bool ok2 = false;
                                    int n = 0;
                                    // The reader may still hold the file. Deletion is tried up to
                                    // 11 times, 200 ms apart (about 2 s), after which the file is
                                    // left in the temp folder.
                                    do
                                    {
                                        try
                                        {
                                            File.Delete(Path2Temp);
                                            ok2 = true;
                                        }
                                        catch
                                        {
                                            n++;
                                            // Traced: failures raise n to 1 through 11. The
                                            // eleventh failure breaks before sleeping, so at most
                                            // 10 sleeps of 200 ms occur.
                                            if (n > 10)
                                            {
                                                break;
                                            }
                                            System.Threading.Thread.Sleep(200);
                                        }
                                    } while (!ok2);
                                    #endregion

                                    // In the PDF path the status is only marked once the reader
                                    // has exited.
                                    RepMessage rep = SGBDM.SendToReplicateur(Source,
                                        new RepGestionBase.Replication.InstructionUpdate("prepaimpression",
                                        new RepGestionBase.Replication.Field[] {
                                            new RepGestionBase.Replication.Field("statut", (int)StatutImpression.Printed),
                                            new RepGestionBase.Replication.Field("dateimpression", DateTime.Now)},
                                        item.Key));

                                    // A failed status update aborts the run even though this job
                                    // has already been printed.
                                    if (rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                                    {
                                        throw new RepGestionBase.RepException(rep);
                                    }
                                }
                                else
                                {
                                    // If a path was found but the settings could not be written,
                                    // the user is offered an update. If no executable was found,
                                    // the user is offered a download.
                                    if (Path2App_Foxit != "")
                                    {
                                        if (MessageBox.Show(LoadPack.Translate("Vous devez mettre à jour Foxit Reader pour utiliser les impressions préparées.\n Voulez lancer le programme pour effectuer la mise à jour ? (dans Aide > Vérifier les mise à jour)"),
                                                "Foxit Reader est requis", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                        {
                                            // Starts the reader without arguments so the user can
                                            // run its update from there.
                                            System.Diagnostics.Process.Start(Path2App_Foxit);
                                        }
                                    }
                                    else
                                    {
                                        if (MessageBox.Show(LoadPack.Translate("Vous devez installer Foxit Reader pour utiliser les impressions préparées. Voulez le télécharger ?"),
                                                "Foxit Reader est requis", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                        {
                                            // Opens the download page through the system's default
                                            // handler for the address.
                                            System.Diagnostics.Process.Start("http://www.foxitsoftware.com/pdf/reader/");
                                        }
                                    }

                                    // This leaves the whole work procedure. The remaining jobs are
                                    // skipped and no print log is written, though jobs already
                                    // handled keep their Printed status.
                                    return;
                                }
                            }

                            // Leaves the switch and continues with the next job.
                            break;

                        default:
                            // Only label jobs can be printed here; any other type aborts the run.
                            throw new NotSupportedException(LoadPack.StringFormat("L'impression des {0} n'est pas supportée !", EnumDescription.ReturnDescription(item.Value.typeImpression)));
                    }
                }

                // Reached only if every job succeeded, so a partial run leaves no print log.
                ManagePrepaImpression.Log(Source, TypeAction.Impression, impressions.Values);
            };
            // No completion handler is attached. New statuses only show after the next timer tick
            // or another rebuild.
            traitment.BeginExecute(this);
        }

        private void vButtonDelete_Click(object sender, System.EventArgs e)
        {
            // The button's template, set by the selection handler, decides between quarantine and
            // restore.
            if (this.vButtonDelete.ButtonTemplate == MelnoBex.Templates.VButtonTemplateType.Delete)
            {
                // On place en quarantaine
                this.DeleteRestore(true);
            }
            else
            {
                // On restaure
                this.DeleteRestore(false);
            }
        }

        /// <summary>
        /// Quarantine is confirmed first; restore is not. Only rows whose current state differs
        /// from the target get an instruction, though the batch is sent even when it is empty.
        /// </summary>
        private void DeleteRestore(bool setInQuarantine)
        {
            // Disable is the restore target and Enable is the quarantine target.
            RepCommon.TypeQuarantaine quarantaine = RepCommon.TypeQuarantaine.Disable;
            if (setInQuarantine)
            {
                quarantaine = RepCommon.TypeQuarantaine.Enable;
            }

            RepGestionBase.Replication.Instructions instsQuarantaine = new RepGestionBase.Replication.Instructions();
            // The same selection drives the confirmation count and the instruction list. The count
            // shown includes rows that already have the target state.
            List<BListViewItem> items = this.listeAvecBouton1.GetMultiSelect();

            if (setInQuarantine)
            {
                // Cancel returns before any instruction is built or sent.
                if (MessageBox.Show(
                    LoadPack.StringFormat("Vous avez demandé à placer {0} préparation(s) d'impression en quarantaine. Souhaitez-vous continuer ?", items.Count),
                    LoadPack.Translate("Mise en quarantaine de préparation d'impression"),
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            foreach (BListViewItem item in items)
            {
                // The quarantine state comes from the extra slot after the reference key.
                RepCommon.TypeQuarantaine oldQuarantaine = (RepCommon.TypeQuarantaine)Convert.ToInt32(item.data[this.listeAvecBouton1.Columns.Count + 1].donnee);
                // For example, quarantining a row whose flag is already Enable adds no
                // instruction, and neither does restoring a row already Disable.
                if ((setInQuarantine && oldQuarantaine == TypeQuarantaine.Disable) || (!setInQuarantine && oldQuarantaine == TypeQuarantaine.Enable))
                {
                    // The row key comes from the reference field, converted to text for the
                    // instruction.
                    instsQuarantaine.Add(new RepGestionBase.Replication.InstructionQuarantaine(
                        "prepaimpression", Convert.ToString(this.listeAvecBouton1.GetChampDeReference(item)), quarantaine));
                }
            }

            Traitment traitment = new Traitment();
            traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // The whole batch is sent in one replicator call, so every change shares one
                // answer code.
                RepMessage rep = SGBDM.SendToReplicateur(Source, instsQuarantaine);
                if (rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(rep);
                }
            };
            // The list is rebuilt whether or not the replicator call failed.
            traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.Quarantaine_Complete);
            traitment.BeginExecute(this);
        }

        private void vButtonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Re-evaluates the print button, then sets the delete button's mode from the current row's
        /// quarantine flag.
        /// </summary>
        private void listeAvecBouton1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listeAvecBouton1.SelectValide())
            {
                CheckPrepasSelect();

                // Selected is the index of the current row, which may differ from other rows in a
                // multi-selection.
                BListViewItem item = this.listeAvecBouton1.Items[this.listeAvecBouton1.Selected];

                // A quarantine value of 1 switches the button to restore mode. Only the current
                // row is checked, not the whole multi-selection.
                if (Convert.ToInt32(item.data[this.listeAvecBouton1.Columns.Count + 1].donnee) == 1)
                {
                    // The template is only reassigned when the mode actually changes.
                    if (this.vButtonDelete.ButtonTemplate != VButtonTemplateType.Restauration)
                    {
                        this.vButtonDelete.ButtonTemplate = VButtonTemplateType.Restauration;
                    }
                }
                else
                {
                    if (this.vButtonDelete.ButtonTemplate != VButtonTemplateType.Delete)
                    {
                        this.vButtonDelete.ButtonTemplate = VButtonTemplateType.Delete;
                    }
                }
            }
        }

        /// <summary>
        /// Only matters for users without _Rights. For them, the print button is enabled when the
        /// selection is valid and no selected row has status "0". Otherwise it is disabled, which
        /// can override the constructor's state in either direction.
        /// </summary>
        private void CheckPrepasSelect()
        {
            // Users with wider rights skip this check.
            if (!_Rights)
            {
                if (this.listeAvecBouton1.SelectValide())
                {
                    // The selection is copied into a new list before it is iterated.
                    List<BListViewItem> items = new List<BListViewItem>(this.listeAvecBouton1.GetMultiSelect());

                    foreach (BListViewItem item in items)
                    {
                        // The first element of the status object[] is compared as text, so a
                        // numeric 0 becomes "0" here.
                        string statut = ((object[])item.data[this.bColStatut.Index].donnee)[0].ToString();
                        // A single selected row with status "0" is enough to disable printing for
                        // the whole selection.
                        if (statut == "0")
                        {
                            this.vButtonImprimer.Enabled = false;
                            return;
                        }
                    }

                    this.vButtonImprimer.Enabled = true;
                }
                else
                {
                    // Without a valid selection, the print button is disabled for these users.
                    this.vButtonImprimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Selection changes and check changes both route to the same check, so the print button
        /// follows every way of changing the multi-selection.
        /// </summary>
        private void listeAvecBouton1_EvMultiSelectChange(object sender, EventArgs e)
        {
            CheckPrepasSelect();
        }

        /// <summary>
        /// Checking or unchecking rows re-runs the same evaluation as a selection change.
        /// </summary>
        private void listeAvecBouton1_EvMultiSelectCheckChange(object sender, EventArgs e)
        {
            CheckPrepasSelect();
        }

        /// <summary>
        /// ExceptionHandled is left unchanged, so any failure is reported by Traitment and not
        /// here.
        /// </summary>
        private void ReImpression_Complete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The list is only rebuilt after a successful reprint update.
            if (Error == null)
            {
                this.listeAvecBouton1.GeneListe();
            }
        }

        /// <summary>
        /// Neither Error nor ExceptionHandled is touched. Rebuilding shows the new quarantine flags
        /// and resets the selection-based button states on the next selection event.
        /// </summary>
        private void Quarantaine_Complete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            this.listeAvecBouton1.GeneListe();
        }
	}
}
