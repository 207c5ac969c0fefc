using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace ObnoTor
{
    /// <summary>
    /// Calendrier surgissant d'un AvDate : le jour choisi devient la date de l'AvDate et ferme le
    /// calendrier.
    /// </summary>
    internal class SelectDate : Form
    {
        private readonly AvDate _AvDate;
        private VMonthCalendar vMonthCalendar;

        public SelectDate(AvDate AvDate)
        {
            _AvDate = AvDate;
            InitializeComponent();
            // Le calendrier s'ouvre sur la date de l'AvDate, ou sur aujourd'hui s'il est vide.
            if (_AvDate.Date != DateTime.MinValue)
            {
                vMonthCalendar.SetDate(_AvDate.Date);
            }
            ClientSize = vMonthCalendar.Size;
        }

        private void InitializeComponent()
        {
            this.vMonthCalendar = new MelnoBex.VMonthCalendar();
            this.SuspendLayout();
            // 
            // vMonthCalendar
            // 
            this.vMonthCalendar.Location = new System.Drawing.Point(0, 0);
            this.vMonthCalendar.MaxSelectionCount = 1;
            this.vMonthCalendar.Name = "vMonthCalendar";
            this.vMonthCalendar.TabIndex = 0;
            this.vMonthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.vMonthCalendar_DateSelected);
            // 
            // SelectDate
            // 
            this.Controls.Add(this.vMonthCalendar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelectDate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        private void vMonthCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            _AvDate.Date = e.Start.Date;
            Close();
        }
    }
}
