/*
 * Defines a transparent SplitContainer whose right-click menu lets the user swap the split
 * orientation and toggle whether that orientation is saved, with all menu items disabled when
 * Action is false. The first time the container is shown on a form, it adds itself to that form's
 * ListSauveControl when the form is an InterfaceFrom, records its nesting depth in Indice, and
 * removes itself when the form closes. Transparency is set on the container and, through
 * reflection, on both of its panels. Resize suspends layout and the next SizeChanged resumes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TemplateObjet;
using Parametre;

namespace MelnoBex
{
    public class VSplitContainer : SplitContainer, ISauveAuto, IUpdateIU
    {
        //'------------------------------------------------
        int _Indice = 0;
        /// <summary>
        /// Number of ancestors above the container, counted on its first showing on a form, and 0
        /// until then. For example, a container in a Panel on a Form gives 2.
        /// </summary>
        public int Indice { get { return _Indice; } }

        VContextMenu vContextMenu1;
        VMenuItem vMenuItem1;
        VMenuItem vMenuItem2;
        VMenuItem vMenuItem3;
        #region _SavOrientation
        /// <summary>
        /// Toggled by the third menu item and mirrored in that item's check mark each time the menu
        /// opens.
        /// </summary>
        private bool _SavOrientation = true;
        [Category("VSplitContainer"), Description("Sauvegarde de l'orientation du SplitContainer"), Browsable(true), DefaultValue(true)]
        public bool SavOrientation
        {
            get { return _SavOrientation; }
            set { _SavOrientation = value; }
        }
        #endregion
        #region Action
        private bool _Action = true;
        [
        Browsable(true),
        Category("VSplitContainer"),
        Description("Autorise la modification de l'orientation"),
        DefaultValue(true),
        ]
        public bool Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        #endregion
        /// <summary>
        /// Reads always give Transparent, and assignments ignore the value and call UpdateIU, which
        /// sets the base background to Transparent. The assignment in InitializeComponent therefore
        /// runs UpdateIU during construction.
        /// </summary>
        public new System.Drawing.Color BackColor
        {
            get
            {
                return System.Drawing.Color.Transparent;
            }
            set
            {
                UpdateIU();
            }
        }

        public VSplitContainer()
            : base()
        {
            InitializeComponent();
            vMenuItem1.Click += new EventHandler(vMenuItem1_Click);
            vMenuItem3.Click += new EventHandler(vMenuItem3_Click);

            //couleur des panels
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, false);
            // SplitterPanel's SetStyle is protected, so it is reached by reflection. The nonpublic
            // instance fields of the type just above the runtime type (SplitContainer for a plain
            // VSplitContainer) are scanned for SplitterPanel values. On each panel found, the
            // first method whose signature text contains SetStyle after its start is called to
            // give the panel the same styles as the container.
            foreach (System.Reflection.FieldInfo f in this.GetType().BaseType.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
            {
                object obj = f.GetValue(this);
                if (obj is SplitterPanel)
                {
                    foreach (System.Reflection.MethodInfo m in obj.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
                    {
                        if (m.ToString().IndexOf("SetStyle") > 0)
                        {
                            m.Invoke(obj, new Object[] { ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true });
                            m.Invoke(obj, new Object[] { ControlStyles.ResizeRedraw, false });
                            break;
                        }
                    }
                }
            }
        }

        #region IUpdateIU Membres

        public virtual void UpdateIU()
        {
            if (Params.DesignMode) return;

            // Goes through the base property because this class's BackColor setter calls UpdateIU
            // again.
            base.BackColor = Color.Transparent;//important pour la transparance
            this.DoubleBuffered = true;
            this.ResizeRedraw = false;
        }
        #endregion

        private void vMenuItem3_Click(object sender, EventArgs e)
        {
            _SavOrientation = !_SavOrientation;
        }

        void vMenuItem1_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            // Each branch halves the dimension the new orientation splits: going from Horizontal
            // to Vertical uses Width, so a 400-pixel-wide container ends with SplitterDistance
            // 200. The distance is also set before the switch. If any step throws, as
            // SplitterDistance does for a value outside its allowed range, the catch switches
            // orientation first and sets the distance afterwards.
            if (Orientation == Orientation.Horizontal)
            {
                try
                {
                    SplitterDistance = this.Width / 2;
                    Orientation = Orientation.Vertical;
                    SplitterDistance = this.Width / 2;
                }
                catch
                {
                    Orientation = Orientation.Vertical;
                    SplitterDistance = this.Width / 2;
                }
            }
            else
            {
                try
                {
                    SplitterDistance = this.Height / 2;
                    Orientation = Orientation.Horizontal;
                    SplitterDistance = this.Height / 2;
                }
                catch
                {
                    Orientation = Orientation.Horizontal;
                    SplitterDistance = this.Height / 2;
                }
            }
            ResumeLayout();
        }

        private void InitializeComponent()
        {
            this.vContextMenu1 = new VContextMenu();
            this.vMenuItem1 = new VMenuItem();
            this.vMenuItem2 = new VMenuItem();
            this.vMenuItem3 = new VMenuItem();
            this.SuspendLayout();
            // 
            // vContextMenu1
            // 
            this.vContextMenu1.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenu1.IconMenu = null;
            this.vContextMenu1.MenuItems.AddRange(new VMenuItem[] {
            this.vMenuItem1,
            this.vMenuItem2,
            this.vMenuItem3});
            this.vContextMenu1.Popup += new System.EventHandler(this.vContextMenu1_Popup);
            // 
            // vMenuItem1
            // 
            this.vMenuItem1.Image = null;
            this.vMenuItem1.ImageFromIconPack = null;
            this.vMenuItem1.Index = 0;
            this.vMenuItem1.OwnerDraw = true;
            this.vMenuItem1.Text = "Changement d\'orientation";
            // 
            // vMenuItem2
            // 
            this.vMenuItem2.Image = null;
            this.vMenuItem2.ImageFromIconPack = null;
            this.vMenuItem2.Index = 1;
            this.vMenuItem2.OwnerDraw = true;
            this.vMenuItem2.Text = "-";
            // 
            // vMenuItem3
            // 
            this.vMenuItem3.ActiveChecked = true;
            this.vMenuItem3.Image = null;
            this.vMenuItem3.ImageFromIconPack = null;
            this.vMenuItem3.Index = 2;
            this.vMenuItem3.OwnerDraw = true;
            this.vMenuItem3.Text = "Sauvegarder l\'orientation";
            // 
            // VSplitContainer
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.TabStop = false;
            this.Resize += new System.EventHandler(this.VSplitContainer_Resize);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VSplitContainer_MouseDown);
            this.SizeChanged += new System.EventHandler(this.VSplitContainer_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.VSplitContainer_VisibleChanged);
            this.ResumeLayout(false);

        }

        #region Update IU et control visible
        System.Boolean _TagVisible = false;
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

        bool _FirstLoad = false;
        Form _Form = null;
        private void VSplitContainer_VisibleChanged(object sender, EventArgs e)
        {
            if (Params.DesignMode) return;

            if (TagVisible)
            {
                UpdateIU();
                // Under Mono a tab page taken out of its TabControl (087 Reappro) is still shown
                // once while the control is created, off any form: it registers on its form the
                // next time it is shown on one.
                if (!_FirstLoad && this.FindForm() != null)
                {
                    _FirstLoad = true;
                    _Form = this.FindForm();
                    if (_Form is InterfaceFrom)
                        ((InterfaceFrom)_Form).ListSauveControl.Add(this);
                    _Indice = 0;
                    Control tmp = this;
                    while (tmp.Parent != null)
                    {
                        tmp = tmp.Parent;
                        this._Indice++;
                    }
                    // Subscribed for any form, not only an InterfaceFrom, so the close handler
                    // always has _Form to detach from.
                    _Form.FormClosed += new FormClosedEventHandler(VSplitContainer_FormClosed);
                }
            }
        }
        #endregion

        private void VSplitContainer_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu, placed at the click point in client
            // coordinates.
            if (e.Button == MouseButtons.Right) vContextMenu1.Show(this, e.Location);
        }

        private void vContextMenu1_Popup(object sender, EventArgs e)
        {
            // Action enables or disables all three items together; the check mark is refreshed
            // every time either way.
            if (_Action)
            {
                vMenuItem1.Enabled = true;
                vMenuItem2.Enabled = true;
                vMenuItem3.Enabled = true;
            }
            else
            {
                vMenuItem1.Enabled = false;
                vMenuItem2.Enabled = false;
                vMenuItem3.Enabled = false;
            }
            vMenuItem3.Checked = _SavOrientation;
        }

        void VSplitContainer_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Params.DesignMode) return;
            if (_Form != null)
            {
                // _FirstLoad stays true after this, so a container shown again after its form
                // closes does not register anew.
                _Form.FormClosed -= VSplitContainer_FormClosed;
                if (_Form is InterfaceFrom)
                    ((InterfaceFrom)_Form).ListSauveControl.Remove(this);
                _Form = null;
            }
        }

        /// <summary>
        /// Layout is suspended on Resize and resumed on the SizeChanged event that follows, so
        /// child layout runs once per resize.
        /// </summary>
        private void VSplitContainer_SizeChanged(object sender, EventArgs e)
        {
            ResumeLayout(true);
        }

        private void VSplitContainer_Resize(object sender, EventArgs e)
        {
            SuspendLayout();
        }
    }
}
