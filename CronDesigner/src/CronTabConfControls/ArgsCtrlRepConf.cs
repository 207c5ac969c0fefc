/*
 * Lets the user pick one CronArgsCtrlRep.TypeCtrlRep value in an enum combo box, and converts that
 * choice to and from the XML string of a CronArgsCtrlRep. LoadFromString puts the stored value
 * into the combo, and SaveToString reads it back out.
 */
using System.Text;
using MelnoBex;
using TemplateObjet;
using MelnoBex.Templates;
using RepGestionBase.Utilitaire.TacheCron;
namespace CronDesigner.CronTabConfControls
{
    public class ArgsCtrlRepConf : VUserControl, ICronConfControl
    {
        private CronArgsCtrlRep _data;
        private VTooltip vTooltip1;
        private VExplainations vExplainations1;
        private AvComboBoxEnum avComboBoxEnum1;
        private System.ComponentModel.IContainer components;
        public ArgsCtrlRepConf()
        {
            InitializeComponent();
        }
        public void PostData(string NoProfil)
        {
        }
        public string SaveToString()
        {
            // A fresh object is built on each save, so TypeCtrl is the only value taken from the
            // form.
            _data = new CronArgsCtrlRep();
            _data.TypeCtrl = (CronArgsCtrlRep.TypeCtrlRep)avComboBoxEnum1.SelectedItem;
            return _data.ToXml();
        }
        public void LoadFromString(string XML)
        {
            _data = CronArgsCtrlRep.LoadFromXML(XML);
            // When LoadFromXML gives null, a new object is used, so the combo still gets a
            // TypeCtrl value.
            if (_data == null)
                _data = new CronArgsCtrlRep();
            avComboBoxEnum1.SelectedItem = _data.TypeCtrl;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArgsCtrlRepConf));
            vExplainations1 = new MelnoBex.Templates.VExplainations();
            vTooltip1 = new MelnoBex.VTooltip();
            avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            SuspendLayout();
            // vExplainations1
            vExplainations1.BackColor = System.Drawing.Color.Transparent;
            vExplainations1.ColorFix = true;
            vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            vExplainations1.Image = null;
            vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            vExplainations1.Location = new System.Drawing.Point(3, 10);
            vExplainations1.Name = "vExplainations1";
            vExplainations1.Size = new System.Drawing.Size(359, 96);
            vExplainations1.TabIndex = 0;
            vExplainations1.Text = resources.GetString("vExplainations1.Text");
            vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vTooltip1.SetToolTip(vExplainations1, "");
            // avComboBoxEnum1
            avComboBoxEnum1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            avComboBoxEnum1.DropDownWidth = 448;
            avComboBoxEnum1.Enumeration = "RepGestionBase.Utilitaire.TacheCron.CronArgsCtrlRep+TypeCtrlRep, RepGestionBase";
            avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            avComboBoxEnum1.FormattingEnabled = true;
            avComboBoxEnum1.Location = new System.Drawing.Point(6, 109);
            avComboBoxEnum1.Name = "avComboBoxEnum1";
            avComboBoxEnum1.Size = new System.Drawing.Size(356, 21);
            avComboBoxEnum1.TabIndex = 1;
            vTooltip1.SetToolTip(avComboBoxEnum1, "");
            // ArgsCtrlRepConf
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(avComboBoxEnum1);
            Controls.Add(vExplainations1);
            Name = "ArgsCtrlRepConf";
            Size = new System.Drawing.Size(365, 226);
            vTooltip1.SetToolTip(this, "");
            ResumeLayout(false);
        }
    }
}
