/*
 * Settings panel for a cron task that imports photos from a folder over FTP. LoadFromString turns
 * the XML into a CronArgsPhotoParDossier and copies its values into the file-name box, the
 * name-pattern box, the two check boxes and the FTP configurator. SaveToString first checks the
 * two text boxes and marks an empty one with a VCtrlHotSpot. If both are filled, it writes the
 * controls back into the same object and returns its XML. LoadFromString must run before
 * SaveToString, and PostData has no effect.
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
    /// Cron settings panel for importing photos through FTP. Its state is held in _OptionImport
    /// from LoadFromString until SaveToString.
    /// </summary>
    public class ArgsPhotoParDossier : VUserControl, ICronConfControl
    {
        #region Declarations
        private System.ComponentModel.IContainer components;
        private FTPConfigurator ftpConfigurator1;
        private VPanel vPanel1;
        private VTextBox vNameFiles;
        private VLabel vLabel1;
        private VTooltip vTooltip1;
        private LienSGBDM.UIs.FileSchema fileEntcde;
        private VLabel vLabel3;
        private VTextBox vTextBox1;
        private VCheckBox vCheckModif;
        private VCheckBox vCheckSupp;
        /// <summary>
        /// Holds the error marker from the last SaveToString that found an empty field. It is null
        /// when the last save passed or when no save has run yet.
        /// </summary>
        private VCtrlHotSpot _VCtrlHotSpot1;
        /// <summary>
        /// Null until LoadFromString runs. Each save that passes updates this same instance, so any
        /// property this panel does not set keeps the value it was loaded with.
        /// </summary>
        private CronArgsPhotoParDossier _OptionImport;
        #endregion

        public ArgsPhotoParDossier()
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
            this.components = new System.ComponentModel.Container();
            this.ftpConfigurator1 = new FTPConfigurator();
            this.vPanel1 = new VPanel();
            this.vCheckModif = new VCheckBox();
            this.vCheckSupp = new VCheckBox();
            this.vLabel3 = new VLabel();
            this.vTextBox1 = new VTextBox();
            this.vNameFiles = new VTextBox();
            this.vLabel1 = new VLabel();
            this.fileEntcde = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTooltip1 = new VTooltip();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ftpConfigurator1
            // 
            this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.ftpConfigurator1.Location = new System.Drawing.Point(0, 59);
            this.ftpConfigurator1.Name = "ftpConfigurator1";
            this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
            this.ftpConfigurator1.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.ftpConfigurator1, "");
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vCheckModif);
            this.vPanel1.Controls.Add(this.vCheckSupp);
            this.vPanel1.Controls.Add(this.vLabel3);
            this.vPanel1.Controls.Add(this.vTextBox1);
            this.vPanel1.Controls.Add(this.vNameFiles);
            this.vPanel1.Controls.Add(this.vLabel1);
            this.vPanel1.Controls.Add(this.ftpConfigurator1);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 441);
            this.vPanel1.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // vCheckModif
            // 
            this.vCheckModif.AutoSize = true;
            this.vCheckModif.BackColor = System.Drawing.Color.Transparent;
            this.vCheckModif.ImageFromIconPack = null;
            this.vCheckModif.Location = new System.Drawing.Point(398, 95);
            this.vCheckModif.Name = "vCheckModif";
            this.vCheckModif.Size = new System.Drawing.Size(164, 17);
            this.vCheckModif.TabIndex = 18;
            this.vCheckModif.Text = "Modifier les photos existantes";
            this.vTooltip1.SetToolTip(this.vCheckModif, "");
            this.vCheckModif.UseVisualStyleBackColor = true;
            // 
            // vCheckSupp
            // 
            this.vCheckSupp.AutoSize = true;
            this.vCheckSupp.BackColor = System.Drawing.Color.Transparent;
            this.vCheckSupp.ImageFromIconPack = null;
            this.vCheckSupp.Location = new System.Drawing.Point(398, 72);
            this.vCheckSupp.Name = "vCheckSupp";
            this.vCheckSupp.Size = new System.Drawing.Size(177, 17);
            this.vCheckSupp.TabIndex = 17;
            this.vCheckSupp.Text = "Supprimer les photos du serveur";
            this.vTooltip1.SetToolTip(this.vCheckSupp, "");
            this.vCheckSupp.UseVisualStyleBackColor = true;
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-3, 36);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(149, 13);
            this.vLabel3.TabIndex = 16;
            this.vLabel3.Text = "Structure du nom des photos";
            this.vTooltip1.SetToolTip(this.vLabel3, "");
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(161, 33);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(518, 20);
            this.vTextBox1.TabIndex = 15;
            this.vTextBox1.Text = "<Modele>-<Niveau1>-<Niveau2>-<Niveau3>-<Niveau4>*.jpg";
            this.vTooltip1.SetToolTip(this.vTextBox1, "Balise de formation de noms supportées : \"<Modele>\", \"<Niveau1>\",   \"<Niveau2>\", \"<Niveau3>\",  \"<Niveau4>\", \"*\" et \"?\"");
            // 
            // vNameFiles
            // 
            this.vNameFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vNameFiles.ForceColor = false;
            this.vNameFiles.Location = new System.Drawing.Point(161, 7);
            this.vNameFiles.Name = "vNameFiles";
            this.vNameFiles.Size = new System.Drawing.Size(518, 20);
            this.vNameFiles.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.vNameFiles, "Noms des fichiers à importer séparés par un point virgule (Exp FT001*.CSV;FT002*.CSV)");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(-3, 10);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(139, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "Noms des fichiers à importer";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // fileEntcde
            // 
            this.fileEntcde.Table = "entcde";
            // 
            // ArgsPhotoParDossier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsPhotoParDossier";
            this.Size = new System.Drawing.Size(707, 470);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public void LoadFromString(string XML)
        {
            // When LoadFromXML returns null, a default object is used so the fields below always
            // have something to read.
            _OptionImport = SerializableXml<CronArgsPhotoParDossier>.LoadFromXML(XML);
            if (_OptionImport == null)
            {
                _OptionImport = new CronArgsPhotoParDossier();
            }
            // If the stored NameFiles or FormeNom is empty, the next SaveToString fails until the
            // user fills that field in.
            vNameFiles.Text = _OptionImport.NameFiles;
            ftpConfigurator1.URL = _OptionImport.URL;
            vCheckModif.Checked = _OptionImport.Modifier;
            vCheckSupp.Checked = _OptionImport.DeleteServeur;
            vTextBox1.Text = _OptionImport.FormeNom;
        }

        /// <summary>
        /// Empty here, and the NoProfil argument is ignored.
        /// </summary>
        public void PostData(string NoProfil)
        {
        }

        #region ICronConfControl Members

        public string SaveToString()
        {
            // Closes the marker left by the previous save, so it does not stay on screen once that
            // field has been filled in.
            if (_VCtrlHotSpot1 != null)
            {
                _VCtrlHotSpot1.Close();
            }

            // Reset here so that a save passing both checks leaves no marker reference behind.
            _VCtrlHotSpot1 = null;

            // Both checks always run, so either empty field blocks the save. When both are empty,
            // the marker kept is the one on vTextBox1.
            bool ErreurFound = false;
            // The test is exact: a text made only of spaces is not empty, so it passes.
            if (vNameFiles.Text == "") {
                _VCtrlHotSpot1 = new VCtrlHotSpot(vNameFiles, 150994945);
                ErreurFound = true;
            }
            if (vTextBox1.Text == "")
            {
                _VCtrlHotSpot1 = new VCtrlHotSpot(vTextBox1, 150994945);
                ErreurFound = true;
            }

            // An empty string stands for invalid input. In that case _OptionImport keeps its
            // earlier values.
            if (ErreurFound)
                return "";

            // This needs LoadFromString to have run first, since _OptionImport is only created
            // there.
            _OptionImport.NameFiles = vNameFiles.Text;
            // The URL comes from the FTP configurator as it stands and is not checked here.
            _OptionImport.URL = ftpConfigurator1.URL;
            _OptionImport.Modifier = vCheckModif.Checked;
            _OptionImport.DeleteServeur = vCheckSupp.Checked;
            _OptionImport.FormeNom = vTextBox1.Text;

            // The result is the XML that LoadFromString reads back on the next load.
            return _OptionImport.ToXml();
        }

        #endregion
    }
}
