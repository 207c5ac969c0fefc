/*
 * Shows replication tokens and replication services in two tabbed lists and lets the user reassign
 * tokens between services, either token by token or by entering per-kind counts for each service.
 * Both lists load from rep_replicateur and rep_token, and _Services maps each service id to its
 * combo entry for the formatters, the population methods and DistributeTokens. Switching tabs
 * rebuilds one view from the other: PopulateByTokenTab counts the tokens each service holds, and
 * PopulateByServiceTab moves tokens to match the entered counts. On validation, DistributeTokens
 * compares each token's loaded service with its selected one and sends the resulting instructions
 * through SGBDM.SendToReplicateur. The other buttons delete all tokens after a confirmation, or
 * import unexpired, unseen tokens from an XML file in a background treatment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TemplateObjet;

using Listes;

using MelnoBex;
using ObnoTor;
using DesignProgress;
using logger;
using JaldaNex;
using System.IO;
using System.Xml;
using GestionBase;
using LienSGBDM;
using System.Threading;
using RenraLix;
using ComboBoxFormatter = MelnoBex.AvComboBoxEnum.ComboBoxFormatter;
using RepGestionSQL;

namespace Parametrage.Replication
{
    /// <summary>
    /// Cette classe représente la fenêtre de gestion de la distribution des jetons de réplication.
    /// </summary>
    /// <remarks>
    /// Hérite de <c>VForm</c>.
    /// </remarks>
    internal class TokenPlanner : VForm
    {
        /// <summary>
        /// Container nécessaire pour le designer.
        /// </summary>
        private IContainer components = null;

        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.VTabControl vTabControl1;
        private System.Windows.Forms.TabPage tabPageParJeton;
        private System.Windows.Forms.TabPage tabPageParService;
        /// <summary>
        /// Each row holds six modules: kind label, uid, validity text, a one-element array wrapping
        /// the selected service's ComboBoxFormatter, the OriginalToken, and the service id the
        /// token had when loaded.
        /// </summary>
        private Listes.ListeAvecBouton listeParJetons;
        private Listes.BListViewItem bListViewItem1;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        private MelnoBex.VButton buttonRegenerateTokens;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate2;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private MelnoBex.VButton vButtonImportToken;
        /// <summary>
        /// The first module of each row is an object array {service id, alias, master id}. Every
        /// following module is an int count aligned with a kind column whose Tag holds a TokenKind.
        /// </summary>
        private Listes.ListeAvecBouton listeParServices;
        private Listes.BColumnHeader bColumnHeader5;
        /// <summary>
        /// Set only after a successful distribution, so that ContainHasBeenModified stops reporting
        /// the pending reassignments.
        /// </summary>
        private bool haveBeenSaved;

        /// <summary>
        /// Clean resources on Disposing.
        /// </summary>
        /// <param name="disposing">Boolean indiquant si les ressources élues doivent être nettoyées.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Let the base beware of the resources to clean.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Construction de l'interface graphique.
        /// </summary>
        private void InitializeComponent()
        {
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.tabPageParJeton = new System.Windows.Forms.TabPage();
            this.listeParJetons = new Listes.ListeAvecBouton();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.tabPageParService = new System.Windows.Forms.TabPage();
            this.listeParServices = new Listes.ListeAvecBouton();
            this.bColumnHeader5 = new Listes.BColumnHeader();
            this.bListViewItem1 = new Listes.BListViewItem();
            this.buttonRegenerateTokens = new MelnoBex.VButton();
            this.vButtonTemplate2 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonImportToken = new MelnoBex.VButton();
            this.vTabControl1.SuspendLayout();
            this.tabPageParJeton.SuspendLayout();
            this.tabPageParService.SuspendLayout();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(886, 24);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Utilisez le planificateur de déploiement pour distribuer facilement vos jetons su" +
                "r vos services.";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.tabPageParJeton);
            this.vTabControl1.Controls.Add(this.tabPageParService);
            this.vTabControl1.Location = new System.Drawing.Point(12, 36);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(886, 378);
            this.vTabControl1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // tabPageParJeton
            // 
            this.tabPageParJeton.Controls.Add(this.listeParJetons);
            this.tabPageParJeton.Location = new System.Drawing.Point(4, 22);
            this.tabPageParJeton.Name = "tabPageParJeton";
            this.tabPageParJeton.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParJeton.Size = new System.Drawing.Size(878, 352);
            this.tabPageParJeton.TabIndex = 0;
            this.tabPageParJeton.Text = "Distribution par jeton";
            this.vToolTip.SetToolTip(this.tabPageParJeton, "");
            this.tabPageParJeton.UseVisualStyleBackColor = true;
            // 
            // listeParJetons
            // 
            this.listeParJetons.AllowDrop = true;
            this.listeParJetons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeParJetons.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeParJetons.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeParJetons.BCreer = null;
            this.listeParJetons.BModifier = null;
            this.listeParJetons.BSelect = null;
            this.listeParJetons.BSupprimer = null;
            this.listeParJetons.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeParJetons.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeParJetons.ColorGrille = System.Drawing.Color.LightGray;
            this.listeParJetons.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.listeParJetons.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeParJetons.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.listeParJetons.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeParJetons.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader3,
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader4});
            this.listeParJetons.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeParJetons.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeParJetons.Location = new System.Drawing.Point(6, 6);
            this.listeParJetons.Name = "listeParJetons";
            this.listeParJetons.SaisieBox = true;
            this.listeParJetons.SelectNiveauTree = 0;
            this.listeParJetons.Size = new System.Drawing.Size(866, 340);
            this.listeParJetons.TabIndex = 0;
            this.listeParJetons.TailleHeader = 20;
            this.listeParJetons.Tailleligne = 18;
            this.listeParJetons.TailleSupHeader = 20;
            this.listeParJetons.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.listeParJetons, "");
            this.listeParJetons.TreeColumn = null;
            this.listeParJetons.TypeFormSaisie = "";
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ImageIndex = 0;
            this.bColumnHeader3.ListView = this.listeParJetons;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader3.Text = "Type";
            this.bColumnHeader3.Width = 90;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.listeParJetons;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.Text = "Identifiant de jeton";
            this.bColumnHeader1.Width = 120;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.listeParJetons;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader2.Text = "Validité";
            this.bColumnHeader2.Width = 90;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.ColonneEdit = true;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.listeParJetons;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader4.Text = "Affecté au service";
            this.bColumnHeader4.Width = 180;
            // 
            // tabPageParService
            // 
            this.tabPageParService.Controls.Add(this.listeParServices);
            this.tabPageParService.Location = new System.Drawing.Point(4, 22);
            this.tabPageParService.Name = "tabPageParService";
            this.tabPageParService.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParService.Size = new System.Drawing.Size(878, 352);
            this.tabPageParService.TabIndex = 1;
            this.tabPageParService.Text = "Distribution par service";
            this.vToolTip.SetToolTip(this.tabPageParService, "");
            this.tabPageParService.UseVisualStyleBackColor = true;
            // 
            // listeParServices
            // 
            this.listeParServices.AllowDrop = true;
            this.listeParServices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeParServices.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeParServices.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeParServices.BCreer = null;
            this.listeParServices.BModifier = null;
            this.listeParServices.BSelect = null;
            this.listeParServices.BSupprimer = null;
            this.listeParServices.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeParServices.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeParServices.ColorGrille = System.Drawing.Color.LightGray;
            this.listeParServices.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.listeParServices.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeParServices.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.listeParServices.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeParServices.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader5});
            this.listeParServices.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeParServices.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeParServices.Location = new System.Drawing.Point(6, 6);
            this.listeParServices.Name = "listeParServices";
            this.listeParServices.SaisieBox = true;
            this.listeParServices.SelectNiveauTree = 0;
            this.listeParServices.Size = new System.Drawing.Size(866, 340);
            this.listeParServices.TabIndex = 0;
            this.listeParServices.TailleHeader = 20;
            this.listeParServices.Tailleligne = 18;
            this.listeParServices.TailleSupHeader = 20;
            this.listeParServices.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.listeParServices, "");
            this.listeParServices.TreeColumn = null;
            this.listeParServices.TypeFormSaisie = "";
            this.listeParServices.ValideChampSaisie += new Listes.BListView.PEdit(this.listeParServices_ValideEdit);
            this.listeParServices.CanEditLine += new Listes.BListView.PEdit(this.listeParServices_CanEditLine);
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.ImageIndex = 0;
            this.bColumnHeader5.ListView = this.listeParServices;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader5.Text = "Service de réplication";
            this.bColumnHeader5.Width = 180;
            // 
            // bListViewItem1
            // 
            this.bListViewItem1.CheckTree = System.Windows.Forms.CheckState.Unchecked;
            this.bListViewItem1.Data = "§0";
            // 
            // buttonRegenerateTokens
            // 
            this.buttonRegenerateTokens.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRegenerateTokens.IconSize = 32;
            this.buttonRegenerateTokens.ImageFromIconPack = null;
            this.buttonRegenerateTokens.Location = new System.Drawing.Point(12, 420);
            this.buttonRegenerateTokens.MultiLineLabel = true;
            this.buttonRegenerateTokens.Name = "buttonRegenerateTokens";
            this.buttonRegenerateTokens.Size = new System.Drawing.Size(129, 23);
            this.buttonRegenerateTokens.TabIndex = 2;
            this.buttonRegenerateTokens.Text = "Regénérer les jetons";
            this.vToolTip.SetToolTip(this.buttonRegenerateTokens, "");
            this.buttonRegenerateTokens.UseVisualStyleBackColor = true;
            this.buttonRegenerateTokens.Click += new System.EventHandler(this.buttonRegenerateTokens_Click);
            // 
            // vButtonTemplate2
            // 
            this.vButtonTemplate2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate2.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplate2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplate2.IconSize = 32;
            this.vButtonTemplate2.Image = null;
            this.vButtonTemplate2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate2.ImageFromIconPack = "Annuler";
            this.vButtonTemplate2.Location = new System.Drawing.Point(823, 420);
            this.vButtonTemplate2.MultiLineLabel = true;
            this.vButtonTemplate2.Name = "vButtonTemplate2";
            this.vButtonTemplate2.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate2.TabIndex = 3;
            this.vButtonTemplate2.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplate2, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplate2.UseVisualStyleBackColor = true;
            this.vButtonTemplate2.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplate1.IconSize = 32;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Ok";
            this.vButtonTemplate1.Location = new System.Drawing.Point(742, 420);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate1.TabIndex = 4;
            this.vButtonTemplate1.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonImportToken
            // 
            this.vButtonImportToken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonImportToken.IconSize = 32;
            this.vButtonImportToken.ImageFromIconPack = null;
            this.vButtonImportToken.Location = new System.Drawing.Point(147, 420);
            this.vButtonImportToken.MultiLineLabel = true;
            this.vButtonImportToken.Name = "vButtonImportToken";
            this.vButtonImportToken.Size = new System.Drawing.Size(103, 23);
            this.vButtonImportToken.TabIndex = 5;
            this.vButtonImportToken.Text = "Importer jeton(s)";
            this.vToolTip.SetToolTip(this.vButtonImportToken, "Cliquez ici pour importer un ou plusieurs jetons d\'utilisation");
            this.vButtonImportToken.UseVisualStyleBackColor = true;
            this.vButtonImportToken.Click += new System.EventHandler(this.vButtonImportToken_Click);
            // 
            // TokenPlanner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(910, 455);
            this.Controls.Add(this.vButtonImportToken);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.vButtonTemplate2);
            this.Controls.Add(this.buttonRegenerateTokens);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vExplainations1);
            this.MinimumSize = new System.Drawing.Size(480, 430);
            this.Name = "TokenPlanner";
            this.Text = "Planificateur de déploiement de jetons";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.tabPageParJeton.ResumeLayout(false);
            this.tabPageParService.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Keyed by service id. It is filled while the token list loads and is never cleared, so a
        /// reload overwrites entries with the same id.
        /// </summary>
        private Dictionary<string, ComboBoxFormatter> _Services = new Dictionary<string, ComboBoxFormatter>();
        /// <summary>
        /// Combo editor for the "Affecté au service" column. Its items are rebuilt on every token
        /// load in sorted alias order.
        /// </summary>
        private AvRControlComboBox servicesList = new AvRControlComboBox();

        public TokenPlanner()
        {
            // Must run first, because the lists and column headers used below are created there.
            InitializeComponent();

            // The default editors are replaced so that the only editor of listeParJetons is the
            // service combo, which the population methods reach as ControlSaisies[0].
            this.listeParJetons.ControlSaisies.Clear();

            this.listeParJetons.ControlSaisies.Add(this.servicesList);
            this.listeParJetons.AppelTraitement += new PAppelTraitement(listeParJeton_AppelTraitement);
            // Makes the service column show the label of the ComboBoxFormatter held in the row's
            // wrapper array rather than the array itself.
            bColumnHeader4.procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatServiceColumn);
            bColumnHeader5.FormatChamp = ColumnCasing.ProcString;
            // The service name column shows the alias, element 1 of the {id, alias, master id}
            // array.
            bColumnHeader5.procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatServiceName);
            // Both lists recount after they are built, so the per-service counts reflect the
            // assignments loaded from the base whichever list finishes last.
            listeParJetons.ApresConstructionListe += listeAvecBouton1_ApresConstructionListe;
            this.listeParServices.AppelTraitement += new PAppelTraitement(listeParService_AppelTraitement);
            listeParServices.ApresConstructionListe += listeAvecBouton1_ApresConstructionListe;
                        
            this.listeParServices.ControlSaisies.Clear();
            // Count cells are edited through a numeric editor, which the population methods reach
            // as ControlSaisies[0] of this list.
            this.listeParServices.ControlSaisies.Add(new AvRControlNumerique());
            // Adds one editable integer column per TokenKind value. The kind is stored in Tag, and
            // a non-null Tag is how the rest of the class tells a count column from the name
            // column.
            foreach (object kind in Enum.GetValues(typeof(TokenKind)))
            {
                BColumnHeader columnHeader = new BColumnHeader();
                columnHeader.TitreSuperieur = LoadResources.LoadPack.Translate("Jetons");
                columnHeader.Text = EnumDescription.ReturnDescription(kind);
                columnHeader.Tag = kind;
                columnHeader.Width = 90;
                columnHeader.ColonneEdit = true;
                columnHeader.FormatChamp = ColumnCasing.Entier;
                listeParServices.Columns.Add(columnHeader);
            }
        }

        private void listeAvecBouton1_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // After either list is rebuilt, the per-service counts are recomputed from the token
            // assignments.
            this.PopulateByTokenTab();
        }

        /// <summary>
        /// Rafraîchit les données.
        /// </summary>
        public void Reload()
        {
            // Refreshes only the token list. Its ApresConstructionListe handler then recounts the
            // service tab.
            listeParJetons.RefreshPageList();
        }
        
        //La fonction doit modifier le contenu du champ pour affichage
        //METHODE DE FORMATAGE SPECIFIQUE (POUR CEUX QU'ON SAIT PAS FAIRE AUTREMENT)
        private string FormatServiceColumn(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] data)
        {
            // data[0] is the first element of the wrapper array, which holds the ComboBoxFormatter
            // of the chosen service.
            ComboBoxFormatter filter = (ComboBoxFormatter)data[0];

            return filter.Label;
        }

        private string FormatServiceName(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] data)
        {
            // data[1] is the alias in the {id, alias, master id} array; data[0] would be the id.
            return data[1].ToString();
        }

        private string FormatNbTokens(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] data)
        {
            return data[0].ToString();
        }

        /// <summary>
        /// Builds one row per replication service, with a zero count for every kind column. The
        /// real counts are filled afterwards by PopulateByTokenTab.
        /// </summary>
        private void listeParService_AppelTraitement(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats, ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
        {
            SQLDirectReader servicesReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT r.no_rep_replicateur, r.url, r.port, r.repconf, r.no_replicateur_maitre FROM rep_replicateur AS r");
            servicesReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.RepRemoteConfig syncConfig = new RepClient.Utilitaires.RepRemoteConfig();
                    try
                    {
                        // If the stored configuration cannot be parsed, the exception is swallowed
                        // and the freshly constructed default configuration is kept.
                        syncConfig = SerializableXml<RepClient.Utilitaires.RepRemoteConfig>.LoadFromXML(SqlDataResult.DataReader.GetString(3));
                    }
                    catch { }

                    string repAlias = syncConfig.RepAlias;

                    // With no alias, the row is named from URL and port; a URL "srv1" with port
                    // "9000" gives "srv1:9000".
                    if (repAlias == "")
                    {
                        repAlias = SqlDataResult.DataReader.GetString(1) + ":" + SqlDataResult.DataReader.GetString(2);
                    }

                    List<BListViewModule> moduleList = new List<BListViewModule>();

                    // Element 2, the master service id, is what ValideEdit and CanEditLine test
                    // for null to find the quota row.
                    moduleList.Add(new BListViewModule(new object[] { SqlDataResult.DataReader.GetString(0), repAlias, SqlDataResult.DataReader.GetString(4) }));

                    // A zero is added for each tagged column, so that module positions match
                    // header.Index for the count columns. Each Columns entry except the name
                    // column carries a Tag.
                    foreach (BColumnHeader header in this.listeParServices.Columns)
                    {
                        if (header.Tag != null)
                        {
                            //On crée l'entrée avec "0"
                            moduleList.Add(new BListViewModule(0));
                        }
                    }

                    Items.Add(new BListViewItem(moduleList.ToArray()));
                }
            });
            ((ProgressTraitment)servicesReader).Execute((ProgressTraitment)Source);
        }

        /// <summary>
        /// Loads the services into _Services and the combo, then loads every token with its current
        /// service. Runs inside the list's loading treatment.
        /// </summary>
        private void listeParJeton_AppelTraitement(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats, ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
        {
            // Cleared before the query. The combo is filled again on the UI thread once the
            // service query has run.
            servicesList.Clear();

            // Aliases are collected separately so they can be sorted before the combo is filled.
            List<string> libsServices = new List<string>();

            //On charge la liste des services
            SQLDirectReader servicesReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT r.no_rep_replicateur, r.url, r.port, r.repconf FROM rep_replicateur AS r");
            servicesReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    RepClient.Utilitaires.RepRemoteConfig syncConfig = new RepClient.Utilitaires.RepRemoteConfig();
                    try
                    {
                        syncConfig = SerializableXml<RepClient.Utilitaires.RepRemoteConfig>.LoadFromXML(SqlDataResult.DataReader.GetString(3));
                    }
                    catch { }

                    string repAlias = syncConfig.RepAlias;

                    if (repAlias == "")
                    {
                        repAlias = SqlDataResult.DataReader.GetString(1) + ":" + SqlDataResult.DataReader.GetString(2);
                    }
                    libsServices.Add(repAlias);
                    // Indexed by service id, so a service read again replaces its old entry
                    // instead of raising a duplicate-key error.
                    _Services[SqlDataResult.DataReader.GetString(0)] = new ComboBoxFormatter(repAlias, SqlDataResult.DataReader.GetString(0));
                }
            });
            servicesReader.Execute(Source);

            // The combo is rebuilt through Invoke on the thread that owns listeParJetons, because
            // it is a control.
            this.listeParJetons.Invoke(new ThreadStart(delegate()
            {
                this.servicesList.Clear();
                libsServices.Sort();

                foreach (string libSrv in libsServices)
                {
                    // Each alias is matched back to its formatter by label. When two services
                    // share an alias, the alias appears twice in the sorted list and both
                    // formatters are added on each occurrence.
                    foreach (KeyValuePair<string, ComboBoxFormatter> kvp in _Services)
                    {
                        if (kvp.Value.Label == libSrv)
                        {
                            this.servicesList.Add(kvp.Value);
                        }
                    }
                }
            }));

            //On charge la liste des jetons
            SQLDirectReader ReaderToken = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions,
                "SELECT t.xml_def, t.no_rep_replicateur FROM rep_token AS t "
               +"LEFT JOIN rep_replicateur AS r "
               +"ON (r.no_rep_replicateur = t.no_rep_replicateur) "
               +"LEFT JOIN magasin AS m "
               +"ON (m.no_magasin = r.no_magasin) "
               +"LEFT JOIN societe AS s "
               +"ON (s.no_societe = m.no_societe)");
            // Only xml_def and the token's service id are read. The joins add no selected columns.
            ReaderToken.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    OriginalToken token = OriginalToken.LoadFromXml(SqlDataResult.DataReader.GetString(0));

                    string dateVal;

                    dateVal = token.DateExpire.ToShortDateString();

                    // An expiry year above 2100 is displayed with the translated "Permanente"
                    // label instead of a date.
                    if (token.DateExpire.Year > 2100)
                    {
                        dateVal = LoadResources.LoadPack.Translate("Permanente");
                    }

                    // The service cell wraps its ComboBoxFormatter in a one-element array, which
                    // lets the population methods swap element 0 in place. If a token's service id
                    // is not among the loaded services, the dictionary lookup throws.
                    BListViewItem item = new BListViewItem(
                        new BListViewModule(EnumDescription.ReturnDescription(token.Kind)),
                        new BListViewModule(token.Uid),
                        new BListViewModule(dateVal),
                        new BListViewModule(new object[] { _Services[SqlDataResult.DataReader.GetString(1)] }),
                        new BListViewModule(token),
                        new BListViewModule(SqlDataResult.DataReader.GetString(1)));

                    Items.Add(item);
                }
            });
            ReaderToken.Execute(Source);
        }

        /// <summary>
        /// After a Yes to the confirmation, sends urgent instructions that delete every row of
        /// rep_wanted_token and rep_token, with "True" as the condition. OnEndRegenerateTokens runs
        /// when the answer arrives.
        /// </summary>
        private void buttonRegenerateTokens_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(LoadResources.LoadPack.Translate("Vous êtes sur le point d'invalider tous les jetons déjà émis pour en regénérer des neufs d'après la licence.") + "\n" + LoadResources.LoadPack.Translate("Cette opération vous obligera à redistribuer les jetons sur vos sites.") + "\n" + LoadResources.LoadPack.Translate("Souhaitez-vous réellement continuer ?"), LoadResources.LoadPack.Translate("Attention !"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                RepGestionBase.Replication.Instructions instrs = new RepGestionBase.Replication.Instructions();
                instrs.Add(new RepGestionBase.Replication.InstructionDeleteWithCondition("rep_wanted_token", "True"));
                instrs.Add(new RepGestionBase.Replication.InstructionDeleteWithCondition("rep_token", "True"));

                SGBDM.SendToReplicateur(this, LoadResources.LoadPack.Translate("Regénération des jetons..."), RepCommon.Constantes.RepPriorities.Urgent, new SGBDM.SendToReplicateurEndOperationHandler(OnEndRegenerateTokens), instrs);
            }
        }

        /// <summary>
        /// A non-OK answer is logged as an error. The token list is refreshed in every case.
        /// </summary>
        private void OnEndRegenerateTokens(RepClient.RepMessage Msg)
        {
            if (Msg.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                RensarenLogs.logs.AddError(new RepGestionBase.RepException(Msg));
            }
            listeParJetons.RefreshPageList();
        }

        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user pick one XML file, then imports it in a three-step background treatment.
        /// The file path travels to ImportToken_TraitmentProc through ContextData.
        /// </summary>
        private void vButtonImportToken_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog;
            dialog = new OpenFileDialog();
            dialog.Title = LoadResources.LoadPack.Translate("Sélectionnez le fichier contenant les jetons...");
            dialog.AddExtension = true;
            dialog.CheckFileExists = true;
            dialog.DefaultExt = ".xml";
            dialog.Filter = "Fichiers de jetons|*.xml";
            dialog.Multiselect = false;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DesignProgress.Traitment t = new DesignProgress.Traitment();
                t.Title = LoadResources.LoadPack.Translate("Importation de nouveaux jetons...");
                t.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Chargement des jetons existants"), LoadResources.LoadPack.Translate("Les jetons existants sont chargés en mémoire afin d'éliminer les probabilités de doublons..."), false));
                t.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Lecture des jetons du fichier"), LoadResources.LoadPack.Translate("Les jetons du fichier sont lus, décodés, et vérifier pour permettre leur importation..."), false));
                t.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Enregistrement des jetons"), LoadResources.LoadPack.Translate("Les nouveaux jetons lus sont importés dans le système et propagés..."), false));
                t.TraitmentProc += new Traitment.TraitmentEventHandler(ImportToken_TraitmentProc);
                t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // Runs whether or not the treatment failed, so the lists always show what the
                    // base now holds.
                    this.Reload();
                });
                t.ContextData = (dialog.FileName);
                t.BeginExecute(this);
            }
        }

        /// <summary>
        /// Step one collects existing uids, step two reads and filters the file, and step three
        /// sends inserts for the kept tokens, all attached to the current service.
        /// </summary>
        private void ImportToken_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            List<string> existingToken = new List<string>();
            Stats.ChangeToStep(0, 2);
            Stats.CurrentNbMade += 1;

            SQLDirectReader existingTokens = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT xml_def FROM rep_token");
            existingTokens.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    // Checks for cancellation once per existing token, so the user can stop a long
                    // load.
                    Reader.CancelCheck();
                    OriginalToken token = OriginalToken.LoadFromXml(SqlDataResult.DataReader.GetString(0));
                    existingToken.Add(token.Uid);
                }
            });
            existingTokens.Execute(Source);

            Stats.ChangeToStep(Stats.CurrentStepIndex + 1, 2);
            Stats.CurrentNbMade += 1;

            try
            {
                //On lit le fichier XML dans la mémoire
                using (StreamReader sreader = new StreamReader((string)((ProgressTraitment)Source).ContextData))
                {
                    using (XmlReader reader = XmlReader.Create(sreader))
                    {
                        OriginalToken tmp;
                        int totalTokens = 0, currentTokens = 0;
                        List<OriginalToken> tokensToImport = new List<OriginalToken>();
                        // Jumps to the first orgtoken element. Each ReadOuterXml returns one
                        // element and moves past it, and the loop stops at the first content that
                        // does not start with "<orgtoken " (note the trailing space).
                        if (reader.ReadToFollowing("orgtoken"))
                        {
                            //On charge tous les jetons qu'on trouve pour ne pas gérer de doublon
                            bool found = false;
                            string tokenString;

                            do
                            {
                                Source.CancelCheck();
                                reader.MoveToContent();
                                tokenString = reader.ReadOuterXml();

                                if (tokenString.StartsWith("<orgtoken "))
                                {
                                    found = true;
                                    tmp = OriginalToken.LoadFromXml(tokenString);
                                    // Only unexpired tokens with an unseen uid are kept. The uid
                                    // is added to existingToken at once, so a uid repeated inside
                                    // the file is imported only once. Example: three tokens, one
                                    // expired and one already in the base, give totalTokens 3 and
                                    // currentTokens 1.
                                    if (tmp.DateExpire > DateTime.Now && !existingToken.Contains(tmp.Uid))
                                    {
                                        tokensToImport.Add(tmp);
                                        existingToken.Add(tmp.Uid);
                                        currentTokens++;
                                    }
                                    totalTokens++;
                                }
                                else
                                {
                                    found = false;
                                }
                            }
                            while (found);
                        }

                        // Raised when the file holds no orgtoken element at all. The following
                        // check is raised when tokens were found but none was kept. Both are
                        // caught below.
                        if (totalTokens == 0)
                        {
                            throw new UEG_Exception(33554582);
                        }

                        if (currentTokens == 0)
                        {
                            throw new UEG_Exception(33554583);
                        }

                        Stats.ChangeToStep(Stats.CurrentStepIndex + 1, 2);
                        Stats.CurrentNbMade += 1;

                        //On insère les nouveaux jetons dans la base
                        RepGestionBase.Replication.Instructions instrs = new RepGestionBase.Replication.Instructions();
                        foreach (OriginalToken token in tokensToImport)
                        {
                            Source.CancelCheck();
                            // Each imported token is attached to the service this client is
                            // connected to.
                            instrs.Add(GestionBase.Add.Token(SGBDM.Replicateur.CurrentService.NoReplicateur, token));
                        }
                        SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.Urgent, instrs);
                    }
                }
            }
            catch (Exception E)
            {
                // Any failure, including the two checks above, is logged as critical instead of
                // reaching the treatment, so its completion handler still reloads.
                RensarenLogs.logs.AddEntry(LogType.Critical, E);
            }
        }

        /// <summary>
        /// Pending reassignments count as a modification until a successful save. On the service
        /// tab this call also runs PopulateByServiceTab, which rewrites the token assignments.
        /// </summary>
        protected override bool ContainHasBeenModified()
        {
            if (!haveBeenSaved && this.DistributeTokens().Count > 0)
            {
                return true;
            }
            return base.ContainHasBeenModified();
        }

        /// <summary>
        /// Turns the per-service counts into token assignments in two passes, moving as few tokens
        /// as possible, then repaints the token list.
        /// </summary>
        private void PopulateByServiceTab()
        {
            ((ContainerControl)this.listeParServices.ControlSaisies[0]).Validate(false);
            ((ContainerControl)this.listeParJetons.ControlSaisies[0]).Validate(false);

            // kind -> service id -> wanted count. Rows with the same service id are summed.
            Dictionary<TokenKind, Dictionary<string, int>> qtyKindByService = new Dictionary<TokenKind, Dictionary<string, int>>();

            foreach (BListViewItem item in this.listeParServices.Items)
            {
                string serviceId = (string)((object[])item.data[0].donnee)[0];
                foreach (BColumnHeader header in this.listeParServices.Columns)
                {
                    if (header.Tag != null)
                    {
                        TokenKind kind = (TokenKind)header.Tag;
                        int tokenQty = Convert.ToInt32(item.data[header.Index].donnee);

                        if (!qtyKindByService.ContainsKey(kind))
                        {
                            qtyKindByService.Add(kind, new Dictionary<string, int>());
                        }

                        if (!qtyKindByService[kind].ContainsKey(serviceId))
                        {
                            qtyKindByService[kind].Add(serviceId, tokenQty);
                        }
                        else
                        {
                            qtyKindByService[kind][serviceId] += tokenQty;
                        }
                    }
                }
            }

            int currentRow = 0;

            //On veut prendre d'abord les services qui ont déjà des jetons à eux, on procède à une double passe
            List<int> tokenToSplit = new List<int>();
            // First pass: a token stays on its selected service while that service still has count
            // left for its kind, and each kept token uses up one unit. The other tokens are set
            // aside by row index.
            foreach (BListViewItem item in this.listeParJetons.Items)
            {
                OriginalToken token = (OriginalToken)item.data[item.data.Length - 2].donnee;
                string selectedServiceId = ((ComboBoxFormatter)((object[])item.data[3].donnee)[0]).Value.ToString();

                if (qtyKindByService.ContainsKey(token.Kind) && qtyKindByService[token.Kind].ContainsKey(selectedServiceId) && qtyKindByService[token.Kind][selectedServiceId] > 0)
                {
                    qtyKindByService[token.Kind][selectedServiceId]--;
                }
                else
                {
                    tokenToSplit.Add(currentRow);
                }

                currentRow++;
            }

            // Second pass: each set-aside token goes to the first service, in dictionary order,
            // that still has count for its kind. With none left, it keeps its service. Example: A
            // wants 2 and B wants 1, with t1 and t2 on A and t3 on C; t3 moves to B.
            foreach (int splitRow in tokenToSplit)
            {
                OriginalToken token = (OriginalToken)listeParJetons.Items[splitRow].data[listeParJetons.Items[splitRow].data.Length - 2].donnee;

                //On cherche un service ayant du quota libre
                if (qtyKindByService.ContainsKey(token.Kind))
                {
                    foreach (KeyValuePair<string, int> kvp in qtyKindByService[token.Kind])
                    {
                        if (kvp.Value > 0)
                        {
                            ((object[])listeParJetons.Items[splitRow].data[3].donnee)[0] = _Services[kvp.Key];
                            qtyKindByService[token.Kind][kvp.Key]--;
                            // Breaking right after the decrement leaves the enumeration before the
                            // changed dictionary is stepped again.
                            break;
                        }
                    }
                }
            }

            this.listeParJetons.Invalidate();
        }

        /// <summary>
        /// Rebuilds every service row's kind counts from the service each token currently has
        /// selected, without reloading from the base.
        /// </summary>
        private void PopulateByTokenTab()
        {
            /*
             * On valide d'abord les contrôles afin de ne pas sauver l'entrée de l'utilisateur
             */
            ((ContainerControl)this.listeParServices.ControlSaisies[0]).Validate(false);
            ((ContainerControl)this.listeParJetons.ControlSaisies[0]).Validate(false);

            foreach (BListViewItem item in this.listeParServices.Items)
            {
                // Every module after the first is reset to a boxed int zero, which the (int) cast
                // at the increment below relies on.
                for (int i = 1; i < item.data.Length; i++)
                {
                    item.data[i].donnee = 0;
                }
            }

            foreach (BListViewItem tokenListItem in this.listeParJetons.Items)
            {
                //On crée la liste des jetons en fonction du type
                TokenKind selectedKind = ((OriginalToken)tokenListItem.data[tokenListItem.data.Length - 2].donnee).Kind;

                foreach (BListViewItem serviceListItem in this.listeParServices.Items)
                {
                    // The token's selected service id is compared with element 0 of each service
                    // row. A token whose service has no row is not counted.
                    string selectedServiceId = ((ComboBoxFormatter)((object[])tokenListItem.data[3].donnee)[0]).Value.ToString();
                    if (((object[])serviceListItem.data[0].donnee)[0].ToString() == selectedServiceId)
                    {
                        foreach (BColumnHeader header in this.listeParServices.Columns)
                        {
                            if (header.Tag != null && selectedKind == (TokenKind)header.Tag)
                            {
                                // Adds one to the column whose Tag equals the token's kind. The
                                // break stops after the single matching column.
                                serviceListItem.data[header.Index].donnee = ((int)serviceListItem.data[header.Index].donnee) + 1;
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            /* Ici on veut vraiment rafraîchir l'UI, on ne veut pas faire un RefreshPageList
             * Parce que ce serait bien trop long et on perdrait l'information de ce que l'utilisateur
             * a entré dans le tableau (puisque ça viendrait de la base)...
             */
            this.listeParServices.Invalidate();
        }

        /// <summary>
        /// Builds the instructions for every token whose selected service differs from the one it
        /// was loaded with. On the service tab, the entered counts are first turned into
        /// assignments.
        /// </summary>
        private RepGestionBase.Replication.Instructions DistributeTokens()
        {
            //On calcule les instructions avec la saisie de la personne
            if (this.vTabControl1.SelectedTab == this.tabPageParService)
            {
                //On veut calculer les destinations d'après la vue par service, donc on calcul les répartitions
                this.PopulateByServiceTab();
            }
            else
            {
                //On veut lire la vue en fait puisque c'est elle la source de vérité
                ((ContainerControl)this.listeParServices.ControlSaisies[0]).Validate(false);
                ((ContainerControl)this.listeParJetons.ControlSaisies[0]).Validate(false);
            }

            RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();
            foreach (BListViewItem item in this.listeParJetons.Items)
            {
                string curRepl = (string)item.data[item.data.Length - 1].donnee;
                string selectedReplInfo = ((ComboBoxFormatter)((object[])item.data[3].donnee)[0]).Value.ToString();
                if (curRepl != selectedReplInfo)
                {
                    OriginalToken token = (OriginalToken)item.data[item.data.Length - 2].donnee;
                    // Central tokens are moved with a transfer instruction from the old service to
                    // the new one. Other kinds get an update of rep_token.no_rep_replicateur on
                    // that uid.
                    if (token.Kind == TokenKind.Central)
                    {
                        instructions.Add(GestionBase.Add.TokenTransfert(curRepl, selectedReplInfo, TokenKind.Central));
                    }
                    else
                    {
                        string tokenUid = (string)item.data[1].donnee;
                        // Quotes in the uid are doubled before it is placed in the condition; a
                        // uid O'X becomes uid = 'O''X'.
                        instructions.Add(new RepGestionBase.Replication.InstructionUpdateWithCondition("rep_token", new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("no_rep_replicateur", selectedReplInfo) }, string.Format("uid = '{0}'", (tokenUid ?? "").Replace("'", "''")), false));
                    }
                }
            }
            return instructions;
        }

        /// <summary>
        /// With no reassignment, nothing is sent. Otherwise the instructions go out in a treatment
        /// that closes the form when it completes.
        /// </summary>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            RepGestionBase.Replication.Instructions instrs = this.DistributeTokens();
            //S'il y a eu une modif
            if (instrs.Count > 0)
            {
                //On met en place le traitement sur le serveur
                DesignProgress.Traitment t = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Distribution des jetons"));
                t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    // A non-OK answer is raised as a RepException inside the treatment.
                    RepClient.RepMessage ans = SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.Urgent, instrs);
                    if (ans.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepGestionBase.RepException(ans);
                    }
                });
                t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // The completion handler marks the form saved and closes it without looking at
                    // Error.
                    haveBeenSaved = true;
                    this.Close();
                });
                t.BeginExecute(this);
            }
        }

        /// <summary>
        /// Entering the token tab applies the entered counts to the tokens. Entering the service
        /// tab recounts from the token assignments.
        /// </summary>
        private void vTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.vTabControl1.SelectedTab == this.tabPageParJeton)
            {
                this.PopulateByServiceTab();
            }
            else if (this.vTabControl1.SelectedTab == this.tabPageParService)
            {
                this.PopulateByTokenTab();
            }
        }

        /// <summary>
        /// Edits on the quota row are refused. For any other row, the change in a kind cell is
        /// taken from or returned to the quota row of the same column, so the column total stays
        /// constant. Example: from 2 to 5 with 4 in the quota row leaves 1 in it. When the quota
        /// row holds less than the increase, the entered value is capped at the previous value plus
        /// the quota row's count before the difference is applied. If there is no quota row, the value is accepted
        /// unchanged.
        /// </summary>
        private void listeParServices_ValideEdit(object sender, EventArgsEdit e)
        {
            if ((string)((object[])this.listeParServices.Items[e.Ligne].data[0].donnee)[2] == null)
            {
                e.Valide = false;
                return;
            }

            //On valide les répartitions sur la liste des services...
            int nbBefore = Convert.ToInt32(this.listeParServices.Items[e.Ligne].data[e.Column.Index].donnee);
            int nbNow = Convert.ToInt32(e.ControlSaisie.Donnee);
            int diffNb = nbNow - nbBefore;

            if (diffNb != 0)
            {
                //On cherche la ligne du quota actuel et on regarde s'il y a assez de place
                BListViewItem quotaItem = null;
                foreach (BListViewItem item in this.listeParServices.Items)
                {
                    if ((string)((object[])item.data[0].donnee)[2] == null)
                    {
                        quotaItem = item;
                        break;
                    }
                }

                if (quotaItem != null)
                {
                    // Example of the cap: from 2 to 9 with 3 in the quota row, nbNow becomes 5,
                    // the difference becomes 3, and the quota row drops to 0. Lowering a value
                    // adds the difference back to the quota row.
                    int nbCurrent = Convert.ToInt32(quotaItem.data[e.Column.Index].donnee);
                    if (nbCurrent < diffNb)
                    {
                        //Il n'y a pas assez de quota, donc on empêche l'entrée d'une valeur trop élevée
                        nbNow = nbBefore + nbCurrent;
                        diffNb = nbNow - nbBefore;
                    }
                    e.ControlSaisie.Donnee = nbNow;
                    quotaItem.data[e.Column.Index].donnee = (nbCurrent - diffNb);
                }
            }
        }

        /// <summary>
        /// Uses the same null master-id test as ValideEdit, so the quota row cannot be opened for
        /// editing at all.
        /// </summary>
        private void listeParServices_CanEditLine(object sender, EventArgsEdit e)
        {
            if ((string)((object[])this.listeParServices.Items[e.Ligne].data[0].donnee)[2] == null)
            {
                e.Valide = false;
                return;
            }
            e.Valide = true;
        }
    }
}
