/*
 * Shows a dialog where the user picks a distribution file of report elements and definitions,
 * reviews its metadata and imports it into the database through the replicator. Each file change
 * runs avFichier1_DataChanged, which parses the file and passes the result, or null, to
 * UpdateImport. UpdateImport stores the distribution in _ToImport and decides whether OK is
 * enabled, based on the signature and the licence. OK starts a Traitment that runs ImportHandler
 * with the distribution as context, sending one replicator instruction per changed entry.
 * traitment_TraitmentComplete closes the dialog on success and logs on failure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using RepClient;
using ManagedReports;
using ManagedReports.Elements;
using ManagedReports.Constantes;
using ManagedReports.Params;
using Listes;
using DesignProgress;
using TemplateObjet;
using JaldaNex;
using JaldaNex.Distribution;
using LienSGBDM;
using System.IO;
using ManagedReports.Fichiers;

namespace MReportDesigner.UI
{
	public class ElementImportForm : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		#region Initialisation du Designer
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VSeparator vSeparator2;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.Templates.VButtonTemplate vButtonCancel;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.VGroupBox vGroupBox3;
        private MelnoBex.VLabel vLabel4;
		private RenraLix.AvFichier avFichier1;
		private BColumnHeader bColumnHeader1;
		private BColumnHeader bColumnHeader2;
		private BColumnHeader bColumnHeader3;
		private MelnoBex.VLabel vLabelDesc;
		private MelnoBex.VLabel vLabelTitle;
		private MelnoBex.VLabel vLabelNote;
		private MelnoBex.VLabel vLabelAuthor;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.VLabel vLabelEditor;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer;
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout and wires the OK, Cancel and file picker events that drive the import
		/// flow below.
		/// </summary>
		private void InitializeComponent()
		{
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabelAuthor = new MelnoBex.VLabel();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vLabelEditor = new MelnoBex.VLabel();
            this.vLabelDesc = new MelnoBex.VLabel();
            this.vLabelTitle = new MelnoBex.VLabel();
            this.vLabelNote = new MelnoBex.VLabel();
            this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.avFichier1 = new RenraLix.AvFichier();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Width = 80;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.PosIndex = 1;
            this.bColumnHeader2.Width = 100;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.PosIndex = 2;
            this.bColumnHeader3.Width = 130;
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(12, 300);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(343, 10);
            this.vSeparator1.TabIndex = 4;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.InverseColor = true;
            this.vSeparator2.Location = new System.Drawing.Point(12, 38);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(343, 10);
            this.vSeparator2.TabIndex = 1;
            this.vSeparator2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 87);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(45, 13);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Titre:";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 21);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(103, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "Editeur du module:";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 111);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(209, 13);
            this.vLabel3.TabIndex = 7;
            this.vLabel3.Text = "Descriptif rapide des données exportées";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabelAuthor);
            this.vGroupBox1.Controls.Add(this.vLabel5);
            this.vGroupBox1.Controls.Add(this.vLabelEditor);
            this.vGroupBox1.Controls.Add(this.vLabelDesc);
            this.vGroupBox1.Controls.Add(this.vLabelTitle);
            this.vGroupBox1.Controls.Add(this.vLabelNote);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 121);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(343, 174);
            this.vGroupBox1.TabIndex = 3;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Information sur la distribution d\'importation";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vLabelAuthor
            // 
            this.vLabelAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelAuthor.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAuthor.ColorFix = true;
            this.vLabelAuthor.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.vLabelAuthor.Location = new System.Drawing.Point(115, 62);
            this.vLabelAuthor.Name = "vLabelAuthor";
            this.vLabelAuthor.Size = new System.Drawing.Size(218, 15);
            this.vLabelAuthor.TabIndex = 4;
            this.vLabelAuthor.Text = "-";
            this.vLabelAuthor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabelAuthor, "");
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(6, 63);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(48, 13);
            this.vLabel5.TabIndex = 3;
            this.vLabel5.Text = "Auteur:";
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // vLabelEditor
            // 
            this.vLabelEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelEditor.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEditor.ColorFix = true;
            this.vLabelEditor.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.vLabelEditor.Location = new System.Drawing.Point(115, 20);
            this.vLabelEditor.Name = "vLabelEditor";
            this.vLabelEditor.Size = new System.Drawing.Size(218, 15);
            this.vLabelEditor.TabIndex = 1;
            this.vLabelEditor.Text = "-";
            this.vLabelEditor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabelEditor, "");
            // 
            // vLabelDesc
            // 
            this.vLabelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelDesc.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDesc.ColorFix = true;
            this.vLabelDesc.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.vLabelDesc.Location = new System.Drawing.Point(9, 127);
            this.vLabelDesc.Name = "vLabelDesc";
            this.vLabelDesc.Size = new System.Drawing.Size(321, 35);
            this.vLabelDesc.TabIndex = 8;
            this.vLabelDesc.Text = "-";
            this.vToolTip.SetToolTip(this.vLabelDesc, "");
            // 
            // vLabelTitle
            // 
            this.vLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTitle.ColorFix = true;
            this.vLabelTitle.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.vLabelTitle.Location = new System.Drawing.Point(60, 86);
            this.vLabelTitle.Name = "vLabelTitle";
            this.vLabelTitle.Size = new System.Drawing.Size(273, 15);
            this.vLabelTitle.TabIndex = 6;
            this.vLabelTitle.Text = "-";
            this.vLabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vToolTip.SetToolTip(this.vLabelTitle, "");
            // 
            // vLabelNote
            // 
            this.vLabelNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelNote.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNote.ColorFix = true;
            this.vLabelNote.ForeColor = System.Drawing.Color.Firebrick;
            this.vLabelNote.Location = new System.Drawing.Point(9, 38);
            this.vLabelNote.Name = "vLabelNote";
            this.vLabelNote.Size = new System.Drawing.Size(324, 15);
            this.vLabelNote.TabIndex = 2;
            this.vLabelNote.Text = "Note sur la distribution : aucune";
            this.vLabelNote.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.vToolTip.SetToolTip(this.vLabelNote, "");
            // 
            // vButtonOK
            // 
            this.vButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonOK.IconSize = 32;
            this.vButtonOK.Image = null;
            this.vButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOK.ImageFromIconPack = "Ok";
            this.vButtonOK.Location = new System.Drawing.Point(199, 316);
            this.vButtonOK.MultiLineLabel = true;
            this.vButtonOK.Name = "vButtonOK";
            this.vButtonOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonOK.TabIndex = 5;
            this.vButtonOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonOK.UseVisualStyleBackColor = true;
            this.vButtonOK.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Annuler";
            this.vButtonCancel.Location = new System.Drawing.Point(280, 316);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 6;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonTemplate2_Click);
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
            this.vExplainations1.Location = new System.Drawing.Point(9, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(346, 26);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Pour importer vos données, sélectionner la distribution qui contient vos données" +
                " et vérifier les informations, ensuite, cliquez sur valider.";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.avFichier1);
            this.vGroupBox3.Controls.Add(this.vLabel4);
            this.vGroupBox3.Location = new System.Drawing.Point(12, 54);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(343, 61);
            this.vGroupBox3.TabIndex = 2;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Fichier d\'importation";
            this.vToolTip.SetToolTip(this.vGroupBox3, "");
            // 
            // avFichier1
            // 
            this.avFichier1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avFichier1.BackColor = System.Drawing.SystemColors.Control;
            this.avFichier1.Fichier = "";
            this.avFichier1.Location = new System.Drawing.Point(9, 35);
            this.avFichier1.Name = "avFichier1";
            this.avFichier1.Size = new System.Drawing.Size(324, 20);
            this.avFichier1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avFichier1, "");
            this.avFichier1.DataChanged += new System.EventHandler(this.avFichier1_DataChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 16);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(327, 16);
            this.vLabel4.TabIndex = 0;
            this.vLabel4.Text = "&Sélectionnez le fichier contenant les données à importer :";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // ElementImportForm
            // 
            this.AcceptButton = this.vButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(367, 351);
            this.Controls.Add(this.vGroupBox3);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vButtonOK);
            this.Controls.Add(this.vSeparator2);
            this.Controls.Add(this.vSeparator1);
            this.MinimumSize = new System.Drawing.Size(375, 385);
            this.Name = "ElementImportForm";
            this.Text = "Importer une distribution d\'éléments";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion Initialisation

        /// <summary>
        /// The distribution currently shown; only UpdateImport sets it, it is null whenever no
        /// valid file is loaded, and the OK handler reads it.
        /// </summary>
        private JaldaNex.Distribution.DistributionFile<ManagedReports.Fichiers.ElementsDistribution> _ToImport;

		/// <summary>
		/// Configures the file picker for open mode on the distribution extension.
		/// </summary>
		public ElementImportForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// Read mode makes the picker open an existing file rather than choose a save target.
			avFichier1.Mode =  RenraLix.AvFichier.AvFichierMode.Read;
			avFichier1.openFileDialog.DefaultExt = ".pereport.xml"; 
            // The filter label is translated, while the pattern part after the bar stays fixed to
            // the distribution extension.
            avFichier1.openFileDialog.Filter = LoadResources.LoadPack.Translate("Distribution d'éléments d'édition") + "|*.pereport.xml"; 

			// Starts in the empty state until a file is chosen.
			UpdateImport(null);
            

		}

        /// <summary>
        /// Called from the constructor and after every file change; layout stays suspended while
        /// the labels change, and the finally resumes it even if reading a property such as
        /// Description throws.
        /// </summary>
        public void UpdateImport(DistributionFile<ElementsDistribution> Distrib)
        {
            try
            {
                this.SuspendLayout();
                // A null distribution resets the dialog to its empty state: nothing to import, OK
                // and the info group disabled.
                if (Distrib == null)
                {
                    this._ToImport = null;
                    string nd = LoadResources.LoadPack.Translate("nd");
                    this.vButtonOK.Enabled = false;
                    this.vGroupBox1.Enabled = false;
                    this.vLabelAuthor.Text = nd;
                    this.vLabelDesc.Text = "";
                    this.vLabelEditor.Text = nd;
                    this.vLabelNote.Text = LoadResources.LoadPack.Translate("Aucun fichier valide");
                    this.vLabelTitle.Text = nd;
                }
                else
                {
                    // The publisher name is read once and used in whichever note applies.
                    string pubName = LoadResources.LoadPack.PublisherName;
                    this._ToImport = Distrib;
                    this.vButtonOK.Enabled = true;
                    this.vGroupBox1.Enabled = true;
                    this.vLabelAuthor.Text = Distrib.Data.Author;
                    this.vLabelDesc.Text = Distrib.Data.Description.ToString();
                    this.vLabelEditor.Text = Distrib.Data.Editor;
                    this.vLabelTitle.Text = Distrib.Data.Title.ToString();

                    // A signed distribution keeps OK enabled whatever the licence holds.
                    if (Distrib.IsAuthentified)
                    {
                        this.vLabelNote.Text = LoadResources.LoadPack.StringFormat("Cette distribution a été émise et signée par {0}.", pubName);
                    }
                    else
                    {
                        this.vLabelNote.Text = LoadResources.LoadPack.StringFormat("Cette distribution n'a pas été émise par {0}",pubName);
                        // An unsigned distribution can be imported only when the current licence
                        // holds the RepConc option; otherwise OK stays disabled while the details
                        // are still shown.
                        if (!SGBDM.Replicateur.CurrentLicence.ContainsAll(JaldaNexOptions.RepConc))
                        {
                            this.vButtonOK.Enabled = false;
                        }

                    }
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

		private void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			// OK is enabled only with a loaded distribution, but the check guards against the
			// accept key firing with nothing loaded.
			if(_ToImport != null)
			{
				// Two progress steps are declared in the same order that ImportHandler selects
				// them, as indices 0 and 1.
				Traitment rw = new Traitment();
				rw.Title = LoadResources.LoadPack.Translate("Importation de la distribution");
				rw.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Chargement des données existantes"), LoadResources.LoadPack.Translate("Pour la vérification, le programme charge les données d'édition existantes..."), false));
				rw.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Importation des éléments d'édition"), LoadResources.LoadPack.Translate("Le programme est en train de vérifier les données et les importe au sein de votre base de données."), true));
				// The distribution goes through ContextData because ImportHandler receives only
				// the Traitment and its stats.
				rw.ContextData = _ToImport;
				// Both handlers are attached before BeginExecute so they are in place when the
				// treatment runs.
				rw.TraitmentProc += new Traitment.TraitmentEventHandler(ImportHandler);
                rw.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
				rw.BeginExecute(this);
			}
		}

		void traitment_TraitmentComplete(Traitment Source, Exception ex, ref bool ExHandled)
		{
			// The exception is always marked handled. On failure it is logged and the dialog stays
			// open so the user can retry; only success closes it.
			ExHandled = true;
            if (ex != null)
            {
                // The failure is written to the application log with a fixed code, then the method
                // returns without closing.
                logger.RensarenLogs.logs.AddEntry(logger.LogType.Error,
                        new logger.UEG_Exception(ex, 33554569));
                return;
            }
            this.Close();
		}

        private void ImportHandler(Traitment Source, ProgressStats Stats)
        {
            // This cast relies on the OK handler having set ContextData to the distribution.
            DistributionFile<ElementsDistribution> Data = (DistributionFile<ElementsDistribution>)Source.ContextData;

            // The first step counts a single unit: loading the existing collection.
            Stats.ChangeToStep(0, 3);
            Stats.CurrentNbMade++;

            // Existing elements are loaded once, before the loop, so each incoming element is
            // matched against the database state as it stood at the start of the import.
            EMElementsCollection Exists = EMElementsCollection.GetGeneralCollection(Source, SGBDM.ListeConnexions, null);


            // The second step's total is the entry count; a collection of 40 entries gives a total
            // of 40.
            Stats.ChangeToStep(1, Data.Data.Collection.Length);
                        
            Instruction Instruc;

            foreach (object Data_e in Data.Data.Collection)
            {


                Instruc = null;

                if (Data_e is EMElement)
                {
                    EMElement e = Data_e as EMElement;
                    // Whether an element already exists depends on the collection's own matching,
                    // which decides between add and update.
                    if (!Exists.Contains(e))
                    {
                        // A new element is added, and the signature state is passed along with it.
                        Instruc = MReportDesigner.CodeEcriture.Add.EMElement(e, Data.IsAuthentified);
                    }
                    else
                    {
                        EMElement exVer = Exists.GetAtIndex(Exists.IndexOf(e));
                        // The incoming element takes the stored internal number before the XML
                        // comparison, so both objects carry the same number.
                        e.InternalNo = exVer.InternalNo;
                        // Only elements whose exported XML differs are rewritten; an identical
                        // element leaves Instruc null and nothing is sent.
                        if (exVer.ExportToXml() != e.ExportToXml())
                        {
                            // The update targets the existing internal number and writes the
                            // incoming element's content.
                            Instruc = MReportDesigner.CodeEcriture.Update.EMElement(exVer.InternalNo, e);
                        }
                    }
                }
                else if (Data_e is EMEdition)
                {
                    EMEdition e = Data_e as EMEdition;

                    // Report definitions from a signed distribution are marked original, which
                    // locks them against change and deletion. Unsigned ones lose that mark.
                    if(Data.IsAuthentified)
                    {
                        // Setting the flag with OR leaves the other option bits unchanged.
                        e.EMOptions |= EMEditionOptions.Original;
                        e.EMOptions |= EMEditionOptions.Original;
                    }
                    else
                    {
                        // Clearing with AND NOT removes only the Original bit.
                        e.EMOptions &= ~EMEditionOptions.Original;
                    }

                    // Definitions are always sent as add-or-replace, with no comparison to what
                    // the database holds, unlike elements.
                    Instruc = MReportDesigner.CodeEcriture.AddOrReplace.EMEdition(e);
                }


                // The counter advances for every entry, including those neither element nor
                // definition, so the step total of Collection.Length is reached exactly.
                Stats.CurrentNbMade++;
                if (Instruc != null)
                {
                    // Instructions are sent one at a time, in collection order, within this
                    // treatment.
                    RepMessage answer = SGBDM.SendToReplicateur(Source, Instruc);
                    // Any answer code other than 250 aborts the loop by throwing; entries already
                    // sent stay applied, and the exception reaches traitment_TraitmentComplete.
                    if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepException(answer);
                    }
                }
            }

            
        }

		/// <summary>
		/// Cancel also carries DialogResult.Cancel; Close ends the dialog without importing
		/// anything.
		/// </summary>
		private void vButtonTemplate2_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void avFichier1_DataChanged(object sender, EventArgs e)
		{
			// Any missing file or failure to read or parse it falls back to the empty state
			// instead of raising an error to the user.
			if(System.IO.File.Exists(avFichier1.Fichier))
			{
				StreamReader sr = null;
				try
				{
					// The reader is used only for its underlying stream, which the parser reads
					// directly.
					sr = new StreamReader(avFichier1.Fichier);
                    DistributionFile<ElementsDistribution> Data = DistributionFile<ElementsDistribution>.ImportFromStdAuthArchiveXml(sr.BaseStream);

                    // Parsing succeeded, so the metadata, and the OK state that follows from the
                    // signature and licence, come from the parsed distribution.
                    this.UpdateImport(Data);
				}
				catch
				{
                    this.UpdateImport(null);
				}
				finally
				{
					// The reader is closed here because sr is declared outside the try, so it is
					// released on both the success and the failure path.
					if(sr != null) sr.Close();
				}
			}
			else
			{
                // An empty or non-existent path gives the same empty state as a file that cannot
                // be parsed.
                this.UpdateImport(null);
			}
		}

    }
}
