/*
 * A label that always paints on a transparent background and, when it becomes visible, takes its
 * text color from the current user's theme unless ColorFix is set. When it is shorter than its
 * preferred height, it draws its text again itself, so the last line shows cut off.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using utilitaires;  

namespace MelnoBex
{
	public class VLabel : Label , TemplateObjet.IUpdateIU
	{
		#region declaration 
		private bool  colorfix;
		private bool _TagVisible;
		/// <summary>
		/// Reading through VLabel always gives Transparent, and any assigned color is ignored: the
		/// base value is forced to Transparent instead.
		/// </summary>
		public new Color BackColor
		{
			get	{ return (Color.Transparent);}
			set	{if (base.BackColor!=Color.Transparent)
				      base.BackColor=Color.Transparent;
 				}
		}
		[Description("Si vrai le label garde sa couleur quelque soit le thème")]
		[DefaultValue(false)]
		[Category("Apparence")]
		[Browsable(true)]
		public bool ColorFix
		{
			get{return colorfix;}
			set { colorfix=value;}
		}
		#endregion declaration 
		public VLabel()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer ,true);
            this.SetStyle(ControlStyles.ResizeRedraw, false); 
			InitializeComponent();
		}

		#region code généré
		private void InitializeComponent()
		{
			this.SuspendLayout();
			BackColor = Color.Transparent;
			this.VisibleChanged += new System.EventHandler(this.VLabel_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Same transition filter as in the other themed controls: true only when Visible went to
		/// true since the last read.
		/// </summary>
		protected bool TagVisible
		{
			get
			{
				if (_TagVisible != this.Visible)
				{
					_TagVisible = this.Visible;
					return this.Visible;
				}
				return false;
			}
		}
		private void VLabel_VisibleChanged(object sender, System.EventArgs e)
		{
			if (TagVisible == true)
			{
				UpdateIU();
			}
		}

		/// <summary>
		/// Mono's Label draws no line of text that does not fit whole: a label lower than its line
		/// draws it cut at its bottom edge, as Windows does.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Height >= PreferredHeight || Text == "")
				return;
			// ContentAlignment masks: 0x444 picks TopRight, MiddleRight and BottomRight, 0x222
			// picks the three Center values, and anything else aligns left.
			int align = (int)TextAlign;
			TextFormatFlags flags = TextFormatFlags.WordBreak | ((align & 0x444) != 0 ? TextFormatFlags.Right : (align & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
		}

		public virtual void UpdateIU()
		{


			if (Parametre.Params.DesignMode)
				return;
			// With ColorFix set, the ForeColor chosen in the designer stays.
			if (colorfix==false)
				this.ForeColor=Parametre.CurrentUser.Params.Theme.ParamsCouleurText;
			  BackColor=Color.Transparent;
		}
	}
}
