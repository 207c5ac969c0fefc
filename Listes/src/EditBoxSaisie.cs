/*
 * Cell editor built on a borderless VTextBox that fills the control. Donnee writes both the stored
 * value and the box's text, and each text change stores the text back as the value and asks the
 * list to keep the selected column visible. Font, colour and selection members pass straight
 * through to the box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MelnoBex;

namespace Listes
{
    public class EditBoxSaisie : ControlSaisie
    {
        private Object _Donnee = "";
        protected VTextBox _Edit = new VTextBox();
        public override Font Font
        {
            get { return _Edit.Font; }
            set { _Edit.Font = value; }
        }
        public override Color BackColor
        {
            get { return _Edit.BackColor; }
            set { _Edit.BackColor = value; }
        }
        public override Object Donnee
        {
            get
            {
                if (_Donnee is String) _Edit.Text.Trim();
                return _Donnee;
            }
            // Null becomes empty text through Convert.ToString; if the assignment makes the box
            // raise TextChanged, _Edit_TextChanged replaces the value with the text, so setting 5
            // reads back as the string "5".
            set
            {
                _Donnee = value;
                _Edit.Text = Convert.ToString(value);
            }
        }
        public override int SelectionStart
        {
            get { return _Edit.SelectionStart; }
            set { _Edit.SelectionStart = value; }
        }
        public override int SelectionLength
        {
            get { return _Edit.SelectionLength; }
            set { _Edit.SelectionLength = value; }
        }
        public override int TextLength
        {
            get { return _Edit.TextLength; }
        }
        public VTextBox Edit
        {
            get { return _Edit; }
        }


        public EditBoxSaisie() : base()
        {
            _Edit.BorderStyle = BorderStyle.None;
            // AutoSize is turned off so the box can take the whole height that ISize gives it.
            _Edit.AutoSize = false;
            InitializeComponent();

            Controls.Add(_Edit);
            _Edit.BringToFront();

            _Edit.TextChanged += new EventHandler(_Edit_TextChanged);
        }

        void _Edit_TextChanged(object sender, EventArgs e)
        {
            _Donnee = _Edit.Text;
            EnsureVisibleColumn();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditBoxSaisie
            // 
            this.Name = "EditBoxSaisie";
            this.Resize += new System.EventHandler(this.EditBoxSaisie_Resize);
            this.ResumeLayout(false);
        }
        #region Evenement
        private void EditBoxSaisie_Resize(object sender, EventArgs e)
        {
            ISize();
        }
        #endregion
        #region Private
        /// <summary>
        /// Called on every resize so the box always covers the editor's full area.
        /// </summary>
        private void ISize()
        {
            _Edit.SetBounds(0,0,Width,Height);
        }

        #endregion
        #region Public override
        public override void SelectAll()
        {
            _Edit.SelectAll();
        }
        /// <summary>
        /// Shrinks the cell rectangle vertically: a cell at Y 10 with height 20 gives Y 12 and
        /// height 17.
        /// </summary>
        public override Rectangle DefBounds(Rectangle rectangle)
        {
            rectangle.Height -= 3;
            rectangle.Y += 2;
            return rectangle;
        }
        #endregion
    }
}
