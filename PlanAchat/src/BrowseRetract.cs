/*
 * A list browse whose first column header carries a select-all check box on the left and a
 * Plus/Moins toggle button on the right. Resize and scrollbar-visibility events keep that column
 * as wide as the control, and the header's own resize repositions both controls. Clicking the
 * button flips its Type and raises EvChangeDeveloppement. The check box raises
 * EvAvantChangeSelection and EvChangeSelection, and while it is checked the list's own
 * row-selection events are not forwarded. Checking the box while the mode is Moins also clicks the
 * button, switching the mode to Plus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Browse;
using Listes;
using static utilitaires.ThemeRoutines;
using RepCommon;

namespace PlanAchat
{
    public partial class BrowseRetract : Browse.Browse
    {
        #region Variables
        ElementDeSaisie _ElementDeSaisie;
        bool _Checked;
        #endregion

        [Description("Change le développement du browse")]
        [Category("BrowseRetract")]
        public event EventHandler EvChangeDeveloppement;
        [Description("Changement de sélection")]
        [Category("BrowseRetract")]
        public event EventHandler EvChangeSelection;
        [Description("Avant le changement de sélection")]
        [Category("BrowseRetract")]
        public event EventHandler EvAvantChangeSelection;

        #region Proprietes
        [Description("Type d'element de saisie")]
        [Category("BrowseRetract")]
        [DefaultValue(ElementDeSaisie.Aucun)]
        public ElementDeSaisie ElementDeSaisie
        {
            get { return _ElementDeSaisie; }
            set { _ElementDeSaisie = value; }
        }

        public SPNP ModeOuverture
        {
            get { return boutonPlache1.Type; }
            set { boutonPlache1.Type = value; }
        }

        /// <summary>
        /// The getter returns the state recorded by vCheckBox1_CheckedChanged, while the setter
        /// goes through the check box so that handler and its events run.
        /// </summary>
        public bool TotalList
        {
            get { return _Checked; }
            set { vCheckBox1.Checked = value; }
        }
        #endregion

        #region Constructeurs
        public BrowseRetract()
        {
            InitializeComponent();
        }
        #endregion

        #region Functions

        private void BrowseRetract_SizeChanged(object sender, EventArgs e)
        {
            _SizeColonne(this);
        }

        private void BrowseRetract_ChangeVisibleVScrollbar(object sender, EventArgs e)
        {
            _SizeColonne(this);
        }

        /// <summary>
        /// Fits column 0 to the control width minus 5 pixels, and also minus the vertical scrollbar
        /// width when the scrollbar shows; for example, width 200 with a 17-pixel bar gives 178,
        /// and without it 195.
        /// </summary>
        private void _SizeColonne(Browse.Browse browse)
        {
            int w = 0;

            if (browse.IsVScrollVisible())
            {
                w = browse.Width - 5 - browse.HauteurScrollBarV;
            }
            else
            {
                w = browse.Width - 5;
            }
            // The refresh runs only when the width really changes, which avoids redundant column
            // refreshes on repeated size events.
            if (browse.Columns[0].Width != w)
            {
                browse.Columns[0].Width = w;
                if (browse.Visible) { browse.RefreshColumns(); }
            }
        }

        private void BrowseRetract_Load(object sender, System.EventArgs e)
        {
            OnResize(EventArgs.Empty);
            boutonPlache1.Size = new Size(TailleHeader - 4, TailleHeader - 4);
            vCheckBox1.Size = new Size(TailleHeader - 4, TailleHeader - 4);
            this.Columns[0].AddControl(boutonPlache1);
            this.Columns[0].AddControl(vCheckBox1);
            ((BColumnHeader)this.Columns[0]).MargeColumn = new Rectangle(vCheckBox1.Width, 0, -boutonPlache1.Width - vCheckBox1.Width, 0);
            // Positions the header controls once now; the handler attached below repositions them
            // on later header resizes.
            Control_SizeChanged(this.Columns[0], EventArgs.Empty);
            ((BColumnHeader)this.Columns[0]).Control.SizeChanged += new EventHandler(this.Control_SizeChanged);
        }

        private void Control_SizeChanged(Object sender, EventArgs e)
        {
            vCheckBox1.Size = new Size(TailleHeader - 5, TailleHeader - 5);
            vCheckBox1.Location = new Point(3, 2);
            boutonPlache1.Size = new Size(TailleHeader - 5, TailleHeader - 5);
            // Right-aligns the button 4 pixels inside column 0's right edge, so it follows column
            // width changes.
            boutonPlache1.Location = new Point(this.Columns[0].Width - boutonPlache1.Width - 4, 1);
        }

        private void boutonPlache1_Click(object sender, System.EventArgs e)
        {
            if (boutonPlache1.Type == SPNP.Plus)
            { boutonPlache1.Type = SPNP.Moins; }
            else
            { boutonPlache1.Type = SPNP.Plus; }
            if (EvChangeDeveloppement != null)
                EvChangeDeveloppement(this, EventArgs.Empty);
        }

        private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // _Checked still holds the previous state here, so the before-change event is raised
            // only when the box goes from unchecked to checked.
            if (EvAvantChangeSelection != null && !_Checked)
                EvAvantChangeSelection(sender, e);
            _Checked = vCheckBox1.Checked;

            // PerformClick goes through boutonPlache1_Click, which flips the mode to Plus and
            // raises EvChangeDeveloppement.
            if (((CheckBox)vCheckBox1).Checked && ModeOuverture == SPNP.Moins)
                boutonPlache1.PerformClick();

            if (EvChangeSelection != null)
                EvChangeSelection(this, EventArgs.Empty);
        }

        private void BrowseRetract_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the whole list is selected, row selection changes are not forwarded.
            if (EvChangeSelection != null && !((CheckBox)vCheckBox1).Checked) 
                EvChangeSelection(this, EventArgs.Empty);
        }

        private void BrowseRetract_EvAvantSelectedIndexChanged(object sender, CancelEventArgs e)
        {
            if (EvAvantChangeSelection != null && !((CheckBox)vCheckBox1).Checked) 
                EvAvantChangeSelection(sender, e);
        }
        #endregion
    }
}
