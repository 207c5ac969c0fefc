/*
 * Lets the user tick days of the week and exposes the choice in two forms: as a
 * SelectableDayOfWeek flag set, and as a comma-delimited string of digits from 0 for Sunday to 6
 * for Saturday. The constructor hooks every checkbox's CheckedChanged to one handler, so any tick,
 * whether by the user or by a setter, raises DataChanged. Both setters clear all seven boxes
 * before ticking the requested ones, so one assignment can raise the event several times. Libelle
 * and TitreGroupBox both read and write the group box caption.
 */
using System;
using MelnoBex;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace RenraLix
{
    public partial class AvSelectDays : VUserControl, MelnoBex.IHotModifiableCtrl
    {
        public AvSelectDays()
        {
            InitializeComponent();

            // Only VCheckBox children of the group box are wired; the designer places all seven
            // day boxes there.
            foreach (Control ctrl in vGroupBox1.Controls)
            {
                if (ctrl is VCheckBox)
                    (ctrl as VCheckBox).CheckedChanged += new EventHandler(AvSelectDays_Click);
            }
        }

        [Flags]
        public enum SelectableDayOfWeek
        {
            /// <summary>
            /// Each day has its own bit, matching vCheckBox0 (Sunday) through vCheckBox6
            /// (Saturday), so values combine with |.
            /// </summary>
            Dimanche=1,
            Lundi=2,
            Mardi=4,
            Mercredi=8,
            Jeudi=16,
            Vendredi=32,
            Samedi=64
        };


        public event EventHandler DataChanged;


        [Category("Affichage"), Browsable(true), Description("Obtient ou définit le libellé de cet objet")]
        public string Libelle
        {
            get { return this.vGroupBox1.Text; }
            set { this.vGroupBox1.Text = value; }
        }
        
        
        /// <summary>
        /// Hidden from the property grid and from designer serialization; DaysList is the form
        /// edited at design time.
        /// </summary>
        [Browsable(false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelectableDayOfWeek SelectedDays
        {
            get
            {
                // Builds the flag set from the boxes: Monday and Wednesday ticked gives 2 | 8 =
                // 10.
                SelectableDayOfWeek jours = 0;
                if (vCheckBox0.Checked)
                    jours |= SelectableDayOfWeek.Dimanche;
                if (vCheckBox1.Checked)
                    jours |= SelectableDayOfWeek.Lundi;
                if (vCheckBox2.Checked)
                    jours |= SelectableDayOfWeek.Mardi;
                if (vCheckBox3.Checked)
                    jours |= SelectableDayOfWeek.Mercredi;
                if (vCheckBox4.Checked)
                    jours |= SelectableDayOfWeek.Jeudi;
                if (vCheckBox5.Checked)
                    jours |= SelectableDayOfWeek.Vendredi;
                if (vCheckBox6.Checked)
                    jours |= SelectableDayOfWeek.Samedi;
                return jours;
            }
            set
            {
                vCheckBox0.Checked = false;
                vCheckBox1.Checked = false;
                vCheckBox2.Checked = false;
                vCheckBox3.Checked = false;
                vCheckBox4.Checked = false;
                vCheckBox5.Checked = false;
                vCheckBox6.Checked = false;
                // Bits above 64 are ignored; 65 ticks Sunday and Saturday only.
                if (((int)value & 1) > 0) vCheckBox0.Checked = true;
                if (((int)value & 2) > 0) vCheckBox1.Checked = true;
                if (((int)value & 4) > 0) vCheckBox2.Checked = true;
                if (((int)value & 8) > 0) vCheckBox3.Checked = true;
                if (((int)value & 16) > 0) vCheckBox4.Checked = true;
                if (((int)value & 32) > 0) vCheckBox5.Checked = true;
                if (((int)value & 64) > 0) vCheckBox6.Checked = true;
            }
        }

        [Category("Affichage"), Browsable(true), Description("Obtient ou définit la liste des jours sélectionnés sous forme d'une chaine de caractères")]
        public string DaysList
        {
            get
            {
                // Every digit is preceded and followed by a comma, so the setter's ",d" search
                // finds each one. Monday and Friday give ",1,5,"; no day gives ",".
                string days=",";
                if (vCheckBox0.Checked)
                    days += "0,";
                if (vCheckBox1.Checked)
                    days += "1,";
                if (vCheckBox2.Checked)
                    days += "2,";
                if (vCheckBox3.Checked)
                    days += "3,";
                if (vCheckBox4.Checked)
                    days += "4,";
                if (vCheckBox5.Checked)
                    days += "5,";
                if (vCheckBox6.Checked)
                    days += "6,";
                return days;
            }
            set
            {
                string days=value;
                vCheckBox0.Checked = false;
                vCheckBox1.Checked = false;
                vCheckBox2.Checked = false;
                vCheckBox3.Checked = false;
                vCheckBox4.Checked = false;
                vCheckBox5.Checked = false;
                vCheckBox6.Checked = false;
                // A digit counts only when a comma comes before it, so a first digit without a
                // leading comma is missed: "1,5" ticks Friday alone.
                if (days.IndexOf(",0")>-1) vCheckBox0.Checked = true;
                if (days.IndexOf(",1")>-1) vCheckBox1.Checked = true;
                if (days.IndexOf(",2")>-1) vCheckBox2.Checked = true;
                if (days.IndexOf(",3")>-1) vCheckBox3.Checked = true;
                if (days.IndexOf(",4")>-1) vCheckBox4.Checked = true;
                if (days.IndexOf(",5")>-1) vCheckBox5.Checked = true;
                if (days.IndexOf(",6")>-1) vCheckBox6.Checked = true;
            }
        }


        public string TitreGroupBox
        {
            get { return this.vGroupBox1.Text; }
            set { this.vGroupBox1.Text = value; }
        }

        /// <summary>
        /// Shared CheckedChanged handler for all seven boxes.
        /// </summary>
        private void AvSelectDays_Click(object sender, EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #region IHotModifiableCtrl Membres

        /// <summary>
        /// Part of IHotModifiableCtrl; does nothing here.
        /// </summary>
        public void SelectToCorrect()
        {
        }

        #endregion

        #region IHotModifiableCtrl Membres


        /// <summary>
        /// Part of IHotModifiableCtrl; lets callers raise DataChanged from outside.
        /// </summary>
        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
