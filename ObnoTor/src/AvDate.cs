/*
 * Date entry control: a text box shows the current date, using FormatDate or else the short date
 * pattern, and a "?" button opens a SelectDate popup below the box. Typed text is parsed when the
 * box validates, through SetDate, which assigns Date. The Date setter keeps linked controls in
 * order: a linked lower control is pulled down and a linked upper control pushed up so neither
 * crosses this date. It also raises DataChanged on a real change and always rewrites the box.
 * DateTime.MinValue stands for an empty date and shows as an empty box.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using TemplateObjet;
using TemplateObjet.API;
using API = TemplateObjet.API;
using MelnoBex;
using utilitaires;

#endregion

namespace ObnoTor
{
    public class AvDate : VUserControl, IHotModifiableCtrl
    {

        PopupWindowHelper popupWindowHelper = new PopupWindowHelper();

        #region private Attribut

        /// <summary>
        /// Lower link: its date is kept at or before this control's date.
        /// </summary>
        private AvDate _DateMin;
        /// <summary>
        /// Upper link: its date is kept at or after this one. It is internal because the DateMin
        /// setter of the linked control writes it.
        /// </summary>
        internal AvDate _DateMax;
        /// <summary>
        /// Starts at now. The constructor then assigns Date again so the box text is filled through
        /// the setter.
        /// </summary>
        private DateTime _Date = DateTime.Now;
        private VTextBox vSaisieText;
        private VButton vBRecherche;
        private string _FormatDate = "";
        private Container components;

        #endregion

        /// <summary>
        /// When true, SetDate and the leave check parse the box text with Convert.ToDateTime
        /// instead of API.FormatDate.GetDate.
        /// </summary>
        private bool _MoisAnnee;

        [
            DefaultValue(false),
        Description("Si vraix l'utilisateur n'a pas à saisir le jour"),
            Category("Comportement"),
            Browsable(true)
        ]
        public bool MoisAnnee
        {
            get
            {
                return _MoisAnnee;
            }
            set
            {
                _MoisAnnee = value;
            }
        }

        #region Event et methode de RensarenEvent

        [
            Browsable(true),
            Description("Evénement produit lors du changement de la sélection"),
            Category("Rensaren Event")
        ]
        public event EventHandler DataChanged;

        #endregion

        #region Propriétés

        [
            DefaultValue(""),
            Description("Retourne ou définit le format de la date"),
            Category("Données"),
            Browsable(true)
        ]
        public string FormatDate
        {
            set
            {
                // The box is reformatted only when the format actually changes. The format is
                // spliced into a composite string, so "MM/yyyy" becomes "{0:MM/yyyy}".
                if (_FormatDate != value)
                {
                    _FormatDate = value;
                    if (_Date == DateTime.MinValue) vSaisieText.Text = "";
                    else if (_FormatDate.Length == 0)
                        vSaisieText.Text = _Date.ToShortDateString();
                    else
                        vSaisieText.Text = FormatString.Style(string.Format("{0:" + _FormatDate + "}", _Date));
                }
            }
            get { return _FormatDate; }
        }

        [
           Browsable(false),
            Category("Données"),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Description("Retourne ou définit la date")
        ]
        public DateTime Date
        {
            set
            {
                // Linked controls are adjusted and DataChanged raised only on a real change.
                // Pushing a link goes through that control's own setter, so it may push its links
                // in turn. Example: this control set to day 5 while its lower link holds day 10
                // pulls the link down to day 5.
                if (_Date != value)
                {
                    _Date = value;
                    if (_DateMin != null && _DateMin.Date > _Date)
                        _DateMin.Date = _Date;
                    if (_DateMax != null && _DateMax.Date < _Date)
                        _DateMax.Date = _Date;
                    if (DataChanged != null) DataChanged(this, EventArgs.Empty);
                }
                // The text refresh sits outside the change test so it runs even for an unchanged
                // value. SetDate's failure path relies on this to restore the displayed text with
                // Date = Date.
                if (_Date == DateTime.MinValue) vSaisieText.Text = "";
                else if (_FormatDate.Length == 0)
                    vSaisieText.Text = _Date.ToShortDateString();
                else
                    vSaisieText.Text = FormatString.Style(string.Format("{0:" + _FormatDate + "}", _Date));
            }
            get { return _Date; }
        }

        /// <summary>
        /// Read-only view of the upper link, which is filled by the linked control's DateMin
        /// setter.
        /// </summary>
        [
            Browsable(true),
            Category("Comportement"),
            Description("Retourne l'objet AvDate servant à la sychronisation supérieure ou égale")
        ]
        private AvDate DateMax
        {
            get { return _DateMax; }
        }

        [
            Browsable(true),
        Category("Comportement"),
        Description("Retourne ou définit l'objet AvDate servant à la sychronisation inférieure ou égale"),
        ]
        public AvDate DateMin
        {
            get { return _DateMin; }
            set
            {
                // Linking is two-way: the given control gets this one as its upper link, so both
                // setters can adjust each other.
                _DateMin = value;
                if (_DateMin != null)
                    _DateMin._DateMax = this;
            }
        }

        /// <summary>
        /// Raw box text, which can differ from Date until the box validates.
        /// </summary>
        public string TextFromDate
        {
            get { return vSaisieText.Text; }
        }

        #endregion

        #region Constructeurs et destructeur

        public AvDate()
        {
            // The child controls must exist before CalculSize and the Date setter touch them.
            InitializeComponent();
            CalculSize();
            Date = DateTime.Now;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// The positions and sizes set here are replaced by CalculSize at construction and on every
        /// resize.
        /// </summary>
        private void InitializeComponent()
        {
            vSaisieText = new VTextBox();
            vBRecherche = new VButton();
            SuspendLayout();

            vSaisieText.ForceColor = false;
            vSaisieText.Location = new Point(2, 3);
            vSaisieText.Name = "vSaisieText";
            vSaisieText.Size = new Size(70, 20);
            vSaisieText.TabIndex = 0;
            vSaisieText.Validating += vSaisieText_Validating;

            vBRecherche.Font = new Font("Microsoft Sans Serif", 8.25f,
                                       FontStyle.Bold, GraphicsUnit.Point,
                                       0);
            vBRecherche.IconSize = 32;
            vBRecherche.ImageFromIconPack = null;
            vBRecherche.Location = new Point(77, 3);
            vBRecherche.MultiLineLabel = true;
            vBRecherche.Name = "vBRecherche";
            vBRecherche.Size = new Size(21, 21);
            vBRecherche.TabIndex = 2;
            vBRecherche.TabStop = false;
            vBRecherche.Text = "?";
            vBRecherche.Click += vButton1_Click;

            Controls.Add(vSaisieText);
            Controls.Add(vBRecherche);
            Name = "AvDate";
            Size = new Size(101, 24);
            Leave += new EventHandler(AvDate_Leave);
            SizeChanged += new EventHandler(AvDate_SizeChanged);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region Button sur VButton

        private void vButton1_Click(object sender, EventArgs e)
        {
            // The popup starts at the bottom-left of the box in screen coordinates. Example of the
            // right-edge rule: work area Left 0, Width 1920, start X 1850, popup width 200 gives
            // right 2050, so X moves left by 130 to 1720. If the popup would pass the work area's
            // bottom, it moves up by its own height plus the box height, opening above the box.
            var calForm = new SelectDate(this);
            var location = PointToScreen(new Point(vSaisieText.Left,
                                                   vSaisieText.Bottom));

            Screen scr = Screen.FromControl(vBRecherche);
            int Bottom = scr.WorkingArea.Height+scr.WorkingArea.Top;

            int right = location.X + calForm.Width;
            int BottomForm = location.Y + calForm.Height;
            if (right > scr.WorkingArea.Width+scr.WorkingArea.Left)   
                location.X = location.X - (right - scr.WorkingArea.Width-scr.WorkingArea.Left);
            if (BottomForm > Bottom )
                location.Y -= calForm.Height + vSaisieText.Height;

            popupWindowHelper.ShowPopup(FindForm(), calForm, location);                        
        }

        #endregion

        #region CalculSize

        /// <summary>
        /// Height is fixed at 21 and the button is a 21×21 square on the right. The box gets the
        /// rest minus a 1-pixel gap, so Width 101 gives a box width of 79 and button Left 80.
        /// Setting Height re-enters through SizeChanged; the inner pass finds 21 already set, so
        /// the recursion ends there.
        /// </summary>
        private void CalculSize()
        {
            SuspendLayout();
            vSaisieText.Left = 0;
            vSaisieText.Top = 0;
            vBRecherche.Top = 0;
            Height = 21;
            vBRecherche.Width = Height;
            vBRecherche.Height = Height;
            vSaisieText.Width = Width - Height - 1;
            vBRecherche.Left =vSaisieText.Width + 1;
            ResumeLayout();
        }

        #endregion

        #region fonction public et private

        private void AvDate_SizeChanged(object sender, EventArgs e)
        {
            CalculSize();
        }

        /// <summary>
        /// Always uses the short date pattern, ignoring FormatDate, and does not map MinValue to an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return _Date.ToShortDateString();
        }

        /// <summary>
        /// An empty string clears the date to MinValue. With a custom format, text still equal to
        /// the formatted current date is accepted without parsing. In MoisAnnee mode the box text
        /// is parsed, not pdate. Any exception restores the displayed text, beeps and returns
        /// false.
        /// </summary>
        public virtual bool SetDate(string pdate)
        {
            try
            {
                if (pdate == "") Date = DateTime.MinValue;
                else
                {
                    if (_FormatDate.Length != 0)
                        if (vSaisieText.Text ==
                            FormatString.Style(string.Format("{0:" + _FormatDate + "}", _Date)))
                            return true;
                    DateTime dt;
                    if (_MoisAnnee == true)
                    {
                        dt = Convert.ToDateTime(vSaisieText.Text.Trim().ToLower());
                    }
                    else dt = API.FormatDate.GetDate(pdate.ToLower());
                    Date = dt;
                }
                return true;
            }
            catch
            {
                Date = Date;
                SystemSounds.Beep.Play();
                return false;
            }
        }

        private void vSaisieText_Validating(object sender,
                                            System.ComponentModel.
                                            CancelEventArgs e)
        {
            // A failed parse cancels validation, which keeps the focus in the box.
            e.Cancel = !SetDate(vSaisieText.Text.Trim().ToLower());
        }

        public void SelectToCorrect()
        {
            vSaisieText.SelectAll();
        }

        public void SelectAll()
        {
            Focus();
            vSaisieText.SelectAll();
        }

        /// <summary>
        /// Raises DataChanged without any change to the date.
        /// </summary>
        public void OnDataChanged()
        {
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }

        private void AvDate_Leave(object sender, EventArgs e)
        {
            // The check runs only while the control is enabled and visible. Parse exceptions are
            // swallowed here, leaving refusal to validation.
            if (Enabled && Visible)
            {
                try
                {
                    // This only checks that the text parses. Text that does not parse stays as
                    // typed: the validation that follows the leave refuses it and keeps the focus
                    // in the box. An empty box (a cleared date) and the formatted current date are
                    // kept as they are.
                    if (vSaisieText.Text.Trim().Length == 0 || _FormatDate.Length != 0 && vSaisieText.Text ==
                        FormatString.Style(string.Format("{0:" + _FormatDate + "}", _Date)))
                        return;
                    if (MoisAnnee == false)
                    {
                        API.FormatDate.GetDate(vSaisieText.Text.Trim().ToLower());
                    }
                    else
                    {
                        Convert.ToDateTime(vSaisieText.Text.Trim().ToLower());
                    }
                        
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
