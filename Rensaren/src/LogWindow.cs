/*
 * Shows log entries in a four-column list (date, type, id, entry). Entries may come from another
 * thread: PublishLogEntry hands them to the window's UI thread through BeginInvoke. Each new entry
 * is added at the top, and the list is trimmed. A double-click opens a LogDetail window with the
 * full, untruncated message.
 */
namespace Rensaren
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ObnoTor;
    using PlugIns;
    using logger;
    using Listes;

    internal class LogWindow : VForm
    {
        public bool bForceClose;
        internal BListView bListLog;
        private BColumnHeader bColumnHeader1;
        private BColumnHeader bColumnHeader2,bColumnHeader3,bColumnHeader4;
        /// <summary>
        /// Maximum number of characters of a message shown in the Entrée column.
        /// </summary>
        private const int _NbMaxResume = 512;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Constructeur : initialisation des composants et des fenetres 
        /// </summary>
        public LogWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bListLog = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();


            this.SuspendLayout();
            // 
            // bListLog
            // 
            this.bListLog.AllowDrop = true;
            this.bListLog.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListLog.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListLog.ColorGrille = System.Drawing.Color.LightGray;
            this.bListLog.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(231)), ((System.Byte)(237)), ((System.Byte)(245)));
            this.bListLog.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListLog.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(185)), ((System.Byte)(203)), ((System.Byte)(231)));
            this.bListLog.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListLog.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
            this.bListLog.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListLog.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListLog.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;




            this.bListLog.Columns.AddRange(
                new Listes.BColumnHeader[] { 
            this.bColumnHeader1,
			this.bColumnHeader2,
            this.bColumnHeader3,
            this.bColumnHeader4
                                           });
            this.bListLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListLog.HeaderCliquable = false;
            this.bListLog.Location = new System.Drawing.Point(0, 0);
            this.bListLog.Name = "bListLog";
            this.bListLog.Size = new System.Drawing.Size(624, 142);
            this.bListLog.TabIndex = 0;
            this.bListLog.Tailleligne = 18;
            this.bListLog.TailleHeader = 20; 
            this.bListLog.TailleSupHeader = 20;
            this.bListLog.TreeColumn = null;
            this.bListLog.UneLigneSur_2 = true;
            this.vToolTip.SetToolTip(this.bListLog, "");
            this.bListLog.DoubleClick += new System.EventHandler(this.bListLog_DoubleClick);
            bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader1.IconPackImg = null;
            bColumnHeader1.InfoToolTip = "Date de l\'entrée";
            bColumnHeader1.ListView = this.bListLog;
            bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader1.Text = "Date";
            bColumnHeader1.Width = 120;
            bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader2.IconPackImg = null;
            bColumnHeader2.InfoToolTip = "Type de l\'entrée";
            bColumnHeader2.ListView = this.bListLog;
            bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader2.Text = "Type";
            bColumnHeader2.Width = 73;
            bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader3.IconPackImg = null;
            bColumnHeader3.InfoToolTip = "Identifiant spécifique si existant";
            bColumnHeader3.ListView = this.bListLog;
            bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader3.Text = "Id";
            bColumnHeader3.Width = 36;
            bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            bColumnHeader4.IconPackImg = null;
            bColumnHeader4.InfoToolTip = "Description de l\'entrée";
            bColumnHeader4.ListView = this.bListLog;
            bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            bColumnHeader4.Text = "Entrée";
            bColumnHeader4.Width = 387;
            // 
            // LogWindow
            // 
            this.ClientSize = new System.Drawing.Size(624, 142);
            this.Controls.Add(this.bListLog);
            this.Name = "LogWindow";
            this.Text = "Console d\'application";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        private void bListLog_DoubleClick(object sender, EventArgs e)
        {
            // A negative Selected means no row is selected, so no detail window opens.
            if (bListLog.Selected >= 0)
            {
                LogDetail ld = new LogDetail();
                ld.Owner = this;
                // Slot 4 holds the full message, while column 3 may hold a truncated copy.
                ld.LogEntry = bListLog.Items[bListLog.Selected].data[4].Text;
                ld.Show(); 
            }
        }

        /// <summary>
        /// Fonction appelée sur une entrée de log pour affichage dans la fenetre. Appelée par le thread de log, et permet
        /// de passer dans la fenetre.
        /// </summary>
        /// <param name="Entry">description de l'entrée de log à afficher</param> 
        public void PublishLogEntry(LogEntry Entry)
        {
            // The call returns at once, and the entry is added later on the UI thread. The window
            // handle must already exist, or BeginInvoke throws.
            BeginInvoke(new LogMsgEventHandler(_PublishLogEntry), new object[1] { Entry }); 
        }

        /// <summary>
        /// Fonction appelée sur une entrée de log pour affichage dans la fenetre. Appelée par le thread de log, et permet
        /// de passer dans la fenetre.
        /// </summary>
        /// <param name="Entry">description de l'entrée de log à afficher</param> 
        private void _PublishLogEntry(LogEntry Entry)
        {
            string Resume = Entry.ExMessage; 

            BListViewItem l_insertItem = new BListViewItem();
            l_insertItem.data = new BListViewModule[5];
            l_insertItem.data[0] = new BListViewModule(Entry.Date.ToString("G"));
            l_insertItem.data[1] = new BListViewModule(Entry.lType.ToString());
            l_insertItem.data[2] = new BListViewModule(Entry.Instance);
            // The full text is stored in the hidden fifth slot before truncation, for the detail
            // window.
            l_insertItem.data[4] = new BListViewModule(Resume); 
            if (Resume.Length > _NbMaxResume)
            {
                // For example, a 600-character message keeps its first 512 characters plus "...",
                // giving 515 characters.
                Resume = Resume.Substring(0, _NbMaxResume) + "...";
            }
            
            l_insertItem.data[3] = new BListViewModule(Resume);
            

            if (bListLog.Items.Count > 2000)
            {
                // With 2005 items, this removes 5 from index 2000, and the insert below brings the
                // count to 2001.
                bListLog.Items.RemoveRange(2000, bListLog.Items.Count - 2000); 
            }
                

            // Inserting at index 0 puts the newest entry first.
            bListLog.Items.Insert(0, l_insertItem); 
        }
    }
}
