/*
 * Shows a colour as a swatch, a text label and two buttons, and lets the user pick a new colour or
 * go back to a default. Every change goes through the Color property. It updates the swatch, the
 * colour dialog, the default button's enabled state and the label, then raises DataChanged. The
 * "?" button opens either the standard colour dialog modally or a SelecteCouleur window, whose
 * result is applied in its Closed handler only on OK. CalculSize lays out the child controls from
 * the control's height, on construction and on every resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;

namespace RenraLix
{


	public class AvCouleurs : VUserControl, IHotModifiableCtrl
	{
        /// <summary>
        /// False by default, so the "?" button opens the SelecteCouleur window rather than the
        /// standard colour dialog.
        /// </summary>
        private bool fenetreWindow = false;
        /// <summary>
        /// Color.Empty means there is no default, and the default button then stays disabled
        /// whatever the current colour is.
        /// </summary>
        private Color defaultColor = Color.Empty;

        #region "Evénements"
        /// <summary>
        /// Evénement produit lors du changement de la sélection
        /// </summary>
        [Browsable(true)]
        [Category("Rensaren Event"), Description("Evénement produit lors du changement de la sélection")]
        public event EventHandler DataChanged;
        #endregion
        
		private ColorDialog colorDialog1;
		public VButton vSelect;
		public VButton vDefault;
		public VTextBox vPanel;
		private VLabel vLabel;
		private System.ComponentModel.Container components = null;

        [Category("Comportement"), DefaultValue(false), Description("Retourne ou définit si l'ouverture de la fenêtre de sélection et celle par défaut lors du clique sur le ?"), Browsable(true)]
        public bool FenetreWindow
        {
            get { return fenetreWindow; }
            set { fenetreWindow = value; }
        }

        [Category("Couleur"), Description("Retourne ou définit la couleur par défaut sélectionné"), Browsable(true)]
        public Color DefaultColor
        {
            get { return defaultColor; }
            set
            {
                defaultColor = value;

                // The default button is enabled only when a default exists and differs from the
                // swatch colour, so it never offers a reset that changes nothing.
                if (defaultColor == Color.Empty || vPanel.BackColor == defaultColor)
                {
                    vDefault.Enabled = false;
                }
                else
                {
                    vDefault.Enabled = true;
                }
            }
        }

        [Category("Couleur"), Description("Retourne ou définit la couleur sélectionné"), Browsable(true)]
        public Color Color
        {
            get { return vPanel.BackColor; }
            set
            {
                // The dialog is kept in step so that it opens on the current colour.
                colorDialog1.Color = value;

                vPanel.BackColor = value;

                if (defaultColor == Color.Empty || vPanel.BackColor == defaultColor)
                {
                    vDefault.Enabled = false;
                }
                else
                {
                    vDefault.Enabled = true;
                }

                // ToKnownColor returns 0 for colours that are not named system or web colours.
                // Named colours get a translated name; the others get a list of their components.
                if (value.ToKnownColor() != 0)
                {
                    vLabel.Text = SelecteCouleur.ConvertLangueCouleur(value.ToKnownColor().ToString());
                }
                else
                {
                    // For an unnamed colour, ToString gives text like "Color [A=255, R=10, G=20,
                    // B=30]". The next lines reduce it to "A=255, R=10, G=20, B=30" and replace
                    // each prefix with its translation; the green prefix is looked up under the
                    // "V=" key.
                    string strtmp = value.ToString().Replace("Color [", "");
                    strtmp = strtmp.Replace("]", "");
                    strtmp = strtmp.Replace("A=", LoadResources.LoadPack.Translate("A="));
                    strtmp = strtmp.Replace("B=", LoadResources.LoadPack.Translate("B="));
                    strtmp = strtmp.Replace("R=", LoadResources.LoadPack.Translate("R="));
                    strtmp = strtmp.Replace("G=", LoadResources.LoadPack.Translate("V="));
                    vLabel.Text = strtmp;
                }
                
                // Raised on every assignment, even when the colour does not change.
                OnDataChanged();
            }
        }

        public AvCouleurs()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Replaces the designer positions with the height-based layout.
            CalculSize();
		}	


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.vSelect = new MelnoBex.VButton();
            this.vDefault = new MelnoBex.VButton();
            this.vPanel = new MelnoBex.VTextBox();
            this.vLabel = new MelnoBex.VLabel();
            this.SuspendLayout();
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.Color = System.Drawing.SystemColors.WindowText;
            this.colorDialog1.FullOpen = true;
            this.colorDialog1.SolidColorOnly = true;
            // 
            // vSelect
            // 
            this.vSelect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vSelect.IconSize = 16;
            this.vSelect.ImageFromIconPack = null;
            this.vSelect.Location = new System.Drawing.Point(104, 3);
            this.vSelect.MultiLineLabel = true;
            this.vSelect.Name = "vSelect";
            this.vSelect.Size = new System.Drawing.Size(20, 20);
            this.vSelect.TabIndex = 0;
            this.vSelect.TabStop = false;
            this.vSelect.Text = "?";
            this.vSelect.Click += new System.EventHandler(this.vSelect_Click);
            this.vSelect.KeyUp += new System.Windows.Forms.KeyEventHandler(this.vSelect_KeyUp);

            // 
            // vDefault
            // 
            this.vDefault.Enabled = false;
            this.vDefault.IconSize = 16;
            this.vDefault.ImageFromIconPack = "defaulticon";
            this.vDefault.Location = new System.Drawing.Point(126, 3);
            this.vDefault.MultiLineLabel = true;
            this.vDefault.Name = "vDefault";
            this.vDefault.Size = new System.Drawing.Size(22, 20);
            this.vDefault.TabIndex = 2;
            this.vDefault.TabStop = false;
            this.vDefault.Click += new System.EventHandler(this.vDefault_Click);
            // 
            // vPanel
            // 
            this.vPanel.BackColor = System.Drawing.Color.White;
            this.vPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.vPanel.Location = new System.Drawing.Point(2, 3);
            this.vPanel.MaxLength = 0;
            this.vPanel.Name = "vPanel";
            this.vPanel.ReadOnly = true;
            this.vPanel.Size = new System.Drawing.Size(44, 20);
            this.vPanel.TabIndex = 4;
            this.vPanel.WordWrap = false;
            // 
            // vLabel
            // 
            this.vLabel.BackColor = System.Drawing.Color.Transparent;
            this.vLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel.Location = new System.Drawing.Point(52, 7);
            this.vLabel.Name = "vLabel";
            this.vLabel.Size = new System.Drawing.Size(35, 13);
            this.vLabel.TabIndex = 5;
            this.vLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AvCouleurs
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vLabel);
            this.Controls.Add(this.vPanel);
            this.Controls.Add(this.vDefault);
            this.Controls.Add(this.vSelect);
            this.Name = "AvCouleurs";
            this.Size = new System.Drawing.Size(157, 25);
            this.SizeChanged += new System.EventHandler(this.AvCouleurs_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		private void vSelect_Click(object sender, System.EventArgs e)
		{
            if (fenetreWindow)
            {
                // The dialog result is not checked: whatever colour the dialog holds afterwards is
                // assigned, which raises DataChanged.
                colorDialog1.ShowDialog(((Control)sender).FindForm());
                Color = colorDialog1.Color;

                vPanel.Focus();
            }
            else
            {
                SelecteCouleur Fcouleur = new SelecteCouleur();
                Fcouleur.Owner = this.FindForm();
                Fcouleur.Closed += new System.EventHandler(Fcouleur_Closed);
                Fcouleur.ColorSelect = Color;
                // Shown without blocking, so the choice arrives later in Fcouleur_Closed.
                Fcouleur.ShowOwned();
            }
		}

        private void CalculSize()
        {
            this.SuspendLayout();
            vLabel.Top = 0;
            vPanel.Left = 0;
            vPanel.Top = 1;
            vSelect.Top = 0;
            vDefault.Top = 0;

            // Both buttons are square and as tall as the control, and the swatch is twice as wide
            // as it is tall. At 157 x 25 the swatch is 50 x 23, the label starts at 51 and is 54
            // wide, "?" sits at 106 and the default button at 132, ending at 157.
            vDefault.Height = this.Height;
            vPanel.Height = this.Height - 2;
            vLabel.Height = this.Height;

            vDefault.Width = this.Height;
            vSelect.Width = this.Height;
            vSelect.Height = this.Height;

            vPanel.Width = this.Height * 2;
            vLabel.Left = vPanel.Width + 1;
            vLabel.Width = this.Width - vSelect.Width - 3 - vDefault.Width - vPanel.Width;
            vSelect.Left = vLabel.Left + vLabel.Width + 1;
            vDefault.Left = vSelect.Left + vSelect.Width + 1;

            this.ResumeLayout();
        }

        private void AvCouleurs_SizeChanged(object sender, System.EventArgs e)
        {
            CalculSize();
        }

        private void vDefault_Click(object sender, System.EventArgs e)
        {
            // Goes through Color so the label, the buttons and DataChanged update as for any other
            // change.
            Color = defaultColor;
        }

        private void vSelect_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                    // F3 pressed while the "?" button has focus opens the same picker as a click.
                    case Keys.F3:
                        vSelect.PerformClick();
                        break;
            }
        }

        private void Fcouleur_Closed(object sender, System.EventArgs e)
        {
            // Only an OK close changes the colour; focus returns to the swatch either way.
            if (((SelecteCouleur)sender).DialogResult == DialogResult.OK)
            {
                Color = ((SelecteCouleur)sender).ColorSelect;
            }
            vPanel.Focus();
        }

        #region IHotModifiableCtrl Members



        public void SelectToCorrect()
        {   
            
        }

        public void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, System.EventArgs.Empty);
            }
        }

        #endregion
    }
}
