/*
 * Provides the standard record-entry window: a dock panel that hosts the child record control,
 * above a bottom bar with a Validate button, a Cancel button and the "get back" checkbox. Init
 * builds these controls only after the base initialization, and GetDockableElement gives the base
 * class the dock panel as the place for the child. Validating calls the child's SaveData and keeps
 * the window open when it fails. The checkbox holds the option to return to a blank or next entry,
 * and its label and visibility follow whether the child is creating or modifying.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using logger;

using MelnoBex;
using MelnoBex.Templates;

using Listes;

namespace TemplateRecord
{
	// <summary>Classe de fenêtre de saisi par défaut</summary>
	public class RecordStdObjectContainer : RecordObjectContainer
	{
		private System.ComponentModel.IContainer components;
		protected MelnoBex.Templates.VButtonTemplate vButtonOk;
		protected MelnoBex.Templates.VButtonTemplate vButtonCancel;
		protected MelnoBex.VCheckBox vCheckBox_AutoGetBack;
		protected MelnoBex.VPanel vPanelBottom;
		/// <summary>
		/// Reachable from outside only through GetDockableElement.
		/// </summary>
		private MelnoBex.VPanel vPanelDock;

		// <summary>Indique si la fenêtre est censée revenir automatiquement sur une sasisi vierge après la validation</summary>
		// <returns>Vrai s'il retourne vierge, faux autrement</returns>
		public bool WantCreateAgain
		{
			// Reads the same checkbox as GetCanGetBack, so the property and the Get/Set methods
			// always agree.
			get
			{
				return vCheckBox_AutoGetBack.Checked;
			}
			set
			{
				vCheckBox_AutoGetBack.Checked = value;
			}
		}

	#region Constructeurs
		// <summary>Constructeur pour un affichage de fenêtre</summary>
		public RecordStdObjectContainer()
		{
		}

		// <summary>Constructeur pour un affichage de fenêtre</summary>
		// <param name="Child">Champ d'object désirant être affiché dans une fenêtre</param>
		public RecordStdObjectContainer( RecordObjectControl Child )
			: base( Child )
		{
		}
	#endregion

		/// <summary>
		/// Returns null until Init has run InitializeComponent.
		/// </summary>
		protected internal override Control GetDockableElement()
		{
			return vPanelDock;
		}

		protected override void Init()
		{
			base.Init();

			// The controls are created only after base.Init returns; until then the buttons,
			// checkbox and panels are null.
			InitializeComponent();
		}

	#region Evenement sur la validation du dialogue
		// <summary>Validation de l'enregistrement dans la base et nettoie la fenêtre pour saisir un autre élément s'il le faut</summary>
		private void vButtonOk_Click(object sender, EventArgs e)
		{
			try
			{
				// With no child nothing is saved, and the OK result that the button already
				// carries is left in place.
				if( Child != null )
				{
					Child.SaveData();

					// Set only after SaveData returns. If SaveData throws, the error is logged and
					// the OK the button gave the window is taken back.
					DialogResult = DialogResult.OK;
				}
			}
			catch( Exception ex )
			{
				RensarenLogs.logs.AddEntry( LogType.Error, ex );
				DialogResult = DialogResult.None;
			}
		}

		// <summary>enclanche la procédure d'annulation des informations saisies</summary>
		private void vButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// The button's own DialogResult of Cancel has already been applied before this
				// handler runs.
				Close();
			}
			catch( Exception ex )
			{
				RensarenLogs.logs.AddEntry( LogType.Error, ex );
			}
		}
	#endregion

		public override void SetCanGetBack( bool Value )
		{
			vCheckBox_AutoGetBack.Checked = Value;
		}

		public override bool GetCanGetBack()
		{
			return vCheckBox_AutoGetBack.Checked;
		}

		// <summary><para>Initialise le lien vers la fenetre "Revenir sur une page de séléction vierge" si la saisie est correcte</para></summary>
		public override void InitGetBack()
		{
			// Requires Child to be set; this method is not guarded against null.
			if (Child.IsInCreation) 
			{
				vCheckBox_AutoGetBack.Text = LoadResources.LoadPack.Translate( "Rester en création" );
				vToolTip.SetToolTip( vCheckBox_AutoGetBack, LoadResources.LoadPack.Translate( "Ordonne au programme de revenir sur une page de création vierge après la validation de celle-ci" ) );
				vCheckBox_AutoGetBack.Visible = true;
			}
			else
			{ 
				vCheckBox_AutoGetBack.Text = LoadResources.LoadPack.Translate( "Ligne suivante" );
				vToolTip.SetToolTip( vCheckBox_AutoGetBack, LoadResources.LoadPack.Translate( "Ordonne au programme de revenir sur une page de modification de la ligne sélectionnée suivante après la validation de celle-ci" ) );
				// In modification mode the box is shown only if the option is already on, so a
				// user can switch it off but not on.
				if( vCheckBox_AutoGetBack.Checked )
					vCheckBox_AutoGetBack.Visible = true;
				else
					vCheckBox_AutoGetBack.Visible = false;
			}
		}

		/// <summary>
		/// Only the Validate button is affected; Cancel stays enabled.
		/// </summary>
		public override void EnableValider()
		{
			vButtonOk.Enabled = true;
		}

		public override void DisableValider()
		{
			vButtonOk.Enabled = false;
		}

	#region Destruction
		// <summary>Disposes resources</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vButtonOk = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			this.vCheckBox_AutoGetBack = new MelnoBex.VCheckBox();
			this.vPanelBottom = new MelnoBex.VPanel();
			this.vPanelDock = new MelnoBex.VPanel();
			this.vPanelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// vButtonOk
			// 
			this.vButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonOk.IconSize = 32;
			this.vButtonOk.Image = null;
			this.vButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonOk.ImageFromIconPack = "Ok";
			this.vButtonOk.Location = new System.Drawing.Point(173, 4);
			this.vButtonOk.MultiLineLabel = true;
			this.vButtonOk.Name = "vButtonOk";
			this.vButtonOk.Size = new System.Drawing.Size(75, 23);
			this.vButtonOk.TabIndex = 1;
			this.vButtonOk.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonOk, "Valide les modifications et ferme la fenêtre");
			this.vButtonOk.Click += new System.EventHandler(this.vButtonOk_Click);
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
			this.vButtonCancel.Location = new System.Drawing.Point(254, 4);
			this.vButtonCancel.MultiLineLabel = true;
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonCancel.TabIndex = 2;
			this.vButtonCancel.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
			// 
			// vCheckBox_AutoGetBack
			// 
			this.vCheckBox_AutoGetBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vCheckBox_AutoGetBack.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBox_AutoGetBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vCheckBox_AutoGetBack.ImageFromIconPack = null;
			this.vCheckBox_AutoGetBack.Location = new System.Drawing.Point(8, 4);
			this.vCheckBox_AutoGetBack.Name = "vCheckBox_AutoGetBack";
			this.vCheckBox_AutoGetBack.Size = new System.Drawing.Size(120, 24);
			this.vCheckBox_AutoGetBack.TabIndex = 0;
			this.vCheckBox_AutoGetBack.Text = "Rester en création";
			this.vToolTip.SetToolTip(this.vCheckBox_AutoGetBack, "Ordonne au programme de revenir sur une page de création vierge après la validati" +
					"on de celle-ci");
			this.vCheckBox_AutoGetBack.UseVisualStyleBackColor = false;
			// 
			// vPanelBottom
			// 
			this.vPanelBottom.BackColor = System.Drawing.SystemColors.Control;
			this.vPanelBottom.Controls.Add(this.vButtonCancel);
			this.vPanelBottom.Controls.Add(this.vButtonOk);
			this.vPanelBottom.Controls.Add(this.vCheckBox_AutoGetBack);
			this.vPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.vPanelBottom.Location = new System.Drawing.Point(0, 133);
			this.vPanelBottom.MinimumSize = new System.Drawing.Size(0, 39);
			this.vPanelBottom.Name = "vPanelBottom";
			this.vPanelBottom.Size = new System.Drawing.Size(341, 39);
			this.vPanelBottom.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vPanelBottom, "");
			// 
			// vPanelDock
			// 
			this.vPanelDock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vPanelDock.BackColor = System.Drawing.SystemColors.Control;
			this.vPanelDock.Location = new System.Drawing.Point(8, 8);
			this.vPanelDock.Name = "vPanelDock";
			this.vPanelDock.Size = new System.Drawing.Size(321, 123);
			this.vPanelDock.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vPanelDock, "");
			// 
			// RecordStdObjectContainer
			// 
			this.AcceptButton = this.vButtonOk;
			this.CancelButton = this.vButtonCancel;
			this.ClientSize = new System.Drawing.Size(341, 172);
			this.Controls.Add(this.vPanelDock);
			this.Controls.Add(this.vPanelBottom);
			this.Name = "RecordStdObjectContainer";
			this.vToolTip.SetToolTip(this, "");
			this.vPanelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
