/*
 * A Panel that draws a border style chosen by ExStyle and keeps a transparent background outside
 * design mode. BackColor is redeclared: outside design mode, reads report Transparent and writes
 * are replaced by UpdateIU, which sets the base colour to Transparent. In design mode, reads
 * report Control and writes store Control. UpdateIU also runs when the panel turns visible. Scroll
 * and wheel messages force a pending repaint before default handling. VPanelFlow adds two stored
 * integers, MinWidth and ListPos.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using TemplateObjet;
using System.ComponentModel;
using Parametre;
namespace MelnoBex
{
    /// <summary>
    /// Panel amélioré
    /// </summary>
    public  class VPanel : Panel,TemplateObjet.IUpdateIU
    {
        private PanelExStyle _ExStyle = PanelExStyle.Normal;
        bool _TagVisible = false;

        /// <summary>
        /// The value passed to the setter is always discarded; the base colour can only become
        /// Control in design mode or Transparent outside it.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                 if(Parametre.Params.DesignMode)return SystemColors.Control;
                 return Color.Transparent;
            }
            set
            {
                if (Parametre.Params.DesignMode) base.BackColor = SystemColors.Control;
                else UpdateIU();
            }
        }
      
        [Browsable(true), Category("Apparence"), Description("Dessins spéciaux"), DefaultValue(PanelExStyle.Normal)]
        public PanelExStyle ExStyle
        {
            get
            {
                return this._ExStyle;
            }
            set
            {
                this._ExStyle = value;
                // Invalidate makes OnPaint run again with the new style.
                Invalidate();
            }
        }
        public VPanel()
        {
            // ContainerControl and UserPaint are turned on, and ResizeRedraw is turned off so a
            // resize does not invalidate the whole panel.
            SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, false);

            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.VisibleChanged += new System.EventHandler(VPanel_VisibleChanged);
            this.ResumeLayout(false);
        }

        protected  bool TagVisible
        {
            get
            {
                // Reading this has a side effect: it returns true only on a transition to visible.
                // For example, hidden to shown stores true and returns true, shown to hidden
                // stores false and returns false, and a second read with no change returns false.
                if (_TagVisible != Visible)
                {
                    _TagVisible = Visible ;
                    return Visible;
                }
                else
                    return false;
            }
        }

        void VPanel_VisibleChanged(object sender, EventArgs e)
        {
            if(TagVisible)UpdateIU();
        }

    protected override void OnPaint(PaintEventArgs pe)
		{
			// No style calls base.OnPaint; Normal draws nothing.
			switch (_ExStyle)
			{
				case PanelExStyle.Normal:
					return;

				case PanelExStyle.XP:
					// The Width - 1 and Height - 1 values keep the one-pixel outline inside the
					// client area, because DrawRectangle covers width + 1 pixels.
					pe.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.Width - 1, this.Height - 1);
					break;
				// Light lines on the left and top with dark lines on the right and bottom give a
				// raised edge; LightDown swaps the two pens to give a sunken edge.
				case PanelExStyle.LightRaise:

					// Premier trait (a gauche)
					pe.Graphics.DrawLine(SystemPens.ControlLight, new Point(0, 0), new Point(0, pe.ClipRectangle.Bottom - 1));

					// deuxieme trait (en haut)
					pe.Graphics.DrawLine(SystemPens.ControlLight, new Point(0, 0), new Point(this.Width - 1, 0));

					// troisieme trait (en bas)
					pe.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, this.Height - 1), new Point(this.Width - 1, this.Height - 1));

					// quatrieme trait (a droite)
					pe.Graphics.DrawLine(SystemPens.ControlDark, new Point(this.Width - 1, 0), new Point(this.Width - 1, this.Height - 1));


					break;

				case PanelExStyle.LightDown:
					// Premier trait (a gauche)
					pe.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(0, this.Height - 1));

					// deuxieme trait (en haut)
					pe.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(this.Width - 1, 0));

					// troisieme trait (en bas)
					pe.Graphics.DrawLine(SystemPens.ControlLight, new Point(0, this.Height - 1), new Point(this.Width - 1, this.Height - 1));

					// quatrieme trait (a droite)
					pe.Graphics.DrawLine(SystemPens.ControlLight, new Point(this.Width - 1, 0), new Point(this.Width - 1, this.Height - 1));
					break;

				// Warn uses the same layout with tomato on the top and left and crimson on the
				// bottom and right.
				case PanelExStyle.Warn:
					Pen p = new Pen(Color.Tomato);
					Pen p1 = new Pen(Color.Crimson);
					
					pe.Graphics.DrawLine(p, new Point(0,0), new Point(0,this.Height-1));
					pe.Graphics.DrawLine(p, new Point(0,0), new Point(this.Width-1, 0));
					
					pe.Graphics.DrawLine(p1, new Point(0,this.Height-1), new Point(this.Width-1, this.Height-1));
					pe.Graphics.DrawLine(p1, new Point(this.Width-1, 0), new Point(this.Width-1, this.Height-1));
					break;
			}

		}

	    public virtual void UpdateIU()
	    {
            // In design mode the background is left untouched, so the Control colour set there
            // stays.
            if (Parametre.Params.DesignMode) return;
            base.BackColor = Color.Transparent;
        }

            protected override void  WndProc(ref Message message)
        {
 	        switch(message.Msg)
            {
                    // Update paints any invalidated region immediately, before the scroll is
                    // processed by base.WndProc.
                    case  0x114://WM_HSCROLL
                        Update();
                        break;
                    case  0x115://WM_VSCROLL
                        Update();
                        break;
                    case   0x20A://WM_MOUSEWHEEL
                        Update(); 
                        break;
            }
            base.WndProc(ref  message);
        }
        }
    /// <summary>
    /// Flux de panels
    /// </summary>
    public class VPanelFlow : VPanel, IFlowPanels
  {
      /// <summary>
      /// MinWidth defaults to 1 and ListPos to -1; both are stored and returned without checks.
      /// </summary>
      int _MinWidth = 1, _Listpos = -1;

   
      /// <summary>
	/// Constructeur
	/// </summary>
        public VPanelFlow()
	  {
          InitializeComponent();
        } 

        /// <summary>
        /// The BackColor assignment below goes through VPanel's setter, so the Control colour is
        /// discarded: design mode stores Control, otherwise UpdateIU sets Transparent.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ResumeLayout(false);
        }

        public int MinWidth
        {
            get { return _MinWidth; }
            set { _MinWidth = value; }
        }

        public int ListPos
        {
            get
            { return _Listpos; }
            set { _Listpos = value; }
        }
  }
}
