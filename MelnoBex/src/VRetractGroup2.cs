/*
 * A collapsible group. Clicking the title or the +/- button, or pressing Escape on the button,
 * toggles between a collapsed height of TailleTop and the remembered expanded size. Content goes
 * into an inner VPanel exposed by GetNestedControl, which VNestedDesigner uses to route designer
 * drops. An optional bottom splitter lets the user drag the height. On Load, outside design mode,
 * the group finds its form and registers in ListSauveControl if the form is an InterfaceFrom. It
 * counts its ancestors into Indice and unregisters on FormClosed. If no form exists yet, it
 * watches the topmost ancestor's ParentChanged until one appears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Parametre;
using System.Windows.Forms.Design;
using MelnoBex.Designers;
using LoadResources;
using System.Security.Permissions;

namespace MelnoBex
{
    /// <summary>
    /// VNestedDesigner depends on this class implementing ISupportNestedDesigner.
    /// </summary>
    [Designer(typeof(VNestedDesigner), typeof(System.ComponentModel.Design.IDesigner))]
    public class VRetractGroup2 : VUserControl, MelnoBex.Designers.ISupportNestedDesigner, ISauveAuto
    {
        private System.ComponentModel.IContainer components;
        private VSplitter vSplitterControl;

        private bool _UseLeftMargin = true;
        /// <summary>
        /// TailleMarge is the left indent of the container when UseLeftMargin is on; TailleTop is
        /// the height of the title strip and of the collapsed group.
        /// </summary>
        private  const int TailleMarge = 18;
        private  const int TailleTop = 21;
        /// <summary>
        /// -1 means no drag; MouseMove requires a value greater than 0, so a press at Y = 0 also
        /// starts no drag.
        /// </summary>
        private int _MouseStartY = -1;
        private VPanel _vPanelContainer;
        private VLabel vLabelTitle;
        private VButton vButtonCollapse;
        private VTooltip vTooltip1;
        private bool _NePasSauvegarder=false;
        private int _Indice = 0;
        private   bool _CanResize = false;
        private   bool _Collapsed = false;
        /// <summary>
        /// Holds the expanded size while collapsed; Expand restores its Height.
        /// </summary>
        private   Size _RealSize = new Size(0, 0);

        [Description("Se produit lorsque cette zone rétractable est réduite")]
        [Category("Rétractation")]
        public event EventHandler Collapsed;

        [Description("Se produit lorsque cette zone rétractable est déployée")]
        [Category("Rétractation")]
        public event EventHandler Expanded;

        private Form _Form;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        { 
            this._vPanelContainer=new MelnoBex.VPanel(); 
            this.vSplitterControl = new MelnoBex.VSplitter(); 
            this.vButtonCollapse = new MelnoBex.VButton(); 
            this.vLabelTitle = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // _vPanelContainer
            // 
            this._vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this._vPanelContainer.Location = new System.Drawing.Point(18, TailleTop);
            this._vPanelContainer.Name = "_vPanelContainer";
            this._vPanelContainer.Size = new System.Drawing.Size(319, 175);
            this._vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this._vPanelContainer, "");
            // 
            // vSplitterControl
            // 
            this.vSplitterControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vSplitterControl.Location = new System.Drawing.Point(0, 196);
            this.vSplitterControl.Name = "vSplitterControl";
            this.vSplitterControl.Size = new System.Drawing.Size(337, 8);
            this.vSplitterControl.TabIndex = 3;
            this.vSplitterControl.TabStop = false;
            this.vTooltip1.SetToolTip(this.vSplitterControl, "");
            this.vSplitterControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.vSplitterControl_MouseMove);
            this.vSplitterControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vSplitterControl_MouseDown);
            this.vSplitterControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vSplitterControl_MouseUp);
            // 
            // vButtonCollapse
            // 
            this.vButtonCollapse.IconSize = 32;
            this.vButtonCollapse.ImageFromIconPack=null;
            this.vButtonCollapse.Location = new System.Drawing.Point(0, 5);
            this.vButtonCollapse.MultiLineLabel = true;
            this.vButtonCollapse.Name = "vButtonCollapse";
            this.vButtonCollapse.Size = new System.Drawing.Size(14, 14);
            this.vButtonCollapse.TabIndex = 0;
            this.vButtonCollapse.Text = "+";
            this.vTooltip1.SetToolTip(this.vButtonCollapse, "");
            this.vButtonCollapse.UseVisualStyleBackColor = true;
            this.vButtonCollapse.Click += new System.EventHandler(this.vButtonCollapse_Click);
            // 
            // vLabelTitle
            // 
            this.vLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.vLabelTitle.AutoSize = true;
            this.vLabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTitle.ColorFix = true;
            this.vLabelTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.vLabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.vLabelTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTitle.Location = new System.Drawing.Point(15, 5);
            this.vLabelTitle.Name = "vLabelTitle";
            this.vLabelTitle.Size = new System.Drawing.Size(101, 13);
            this.vLabelTitle.TabIndex = 1;
            this.vLabelTitle.Text = "Zone rétractable";
            this.vTooltip1.SetToolTip(this.vLabelTitle, "");
            this.vLabelTitle.MouseLeave += new System.EventHandler(this.vLabelTitle_MouseLeave);
            this.vLabelTitle.Click += new System.EventHandler(this.vLabelTitle_Click);
            this.vLabelTitle.MouseEnter += new System.EventHandler(this.vLabelTitle_MouseEnter);
            // 
            // VRetractGroup2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate=AutoValidate.EnablePreventFocusChange;    
            this.BackColor=Color.Transparent;
            this.Controls.Add(this.vLabelTitle);
            this.Controls.Add(this.vButtonCollapse);
            this.Controls.Add(this._vPanelContainer);
            this.Controls.Add(this.vSplitterControl);
            this.Name = "VRetractGroup2";
            this.Size = new System.Drawing.Size(337, 204);
            this.vTooltip1.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.VRetractGroup2_Load);
            this.Resize += new System.EventHandler(this.VRetractGroup2_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        [Browsable(false)]
        public int Indice
        {
            get { return _Indice; }
        }

        [Browsable(true),Category("VRetractGroup2"),Description("Ne pas faire de sauvegarde des possition de ce VRetractGroup2")]
        [DefaultValue(false)]
        public bool NePasSauvegarder
        {
            get { return _NePasSauvegarder; }
            set { _NePasSauvegarder=value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VPanel vPanelContainer
        {
            get
            {
                return this._vPanelContainer;
            }
        }

        /// <summary>
        /// Titre de la zone rétractable
        /// </summary>
        [Category("Apparence"), Browsable(true), Description("Titre de la zone rétractable")]
        public string Title
        {
            get
            {
                return this.vLabelTitle.Text;
            }
            set
            {
                this.vLabelTitle.Text = value;
                this.Invalidate();
            }
        }
       
        [Category("Apparence"),Browsable(false), Description("Rétractation ?"), DefaultValue(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public bool IsCollapsed
        {
            get
            {
                return this._Collapsed;
            }
            // Acts only on a real change, through Collapse or Expand, which raise the Collapsed or
            // Expanded event.
            set
            {
                if (this._Collapsed != value)
                {
                    if (value) this.Collapse();
                    else this.Expand();
                }
            }
        }

        [Category("Apparence"), Browsable(true), Description("Grippe de redimensionnement"), DefaultValue(false)]
        public bool ProvideGrip
        {
            get
            {
                return this._CanResize;
            }
            set
            {
                // The layout is recomputed because ReSize subtracts the splitter height only when
                // _CanResize is true.
                this._CanResize = value;
                this.vSplitterControl.Visible = this._CanResize;
                ReSizeControle();
            }
        }

        [Category("Apparence"), Browsable(true), Description("Décalage vers la droit"), DefaultValue(true)]
        public bool UseLeftMargin
        {
            get
            {
                return this._UseLeftMargin;
            }
            set
            {
                this._UseLeftMargin = value;
                ReSizeControle();
            }
        }

        [Category("Apparence"), Browsable(true), Description("Taille de l'objet")]
        public new Size Size
        {
            // While collapsed this reports the remembered expanded size, not the actual 21-pixel
            // height.
            get
            {
                if (this._Collapsed) return this._RealSize;

                return base.Size;
            }
            set
            {
                // Every assignment leaves the group expanded at the new size: the size is stored,
                // then Expand restores it if the group was collapsed.
                this._RealSize = value;
                base.Size = value;
                this.Expand();
            }
        }

        [Browsable(false)]
        public Size CollapseSize
        {
            get
            {
                // Uses the current width and the title-strip height.
                return new Size(this.Width,TailleTop);
            }
        }

        [Browsable(false)]
        public Size ExpandSize
        {
            get
            {
                return this._RealSize;
            }
        }

        /// <summary>
        /// The base minimum includes the title strip. Setting (1,1) stores (1,22) in the base, and
        /// reading it back returns (1,1).
        /// </summary>
        public new Size MinimumSize
        {
            get
            {
                Size ctSize = base.MinimumSize;
                return new Size(ctSize.Width, base.MinimumSize.Height - TailleTop);
            }
            set
            {
                base.MinimumSize = new Size(value.Width, value.Height + TailleTop);
            }
        }

        #region Constructeur
        public VRetractGroup2()
        {
            SetStyle(ControlStyles.ResizeRedraw, false);
            SetStyle(ControlStyles.Selectable, true);
            
            // Cet appel est requis par le Concepteur de composants.
            this.InitializeComponent();
            
            this.MinimumSize = new Size(1,1);
            // _CanResize is false here, so this hides the splitter and runs the first ReSize of
            // the container.
            this.ProvideGrip = _CanResize;
            // _Collapsed starts false, so OnExpanded sets the "-" text and its tooltip.
            if (this.IsCollapsed)
            {
                this.OnCollapsed();
            }
            else
            {
                this.OnExpanded();
            }
             
        }
        #endregion

        /// <summary>
        /// Retourne le control on est sensé mettre dedans
        /// </summary>
        public Control GetNestedControl()
        {
            return this.vPanelContainer;
        }

        public void Collapse()
        {
            if (this._Collapsed)
            {
                return;
            }
            // RemoveAll clears every tooltip; OnCollapsed then sets only the button's tooltip
            // again.
            this.vTooltip1.RemoveAll(); 

            this.SuspendLayout();
            this._vPanelContainer.SuspendLayout();
            this.vSplitterControl.SuspendLayout();
            try
            {
                // Must come before _Collapsed is set, because afterwards the Size getter returns
                // _RealSize instead of the live size.
                this._RealSize = this.Size;
                this._Collapsed = true;
                this.OnCollapsed();
                // Set after _Collapsed is true, so the Resize handler skips ReSize of the hidden
                // container.
                this.Height = TailleTop;

                if (Collapsed != null) Collapsed(this, EventArgs.Empty);
            }
            finally
            {
                // Layout resumes in finally, so it is restored even if an event handler throws.
                this._vPanelContainer.ResumeLayout(true);
                this.vSplitterControl.ResumeLayout(true);
                this.ResumeLayout(true);
            }
        }

        public void Expand()
        {
            if (!this._Collapsed)
            {
                return;
            }
 
            this.vTooltip1.RemoveAll(); 

            this.SuspendLayout();
            this._vPanelContainer.SuspendLayout();
            this.vSplitterControl.SuspendLayout();
            try
            {
                // Cleared before the height changes, so the Resize handler runs ReSize and fits
                // the container to the restored height.
                this._Collapsed = false;
                this.OnExpanded();
                this.Height = this._RealSize.Height;

                if (Expanded != null) Expanded(this, EventArgs.Empty);
   
            }
            finally
            {
                this._vPanelContainer.ResumeLayout(true);
                this.vSplitterControl.ResumeLayout(true);
                this.ResumeLayout(true);
            }
        }

        private void OnCollapsed()
        {
            this.vButtonCollapse.Text = "+";
            vTooltip1.SetToolTip(this.vButtonCollapse, LoadPack.Translate("Etendre la zone rétractable"));
            this._vPanelContainer.Visible = false;
            this.vSplitterControl.Visible = false;
        }

        private void OnExpanded()
        {
            this.vButtonCollapse.Text = "-";
            vTooltip1.SetToolTip(this.vButtonCollapse, LoadPack.Translate("Réduire la zone rétractable"));
            this.vSplitterControl.Visible = this._CanResize;
            this._vPanelContainer.BringToFront();
            this._vPanelContainer.Visible = true;
        }

        private void vSplitterControl_MouseDown(object sender, MouseEventArgs e)
        {
            // The Y value is in splitter coordinates.
            this._MouseStartY = e.Y;
        }

        private void vSplitterControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Applies the final offset, repaints the form, then ends the drag.
            this.ApplyCorrection(e.Y);
            this.FindForm().Update();
            this._MouseStartY = -1;
        }

        private void vSplitterControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this._MouseStartY > 0)
            {
                this.ApplyCorrection(e.Y);
                this.FindForm().Update();
            }
        }

        /// <summary>
        /// Adds the drag offset to the height and clamps it between a minimum and the parent's
        /// client height. For example, start 3 and Y 13 give +10, so 204 becomes 214 unless the
        /// parent is shorter. The floor is 21, or 29 with the 8-pixel splitter visible. Parent must
        /// be set.
        /// </summary>
        private void ApplyCorrection(int Y)
        {
            int iCorrection = Y - this._MouseStartY;
            int MinHeight = TailleTop;
            if (this.vSplitterControl.Visible) MinHeight += this.vSplitterControl.Height;

            // Controle si on ne depasse pas les limites du panel
            if (this.Height + iCorrection > this.Parent.ClientSize.Height)
                this.Height = this.Parent.ClientSize.Height;
            else if (this.Height + iCorrection >= MinHeight)
                this.Height += iCorrection;
            else
                this.Height = MinHeight;
        }

        public void SetHeight(int Height)
        {
            // Stored even while collapsed, so the next Expand uses this height.
            _RealSize.Height = Height;

            if (!IsCollapsed)
            {
                this.SetBounds(this.Left,this.Top,this.Width, Height);

                // The container is sized by hand: its height is the group height minus the title
                // strip, and minus the splitter when the splitter is shown, with the splitter
                // placed directly below it.
                this._vPanelContainer.Height = this.Height - TailleTop;

                if (this.vSplitterControl.Visible)
                {
                    this._vPanelContainer.Height -= this.vSplitterControl.Height;
                    this.vSplitterControl.Top = this._vPanelContainer.Top + this._vPanelContainer.Height;
                }

                ReSize();
                this.Update();
            }
        }

        private void vButtonCollapse_Click(object sender, EventArgs e)
        {
            // The title and the button share the same toggle.
            this.IsCollapsed = !this.IsCollapsed;
        }

        private void vLabelTitle_Click(object sender, EventArgs e)
        {
            this.IsCollapsed = !this.IsCollapsed;
        }

        private void vLabelTitle_MouseEnter(object sender, EventArgs e)
        {
            this.vLabelTitle.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurSelecteMenu;
        }

        private void vLabelTitle_MouseLeave(object sender, EventArgs e)
        {
            this.vLabelTitle.ForeColor = this.ForeColor;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes Escape only when the collapse button has focus; every other
            // key goes to the base.
            if (this.vButtonCollapse.Focused && keyData == Keys.Escape)
            {
                this.IsCollapsed = !this.IsCollapsed;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void _Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing with a new delegate works because delegates to the same method on the same
            // instance are equal.
            this._Form.FormClosed -= new FormClosedEventHandler(this._Form_FormClosed);
            if (this._Form is InterfaceFrom)
                ((InterfaceFrom)this._Form).ListSauveControl.Remove(this);

            this._Form = null;
        }

        private void VRetractGroup2_Load(object sender, EventArgs e)
        {
            // No registration happens in design mode.
            if (Parametre.Params.DesignMode) return;

            this._Form = this.FindForm();

            if (this._Form != null) 
                _PosteForm();
            else
            {
                // No form yet, so the group waits for its topmost ancestor to be placed somewhere.
                Control Parent = this;
                while (Parent.Parent != null)
                    Parent = Parent.Parent;

                Parent.ParentChanged += new EventHandler(this.VRetractGroup2_ParentChanged);
            }
        }

        private void VRetractGroup2_ParentChanged(object sender, EventArgs e)
        {
            Control ctControl = (Control)sender;
            // Each watcher fires once: it unsubscribes, then looks for the form again.
            ctControl.ParentChanged -= new EventHandler(this.VRetractGroup2_ParentChanged);

            this._Form = this.FindForm();

            if (this._Form != null)
                _PosteForm();
            else
            {
                // Climbs from the new parent to the new top and watches that instead; a null
                // parent stops the watching.
                ctControl = ctControl.Parent;
                if (ctControl != null)
                {
                    while (ctControl.Parent != null)
                        ctControl = ctControl.Parent;
                    if (ctControl is Form)
                        return;
                    ctControl.ParentChanged += new EventHandler(this.VRetractGroup2_ParentChanged);
                }
            }
        }

        private void _PosteForm()
        { 
            if (this._Form is InterfaceFrom)
                ((InterfaceFrom)this._Form).ListSauveControl.Add(this);
            // Indice counts ancestors; a group inside a panel on a form gets 2.
            this._Indice = 0;
            Control ctControl = this;
            while (ctControl.Parent != null)
            {
                ctControl = ctControl.Parent;
                this._Indice++;
            }
            this._Form.FormClosed += new FormClosedEventHandler(this._Form_FormClosed);

            // Undocking lets ReSize's SetBounds decide the container's bounds.
            this._vPanelContainer.Dock = DockStyle.None;
            this.ReSize();
        }

        private void VRetractGroup2_Resize(object sender, EventArgs e)
        {
            this.ReSizeControle();
        }

        private void ReSizeControle()
        {
            // Skipped while collapsed, because the container is hidden then.
            if (!this.IsCollapsed) this.ReSize();
        }

        private void ReSize()
        {
            // At 337x204 with the margin and the grip, the container gets (18,21,319,175), where
            // 175 = 204 - 21 - 8.
            int Left = TailleMarge;
            if (!_UseLeftMargin) Left = 0;

            int Top = TailleTop;
            int Width = this.Width - Left;
            int Height = this.Height - Top;
            if (this._CanResize)
            {
                Height -= this.vSplitterControl.Height;
            }

            // Bounds are set only on a change, which avoids extra layout passes and resize events.
            if (Left != this._vPanelContainer.Left || Top != this._vPanelContainer.Top || Width != this._vPanelContainer.Width || Height != this._vPanelContainer.Height)
            {
                this._vPanelContainer.SuspendLayout();
                try
                {
                    this._vPanelContainer.SetBounds(Left, Top, Width, Height);
                }
                finally
                {
                    this._vPanelContainer.ResumeLayout(true);
                }
            }
        }
    }
}
