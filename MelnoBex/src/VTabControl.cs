/*
 * A tab control whose pages collection is exposed as a VTabPages, which refreshes pages as they
 * are added. When the control turns visible, UpdateIU takes the text color from the current user's
 * theme, makes the background transparent and passes the refresh on to each page that implements
 * IUpdateIU. Ctrl+Shift+PageUp and Ctrl+Shift+PageDown step through the tabs and wrap at either
 * end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TemplateObjet;
using System.Windows.Forms.VisualStyles;
using Parametre;

namespace MelnoBex
{
	/// <summary>
	/// Description rsume de VTabControl.
	/// </summary>
	public class VTabControl : System.Windows.Forms.TabControl, IUpdateIU
	{
		internal static VisualStyleRenderer _RendererNormal;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Backs the hiding TabPages property below.
        /// </summary>
        private VTabPages _ITabPages;
        private bool _TagVisible = false;
        [
            Description("Enumeration des Tabs"),
            Browsable(true),
            Category("Comportement"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public new VTabPages TabPages { get {return _ITabPages;}}
        /// <summary>
        /// Returns true only when Visible has just gone from false to true. It stores the last
        /// value it saw, so reading it updates that value. A change to hidden, or no change at all,
        /// gives false.
        /// </summary>
        protected bool TagVisible
        { get {
                if (_TagVisible != Visible)
                {
                    _TagVisible = Visible;
                    return Visible;
                }
                return false;
             }
        }

		public VTabControl():base()
		{
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, false);
            // Reuses the base collection if it already is a VTabPages, otherwise builds one bound
            // to this control.
            _ITabPages = base.TabPages as VTabPages;
            if (_ITabPages == null) _ITabPages = new VTabPages(this);
			InitializeComponent();
            this.VisibleChanged += new EventHandler(VTabControl_VisibleChanged);
		}

        void VTabControl_VisibleChanged(object sender, EventArgs e)
        {
            // Only a change from hidden to shown starts a refresh.
            if (TagVisible) UpdateIU();
        }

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

		#region Code généré par le Concepteur de composants
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IUpdateIU Members

		public virtual void UpdateIU()
		{
			// In design mode no theme colors are applied.
			if(Params.DesignMode) return;
			ForeColor = CurrentUser.Params.Theme.ParamsCouleurText;
			BackColor = Color.Transparent;
			// Pages that do not implement IUpdateIU keep their own colors.
			foreach(TabPage TabPage in _ITabPages)
			{
				if (TabPage is IUpdateIU) (TabPage as IUpdateIU).UpdateIU();
			}
		}

		#endregion
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch(keyData)
			{
				// Moves forward and wraps: with 3 tabs, index 2 goes to 0. The key is reported as
				// handled even when there are no tabs.
				case Keys.Control | Keys.Shift | Keys.PageUp:
					if (TabCount > 0)
					{
						if (SelectedIndex < TabCount - 1)
						{
							SelectedIndex = SelectedIndex + 1;
						}
						else
						{
							SelectedIndex = 0;
						}
					}
					return true;
				// Moves backward and wraps: index 0 goes to the last tab, so 2 with 3 tabs.
				case Keys.Control | Keys.Shift | Keys.PageDown:
					if (TabCount > 0)
					{
						if (SelectedIndex > 0)
						{
							SelectedIndex = SelectedIndex - 1;
						}
						else
						{
							SelectedIndex = TabCount - 1;
						}
					}
					return true;
			}
			// Any other key gets the normal handling.
			return base.ProcessCmdKey (ref msg, keyData);
		}
	}
}
