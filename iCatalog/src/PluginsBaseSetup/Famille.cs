/*
 * Edits a family's internet catalogue data for the selected website: its label, description,
 * summary, display order and slideshow. The form keeps one
 * ExtensionInternet<ExtensionInternetFamille>. Choosing a site calls ChangeSite, then RefreshUI
 * copies Current into the controls. Each control's change handler writes its value back into
 * Current when there is one. OnInstructionsDataLoading loads the records for the reference and
 * then applies the default site again on the main window's thread. On create or update, the
 * pending save instructions are nested under the first instruction of the batch.
 */
using System;
using System.ComponentModel;
using System.Threading;
using TemplateRecord;
using TemplateObjet;
using RepGestionBase.Replication;
using iCatalog.ExtensionInternet;
using static ObnoTor.WindowsManager;
using Parametre;

namespace iCatalog.PluginsBaseSetup
{
	/// <summary>
	/// Description résumée de Famille.
	/// </summary>
	public class Famille : TabFormInstructionsPlugin
	{
		private System.ComponentModel.IContainer components;
        private MelnoBex.VGroupBox vGroupBoxSI;
        private RenraLix.AvRechFile avRechFileSite;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private LienSGBDM.UIs.FileSchema fileSchema1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel1;
        private SqlPhotosCollection.Diaporama diaporama;
        private MelnoBex.VTextBox vTextBoxDescription;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VNumericUpDown vNumOrdre;
        private MelnoBex.Templates.VExplainations vExplainations3;

		/// <summary>
		/// State shared by every handler below. Its Current is the record for the selected site and
		/// can be null, so each write checks it first.
		/// </summary>
		private ExtensionInternet<ExtensionInternetFamille> _Famille = new ExtensionInternet<ExtensionInternetFamille>();


		/// <summary>
		/// InitializeComponent has to run before SiteDefault, because SiteDefault reads and sets
		/// avRechFileSite and the fields. At this point _Famille has not been loaded, so the
		/// default site is applied again once OnInstructionsDataLoading has run.
		/// </summary>
		public Famille() : base()
		{
			// Initialisation de ses composants graphiques
			InitializeComponent();

			SiteDefault();
		}


		/// <summary>
		/// Sélection du site par défaut
		/// </summary>
		private void SiteDefault()
		{
			// Only an empty string skips the default site; the choice is then left as it was and
			// the UI is still refreshed.
			if(Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut != "")
			{
				// Choix is set first and then read back for ChangeSite, so the search control and
				// _Famille end up on the same site.
				avRechFileSite.Choix = Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut;
				_Famille.ChangeSite(avRechFileSite.Choix);//récup des données du site
			}
			RefreshUI();//rafraichir l'ui avec les infos du site internet associé
		}


		/// <summary>
		/// Mise à jour de l'interface
		/// </summary>
		private void RefreshUI()
		{	
			// With no site selected the fields are blanked and the group box disabled, so the
			// TextChanged handlers below see a null Current and write nothing back.
			if(_Famille.Current == null)
			{
				diaporama.NoDiaporama = 0;
				schemaTextBoxLibelle.Text = "";
                vTextBoxDescription.Text = "";
				vGroupBoxSI.Enabled = false;
                vTextBox1.Text = "";
                vNumOrdre.ValueInt = 0;
				return;
			}

			vGroupBoxSI.Enabled = true;
			// The slideshow number goes to the control before the text fields. DiaporamaBinded
			// copies whatever number the control settles on back into this same record.
			diaporama.NoDiaporama = _Famille.Current.NoSequencePhoto;
			schemaTextBoxLibelle.Text = _Famille.Current.Libelle;
            // Line breaks are normalised to "\n" before splitting, so a stored "\r\n" or a lone
            // "\n" both yield one line each; Description must not be null here.
            vTextBoxDescription.Lines = _Famille.Current.Description.Replace("\r", "").Split('\n');
            vTextBox1.Text = _Famille.Current.Summary;
            vNumOrdre.ValueInt = _Famille.Current.Ordre;
		}

		/// <summary>
		/// Typing a site and choosing it with the button both switch the site and reload the
		/// fields.
		/// </summary>
		private void avRechFileSite_AvValidated(object sender, EventArgs e)
		{
			// ChangeSite comes before RefreshUI, so the fields show the record for the newly
			// chosen site and not the previous one.
			_Famille.ChangeSite(avRechFileSite.Choix);
			RefreshUI();
		}

		private void avRechFileSite_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
		{
			_Famille.ChangeSite(avRechFileSite.Choix);
			RefreshUI();
		}

		
		/// <summary>
		/// These handlers also fire when RefreshUI fills the fields, which writes back the value
		/// just read.
		/// </summary>
		private void schemaTextBoxLibelle_TextChanged(object sender, EventArgs e)
		{
			// Without the null check, typing while no site is selected would dereference a null
			// Current. That case can only arise if the group box is enabled without a record.
			if(_Famille.Current != null)
				_Famille.Current.Libelle = schemaTextBoxLibelle.Text;
		}

        private void vTextBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if(_Famille.Current != null)
                _Famille.Current.Description = vTextBoxDescription.Text;
        }

		#region Evenements génériques
		public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
		{
			// Chargement des informations internet de la famille
			_Famille.Load(LoadingTraitment, (string)Reference);
			
			// SiteDefault touches controls, so it is posted to the main window's thread rather
			// than run on the loading thread, and it runs only after Load has filled _Famille.
			Manager.MainWindow.BeginInvoke(new ThreadStart(SiteDefault));
		}


		public override void OnInstructionsCreate(object Source, Instructions Instrs)
		{
			// Nothing is added when there are no pending changes, so a save with no edits sends no
			// extra instructions.
			Instructions ins = _Famille.GetInstructionsSave();

			// The family instructions are nested under the first instruction, so Instrs must hold
			// at least one entry.
			if(ins.Count > 0)
				Instrs[0].Instructions.Add(ins);
		}


		/// <summary>
		/// This follows the same rule as OnInstructionsCreate. Reference is not used here, because
		/// _Famille already holds the family loaded in OnInstructionsDataLoading.
		/// </summary>
		public override void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs)
		{
			Instructions ins = _Famille.GetInstructionsSave();

			if(ins.Count > 0)
				Instrs[0].Instructions.Add(ins);
		}
		#endregion

        private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
        {
            // The slideshow number is copied back once the control has bound it, so a newly
            // created slideshow is kept in the record.
            if(_Famille.Current != null)
                _Famille.Current.NoSequencePhoto = diaporama.NoDiaporama;
        }
        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not on a
            // finalizer pass. base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupBoxSI = new MelnoBex.VGroupBox();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.diaporama = new SqlPhotosCollection.Diaporama();
            this.vNumOrdre = new MelnoBex.VNumericUpDown();
            this.vExplainations3 = new MelnoBex.Templates.VExplainations();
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
            this.vGroupBoxSI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxSI.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSI.Controls.Add(this.vSplitContainer1);
            this.vGroupBoxSI.Location = new System.Drawing.Point(9, 53);
            this.vGroupBoxSI.Name = "vGroupBoxSI";
            this.vGroupBoxSI.Size = new System.Drawing.Size(417, 256);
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
            this.vSplitContainer1.Panel2.Controls.Add(this.vNumOrdre);
            this.vSplitContainer1.Panel2.Controls.Add(this.vExplainations3);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBox1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel2);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel1);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBoxDescription);
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel3);
            this.vSplitContainer1.Panel2.Controls.Add(this.schemaTextBoxLibelle);
            this.vSplitContainer1.Panel2.Controls.Add(this.vExplainations2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(405, 231);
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
            this.diaporama.Size = new System.Drawing.Size(135, 231);
            this.diaporama.SlideTime = 2000;
            this.diaporama.TabIndex = 0;
            this.diaporama.TitleDiaporamaByDefault = "Diaporama";
            this.vToolTip.SetToolTip(this.diaporama, "");
            this.diaporama.DiaporamaBinded += new SqlPhotosCollection.StdDiaporamaEvent(this.diaporama_DiaporamaBinded);
            // 
            // vNumOrdre
            // 
            this.vNumOrdre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumOrdre.BackColor = System.Drawing.SystemColors.Window;
            this.vNumOrdre.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumOrdre.Location = new System.Drawing.Point(216, 49);
            this.vNumOrdre.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.vNumOrdre.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.vNumOrdre.Name = "vNumOrdre";
            this.vNumOrdre.Size = new System.Drawing.Size(51, 21);
            this.vNumOrdre.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vNumOrdre, "");
            this.vNumOrdre.ValueChanged += new System.EventHandler(this.vNumOrdre_ValueChanged);
            // 
            // vExplainations3
            // 
            this.vExplainations3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations3.AutoSize = true;
            this.vExplainations3.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations3.ColorFix = true;
            this.vExplainations3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations3.Image = null;
            this.vExplainations3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations3.Location = new System.Drawing.Point(213, 33);
            this.vExplainations3.Name = "vExplainations3";
            this.vExplainations3.Size = new System.Drawing.Size(33, 13);
            this.vExplainations3.TabIndex = 2;
            this.vExplainations3.Text = "Ordre";
            this.vExplainations3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations3, "");
            // 
            // vTextBox1
            // 
            this.vTextBox1.AcceptsReturn = true;
            this.vTextBox1.AcceptsTab = true;
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(1, 88);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(264, 20);
            this.vTextBox1.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(-1, 72);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(136, 13);
            this.vLabel2.TabIndex = 4;
            this.vLabel2.Text = "&Résumé (indexation/SEO) :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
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
            this.vTextBoxDescription.Location = new System.Drawing.Point(2, 127);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.Size = new System.Drawing.Size(264, 104);
            this.vTextBoxDescription.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vTextBoxDescription, "");
            this.vTextBoxDescription.TextChanged += new System.EventHandler(this.vTextBoxDescription_TextChanged);
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-1, 111);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 6;
            this.vLabel3.Text = "&Description : ";
            this.vToolTip.SetToolTip(this.vLabel3, "");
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
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(208, 20);
            this.schemaTextBoxLibelle.TabIndex = 1;
            this.vToolTip.SetToolTip(this.schemaTextBoxLibelle, "");
            this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "si_famille";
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
            this.vExplainations2.Size = new System.Drawing.Size(207, 33);
            this.vExplainations2.TabIndex = 0;
            this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui de la famille";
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
            this.avRechFileSite.PreActiveRechereche = false;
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
            // Famille
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.avRechFileSite);
            this.Controls.Add(this.vGroupBoxSI);
            this.Name = "Famille";
            this.Size = new System.Drawing.Size(434, 320);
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

        /// <summary>
        /// vTextBox1 is the field labelled as the indexing summary. It writes Summary only while a
        /// site record is current, like the other handlers.
        /// </summary>
        private void vTextBox1_TextChanged(object sender, EventArgs e)
        {
            if(_Famille.Current != null)
                _Famille.Current.Summary = vTextBox1.Text;
        }

        /// <summary>
        /// Setting ValueInt in RefreshUI also raises this event, which stores the same Ordre back
        /// into Current.
        /// </summary>
        private void vNumOrdre_ValueChanged(object sender, EventArgs e)
        {
            // The control bounds are -100000 to 100000, so ValueInt always fits an int.
            if(_Famille.Current != null)
                _Famille.Current.Ordre = vNumOrdre.ValueInt;
        }
	}
}
