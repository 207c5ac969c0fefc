/*
 * Lets the user pick a website and edit this store's information for that site: the publish flag,
 * the label, the description and the photo slideshow number. The data lives in an
 * ExtensionInternet<ExtensionInternetMagasin>, whose Current entry follows the chosen site.
 * OnInstructionsDataLoading loads the data and then posts SiteDefault to the main window, which
 * selects the user's default site and refreshes the fields. Change handlers write each edit
 * straight into Current. On create or update, the extension's save instructions are nested under
 * the caller's first instruction node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanveTo;
using Listes;
using RepGestionBase.Replication;
using TemplateObjet;
using TemplateRecord;
using MelnoBex;
using MelnoBex.Templates;
using iCatalog.ExtensionInternet;
using ObnoTor;
using System.Threading;

namespace iCatalog.PluginsBaseSetup
{
    /// <summary>
    /// Loading plugin for the store's website information
    /// </summary>
    public class Magasin : TabFormInstructionsPlugin
    {
        /// <summary>
        /// Holds the loaded per-site records; Current may be null when no site matches, and every
        /// handler checks for that before writing.
        /// </summary>
        private ExtensionInternet<ExtensionInternetMagasin> _Magasin = new ExtensionInternet<ExtensionInternetMagasin>();

        private System.ComponentModel.IContainer components;
        private VGroupBox vGroupBoxSI;
        private RenraLix.AvRechFile avRechFileSite;
        private VExplainations vExplainations1;
        private LienSGBDM.UIs.FileSchema fileSchema1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
        private VExplainations vExplainations2;
        private VLabel vLabel3;
        private VLabel vLabel1;
        private SqlPhotosCollection.Diaporama diaporama;
        private VTextBox vTextBoxDescription;
        private VSplitContainer vSplitContainer1;
        private VCheckBox vCheckBox1;

        /// <summary>
        /// Magasin
        /// </summary>
		public Magasin()
            : base()
        {
            // The controls must exist before SiteDefault reads avRechFileSite and fills the
            // fields.
            InitializeComponent();

            // Runs before any data is loaded; it runs again on the UI thread once
            // OnInstructionsDataLoading has loaded the data.
            SiteDefault();
        }

        #region UI METHODS

        /// <summary>
        /// Définit le choix par défaut du site internet
        /// </summary>
        private void SiteDefault()
        {
            // An empty default leaves the site choice unchanged, but RefreshUI still runs so the
            // fields match whatever Current holds.
            if (Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut != "")
            {
                avRechFileSite.Choix = Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut;
                _Magasin.ChangeSite(avRechFileSite.Choix);
            }

            RefreshUI();
        }

        /// <summary>
        /// Rafraichi les champs
        /// </summary>
        private void RefreshUI()
        {
            // With no current record the fields are cleared and the group is disabled. The change
            // events raised by clearing are ignored by the handlers, because Current is null.
            if (_Magasin.Current == null)
            {
                diaporama.NoDiaporama = 0;
                vCheckBox1.Checked = false;
                schemaTextBoxLibelle.Text = "";
                vTextBoxDescription.Text = "";
                vGroupBoxSI.Enabled = false;

                return;
            }

            // Setting the checkbox and text boxes raises their change handlers, which write the
            // same values back into Current.
            vGroupBoxSI.Enabled = true;
            diaporama.NoDiaporama = _Magasin.Current.NoSequencePhoto;
            vCheckBox1.Checked = _Magasin.Current.Published;
            schemaTextBoxLibelle.Text = _Magasin.Current.Libelle;
            // Removing carriage returns before splitting on line feeds gives the same lines for
            // Windows and Unix line endings; for example, "a\r\nb" becomes the lines "a" and "b".
            vTextBoxDescription.Lines = _Magasin.Current.Description.Replace("\r", "").Split('\n');
        }

        /// <summary>
        /// Quand on change de site web
        /// </summary>
        /// <param name="sender">Parameter</param>
        /// <param name="e">Parameter</param>
        private void avRechFileSite_AvValidated(object sender, EventArgs e)
        {
            // Fires when a typed site choice is validated; the browse-button selection below does
            // the same switch.
            _Magasin.ChangeSite(avRechFileSite.Choix);
            RefreshUI();
        }

        /// <summary>
        /// Quand on change de site web
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="e">Evenement</param>
        private void avRechFileSite_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
        {
            _Magasin.ChangeSite(avRechFileSite.Choix);
            RefreshUI();
        }

        /// <summary>
        /// L'utilisateur change la valeur de la CheckBox
        /// </summary>
        /// <param name="sender">Paramètre</param>
        /// <param name="e">Paramètre</param>
        private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Magasin.Current != null)
            {
                // Edits stay in memory on Current; they reach the database only through the
                // instructions built in OnInstructionsCreate or OnInstructionsUpdate.
                _Magasin.Current.Published = vCheckBox1.Checked;
            }
        }

        /// <summary>
        /// L'utilisateur change la valeur du Libellé
        /// </summary>
        /// <param name="sender">Paramètre</param>
        /// <param name="e">Paramètre</param>
        private void schemaTextBoxLibelle_TextChanged(object sender, EventArgs e)
        {
            if (_Magasin.Current != null)
            {
                _Magasin.Current.Libelle = schemaTextBoxLibelle.Text;
            }
        }

        /// <summary>
        /// L'utilisateur change la valeur de la description
        /// </summary>
        /// <param name="sender">Paramètre</param>
        /// <param name="e">Paramètre</param>
        private void vTextBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if (_Magasin.Current != null)
            {
                _Magasin.Current.Description = vTextBoxDescription.Text;
            }
        }

        /// <summary>
        /// Le numéro de séquence photo a changé
        /// </summary>
        /// <param name="Source">La source du diaporama q'ui a envoyé l'evenement</param>
        private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
        {
            if (_Magasin.Current != null)
            {
                // Copies the slideshow number back from the control once it has bound its photos.
                _Magasin.Current.NoSequencePhoto = diaporama.NoDiaporama;
            }
        }

        #endregion

        #region PLUGIN OVERRIDE

        /// <summary>
        /// Load external data thread, need to be overriden
        /// </summary>
        /// <param name="Source">Source control or object (Edition control,...)</param>
        /// <param name="LoadingTraitment">Loading traitment, for inscrustation process to show percent downloading or to check if it's necessary to stop process</param>
        /// <param name="Reference">Reference for search</param>
        /// <param name="DataLoaded">Array result, with data search of Type/TypeValue on retour, need to set these information</param>
		public override void OnInstructionsDataLoading(Object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
        {
            // Reference is cast directly to string, so the caller must pass the record key as a
            // string.
            _Magasin.Load(LoadingTraitment, (string)Reference);

            // This method runs on the loading thread, so SiteDefault, which touches controls, is
            // queued onto the main window's thread with BeginInvoke.
            WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(SiteDefault));
        }

        /// <summary>
        /// On demande les instructions à intégrer à la requête d'enregistrement (enrgistrement créé en base)
        /// </summary>
        /// <param name="Source">Source ayant envoyé l'view event</param>
        /// <param name="Instrs">Liste des instructions où ajouter les instructions à intégrer à la requête</param>
        public override void OnInstructionsCreate(Object Source, Instructions Instrs)
        {
            // An empty set is skipped so nothing is added to the request; a non-empty set is
            // nested under Instrs[0], so the caller's list needs at least one node.
            Instructions instr = _Magasin.GetInstructionsSave();
            if (instr.Count > 0)
            {
                Instrs[0].Instructions.Add(instr);
            }
        }

        /// <summary>
        /// On demande les instructions à intégrer à la requête d'enregistrement de mise à jour du record (enrgistrement déjà en base)
        /// </summary>
        /// <param name="Source">Source ayant envoyé l'update event</param>
        /// <param name="Reference">Reference de l'objet en base de données</param>
        /// <param name="Instrs">Liste des instructions où ajouter les instructions à intégrer à la requête, sur le noeud de la reference</param>
        public override void OnInstructionsUpdate(Object Source, Object Reference, Instructions Instrs)
        {
            // Uses the same save instructions as for creation; the Reference argument is not used
            // here.
            Instructions instr = _Magasin.GetInstructionsSave();
            if (instr.Count > 0)
            {
                Instrs[0].Instructions.Add(instr);
            }
        }

        #endregion

        #region CODE GENERATED BY FORM DESIGNER

        /// <summary>
        /// Libère les ressources
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer-created components container only on explicit disposal, then lets
            // the base class release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Composants Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupBoxSI = new MelnoBex.VGroupBox();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.diaporama = new SqlPhotosCollection.Diaporama();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTextBoxDescription = new MelnoBex.VTextBox();
            this.vLabel3 = new MelnoBex.VLabel();
            this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.avRechFileSite = new RenraLix.AvRechFile();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vGroupBoxSI.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxSI
            // 
            this.vGroupBoxSI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxSI.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSI.Controls.Add(this.vSplitContainer1);
            this.vGroupBoxSI.Location = new System.Drawing.Point(9, 53);
            this.vGroupBoxSI.Name = "vGroupBoxSI";
            this.vGroupBoxSI.Size = new System.Drawing.Size(417, 252);
            this.vGroupBoxSI.TabIndex = 2;
            this.vGroupBoxSI.TabStop = false;
            this.vGroupBoxSI.Text = "Informations catalogue";
            this.vToolTip.SetToolTip(this.vGroupBoxSI, "");
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Location = new System.Drawing.Point(6, 19);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.diaporama);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vCheckBox1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBoxDescription);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel3);
            this.vSplitContainer1.Panel2.Controls.Add(this.schemaTextBoxLibelle);
            this.vSplitContainer1.Panel2.Controls.Add(this.vExplainations2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(405, 227);
            this.vSplitContainer1.SplitterDistance = 135;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // diaporama
            // 
            this.diaporama.AllowDrop = true;
            this.diaporama.BackColor = System.Drawing.SystemColors.Window;
            this.diaporama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diaporama.Location = new System.Drawing.Point(0, 0);
            this.diaporama.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.diaporama.Name = "diaporama";
            this.diaporama.OnePictureOnly = false;
            this.diaporama.PhotosSizeMax = 0;
            this.diaporama.Size = new System.Drawing.Size(135, 227);
            this.diaporama.SlideTime = 2000;
            this.diaporama.TabIndex = 0;
            this.diaporama.TitleDiaporamaByDefault = "Diaporama";
            this.vToolTip.SetToolTip(this.diaporama, "");
            this.diaporama.DiaporamaBinded += new SqlPhotosCollection.StdDiaporamaEvent(this.diaporama_DiaporamaBinded);
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(2, 0);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(200, 17);
            this.vCheckBox1.TabIndex = 0;
            this.vCheckBox1.Text = "&Publier ce magasin sur le site internet";
            this.vToolTip.SetToolTip(this.vCheckBox1, "");
            this.vCheckBox1.UseVisualStyleBackColor = true;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(-1, 29);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(43, 13);
            this.vLabel1.TabIndex = 1;
            this.vLabel1.Text = "&Libellé :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vTextBoxDescription
            // 
            this.vTextBoxDescription.AcceptsReturn = true;
            this.vTextBoxDescription.AcceptsTab = true;
            this.vTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxDescription.ForceColor = false;
            this.vTextBoxDescription.Location = new System.Drawing.Point(2, 126);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.Size = new System.Drawing.Size(264, 101);
            this.vTextBoxDescription.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vTextBoxDescription, "");
            this.vTextBoxDescription.TextChanged += new System.EventHandler(this.vTextBoxDescription_TextChanged);
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-1, 110);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 3;
            this.vLabel3.Text = "&Description : ";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // schemaTextBoxLibelle
            // 
            this.schemaTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBoxLibelle.Champs = "libelle";
            this.schemaTextBoxLibelle.FileSchema = this.fileSchema1;
            this.schemaTextBoxLibelle.ForceColor = false;
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(2, 78);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(264, 20);
            this.schemaTextBoxLibelle.TabIndex = 2;
            this.vToolTip.SetToolTip(this.schemaTextBoxLibelle, "");
            this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "si_magasin";
            // 
            // vExplainations2
            // 
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(-1, 42);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(220, 33);
            this.vExplainations2.TabIndex = 4;
            this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui du magasin";
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations2, "");
            // 
            // avRechFileSite
            // 
            this.avRechFileSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileSite.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileSite.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileSite.IgnoreRef = "";
            this.avRechFileSite.Location = new System.Drawing.Point(6, 26);
            this.avRechFileSite.Name = "avRechFileSite";
            this.avRechFileSite.Size = new System.Drawing.Size(335, 21);
            this.avRechFileSite.SqlAddTable = "si_site";
            this.avRechFileSite.SqlChampDeReference = "no_si_site";
            this.avRechFileSite.TabIndex = 1;
            this.avRechFileSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avRechFileSite.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileSite, "");
            this.avRechFileSite.ApresSelectionParBouton += new Templates.ManagingParent.SelectEventHandler(this.avRechFileSite_ApresSelectionParBouton);
            this.avRechFileSite.AvValidated += new System.EventHandler(this.avRechFileSite_AvValidated);
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(3, 5);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(356, 18);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Vous souhaitez modifier les informations du site internet suivant :";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // Magasin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.avRechFileSite);
            this.Controls.Add(this.vGroupBoxSI);
            this.Name = "Magasin";
            this.Size = new System.Drawing.Size(434, 316);
            this.Titre = "Informations Internet";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBoxSI.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.Panel2.PerformLayout();
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
