/*
 * Grid cell editor that hosts an enumeration combo box filling the whole cell. It passes font,
 * colour, selection and text length through to that combo box. Each constructor creates or accepts
 * the combo box, adds it in front, sizes it and hooks its SelectedIndexChanged. A selection change
 * then scrolls the column into view and raises DataChanged. The grid exchanges the cell value
 * through Donnee as a one-element array holding the selected enum value, and DefBounds adjusts the
 * rectangle the cell gives the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenraLix
{
    // ControlSaisie pour les grilles de saisie
    public class AvRControlComboBoxEnum : Listes.ControlSaisie, MelnoBex.IHotModifiableCtrl
    {
        MelnoBex.AvComboBoxEnum _AvComboBox;
        /// <summary>
        /// Kept by Value apart from the combo box: setting Value does not change the selection, and
        /// selecting does not change Value.
        /// </summary>
        object _value;

      
        public MelnoBex.AvComboBoxEnum AvComboBox
        {
            get
            {
                return(_AvComboBox);
            }
        }


        [DefaultValue(0)]
        [Category("Données"),
                Description("Valeur"),
        Browsable(true)]
        public new object Value
        {
            get { return _value; }
            set {
                if (_value!=value)
                    _value = value;
            }
        }

        public override Font Font
        {
            get
            {
                return _AvComboBox.Font;
            }
            set
            {
                _AvComboBox.Font=value;
            }
        }

        public override Color BackColor
        {
            get
            {
                return _AvComboBox.BackColor;
            }
            set
            {
                _AvComboBox.BackColor=value;
            }
        }

        /// <summary>
        /// Wraps the selection in a one-element array, the shape the setter expects back.
        /// </summary>
        public override object Donnee
        {
            get
            {
                object[] ret = new object[1];
                ret[0] = _AvComboBox.SelectedItem;
                return ret;
            }
            set
            {
                // The value must be an object[] with at least one element; anything else throws on
                // the cast or the index.
                object[] ret = (object[])value;

                _AvComboBox.SelectedItem = ret[0];
            }
        }

        public override int SelectionStart
        {
            get
            {
                return _AvComboBox.SelectionStart;
            }
            // Writes are ignored; the caret position comes only from the combo box.
            set
            {
            }

        }

        public override int SelectionLength
        {
            get
            {
                return _AvComboBox.SelectionLength;
            }
            set
            {
            }
        }

        public override int TextLength
        {
            get
            {
                if (_AvComboBox.SelectedItem == null)
                    return 0;
                // Length of the description text, not of the value's name, so a selection
                // described as "Actif" gives 5.
                return TemplateObjet.EnumDescription.ReturnDescription(_AvComboBox.SelectedItem).Length;
            }
        }


        public AvRControlComboBoxEnum()
        {
            _AvComboBox = new MelnoBex.AvComboBoxEnum();
            InitializeComponent();
            this.Controls.Add(_AvComboBox);
            _AvComboBox.BringToFront();
            ISize();
            TailleMin=23;
            _AvComboBox.SelectedIndexChanged += new EventHandler(vSaisieNum_TextChanged);
        }

        public AvRControlComboBoxEnum(Type Enumeration)
        {
            _AvComboBox = new MelnoBex.AvComboBoxEnum();
            // Set before InitializeComponent, so the list is already filled from the type's
            // assembly-qualified name when the control is laid out.
            _AvComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _AvComboBox.Enumeration = Enumeration.AssemblyQualifiedName;
            InitializeComponent();
            this.Controls.Add(_AvComboBox);
            _AvComboBox.BringToFront();
            ISize();
            TailleMin=23;
            _AvComboBox.SelectedIndexChanged += new EventHandler(vSaisieNum_TextChanged);
        }

        public AvRControlComboBoxEnum(MelnoBex.AvComboBoxEnum AvComboBox)
        {
            // Uses the caller's combo box as it is, without changing its style or enumeration.
            _AvComboBox = AvComboBox;

            InitializeComponent();
            this.Controls.Add(_AvComboBox);
            _AvComboBox.BringToFront();
            ISize();
            TailleMin = 23; _AvComboBox.SelectedIndexChanged += new EventHandler(vSaisieNum_TextChanged);
        }

        void vSaisieNum_TextChanged(object sender, EventArgs e)
        {
            // Scrolls the edited column into view before listeners react to the new value.
            EnsureVisibleColumn();
            if (_DataChanged != null)
                _DataChanged(this, EventArgs.Empty);
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ComboBoxEnumSaisie
            // 
            this.Name="ComboBoxEnumSaisie";
            this.Resize+=new EventHandler(AvRControlNumerique_Resize);
            this.ResumeLayout(false);
        }

        void AvRControlNumerique_Resize(object sender, EventArgs e)
        {
            ISize();
        }

        public override void SelectAll()
        {
        }

        void ISize()
        {
            // Fills the whole control; called at construction and on each resize.
            _AvComboBox.SetBounds(0, 0, Width, Height);
        }

        public override System.Drawing.Rectangle DefBounds(System.Drawing.Rectangle rectangle)
        {
            // A cell of (10, 20, 100, 18) yields (8, 21, 104, 16): one pixel trimmed at top and
            // bottom, two pixels added on each side.
            rectangle.Height -= 2;
            rectangle.Y += 1;
            rectangle.X -= 2;
            rectangle.Width += 4;
            return rectangle;
        }

        public override void SelectEdit(Listes.BColumnHeader Column, int Ligne)
        {
        }

        /// <summary>
        /// Private backing event behind the public DataChanged accessors, so handlers are raised
        /// only from this class.
        /// </summary>
        private event System.EventHandler _DataChanged;
        public event System.EventHandler DataChanged
        {
            add { _DataChanged+=value; }
            remove { _DataChanged-=value; }
        }

        public void SelectToCorrect()
        {
        }

        /// <summary>
        /// Lets callers raise DataChanged without a selection change.
        /// </summary>
        public void OnDataChanged()
        {
            if (_DataChanged != null)
                _DataChanged(this, EventArgs.Empty);
        }
    }
}
