/*
 * A modal dialog that asks which store a barcode entry session belongs to, through a search field
 * bound to the store table. The constructor preselects the current service's store, and Shown
 * moves focus to that field. The OK button lets the dialog close only when CheckMustExist
 * succeeds; otherwise the dialog stays open. The chosen value is read and written through
 * No_Magasin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObnoTor;
using LienSGBDM;
using LienSGBDM.UIs;
using MelnoBex.Templates;
using MelnoBex;
using RenraLix;

namespace Inventaires
{
    /// <summary>
    /// Formulaire pour demander le Magasin de saisie des codes à barres.
    /// </summary>
    public class AskMagasin : VForm
    {
        private System.ComponentModel.IContainer components;
        private VExplainations vExplainations1;
        private VButtonTemplate vButtonTemplateCancel;
        private VButtonTemplate vButtonTemplateOK;
        /// <summary>
        /// Search field whose TableToUse is the store table; No_Magasin reads and writes its Choix.
        /// </summary>
        private AvRechFile avRechFile1;
        private VGroupBox vGroupBox1;

        /// <summary>
        /// Magasin saisi par l'utilisateur
        /// </summary>
        public string No_Magasin
        {
            // Reads the search control directly, so the value is whatever is in the field,
            // whichever button closed the form.
            get { return avRechFile1.Choix; }
            // Assigning this after construction replaces the constructor's preselected store.
            set { avRechFile1.Choix = value; }
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        public AskMagasin()
        {
            // Must come first, because avRechFile1 only exists once InitializeComponent has run.
            InitializeComponent();
            // Preselects the current service's store.
            avRechFile1.Choix = LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin;
        }
        /// <summary>
        /// Donne le focus au rechfile sur le magasin au moment du shown du formulaire
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AskMagasin_Shown(object sender, EventArgs e)
        {
            // Focus is set on Shown because a control on a form that is not yet visible cannot
            // take focus.
            avRechFile1.Focus();
        }
        /// <summary>
        /// On ferme le formulaire si le magasin est bien entré
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // Enter also lands here, since this button is the form's AcceptButton. When
            // CheckMustExist fails, focus goes back to the store field.
            if (avRechFile1.CheckMustExist(true))
            {
                // The OK button's DialogResult has already set the form's result to OK, so the
                // caller sees OK.
                this.Close();
            }
            else
            {
                // The OK button carries DialogResult.OK, which would otherwise close the modal
                // dialog even though the store check failed.
                this.DialogResult = DialogResult.None;
                avRechFile1.Focus();
            }
        }
        /// <summary>
        /// Fermer le formulaire si on appuie su bouton d'annulation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            // Escape also triggers this, as the button is the form's CancelButton.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two buttons are also the AcceptButton and CancelButton, so Enter and Escape run the
        /// same handlers as clicking them.
        /// </summary>
        private void InitializeComponent()
        {
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(277, 43);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Sélectionnez le magasin pour lequel cette saisie se rapporte, puis cliquez sur le bouton valider pour procéder à la saisie des codes barres...";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(214, 129);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 3;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(133, 129);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 2;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // avRechFile1
            // 
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(6, 19);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.Size = new System.Drawing.Size(262, 21);
            this.avRechFile1.TabIndex = 3;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechFile1.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFile1, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.avRechFile1);
            this.vGroupBox1.Location = new System.Drawing.Point(15, 64);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(274, 50);
            this.vGroupBox1.TabIndex = 4;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Magasin de saisie";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // AskMagasin
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(301, 164);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonTemplateOK);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vExplainations1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskMagasin";
            this.Text = "Magasin de la saisie d'inventaire";
            this.vToolTip.SetToolTip(this, "");
            this.Shown += new System.EventHandler(this.AskMagasin_Shown);
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
