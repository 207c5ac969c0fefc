/*
 * Provides a Windows Forms page for editing a department's internet fields one website at a time:
 * label, URL slug, display order, summary, description and photo slideshow. The _Rayon holder is
 * loaded for the record's reference, and a site choice passed to ChangeSite sets its Current
 * entry. RefreshUI copies Current into the controls, and each control's change handler copies
 * edits back while Current is not null. When the record is created or updated, the holder's save
 * instructions are appended under the first entry of the record's instruction list. Load has to
 * run before a site is chosen, so SiteDefault runs again after loading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Templates;
using TemplateRecord;
using Listes;
using MelnoBex;
using RepGestionBase.Replication;
using LienSGBDM;
using ObnoTor;
using Parametre;

namespace iCatalog.PluginsBaseSetup
{
	/// <summary>
	/// Edits the internet information of a department for one selected website at a time.
	/// </summary>
	public class Rayon : TemplateRecord.TabFormInstructionsPlugin
	{
		/// <summary>
		/// Owns fileSchema1, which is built with this container, so Dispose releases it with the
		/// page.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private VGroupBox vGroupBoxSI;
		private RenraLix.AvRechFile avRechFileSite;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private LienSGBDM.UIs.FileSchema fileSchema1;
		private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
		private MelnoBex.Templates.VExplainations vExplainations2;
		private VLabel vLabel3;
        private VLabel vLabel1;
		private SqlPhotosCollection.Diaporama diaporama;
		private VTextBox vTextBoxDescription;
		private VSplitContainer vSplitContainer1;
		private VTextBox vTextBox1;
		private VLabel vLabel2;
        private VNumericUpDown vNumOrdre;
        private MelnoBex.Templates.VExplainations vExplainations3;
        private VLabel vLabel4;
        private VTextBox vTBSmartURL;

		/// <summary>
		/// Holds the department's per-site internet data; Current is the entry for the chosen site,
		/// or null when no site is chosen.
		/// </summary>
		ExtensionInternet.ExtensionInternet<iCatalog.ExtensionInternet.ExtensionInternetRayon> _Rayon =
			new ExtensionInternet.ExtensionInternet<iCatalog.ExtensionInternet.ExtensionInternetRayon>();

		/// <summary>
		/// InitializeComponent must come first, because SiteDefault and RefreshUI write to the
		/// controls it creates.
		/// </summary>
		public Rayon()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SiteDefault();
		}

		private void SiteDefault()
		{
			// A default website from the user's settings is applied only when one is set;
			// otherwise the page stays empty until a site is chosen.
			if (CurrentUser.Params.Comportement.NoWebsiteDefaut != "")
			{
				avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;
				_Rayon.ChangeSite(avRechFileSite.Choix);
			}
			RefreshUI();
		}

		/// <summary>
		/// Assigning control values here raises their change handlers, so each value is also
		/// written back into Current.
		/// </summary>
		private void RefreshUI()
		{
			// With no site selected every field is blanked and the group is disabled, so the
			// TextChanged handlers find Current null and write nothing back.
			if (_Rayon.Current == null)
			{
				this.diaporama.NoDiaporama = 0;
				this.schemaTextBoxLibelle.Text = "";
				this.vTextBoxDescription.Text = "";
				this.vTextBox1.Text = "";
                this.vGroupBoxSI.Enabled = false;
                this.vNumOrdre.ValueInt = 0;
                this.vTBSmartURL.Text = "";
				return;
			}
            this.vGroupBoxSI.Enabled = true;
			this.diaporama.NoDiaporama = _Rayon.Current.NoSequencePhoto;
			this.schemaTextBoxLibelle.Text = _Rayon.Current.Libelle;
			// Carriage returns are stripped and the text split on line feeds so both "\r\n" and
			// bare "\n" endings show as separate lines in the multiline box.
			this.vTextBoxDescription.Lines = _Rayon.Current.Description.Replace("\r", "").Split('\n');
			this.vTextBox1.Text = _Rayon.Current.Summary;
            this.vNumOrdre.ValueInt = _Rayon.Current.Ordre;
            this.vTBSmartURL.Text = _Rayon.Current.SmartURL;
		}
		
		/// <summary>
		/// Typing a site and validating it leads to the same switch and refresh as picking one with
		/// the browse button below.
		/// </summary>
		private void avRechFileSite_AvValidated(object sender, EventArgs e)
		{
			_Rayon.ChangeSite(avRechFileSite.Choix);
			RefreshUI();
		}

		private void avRechFileSite_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
		{
			_Rayon.ChangeSite(avRechFileSite.Choix);
			RefreshUI();
		}

		private void schemaTextBoxLibelle_TextChanged(object sender, EventArgs e)
		{
			if (_Rayon.Current != null)
            {
                // The URL is regenerated only while it still equals the slug of the previous
                // label, so a URL the user typed by hand survives label edits; this comparison
                // must run before Libelle is overwritten below.
                if (this.vTBSmartURL.Text == _Rayon.Current.SmartURLize(_Rayon.Current.Libelle))
                {
                    this.vTBSmartURL.Text = _Rayon.Current.SmartURLize(this.schemaTextBoxLibelle.Text);
                    _Rayon.Current.SmartURL = this.vTBSmartURL.Text;
                }
				_Rayon.Current.Libelle = this.schemaTextBoxLibelle.Text;
            }
		}

		/// <summary>
		/// The text is stored exactly as the multiline box returns it, with its own line breaks.
		/// </summary>
		private void vTextBoxDescription_TextChanged(object sender, EventArgs e)
		{
			if (_Rayon.Current != null)
			{
				_Rayon.Current.Description = this.vTextBoxDescription.Text;
			}
		}

        /// <summary>
        /// Reference is cast to string, so any other non-null type throws InvalidCastException
        /// before the site default is reapplied.
        /// </summary>
        public override void OnInstructionsDataLoading(object Source, TemplateObjet.ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
		{
			_Rayon.Load(LoadingTraitment, (string)Reference);

            // Deferred to the main window's message loop because loading may run off the UI
            // thread; SiteDefault touches controls and must run on the UI thread after the data is
            // in place.
            WindowsManager.Manager.MainWindow.BeginInvoke(
					new System.Threading.ThreadStart(SiteDefault));
		}

		public override void OnInstructionsCreate(object Source, Instructions Instrs)
		{
			Instructions Instr = _Rayon.GetInstructionsSave();

            // An empty instruction set is not appended, so unchanged pages add nothing to the
            // record's save; Instrs must hold at least one entry.
            if (Instr.Count > 0)
            {
                Instrs[0].Instructions.Add(Instr);
            }
		}
		/// <summary>
		/// Follows the same rule as creation: the instructions are added only when the holder
		/// reports at least one, and always under Instrs[0].
		/// </summary>
		public override void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs)
		{
			Instructions Instr = _Rayon.GetInstructionsSave();

            if (Instr.Count > 0)
            {
                Instrs[0].Instructions.Add(Instr);
            }
		}

		private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
		{
			if (_Rayon.Current != null)
			{
				// The slideshow number is copied back only once the control has bound it, keeping
				// the record's photo sequence in step with the slideshow.
				_Rayon.Current.NoSequencePhoto = this.diaporama.NoDiaporama;
			}
		}

		/// <summary>
		/// The single-line summary box feeds Summary directly, with no trimming or slug handling.
		/// </summary>
		private void vTextBox1_TextChanged(object sender, EventArgs e)
		{
			if (_Rayon.Current != null)
			{
				_Rayon.Current.Summary = this.vTextBox1.Text;
			}
		}

        /// <summary>
        /// ValueInt is stored as the order, and RefreshUI resets the box to 0 when no site is
        /// chosen.
        /// </summary>
        private void vNumOrdre_ValueChanged(object sender, EventArgs e)
        {
            if (_Rayon.Current != null)
            {
                _Rayon.Current.Ordre = this.vNumOrdre.ValueInt;
            }
        }

        /// <summary>
        /// Runs only on Validated, so the stored URL is normalised when focus leaves the box, not
        /// on each keystroke.
        /// </summary>
        private void vTBSmartURL_Validated(object sender, EventArgs e)
        {
            if (_Rayon.Current != null)
            {
                // A blank or whitespace-only URL falls back to the slug of the label; any other
                // text is passed through SmartURLize, and the box is rewritten only when the
                // normalised value differs.
                if (this.vTBSmartURL.Text.Trim() == "")
                    _Rayon.Current.SmartURL = _Rayon.Current.SmartURLize(_Rayon.Current.Libelle);
                else
                    _Rayon.Current.SmartURL = _Rayon.Current.SmartURLize(this.vTBSmartURL.Text);

                if (this.vTBSmartURL.Text != _Rayon.Current.SmartURL)
                    this.vTBSmartURL.Text = _Rayon.Current.SmartURL;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the managed container is released here, and only on an explicit dispose; the
			// base class then runs its own cleanup.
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
		/// This method is required for Windows Forms designer support. Do not change
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.vGroupBoxSI = new MelnoBex.VGroupBox();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.diaporama = new SqlPhotosCollection.Diaporama();
            this.vTBSmartURL = new MelnoBex.VTextBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vNumOrdre = new MelnoBex.VNumericUpDown();
            this.vExplainations3 = new MelnoBex.Templates.VExplainations();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTextBoxDescription = new MelnoBex.VTextBox();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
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
            this.vGroupBoxSI.Size = new System.Drawing.Size(417, 447);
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
            this.vSplitContainer1.Panel2.Controls.Add(this.vLabel4);
            this.vSplitContainer1.Panel2.Controls.Add(this.vTBSmartURL);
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
            this.vSplitContainer1.Size = new System.Drawing.Size(405, 422);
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
            this.diaporama.Size = new System.Drawing.Size(135, 422);
            this.diaporama.SlideTime = 2000;
            this.diaporama.TabIndex = 0;
            this.diaporama.TitleDiaporamaByDefault = "Diaporama";
            this.vToolTip.SetToolTip(this.diaporama, "");
            this.diaporama.DiaporamaBinded += new SqlPhotosCollection.StdDiaporamaEvent(this.diaporama_DiaporamaBinded);
            // 
            // vTBSmartURL
            // 
            this.vTBSmartURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTBSmartURL.ForceColor = false;
            this.vTBSmartURL.Location = new System.Drawing.Point(54, 75);
            this.vTBSmartURL.Name = "vTBSmartURL";
            this.vTBSmartURL.Size = new System.Drawing.Size(212, 20);
            this.vTBSmartURL.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vTBSmartURL, "");
            this.vTBSmartURL.Validated += new System.EventHandler(this.vTBSmartURL_Validated);
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.Location = new System.Drawing.Point(3, 78);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(35, 13);
            this.vLabel4.TabIndex = 3;
            this.vLabel4.Text = "URL :";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vNumOrdre
            // 
            this.vNumOrdre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumOrdre.BackColor = System.Drawing.SystemColors.Window;
            this.vNumOrdre.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumOrdre.Location = new System.Drawing.Point(215, 49);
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
            this.vNumOrdre.TabIndex = 2;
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
            this.vExplainations3.Location = new System.Drawing.Point(212, 33);
            this.vExplainations3.Name = "vExplainations3";
            this.vExplainations3.Size = new System.Drawing.Size(33, 13);
            this.vExplainations3.TabIndex = 3;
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
            this.vTextBox1.Location = new System.Drawing.Point(2, 121);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(264, 20);
            this.vTextBox1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(0, 105);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(136, 13);
            this.vLabel2.TabIndex = 5;
            this.vLabel2.Text = "&Résumé (indexation/SEO) :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-2, 144);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 7;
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
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(1, 49);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(208, 20);
            this.schemaTextBoxLibelle.TabIndex = 1;
            this.vToolTip.SetToolTip(this.schemaTextBoxLibelle, "");
            this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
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
            this.vTextBoxDescription.Location = new System.Drawing.Point(2, 160);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.Size = new System.Drawing.Size(264, 259);
            this.vTextBoxDescription.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vTextBoxDescription, "");
            this.vTextBoxDescription.TextChanged += new System.EventHandler(this.vTextBoxDescription_TextChanged);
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
            this.vExplainations2.Size = new System.Drawing.Size(206, 33);
            this.vExplainations2.TabIndex = 0;
            this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui du rayon";
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations2, "");
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "si_rayon";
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
            // Rayon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.avRechFileSite);
            this.Controls.Add(this.vGroupBoxSI);
            this.Name = "Rayon";
            this.Size = new System.Drawing.Size(434, 511);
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
	}
}
