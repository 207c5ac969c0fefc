/*
 * Settings panel for a cron task that resizes photos. InitializeComponent lays out two check boxes
 * and a numeric size field inside a panel. LoadFromString reads a CronArgsPhotoReTaille from XML
 * into _OptionImport and shows its two flags and its size. SaveToString writes the controls back
 * into that same object and returns its XML. PostData has no effect.
 */
using System.Xml.Serialization;


using TemplateObjet;

using MelnoBex;
using ObnoTor;

using GestionBase;

using LienSGBDM;

using Listes;

using RepGestionBase.Utilitaire.TacheCron;
using CronDesigner.LocalControls;

using mellaNia.TacheCron;
using LoadResources;

namespace Referencier.Utilitaires
{
    /// <summary>
    /// Cron settings panel for photo resizing: which photo sets to process (client, model) and the
    /// maximum size.
    /// </summary>
    public class ArgsPhotoReTaille : VUserControl, ICronConfControl
    {
        #region Declarations
        private System.ComponentModel.IContainer components;
        private VTooltip vTooltip1;
        private VCheckBox vCheckModele;
        private VCheckBox vCheckClient;
        private VPanel vPanel1;
        /// <summary>
        /// The highest value this field takes is 100000. SaveToString reads the value back through
        /// ValueInt.
        /// </summary>
        private VNumericUpDown vTaille;
        private VLabel label1;

        /// <summary>
        /// Null until LoadFromString runs, and then reused by each SaveToString.
        /// </summary>
        private CronArgsPhotoReTaille _OptionImport;
        #endregion

        public ArgsPhotoReTaille()
        {
            InitializeComponent();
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
            this.vTooltip1 = new VTooltip();
            this.vCheckModele = new VCheckBox();
            this.vCheckClient = new VCheckBox();
            this.vPanel1 = new VPanel();
            this.vTaille = new VNumericUpDown();
            this.label1 = new VLabel();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // vCheckModele
            // 
            this.vCheckModele.AutoSize = true;
            this.vCheckModele.BackColor = System.Drawing.Color.Transparent;
            this.vCheckModele.ImageFromIconPack = null;
            this.vCheckModele.Location = new System.Drawing.Point(3, 3);
            this.vCheckModele.Name = "vCheckModele";
            this.vCheckModele.Size = new System.Drawing.Size(169, 17);
            this.vCheckModele.TabIndex = 17;
            this.vCheckModele.Text = "Traiter les photos des modèles";
            this.vTooltip1.SetToolTip(this.vCheckModele, "");
            this.vCheckModele.UseVisualStyleBackColor = true;
            // 
            // vCheckClient
            // 
            this.vCheckClient.AutoSize = true;
            this.vCheckClient.BackColor = System.Drawing.Color.Transparent;
            this.vCheckClient.ImageFromIconPack = null;
            this.vCheckClient.Location = new System.Drawing.Point(3, 26);
            this.vCheckClient.Name = "vCheckClient";
            this.vCheckClient.Size = new System.Drawing.Size(160, 17);
            this.vCheckClient.TabIndex = 18;
            this.vCheckClient.Text = "Traiter les photos des clients";
            this.vTooltip1.SetToolTip(this.vCheckClient, "");
            this.vCheckClient.UseVisualStyleBackColor = true;
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vTaille);
            this.vPanel1.Controls.Add(this.label1);
            this.vPanel1.Controls.Add(this.vCheckClient);
            this.vPanel1.Controls.Add(this.vCheckModele);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 441);
            this.vPanel1.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // vTaille
            // 
            this.vTaille.BackColor = System.Drawing.SystemColors.Window;
            this.vTaille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTaille.Location = new System.Drawing.Point(187, 44);
            this.vTaille.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.vTaille.Name = "vTaille";
            this.vTaille.Size = new System.Drawing.Size(62, 20);
            this.vTaille.TabIndex = 20;
            this.vTooltip1.SetToolTip(this.vTaille, "");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Taille maximum des photos";
            this.vTooltip1.SetToolTip(this.label1, "");
            // 
            // ArgsPhotoReTaille
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsPhotoReTaille";
            this.Size = new System.Drawing.Size(707, 470);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public void LoadFromString(string XML)
        {
            // When LoadFromXML returns null, defaults are used so the controls below always get
            // values.
            _OptionImport = SerializableXml<CronArgsPhotoReTaille>.LoadFromXML(XML);
            if (_OptionImport == null)
            {
                _OptionImport = new CronArgsPhotoReTaille();
            }
            // SaveToString writes back the same pairs: vCheckClient to ReTailleClient and
            // vCheckModele to ReTailleModele. Swapping a pair on one side only would break the
            // round trip.
            vCheckClient.Checked = _OptionImport.ReTailleClient;
            vCheckModele.Checked = _OptionImport.ReTailleModele;
            // vTaille's Maximum is 100000, set in InitializeComponent. A stored TailleMax is
            // expected to fit that range.
            vTaille.Value = _OptionImport.TailleMax;

        }

        /// <summary>
        /// Empty here, and the NoProfil argument is ignored.
        /// </summary>
        public void PostData(string NoProfil)
        {

        }

        #region ICronConfControl Members

        /// <summary>
        /// Nothing is validated here, so every value is saved as entered, including a size of 0.
        /// This needs LoadFromString first, because _OptionImport is created only there.
        /// </summary>
        public string SaveToString()
        {
            _OptionImport.ReTailleClient = vCheckClient.Checked;
            _OptionImport.ReTailleModele = vCheckModele.Checked;
            // TailleMax is stored from ValueInt, the int form of the field. The next
            // LoadFromString assigns it back to Value.
            _OptionImport.TailleMax = vTaille.ValueInt;
            return _OptionImport.ToXml();
        }

        #endregion
    }
}
