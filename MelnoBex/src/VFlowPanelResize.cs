/*
 * Lays out the panel's visible VPanelFlow children as a grid ordered by ListPos, then grows or
 * shrinks the panel's own height to fit them. The column count comes from the panel width and the
 * MinWidth of the panel that sorts first. Each row is as tall as its tallest member, and the last
 * column takes the leftover width. Layout reruns on every resize and whenever the panel becomes
 * visible, each time inside SuspendLayout/ResumeLayout. EvPanelsFlottantHaveMoved is raised after
 * every pass that found panels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace MelnoBex
{
    public class VFlowPanelResize : VPanel
    {
        #region EventHandle
        private System.EventHandler _PanelsFlottantHaveMoved;
        [Category("Rensaren Event")]
        [Description("Evénement produit après la redisposition des panels flottant")]
        [Browsable(true)]
        public event System.EventHandler EvPanelsFlottantHaveMoved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _PanelsFlottantHaveMoved += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _PanelsFlottantHaveMoved -= value;
            }

        }
        #endregion
        #region Variables
        /// <summary>
        /// Height set by the last layout pass that changed the panel's height; passes that leave
        /// the height unchanged do not update it.
        /// </summary>
        private int _PosY;
        #endregion
        #region Constructor
        /// <summary>
        /// constructeur
        /// </summary>
        public VFlowPanelResize()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint,true);
			// With ResizeRedraw off, a resize does not invalidate the whole panel;
			// VFlowPanelResize_Resize repositions the children instead.
			this.SetStyle(ControlStyles.ResizeRedraw, false);
			InitializeComponent();
			this.Resize+=new EventHandler(this.VFlowPanelResize_Resize);

		}
		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.VisibleChanged+=new EventHandler(VFlowPanelResize_VisibleChanged);
			this.ResumeLayout(false);
		}
        #endregion
        #region Properties
        /// <summary>
        /// position en Y du panel
        /// </summary>
        [Browsable(false)]
        public int PosY { get { return _PosY; } }
        #endregion
        #region procedures
        /// <summary>
        /// redisposition des panels flottant
        /// </summary>
        public void ReLoad()
		{
			// There is nothing to place in the designer or when the panel has no children. Other
			// control types and hidden panels are skipped below and keep their bounds.
			if (this.DesignMode||this.Controls.Count==0) {return;}

			#region recupere liste VPanelFlow
			List<VPanelFlow> cs=new List<VPanelFlow>() ;
			foreach (Control cp in this.Controls)
			{
				if (cp is VPanelFlow && cp.Visible)
				{
					cs.Add((VPanelFlow) cp);
				}
			}
			#endregion
			#region On trie par ListPos le tableau des panel
			// List.Sort is not stable, so panels with equal ListPos may change places between
			// passes.
			cs.Sort(new Comparison<VPanelFlow>(ComparisonVPanelFlow));	
		
           
			#endregion
            if (cs.Count > 0)
            {
                int xColMax = 0;
                int xType = 1;

                if ((cs[0]).MinWidth > 0)
                {
                    // The column count is the integer quotient of the width by the first panel's
                    // MinWidth. A width of 500 with a MinWidth of 150 gives 3 columns of 166, and
                    // the third column is 500 - 2*166 = 168 wide.
                    xType = System.Convert.ToInt32(Math.Ceiling((decimal)(this.Width / (cs[0]).MinWidth)));
                    if (xType > 0)
                    {
                        xColMax = this.Width / xType;
                    }
                    else
                    {
                        // A panel narrower than MinWidth yields 0 columns. The count is forced to
                        // 1 below, and with one column every panel takes the full width, so this
                        // column width is never used.
                        xColMax = 1;
                    }
                }
                if (xType == 0) { xType = 1; }
                int xxPosX = 0;
                int xPosY = 0;
                int xRowHeight = 0;
                int xWidth;
                for (int s = 0; s < cs.Count; s++)
                {
                    #region On remplit ligne par ligne
                    // The last column of a row takes the remaining width and closes the row. With
                    // a MinWidth of 0 or less the count stays at 1, and every panel gets its own
                    // full-width row.
                    if (s % xType == xType - 1)
                    {
                        xWidth = this.Width - (xColMax * (xType - 1));
                        if (xxPosX != cs[s].Left || xPosY != cs[s].Top || xWidth != cs[s].Width)
                        {
                            cs[s].SetBounds(xxPosX, xPosY, xWidth, cs[s].Height);
                        }
                        // The row height comes from the tallest panel in the row.
                        xPosY = xPosY + Math.Max(xRowHeight, cs[s].Height);
                        xRowHeight = 0;
                        xxPosX = 0;
					}
					else
					{
                        //On met le control a la position
                        if (xxPosX != cs[s].Left || xPosY != cs[s].Top || xColMax != cs[s].Width)
                        {
                            cs[s].SetBounds(xxPosX, xPosY, xColMax, cs[s].Height);
                        }
                        xxPosX = xxPosX + xColMax;
                        xRowHeight = Math.Max(xRowHeight, cs[s].Height);
                        // A final row that is not full still adds its height to the total.
                        if (s==cs.Count-1)
                        {
                            xPosY=xPosY+xRowHeight;
                        }
					}
					#endregion
				}
				#region ReDimensionne la fenetre
				// Height is only assigned when it differs, since assigning it raises Resize and
				// reruns this layout.
				if (this.Height !=xPosY)
				{
					this._PosY=xPosY;
                    this.Height=xPosY;
				}
				#endregion
                if (_PanelsFlottantHaveMoved != null) { _PanelsFlottantHaveMoved(this,EventArgs.Empty); }
            }
        }
        /// <summary>
        /// supprime un panel flottant
        /// </summary>
        /// <param name="toRemove">panel à supprimer</param>
        public void RemovePanelFlottant(VPanelFlow toRemove)
		{
			this.Controls.Remove(toRemove);
		}
        #endregion
        #region evenements
        private void VFlowPanelResize_Resize(object sender, EventArgs e)
		{
			
			this.SuspendLayout();
			try
			{
				ReLoad();
			}
			finally
			{
				this.ResumeLayout(true);
			}
		}
		/// <summary>
		/// gere les changements de visibilité des panels
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void VFlowPanelResize_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible )
			{
				this.SuspendLayout();
				try
				{
					this.ReLoad();
				}
				finally
				{
					this.ResumeLayout(true);
				}
			}
		}
		/// <summary>
		/// compare les panels flottant
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		private int ComparisonVPanelFlow(VPanelFlow x,VPanelFlow y)
		{
			return x.ListPos.CompareTo(y.ListPos);
		}
		#endregion

	}
}
