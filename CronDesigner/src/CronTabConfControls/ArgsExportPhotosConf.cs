/*
 * Converts between a settings panel for a scheduled photo export job and the XML string of an
 * ExportPhotosCronArgs object. LoadFromString parses the XML, or falls back to defaults when it
 * yields no object. It then sets the filter component's base query before restoring the filter
 * XML, and fills in size, colour, the maximums checkbox and the delivery settings. SaveToString
 * first validates delivery with CheckData, then copies the same controls into a new
 * ExportPhotosCronArgs and serialises it. Both methods replace the shared _data field outright.
 */
using System.ComponentModel;
using System.Windows.Forms;

using EditionsSpec.Cron;
using MelnoBex;
using RepGestionBase.Utilitaire.TacheCron;
using CronDesigner.LocalControls;

namespace CronDesigner.CronTabConfControls
{
    /// <summary>
    /// Settings panel for the photo export job: picture size, fill colour, record filters and FTP
    /// delivery, saved as ExportPhotosCronArgs XML.
    /// </summary>
    public class ArgsExportPhotosConf : MelnoBex.VUserControl, ICronConfControl
    {
        /// <summary>
        /// Passed to the filter component's constructor and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private MelnoBex.VPanel panel1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VTooltip vTooltip1;
        private CronDesigner.LocalControls.SendWorkControl sendWorkControl1;
        private MelnoBex.VGroupBox vGroupBox3;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private RenraLix.AvCouleurs avCouleurs1;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VCheckBox vCheckBox1;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VNumericUpDown vNumericUpDownH;
        private MelnoBex.VNumericUpDown vNumericUpDownW;
        private ExtractionWindow.FiltreBouton filtreBouton1;

        /// <summary>
        /// Holds the arguments object last built by SaveToString or loaded by LoadFromString. Each
        /// call replaces it rather than updating it.
        /// </summary>
        private ExportPhotosCronArgs _data;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Both size boxes accept 8 to 16384 and start at 512, the fill colour
        /// starts as white, and the filter includes quarantined data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new MelnoBex.VPanel();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.filtreBouton1 = new ExtractionWindow.FiltreBouton();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vNumericUpDownH = new MelnoBex.VNumericUpDown();
            this.vNumericUpDownW = new MelnoBex.VNumericUpDown();
            this.avCouleurs1 = new RenraLix.AvCouleurs();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.panel1.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.vGroupBox3);
            this.panel1.Controls.Add(this.sendWorkControl1);
            this.panel1.Controls.Add(this.vGroupBox1);
            this.panel1.Location = new System.Drawing.Point(10, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 439);
            this.panel1.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.panel1, "");
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.filtreBouton1);
            this.vGroupBox3.Location = new System.Drawing.Point(336, 3);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(341, 64);
            this.vGroupBox3.TabIndex = 3;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Choix des filtres à appliquer à la requête";
            this.vTooltip1.SetToolTip(this.vGroupBox3, "");
            // 
            // filtreBouton1
            // 
            this.filtreBouton1.BackColor = System.Drawing.SystemColors.Control;
            this.filtreBouton1.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Filter;
            this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
            this.filtreBouton1.Location = new System.Drawing.Point(238, 19);
            this.filtreBouton1.Name = "filtreBouton1";
            this.filtreBouton1.Size = new System.Drawing.Size(97, 33);
            this.filtreBouton1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.filtreBouton1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // sendWorkControl1
            // 
            this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
            this.sendWorkControl1.Destinataires = "";
            this.sendWorkControl1.EMail = "";
            this.sendWorkControl1.Filename = "";
            this.sendWorkControl1.FilePath = "";
            this.sendWorkControl1.Location = new System.Drawing.Point(336, 73);
            this.sendWorkControl1.Name = "sendWorkControl1";
            this.sendWorkControl1.SaisieFilename = true;
            this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File;
            this.sendWorkControl1.Size = new System.Drawing.Size(341, 363);
            this.sendWorkControl1.Subject = "";
            this.sendWorkControl1.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.sendWorkControl1, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vCheckBox1);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownH);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownW);
            this.vGroupBox1.Controls.Add(this.avCouleurs1);
            this.vGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(327, 177);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Paramètres d\'exportation";
            this.vTooltip1.SetToolTip(this.vGroupBox1, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(58, 117);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(127, 15);
            this.vLabel3.TabIndex = 6;
            this.vLabel3.Text = "Couleur de remplissage : ";
            this.vTooltip1.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(43, 49);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(115, 15);
            this.vLabel2.TabIndex = 5;
            this.vLabel2.Text = "Hauteur des photos :";
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(46, 78);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(239, 17);
            this.vCheckBox1.TabIndex = 4;
            this.vCheckBox1.Text = "Interpréter ces valeurs comme des maximums";
            this.vTooltip1.SetToolTip(this.vCheckBox1, "");
            this.vCheckBox1.UseVisualStyleBackColor = true;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(43, 22);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(115, 15);
            this.vLabel1.TabIndex = 3;
            this.vLabel1.Text = "Largeur des photos :";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // vNumericUpDownH
            // 
            this.vNumericUpDownH.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownH.Location = new System.Drawing.Point(164, 46);
            this.vNumericUpDownH.Maximum = new decimal(new int[] {
            16384,
            0,
            0,
            0});
            this.vNumericUpDownH.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.vNumericUpDownH.Name = "vNumericUpDownH";
            this.vNumericUpDownH.Size = new System.Drawing.Size(59, 21);
            this.vNumericUpDownH.TabIndex = 2;
            this.vNumericUpDownH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vTooltip1.SetToolTip(this.vNumericUpDownH, "");
            this.vNumericUpDownH.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // vNumericUpDownW
            // 
            this.vNumericUpDownW.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownW.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownW.Location = new System.Drawing.Point(164, 19);
            this.vNumericUpDownW.Maximum = new decimal(new int[] {
            16384,
            0,
            0,
            0});
            this.vNumericUpDownW.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.vNumericUpDownW.Name = "vNumericUpDownW";
            this.vNumericUpDownW.Size = new System.Drawing.Size(59, 21);
            this.vNumericUpDownW.TabIndex = 1;
            this.vNumericUpDownW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vTooltip1.SetToolTip(this.vNumericUpDownW, "");
            this.vNumericUpDownW.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // avCouleurs1
            // 
            this.avCouleurs1.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleurs1.Color = System.Drawing.Color.White;
            this.avCouleurs1.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleurs1.Location = new System.Drawing.Point(61, 135);
            this.avCouleurs1.Name = "avCouleurs1";
            this.avCouleurs1.Size = new System.Drawing.Size(219, 25);
            this.avCouleurs1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.avCouleurs1, "");
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // ArgsExportPhotosConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "ArgsExportPhotosConf";
            this.Size = new System.Drawing.Size(700, 467);
            this.vTooltip1.SetToolTip(this, "");
            this.panel1.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        public ArgsExportPhotosConf()
        {
            InitializeComponent();
            // Limits delivery to FTP, the only destination that SaveToString writes into the job
            // settings.
            sendWorkControl1.ConsiderOnly(SendWorkMethods.FTP);
        }
        #region " ICronConfControl "

        /// <summary>
        /// Does nothing. Every setting travels in the string returned by SaveToString.
        /// </summary>
        public void PostData(string NoProfil)
        {
        }

        /// <summary>
        /// Returns an empty string when the delivery settings fail CheckData. _data is still
        /// replaced by a fresh object first.
        /// </summary>
        public string SaveToString()
        {
            _data = new ExportPhotosCronArgs();

            bool ok = true;
            if (!sendWorkControl1.CheckData())
            {
                ok = false;
            }

            // Returning here, before any control is read, gives the caller an empty string rather
            // than partly filled XML.
            if (!ok)
                return "";

            // Width 300 and height 200 are stored as Width 300 and Height 200, within the boxes' 8
            // to 16384 range.
            _data.Height = vNumericUpDownH.ValueInt;
            _data.Width = vNumericUpDownW.ValueInt;
            // Stored as an HTML colour code, which LoadFromString converts back.
            _data.HTMLColor = RepCommon.StringSQL.getHTMLColorCode(avCouleurs1.Color);
            // The checkbox means "treat these values as maximums", so Strict is its inverse.
            // LoadFromString inverts it back.
            _data.Strict = !vCheckBox1.Checked;
            _data.Filename = sendWorkControl1.Filename;

            // The filter XML is read against "FROM photo AS p". LoadFromString applies the same
            // clause before restoring the XML, so both must stay identical.
            frontEndFilterComponent1.FilterQuery("FROM photo AS p");
            _data.Filters = frontEndFilterComponent1.XMLFilter;

            if (sendWorkControl1.SelectedMethod == SendWorkMethods.FTP)
            {
                // For any other method FTP_URL keeps its default from the new
                // ExportPhotosCronArgs.
                _data.FTP_URL = sendWorkControl1.URLAddress;
            }

            return _data.ToXml();
        }

        public void LoadFromString(string XML)
        {
            _data = ExportPhotosCronArgs.LoadFromXML(XML);

            // XML that yields no object loads the defaults instead.
            if (_data == null)
                _data = new ExportPhotosCronArgs();

            // commence par positionner les filtres
            frontEndFilterComponent1.FilterQuery("FROM photo AS p");
            // Assigned only after FilterQuery, since the XML is read against that base clause.
            frontEndFilterComponent1.XMLFilter = _data.Filters;

            vNumericUpDownH.ValueInt = _data.Height;
            vNumericUpDownW.ValueInt = _data.Width;
            try
            {
                // A colour code that cannot be converted falls back to white, the designer
                // default.
                avCouleurs1.Color = RepCommon.StringSQL.FromHTMLColorCode(_data.HTMLColor);
            }
            catch
            {

                avCouleurs1.Color = System.Drawing.Color.White;
            }
            // Strict true leaves the box unchecked, and Strict false checks it.
            vCheckBox1.Checked = !_data.Strict;

            // Only the "ftp" and "pftp" protocols select FTP. Any other protocol leaves the
            // current method unchanged.
            if (_data.FTP_URL.Protocol == "ftp" || _data.FTP_URL.Protocol == "pftp")
                sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;

            // Assigned whatever the protocol is, so a non-FTP address still appears in the
            // control.
            sendWorkControl1.URLAddress = _data.FTP_URL;
            sendWorkControl1.Filename = _data.Filename;
        }

        #endregion

    }
}
