/*
 * Shows customer reviews from si_userrating, joined to their site and member, in one browse list
 * that can create, modify and delete rows through the UserComment entry form. The list is shared
 * by two tabs, and each tab change moves it to the selected page, sets its WHERE filter and
 * reloads it. While rows load, a callback styles each row's first cell from its published flag,
 * and a formatter shows the review number in the order-number format.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using Browse;
using Listes;
using LoadResources;
using sydaZo.GestionCdes;
using RepClient;
using RepCommon;
using TemplateObjet.ParamsControl;
using MelnoBex;
using MelnoBex.Templates;

namespace iCatalog.UserInterface
{
    public class ListeUserRating : VForm
    {
        #region Declaration des variables

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only list on the form; its rows come from the SqlAddTable join plus SqlAddWhere, and
        /// ur.no_si_userrating identifies each row for the create, modify and delete buttons.
        /// </summary>
        private Browse.Browse browseAvis;
        private BrowseColumnHeader bColAvisSite;
        private BrowseColumnHeader bColAvisClient;
        private BrowseColumnHeader bColAvisDate;
        private BrowseColumnHeader bColAvisEtat;
        private BrowseColumnHeader bColAvisRate;
        private BrowseColumnHeader bColAvisLibelle;
        private BrowseColumnHeader bColAvisNo;
        private MelnoBex.VTabControl vTabControlAvis;
        private System.Windows.Forms.TabPage vTabPageAtraiter;
        private MelnoBex.VTabPage vTabPageTous;
        private System.Windows.Forms.ImageList imageListAvis;
        private BStyle bStyleCanceled;
        private BStyle bStylePrepa;
        private BStyle bStyleOk;
        private BStyle bStyleNew;
        private BStyle bStylePaiement;
        private BStyle bStyleEmpty;
        private VButtonTemplate vButtonTemplateClose;
        private BrowseColumnHeader bColAvisEmail;
        private VButtonTemplate vButtonTemplateCreate;
        private VButtonTemplate vButtonTemplateModify;
        private VButtonTemplate vButtonTemplateSup;
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components holds only the container-owned parts, such as the image list, so
            // disposing it releases them before the base form disposes its controls.
            if ( disposing && this.components!= null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browseAvis = new Browse.Browse();
            this.vButtonTemplateCreate = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateModify = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateSup = new MelnoBex.Templates.VButtonTemplate();
            this.bColAvisNo = new Browse.BrowseColumnHeader();
            this.bColAvisSite = new Browse.BrowseColumnHeader();
            this.bColAvisClient = new Browse.BrowseColumnHeader();
            this.bColAvisEmail = new Browse.BrowseColumnHeader();
            this.bColAvisDate = new Browse.BrowseColumnHeader();
            this.bColAvisEtat = new Browse.BrowseColumnHeader();
            this.bColAvisRate = new Browse.BrowseColumnHeader();
            this.bColAvisLibelle = new Browse.BrowseColumnHeader();
            this.imageListAvis = new System.Windows.Forms.ImageList(this.components);
            this.bStyleEmpty = new Listes.BStyle();
            this.bStyleCanceled = new Listes.BStyle();
            this.bStylePrepa = new Listes.BStyle();
            this.bStyleOk = new Listes.BStyle();
            this.bStyleNew = new Listes.BStyle();
            this.bStylePaiement = new Listes.BStyle();
            this.vTabControlAvis = new MelnoBex.VTabControl();
            this.vTabPageAtraiter = new System.Windows.Forms.TabPage();
            this.vTabPageTous = new MelnoBex.VTabPage();
            this.vButtonTemplateClose = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControlAvis.SuspendLayout();
            this.vTabPageAtraiter.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseAvis
            // 
            this.browseAvis.ActiveLecture = false;
            this.browseAvis.AllowDrop = true;
            this.browseAvis.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseAvis.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseAvis.BCreer = this.vButtonTemplateCreate;
            this.browseAvis.BLien = null;
            this.browseAvis.BModifier = this.vButtonTemplateModify;
            this.browseAvis.BSelect = null;
            this.browseAvis.BSupprimer = this.vButtonTemplateSup;
            this.browseAvis.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseAvis.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseAvis.ColorGrille = System.Drawing.Color.LightGray;
            this.browseAvis.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseAvis.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseAvis.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseAvis.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseAvis.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColAvisNo,
            this.bColAvisSite,
            this.bColAvisClient,
            this.bColAvisEmail,
            this.bColAvisDate,
            this.bColAvisEtat,
            this.bColAvisRate,
            this.bColAvisLibelle});
            this.browseAvis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseAvis.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseAvis.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseAvis.LinkedTabForms = null;
            this.browseAvis.Location = new System.Drawing.Point(3, 3);
            this.browseAvis.MultiSelect = true;
            this.browseAvis.Name = "browseAvis";
            this.browseAvis.SelectNiveauTree = ((short)(0));
            this.browseAvis.Size = new System.Drawing.Size(657, 311);
            this.browseAvis.SmallImageList = this.imageListAvis;
            this.browseAvis.SqlAddTable = "si_userrating AS ur LEFT JOIN si_site AS site ON (site.no_si_site = ur.no_si_site)" +
    " LEFT JOIN membre AS membre ON (membre.no_membre = ur.no_membre)";
            this.browseAvis.SqlAddWhereAvancer = "";
            this.browseAvis.SqlChampDeReference = "ur.no_si_userrating";
            this.browseAvis.SqlHavingFiltre = "";
            this.browseAvis.SQLLien = "";
            this.browseAvis.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleEmpty,
            this.bStyleCanceled,
            this.bStylePrepa,
            this.bStyleOk,
            this.bStyleNew,
            this.bStylePaiement});
            this.browseAvis.SupportLocalization = false;
            this.browseAvis.TabIndex = 0;
            this.browseAvis.TailleHeader = 20;
            this.browseAvis.Tailleligne = 18;
            this.browseAvis.TailleSupHeader = 20;
            this.browseAvis.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseAvis, "");
            this.browseAvis.TreeColumn = null;
            this.browseAvis.TypeFormSaisie = "iCatalog.UserComment, iCatalog";
            // 
            // vButtonTemplateCreate
            // 
            this.vButtonTemplateCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateCreate.ButtonTemplate = ((MelnoBex.Templates.VButtonTemplateType)(6));
            this.vButtonTemplateCreate.IconSize = 32;
            this.vButtonTemplateCreate.Image = null;
            this.vButtonTemplateCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCreate.ImageFromIconPack = "Creer";
            this.vButtonTemplateCreate.Location = new System.Drawing.Point(12, 362);
            this.vButtonTemplateCreate.MultiLineLabel = true;
            this.vButtonTemplateCreate.Name = "vButtonTemplateCreate";
            this.vButtonTemplateCreate.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCreate.TabIndex = 12;
            this.vButtonTemplateCreate.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonTemplateCreate, "Crée un nouvel enregistrement");
            this.vButtonTemplateCreate.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplateModify
            // 
            this.vButtonTemplateModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateModify.ButtonTemplate = ((MelnoBex.Templates.VButtonTemplateType)(7));
            this.vButtonTemplateModify.IconSize = 32;
            this.vButtonTemplateModify.Image = null;
            this.vButtonTemplateModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateModify.ImageFromIconPack = "Modifier";
            this.vButtonTemplateModify.Location = new System.Drawing.Point(93, 362);
            this.vButtonTemplateModify.MultiLineLabel = true;
            this.vButtonTemplateModify.Name = "vButtonTemplateModify";
            this.vButtonTemplateModify.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateModify.TabIndex = 13;
            this.vButtonTemplateModify.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonTemplateModify, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateModify.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplateSup
            // 
            this.vButtonTemplateSup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateSup.ButtonTemplate = ((MelnoBex.Templates.VButtonTemplateType)(8));
            this.vButtonTemplateSup.IconSize = 32;
            this.vButtonTemplateSup.Image = null;
            this.vButtonTemplateSup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateSup.ImageFromIconPack = "Supprimer";
            this.vButtonTemplateSup.Location = new System.Drawing.Point(174, 362);
            this.vButtonTemplateSup.MultiLineLabel = true;
            this.vButtonTemplateSup.Name = "vButtonTemplateSup";
            this.vButtonTemplateSup.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplateSup.TabIndex = 14;
            this.vButtonTemplateSup.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonTemplateSup, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateSup.UseVisualStyleBackColor = true;
            // 
            // bColAvisNo
            // 
            this.bColAvisNo.ChampSQL = "ur.no_si_userrating";
            this.bColAvisNo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisNo.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisNo.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bColAvisNo.IconPackImg = null;
            this.bColAvisNo.ListView = this.browseAvis;
            this.bColAvisNo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisNo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisNo.Text = "Numéro de l\'avis";
            this.bColAvisNo.Width = 70;
            // 
            // bColAvisSite
            // 
            this.bColAvisSite.ChampSQL = "site.libelle";
            this.bColAvisSite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisSite.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisSite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisSite.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColAvisSite.IconPackImg = null;
            this.bColAvisSite.ListView = this.browseAvis;
            this.bColAvisSite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisSite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisSite.Text = "Site Internet";
            this.bColAvisSite.Width = 90;
            // 
            // bColAvisClient
            // 
            this.bColAvisClient.ChampSQL = "membre.nom";
            this.bColAvisClient.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisClient.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisClient.FormatChamp = Listes.ColumnCasing.Style;
            this.bColAvisClient.IconPackImg = null;
            this.bColAvisClient.ListView = this.browseAvis;
            this.bColAvisClient.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisClient.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisClient.Text = "Client";
            this.bColAvisClient.Width = 90;
            // 
            // bColAvisEmail
            // 
            this.bColAvisEmail.ChampSQL = "membre.mail";
            this.bColAvisEmail.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisEmail.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisEmail.FormatChamp = Listes.ColumnCasing.Lower;
            this.bColAvisEmail.IconPackImg = null;
            this.bColAvisEmail.ListView = this.browseAvis;
            this.bColAvisEmail.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisEmail.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisEmail.Text = "Adresse email";
            this.bColAvisEmail.Width = 100;
            // 
            // bColAvisDate
            // 
            this.bColAvisDate.ChampSQL = "UPPER(ur.date_rating)";
            this.bColAvisDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisDate.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisDate.FormatChamp = Listes.ColumnCasing.TimestampISO;
            this.bColAvisDate.IconPackImg = null;
            this.bColAvisDate.ListView = this.browseAvis;
            this.bColAvisDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisDate.Text = "Date de l\'avis";
            this.bColAvisDate.Width = 90;
            // 
            // bColAvisEtat
            // 
            this.bColAvisEtat.ChampSQL = "ur.published";
            this.bColAvisEtat.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisEtat.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisEtat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisEtat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisEtat.FormatChamp = Listes.ColumnCasing.Boolean;
            this.bColAvisEtat.IconPackImg = null;
            this.bColAvisEtat.ImageIndex = 0;
            this.bColAvisEtat.ListView = this.browseAvis;
            this.bColAvisEtat.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisEtat.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisEtat.Text = "Publié ?";
            this.bColAvisEtat.Width = 60;
            // 
            // bColAvisRate
            // 
            this.bColAvisRate.ChampSQL = "ur.rate";
            this.bColAvisRate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisRate.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisRate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisRate.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColAvisRate.IconPackImg = null;
            this.bColAvisRate.ListView = this.browseAvis;
            this.bColAvisRate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisRate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisRate.Text = "Note";
            this.bColAvisRate.Width = 50;
            // 
            // bColAvisLibelle
            // 
            this.bColAvisLibelle.ChampSQL = "ur.libelle";
            this.bColAvisLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColAvisLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColAvisLibelle.IconPackImg = null;
            this.bColAvisLibelle.ListView = this.browseAvis;
            this.bColAvisLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColAvisLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColAvisLibelle.Text = "Libellé";
            this.bColAvisLibelle.Width = 200;
            // 
            // imageListAvis
            // 
            this.imageListAvis.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListAvis.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListAvis.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bStyleEmpty
            // 
            this.bStyleEmpty.BackColor = System.Drawing.Color.White;
            this.bStyleEmpty.CadreColor = System.Drawing.Color.Black;
            this.bStyleEmpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEmpty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleEmpty.IconPackImg = null;
            this.bStyleEmpty.IconSize = 32;
            this.bStyleEmpty.ImageIndex = 5;
            this.bStyleEmpty.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleEmpty.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleEmpty.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleCanceled
            // 
            this.bStyleCanceled.BackColor = System.Drawing.Color.White;
            this.bStyleCanceled.CadreColor = System.Drawing.Color.Black;
            this.bStyleCanceled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCanceled.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleCanceled.IconPackImg = null;
            this.bStyleCanceled.IconSize = 32;
            this.bStyleCanceled.ImageIndex = 0;
            this.bStyleCanceled.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleCanceled.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleCanceled.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStylePrepa
            // 
            this.bStylePrepa.BackColor = System.Drawing.Color.White;
            this.bStylePrepa.CadreColor = System.Drawing.Color.Black;
            this.bStylePrepa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePrepa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStylePrepa.IconPackImg = null;
            this.bStylePrepa.IconSize = 32;
            this.bStylePrepa.ImageIndex = 1;
            this.bStylePrepa.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStylePrepa.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePrepa.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleOk
            // 
            this.bStyleOk.BackColor = System.Drawing.Color.White;
            this.bStyleOk.CadreColor = System.Drawing.Color.Black;
            this.bStyleOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleOk.IconPackImg = null;
            this.bStyleOk.IconSize = 32;
            this.bStyleOk.ImageIndex = 2;
            this.bStyleOk.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleOk.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleOk.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleNew
            // 
            this.bStyleNew.BackColor = System.Drawing.Color.White;
            this.bStyleNew.CadreColor = System.Drawing.Color.Black;
            this.bStyleNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleNew.IconPackImg = null;
            this.bStyleNew.IconSize = 32;
            this.bStyleNew.ImageIndex = 3;
            this.bStyleNew.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleNew.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleNew.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStylePaiement
            // 
            this.bStylePaiement.BackColor = System.Drawing.Color.White;
            this.bStylePaiement.CadreColor = System.Drawing.Color.Black;
            this.bStylePaiement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePaiement.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStylePaiement.IconPackImg = null;
            this.bStylePaiement.IconSize = 32;
            this.bStylePaiement.ImageIndex = 4;
            this.bStylePaiement.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStylePaiement.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePaiement.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vTabControlAvis
            // 
            this.vTabControlAvis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlAvis.Controls.Add(this.vTabPageAtraiter);
            this.vTabControlAvis.Controls.Add(this.vTabPageTous);
            this.vTabControlAvis.Location = new System.Drawing.Point(12, 12);
            this.vTabControlAvis.Name = "vTabControlAvis";
            this.vTabControlAvis.SelectedIndex = 0;
            this.vTabControlAvis.Size = new System.Drawing.Size(671, 343);
            this.vTabControlAvis.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTabControlAvis, "");
            this.vTabControlAvis.SelectedIndexChanged += new System.EventHandler(this.vTabControlAvis_SelectedIndexChanged);
            // 
            // vTabPageAtraiter
            // 
            this.vTabPageAtraiter.Controls.Add(this.browseAvis);
            this.vTabPageAtraiter.Location = new System.Drawing.Point(4, 22);
            this.vTabPageAtraiter.Name = "vTabPageAtraiter";
            this.vTabPageAtraiter.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageAtraiter.Size = new System.Drawing.Size(663, 317);
            this.vTabPageAtraiter.TabIndex = 0;
            this.vTabPageAtraiter.Text = "A traiter";
            this.vToolTip.SetToolTip(this.vTabPageAtraiter, "");
            this.vTabPageAtraiter.UseVisualStyleBackColor = true;
            // 
            // vTabPageTous
            // 
            this.vTabPageTous.Location = new System.Drawing.Point(4, 22);
            this.vTabPageTous.Name = "vTabPageTous";
            this.vTabPageTous.Size = new System.Drawing.Size(663, 317);
            this.vTabPageTous.TabIndex = 3;
            this.vTabPageTous.Text = "Tous";
            this.vToolTip.SetToolTip(this.vTabPageTous, "");
            // 
            // vButtonTemplateClose
            // 
            this.vButtonTemplateClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateClose.ButtonTemplate = ((MelnoBex.Templates.VButtonTemplateType)(4));
            this.vButtonTemplateClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateClose.IconSize = 32;
            this.vButtonTemplateClose.Image = null;
            this.vButtonTemplateClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateClose.ImageFromIconPack = "Fermer";
            this.vButtonTemplateClose.Location = new System.Drawing.Point(608, 361);
            this.vButtonTemplateClose.MultiLineLabel = true;
            this.vButtonTemplateClose.Name = "vButtonTemplateClose";
            this.vButtonTemplateClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateClose.TabIndex = 11;
            this.vButtonTemplateClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplateClose, "Ferme la fenêtre");
            this.vButtonTemplateClose.UseVisualStyleBackColor = true;
            this.vButtonTemplateClose.Click += new System.EventHandler(this.vButtonTemplateClose_Click);
            // 
            // ListeUserRating
            // 
            this.AcceptButton = this.vButtonTemplateCreate;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonTemplateClose;
            this.ClientSize = new System.Drawing.Size(695, 397);
            this.Controls.Add(this.vButtonTemplateSup);
            this.Controls.Add(this.vButtonTemplateModify);
            this.Controls.Add(this.vButtonTemplateCreate);
            this.Controls.Add(this.vButtonTemplateClose);
            this.Controls.Add(this.vTabControlAvis);
            this.MinimumSize = new System.Drawing.Size(703, 431);
            this.Name = "ListeUserRating";
            this.Text = "Modération des avis clients";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControlAvis.ResumeLayout(false);
            this.vTabPageAtraiter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructeur

        /// <summary>
        /// Runs InitializeComponent first, because the image adds, callbacks and first load below
        /// all use the controls it creates.
        /// </summary>
        public ListeUserRating()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();
            // The order of these images sets their indexes, 0 then 1, which the styles and the
            // state column's ImageIndex refer to.
            this.imageListAvis.Images.Add(LoadPack.GetImage("CdeInternetCanceled16"));
            this.imageListAvis.Images.Add(LoadPack.GetImage("CdeInternetOk16"));
            this.bColAvisNo.procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatAvisNo);
            this.browseAvis.procGT = new PTransformeGT(IconAvis);
            // The first load runs only after the formatter and row callback are attached, so even
            // the first rows get the formatted number and the icon.
            this.ManageCondition();
        }

        #endregion

        /// <summary>
        /// Row callback passed to browseAvis.procGT; it only sets the first cell's Apparence and
        /// leaves the reader and the other columns as they are.
        /// </summary>
        private void IconAvis(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            // Called per reader row, after that row's item has been appended, so the last item
            // belongs to the current reader row.
            BListViewItem item = items[items.Count - 1];
            // Reads the column by its name "published", so the query must keep a result column
            // with that name.
            bool oui = Convert.ToBoolean(Reader.GetValue(Reader.GetOrdinal("published")));
            // Example: published = 1 gives true and Apparence 5; published = 0 gives false and
            // Apparence 3. A NULL value reaches Convert.ToBoolean as DBNull and throws
            // InvalidCastException, so the column must not be null.
            if (oui)
            {
                item.data[0].Apparence = 5; // bStyleOk (StyleCase after the list's two own styles)
            }
            else
            {
                item.data[0].Apparence = 3; // bStyleCanceled
            }
        }

        /// <summary>
        /// args[0] holds the raw ur.no_si_userrating value of the cell being drawn; a null value
        /// would throw on ToString.
        /// </summary>
        private string FormatAvisNo(ParamsValues UserParams, object[] args)
        {
            // The review number is passed twice, with no date and a normal type, so it is shown in
            // the same format as an order number.
            return CommandeClient.FormatNoCde(args[0].ToString(), args[0].ToString(), 0, DateTime.MinValue, TypeCdeClient.Internet);
        }
        
        /// <summary>
        /// Every tab change reruns the filter and reload, so the list always matches the visible
        /// tab.
        /// </summary>
        private void vTabControlAvis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.ManageCondition();
        }

        private void ManageCondition()
        {
            // One browse control is shared by both tabs; adding it to the selected page moves it
            // there, so the "Tous" tab, which is empty in the designer, shows the list too.
            this.vTabControlAvis.SelectedTab.Controls.Add(this.browseAvis);
            // SelectedIndex follows the order in which pages were added, so "A traiter" is 0 and
            // "Tous" is 1.
            switch (this.vTabControlAvis.SelectedIndex)
            {
                case 0:
                    // Tab 0 lists only unpublished reviews and tab 1 removes the filter; any other
                    // tab index keeps the previous filter.
                    browseAvis.SqlAddWhere = "ur.published = 0";
                    break;
                case 1:
                    browseAvis.SqlAddWhere = "";
                    break;
            }
            // Reloads the list so the new filter applies at once.
            browseAvis.GeneListe();
        }

        /// <summary>
        /// The button is also the form's CancelButton with DialogResult Cancel, so Escape closes
        /// the window the same way.
        /// </summary>
        private void vButtonTemplateClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
