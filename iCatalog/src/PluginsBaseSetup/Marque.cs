/*
 * Edits the per-site web details of a brand: label, summary, footer description, description, URL
 * and slideshow number. `_Marque` holds these details for each site, and the site chooser sets
 * which one is `Current`. After each site change, RefreshUI copies `Current` into the controls.
 * The change and validation handlers then write edits back into `Current`, but only while a site
 * is selected. Loading goes through OnInstructionsDataLoading, which then posts SiteDefault to the
 * main window. Saving works because OnPluginInserted hooks the host's instruction rendering, which
 * then appends `_Marque`'s save batch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ObnoTor;
using RenraLix;
using GestionBase;
using LienSGBDM;
using LienSGBDM.UIs;
using Listes;
using Templates;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;
using SqlPhotosCollection;
using logger;
using iCatalog.ExtensionInternet;
using GestionBase.ClassWrite;
using TemplateRecord;
using RepGestionBase;
using RepGestionBase.Replication;
using PlugIns;
using Parametre;

namespace iCatalog.PluginsBaseSetup
{
	public class Marque : RecordTClassWriteTabFormPlugin
	{
        /// <summary>
        /// This is the only state the handlers share. A null Current means no site is selected, and
        /// every handler checks for that before writing.
        /// </summary>
        private ExtensionInternet<ExtensionInternetMarque> _Marque = new ExtensionInternet<ExtensionInternetMarque>() ;
		private System.ComponentModel.IContainer components;

		public Marque()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

            // SiteDefault must run after InitializeComponent, because it writes to avRechFileSite
            // and the text boxes, which are only created there.
            SiteDefault();
		}


        private void SiteDefault()
        {
            // An empty default leaves no site chosen; RefreshUI then disables the editing group.
            if (CurrentUser.Params.Comportement.NoWebsiteDefaut != "")
            {
                // Choix is set before ChangeSite, so the chooser shows the same site that Current
                // is switched to.
                avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;
                _Marque.ChangeSite(avRechFileSite.Choix);
            }

            // This runs even without a default site, so the controls always match whether Current
            // is null or not.
            RefreshUI();
        }

        private void RefreshUI()
        {
            // With no current site record, fields are cleared and the group is disabled; the
            // TextChanged handlers also ignore edits in this state, so nothing is written.
            if (_Marque.Current == null)
            {
                // Zero is used here as "no slideshow".
                diaporama.NoDiaporama = 0;
                schemaTextBoxLibelle.Text = "" ;
                vTextBoxDescription.Text = "" ;
                vGroupBoxSI.Enabled = false ;

                vTextBox1.Text = "";
                vTextBox2.Text = "";
                vTBSmartURL.Text = "";
                 
            }
            else
            {
                // Each assignment below raises that box's TextChanged handler, which writes the
                // value straight back into Current.
                vGroupBoxSI.Enabled = true;
                diaporama.NoDiaporama = _Marque.Current.NoSequencePhoto;
                schemaTextBoxLibelle.Text = _Marque.Current.Libelle;
                // Line breaks are normalised to "\n" and split into Lines so the multiline box
                // shows them whatever mix of "\r\n" or "\n" was stored.
                vTextBoxDescription.Lines = _Marque.Current.Description.Replace("\r", "").Split('\n');
                // Setting Lines joins the lines with "\r\n", and the change handler then stores
                // the box text. So a stored "a\nb" is written back as "a\r\nb" whenever the box
                // text changes.
                vTextBox2.Lines = _Marque.Current.Description2.Replace("\r", "").Split('\n');
                vTextBox1.Text = _Marque.Current.Summary;
                vTBSmartURL.Text = _Marque.Current.SmartURL;

            }
        }

		#region Code généré par le Concepteur Windows Form
		
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finaliser
			// call.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        /// <summary>
        /// These are the designer-created controls. InitializeComponent creates them and wires
        /// their events to the handlers below.
        /// </summary>
        private VGroupBox vGroupBoxSI;
        private AvRechFile avRechFileSite;
        private VExplainations vExplainations1;
        private FileSchema fileSchema1;
        private SchemaTextBox schemaTextBoxLibelle;
        private VExplainations vExplainations2;
        private VLabel vLabel3;
        private VLabel vLabel1;
        private SqlPhotosCollection.Diaporama diaporama;
        private VTextBox vTextBoxDescription;
        private VSplitContainer vSplitContainer1;
        private VTextBox vTextBox1;
        private VLabel vLabel2;
        private VTextBox vTextBox2;
        private VLabel vLabel4;
        private VTextBox vTBSmartURL;
        private VLabel URLLabel;

        /// <summary>
        /// Fires after a site is typed into the chooser and validated. It switches Current and
        /// repopulates every field.
        /// </summary>
        private void avRechFileSite_AvValidated(object sender, System.EventArgs e)
        {
            _Marque.ChangeSite(avRechFileSite.Choix);
            RefreshUI();
        }

        private void avRechFileSite_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
        {
            // This follows the same path as AvValidated, for a site picked with the chooser's
            // browse button.
            _Marque.ChangeSite(avRechFileSite.Choix);
            RefreshUI();
        }


        private void schemaTextBoxLibelle_TextChanged(object sender, System.EventArgs e)
        {
            if (_Marque.Current != null)
            {
                // The URL is regenerated only while it still equals the URL derived from the
                // previous label, so a hand-typed URL survives label edits. This comparison must
                // run before Libelle is updated below, or it would compare against the new label.
                if (vTBSmartURL.Text == _Marque.Current.SmartURLize(_Marque.Current.Libelle))
                {
                    vTBSmartURL.Text = _Marque.Current.SmartURLize(schemaTextBoxLibelle.Text);
                    _Marque.Current.SmartURL = vTBSmartURL.Text;
                }

                // Libelle is updated on every keystroke, so each later comparison in this handler
                // sees the label as it was one keystroke earlier.
                _Marque.Current.Libelle = schemaTextBoxLibelle.Text;
            }
        }

        /// <summary>
        /// Sets the chooser to search si_site by no_si_site and binds the label box to the libelle
        /// field of si_marque. It also subscribes the text boxes, the chooser and the slideshow to
        /// this class's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupBoxSI = new MelnoBex.VGroupBox();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.diaporama = new SqlPhotosCollection.Diaporama();
            this.vTBSmartURL = new MelnoBex.VTextBox();
            this.URLLabel = new MelnoBex.VLabel();
            this.vTextBox2 = new MelnoBex.VTextBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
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
            this.vGroupBoxSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.vGroupBoxSI.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSI.Controls.Add(this.vSplitContainer1);
            this.vGroupBoxSI.Location = new System.Drawing.Point(9, 53);
            this.vGroupBoxSI.Name = "vGroupBoxSI";
            this.vGroupBoxSI.Size = new System.Drawing.Size(417, 434);
            this.vGroupBoxSI.TabIndex = 2;
            this.vGroupBoxSI.TabStop = false;
            this.vGroupBoxSI.Text = "Informations catalogue";
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.Location = new System.Drawing.Point(6, 19);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.diaporama);
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vTBSmartURL);
            this.vSplitContainer1.Panel2.Controls.Add(this.URLLabel);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBox2);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel4);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBox1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel2);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBoxDescription);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel3);
            this.vSplitContainer1.Panel2.Controls.Add(this.schemaTextBoxLibelle);
            this.vSplitContainer1.Panel2.Controls.Add(this.vExplainations2);
            this.vSplitContainer1.Size = new System.Drawing.Size(405, 409);
            this.vSplitContainer1.SplitterDistance = 135;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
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
            this.diaporama.Size = new System.Drawing.Size(135, 409);
            this.diaporama.SlideTime = 2000;
            this.diaporama.TabIndex = 0;
            this.diaporama.TitleDiaporamaByDefault = "Diaporama";
            this.diaporama.DiaporamaBinded += new SqlPhotosCollection.StdDiaporamaEvent(this.diaporama_DiaporamaBinded);
            // 
            // vTBSmartURL
            // 
            this.vTBSmartURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTBSmartURL.ForceColor = false;
            this.vTBSmartURL.Location = new System.Drawing.Point(56, 75);
            this.vTBSmartURL.Name = "vTBSmartURL";
            this.vTBSmartURL.Size = new System.Drawing.Size(210, 20);
            this.vTBSmartURL.TabIndex = 3;
            this.vTBSmartURL.TextChanged += new System.EventHandler(this.vTBSmartURL_TextChanged);
            this.vTBSmartURL.Validated += new System.EventHandler(this.vTBSmartURL_Validated);
            // 
            // URLLabel
            // 
            this.URLLabel.AutoSize = true;
            this.URLLabel.BackColor = System.Drawing.Color.Transparent;
            this.URLLabel.Location = new System.Drawing.Point(5, 80);
            this.URLLabel.Name = "URLLabel";
            this.URLLabel.Size = new System.Drawing.Size(38, 13);
            this.URLLabel.TabIndex = 2;
            this.URLLabel.Text = "URL : ";
            // 
            // vTextBox2
            // 
            this.vTextBox2.AcceptsReturn = true;
            this.vTextBox2.AcceptsTab = true;
            this.vTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox2.ForceColor = false;
            this.vTextBox2.Location = new System.Drawing.Point(1, 160);
            this.vTextBox2.Multiline = true;
            this.vTextBox2.Name = "vTextBox2";
            this.vTextBox2.Size = new System.Drawing.Size(264, 59);
            this.vTextBox2.TabIndex = 7;
            this.vTextBox2.TextChanged += new System.EventHandler(this.vTextBox2_TextChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(-1, 144);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(143, 13);
            this.vLabel4.TabIndex = 6;
            this.vLabel4.Text = "D&escription de bas de page :";
            // 
            // vTextBox1
            // 
            this.vTextBox1.AcceptsReturn = true;
            this.vTextBox1.AcceptsTab = true;
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(1, 119);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(264, 20);
            this.vTextBox1.TabIndex = 5;
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(-1, 103);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(136, 13);
            this.vLabel2.TabIndex = 4;
            this.vLabel2.Text = "&Résumé (indexation/SEO) :";
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(-1, 0);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(43, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Libellé :";
            // 
            // vTextBoxDescription
            // 
            this.vTextBoxDescription.AcceptsReturn = true;
            this.vTextBoxDescription.AcceptsTab = true;
            this.vTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxDescription.ForceColor = false;
            this.vTextBoxDescription.Location = new System.Drawing.Point(1, 240);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.Size = new System.Drawing.Size(264, 169);
            this.vTextBoxDescription.TabIndex = 9;
            this.vTextBoxDescription.TextChanged += new System.EventHandler(this.vTextBoxDescription_TextChanged);
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-1, 224);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 8;
            this.vLabel3.Text = "&Description : ";
            // 
            // schemaTextBoxLibelle
            // 
            this.schemaTextBoxLibelle.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.schemaTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBoxLibelle.Champs = "libelle";
            this.schemaTextBoxLibelle.FileSchema = this.fileSchema1;
            this.schemaTextBoxLibelle.ForceColor = false;
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(2, 49);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(264, 20);
            this.schemaTextBoxLibelle.TabIndex = 1;
            this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "si_marque";
            // 
            // vExplainations2
            // 
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(3, 13);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(220, 33);
            this.vExplainations2.TabIndex = 0;
            this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui de la marque";
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.avRechFileSite.PreActiveRechereche = false;
            this.avRechFileSite.Size = new System.Drawing.Size(335, 21);
            this.avRechFileSite.SqlAddTable = "si_site";
            this.avRechFileSite.SqlChampDeReference = "no_si_site";
            this.avRechFileSite.TabIndex = 1;
            this.avRechFileSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avRechFileSite.Titre = "";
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
            // 
            // Marque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.avRechFileSite);
            this.Controls.Add(this.vGroupBoxSI);
            this.Name = "Marque";
            this.Size = new System.Drawing.Size(434, 490);
            this.Titre = "Informations Internet";
            this.vGroupBoxSI.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.Panel2.PerformLayout();
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void vTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            // Summary is copied on every keystroke; edits typed while no site is selected are
            // dropped.
            if (_Marque.Current != null)
            {
                _Marque.Current.Summary = vTextBox1.Text;
            }
        }

        private void vTextBox2_TextChanged(object sender, System.EventArgs e)
        {
            // Same rule as the summary: the footer description is written only while a site is
            // selected.
            if (_Marque.Current != null)
            {
                _Marque.Current.Description2 = vTextBox2.Text;
            }
        }

        private void vTextBoxDescription_TextChanged(object sender, System.EventArgs e)
        {
            // The main description is stored exactly as the box holds it, including any "\r\n"
            // line breaks.
            if (_Marque.Current != null)
            {
                _Marque.Current.Description = vTextBoxDescription.Text;
            }
        }

        private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
        {
            if (_Marque.Current != null)
            {
                // Keeps the record pointing at the slideshow number the control holds once it
                // binds.
                _Marque.Current.NoSequencePhoto = diaporama.NoDiaporama;
            }
        }

        public override void OnPluginInserted(RecordTClassWrite Source)
        {
            // The base handling runs first, and then this tab adds its own save hook.
            base.OnPluginInserted(Source);

            // Hooks the brand's save so this tab's per-site web details are written in the same
            // pass as the brand record.
            Source.ClassWriteInstructionsRendered += new GestionBase.ClassWrite.TClassWrite.InstructionsRenderedEventHandler(Source_ClassWriteInstructionsRendered);
        }

        private void Source_ClassWriteInstructionsRendered(GestionBase.ClassWrite.TClassWrite Source, GestionBase.ClassWrite.TClassWrite.InstructionsRenderedEventArgs Args)
        {
            // Builds the batch from whatever `_Marque` holds for its sites. Its Count decides
            // whether anything is added to the brand's save.
            Instructions Inst = _Marque.GetInstructionsSave();

            // Only non-empty batches are added, so saving a brand with no web changes contributes
            // no instructions.
            if (Inst.Count > 0)
            {
                Args.RenderedInstructions.Add(Inst);
            }
        }

        public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
        {
            // Reference is cast directly to string, so a reference of any other type throws
            // InvalidCastException here.
            _Marque.Load(LoadingTraitment, (string)Reference);
            // Load runs off the UI thread, so the control refresh is marshalled onto the main
            // window's thread; SiteDefault reselects the default site and repopulates the fields
            // from the freshly loaded data.
            ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(SiteDefault));
        }

        private void vTBSmartURL_TextChanged(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// This runs when focus leaves the URL box, unlike the label handler, which runs on every
        /// keystroke. So the normalised URL replaces the typed text only once editing ends.
        /// </summary>
        private void vTBSmartURL_Validated(object sender, System.EventArgs e)
        {
            if (_Marque.Current != null)
            {
                if (vTBSmartURL.Text.Trim() == "")
                {
                    // An empty or blank URL falls back to the URL derived from the label, so the
                    // stored URL is never left blank while a site is selected.
                    _Marque.Current.SmartURL = _Marque.Current.SmartURLize(_Marque.Current.Libelle);
                }
                else
                {
                    // Typed URLs also go through SmartURLize, so the stored URL is always in the
                    // normalised form.
                    _Marque.Current.SmartURL = _Marque.Current.SmartURLize(vTBSmartURL.Text);
                }

                // Writes back the normalised form only when it differs, avoiding a redundant
                // TextChanged when the typed text is already normalised.
                if (vTBSmartURL.Text != _Marque.Current.SmartURL)
                {
                    // This assignment raises vTBSmartURL_TextChanged, which does nothing, so the
                    // write-back cannot loop.
                    vTBSmartURL.Text = _Marque.Current.SmartURL;
                }

                
            }
        }
    }
}
