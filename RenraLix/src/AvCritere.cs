/*
 * Lets the user pick one criterion from a model's CritMods list, or choose "all criteria" by
 * leaving the checkbox ticked. While the box is ticked, the text box and the three buttons are
 * disabled and the label text is shown. Once it is unticked, the current criterion is shown and
 * can be changed with the previous and next buttons (which wrap around), with the Home, End,
 * PageUp and PageDown keys, or through the SelectCritere dialog. Call SetModele before any
 * navigation. Every successful display goes through _DisplayCritere, which updates the text, the
 * index and the selection and raises DataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using MelnoBex;
using System.Windows.Forms;
using TemplateObjet.API;
using LoadResources;
using Parametre;
using GestionBase.ClassWrite;

namespace RenraLix
{
	public class AvCritere : MelnoBex.VUserControl
	{
		private IContainer components = null;

		private MelnoBex.VButton vButtonRech;
		private MelnoBex.VTextBox vTextBoxCrit;
		private MelnoBex.VButton vSuivant;
		private MelnoBex.VButton vPrecedent;
		private MelnoBex.VCheckBox vCheckBox1;
		/// <summary>
		/// Position of the displayed criterion in _Modele.CritMods. _DisplayCritere changes it only
		/// when the index it gets is valid.
		/// </summary>
		private int _Index;
		private	SCritMod	_CritModSelected;
		private bool _bHideCheckBox;
		/// <summary>
		/// Label shown in the checkbox and, while the box is ticked, in the text box.
		/// </summary>
		private string _DefaultValue = LoadPack.Translate("To&us les critères");
		private GestionBase.ClassWrite.SModele _Modele;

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

		#region Component Designer generated code
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vButtonRech = new MelnoBex.VButton();
			this.vTextBoxCrit = new MelnoBex.VTextBox();
			this.vSuivant = new MelnoBex.VButton();
			this.vPrecedent = new MelnoBex.VButton();
			this.vCheckBox1 = new MelnoBex.VCheckBox();
			this.SuspendLayout();
			// 
			// vButtonRech
			// 
			this.vButtonRech.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.vButtonRech.BackColor = System.Drawing.SystemColors.Control;
			this.vButtonRech.Enabled = false;
			this.vButtonRech.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.vButtonRech.ForeColor = System.Drawing.SystemColors.ControlText;
			this.vButtonRech.IconSize = 32;
			this.vButtonRech.ImageFromIconPack = null;
			this.vButtonRech.Location = new System.Drawing.Point(209, 0);
			this.vButtonRech.MultiLineLabel = true;
			this.vButtonRech.Name = "vButtonRech";
			this.vButtonRech.Size = new System.Drawing.Size(20, 21);
			this.vButtonRech.TabIndex = 2;
			this.vButtonRech.TabStop = false;
			this.vButtonRech.Text = "?";
			this.vButtonRech.UseVisualStyleBackColor = false;
			this.vButtonRech.Click += new EventHandler(this.vButtonRech_Click);
			// 
			// vTextBoxCrit
			// 
			this.vTextBoxCrit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.vTextBoxCrit.Enabled = false;
			this.vTextBoxCrit.ForceColor = false;
			this.vTextBoxCrit.Location = new System.Drawing.Point(124, 0);
			this.vTextBoxCrit.Name = "vTextBoxCrit";
			this.vTextBoxCrit.Size = new System.Drawing.Size(84, 20);
			this.vTextBoxCrit.TabIndex = 1;
			// 
			// vSuivant
			// 
			
			this.vSuivant.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.vSuivant.Enabled = false;
			this.vSuivant.IconSize = 32;
			this.vSuivant.ImageFromIconPack = "sqlpc_fast";
			this.vSuivant.Location = new System.Drawing.Point(252, 0);
			this.vSuivant.MultiLineLabel = true;
			this.vSuivant.Name = "vSuivant";
			this.vSuivant.Size = new System.Drawing.Size(21, 21);
			this.vSuivant.TabIndex = 4;
			this.vSuivant.TabStop = false;
			this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
			// 
			// vPrecedent
			// 
			this.vPrecedent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.vPrecedent.Enabled = false;
			this.vPrecedent.IconSize = 32;
			this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
			this.vPrecedent.Location = new System.Drawing.Point(231, 0);
			this.vPrecedent.MultiLineLabel = true;
			this.vPrecedent.Name = "vPrecedent";
			this.vPrecedent.Size = new System.Drawing.Size(21, 21);
			this.vPrecedent.TabIndex = 3;
			this.vPrecedent.TabStop = false;
			this.vPrecedent.Click += new System.EventHandler(this.vBPrecedent_Click);
			// 
			// vCheckBox1
			// 
			this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBox1.Checked = true;
			this.vCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.vCheckBox1.ImageFromIconPack = null;
			this.vCheckBox1.Location = new System.Drawing.Point(0, 0);
			this.vCheckBox1.Name = "vCheckBox1";
			this.vCheckBox1.Size = new System.Drawing.Size(124, 21);
			this.vCheckBox1.TabIndex = 0;
			this.vCheckBox1.Text = "Tous les critères";
			this.vCheckBox1.UseVisualStyleBackColor = false;
			this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
			this.vCheckBox1.SizeChanged += new System.EventHandler(this.vCheckBox1_SizeChanged);

			// 
			// AvCritere
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vTextBoxCrit);
			this.Controls.Add(this.vButtonRech);
			this.Controls.Add(this.vSuivant);
			this.Controls.Add(this.vPrecedent);
			this.Controls.Add(this.vCheckBox1);
			this.Name = "AvCritere";
			this.Size = new System.Drawing.Size(273, 21);
			this.ResumeLayout(false);
			this.PerformLayout();
		
		}
		#endregion

		/// <summary>
		/// Holds the criterion last shown by _DisplayCritere. Setting it changes neither the text
		/// nor _Index.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	SCritMod	CritModSelected
		{
			get { return _CritModSelected; }
			set { _CritModSelected = value; }
		}

		#region Properties et evenements
		[Browsable(true), Category("Rensaren Event"), Description("Evénement produit lors du changement de la sélection")]
		public event EventHandler DataChanged;

		[Category("Base"),Description("Retourne ou définit si tous les critères sont sélectionnés")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool Checked
		{
			get
			{
				return this.vCheckBox1.Checked;
			}
			set
			{				
				// The handler is detached while Checked is set so that the explicit call below
				// runs it exactly once. Without the explicit call it would not run at all when the
				// value is unchanged.
				this.vCheckBox1.CheckedChanged -= new System.EventHandler(this.vCheckBox1_CheckedChanged);
				this.vCheckBox1.Checked = value;
				this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);

				vCheckBox1_CheckedChanged(this.vCheckBox1, EventArgs.Empty);
			}
		}

		[Browsable(true),Category("Base"),Description("Retourne ou définit l'intitulé du checkbox")]
		public string Intitule
		{
			get
			{
				return vCheckBox1.Text;
			}
			set
			{
				// An empty string restores the translated default label.
				if (value == "") 
				{
					_DefaultValue = LoadPack.Translate("To&us les critères");
				}
				else
				{
					_DefaultValue = value;
				}
				vCheckBox1.Text = _DefaultValue;
				if (vCheckBox1.Checked)
				{
					// The text box is refreshed only while ticked, because when unticked it shows
					// the current criterion.
					vTextBoxCrit.Text = FormatString.FiltreEtCommercial(_DefaultValue);
				}
			}
		}
		[Browsable(true),Category("Base"),Description("Retourne ou définit la longueur de l'intitulé du checkbox (en px)")]
		public int LongueurIntitule
		{
			get
			{
				return vCheckBox1.Width;
			}
			set
			{
				vCheckBox1.Width = value;
			}
		}

		[Browsable(true),Category("Base"),Description("Retourne ou définit si le checkbox doit être caché")]
		[DefaultValue(false)]
		public bool HideCheckBox
		{
			get
			{
				return _bHideCheckBox;
			}
			set
			{
				_bHideCheckBox = value;
				if (_bHideCheckBox)
				{
					vCheckBox1.Hide();	
				}
				else
				{
					vCheckBox1.Show();
				}
				// Layout is recalculated because hiding the checkbox lets the text box start at x
				// = 0.
				_ResizeFromCheckBox(vCheckBox1.Width);
				_UpdateUI();
			}
		}

		public string Libelle
        {
            get
            {
				return	vTextBoxCrit.Text;
            }
        }

		#endregion

		#region Constructeur
		public AvCritere()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Places the buttons right to left from the control's right edge. With Width 273: vSuivant
		/// goes to 252, vPrecedent to 231, and vButtonRech to 209 (2 px gap). When visible, with
		/// larg 124: MinWidth = 10+124+21+20+21+2+1 = 199, so the text box gets 273-199+10 = 84 px
		/// at x 124 and ends just before 209. When hidden, the text box spans 0 to 208.
		/// </summary>
		private void _ResizeFromCheckBox(int larg)
		{		
			int pos;

			if (_bHideCheckBox)
			{
				pos = this.Width;
				pos -= this.vSuivant.Width;
				this.vSuivant.Location = new Point(pos, this.vSuivant.Location.Y);
				pos -= this.vPrecedent.Width;
				this.vPrecedent.Location = new Point(pos, this.vSuivant.Location.Y);
				pos -= 2 + this.vButtonRech.Width;
				this.vButtonRech.Location = new Point(pos, this.vSuivant.Location.Y);
				pos--;
				this.vTextBoxCrit.Location = new Point(0, this.vTextBoxCrit.Location.Y);
				this.vTextBoxCrit.Width = pos;	
			}
			else
			{
				int MinWidth = 10 + larg + this.vPrecedent.Width + this.vButtonRech.Width + this.vSuivant.Width + 2 + 1;
				int lgTextBoxCrit = this.Width - MinWidth;
				this.MinimumSize = new Size(MinWidth, this.MinimumSize.Height);
				this.vCheckBox1.Width = larg;
				pos = this.Width;
				pos -= this.vSuivant.Width;
				this.vSuivant.Location = new Point(pos, this.vSuivant.Location.Y);
				pos -= this.vPrecedent.Width;
				this.vPrecedent.Location = new Point(pos, this.vSuivant.Location.Y);
				pos -= 2 + this.vButtonRech.Width;
				this.vButtonRech.Location = new Point(pos, this.vSuivant.Location.Y);
				pos--;
				this.vTextBoxCrit.Location = new Point(larg, this.vTextBoxCrit.Location.Y);
				this.vTextBoxCrit.Width = lgTextBoxCrit + 10;
			}
		}


		private void _UpdateUI()
		{
			try 
			{
				this.SuspendLayout();

				// Editing is possible when the checkbox is hidden or unticked.
				bool	bEnable = _bHideCheckBox || ! vCheckBox1.Checked;

				this.vTextBoxCrit.Enabled = bEnable;
				this.vPrecedent.Enabled		= bEnable;
				this.vButtonRech.Enabled 	= bEnable;
				this.vSuivant.Enabled	= bEnable;
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		public void SetModele(GestionBase.ClassWrite.SModele tmod)
		{
			_Modele = new SModele();
			_Modele = tmod;
			// Shows the first criterion; nothing is displayed or raised if the model has none.
			_DisplayCritere(0);
		}


		private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			_UpdateUI();

			if (this.vCheckBox1.Checked)
			{
				this.vTextBoxCrit.Text = FormatString.FiltreEtCommercial(_DefaultValue);
			}
			else
			{
				// No criterion is loaded at design time.
				if( ! Params.DesignMode )
				{
					_DisplayCritere(0);
				}
				this.vTextBoxCrit.Focus();
				this.vTextBoxCrit.SelectAll();
			}
			if (DataChanged != null)
			{
				DataChanged(this, EventArgs.Empty);
			}
		}

		private void vBPrecedent_Click(object sender, System.EventArgs e)
		{
			// Wraps around: with 3 criteria, previous from 0 goes to 2.
			if (_Index == 0)
			{
				_Index = _Modele.CritMods.Count - 1;
			}
			else
			{
				_Index--;
			}
			_DisplayCritere(_Index);
		}

		private void vSuivant_Click(object sender, System.EventArgs e)
		{
			// Next from the last index wraps back to 0.
			if (_Index == _Modele.CritMods.Count - 1)
			{
				_Index = 0;
			}
			else
			{
				_Index++;
			}
			_DisplayCritere(_Index);
		}

		private void _DisplayCritere(int index)
		{
			// A null model or an out-of-range index, for example -1 from End on an empty list or
			// an invalid dialog result, leaves the display, selection and index unchanged and
			// raises nothing.
			if ( _Modele != null && index < _Modele.CritMods.Count && index >= 0)
			{
				SCritMod Critere = _Modele.CritMods[index];

				vTextBoxCrit.Text = _FormatCritere(new string[] 
					{Critere.Niveau1.Libelle,
					 Critere.Niveau2.Libelle, 
					 Critere.Niveau3.Libelle, 
					 Critere.Niveau4.Libelle} );

				_CritModSelected = Critere;
				_Index = index;

				if (DataChanged != null)
				{
					DataChanged(this, EventArgs.Empty);
				}
			}

		}

		/// <summary>
		/// Joins the non-blank levels, each passed through FormatString.Style, with " | ". The
		/// trailing 3-character separator is then removed, so {"A","","B",""} gives "A | B" before
		/// styling. All-blank input gives "".
		/// </summary>
		private string _FormatCritere(string[] crits)
		{
			string strcrit = "";

			foreach (string crit in crits)
			{
				if (crit.Trim() != "")
				{
					strcrit += FormatString.Style(crit) + " | ";
				}
			}
			if (strcrit.Length > 0)
			{
				return strcrit.Remove(strcrit.Length -3);
			}
			return "";
		}

		private void vButtonRech_Click(object sender, System.EventArgs e)
		{
			// The dialog is modeless; the chosen index is read from NoIndex when it closes.
			SelectCritere selCrit = new SelectCritere(_Modele);
			selCrit.Closed += new System.EventHandler(this.selCrit_Closed);
			selCrit.Show(this);
		}

		private void selCrit_Closed(object sender, System.EventArgs e)
		{
			_DisplayCritere(((SelectCritere)sender).NoIndex);
		}

		private void vCheckBox1_SizeChanged(object sender, System.EventArgs e)
		{
			_ResizeFromCheckBox(vCheckBox1.Width);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Navigation keys are handled only while unticked. PageUp performs next and PageDown
			// performs previous. All other keys go to the base handler.
			if ( ! this.vCheckBox1.Checked )
			{
				switch (keyData)
				{
					case Keys.Home:
						this._DisplayCritere(0);
						return true;

					case Keys.End:
						this._DisplayCritere(this._Modele.CritMods.Count - 1);
						return true;

					case Keys.PageUp:
						vSuivant.PerformClick();
						return true;

					case Keys.PageDown:
						vPrecedent.PerformClick();
						return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
