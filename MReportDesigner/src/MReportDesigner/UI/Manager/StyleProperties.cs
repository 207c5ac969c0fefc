/*
 * Edits an ElementStyle through a buffered copy. PublishStyle loads the style's colours and font
 * flags into _TextColor, _BackColor and the check boxes. The colour buttons and check boxes change
 * only that buffer. CheckApply compares the buffer with the style and writes it back only when
 * asked. PropertiesChanged fires on each user edit, but not while PublishStyle is loading values.
 * With a null style the group box is disabled and shows black on white, regular.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VReport.Configuration;

namespace MReportDesigner.UI.Manager
{
	/// <summary>
	/// Edition d'un style d'élément (ElementStyle) : couleur du texte, couleur du fond et, si
	/// FontModifOkay, gras / italique / souligné. Sans style (null), le panneau est désactivé.
	/// </summary>
	public class StyleProperties : MelnoBex.VUserControl
	{
		private ElementStyle _Style;
		/// <summary>
		/// Buffered colours; black and white are also what a null style displays.
		/// </summary>
		private Color _TextColor = Color.Black;
		private Color _BackColor = Color.White;
		/// <summary>
		/// When false, CheckApply keeps the style's own TextStyle whatever the check boxes show.
		/// </summary>
		private bool _FontModifOkay = true;
		/// <summary>
		/// True only during PublishStyle, so the CheckedChanged events raised by loading the boxes
		/// do not reach PropertiesChanged.
		/// </summary>
		private bool _Publishing;

		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VButton vButtonTextColor;
		private MelnoBex.VButton vButtonBackColor;
		private MelnoBex.VCheckBox vCheckBoxBold;
		private MelnoBex.VCheckBox vCheckBoxItalic;
		private MelnoBex.VCheckBox vCheckBoxUnderline;

		/// <summary>
		/// Se produit à chaque modification du style dans le panneau.
		/// </summary>
		[Browsable(true), Category("Comportement")]
		public event EventHandler PropertiesChanged;

		public StyleProperties()
		{
			InitializeComponent();
			// Puts the controls in the null-style state before any Style is assigned.
			PublishStyle();
		}

		/// <summary>
		/// Titre du cadre.
		/// </summary>
		[Browsable(true), Category("Design")]
		public string Title
		{
			get { return vGroupBox1.Text; }
			set { vGroupBox1.Text = value; }
		}

		/// <summary>
		/// Autorise la modification du style de police.
		/// </summary>
		[Browsable(true), DefaultValue(true), Category("Comportement")]
		public bool FontModifOkay
		{
			get { return _FontModifOkay; }
			set
			{
				_FontModifOkay = value;
				// Only toggles the boxes' Enabled state. Their checked state is kept, and
				// CheckApply ignores it while this is false.
				vCheckBoxBold.Enabled = vCheckBoxItalic.Enabled = vCheckBoxUnderline.Enabled = value;
			}
		}

		/// <summary>
		/// Style édité ; les modifications n'y sont écrites que par CheckApply(true).
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public ElementStyle Style
		{
			get { return _Style; }
			set
			{
				_Style = value;
				// Reloading discards any buffered edits made against the previous style.
				PublishStyle();
			}
		}

		private void PublishStyle()
		{
			// The finally block resets the flag even if reading the style throws; otherwise no
			// later edit would raise PropertiesChanged.
			_Publishing = true;
			try
			{
				vGroupBox1.Enabled = _Style != null;
				_TextColor = _Style != null ? _Style.TextColor : Color.Black;
				_BackColor = _Style != null ? _Style.BackColor : Color.White;
				FontStyle fs = _Style != null ? _Style.TextStyle : FontStyle.Regular;
				// Each flag is tested separately. For example, Bold|Underline checks Bold and
				// Underline and leaves Italic clear.
				vCheckBoxBold.Checked = (fs & FontStyle.Bold) != 0;
				vCheckBoxItalic.Checked = (fs & FontStyle.Italic) != 0;
				vCheckBoxUnderline.Checked = (fs & FontStyle.Underline) != 0;
				vButtonTextColor.BackColor = _TextColor;
				vButtonBackColor.BackColor = _BackColor;
			}
			finally
			{
				_Publishing = false;
			}
		}

		private FontStyle EditedTextStyle()
		{
			// Only these three bits are rebuilt; any other FontStyle bit on the style is not
			// carried into the result.
			FontStyle fs = FontStyle.Regular;
			if (vCheckBoxBold.Checked) fs |= FontStyle.Bold;
			if (vCheckBoxItalic.Checked) fs |= FontStyle.Italic;
			if (vCheckBoxUnderline.Checked) fs |= FontStyle.Underline;
			return fs;
		}

		/// <summary>
		/// Un style modifié ne change que la présentation : un rafraîchissement suffit.
		/// </summary>
		public ReportConfig.ReportNeeds CheckApply(bool Apply)
		{
			if (_Style == null)
				return ReportConfig.ReportNeeds.None;
			// With font editing off, the style's current TextStyle is used, so only the colours
			// can make the comparison differ.
			FontStyle fs = _FontModifOkay ? EditedTextStyle() : _Style.TextStyle;
			// Example: the style has black text and the user picked red, so the test fails.
			// CheckApply(false) then returns NeedRefresh without writing, which lets a caller
			// detect pending changes.
			if (_Style.TextColor == _TextColor && _Style.BackColor == _BackColor && _Style.TextStyle == fs)
				return ReportConfig.ReportNeeds.None;
			if (Apply)
			{
				_Style.TextColor = _TextColor;
				_Style.BackColor = _BackColor;
				_Style.TextStyle = fs;
			}
			// Every difference yields NeedRefresh; this control never asks for a heavier rebuild.
			return ReportConfig.ReportNeeds.NeedRefresh;
		}

		private void OnChange()
		{
			if (!_Publishing && PropertiesChanged != null)
				PropertiesChanged(this, EventArgs.Empty);
		}

		private void vButtonTextColor_Click(object sender, EventArgs e)
		{
			// ChooseColor returns false on cancel; the buffer is then untouched and no event
			// fires.
			if (ChooseColor(ref _TextColor))
			{
				vButtonTextColor.BackColor = _TextColor;
				OnChange();
			}
		}

		private void vButtonBackColor_Click(object sender, EventArgs e)
		{
			if (ChooseColor(ref _BackColor))
			{
				vButtonBackColor.BackColor = _BackColor;
				OnChange();
			}
		}

		private bool ChooseColor(ref Color Couleur)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = Couleur;
				// The form is passed as owner so the dialog is modal to the window hosting this
				// control.
				if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK)
					return false;
				// Because the parameter is ref, the chosen colour lands directly in _TextColor or
				// _BackColor.
				Couleur = dlg.Color;
				return true;
			}
		}

		private void vCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void InitializeComponent()
		{
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vButtonTextColor = new MelnoBex.VButton();
			this.vButtonBackColor = new MelnoBex.VButton();
			this.vCheckBoxBold = new MelnoBex.VCheckBox();
			this.vCheckBoxItalic = new MelnoBex.VCheckBox();
			this.vCheckBoxUnderline = new MelnoBex.VCheckBox();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			this.vGroupBox1.Controls.Add(this.vButtonTextColor);
			this.vGroupBox1.Controls.Add(this.vButtonBackColor);
			this.vGroupBox1.Controls.Add(this.vCheckBoxBold);
			this.vGroupBox1.Controls.Add(this.vCheckBoxItalic);
			this.vGroupBox1.Controls.Add(this.vCheckBoxUnderline);
			this.vGroupBox1.Dock = DockStyle.Fill;
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Text = LoadResources.LoadPack.Translate("Style");
			this.vButtonTextColor.Location = new Point(8, 20);
			this.vButtonTextColor.Size = new Size(130, 23);
			this.vButtonTextColor.Name = "vButtonTextColor";
			this.vButtonTextColor.Text = LoadResources.LoadPack.Translate("Couleur du texte");
			this.vButtonTextColor.Click += new EventHandler(this.vButtonTextColor_Click);
			this.vButtonBackColor.Location = new Point(144, 20);
			this.vButtonBackColor.Size = new Size(130, 23);
			this.vButtonBackColor.Name = "vButtonBackColor";
			this.vButtonBackColor.Text = LoadResources.LoadPack.Translate("Couleur du fond");
			this.vButtonBackColor.Click += new EventHandler(this.vButtonBackColor_Click);
			this.vCheckBoxBold.Location = new Point(8, 52);
			this.vCheckBoxBold.Size = new Size(80, 20);
			this.vCheckBoxBold.Name = "vCheckBoxBold";
			this.vCheckBoxBold.Text = LoadResources.LoadPack.Translate("Gras");
			this.vCheckBoxBold.CheckedChanged += new EventHandler(this.vCheckBox_CheckedChanged);
			this.vCheckBoxItalic.Location = new Point(96, 52);
			this.vCheckBoxItalic.Size = new Size(80, 20);
			this.vCheckBoxItalic.Name = "vCheckBoxItalic";
			this.vCheckBoxItalic.Text = LoadResources.LoadPack.Translate("Italique");
			this.vCheckBoxItalic.CheckedChanged += new EventHandler(this.vCheckBox_CheckedChanged);
			this.vCheckBoxUnderline.Location = new Point(184, 52);
			this.vCheckBoxUnderline.Size = new Size(90, 20);
			this.vCheckBoxUnderline.Name = "vCheckBoxUnderline";
			this.vCheckBoxUnderline.Text = LoadResources.LoadPack.Translate("Souligné");
			this.vCheckBoxUnderline.CheckedChanged += new EventHandler(this.vCheckBox_CheckedChanged);
			this.Controls.Add(this.vGroupBox1);
			this.Name = "StyleProperties";
			this.Size = new Size(284, 104);
			this.vGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
