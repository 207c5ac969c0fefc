/*
 * Dialog that lets the user pick which variant of a stored label to reuse as a template. The
 * constructor shows one radio button per name that the label type's attribute provides. The
 * Validate button starts an asynchronous scalar query for the XML of the label named by
 * NoEtiquette. The data handler deserializes that XML and keeps the variant matching the checked
 * button, and the completion handler closes the form. The caller reads SelectedEtiquette once the
 * dialog has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanveTo;
using ObnoTor;
using Browse;
using DesignProgress;
using GestionBase;
using JaldaNex;
using LienSGBDM;
using Listes;
using LoadResources;
using Parametre;
using Parametrage;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using VReport.Etiquette;

using MelnoBex;

namespace BaseSetup.Etiquettes
{
	public class EtiquetteChooser : VForm
	{
		/// <summary>
		/// Written only by etiq_reader_DatasTraitment, so the caller must wait for the dialog to
		/// close before reading it.
		/// </summary>
		public VReport.Etiquette.Etiquette SelectedEtiquette;
		/// <summary>
		/// Kept from the constructor; the constructor uses it only to look up the attribute that
		/// drives the button labels.
		/// </summary>
		RepCommon.TypeEtiquette _EtiquetteType;
		/// <summary>
		/// Default constructor if no parameters are needed
		/// </summary>
		public EtiquetteChooser()
			:this(RepCommon.TypeEtiquette.Article)
		{
		}

		/// <summary>
		/// Must be set by the caller before validating; it selects the stored label whose XML
		/// serves as template.
		/// </summary>
		public string NoEtiquette = "";
		/// <summary>
		/// Constructor with Type Etiquette.
		/// </summary>
		public EtiquetteChooser(RepCommon.TypeEtiquette EtiquetteType)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			_EtiquetteType = EtiquetteType;
			// The attribute of the label type decides how many choices are offered; types with
			// fewer names hide the extra radio buttons.
			RepCommon.EtiquetteTypeAttribute attr = RepCommon.EtiquetteTypeAttribute.ReturnAttribute(_EtiquetteType);
			// effacer les boutons sans texte
			vRadioButton1.Visible = false;
			vRadioButton2.Visible = false;
			vRadioButton3.Visible = false;
			// Each button is shown only when its name exists, so indexing EtiqNames never goes
			// past its length.
			if (attr.EtiqNames.Length > 0)
			{
				vRadioButton1.Visible = true;
				vRadioButton1.Text = LoadPack.Translate(attr.EtiqNames[0]);
			}
			if (attr.EtiqNames.Length > 1)
			{
				vRadioButton2.Visible = true;
				vRadioButton2.Text = LoadPack.Translate(attr.EtiqNames[1]);
			}
			if (attr.EtiqNames.Length > 2)
			{
				vRadioButton3.Visible = true;
				vRadioButton3.Text = LoadPack.Translate(attr.EtiqNames[2]);
			}
		}

		/// <summary>
		/// A null NoEtiquette counts as empty, and each single quote is doubled so the value stays
		/// inside the SQL string literal. For example, O'Neil becomes O''Neil.
		/// </summary>
		void vButtonTemplate2_Click(object sender, EventArgs e)
		{
			///récupérer le champ texte de la base concernant l'étiquette (select XML)
			SQLReader etiq_reader = new SQLReader(RepGestionSQL.TypeQuery.Scalar,
			                                      "SELECT xml_def FROM etiquette WHERE no_etiquette = '" + (NoEtiquette ?? "").Replace("'", "''") + "'");
			// Both handlers are attached before BeginExecute, so the result and completion events
			// are handled as soon as they fire.
			etiq_reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(etiq_reader_DatasTraitment);
			etiq_reader.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(etiq_reader_TraitmentComplete);
			// The query runs asynchronously, so the dialog stays open until the completion handler
			// fires.
			etiq_reader.BeginExecute(this);
		}

		/// <summary>
		/// Closes the dialog whether or not the query failed; SelectedEtiquette stays null when
		/// nothing was read.
		/// </summary>
		void etiq_reader_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled) {
			this.Close();
		}

		/// <summary>
		/// récupère les données de la requête sql et désérialise le xml contenu 
		/// de sorte à utiliser l'étiquette de source en modèle
		/// </summary>
		/// <param name="Reader"></param>
		/// <param name="SqlDataResult"></param>
		void etiq_reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			// No stored row or a null column leaves SelectedEtiquette unset.
			if (SqlDataResult.ScalarResult != null)
			{
				// One xml_def value holds the whole Etiquettes container with all its variants;
				// only the variant that matches the checked button is kept.
				VReport.Etiquette.Etiquettes etiqToProcess = TemplateObjet.SerializableXml<VReport.Etiquette.Etiquettes>.LoadFromXML(Convert.ToString(SqlDataResult.ScalarResult));
				
				// Radio buttons map by position to Normal, Solde and Solde2, matching the order of
				// the names in EtiqNames.
				if (vRadioButton1.Checked)
				{
					// If no visible button is checked, none of these branches runs and
					// SelectedEtiquette keeps its previous value.
					SelectedEtiquette = etiqToProcess.Normal;
				}
				else if (vRadioButton2.Checked)
				{
					SelectedEtiquette = etiqToProcess.Solde;
				}
				else if (vRadioButton3.Checked)
				{
					SelectedEtiquette = etiqToProcess.Solde2;
				}
			}
		}

		void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			// Setting Cancel before closing lets the caller distinguish this path, where no query
			// is run and SelectedEtiquette is not assigned.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private System.ComponentModel.IContainer components;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VRadioButton vRadioButton3;
		private MelnoBex.VRadioButton vRadioButton2;
		private MelnoBex.VRadioButton vRadioButton1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplate2;

		/// <summary>
		/// Designer components are released only on an explicit dispose; the base class then frees
		/// the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The first button starts checked, so the first label name is the default
		/// choice, and the constructor replaces the French default texts of the visible buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vRadioButton3 = new MelnoBex.VRadioButton();
			this.vRadioButton2 = new MelnoBex.VRadioButton();
			this.vRadioButton1 = new MelnoBex.VRadioButton();
			this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonTemplate2 = new MelnoBex.Templates.VButtonTemplate();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vRadioButton3);
			this.vGroupBox1.Controls.Add(this.vRadioButton2);
			this.vGroupBox1.Controls.Add(this.vRadioButton1);
			this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(283, 118);
			this.vGroupBox1.TabIndex = 0;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Quel type d\'étiquette souhaitez-vous reprendre ?";
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// 
			// vRadioButton3
			// 
			this.vRadioButton3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vRadioButton3.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton3.Location = new System.Drawing.Point(18, 82);
			this.vRadioButton3.Name = "vRadioButton3";
			this.vRadioButton3.Size = new System.Drawing.Size(255, 24);
			this.vRadioButton3.TabIndex = 2;
			this.vRadioButton3.Text = "&Deuxième étiquette de solde";
			this.vToolTip.SetToolTip(this.vRadioButton3, "");
			this.vRadioButton3.UseVisualStyleBackColor = true;
			// 
			// vRadioButton2
			// 
			this.vRadioButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vRadioButton2.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton2.Location = new System.Drawing.Point(18, 54);
			this.vRadioButton2.Name = "vRadioButton2";
			this.vRadioButton2.Size = new System.Drawing.Size(255, 24);
			this.vRadioButton2.TabIndex = 1;
			this.vRadioButton2.Text = "Etiquette de &solde";
			this.vToolTip.SetToolTip(this.vRadioButton2, "");
			this.vRadioButton2.UseVisualStyleBackColor = true;
			// 
			// vRadioButton1
			// 
			this.vRadioButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vRadioButton1.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton1.Checked = true;
			this.vRadioButton1.Location = new System.Drawing.Point(18, 26);
			this.vRadioButton1.Name = "vRadioButton1";
			this.vRadioButton1.Size = new System.Drawing.Size(255, 24);
			this.vRadioButton1.TabIndex = 0;
			this.vRadioButton1.TabStop = true;
			this.vRadioButton1.Text = "Etiquette s&tandard";
			this.vToolTip.SetToolTip(this.vRadioButton1, "");
			this.vRadioButton1.UseVisualStyleBackColor = true;
			// 
			// vButtonTemplate1
			// 
			this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplate1.IconSize = 32;
			this.vButtonTemplate1.Image = null;
			this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplate1.ImageFromIconPack = "Annuler";
			this.vButtonTemplate1.Location = new System.Drawing.Point(220, 136);
			this.vButtonTemplate1.MultiLineLabel = true;
			this.vButtonTemplate1.Name = "vButtonTemplate1";
			this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplate1.TabIndex = 1;
			this.vButtonTemplate1.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonTemplate1, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonTemplate1.UseVisualStyleBackColor = true;
			this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
			// 
			// vButtonTemplate2
			// 
			this.vButtonTemplate2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplate2.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonTemplate2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonTemplate2.IconSize = 32;
			this.vButtonTemplate2.Image = null;
			this.vButtonTemplate2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplate2.ImageFromIconPack = "Ok";
			this.vButtonTemplate2.Location = new System.Drawing.Point(139, 136);
			this.vButtonTemplate2.MultiLineLabel = true;
			this.vButtonTemplate2.Name = "vButtonTemplate2";
			this.vButtonTemplate2.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplate2.TabIndex = 2;
			this.vButtonTemplate2.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonTemplate2, "Valide les modifications et ferme la fenêtre");
			this.vButtonTemplate2.UseVisualStyleBackColor = true;
			this.vButtonTemplate2.Click += new System.EventHandler(this.vButtonTemplate2_Click);
			// 
			// EtiquetteChooser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(307, 171);
			this.Controls.Add(this.vButtonTemplate2);
			this.Controls.Add(this.vButtonTemplate1);
			this.Controls.Add(this.vGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EtiquetteChooser";
			this.ShowIcon = false;
			this.Text = "Choix de l\'étiquette à reprendre";
			this.vToolTip.SetToolTip(this, "");
			this.vGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
