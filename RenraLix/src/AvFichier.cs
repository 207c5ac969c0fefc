/*
 * Lets the user type a file path or pick one through a button. In Read mode the button opens the
 * open dialog, in Write mode the save dialog. It copies Filter and DefaultExt into that dialog
 * just before showing it, and writes the chosen name into the text box. Edits to the text box and
 * each button click raise DataChanged. DataValidated is raised when the control as a whole is
 * validated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;

namespace RenraLix
{
    /// <summary>
    /// Permet de saisir un nom de fichier.
    /// Définir le mode : read -> OpenFileDialog, write -> SaveFileDialog.
    /// </summary>
    public class AvFichier : VUserControl, IHotModifiableCtrl
    {
        #region Enumerations
        /// <summary>
        /// Mode du contrôle AvFichier.
        /// </summary>
        [Category("AvFichier")]
        public enum AvFichierMode
        {
            /// <summary>Mode lecture.</summary>
            Read = 0,
            /// <summary>Mode écriture.</summary>
            Write = 1
        }
        #endregion

        #region Attributs
        // Propriétés internes au composant.
        private string _DefaultExt = "";
        /// <summary>
        /// Copied into whichever dialog opens. An empty string gives no filter, and a value not
        /// made of description|pattern pairs makes the dialog's Filter setter throw
        /// ArgumentException on the click.
        /// </summary>
        private string _Filter = "";
        private AvFichierMode _Mode = AvFichierMode.Read;
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private VTextBox vTextBoxRep;
        private VButton vButtonSelect;
        /// <summary>
        /// Public so callers can set other dialog options. DefaultExt and Filter are overwritten
        /// from this control's properties on every click.
        /// </summary>
        public System.Windows.Forms.OpenFileDialog openFileDialog;
        public System.Windows.Forms.SaveFileDialog saveFileDialog;
        #endregion

        #region Propriétés
        /// <summary>
        /// Définit le Filter Windows.
        /// </summary>
        [Category("AvFichier"), Browsable(true), DefaultValue("")]
        public string Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        /// <summary>
        /// Extension accepté dans les boites de dialogues.
        /// </summary>
        [Browsable(true), DefaultValue(""), Category("AvFichier")]
        public string DefaultExt
        {
            get { return _DefaultExt; }
            set { _DefaultExt = value; }
        }

        /// <summary>
        /// Définit le mode du composant.
        /// </summary>
        [Browsable(true), DefaultValue(AvFichierMode.Read), Category("AvFichier")]
        public AvFichierMode Mode
        {
            get { return _Mode; }
            set
            {
                // Read only when the button is clicked, so a change affects the next click and
                // nothing else.
                _Mode = value;
            }
        }
        #endregion

        #region Evénements
        /// <summary>
        /// Événement déclenché après une modification de valeur sous forme de texte.
        /// </summary>
        [Category("AvFichier")]
        public event System.EventHandler DataValidated;

        /// <summary>
        /// Retourne et/ou définit le contenu du contrôle.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("AvFichier"), Browsable(false)]
        public string Fichier
        {
            get { return vTextBoxRep.Text; }
            // When the new value differs, the text box raises TextChanged and therefore
            // DataChanged, even when the path is set from code.
            set { vTextBoxRep.Text = value; }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public AvFichier()
        {
            InitializeComponent();
        }
        #endregion

        #region Gestion du composant
        private void vButtonSelect_Click(object sender, EventArgs e)
        {
            if (_Mode == AvFichierMode.Read)
            {
                openFileDialog.DefaultExt = _DefaultExt;
                openFileDialog.Filter = _Filter;
                // The text changes only on OK; cancelling keeps the previous path.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    vTextBoxRep.Text = openFileDialog.FileName;
                }
            }
            else if (_Mode == AvFichierMode.Write)
            {
                saveFileDialog.DefaultExt = _DefaultExt;
                saveFileDialog.Filter = _Filter;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    vTextBoxRep.Text = saveFileDialog.FileName;
                }
            }
            // This runs after every click whatever the dialog result, including a mode that is
            // neither Read nor Write. A confirmed new name therefore raises DataChanged twice:
            // once through vTextBoxRep_TextChanged and once here.
            OnDataChanged();
        }

        private void vTextBoxRep_TextChanged(object sender, System.EventArgs e)
        {
            OnDataChanged();
        }

        /// <summary>
        /// InitializeComponent wires this to the Validated event of the whole user control rather
        /// than of the text box.
        /// </summary>
        private void vTextBoxRep_Validated(object sender, System.EventArgs e)
        {
            if (DataValidated != null)
                DataValidated(this, EventArgs.Empty);
        }
        #endregion

        #region Déclaration
        #region IHotModifiableCtrl Membres
        /// <summary>
        /// Evénement déclenché si la valeur du contrôle change de façon interne.
        /// <remarks>La donnée est considérée comme modifé même si l'utilisateur remet la valeur comme à l'ouverture
        /// de la fiche.</remarks>
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Focuses the text box and selects all its text so a rejected path can be overtyped at
        /// once.
        /// </summary>
        public void SelectToCorrect()
        {
            vTextBoxRep.Focus();
            vTextBoxRep.SelectAll();
        }

        /// <summary>
        /// Permet de déclencher un événement DataChanged depuis l'extérieur de la classe.
        /// <remarks>N'est normalement pas utilisé, mais permet entre autre de traiter le multihot
        /// dans une AvListView.</remarks>
        /// </summary>
        public void OnDataChanged()
        {
            // Skipped when no handler is subscribed.
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #endregion
        #endregion

        #region Dispose / InitializeComponent
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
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
            this.vTextBoxRep = new VTextBox();
            this.vButtonSelect = new VButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // vTextBoxRep
            // 
            this.vTextBoxRep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxRep.Location = new System.Drawing.Point(0, 0);
            this.vTextBoxRep.Name = "vTextBoxRep";
            this.vTextBoxRep.Size = new System.Drawing.Size(181, 20);
            this.vTextBoxRep.TabIndex = 0;
            this.vTextBoxRep.TextChanged += new System.EventHandler(this.vTextBoxRep_TextChanged);
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.vButtonSelect.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonSelect.IconSize = 32;
            this.vButtonSelect.ImageFromIconPack = null;
            this.vButtonSelect.Location = new System.Drawing.Point(187, 0);
            this.vButtonSelect.MultiLineLabel = true;
            this.vButtonSelect.Name = "vButtonSelect";
            this.vButtonSelect.Size = new System.Drawing.Size(20, 21);
            this.vButtonSelect.TabIndex = 1;
            this.vButtonSelect.Text = "?";
            this.vButtonSelect.UseVisualStyleBackColor = true;
            this.vButtonSelect.Click += new System.EventHandler(this.vButtonSelect_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = "Sélectionnez un fichier";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.RestoreDirectory = true;
            this.saveFileDialog.Title = "Préciser le nom du fichier à sauver";
            // 
            // AvFichier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vButtonSelect);
            this.Controls.Add(this.vTextBoxRep);
            this.Name = "AvFichier";
            this.Size = new System.Drawing.Size(207, 20);
            this.Validated += new System.EventHandler(this.vTextBoxRep_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
