/*
 * Edits, one website at a time, the catalog information of a sub-family: label, description,
 * summary, order and photo slideshow, kept in an ExtensionInternet<ExtensionInternetSousFamille>
 * store. Choosing a site in the site browser calls ChangeSite, which selects that site's working
 * entry or creates one, and RefreshUI then copies the entry into the controls. Each control's
 * change handler writes back into Current only while a site is selected. After loading, the
 * default site is selected again on the main window's thread, and the create and update hooks
 * attach the store's save instructions to the first instruction they receive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LanveTo;
using Browse;
using FicheStock;
using GestionBase;
using InfosReaders;
using Listes;
using Parametre;
using PlugIns;
using RepGestionSQL;
using JaldaNex;
using TemplateObjet;
using TemplateRecord;
using LoadResources;
using LectureCodeBarres;

namespace iCatalog.PluginsBaseSetup
{
	/// <summary>
	/// Tab plugin that works through the instruction hooks of TabFormInstructionsPlugin: load on
	/// data loading, and add save instructions on creation or update.
	/// </summary>
	public class SousFamille : TabFormInstructionsPlugin
	{
		//---------------------------------------------------------------------
		// Variables
		//---------------------------------------------------------------------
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
		/// <summary>
		/// Holds an original and a working entry for each site number. Current stays null until a
		/// non-empty site number is chosen, and every change handler below checks for that.
		/// </summary>
		private ExtensionInternet.ExtensionInternet<ExtensionInternet.ExtensionInternetSousFamille> _SousFamille = new ExtensionInternet.ExtensionInternet<ExtensionInternet.ExtensionInternetSousFamille>();
		private MelnoBex.VSplitContainer vSplitContainer1;
		private MelnoBex.VTextBox vTextBox1;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VNumericUpDown vNumOrdre;
		private MelnoBex.Templates.VExplainations vExplainations3;
		//---------------------------------------------------------------------
		public SousFamille()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because SiteDefault uses the site browser and
			// RefreshUI fills the controls. Nothing has been loaded yet at this point, so
			// ChangeSite creates an empty entry for the default site.
			SiteDefault();
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Sélectionne le site par défaut
		/// </summary>
		//---------------------------------------------------------------------
		private void SiteDefault()
		{
			//si le site par défaut est positionné, on remonte l'info dans le brower
			if (CurrentUser.Params.Comportement.NoWebsiteDefaut!="")
			{
				// Showing the default site in the browser keeps the browser and the selected entry
				// in step. When no default is set, Current is left as it is and only the display
				// is refreshed.
				avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;
				//et on remonte son contenu
				_SousFamille.ChangeSite(avRechFileSite.Choix);
			}
			RefreshUI();
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Affiche les infos du catergorie
		/// </summary>
		//---------------------------------------------------------------------
		private void RefreshUI()
		{	
			//on vide l'affichage si il n'y a pas de catégorie de chargée
			if (_SousFamille.Current==null)
			{	
				// With no site selected, every field is cleared and the group box is disabled, so
				// nothing can be typed that has no entry to go to.
				diaporama.NoDiaporama  = 0;
				schemaTextBoxLibelle.Text = "";
				vTextBoxDescription.Text = "";
				vTextBox1.Text = "";
				vGroupBoxSI.Enabled = false;
				vNumOrdre.ValueInt = 0;
				return;
			}
			vGroupBoxSI.Enabled = true;
			diaporama.NoDiaporama = _SousFamille.Current.NoSequencePhoto;
			schemaTextBoxLibelle.Text = _SousFamille.Current.Libelle;
			// Removing carriage returns first and then splitting on line feeds gives the same
			// lines for either line ending: "a\r\nb" and "a\nb" both become ["a", "b"].
			vTextBoxDescription.Lines = _SousFamille.Current.Description.Replace("\r","").Split('\n');	
			vTextBox1.Text = _SousFamille.Current.Summary;
			vNumOrdre.ValueInt = _SousFamille.Current.Ordre ;
		}

		#region EventHandlers
		//---------------------------------------------------------------------
		/// <summary>
		/// changement du choix par le brower
		/// </summary>
		//---------------------------------------------------------------------
		private void avRechFileSite_AvValidated(object sender, System.EventArgs e)
		{
			// Validating in the browser and choosing with its button both end in the same steps:
			// select or create the entry, then redisplay it.
			_SousFamille.ChangeSite(avRechFileSite.Choix);			
			RefreshUI();
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// changement du choix par la touche
		/// </summary>
		//---------------------------------------------------------------------
		private void avRechFileSite_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
		{
		_SousFamille.ChangeSite(avRechFileSite.Choix);			
			RefreshUI();
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// changement du libellé
		/// </summary>
		//---------------------------------------------------------------------
		private void schemaTextBoxLibelle_TextChanged(object sender, System.EventArgs e)
		{
			if (_SousFamille.Current!=null)
			{
				// Edits go to the working entry only. GetInstructionsSave later compares it with
				// the untouched original to find what changed.
				_SousFamille.Current.Libelle = schemaTextBoxLibelle.Text;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// changement de la description du catalogue
		/// </summary>
		//---------------------------------------------------------------------
		private void vTextBoxDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (_SousFamille.Current!=null)
			{
				_SousFamille.Current.Description = vTextBoxDescription.Text;
			}
		}
		//---------------------------------------------------------------------
		// interface afin de charger les informations du site sur le serveur
		//--------------------------------------------------------------------- 
		public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
		{
			// The reader's data handler clears the per-site dictionary and rebuilds it.
			// SiteDefault therefore selects the default site again, when one is set, among the
			// freshly loaded entries. BeginInvoke queues it on the main window's thread because it
			// changes controls.
			_SousFamille.Load(LoadingTraitment, (string)Reference);

			//on dégrise les UIHandlers et on sélectionne le site par défaut
			ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(SiteDefault));
		}
		//---------------------------------------------------------------------
		// interface de gestion de la création
		//---------------------------------------------------------------------
		public override void OnInstructionsCreate(object Source, RepGestionBase.Replication.Instructions Instrs)
		{
			// The save instructions are nested under the first incoming instruction, and only when
			// there is at least one, so Instrs must already hold an instruction. New sites whose
			// label, description and photo sequence still match their empty original give no
			// instruction.
			RepGestionBase.Replication.Instructions instrs = _SousFamille.GetInstructionsSave ();
			if (instrs.Count > 0) Instrs[0].Instructions.Add (instrs);
		}
		//---------------------------------------------------------------------
		// interface de gestion de la modification
		//---------------------------------------------------------------------
		public override void OnInstructionsUpdate(object Source, object Reference, RepGestionBase.Replication.Instructions Instrs)
		{
			// Uses the same path as creation: each loaded site contributes an update of the fields
			// that changed.
			RepGestionBase.Replication.Instructions instrs = _SousFamille.GetInstructionsSave ();
			if (instrs.Count > 0) Instrs[0].Instructions.Add (instrs);
		}
		//-------------------------------------------------------------------------
		/// <summary>
		/// Modification du diaporama
		/// </summary>
		//-------------------------------------------------------------------------
		private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
		{
			if (_SousFamille.Current!=null)
			{
				// Records the slideshow's sequence number so that the photo link is saved with the
				// site entry.
				_SousFamille.Current.NoSequencePhoto = diaporama.NoDiaporama;			
			}
		}
		//-------------------------------------------------------------------------
		private void vTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (_SousFamille.Current!=null)
			{
				_SousFamille.Current.Summary = vTextBox1.Text;			
			}
		}
		//-------------------------------------------------------------------------
		private void vLabel2_Click(object sender, System.EventArgs e)
		{
		}
		//-------------------------------------------------------------------------
		private void vNumOrdre_ValueChanged(object sender, System.EventArgs e)
		{
			if (_SousFamille.Current!=null)
			{
				// ValueInt comes from a control whose range is -100000 to 100000.
				_SousFamille.Current.Ordre = vNumOrdre.ValueInt;		
			}
		}
		#endregion
		//---------------------------------------------------------------------
		#region Code généré par le Concepteur de composants
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		//---------------------------------------------------------------------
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
			this.fileSchema1 = new LienSGBDM.UIs.FileSchema( this.components );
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
			this.vGroupBoxSI.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxSI.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxSI.Controls.Add(this.vSplitContainer1);
			this.vGroupBoxSI.Location = new System.Drawing.Point(9, 53);
			this.vGroupBoxSI.Name = "vGroupBoxSI";
			this.vGroupBoxSI.Size = new System.Drawing.Size(417, 241);
			this.vGroupBoxSI.TabIndex = 2;
			this.vGroupBoxSI.TabStop = false;
			this.vGroupBoxSI.Text = "Informations catalogue";
			this.vToolTip.SetToolTip(this.vGroupBoxSI, "");
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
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
			this.vSplitContainer1.Size = new System.Drawing.Size(405, 216);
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
			this.diaporama.Size = new System.Drawing.Size(135, 216);
			this.diaporama.SlideTime = 2000;
			this.diaporama.TabIndex = 0;
			this.diaporama.TitleDiaporamaByDefault = "Diaporama";
			this.vToolTip.SetToolTip(this.diaporama, "");
			this.diaporama.DiaporamaBinded += new SqlPhotosCollection.StdDiaporamaEvent(this.diaporama_DiaporamaBinded);
			// 
			// vNumOrdre
			// 
			this.vNumOrdre.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vNumOrdre.BackColor = System.Drawing.SystemColors.Window;
			this.vNumOrdre.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumOrdre.Location = new System.Drawing.Point(215, 48);
			this.vNumOrdre.Maximum = new System.Decimal(new int[] {
																						  100000,
																						  0,
																						  0,
																						  0});
			this.vNumOrdre.Minimum = new System.Decimal(new int[] {
																						  100000,
																						  0,
																						  0,
																						  -2147483648});
			this.vNumOrdre.Name = "vNumOrdre";
			this.vNumOrdre.Size = new System.Drawing.Size(51, 21);
			this.vNumOrdre.TabIndex = 4;
			this.vToolTip.SetToolTip(this.vNumOrdre, "");
			this.vNumOrdre.ValueChanged += new System.EventHandler(this.vNumOrdre_ValueChanged);
			// 
			// vExplainations3
			// 
			this.vExplainations3.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vExplainations3.AutoSize = true;
			this.vExplainations3.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations3.ColorFix = true;
			this.vExplainations3.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vExplainations3.Image = null;
			this.vExplainations3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vExplainations3.Location = new System.Drawing.Point(212, 32);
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
			this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBox1.ForceColor = false;
			this.vTextBox1.Location = new System.Drawing.Point(1, 88);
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
			this.vLabel2.Location = new System.Drawing.Point(-1, 72);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(136, 13);
			this.vLabel2.TabIndex = 5;
			this.vLabel2.Text = "&Résumé (indexation/SEO) :";
			this.vToolTip.SetToolTip(this.vLabel2, "");
			this.vLabel2.Click += new System.EventHandler(this.vLabel2_Click);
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
			this.vTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxDescription.ForceColor = false;
			this.vTextBoxDescription.Location = new System.Drawing.Point(2, 127);
			this.vTextBoxDescription.Multiline = true;
			this.vTextBoxDescription.Name = "vTextBoxDescription";
			this.vTextBoxDescription.Size = new System.Drawing.Size(264, 89);
			this.vTextBoxDescription.TabIndex = 8;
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
			this.vLabel3.TabIndex = 7;
			this.vLabel3.Text = "&Description : ";
			this.vToolTip.SetToolTip(this.vLabel3, "");
			// 
			// schemaTextBoxLibelle
			// 
			this.schemaTextBoxLibelle.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.schemaTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.schemaTextBoxLibelle.Champs = "libelle";
			this.schemaTextBoxLibelle.FileSchema = this.fileSchema1;
			this.schemaTextBoxLibelle.ForceColor = false;
			this.schemaTextBoxLibelle.Location = new System.Drawing.Point(2, 49);
			this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
			this.schemaTextBoxLibelle.Size = new System.Drawing.Size(207, 20);
			this.schemaTextBoxLibelle.TabIndex = 2;
			this.vToolTip.SetToolTip(this.schemaTextBoxLibelle, "");
			this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
			// 
			// fileSchema1
			// 
			this.fileSchema1.Table = "si_sous_famille";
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
			this.vExplainations2.Size = new System.Drawing.Size(202, 33);
			this.vExplainations2.TabIndex = 1;
			this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui de la sous famille";
			this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vExplainations2, "");
			// 
			// avRechFileSite
			// 
			this.avRechFileSite.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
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
			// SousFamille
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.avRechFileSite);
			this.Controls.Add(this.vGroupBoxSI);
			this.Name = "SousFamille";
			this.Size = new System.Drawing.Size(434, 305);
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
